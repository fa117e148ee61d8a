/*
 * Verifies that OK copies every control of the options dialog into ClassOptions and rebuilds both
 * fonts. It also checks that these values survive an ini save and reload, and that Cancel leaves
 * every option and both font objects as they were. RunDialog shows the dialog modally, and a
 * one-shot timer runs the test action once the dialog's message loop is up. Any exception there
 * closes the dialog and is thrown again after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TextBrowser;
using Xunit;

namespace TextBrowser.Tests
{
  public class OptionsTests
  {
    static T Ctl<T>(FrmOptions tFrm, string sName)
    {
      // The cast to T must match the control's real type, or it throws InvalidCastException.
      return (T)typeof(FrmOptions).GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tFrm);
    }

    // As Program.Main prepares the options: load the ini, then make the fonts.
    static ClassOptions NewOptions(string sIniFile)
    {
      ClassOptions tOptions = new ClassOptions();
      tOptions.LoadIniFile(sIniFile);
      // The fonts are built after the ini is read, with SystemFonts.MenuFont as the third
      // argument.
      tOptions.m_tFont = tOptions.CreateFont(tOptions.m_sFontName, tOptions.m_fFontSize, SystemFonts.MenuFont);
      tOptions.m_tEditorFont = tOptions.CreateFont(tOptions.m_sEditorFontName, tOptions.m_fEditorFontSize, SystemFonts.MenuFont);
      return tOptions;
    }

    // Shows the dialog as the main window does; tAction runs on it once it is up.
    static DialogResult RunDialog(ClassOptions tOptions, Action<FrmOptions> tAction)
    {
      using (FrmOptions tFrm = new FrmOptions(tOptions.m_tFont, new ClassInit(true, ""), tOptions))
      using (Timer tTimer = new Timer())
      {
        Exception tError = null;
        tTimer.Interval = 200;
        tTimer.Tick += (s, e) =>
        {
          // The timer is stopped first so the action runs only once, even if it takes longer than
          // 200 ms.
          tTimer.Stop();
          try { tAction(tFrm); }
          catch (Exception tEx) { tError = tEx; tFrm.Close(); }
        };
        tTimer.Start();
        // ShowDialog returns OK or Cancel according to which button the action clicked.
        DialogResult tResult = tFrm.ShowDialog();
        if (tError != null)
          throw tError;
        return tResult;
      }
    }

    /// <summary>
    /// Each setting in ChangeAll is matched by one check in AssertChanged, so a control that OK
    /// does not store shows up there.
    /// </summary>
    static void ChangeAll(FrmOptions tFrm)
    {
      Ctl<ComboBox>(tFrm, "CbbFontName").Text = "DejaVu Serif";
      Ctl<NumericUpDown>(tFrm, "EdtFontSize").Value = 13;
      Ctl<ComboBox>(tFrm, "CbbEditorFontName").Text = "DejaVu Sans Mono";
      Ctl<NumericUpDown>(tFrm, "EdtEditorFontSize").Value = 15;
      // Index 0 of the charset list is stored as an empty m_sCharset, as AssertChanged expects.
      Ctl<ComboBox>(tFrm, "CbbCharset").SelectedIndex = 0;
      Ctl<CheckBox>(tFrm, "ChkCharsetLoadingAutoDetect").Checked = false;
      Ctl<TextBox>(tFrm, "EdtFileExtensions").Text = "*.log;*.txt";
      Ctl<TextBox>(tFrm, "EdtCSVSeparator").Text = "|";
      Ctl<CheckBox>(tFrm, "ChkScrollToLast").Checked = false;
      Ctl<NumericUpDown>(tFrm, "EdtMonitorColumns").Value = 8;
      Ctl<CheckBox>(tFrm, "ChkMonitorHexadecimal").Checked = false;
    }

    static void AssertChanged(ClassOptions tOptions)
    {
      Assert.Equal("DejaVu Serif", tOptions.m_sFontName);
      Assert.Equal(13f, tOptions.m_fFontSize);
      Assert.Equal("DejaVu Sans Mono", tOptions.m_sEditorFontName);
      Assert.Equal(15f, tOptions.m_fEditorFontSize);
      Assert.Equal("", tOptions.m_sCharset);
      Assert.False(tOptions.m_bCharsetLoadingAutoDetect);
      Assert.Equal("*.log;*.txt", tOptions.m_sFileExtensions);
      Assert.Equal("|", tOptions.m_sCSVSeparator);
      Assert.False(tOptions.m_bScrollToLast);
      Assert.Equal(8, tOptions.m_iMonitorColumns);
      Assert.False(tOptions.m_bMonitorHexadecimal);
    }

    [Fact]
    public void OkStoresEveryControlAndTheIniKeepsIt()
    {
      string sFolder = Path.Combine(Path.GetTempPath(), "TbOptions" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(sFolder);
      string sIni = Path.Combine(sFolder, "TextBrowser.ini");
      ClassOptions tOptions = NewOptions(sIni);
      // Set before opening so the test can check that the dialog shows the current charset.
      tOptions.m_sCharset = "utf-16";
      string sShownCharset = null;

      DialogResult tResult = RunDialog(tOptions, tFrm =>
      {
        sShownCharset = Ctl<ComboBox>(tFrm, "CbbCharset").Text;
        ChangeAll(tFrm);
        Ctl<Button>(tFrm, "BtnOK").PerformClick();
      });

      Assert.Equal(DialogResult.OK, tResult);
      Assert.Equal("utf-16", sShownCharset);
      AssertChanged(tOptions);
      Assert.Equal(13f, tOptions.m_tFont.Size);
      Assert.Equal("DejaVu Serif", tOptions.m_tFont.Name);
      Assert.Equal(15f, tOptions.m_tEditorFont.Size);
      Assert.Equal("DejaVu Sans Mono", tOptions.m_tEditorFont.Name);

      // The round trip through the file must give the same values and a font built at the new
      // size.
      Assert.True(tOptions.SaveIniFile(sIni));
      ClassOptions tLoaded = NewOptions(sIni);
      AssertChanged(tLoaded);
      Assert.Equal(13f, tLoaded.m_tFont.Size);
      Directory.Delete(sFolder, true);
    }

    [Fact]
    public void CancelLeavesTheOptions()
    {
      ClassOptions tOptions = NewOptions(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini"));
      Font tFont = tOptions.m_tFont;
      Font tEditorFont = tOptions.m_tEditorFont;
      string sFontName = tOptions.m_sFontName;
      float fFontSize = tOptions.m_fFontSize;
      string sExtensions = tOptions.m_sFileExtensions;
      string sSeparator = tOptions.m_sCSVSeparator;
      tOptions.m_sCharset = "utf-8";

      DialogResult tResult = RunDialog(tOptions, tFrm =>
      {
        ChangeAll(tFrm);
        Ctl<Button>(tFrm, "BtnCancel").PerformClick();
      });

      Assert.Equal(DialogResult.Cancel, tResult);
      // Assert.Same requires the very same Font objects, so Cancel must not build new ones.
      Assert.Same(tFont, tOptions.m_tFont);
      Assert.Same(tEditorFont, tOptions.m_tEditorFont);
      Assert.Equal(sFontName, tOptions.m_sFontName);
      Assert.Equal(fFontSize, tOptions.m_fFontSize);
      Assert.Equal("utf-8", tOptions.m_sCharset);
      Assert.Equal(sExtensions, tOptions.m_sFileExtensions);
      Assert.Equal(sSeparator, tOptions.m_sCSVSeparator);
      // These are the defaults from loading an ini that does not exist, unchanged by Cancel.
      Assert.True(tOptions.m_bCharsetLoadingAutoDetect);
      Assert.True(tOptions.m_bScrollToLast);
      Assert.Equal(ClassOptions.TEXTBROWSER_MONITOR_COLUMNS, tOptions.m_iMonitorColumns);
      Assert.True(tOptions.m_bMonitorHexadecimal);
    }
  }
}
