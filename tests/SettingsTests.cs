/*
 * Covers several parts of the program. It checks ClassOptions save and load and file-type lookups,
 * and form colours that apply only when changed. It also tests the ClassInit key=value reader and
 * the companion tool ini. Charset detection from a byte order mark and CSV quoting in ClassTable
 * are covered too. Each test works in a new temp folder whose path ends in a separator, so file
 * names can simply be appended.
 */
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TextBrowser;
using Xunit;

namespace TextBrowser.Tests
{
  public class SettingsTests
  {
    private static string TempDir()
    {
      string sDir = Path.Combine(Path.GetTempPath(), "tbset_" + Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
      Directory.CreateDirectory(sDir);
      return sDir;
    }

    [Fact]
    public void SettingsSurviveSaveAndLoad()
    {
      string sIni = TempDir() + "TextBrowser.ini";
      ClassOptions tOptions = new ClassOptions();
      // Loading a missing file gives the defaults before anything is changed. After the reload,
      // both the changed values and defaults left alone are checked: custom syntax slot 3 still
      // reads "*.java" and "ActiveLine" is still Gold.
      tOptions.LoadIniFile(sIni + ".missing");
      tOptions.m_iMonitorColumns = 8;
      tOptions.m_fFontSize = 11.25f;
      tOptions.m_tlCustomSyntax[1].FileTypes = "*.zz";
      tOptions.m_tFormColors.SetCustomColor("Back", Color.Red);
      tOptions.m_tCustomHighlighterColors.m_tlColors["Keyword"] = Color.Orange;
      Assert.True(tOptions.SaveIniFile(sIni));

      ClassOptions tLoaded = new ClassOptions();
      Assert.True(tLoaded.LoadIniFile(sIni));
      Assert.Equal(8, tLoaded.m_iMonitorColumns);
      Assert.Equal(11.25f, tLoaded.m_fFontSize);
      Assert.Equal("*.zz", tLoaded.m_tlCustomSyntax[1].FileTypes);
      Assert.Equal("*.java", tLoaded.m_tlCustomSyntax[3].FileTypes);
      // Colours are compared by ToArgb because Color equality also compares whether a colour is
      // named. A loaded Red would not equal Color.Red.
      Assert.Equal(Color.Red.ToArgb(), tLoaded.m_tFormColors.GetColor("Back").ToArgb());
      Assert.Equal(Color.Gold.ToArgb(), tLoaded.m_tFormColors.GetColor("ActiveLine").ToArgb());
      Assert.Equal(Color.Orange.ToArgb(), tLoaded.m_tCustomHighlighterColors.m_tlColors["Keyword"].ToArgb());
    }

    [Fact]
    public void FormColoursShowOnlyWhenChanged()
    {
      ClassOptions tOptions = new ClassOptions();
      tOptions.m_tEditorFont = SystemFonts.DefaultFont;
      Form tPlain = new FrmInput(SystemFonts.DefaultFont, new ClassInit(false, ""), tOptions);
      // A new FrmInput keeps SystemColors.Control until a custom "Back" colour is set.
      Assert.Equal(SystemColors.Control, tPlain.BackColor);
      tOptions.m_tFormColors.SetCustomColor("Back", Color.Navy);
      Form tNavy = new FrmInput(SystemFonts.DefaultFont, new ClassInit(false, ""), tOptions);
      Assert.Equal(Color.Navy.ToArgb(), tNavy.BackColor.ToArgb());
    }

    [Fact]
    public void LanguageFileAndEntryRules()
    {
      string sFile = TempDir() + "Lang.ini";
      // The file starts with a UTF-8 byte order mark, has a ";" comment line, and mixes CRLF and
      // LF endings. A value keeps everything after the first "=" ("x=y"). Keys match
      // case-sensitively. "12a" is no integer, so the default 7 comes back. 1 and 0 read as true
      // and false.
      File.WriteAllText(sFile, "; comment\r\nFrmMonitor.MenFile=Datei\nA=x=y\nI=12a\nB=1\nC=0\nF=2.5\n", new UTF8Encoding(true));
      ClassInit tInit = new ClassInit(true, "utf-8");
      Assert.True(tInit.LoadFromFile(sFile, true));
      Assert.Equal("Datei", tInit.EntryGetString("FrmMonitor.MenFile", "File"));
      Assert.Equal("x=y", tInit.EntryGetString("A", ""));
      Assert.Equal("File", tInit.EntryGetString("frmmonitor.menfile", "File"));
      Assert.Equal(7, tInit.EntryGetInt("I", 7));
      Assert.True(tInit.EntryGetBool("B", false));
      Assert.False(tInit.EntryGetBool("C", true));
      Assert.Equal(2.5f, tInit.EntryGetFloat("F", 0f));
      Assert.False(tInit.LoadFromFile(sFile + ".missing", true));
      // Saving into a folder that does not exist returns false.
      Assert.False(tInit.SaveToFile(sFile + ".missing" + Path.DirectorySeparatorChar + "x.ini", false));
    }

    [Fact]
    public void UpdateAllToolIniFilesWritesCompanionIni()
    {
      string sHome = TempDir();
      string sRoot = TempDir();
      // An empty file carrying the tool's exe name is placed in the home folder. The tool's ini is
      // then expected under the root folder.
      File.WriteAllText(sHome + ClassOptions.MEMO_EXE, "");
      ClassOptions tOptions = new ClassOptions();
      tOptions.m_sHomeBase = sHome;
      tOptions.m_sAppDirRoot = sRoot;
      tOptions.m_sLanguageName = "German";
      tOptions.m_tFont = new Font(FontFamily.GenericSansSerif, 11f);
      tOptions.UpdateAllToolIniFiles(true, true);

      ClassInit tTool = new ClassInit(true, "utf-8");
      Assert.True(tTool.LoadFromFile(sRoot + ClassOptions.MEMO_PATH + ClassOptions.MEMO_INI, true));
      Assert.Equal("German", tTool.EntryGetString("LanguageName", ""));
      // The companion ini gets the language name and has NoIniLanguageName set to false.
      Assert.False(tTool.EntryGetBool("NoIniLanguageName", true));
      Assert.Equal(tOptions.m_tFont.Name, tTool.EntryGetString("FontName", ""));
      Assert.Equal(11f, tTool.EntryGetFloat("FontSize", 0f));
    }

    [Fact]
    public void HighlighterAndCryptedFromLists()
    {
      ClassOptions tOptions = new ClassOptions();
      tOptions.LoadIniFile(TempDir() + "missing.ini");
      // With default lists, .sql maps to SQL, .py maps to the second custom slot, and an unknown
      // extension maps to None.
      Assert.Equal((int)ClassOptions.Highlighter.SQL, tOptions.GetHighlighterFromFileName("a.sql"));
      Assert.Equal((int)ClassOptions.Highlighter.Custom2, tOptions.GetHighlighterFromFileName("b.py"));
      Assert.Equal((int)ClassOptions.Highlighter.None, tOptions.GetHighlighterFromFileName("c.unknown"));
      Assert.True(tOptions.IsCryptedFileType("d.tbcrpt"));
      Assert.False(tOptions.IsCryptedFileType("d.txt"));
    }

    [Theory]
    [InlineData("utf-8", 65001)]
    [InlineData("utf-16", 1200)]
    [InlineData("utf-16BE", 1201)]
    [InlineData("utf-32BE", 12001)]
    public void CharsetHelpersFindTheMark(string sCharset, int iCodePage)
    {
      string sFile = TempDir() + "text.txt";
      // File.WriteAllText writes each encoding's byte order mark, so 65001, 1200, 1201 and 12001
      // must be read back from that mark by both helpers.
      Encoding tEncoding = Encoding.GetEncoding(sCharset);
      File.WriteAllText(sFile, "Hello, world: some plain text.", tEncoding);
      ClassOptions tOptions = new ClassOptions();
      Assert.Equal(iCodePage, tOptions.GetEncodingFromFile(sFile).CodePage);
      Assert.Equal(iCodePage, tOptions.GetEncodingFromFile3(sFile).CodePage);
    }

    [Fact]
    public void TableCsvQuotesSpecialValues()
    {
      string sFile = TempDir() + "t.csv";
      ClassTable tTable = new ClassTable("utf-8");
      tTable.SetCSVSeparator(",");
      // InitTable takes columns then rows, and SetValue takes column then row, as the expected
      // output shows.
      tTable.InitTable(3, 2);
      tTable.SetValue(0, 0, "a,b");
      tTable.SetValue(1, 0, "say \"hi\"");
      tTable.SetValue(2, 0, "x;y");
      tTable.SetValue(0, 1, "two\nlines");
      Assert.True(tTable.SaveToCSVFile(sFile, false));
      // A value that holds the separator, a quote or a line break is quoted, with inner quotes
      // doubled. "x;y" stays bare because the separator is ",". Empty cells stay empty and each
      // row ends with CRLF.
      Assert.Equal("\"a,b\",\"say \"\"hi\"\"\",x;y\r\n\"two\nlines\",,\r\n", File.ReadAllText(sFile));
      Assert.False(tTable.SaveToCSVFile(sFile + ".missing" + Path.DirectorySeparatorChar + "t.csv", false));
    }
  }
}
