/*
 * Shows a modal input dialog with one always-visible text box and an optional second value box.
 * The constructor applies the shared form colors and the editor font to both boxes and localizes
 * the captions. A caller then sets the prompt and initial text, calls EnableValue to reveal the
 * value row if needed, shows the form and reads both texts back. OK and Cancel close the dialog
 * through their DialogResult, and Enter and Escape trigger them as the accept and cancel buttons.
 */
#region Using directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#endregion

//***********************************************************************************************************
namespace TextBrowser
{
  /// <summary>
  /// For direct input functions
  /// </summary>
  public class FrmInput : System.Windows.Forms.Form
  {
    #region Member Variables
    /// <summary>
    /// Public, so callers can reach the options and language objects passed to the constructor.
    /// </summary>
    public ClassOptions m_tOptions;
    public ClassInit m_tLanguage;
    //------------------------------------------
    #endregion Member Variables

    #region Constructors

    public FrmInput(Font tFont, ClassInit tLanguage, ClassOptions tOptions)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      //----
      this.Font = tFont;
      m_tLanguage = tLanguage;
      m_tOptions = tOptions;
      //----
      m_tOptions.m_tFormColors.AssignColorsToForm(this);
      // EdtValue copies EdtInput's font after it is set, so both boxes start with the editor font.
      EdtInput.Font = m_tOptions.m_tEditorFont;
      EdtValue.Font = EdtInput.Font;
      //----
      SetLanguage();
    }
    //-----------------------------------------------------------------------------------------------------------
    #endregion Constructors

    #region Public Methods
    public void SetInputText(string sInputText)
    {
      EdtInput.Text = sInputText;
    }
    //----
    public void SetInputMessage(string sInputMessage)
    {
      // SetLanguage does not touch the prompt label, so its text comes only from this call;
      // otherwise it shows the designer placeholder.
      LblInput.Text = sInputMessage;
    }
    //----
    public string GetInputText()
    {
      return (EdtInput.Text);
    }
    //----
    public void EnableValue()
    {
      // The designer hides the value label and box; without this call GetValueText still returns
      // whatever text was set, but the user cannot see or edit it.
      LblValue.Visible = true;
      EdtValue.Visible = true;
    }

    public void SetValueText(string sValueText)
    {
      EdtValue.Text = sValueText;
    }
    //----
    public void SetValueMessage(string sValueMessage)
    {
      // Replaces the localized default that SetLanguage put on LblValue in the constructor.
      LblValue.Text = sValueMessage;
    }
    //----
    public string GetValueText()
    {
      return (EdtValue.Text);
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
      this.Text = m_tLanguage.EntryGetString("FrmInput.Caption", "Input dialog");
      LblValue.Text = m_tLanguage.EntryGetString("FrmInput.LblValue", "Value");
      BtnOK.Text = m_tLanguage.EntryGetString("FrmInput.BtnOK", "OK");
      BtnCancel.Text = m_tLanguage.EntryGetString("FrmInput.BtnCancel", "Cancel");
    }
    //-----------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // InitializeComponent here never assigns components, so the null check keeps this call from
      // throwing.
      if (disposing)
        if (components != null)
          components.Dispose();
      //----
      base.Dispose(disposing);
    }
    //-----------------------------------------------------------------------------------------------------------
    #endregion Others
    #region Windows Form Designer generated code
    private System.ComponentModel.IContainer components;
    //--------------------------------------------
    private System.Windows.Forms.Panel PnlBackground;
    private System.Windows.Forms.Button BtnCancel;
    private System.Windows.Forms.Button BtnOK;
    private System.Windows.Forms.TextBox EdtInput;
    private System.Windows.Forms.Label LblInput;
    private System.Windows.Forms.Label LblValue;
    private System.Windows.Forms.TextBox EdtValue;
    //--------------------------------------------
		private void InitializeComponent()
    {
      this.PnlBackground = new System.Windows.Forms.Panel();
      this.EdtValue = new System.Windows.Forms.TextBox();
      this.LblValue = new System.Windows.Forms.Label();
      this.LblInput = new System.Windows.Forms.Label();
      this.EdtInput = new System.Windows.Forms.TextBox();
      this.BtnCancel = new System.Windows.Forms.Button();
      this.BtnOK = new System.Windows.Forms.Button();
      this.PnlBackground.SuspendLayout();
      this.SuspendLayout();
      // 
      // PnlBackground
      // 
      this.PnlBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.PnlBackground.BackColor = System.Drawing.Color.White;
      this.PnlBackground.Controls.Add(this.EdtValue);
      this.PnlBackground.Controls.Add(this.LblValue);
      this.PnlBackground.Controls.Add(this.LblInput);
      this.PnlBackground.Controls.Add(this.EdtInput);
      this.PnlBackground.Location = new System.Drawing.Point(0, 0);
      this.PnlBackground.Name = "PnlBackground";
      this.PnlBackground.Size = new System.Drawing.Size(466, 128);
      this.PnlBackground.TabIndex = 0;
      // 
      // EdtValue
      // 
      this.EdtValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.EdtValue.Location = new System.Drawing.Point(120, 93);
      this.EdtValue.Name = "EdtValue";
      this.EdtValue.Size = new System.Drawing.Size(334, 21);
      this.EdtValue.TabIndex = 3;
      this.EdtValue.Visible = false;
      // 
      // LblValue
      // 
      this.LblValue.AutoSize = true;
      this.LblValue.Location = new System.Drawing.Point(12, 99);
      this.LblValue.Name = "LblValue";
      this.LblValue.Size = new System.Drawing.Size(38, 15);
      this.LblValue.TabIndex = 2;
      this.LblValue.Text = "Value";
      this.LblValue.Visible = false;
      // 
      // LblInput
      // 
      this.LblInput.AutoSize = true;
      this.LblInput.Location = new System.Drawing.Point(12, 22);
      this.LblInput.Name = "LblInput";
      this.LblInput.Size = new System.Drawing.Size(16, 15);
      this.LblInput.TabIndex = 0;
      this.LblInput.Text = "...";
      // 
      // EdtInput
      // 
      this.EdtInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.EdtInput.Location = new System.Drawing.Point(12, 56);
      this.EdtInput.Name = "EdtInput";
      this.EdtInput.Size = new System.Drawing.Size(442, 21);
      this.EdtInput.TabIndex = 1;
      // 
      // BtnCancel
      // 
      this.BtnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.BtnCancel.Location = new System.Drawing.Point(236, 134);
      this.BtnCancel.Name = "BtnCancel";
      this.BtnCancel.Size = new System.Drawing.Size(110, 26);
      this.BtnCancel.TabIndex = 2;
      this.BtnCancel.Text = "Cancel";
      this.BtnCancel.UseVisualStyleBackColor = true;
      // 
      // BtnOK
      // 
      this.BtnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.BtnOK.Location = new System.Drawing.Point(120, 134);
      this.BtnOK.Name = "BtnOK";
      this.BtnOK.Size = new System.Drawing.Size(110, 26);
      this.BtnOK.TabIndex = 1;
      this.BtnOK.Text = "OK";
      this.BtnOK.UseVisualStyleBackColor = true;
      // 
      // FrmInput
      // 
      this.AcceptButton = this.BtnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.BtnCancel;
      this.ClientSize = new System.Drawing.Size(466, 166);
      this.Controls.Add(this.BtnCancel);
      this.Controls.Add(this.BtnOK);
      this.Controls.Add(this.PnlBackground);
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(482, 205);
      this.Name = "FrmInput";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Input form";
      this.PnlBackground.ResumeLayout(false);
      this.PnlBackground.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion Windows Form Designer generated code
  }
}
