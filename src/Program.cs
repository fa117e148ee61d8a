using System;
using System.Drawing;
using System.Windows.Forms;

namespace TextBrowser
{
  /// <summary>
  /// The start of the program: prepares the settings and the language, runs the main window and
  /// saves the settings when it closes.
  /// </summary>
  public static class Program
  {
    /// <summary>
    /// Entry point.
    /// </summary>
    [STAThread]
    public static void Main()
    {
      ClassOptions tOptions;
      ClassInit tLanguage;
      ClassInit tLanguageList;
      string sLanguageName;

      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      // The constructor leaves both fonts null, so they are made from the loaded settings.
      tOptions = new ClassOptions();
      tOptions.InitHomeFolders(true);
      tOptions.m_sIniFile = tOptions.m_sAppDir + ClassOptions.TEXTBROWSER_FILE;
      tOptions.LoadIniFile(tOptions.m_sIniFile);
      tOptions.m_tFont = tOptions.CreateFont(tOptions.m_sFontName, tOptions.m_fFontSize, SystemFonts.MenuFont);
      tOptions.m_tEditorFont = tOptions.CreateFont(tOptions.m_sEditorFontName, tOptions.m_fEditorFontSize, tOptions.m_tFont);

      // The stored language, or the list's default when the name is not kept in the ini file.
      tLanguage = new ClassInit(false, tOptions.m_sCharsetInternal);
      tLanguageList = FrmTextBrowser.LoadLanguageList(tOptions);
      sLanguageName = tOptions.m_sLanguageName;
      if (tOptions.m_bNoIniLanguageName)
      {
        sLanguageName = tLanguageList.EntryGetString(ClassOptions.LANGUAGE_DEFAULT, ClassOptions.LANGUAGE_INTERNAL);
      }
      FrmTextBrowser.LoadLanguage(tOptions, tLanguage, sLanguageName);

      Application.Run(new FrmTextBrowser(tOptions, tLanguage));

      tOptions.SaveIniFile(tOptions.m_sIniFile);
    }
  }
}
