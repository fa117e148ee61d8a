/*
 * Shows one message in a modal box with an information or error icon and a single button that
 * closes it. The constructor applies the font, the form colours, the program title and the
 * translated button text. DoMessageBox then sets the icon and the text, enlarges the client area
 * to fit the label, and blocks in ShowDialog until the box is closed. The designer starts it
 * centred on its parent; passing false for bCenterToOwner centres it on the screen instead.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

//***********************************************************************************************************
namespace TextBrowser
{
  /// <summary>
  /// A modal message with the program's title, shown over its owner
  /// </summary>
  public class FrmMessageBox : System.Windows.Forms.Form
  {
    #region Member Variables
    /// <summary>
    /// The kinds of message, each shown with its own icon
    /// </summary>
    public enum MessageBoxType
    {
      MBT_INFO = 0,
      /// <summary>
      /// Any value other than MBT_ERROR is shown with the information icon.
      /// </summary>
      MBT_ERROR = 1
    }
    //----
    public ClassOptions m_tOptions;
    public ClassInit m_tLanguage;
    /// <summary>
    /// Passed to ShowDialog as the owner, so the designer's CenterParent position places the box
    /// over this form.
    /// </summary>
    private Form m_tOwner;
    //------------------------------------------
    #endregion Member Variables

    #region Constructors

    /// <summary>
    /// With bCenterToOwner the box is placed over tOwner, else in the middle of the screen.
    /// </summary>
    public FrmMessageBox(Font tFont, ClassInit tLanguage, ClassOptions tOptions, Form tOwner, bool bCenterToOwner)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      //----
      this.Font = tFont;
      m_tLanguage = tLanguage;
      m_tOptions = tOptions;
      m_tOwner = tOwner;
      //----
      if (!bCenterToOwner)
        this.StartPosition = FormStartPosition.CenterScreen;
      // The program title replaces the designer's caption "Message".
      this.Text = ClassOptions.TEXTBROWSER_TITLE;
      //----
      m_tOptions.m_tFormColors.AssignColorsToForm(this);
      // Runs after InitializeComponent because it writes the text of BtnOK, which only exists from
      // then on.
      SetLanguage();
    }
    //-----------------------------------------------------------------------------------------------------------
    #endregion Constructors

    #region Public Methods
    /// <summary>
    /// Shows sMessage as an information and waits until it is closed
    /// </summary>
    public void DoMessageBox(string sMessage)
    {
      DoMessageBox(sMessage, MessageBoxType.MBT_INFO);
    }
    //----
    /// <summary>
    /// Shows sMessage with the icon of tType and waits until it is closed
    /// </summary>
    public void DoMessageBox(string sMessage, MessageBoxType tType)
    {
      if (tType == MessageBoxType.MBT_ERROR)
        ImgIcon.Image = SystemIcons.Error.ToBitmap();
      else
        ImgIcon.Image = SystemIcons.Information.ToBitmap();
      //----
      // The label sizes itself to the text; the box grows to hold it.
      LblMessage.Text = sMessage;
      // Width is the label's right edge plus the icon's left gap, never below the current width;
      // height is the taller of label and icon, plus the top gap, the button and 12 pixels.
      // Example: a 200×15 label at (56,22) ends at 256, and 256+12=268 is less than 320, so the
      // width stays 320; max(37,46)=46, and 46+14+26+12=98, the designer height. A label that
      // wraps at its 600-pixel maximum widens the box to 56+600+12=668.
      this.ClientSize = new Size(Math.Max(LblMessage.Right + ImgIcon.Left, this.ClientSize.Width),
                                 Math.Max(LblMessage.Bottom, ImgIcon.Bottom) + ImgIcon.Top + BtnOK.Height + 12);
      //----
      this.ShowDialog(m_tOwner);
    }
    //-----------------------------------------------------------------------------------------------------------
    #endregion Public Methods
    #region Others
    //-----------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Sets the controls text depending on language
    /// </summary>
    private void SetLanguage()
    {
      BtnOK.Text = m_tLanguage.EntryGetString("FrmMessageBox.BtnOK", "OK");
    }
    //-----------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
        if (components != null)
          components.Dispose();
      //----
      base.Dispose(disposing);
    }
    //-----------------------------------------------------------------------------------------------------------
    #endregion Others
    #region Windows Form Designer generated code
    private System.ComponentModel.IContainer components = null;
    //--------------------------------------------
    private System.Windows.Forms.Panel PnlBackground;
    private System.Windows.Forms.PictureBox ImgIcon;
    /// <summary>
    /// UseMnemonic is off, so an '&amp;' in a message is shown as it stands and does not underline
    /// the next character.
    /// </summary>
    private System.Windows.Forms.Label LblMessage;
    /// <summary>
    /// This button is both AcceptButton and CancelButton, so Enter and Escape also close the box,
    /// always with DialogResult.OK.
    /// </summary>
    private System.Windows.Forms.Button BtnOK;
    //--------------------------------------------
    private void InitializeComponent()
    {
      this.PnlBackground = new System.Windows.Forms.Panel();
      this.ImgIcon = new System.Windows.Forms.PictureBox();
      this.LblMessage = new System.Windows.Forms.Label();
      this.BtnOK = new System.Windows.Forms.Button();
      this.PnlBackground.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ImgIcon)).BeginInit();
      this.SuspendLayout();
      // 
      // PnlBackground
      // 
      this.PnlBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.PnlBackground.BackColor = System.Drawing.Color.White;
      this.PnlBackground.Controls.Add(this.ImgIcon);
      this.PnlBackground.Controls.Add(this.LblMessage);
      this.PnlBackground.Location = new System.Drawing.Point(0, 0);
      this.PnlBackground.Name = "PnlBackground";
      this.PnlBackground.Size = new System.Drawing.Size(320, 60);
      this.PnlBackground.TabIndex = 0;
      // 
      // ImgIcon
      // 
      this.ImgIcon.Location = new System.Drawing.Point(12, 14);
      this.ImgIcon.Name = "ImgIcon";
      this.ImgIcon.Size = new System.Drawing.Size(32, 32);
      this.ImgIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.ImgIcon.TabIndex = 0;
      this.ImgIcon.TabStop = false;
      // 
      // LblMessage
      // 
      this.LblMessage.AutoSize = true;
      this.LblMessage.Location = new System.Drawing.Point(56, 22);
      this.LblMessage.MaximumSize = new System.Drawing.Size(600, 0);
      this.LblMessage.Name = "LblMessage";
      this.LblMessage.Size = new System.Drawing.Size(16, 15);
      this.LblMessage.TabIndex = 1;
      this.LblMessage.Text = "...";
      this.LblMessage.UseMnemonic = false;
      // 
      // BtnOK
      // 
      this.BtnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.BtnOK.Location = new System.Drawing.Point(105, 66);
      this.BtnOK.Name = "BtnOK";
      this.BtnOK.Size = new System.Drawing.Size(110, 26);
      this.BtnOK.TabIndex = 0;
      this.BtnOK.Text = "OK";
      this.BtnOK.UseVisualStyleBackColor = true;
      // 
      // FrmMessageBox
      // 
      this.AcceptButton = this.BtnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.BtnOK;
      this.ClientSize = new System.Drawing.Size(320, 98);
      this.Controls.Add(this.BtnOK);
      this.Controls.Add(this.PnlBackground);
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmMessageBox";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Message";
      this.PnlBackground.ResumeLayout(false);
      this.PnlBackground.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ImgIcon)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion Windows Form Designer generated code
  }
}
