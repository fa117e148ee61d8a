/*
 * An options dialog that copies fields of the shared ClassOptions object into its controls when it
 * is built. Only the OK click handler writes them back. Cancel closes the dialog without touching
 * the object. Both font lists are filled with the installed font families. ClassOptions fills the
 * charset list and also turns charset names to and from their display names. On OK both fonts are
 * rebuilt with CreateFont from the values just taken from the controls.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#endregion

//***********************************************************************************************************
namespace TextBrowser
{
  /// <summary>
  /// The options dialog: only the settings that the windows read
  /// </summary>
  public class FrmOptions : System.Windows.Forms.Form
  {
    #region Member Variables
    /// <summary>
    /// This is the caller's own object, not a copy; the OK handler writes into it, so the caller
    /// sees the new values after the dialog closes.
    /// </summary>
    public ClassOptions m_tOptions;
    public ClassInit m_tLanguage;
    //------------------------------------------
    #endregion Member Variables

    #region Constructors

    /// <summary>
    /// Shows the current values of tOptions. Only OK stores the controls back into tOptions.
    /// </summary>
    public FrmOptions(Font tFont, ClassInit tLanguage, ClassOptions tOptions)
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
      SetLanguage();
      //----
      foreach (FontFamily tFamily in FontFamily.Families)
      {
        // Both combo boxes get the same list of installed family names.
        CbbFontName.Items.Add(tFamily.Name);
        CbbEditorFontName.Items.Add(tFamily.Name);
      }
      // The font combo boxes keep the default DropDown style, so a stored name that is not
      // installed still shows and is saved again as typed.
      CbbFontName.Text = m_tOptions.m_sFontName;
      // NumericUpDown throws when Value is set outside its range, which the designer sets to 1 to
      // 200, so the stored size must lie in that range.
      EdtFontSize.Value = (decimal)m_tOptions.m_fFontSize;
      CbbEditorFontName.Text = m_tOptions.m_sEditorFontName;
      EdtEditorFontSize.Value = (decimal)m_tOptions.m_fEditorFontSize;
      // The list must be filled before the lookup below, which searches its items.
      m_tOptions.SetAllCharsetsToComboBox(ref CbbCharset);
      // The stored charset name is looked up by its display name. When nothing matches,
      // FindStringExact returns -1 and nothing is selected.
      int iIndex = CbbCharset.FindStringExact(m_tOptions.GetCharsetDisplayName(m_tOptions.m_sCharset));
      if (iIndex >= 0)
      {
        CbbCharset.SelectedIndex = iIndex;
      }
      ChkCharsetLoadingAutoDetect.Checked = m_tOptions.m_bCharsetLoadingAutoDetect;
      EdtFileExtensions.Text = m_tOptions.m_sFileExtensions;
      EdtCSVSeparator.Text = m_tOptions.m_sCSVSeparator;
      ChkScrollToLast.Checked = m_tOptions.m_bScrollToLast;
      // The stored value is clamped into the control's 1 to 64 range before it is assigned, so
      // Value can never throw here. For example, a stored 0 shows as 1 and 100 shows as 64.
      EdtMonitorColumns.Value = Math.Min(Math.Max(m_tOptions.m_iMonitorColumns, 1), 64);
      ChkMonitorHexadecimal.Checked = m_tOptions.m_bMonitorHexadecimal;
    }
    //-----------------------------------------------------------------------------------------------------------
    #endregion Constructors

    #region Others
    //-----------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Stores the controls into the options and recreates both fonts. The button closes the
    /// dialog with DialogResult.OK.
    /// </summary>
    private void BtnOK_Click(object sender, EventArgs e)
    {
      // Each name and size is stored before CreateFont is called, because CreateFont reads them
      // back from the options; the old font goes in as the third argument.
      m_tOptions.m_sFontName = CbbFontName.Text;
      m_tOptions.m_fFontSize = (float)EdtFontSize.Value;
      m_tOptions.m_tFont = m_tOptions.CreateFont(m_tOptions.m_sFontName, m_tOptions.m_fFontSize, m_tOptions.m_tFont);
      m_tOptions.m_sEditorFontName = CbbEditorFontName.Text;
      m_tOptions.m_fEditorFontSize = (float)EdtEditorFontSize.Value;
      m_tOptions.m_tEditorFont = m_tOptions.CreateFont(m_tOptions.m_sEditorFontName, m_tOptions.m_fEditorFontSize, m_tOptions.m_tEditorFont);
      // The displayed text is passed through CheckCharset before it is stored.
      m_tOptions.m_sCharset = m_tOptions.CheckCharset(CbbCharset.Text);
      m_tOptions.m_bCharsetLoadingAutoDetect = ChkCharsetLoadingAutoDetect.Checked;
      m_tOptions.m_sFileExtensions = EdtFileExtensions.Text;
      m_tOptions.m_sCSVSeparator = EdtCSVSeparator.Text;
      m_tOptions.m_bScrollToLast = ChkScrollToLast.Checked;
      // This control has no decimal places, so the cast from decimal loses nothing.
      m_tOptions.m_iMonitorColumns = (int)EdtMonitorColumns.Value;
      m_tOptions.m_bMonitorHexadecimal = ChkMonitorHexadecimal.Checked;
    }
    //-----------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Sets the controls text depending on language
    /// </summary>
    private void SetLanguage()
    {
      // Each text comes from a language entry keyed "FrmOptions." plus the control name, with the
      // English text as the fallback.
      this.Text = m_tLanguage.EntryGetString("FrmOptions.Caption", "Options");
      LblFont.Text = m_tLanguage.EntryGetString("FrmOptions.LblFont", "Font and size");
      LblEditorFont.Text = m_tLanguage.EntryGetString("FrmOptions.LblEditorFont", "Editor font and size");
      LblCharset.Text = m_tLanguage.EntryGetString("FrmOptions.LblCharset", "Charset");
      ChkCharsetLoadingAutoDetect.Text = m_tLanguage.EntryGetString("FrmOptions.ChkCharsetLoadingAutoDetect", "Detect the charset when loading");
      LblFileExtensions.Text = m_tLanguage.EntryGetString("FrmOptions.LblFileExtensions", "File extensions");
      LblCSVSeparator.Text = m_tLanguage.EntryGetString("FrmOptions.LblCSVSeparator", "CSV separator");
      ChkScrollToLast.Text = m_tLanguage.EntryGetString("FrmOptions.ChkScrollToLast", "Scroll to the last hit");
      LblMonitorColumns.Text = m_tLanguage.EntryGetString("FrmOptions.LblMonitorColumns", "Binary view columns");
      ChkMonitorHexadecimal.Text = m_tLanguage.EntryGetString("FrmOptions.ChkMonitorHexadecimal", "Binary view hexadecimal");
      BtnOK.Text = m_tLanguage.EntryGetString("FrmOptions.BtnOK", "OK");
      BtnCancel.Text = m_tLanguage.EntryGetString("FrmOptions.BtnCancel", "Cancel");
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
    private System.ComponentModel.IContainer components;
    //--------------------------------------------
    private System.Windows.Forms.Panel PnlBackground;
    private System.Windows.Forms.Button BtnCancel;
    private System.Windows.Forms.Button BtnOK;
    private System.Windows.Forms.Label LblFont;
    private System.Windows.Forms.ComboBox CbbFontName;
    private System.Windows.Forms.NumericUpDown EdtFontSize;
    private System.Windows.Forms.Label LblEditorFont;
    private System.Windows.Forms.ComboBox CbbEditorFontName;
    private System.Windows.Forms.NumericUpDown EdtEditorFontSize;
    private System.Windows.Forms.Label LblCharset;
    /// <summary>
    /// DropDownList style, so only charsets from the filled list can be chosen.
    /// </summary>
    private System.Windows.Forms.ComboBox CbbCharset;
    private System.Windows.Forms.CheckBox ChkCharsetLoadingAutoDetect;
    private System.Windows.Forms.Label LblFileExtensions;
    private System.Windows.Forms.TextBox EdtFileExtensions;
    private System.Windows.Forms.Label LblCSVSeparator;
    private System.Windows.Forms.TextBox EdtCSVSeparator;
    private System.Windows.Forms.CheckBox ChkScrollToLast;
    private System.Windows.Forms.Label LblMonitorColumns;
    /// <summary>
    /// Range is 1 to 64 with 16 as the designer default, the same bounds the constructor clamps to.
    /// </summary>
    private System.Windows.Forms.NumericUpDown EdtMonitorColumns;
    private System.Windows.Forms.CheckBox ChkMonitorHexadecimal;
    //--------------------------------------------
    private void InitializeComponent()
    {
      this.PnlBackground = new System.Windows.Forms.Panel();
      this.LblFont = new System.Windows.Forms.Label();
      this.CbbFontName = new System.Windows.Forms.ComboBox();
      this.EdtFontSize = new System.Windows.Forms.NumericUpDown();
      this.LblEditorFont = new System.Windows.Forms.Label();
      this.CbbEditorFontName = new System.Windows.Forms.ComboBox();
      this.EdtEditorFontSize = new System.Windows.Forms.NumericUpDown();
      this.LblCharset = new System.Windows.Forms.Label();
      this.CbbCharset = new System.Windows.Forms.ComboBox();
      this.ChkCharsetLoadingAutoDetect = new System.Windows.Forms.CheckBox();
      this.LblFileExtensions = new System.Windows.Forms.Label();
      this.EdtFileExtensions = new System.Windows.Forms.TextBox();
      this.LblCSVSeparator = new System.Windows.Forms.Label();
      this.EdtCSVSeparator = new System.Windows.Forms.TextBox();
      this.ChkScrollToLast = new System.Windows.Forms.CheckBox();
      this.LblMonitorColumns = new System.Windows.Forms.Label();
      this.EdtMonitorColumns = new System.Windows.Forms.NumericUpDown();
      this.ChkMonitorHexadecimal = new System.Windows.Forms.CheckBox();
      this.BtnCancel = new System.Windows.Forms.Button();
      this.BtnOK = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.EdtFontSize)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.EdtEditorFontSize)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.EdtMonitorColumns)).BeginInit();
      this.PnlBackground.SuspendLayout();
      this.SuspendLayout();
      // 
      // PnlBackground
      // 
      this.PnlBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.PnlBackground.BackColor = System.Drawing.Color.White;
      this.PnlBackground.Controls.Add(this.LblFont);
      this.PnlBackground.Controls.Add(this.CbbFontName);
      this.PnlBackground.Controls.Add(this.EdtFontSize);
      this.PnlBackground.Controls.Add(this.LblEditorFont);
      this.PnlBackground.Controls.Add(this.CbbEditorFontName);
      this.PnlBackground.Controls.Add(this.EdtEditorFontSize);
      this.PnlBackground.Controls.Add(this.LblCharset);
      this.PnlBackground.Controls.Add(this.CbbCharset);
      this.PnlBackground.Controls.Add(this.ChkCharsetLoadingAutoDetect);
      this.PnlBackground.Controls.Add(this.LblFileExtensions);
      this.PnlBackground.Controls.Add(this.EdtFileExtensions);
      this.PnlBackground.Controls.Add(this.LblCSVSeparator);
      this.PnlBackground.Controls.Add(this.EdtCSVSeparator);
      this.PnlBackground.Controls.Add(this.ChkScrollToLast);
      this.PnlBackground.Controls.Add(this.LblMonitorColumns);
      this.PnlBackground.Controls.Add(this.EdtMonitorColumns);
      this.PnlBackground.Controls.Add(this.ChkMonitorHexadecimal);
      this.PnlBackground.Location = new System.Drawing.Point(0, 0);
      this.PnlBackground.Name = "PnlBackground";
      this.PnlBackground.Size = new System.Drawing.Size(496, 334);
      this.PnlBackground.TabIndex = 0;
      // 
      // LblFont
      // 
      this.LblFont.AutoSize = true;
      this.LblFont.Location = new System.Drawing.Point(12, 15);
      this.LblFont.Name = "LblFont";
      this.LblFont.TabIndex = 0;
      this.LblFont.Text = "Font and size";
      // 
      // CbbFontName
      // 
      this.CbbFontName.Location = new System.Drawing.Point(200, 12);
      this.CbbFontName.Name = "CbbFontName";
      this.CbbFontName.Size = new System.Drawing.Size(200, 23);
      this.CbbFontName.TabIndex = 1;
      // 
      // EdtFontSize
      // 
      this.EdtFontSize.DecimalPlaces = 2;
      this.EdtFontSize.Location = new System.Drawing.Point(410, 12);
      this.EdtFontSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.EdtFontSize.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
      this.EdtFontSize.Name = "EdtFontSize";
      this.EdtFontSize.Size = new System.Drawing.Size(74, 21);
      this.EdtFontSize.TabIndex = 2;
      this.EdtFontSize.Value = new decimal(new int[] { 9, 0, 0, 0 });
      // 
      // LblEditorFont
      // 
      this.LblEditorFont.AutoSize = true;
      this.LblEditorFont.Location = new System.Drawing.Point(12, 51);
      this.LblEditorFont.Name = "LblEditorFont";
      this.LblEditorFont.TabIndex = 3;
      this.LblEditorFont.Text = "Editor font and size";
      // 
      // CbbEditorFontName
      // 
      this.CbbEditorFontName.Location = new System.Drawing.Point(200, 48);
      this.CbbEditorFontName.Name = "CbbEditorFontName";
      this.CbbEditorFontName.Size = new System.Drawing.Size(200, 23);
      this.CbbEditorFontName.TabIndex = 4;
      // 
      // EdtEditorFontSize
      // 
      this.EdtEditorFontSize.DecimalPlaces = 2;
      this.EdtEditorFontSize.Location = new System.Drawing.Point(410, 48);
      this.EdtEditorFontSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.EdtEditorFontSize.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
      this.EdtEditorFontSize.Name = "EdtEditorFontSize";
      this.EdtEditorFontSize.Size = new System.Drawing.Size(74, 21);
      this.EdtEditorFontSize.TabIndex = 5;
      this.EdtEditorFontSize.Value = new decimal(new int[] { 11, 0, 0, 0 });
      // 
      // LblCharset
      // 
      this.LblCharset.AutoSize = true;
      this.LblCharset.Location = new System.Drawing.Point(12, 87);
      this.LblCharset.Name = "LblCharset";
      this.LblCharset.TabIndex = 6;
      this.LblCharset.Text = "Charset";
      // 
      // CbbCharset
      // 
      this.CbbCharset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.CbbCharset.Location = new System.Drawing.Point(200, 84);
      this.CbbCharset.Name = "CbbCharset";
      this.CbbCharset.Size = new System.Drawing.Size(284, 23);
      this.CbbCharset.TabIndex = 7;
      // 
      // ChkCharsetLoadingAutoDetect
      // 
      this.ChkCharsetLoadingAutoDetect.AutoSize = true;
      this.ChkCharsetLoadingAutoDetect.Location = new System.Drawing.Point(200, 118);
      this.ChkCharsetLoadingAutoDetect.Name = "ChkCharsetLoadingAutoDetect";
      this.ChkCharsetLoadingAutoDetect.TabIndex = 8;
      this.ChkCharsetLoadingAutoDetect.Text = "Detect the charset when loading";
      this.ChkCharsetLoadingAutoDetect.UseVisualStyleBackColor = true;
      // 
      // LblFileExtensions
      // 
      this.LblFileExtensions.AutoSize = true;
      this.LblFileExtensions.Location = new System.Drawing.Point(12, 157);
      this.LblFileExtensions.Name = "LblFileExtensions";
      this.LblFileExtensions.TabIndex = 9;
      this.LblFileExtensions.Text = "File extensions";
      // 
      // EdtFileExtensions
      // 
      this.EdtFileExtensions.Location = new System.Drawing.Point(200, 154);
      this.EdtFileExtensions.Name = "EdtFileExtensions";
      this.EdtFileExtensions.Size = new System.Drawing.Size(284, 21);
      this.EdtFileExtensions.TabIndex = 10;
      // 
      // LblCSVSeparator
      // 
      this.LblCSVSeparator.AutoSize = true;
      this.LblCSVSeparator.Location = new System.Drawing.Point(12, 193);
      this.LblCSVSeparator.Name = "LblCSVSeparator";
      this.LblCSVSeparator.TabIndex = 11;
      this.LblCSVSeparator.Text = "CSV separator";
      // 
      // EdtCSVSeparator
      // 
      this.EdtCSVSeparator.Location = new System.Drawing.Point(200, 190);
      this.EdtCSVSeparator.Name = "EdtCSVSeparator";
      this.EdtCSVSeparator.Size = new System.Drawing.Size(74, 21);
      this.EdtCSVSeparator.TabIndex = 12;
      // 
      // ChkScrollToLast
      // 
      this.ChkScrollToLast.AutoSize = true;
      this.ChkScrollToLast.Location = new System.Drawing.Point(200, 224);
      this.ChkScrollToLast.Name = "ChkScrollToLast";
      this.ChkScrollToLast.TabIndex = 13;
      this.ChkScrollToLast.Text = "Scroll to the last hit";
      this.ChkScrollToLast.UseVisualStyleBackColor = true;
      // 
      // LblMonitorColumns
      // 
      this.LblMonitorColumns.AutoSize = true;
      this.LblMonitorColumns.Location = new System.Drawing.Point(12, 263);
      this.LblMonitorColumns.Name = "LblMonitorColumns";
      this.LblMonitorColumns.TabIndex = 14;
      this.LblMonitorColumns.Text = "Binary view columns";
      // 
      // EdtMonitorColumns
      // 
      this.EdtMonitorColumns.Location = new System.Drawing.Point(200, 260);
      this.EdtMonitorColumns.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.EdtMonitorColumns.Maximum = new decimal(new int[] { 64, 0, 0, 0 });
      this.EdtMonitorColumns.Name = "EdtMonitorColumns";
      this.EdtMonitorColumns.Size = new System.Drawing.Size(74, 21);
      this.EdtMonitorColumns.TabIndex = 15;
      this.EdtMonitorColumns.Value = new decimal(new int[] { 16, 0, 0, 0 });
      // 
      // ChkMonitorHexadecimal
      // 
      this.ChkMonitorHexadecimal.AutoSize = true;
      this.ChkMonitorHexadecimal.Location = new System.Drawing.Point(200, 294);
      this.ChkMonitorHexadecimal.Name = "ChkMonitorHexadecimal";
      this.ChkMonitorHexadecimal.TabIndex = 16;
      this.ChkMonitorHexadecimal.Text = "Binary view hexadecimal";
      this.ChkMonitorHexadecimal.UseVisualStyleBackColor = true;
      // 
      // BtnCancel
      // 
      this.BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.BtnCancel.Location = new System.Drawing.Point(374, 340);
      this.BtnCancel.Name = "BtnCancel";
      this.BtnCancel.Size = new System.Drawing.Size(110, 26);
      this.BtnCancel.TabIndex = 2;
      this.BtnCancel.Text = "Cancel";
      this.BtnCancel.UseVisualStyleBackColor = true;
      // 
      // BtnOK
      // 
      this.BtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.BtnOK.Location = new System.Drawing.Point(258, 340);
      this.BtnOK.Name = "BtnOK";
      this.BtnOK.Size = new System.Drawing.Size(110, 26);
      this.BtnOK.TabIndex = 1;
      this.BtnOK.Text = "OK";
      this.BtnOK.UseVisualStyleBackColor = true;
      this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
      // 
      // FrmOptions
      // 
      this.AcceptButton = this.BtnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.BtnCancel;
      this.ClientSize = new System.Drawing.Size(496, 372);
      this.Controls.Add(this.BtnCancel);
      this.Controls.Add(this.BtnOK);
      this.Controls.Add(this.PnlBackground);
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmOptions";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Options";
      ((System.ComponentModel.ISupportInitialize)(this.EdtFontSize)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.EdtEditorFontSize)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.EdtMonitorColumns)).EndInit();
      this.PnlBackground.ResumeLayout(false);
      this.PnlBackground.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion Windows Form Designer generated code
  }
}
