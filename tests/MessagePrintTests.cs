/*
 * Checks the binary monitor's print preview and its paging, the compare window's result message,
 * and the error shown when export or save targets a path that cannot be written. Drive starts an
 * action and uses a timer to hand each new modal form to a handler. If the handler returns false,
 * the form is offered again on the next tick. This lets a handler wait until the preview has
 * worked out its page count. Message asserts that a form is the app's message box with the app
 * title, closes it and returns its text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TextBrowser;
using Xunit;

namespace TextBrowser.Tests
{
  public class MessagePrintTests
  {
    static object Field(object tObject, string sName) => tObject.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tObject);
    static Control Ctl(Form tForm, string sName) => tForm.Controls.Find(sName, true)[0];

    static string Temp(string sName, byte[] baData)
    {
      // All files go into one fixed temp folder and are overwritten by name on each run.
      string sFile = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "MessagePrintTests")).FullName, sName);
      File.WriteAllBytes(sFile, baData);
      return sFile;
    }

    static ClassOptions NewOptions() => new ClassOptions { m_tFont = SystemFonts.MenuFont, m_tEditorFont = new Font(FontFamily.GenericMonospace, 10F) };

    // A binary view as the main window makes it, on a file of iBytes bytes 00 01 02 ...
    static FrmChildMonitor NewMonitor(int iBytes)
    {
      ClassOptions tOptions = NewOptions();
      // NewMonitor asserts the load succeeded, so later failures concern printing or saving, not
      // loading.
      FrmChildMonitor tMonitor = new FrmChildMonitor(tOptions.m_tFont, new ClassInit(true, ""), tOptions, null);
      Assert.True(tMonitor.LoadContent(Temp("data" + iBytes + ".bin", Enumerable.Range(0, iBytes).Select(i => (byte)i).ToArray()), false));
      return tMonitor;
    }

    // Runs tStart; a timer hands each modal dialog to tHandle until it returns true (having closed it).
    static void Drive(Action tStart, int iCount, Func<Form, bool> tHandle)
    {
      // tlDone keeps handled forms from being handed over again while they are closing, and its
      // count ends the wait below.
      List<Form> tlDone = new List<Form>();
      Exception tError = null;
      using (System.Windows.Forms.Timer tTimer = new System.Windows.Forms.Timer())
      {
        tTimer.Interval = 300;
        tTimer.Tick += (s, e) =>
        {
          foreach (Form tForm in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !tlDone.Contains(f)).ToList())
          {
            try { if (tHandle(tForm)) tlDone.Add(tForm); }
            catch (Exception tEx) { tError = tError ?? tEx; tlDone.Add(tForm); tForm.Close(); }
          }
        };
        tTimer.Start();
        tStart();
        // DoEvents keeps messages and the timer running while up to 20 s pass. The wait ends early
        // once iCount forms are done.
        for (DateTime tEnd = DateTime.Now.AddSeconds(20); tlDone.Count < iCount && DateTime.Now < tEnd; Thread.Sleep(20))
          Application.DoEvents();
      }
      Assert.Null(tError);
      Assert.Equal(iCount, tlDone.Count);
    }

    static string Message(Form tForm)
    {
      Assert.IsType<FrmMessageBox>(tForm);
      Assert.Equal(ClassOptions.TEXTBROWSER_TITLE, tForm.Text);
      string sMessage = Ctl(tForm, "LblMessage").Text;
      tForm.Close();
      return sMessage;
    }

    [Fact]
    public void PrintPreviewsAddressAndByteLinesWithSpacedEof()
    {
      FrmChildMonitor tMonitor = NewMonitor(20);
      List<KeyValuePair<string, Color>> tlLines = null;
      string sPage = null;

      Drive(() => tMonitor.PerformAction(FrmChildBase.ActionType.Print), 1, tForm =>
      {
        sPage = Ctl(tForm, "LblPage").Text;
        // The label is read only once it ends in "/ 1". Until then the handler returns false and
        // the form is offered again.
        if (!sPage.EndsWith("/ 1"))
          return false;
        Assert.StartsWith(ClassOptions.TEXTBROWSER_TITLE + " - ", tForm.Text);
        tlLines = (List<KeyValuePair<string, Color>>)Field(tForm, "m_tlValues");
        tForm.Close();
        return true;
      });
      // The 20 bytes 00–13 hex give two rows. The first row at address 0 holds 16 bytes. The
      // second row at address 10 hex (16) holds 10 11 12 13 and then 12 " EOF" cells to fill 16
      // columns.
      Assert.Equal(new[] { "0000000000 00 01 02 03 04 05 06 07 08 09 0A 0B 0C 0D 0E 0F",
        "0000000010 10 11 12 13" + string.Concat(Enumerable.Repeat(" EOF", 12)) }, tlLines.Select(t => t.Key));
      Assert.Equal("Page 1 / 1", sPage);
      tMonitor.Dispose();
    }

    [Fact]
    public void PrintPreviewSplitsLongDataIntoPagesAndPagesThrough()
    {
      // 3200 bytes make 200 rows of 16. The test accepts 3 to 20 pages without fixing the lines
      // per page.
      FrmChildMonitor tMonitor = NewMonitor(16 * 200);
      List<string> slPages = new List<string>();

      Drive(() => tMonitor.PerformAction(FrmChildBase.ActionType.Print), 1, tForm =>
      {
        Control tLabel = Ctl(tForm, "LblPage");
        if (!tLabel.Text.Contains("/ "))
          return false;
        slPages.Add(tLabel.Text);
        ((Button)Ctl(tForm, "BtnNext")).PerformClick();
        slPages.Add(tLabel.Text);
        ((Button)Ctl(tForm, "BtnPrevious")).PerformClick();
        slPages.Add(tLabel.Text);
        tForm.Close();
        return true;
      });
      // "Page 1 / N" splits at '/', and int.Parse accepts the leading space of " N".
      int iPages = int.Parse(slPages[0].Split('/')[1]);
      Assert.InRange(iPages, 3, 20);
      Assert.Equal(new[] { "Page 1 / " + iPages, "Page 2 / " + iPages, "Page 1 / " + iPages }, slPages);
      tMonitor.Dispose();
    }

    [Fact]
    public void CompareSaysIdenticalOrDifferent()
    {
      ClassOptions tOptions = NewOptions();
      // The files differ only in their last byte, "A\nB" against "A\nC". An identical compare
      // lists 0 rows and a different one lists 1.
      string sOne = Temp("one.txt", new byte[] { 65, 10, 66 });
      string sTwo = Temp("two.txt", new byte[] { 65, 10, 67 });
      List<string> slMessages = new List<string>();
      List<int> ilRows = new List<int>();

      using (FrmCompare tCompare = new FrmCompare(tOptions.m_tFont, new ClassInit(true, ""), tOptions))
      {
        tCompare.Show();
        foreach (string sCompare in new[] { sOne, sTwo })
        {
          Assert.True(tCompare.LoadContent(sOne, (TextBox)Field(tCompare, "EdtSourceText"), false));
          Assert.True(tCompare.LoadContent(sCompare, (TextBox)Field(tCompare, "EdtCompareText"), false));
          // A second Compare while the first runs must not start a second worker.
          Drive(() => { tCompare.StartCompare(); tCompare.StartCompare(); }, 1, tForm => { slMessages.Add(Message(tForm)); return true; });
          ilRows.Add(((ListView)Field(tCompare, "LisCompare")).Items.Count);
        }
        tCompare.Close();
      }
      Assert.Equal(new[] { "Text is identical.", "Text is different." }, slMessages);
      Assert.Equal(new[] { 0, 1 }, ilRows);
    }

    [Fact]
    public void ExportOrSaveToUnwritablePathShowsSaveErrorAndKeepsTheData()
    {
      FrmChildMonitor tMonitor = NewMonitor(20);
      string sMessage = null;

      ((SaveFileDialog)Field(tMonitor, "SvdSave")).FileName = "/proc/MessagePrintTests.csv";
      // Export shows two modal forms: the save dialog, confirmed through its "Save" button, then
      // the error message box.
      Drive(() => tMonitor.PerformAction(FrmChildBase.ActionType.Export), 2, tForm =>
      {
        if (tForm is FrmMessageBox)
          sMessage = Message(tForm);
        else
          ((Button)tForm.Controls.Cast<Control>().First(c => c is Button && c.Text == "Save")).PerformClick();
        return true;
      });
      Assert.Equal("Failed to save file: /proc/MessagePrintTests.csv", sMessage);

      Drive(() => tMonitor.SaveContent("/proc/MessagePrintTests.bin", false), 1, tForm => { sMessage = Message(tForm); return true; });
      Assert.Equal("Failed to save file: /proc/MessagePrintTests.bin", sMessage);
      // A later save to a writable file must still produce the 20 original bytes, so the failed
      // attempts changed nothing.
      string sFile = Temp("saved.bin", new byte[0]);
      Assert.True(tMonitor.SaveContent(sFile, false));
      Assert.Equal(Enumerable.Range(0, 20).Select(i => (byte)i), File.ReadAllBytes(sFile));
      tMonitor.Dispose();
    }
  }
}
