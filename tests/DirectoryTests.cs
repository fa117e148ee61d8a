/*
 * Tests the folder search three ways: through the find-in-files dialog, through the
 * extension-pattern helpers, and by starting and stopping a background scan. The dialog test fills
 * the dialog's private controls and calls its click handler by reflection. It then calls the scan
 * timer's tick handler by hand until the timer switches itself off, and reads the hits back from
 * the result list. The tests that touch the disk each build their own temporary folder with one
 * subfolder and delete it at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TextBrowser.Tests
{
  public class DirectoryTests
  {
    /// <summary>
    /// A GUID in "N" form is 32 hex digits without dashes, so each run gets its own folder. The
    /// "sub" child gives the subfolder cases somewhere to put a file.
    /// </summary>
    private static string MakeFolder()
    {
      string sDir = Path.Combine(Path.GetTempPath(), "tbdir_" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(Path.Combine(sDir, "sub"));
      return sDir;
    }

    private static object Get(object tObject, string sName)
    {
      // GetField returns null for an unknown name, so a misspelt control name fails here with a
      // NullReferenceException.
      return typeof(FrmSearch).GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tObject);
    }

    private static void Call(object tObject, string sName)
    {
      // Event handlers take (sender, EventArgs), so a null sender and EventArgs.Empty stand in for
      // a real click or tick.
      typeof(FrmSearch).GetMethod(sName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tObject, new object[] { null, EventArgs.Empty });
    }

    [Fact]
    public void FindInFiles_ListsHitsWithIgnoreCaseAndSubFolders()
    {
      string sDir = MakeFolder();
      File.WriteAllText(Path.Combine(sDir, "a.txt"), "one\nsay Find Me here\n");
      File.WriteAllText(Path.Combine(sDir, "sub", "b.txt"), "find me too\n");
      File.WriteAllText(Path.Combine(sDir, "c.log"), "Find Me\n");
      File.WriteAllText(Path.Combine(sDir, "d.txt"), "nothing\n");
      ClassOptions tOptions = new ClassOptions();
      // Loading an ini that does not exist leaves the option defaults. The fonts are built after
      // loading because the dialog's constructor takes m_tFont.
      tOptions.LoadIniFile(Path.Combine(sDir, "missing.ini"));
      tOptions.m_tFont = tOptions.CreateFont(tOptions.m_sFontName, tOptions.m_fFontSize, SystemFonts.DefaultFont);
      tOptions.m_tEditorFont = tOptions.CreateFont(tOptions.m_sEditorFontName, tOptions.m_fEditorFontSize, SystemFonts.DefaultFont);

      using (FrmSearch tForm = new FrmSearch(tOptions.m_tFont, new ClassInit(true, ""), ref tOptions))
      {
        ((ComboBox)Get(tForm, "CbbFolder")).Text = sDir;
        ((ComboBox)Get(tForm, "CbbFileTypes")).Text = "*.txt";
        ((ComboBox)Get(tForm, "CbbSearchText")).Text = "Find Me";
        ListView tList = (ListView)Get(tForm, "LisFiles");
        System.Windows.Forms.Timer tTimer = (System.Windows.Forms.Timer)Get(tForm, "TimScan");

        // Each tuple holds ignore case, include subfolders, and the expected "name=line" hits
        // joined by ";". A case-sensitive search finds only a.txt. Ignoring case also finds b.txt
        // in "sub". Turning subfolders off drops b.txt again. c.log is never listed because of
        // "*.txt", and d.txt holds no match.
        foreach (var tCase in new[] { (false, true, "a.txt=say Find Me here"), (true, true, "a.txt=say Find Me here;b.txt=find me too"), (true, false, "a.txt=say Find Me here") })
        {
          ((CheckBox)Get(tForm, "ChkIgnoreCase")).Checked = tCase.Item1;
          ((CheckBox)Get(tForm, "ChkSubfolders")).Checked = tCase.Item2;
          Call(tForm, "BtnSearch_Click");
          Assert.True(tTimer.Enabled);
          // A WinForms timer only fires from a message loop, which this test never runs, so the
          // tick handler is called directly. This allows at most 500 rounds of 10 ms, about 5 s.
          for (int i = 0; i < 500 && tTimer.Enabled; i++)
          {
            Thread.Sleep(10);
            Call(tForm, "TimScan_Tick");
          }
          List<string> slHits = new List<string>();
          foreach (ListViewItem tItem in tList.Items)
            slHits.Add(tItem.Text + "=" + tItem.SubItems[2].Text);
          Assert.Equal(tCase.Item3, string.Join(";", slHits));
        }
      }
      Directory.Delete(sDir, true);
    }

    [Fact]
    public void IsAllowedExtensionAndStringToFilter_FollowThePatterns()
    {
      ClassDirectory tDirectory = new ClassDirectory("");
      List<string> tlPatterns = new List<string>(tDirectory.StringToExtensions("*.cs; *.TXT"));

      // With an empty pattern list, these two calls get their answer from the third argument
      // alone.
      Assert.False(tDirectory.IsAllowedExtension("a.txt", new List<string>(), false));
      Assert.True(tDirectory.IsAllowedExtension("a.txt", new List<string>(), true));
      // Matching ignores case and the folder part of the path. "a.txt.bak" is rejected, so the
      // name has to end in a pattern's extension.
      Assert.True(tDirectory.IsAllowedExtension("/x/A.Txt", tlPatterns, false));
      Assert.False(tDirectory.IsAllowedExtension("a.txt.bak", tlPatterns, false));
      Assert.True(tDirectory.IsAllowedExtension("noext", new List<string>(tDirectory.StringToExtensions("*")), false));

      // The result has the file dialog's "description|pattern" form, with the spaces after ";"
      // dropped. A lone "*" maps to the all-files constant.
      Assert.Equal("(*.cs;*.TXT)|*.cs;*.TXT", tDirectory.StringToFilter("*.cs; *.TXT"));
      Assert.Equal(ClassDirectory.CLASSDIR_FILTER_ALLFILES, tDirectory.StringToFilter("*"));
    }

    [Fact]
    public void Scanning_MissingFolderStartsNothingAndStopEndsTheScan()
    {
      string sDir = MakeFolder();
      // 2000 files make the scan long enough that StopScanning, called right after the start,
      // lands in the middle of it.
      for (int i = 0; i < 2000; i++)
        File.WriteAllText(Path.Combine(sDir, i + ".txt"), "x\n");
      ClassDirectory tDirectory = new ClassDirectory("utf-8");
      tDirectory.m_slAllowedExtensions = new List<string> { "*" };
      tDirectory.m_bSearchText = true;
      tDirectory.m_sSearchString = "x";

      Assert.False(tDirectory.StartScanning(Path.Combine(sDir, "missing")));
      Assert.False(tDirectory.IsScanning());

      Assert.True(tDirectory.StartScanning(sDir));
      tDirectory.StopScanning();
      Assert.False(tDirectory.IsScanning());
      // The count must stay the same 100 ms after the stop, so no worker is still adding files. It
      // must also be under 2000, so the scan really was cut short.
      int iCount = tDirectory.m_tlFiles.Count;
      Thread.Sleep(100);
      Assert.True(iCount < 2000 && iCount == tDirectory.m_tlFiles.Count);
      Directory.Delete(sDir, true);
    }
  }
}
