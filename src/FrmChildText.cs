/*
 * Shows one text file as a tab of the main window, in a docked multiline box that does not wrap
 * lines. The constructor hands the base class its clear, load, save, action and parameter
 * delegates. Load picks a charset, reads the whole file into the box, and keeps the file name and
 * charset. Save writes the box back in the kept charset. Both then refresh the titles, which come
 * from the file name or from the untitled text in the language table. Closing the form asks the
 * parent to remove its tab.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TextBrowser
{
  /// <summary>
  /// The text tab of the main window: a text file in a multiline box in the editor font.
  /// </summary>
  public class FrmChildText : FrmChildBase
  {
    private bool m_bIsChildWindow;
    private string m_sMUnnamed;
    private string m_sMFailedToLoad;
    private string m_sMFailedToSave;
    private TextBox EdtText;

    /// <summary>
    /// tParent is the main window, whose tab this child is.
    /// </summary>
    public FrmChildText(Font tFont, ClassInit tLanguage, ClassOptions tOptions, FrmTextBrowser tParent)
    {
      // This must run first, so that EdtText exists before PerformUpdateSettings sets its font.
      InitializeComponent();

      m_tLanguage = tLanguage;
      m_tOptions = tOptions;
      m_tFormParent = tParent;
      Font = tFont;
      m_bIsChildWindow = false;

      m_tChildType = ChildType.Text;
      ClearContent = new ClearContentBase(ClearContentDelg);
      LoadContent = new LoadContentBase(LoadContentDelg);
      SaveContent = new SaveContentBase(SaveContentDelg);
      PerformAction = new PerformActionBase(PerformActionDelg);
      SetBoolParameter = new SetBoolParameterBase(SetBoolParameterDelg);
      GetBoolParameter = new GetBoolParameterBase(GetBoolParameterDelg);

      // SetLanguage must come before PerformUpdateSettings, because PerformUpdateTitles reads
      // m_sMUnnamed for a tab with no file.
      SetLanguage();
      PerformUpdateSettings();
    }

    private void FrmChildText_FormClosing(object sender, FormClosingEventArgs e)
    {
      // A null parent is allowed; the form then closes without touching any tab.
      if (m_tFormParent != null)
      {
        m_tFormParent.RemoveMDIChildTab(this);
      }
    }

    //**************************
    // Delegate implementations
    //**************************
    private bool ClearContentDelg()
    {
      EdtText.Text = "";
      m_sFileName = "";
      PerformUpdateTitles();
      return true;
    }

    /// <summary>
    /// The charset is found as FrmCompare.LoadContent does: the byte order mark when auto-detect
    /// is on, else the charset of the settings. It is kept in m_sCharset for saving.
    /// </summary>
    private bool LoadContentDelg(string sFileName, bool bUseDefaultCharset)
    {
      FrmMessageBox tBox = new FrmMessageBox(Font, m_tLanguage, m_tOptions, this, true);
      string sCharsetName = m_tOptions.m_sCharset;

      try
      {
        if (bUseDefaultCharset)
        {
          // This reads with File.ReadAllText's own detection, which takes UTF-8 unless there is a
          // byte order mark. m_sCharset keeps whatever value it had before.
          EdtText.Text = File.ReadAllText(sFileName);
        }
        else
        {
          if (m_tOptions.m_bCharsetLoadingAutoDetect)
          {
            // A file that GetEncodingFromFile reports as ASCII takes the system default charset
            // name. Any other result takes the BodyName of the detected encoding.
            sCharsetName = ClassOptions.TEXTBROWSER_CHARSET_SYSTEMDEF;
            if (m_tOptions.GetEncodingFromFile(sFileName) != Encoding.ASCII)
            {
              sCharsetName = m_tOptions.GetEncodingFromFile(sFileName).BodyName;
            }
          }
          // When auto-detect is off, the charset from the settings passes through the same checks
          // before the file is read.
          sCharsetName = m_tOptions.CheckCharset(m_tOptions.GetCharsetEncodingName(sCharsetName));
          EdtText.Text = File.ReadAllText(sFileName, Encoding.GetEncoding(sCharsetName));
          m_sCharset = sCharsetName;
        }
      }
      catch (Exception)
      {
        // A read or charset failure leaves m_sFileName, the title and m_sCharset as they were.
        tBox.DoMessageBox(m_sMFailedToLoad + ": " + sFileName, FrmMessageBox.MessageBoxType.MBT_ERROR);
        return false;
      }
      m_sFileName = sFileName;
      PerformUpdateTitles();
      return true;
    }

    private bool SaveContentDelg(string sFileName, bool bUseDefaultCharset)
    {
      FrmMessageBox tBox = new FrmMessageBox(Font, m_tLanguage, m_tOptions, this, true);

      try
      {
        // The text is written in the charset kept by the last load that did not use the default
        // charset, with the UTF-8 byte order mark option from the settings.
        File.WriteAllText(sFileName, EdtText.Text, m_tOptions.GetCharsetEncoding(m_sCharset, m_tOptions.m_bCharsetWriteUTF8Bom));
      }
      catch (Exception)
      {
        tBox.DoMessageBox(m_sMFailedToSave + ": " + sFileName, FrmMessageBox.MessageBoxType.MBT_ERROR);
        return false;
      }
      m_sFileName = sFileName;
      PerformUpdateTitles();
      return true;
    }

    /// <summary>
    /// Any action other than these four is ignored.
    /// </summary>
    private void PerformActionDelg(ActionType tAction, int iParam1 = 0, int iParam2 = 0)
    {
      switch (tAction)
      {
        case ActionType.UpdateTitles:
          PerformUpdateTitles();
          break;

        case ActionType.UpdateSettings:
        case ActionType.UpdateSettingsAll:
          PerformUpdateSettings();
          break;

        case ActionType.UpdateLanguage:
          // The titles are refreshed again so that an unnamed tab shows the new language's text at
          // once.
          SetLanguage();
          PerformUpdateTitles();
          break;

        case ActionType.Print:
          PerformPrint();
          break;

        default:
          break;
      }
    }

    private void SetBoolParameterDelg(BoolParameter tParameter, bool bValue)
    {
      if (tParameter == BoolParameter.IsChildWindow)
      {
        m_bIsChildWindow = bValue;
      }
    }

    private bool GetBoolParameterDelg(BoolParameter tParameter)
    {
      // Only IsChildWindow is stored, so any other parameter reads false.
      return tParameter == BoolParameter.IsChildWindow && m_bIsChildWindow;
    }

    //*********
    // Actions
    //*********
    private void PerformPrint()
    {
      List<KeyValuePair<string, Color>> lValues = new List<KeyValuePair<string, Color>>();
      FrmPrintPreviewText tFrm = new FrmPrintPreviewText(Font, m_tOptions.m_tEditorFont, m_tLanguage, m_tOptions);

      foreach (string sLine in EdtText.Lines)
      {
        // Each line is passed as its text paired with Color.Transparent, so every line gets the
        // same colour value.
        lValues.Add(new KeyValuePair<string, Color>(sLine, Color.Transparent));
      }
      tFrm.DialogInit(lValues, m_sTitle, ClassOptions.TEXTBROWSER_TITLE + " - ");
      tFrm.ShowDialog();
    }

    private void PerformUpdateTitles()
    {
      // For example, a path ending in "notes.txt" gives the title "notes.txt". m_tTabPage can
      // still be null before the tab exists.
      Text = (m_sFileName == "") ? m_sMUnnamed : Path.GetFileName(m_sFileName);
      m_sTitle = Text;
      if (m_tTabPage != null)
      {
        m_tTabPage.Text = Text;
      }
    }

    private void PerformUpdateSettings()
    {
      PerformUpdateTitles();
      Font = m_tOptions.m_tFont;
      EdtText.Font = m_tOptions.m_tEditorFont;
      // Mono gives the box the height of one line when its font changes; a new layout fills the
      // tab again.
      PerformLayout();
      // Colours are applied last, after the fonts and the new layout.
      m_tOptions.m_tFormColors.AssignColorsToForm(this);
    }

    private void SetLanguage()
    {
      // Each entry falls back to its English default when the key is missing from the language
      // table.
      m_sMUnnamed = m_tLanguage.EntryGetString("FrmChildText.m_sMUnnamed", "Unnamed");
      m_sMFailedToLoad = m_tLanguage.EntryGetString("FrmChildText.m_sMFailedToLoad", "Failed to load file");
      m_sMFailedToSave = m_tLanguage.EntryGetString("FrmChildText.m_sMFailedToSave", "Failed to save file");
    }

    /// <summary>
    /// MaxLength 0 removes the TextBox length limit, so large files can load. WordWrap off with
    /// both scrollbars keeps long lines whole.
    /// </summary>
    private void InitializeComponent()
    {
      this.EdtText = new TextBox();
      this.SuspendLayout();

      // EdtText
      this.EdtText.Dock = DockStyle.Fill;
      this.EdtText.MaxLength = 0;
      this.EdtText.Multiline = true;
      this.EdtText.Name = "EdtText";
      this.EdtText.ScrollBars = ScrollBars.Both;
      this.EdtText.WordWrap = false;

      // FrmChildText
      this.AutoScaleDimensions = new SizeF(96F, 96F);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.ClientSize = new Size(680, 326);
      this.Controls.Add(this.EdtText);
      this.Name = "FrmChildText";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.Manual;
      this.Text = "FrmChildText";
      this.FormClosing += new FormClosingEventHandler(this.FrmChildText_FormClosing);
      this.ResumeLayout(false);
    }
  }
}
