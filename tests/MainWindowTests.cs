/*
 * Drives the main MDI window end to end. The tests open binary and text tabs and check the merged
 * main menu and File Save. They also move rows in a binary tab, open a file from find-in-files,
 * switch the language and apply options. A modal dialog blocks its caller inside ShowDialog, so
 * the helpers start a WinForms timer first. The dialog's own message loop runs the timer's ticks,
 * and each tick fills in and confirms every open dialog of the expected type. Private handlers and
 * fields are reached by reflection, and each test uses a fresh temp folder as the program's home
 * and ini location.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace TextBrowser.Tests
{
  public class MainWindowTests
  {
    /// <summary>
    /// The lookup runs on the object's runtime type, so the same helper serves the main window and
    /// the dialogs.
    /// </summary>
    static object Field(object tObject, string sName) => tObject.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tObject);
    static void Call(object tObject, string sName) => tObject.GetType().GetMethod(sName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tObject, new object[] { null, EventArgs.Empty });
    /// <summary>
    /// Single throws unless exactly one TabControl sits directly among the main window's controls.
    /// </summary>
    static TabControl Tabs(Form tMain) => tMain.Controls.OfType<TabControl>().Single();
    // The main menu holds the binary view's Edit (with its byte commands) under the text sEdit.
    static bool HasByteMenu(Form tMain, string sEdit) => tMain.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Any(m => m.Text == sEdit && m.DropDownItems.ContainsKey("MenAddBytes"));

    /// <summary>
    /// The trailing "/" lets callers build file paths by appending a name.
    /// </summary>
    static string Dir() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tbmain_" + Guid.NewGuid().ToString("N"))).FullName + "/";

    // The main window as Program.Main prepares it, with its exe folder and ini file in sDir.
    static FrmTextBrowser NewMain(string sDir, out ClassOptions tOptions, out ClassInit tLanguage)
    {
      // A missing ini gives the defaults. Home base and ini file then point into sDir, so language
      // files and saved settings stay in the temp folder.
      tOptions = new ClassOptions();
      tOptions.LoadIniFile(sDir + "none.ini");
      tOptions.m_sHomeBase = sDir;
      tOptions.m_sIniFile = sDir + "TextBrowser.ini";
      tOptions.m_tFont = tOptions.m_tEditorFont = SystemFonts.MenuFont;
      FrmTextBrowser tMain = new FrmTextBrowser(tOptions, tLanguage = new ClassInit(false, "utf-8"));
      tMain.Show();
      return tMain;
    }

    // Runs tAction while a timer types sText into each modal FrmInput and presses OK.
    static void AnswerInputs(string sText, Action tAction)
    {
      // The timer starts before tAction so its ticks are running when tAction's modal dialog opens
      // its loop. It answers dialogs one after another, so a chain of several inputs gets the same
      // text.
      using (Timer tTimer = new Timer { Interval = 200, Enabled = true })
      {
        tTimer.Tick += (s, e) =>
        {
          // ToList takes a copy first, because clicking OK closes the form and changes OpenForms
          // during the loop.
          foreach (Form tFrm in Application.OpenForms.OfType<FrmInput>().ToList())
          {
            tFrm.Controls.Find("EdtInput", true)[0].Text = sText;
            ((Button)tFrm.Controls.Find("BtnOK", true)[0]).PerformClick();
          }
        };
        tAction();
      }
    }

    [Fact]
    public void BinaryTab_PutsByteMenusOnMainMenuAndFileSaveWritesIt()
    {
      string sDir = Dir();
      File.WriteAllBytes(sDir + "a.bin", new byte[] { 1, 2, 3 });
      File.WriteAllText(sDir + "t.txt", "text");
      FrmTextBrowser tMain = NewMain(sDir, out _, out _);

      FrmChildBase tChild = tMain.CreateMDIChild(sDir + "a.bin", FrmChildBase.ChildType.Binary);
      Assert.Equal("B: a.bin", tChild.m_tTabPage.Text);
      Assert.True(HasByteMenu(tMain, "Edit"));
      // The file on disk is overwritten with one byte before saving. Getting {1,2,3} back shows
      // that Save writes the tab's loaded data, not the current file.
      File.WriteAllBytes(sDir + "a.bin", new byte[] { 9 });
      Call(tMain, "MenSave_Click");
      Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(sDir + "a.bin"));

      // A text tab takes the byte menus away again; a file that does not load leaves no tab.
      tMain.CreateMDIChild(sDir + "t.txt", FrmChildBase.ChildType.Text);
      Assert.False(HasByteMenu(tMain, "Edit"));
      // A file that cannot be loaded gives null and adds no tab, so the count stays at the binary
      // and text tabs.
      Assert.Null(tMain.CreateMDIChild(sDir + "missing.bin", FrmChildBase.ChildType.Binary));
      Assert.Equal(2, Tabs(tMain).TabCount);

      // Closing the selected first tab shows the page that takes its place.
      Tabs(tMain).SelectedIndex = 0;
      // Closing the selected tab at index 0 must leave the page that moves into its place visible.
      tChild.Close();
      Assert.True(Tabs(tMain).SelectedTab.Visible);
      tMain.Close();
    }

    [Fact]
    public void BinaryTab_GotoCutAndPasteMoveARow()
    {
      string sDir = Dir();
      // 40 bytes, 0 to 39, make rows of 16: 0–15, 16–31 and 32–39.
      byte[] baData = Enumerable.Range(0, 40).Select(i => (byte)i).ToArray();
      File.WriteAllBytes(sDir + "a.bin", baData);
      FrmTextBrowser tMain = NewMain(sDir, out _, out _);
      FrmChildBase tChild = tMain.CreateMDIChild(sDir + "a.bin", FrmChildBase.ChildType.Binary);

      // Goto asks for the row in a modal FrmInput.
      AnswerInputs("2", () => tChild.PerformAction(FrmChildBase.ActionType.Goto));
      tChild.PerformAction(FrmChildBase.ActionType.Cut);
      tChild.PerformAction(FrmChildBase.ActionType.Paste);
      Assert.True(tChild.SaveContent(sDir + "b.bin", false));
      Assert.Equal(baData.Take(16).Concat(baData.Skip(32)).Concat(baData.Skip(16).Take(16)), File.ReadAllBytes(sDir + "b.bin"));
      tMain.Close();
    }

    [Fact]
    public void BinaryTab_SetBytesWithUnparsableAddressLeavesDataAlone()
    {
      string sDir = Dir();
      File.WriteAllBytes(sDir + "a.bin", new byte[] { 1, 2, 3 });
      FrmTextBrowser tMain = NewMain(sDir, out _, out _);
      FrmChildBase tChild = tMain.CreateMDIChild(sDir + "a.bin", FrmChildBase.ChildType.Binary);

      // Both dialogs (address, then amount and value) get "zz" and OK, as from the Edit menu.
      AnswerInputs("zz", () => Call(tChild, "MenSetBytes_Click"));
      Assert.True(tChild.SaveContent(sDir + "b.bin", false));
      Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(sDir + "b.bin"));
      tMain.Close();
    }

    [Fact]
    public void FindInFilesOpen_MakesTextTabThatSavesInItsCharsetAndClosingRemovesIt()
    {
      string sDir = Dir();
      // Encoding.Unicode writes UTF-16 little-endian with the FF FE byte order mark.
      File.WriteAllText(sDir + "b.txt", "Grüße", Encoding.Unicode);
      FrmTextBrowser tMain = NewMain(sDir, out _, out _);
      Call(tMain, "MenSearch_Click");
      FrmSearch tSearch = tMain.OwnedForms.OfType<FrmSearch>().Single();
      ListView tList = (ListView)Field(tSearch, "LisFiles");
      // The row has the shape of a search hit: name, full path, matched line. It is selected so
      // the double-click handler has an item to open.
      tList.Items.Add(new ListViewItem(new[] { "b.txt", sDir + "b.txt", "Grüße" })).Selected = true;

      Call(tSearch, "LisFiles_DoubleClick");
      // The new tab becomes the selected one, and its first control is the child form.
      FrmChildBase tChild = (FrmChildBase)Tabs(tMain).SelectedTab.Controls[0];
      Assert.Equal(FrmChildBase.ChildType.Text, tChild.m_tChildType);
      tChild.Controls[0].Text += "!";
      Assert.True(tChild.SaveContent(sDir + "c.txt", false));
      // Starting with FF FE shows the tab saved in the UTF-16 charset it loaded with. ReadAllText
      // then decodes by that mark.
      Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(sDir + "c.txt").Take(2));
      Assert.Equal("Grüße!", File.ReadAllText(sDir + "c.txt"));

      tChild.Close();
      Assert.Equal(0, Tabs(tMain).TabCount);
      tMain.Close();
    }

    [Fact]
    public void Language_ChoiceLoadsSharedTableAndEnglishOrMissingFileClearsIt()
    {
      string sDir = Dir();
      // The index lists English as the default plus two languages. lost.ini is never written, so
      // choosing "Lost" must fail.
      File.WriteAllText(sDir + ClassOptions.LANGUAGE_FILE, "LanguageDefault=English\nLanguageName1=German\nLanguageFile1=de.ini\nLanguageName2=Lost\nLanguageFile2=lost.ini\n");
      // Keys take the form "Form.Control". The FrmMonitor Edit entry also renames the binary
      // view's Edit menu merged into the main menu.
      File.WriteAllText(sDir + "de.ini", "FrmTextBrowser.MenFile=Datei\nFrmMonitor.MenEdit=Bearbeiten\n");
      File.WriteAllBytes(sDir + "a.bin", new byte[] { 1 });
      FrmTextBrowser tMain = NewMain(sDir, out ClassOptions tOptions, out ClassInit tLanguage);
      tMain.CreateMDIChild(sDir + "a.bin", FrmChildBase.ChildType.Binary);
      ContextMenuStrip tPop = (ContextMenuStrip)Field(tMain, "PopLanguage");

      tMain.MenLanguage_Click(null, EventArgs.Empty);
      // The popup shows the default first, then the listed names in file order.
      Assert.Equal(new[] { "English", "German", "Lost" }, tPop.Items.Cast<ToolStripItem>().Select(i => i.Text));
      tPop.Items[1].PerformClick();
      Assert.Equal("Datei", tLanguage.EntryGetString("FrmTextBrowser.MenFile", ""));
      Assert.Equal("Datei", tMain.MainMenuStrip.Items[0].Text);
      Assert.True(HasByteMenu(tMain, "Bearbeiten"));
      // The chosen language is written to the ini as LanguageName.
      Assert.Contains("LanguageName=German", File.ReadAllText(tOptions.m_sIniFile));

      // Choosing English empties the shared table, so lookups fall back to their defaults and the
      // menus read "File" and "Edit" again.
      tPop.Items[0].PerformClick();
      Assert.Equal("", tLanguage.EntryGetString("FrmTextBrowser.MenFile", ""));
      Assert.Equal("File", tMain.MainMenuStrip.Items[0].Text);
      Assert.True(HasByteMenu(tMain, "Edit"));

      // A language whose file is absent makes LoadLanguage return false and resets m_sLanguageName
      // to the internal constant.
      Assert.False(FrmTextBrowser.LoadLanguage(tOptions, tLanguage, "Lost"));
      Assert.Equal(ClassOptions.LANGUAGE_INTERNAL, tOptions.m_sLanguageName);
      tMain.Close();
    }

    [Fact]
    public void Options_OkGivesTextTabTheNewEditorFontAndSavesIt()
    {
      string sDir = Dir();
      File.WriteAllText(sDir + "t.txt", "text");
      FrmTextBrowser tMain = NewMain(sDir, out ClassOptions tOptions, out _);
      FrmChildBase tChild = tMain.CreateMDIChild(sDir + "t.txt", FrmChildBase.ChildType.Text);

      // The dialog is modal: a timer sets the editor font size in it and presses OK.
      using (Timer tTimer = new Timer { Interval = 200, Enabled = true })
      {
        tTimer.Tick += (s, e) =>
        {
          foreach (Form tFrm in Application.OpenForms.OfType<FrmOptions>().ToList())
          {
            ((NumericUpDown)tFrm.Controls.Find("EdtEditorFontSize", true)[0]).Value = 21;
            ((Button)tFrm.Controls.Find("BtnOK", true)[0]).PerformClick();
          }
        };
        // MenOptions_Click shows FrmOptions modally; the timer above sets 21 and presses OK inside
        // it.
        tMain.MenOptions_Click(null, EventArgs.Empty);
      }
      // The open text tab must take the new editor font at once, and the ini must be written with
      // the new size.
      Assert.Equal(21f, tChild.Controls[0].Font.Size);
      Assert.Contains("EditorFontSize=21", File.ReadAllText(tOptions.m_sIniFile));
      tMain.Close();
    }

    [Fact]
    public void ASCIITable_GivesQuotToTheQuoteRow()
    {
      using (FrmASCII tFrm = new FrmASCII(SystemFonts.MenuFont, new ClassInit(false, ""), new ClassOptions()))
      {
        ListView tList = (ListView)Field(tFrm, "LisValues");
        // Row index equals the character code, and column 3 holds the HTML entity. Code 34 is the
        // double quote, while code 33 has none.
        Assert.Equal("&quot;", tList.Items[34].SubItems[3].Text);
        Assert.Equal("", tList.Items[33].SubItems[3].Text);
      }
    }
  }
}
