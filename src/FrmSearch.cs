/*
 * A find-in-files dialog. Search copies the folder, file-type pattern, search text and option
 * boxes into a ClassDirectory scanner and starts it, then the TimScan timer polls that scanner and
 * appends each newly found file and its matched text to the list view until the scan ends. Results
 * can be opened through the owner's delegate, opened in an external program, copied to the
 * clipboard or exported as CSV. The owner is expected to construct the form and then call
 * InitDialog. InitDialog fills the search history from an array the owner passes in, and closing
 * writes the history back into that same array.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace TextBrowser
{
  /// <summary>
  /// Text Browser X search dialog implementation.
  /// </summary>
  public class FrmSearch : System.Windows.Forms.Form
  {
    /// <summary>
    /// Supplied by the host window to open a result as a child document; the dialog always passes
    /// ChildType.Text and ignores the returned form.
    /// </summary>
    public delegate FrmChildBase CreateMDIChild(string sFileName, FrmChildBase.ChildType tType);
    /// <summary>
    /// Starts as null; while it is unassigned, double-click and the Open menu item do nothing.
    /// </summary>
    public CreateMDIChild LoadFileDelegate;

    public delegate void FormSearchClosed();
    /// <summary>
    /// Invoked last in FormClosing, after the search history and window position have been saved.
    /// </summary>
    public FormSearchClosed CloseFormDelegate;

    /// <summary>
    /// Raised while AddRecentFolder edits CbbFolder's items, so that the SelectedIndexChanged
    /// events those edits fire do not re-enter AddRecentFolder.
    /// </summary>
    private bool m_bRecentFolderUpdate;
    /// <summary>
    /// Lets FrmSearch_Resize notice both the switch into the maximized state and the switch back
    /// out of it, so the columns are resized each time.
    /// </summary>
    private bool m_bWasMaximized;
    private ClassInit m_tLanguage;
    private ClassOptions m_tOptions;
    /// <summary>
    /// Holds the scan settings, the found files with their matched texts, and the scan state that
    /// TimScan polls.
    /// </summary>
    private ClassDirectory m_tDirectory;
    /// <summary>
    /// Same array reference the caller passed to InitDialog; FormClosing overwrites its entries in
    /// place, which is how the history gets back to the caller.
    /// </summary>
    private string[] m_saSearchBuffer;

    /// <summary>
    /// Localized prefix for the export error, filled in by SetLanguage.
    /// </summary>
    private string m_sMFailedToSave;

    // Designer controls
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Holds every input control, so disabling it during a scan locks them all at once.
    /// </summary>
    private System.Windows.Forms.Panel PnlBackground;
    private System.Windows.Forms.ComboBox CbbFolder;
    private System.Windows.Forms.Label LblFolder;
    private System.Windows.Forms.ComboBox CbbFileTypes;
    private System.Windows.Forms.Label LblFileTypes;
    private System.Windows.Forms.Button BtnCancel;
    /// <summary>
    /// Shares its location with BtnStop and sits above it in z-order; hiding it in EnableButtons
    /// reveals Stop.
    /// </summary>
    private System.Windows.Forms.Button BtnSearch;
    private System.Windows.Forms.ComboBox CbbSearchText;
    private System.Windows.Forms.Label LblSearchText;
    private System.Windows.Forms.CheckBox ChkIgnoreCase;
    private System.Windows.Forms.Button BtnStop;
    private System.Windows.Forms.Button BtnFolderSelect;
    private System.Windows.Forms.FolderBrowserDialog FldFolder;
    /// <summary>
    /// Shows "[count] folder" while scanning and just "[count]" once the scan is stopped or
    /// finished.
    /// </summary>
    private System.Windows.Forms.Label LblScan;
    /// <summary>
    /// Columns are addressed through the TEXTBROWSER_SEARCHCOL constants: file name, full path, and
    /// matched text.
    /// </summary>
    private System.Windows.Forms.ListView LisFiles;
    private System.Windows.Forms.ColumnHeader ColName;
    private System.Windows.Forms.ColumnHeader ColPath;
    /// <summary>
    /// No Interval is set here, so the Timer default applies; it is only enabled while a scan runs.
    /// </summary>
    private System.Windows.Forms.Timer TimScan;
    private System.Windows.Forms.CheckBox ChkSubfolders;
    private System.Windows.Forms.ColumnHeader ColText;
    private System.Windows.Forms.ContextMenuStrip PopFiles;
    private System.Windows.Forms.ToolStripMenuItem PopOpen;
    private System.Windows.Forms.ToolStripMenuItem PopOpenExternal;
    private System.Windows.Forms.ToolStripMenuItem PopCopy;
    private System.Windows.Forms.ToolStripMenuItem PopExport;
    private System.Windows.Forms.SaveFileDialog SvdSave;

    //---------------------------------------------------------------
    //
    // Functions
    //
    //---------------------------------------------------------------

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="tLanguage">Init class</param>
    /// <param name="tOptions">Options class</param>
    public FrmSearch(Font tFont, ClassInit tLanguage, ref ClassOptions tOptions)
    {
      // Init class
      InitializeComponent();

      // Init local variables
      m_bRecentFolderUpdate = false;
      m_bWasMaximized = false;
      LoadFileDelegate = null;
      CloseFormDelegate = null;

      // Set the font
      this.Font = tFont;
      PnlBackground.Font = tFont;
      // The context menu is not in the form's control tree, so it needs its own font assignment.
      PopFiles.Font = tFont;

      // Init language support
      m_tLanguage = tLanguage;

      // Init the options class
      m_tOptions = tOptions;
      // Applied after InitializeComponent so the designer's colors do not overwrite them.
      m_tOptions.m_tFormColors.AssignColorsToForm(this);

      // Init directory class
      m_tDirectory = new ClassDirectory(m_tOptions.GetCharsetEncodingName(m_tOptions.m_sCharset));

      // Set default values
      CbbFileTypes.Text = ClassOptions.TEXTBROWSER_EXTENSIONS_DEF;

      // Size columns of the list view
      SizeListViewColumns();

      // Set language
      SetLanguage();
    }

    /// <summary>
    /// Init dialog box
    /// </summary>
    /// <param name="saFolders">Array of folders</param>
    /// <param name="sExtensions">Extensions</param>
    /// <param name="saSearchBuffer">Array of search strings</param>
    public void InitDialog(string[] saFolders, string sExtensions, ref string[] saSearchBuffer)
    {
      // Set folder
      for (int i = 0; i < saFolders.Length; i++)
        AddRecentFolder(saFolders[i], true);

      // Set extension
      CbbFileTypes.SelectedIndex = -1;
      // Clearing the selection first lets Text hold any pattern, including one not in the
      // predefined list.
      CbbFileTypes.Text = sExtensions;

      // Only the reference is kept; the array itself is filled again on close.
      m_saSearchBuffer = saSearchBuffer;
      // A null or empty buffer means no history is loaded now and none is written back at close.
      if (m_saSearchBuffer != null && m_saSearchBuffer.Length > 0)
      {
        // Set first string
        CbbSearchText.Text = m_saSearchBuffer[0];

        // Add strings to combo box
        for (int i = 0; i < m_saSearchBuffer.Length; i++)
          if (m_saSearchBuffer[i] != null && m_saSearchBuffer[i] != "")
            CbbSearchText.Items.Add(m_saSearchBuffer[i]);
      }
    }

    /// <summary>
    /// Search dialog is closing
    /// </summary>
    private void FrmSearch_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      // Stop search
      BtnStop_Click(sender, e);

      // Copies the combo items back, most recent first, into the fixed-length buffer. Surplus
      // items are dropped, and unused slots become "". Example: a buffer of 5 and 3 items gives
      // slots 3 and 4 set to "".
      if (m_saSearchBuffer != null && m_saSearchBuffer.Length > 0)
      {
        for (int i = 0; i < m_saSearchBuffer.Length; i++)
        {
          if (i >= CbbSearchText.Items.Count)
            m_saSearchBuffer[i] = "";
          else
            m_saSearchBuffer[i] = CbbSearchText.Items[i].ToString();
        }
      }

      // Save window position
      m_tOptions.m_tSearchPos.GetFromForm(this, false);

      // Call delegate function
      if (CloseFormDelegate != null)
        CloseFormDelegate();
    }

    /// <summary>
    /// Search dialog is resized
    /// </summary>
    private void FrmSearch_ResizeEnd(object sender, System.EventArgs e)
    {
      // Size again
      SizeListViewColumns();
    }

    /// <summary>
    /// Search dialog is resized
    /// </summary>
    private void FrmSearch_Resize(object sender, System.EventArgs e)
    {
      // Entering the maximized state: the flag is set and the columns are fitted to the new width.
      if (WindowState == FormWindowState.Maximized)
      {
        m_bWasMaximized = true;
        SizeListViewColumns();
      }
      else if (WindowState != FormWindowState.Minimized && m_bWasMaximized == true)
      {
        // Leaving the maximized state for the normal one: the flag is cleared and the columns are
        // fitted again. Minimizing is skipped so the columns are not sized to a collapsed window.
        m_bWasMaximized = false;
        SizeListViewColumns();
      }
    }

    //---------------------------------------------------------------
    //
    // Button events
    //
    //---------------------------------------------------------------

    /// <summary>
    /// Recent folder selection changed
    /// </summary>
    private void CbbFolder_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Get out?
      if (m_bRecentFolderUpdate == true)
        return;

      // Add to recent folders, on the top
      AddRecentFolder(CbbFolder.Text, true);
    }

    /// <summary>
    /// Select folder button clicked
    /// </summary>
    private void BtnFolderSelect_Click(object sender, System.EventArgs e)
    {
      // If folder exists, use it
      if (CbbFolder.Text != "" && Directory.Exists(CbbFolder.Text) == true)
        FldFolder.SelectedPath = CbbFolder.Text;

      // Show folder selection dialog
      if (FldFolder.ShowDialog() == DialogResult.OK)
        AddRecentFolder(FldFolder.SelectedPath, true);
    }

    /// <summary>
    /// Search button clicked
    /// </summary>
    private void BtnSearch_Click(object sender, System.EventArgs e)
    {
      // Extension empty?
      if (CbbFileTypes.Text == "")
        CbbFileTypes.Text = ClassOptions.TEXTBROWSER_EXTENSIONS_DEF;

      // Set scancing properties
      m_tDirectory.m_slAllowedExtensions = new List<string>(m_tDirectory.StringToExtensions(CbbFileTypes.Text));
      // All scanner settings must be assigned before StartScanning, because the scanner reads them
      // when the scan begins.
      m_tDirectory.m_bSearchSubFolders = ChkSubfolders.Checked;
      m_tDirectory.m_bSearchText = true;
      // The scanner takes case sensitivity, so the Ignore case box is inverted.
      m_tDirectory.m_bSearchTextCaseSensitive = !ChkIgnoreCase.Checked;
      // The list is cleared and the history updated before the scan starts, so UpdateLisFiles'
      // count comparison begins from zero.
      m_tDirectory.m_sSearchString = CbbSearchText.Text;

      // Clear file list
      ClearFileList();

      // Remember strings in combo box
      UpdateSearchCombobox();

      // If already scanning, stop it
      if (m_tDirectory.IsScanning() == true)
        m_tDirectory.StopScanning();

      // Start scanning
      if (m_tDirectory.StartScanning(CbbFolder.Text) == true)
      {
        // Disable buttons from being clicked
        EnableButtons(false);

        // Start scanning timer
        TimScan.Enabled = true;
      }
    }

    /// <summary>
    /// Cancel button clicked
    /// </summary>
    private void BtnCancel_Click(object sender, System.EventArgs e)
    {
      // Close raises FormClosing, which stops any running scan and saves the history; CancelButton
      // also routes Escape here.
      Close();
    }

    /// <summary>
    /// Stop button clicked
    /// </summary>
    private void BtnStop_Click(object sender, System.EventArgs e)
    {
      // Stop scanning
      if (m_tDirectory.IsScanning() == true)
        m_tDirectory.StopScanning();

      // Enable all buttons
      EnableButtons(true);

      // Show results
      LblScan.Text = "[" + LisFiles.Items.Count.ToString() + "]";

    }

    //---------------------------------------------------------------
    //
    // File list events
    //
    //---------------------------------------------------------------

    /// <summary>
    /// List view double clicked
    /// </summary>
    private void LisFiles_DoubleClick(object sender, System.EventArgs e)
    {
      // Check pointer, anything selected
      if (LoadFileDelegate == null || LisFiles.SelectedItems == null || LisFiles.SelectedItems.Count <= 0)
        return;

      // Get path from second column
      string sPath = LisFiles.SelectedItems[0].SubItems[ClassOptions.TEXTBROWSER_SEARCHCOL_PATH].Text;

      // Open a new document
      if (sPath != "" && File.Exists(sPath) == true)
        LoadFileDelegate(sPath, FrmChildBase.ChildType.Text);
    }

    /// <summary>
    /// Open external popup menu item clicked
    /// </summary>
    private void PopOpenExternal_Click(object sender, System.EventArgs e)
    {
      // Check anything selected
      if (LisFiles.SelectedItems == null || LisFiles.SelectedItems.Count <= 0)
        return;

      // Get path from second column
      string sPath = LisFiles.SelectedItems[0].SubItems[ClassOptions.TEXTBROWSER_SEARCHCOL_PATH].Text;

      // Open a new document
      if (sPath != "" && File.Exists(sPath) == true)
        m_tOptions.StartProcess(sPath);
    }

    /// <summary>
    /// Copy popup menu item clicked
    /// </summary>
    private void PopCopy_Click(object sender, System.EventArgs e)
    {
      // Writes two lines per result, the path and then the matched text. It walks every row, not
      // just the selected ones; an empty list leaves the clipboard untouched.
      StringBuilder sbBuilder = new StringBuilder("");

      // Iterate throug the list
      for (int i = 0; i < LisFiles.Items.Count; i++)
      {
        // Each part ends with TEXTBROWSER_LINEFEED, so the output also ends with one.
        sbBuilder.Append(LisFiles.Items[i].SubItems[ClassOptions.TEXTBROWSER_SEARCHCOL_PATH].Text + ClassOptions.TEXTBROWSER_LINEFEED);
        sbBuilder.Append(LisFiles.Items[i].SubItems[ClassOptions.TEXTBROWSER_SEARCHCOL_TEXT].Text + ClassOptions.TEXTBROWSER_LINEFEED);
      }

      // We got something?
      if (sbBuilder.Length > 0)
        Clipboard.SetText(sbBuilder.ToString());
    }

    /// <summary>
    /// Export popup menu item clicked
    /// </summary>
    private void PopExport_Click(object sender, System.EventArgs e)
    {
      // Message dialog
      FrmMessageBox tMessageBox = new FrmMessageBox(this.Font, m_tLanguage, m_tOptions, this, true);

      // Got any items?
      if (LisFiles.Items.Count <= 0)
        return;

      // Use save file dialog
      if (SvdSave.ShowDialog() == DialogResult.OK)
      {
        // Create table
        ClassTable tTable = new ClassTable(m_tOptions.GetCharsetEncodingName(m_tOptions.m_sCharset));
        // The separator comes from options, so the exported delimiter follows the user's setting.
        tTable.SetCSVSeparator(m_tOptions.m_sCSVSeparator);
        // Sized as columns by rows; SetValue below takes the column index first and then the row
        // index.
        tTable.InitTable(ClassOptions.TEXTBROWSER_SEARCHCOL_COUNT, LisFiles.Items.Count);

        // Copy items to table
        for (int y = 0; y < LisFiles.Items.Count; y++)
        {
          // Copy one row
          for (int x = 0; x < ClassOptions.TEXTBROWSER_SEARCHCOL_COUNT; x++)
            tTable.SetValue(x, y, LisFiles.Items[y].SubItems[x].Text);
        }

        // Save it
        if (tTable.SaveToCSVFile(SvdSave.FileName, false) == false)
          tMessageBox.DoMessageBox(m_sMFailedToSave + ": " + SvdSave.FileName, FrmMessageBox.MessageBoxType.MBT_ERROR);
      }
    }

    //---------------------------------------------------------------
    //
    // Scan timer events
    //
    //---------------------------------------------------------------

    /// <summary>
    /// Scanning timer tick
    /// </summary>
    private void TimScan_Tick(object sender, System.EventArgs e)
    {
      // Is scanning complete?
      if (m_tDirectory.IsScanning() == false)
      {
        // Enable buttons again
        EnableButtons(true);

        // Stop timer
        TimScan.Enabled = false;

        // Show results
        LblScan.Text = "[" + LisFiles.Items.Count.ToString() + "]";
      }

      // Update list view
      UpdateLisFiles();
    }

    //---------------------------------------------------------------
    //
    // Local functions
    //
    //---------------------------------------------------------------

    /// <summary>
    /// Update search combo box
    /// </summary>
    private void UpdateSearchCombobox()
    {
      // Moves the search text to the top of the history. Example: items ["b","a"] with text "a"
      // become ["a","b"]. An empty text is not recorded. The list is not capped here; FormClosing
      // truncates it to the buffer length.
      string sText = CbbSearchText.Text;

      // Empty?
      if (sText == "")
        return;

      // Already in?
      for (int i = 0; i < CbbSearchText.Items.Count; i++)
      {
        // An exact, case-sensitive comparison, so "Foo" and "foo" are kept as separate entries.
        if (CbbSearchText.Items[i].ToString() == sText)
        {
          CbbSearchText.Items.RemoveAt(i);
          // At most one copy can exist, because every insert goes through this removal first.
          break;
        }
      }

      // Add it
      CbbSearchText.Items.Insert(0, sText);
      // Set again after the item edits so the box still shows the searched string.
      CbbSearchText.Text = sText;
    }

    /// <summary>
    /// Enable buttons
    /// </summary>
    /// <param name="bEnable">Enable/disable flag</param>
    private void EnableButtons(bool bEnable)
    {
      // Enable or disable command buttons
      PnlBackground.Enabled = bEnable;
      // Cancel is outside the panel and stays usable during a scan.
      BtnSearch.Visible = bEnable;
    }

    /// <summary>
    /// Update list of files
    /// </summary>
    private void UpdateLisFiles()
    {
      // Only new items need to be added
      if (LisFiles.Items.Count == m_tDirectory.m_tlFiles.Count)
        return;

      // Disable updates
      LisFiles.BeginUpdate();

      // Add new lines to the end
      for (int i = LisFiles.Items.Count; i < m_tDirectory.m_tlFiles.Count; i++)
        AddFileToList(m_tDirectory.m_tlFiles[i].FilePath, m_tDirectory.m_slFileTexts[i], false);

      // Scroll to last item
      if (m_tOptions.m_bScrollToLast == true && LisFiles.Items.Count > 0)
        LisFiles.Items[LisFiles.Items.Count - 1].EnsureVisible();

      // Re-enable updates
      LisFiles.EndUpdate();

      // Status label
      LblScan.Text = "[" + LisFiles.Items.Count.ToString() + "] " + m_tDirectory.m_sCurrentFolder;
    }

    /// <summary>
    /// Clear file list
    /// </summary>
    private void ClearFileList()
    {
      // Sorting is turned off before clearing so that results appended later land at the end in
      // scanner order, not at positions chosen by a sorter.
      LisFiles.Sorting = SortOrder.None;
      LisFiles.ListViewItemSorter = null;
      LisFiles.Items.Clear();
    }

    /// <summary>
    /// Add a file to list
    /// </summary>
    /// <param name="sFileName">File name</param>
    /// <param name="sSearchResult">Search result text</param>
    /// <param name="bCheckExistence">Check existence of file from the list</param>
    private bool AddFileToList(string sFileName, string sSearchResult, bool bCheckExistence)
    {
      // Already in?
      if (bCheckExistence == true)
      {
        // Linear scan of the path column; UpdateLisFiles passes false and skips this check.
        for (int i = 0; i < LisFiles.Items.Count; i++)
          if (LisFiles.Items[i].SubItems[ClassOptions.TEXTBROWSER_SEARCHCOL_PATH].Text == sFileName)
            return false;
      }

      // Add items to list, exists?
      try
      {
        // A path that no longer exists is skipped silently yet still returns true; an exception
        // from the checks or the regex returns false.
        if (File.Exists(sFileName) == true || Directory.Exists(sFileName) == true)
        {
          // Add to list with clean text
          ListViewItem tItem = LisFiles.Items.Add(Path.GetFileName(sFileName));
          // The sub-item order must match the SEARCHCOL indices used when reading paths and texts
          // back.
          tItem.SubItems.Add(sFileName);
          // Removes every character outside U+0020–U+007F, so tabs, line breaks and non-ASCII
          // letters disappear; for example, "a\tÄb" becomes "ab".
          tItem.SubItems.Add(Regex.Replace(sSearchResult, @"[^\u0020-\u007F]", string.Empty));

          tItem.ImageIndex = 0;
        }

      } catch (Exception) { return false; }
      // True means the entry was not a duplicate, not necessarily that it was added.
      return true;
    }

    /// <summary>
    /// Add folder to recent folder combo box
    /// </summary>
    /// <param name="sFolder">Folder to add</param>
    private void AddRecentFolder(string sFolder, bool bOnTop)
    {
      // Empty?
      if (sFolder == null || sFolder == "")
        return;

      // Updating, do not process item added
      m_bRecentFolderUpdate = true;

      // Already in the list?
      for (int i = 0; i < CbbFolder.Items.Count; i++)
      {
        // Already exists, remove the old one
        if (CbbFolder.Items[i].ToString() == sFolder)
        {
          // Removing the old entry before inserting keeps each folder listed at most once and
          // moves a reused folder to the top.
          CbbFolder.Items.RemoveAt(i);
          break;
        }
      }

      // Add to combobox
      if (bOnTop == true)
        CbbFolder.Items.Insert(0, sFolder);
      else
        CbbFolder.Items.Add(sFolder);

      // Remove last if too many documents in history
      if (CbbFolder.Items.Count > ClassOptions.TEXTBROWSER_MAX_RECENT)
        CbbFolder.Items.RemoveAt(CbbFolder.Items.Count - 1);

      // Set as current selection
      if (bOnTop == true)
        CbbFolder.Text = sFolder;

      // Ready
      m_bRecentFolderUpdate = false;
    }

    /// <summary>
    /// Size columns of list view
    /// </summary>
    private void SizeListViewColumns()
    {
      // Do not do this in InitializeComponent
      if (m_tOptions != null)
      {
        LisFiles.BeginUpdate();
        // A DPI-scaled margin of 30 is taken off before the width is split. For example, a width
        // of 634 with a margin of 30 gives 604, then columns of 120, 241 and 241.
        int iWidth = LisFiles.Width - m_tOptions.CalcDPIValue(30);

        // Set column width's
        LisFiles.Columns[ClassOptions.TEXTBROWSER_SEARCHCOL_NAME].Width = (int)(iWidth * 0.2);
        // The casts truncate, so the three widths can sum to slightly less than iWidth.
        LisFiles.Columns[ClassOptions.TEXTBROWSER_SEARCHCOL_PATH].Width = (int)(iWidth * 0.4);
        LisFiles.Columns[ClassOptions.TEXTBROWSER_SEARCHCOL_TEXT].Width = (int)(iWidth * 0.4);
        // Pairs with BeginUpdate above so the list repaints once after all three widths change.
        LisFiles.EndUpdate();
      }
    }

    /// <summary>
    /// Set language
    /// </summary>
    private void SetLanguage()
    {
      // Set form caption
      this.Text = m_tLanguage.EntryGetString("FrmSearch.Caption", "Find in files");

      // Set texts
      LblFolder.Text = m_tLanguage.EntryGetString("FrmSearch.LblFolder", "Folder");
      // Each EntryGetString call takes a key and an English default that is used when the language
      // data has no entry.
      BtnFolderSelect.Text = m_tLanguage.EntryGetString("FrmSearch.BtnFolderSelect", "Select");
      LblFileTypes.Text = m_tLanguage.EntryGetString("FrmSearch.LblFileTypes", "File types");
      LblSearchText.Text = m_tLanguage.EntryGetString("FrmSearch.LblSearchText", "Search text");
      ChkIgnoreCase.Text = m_tLanguage.EntryGetString("FrmSearch.ChkIgnoreCase", "Ignore case");
      ChkSubfolders.Text = m_tLanguage.EntryGetString("FrmSearch.ChkSubfolders", "Sub-folders");

      // List view textsColumns
      LisFiles.Columns[ClassOptions.TEXTBROWSER_SEARCHCOL_NAME].Text = m_tLanguage.EntryGetString("FrmSearch.LisFiles0", "Name");
      // Column header keys use the column's index as a suffix, matching the SEARCHCOL constants.
      LisFiles.Columns[ClassOptions.TEXTBROWSER_SEARCHCOL_PATH].Text = m_tLanguage.EntryGetString("FrmSearch.LisFiles1", "Path");
      LisFiles.Columns[ClassOptions.TEXTBROWSER_SEARCHCOL_TEXT].Text = m_tLanguage.EntryGetString("FrmSearch.LisFiles2", "Text");

      // Buttons
      BtnCancel.Text = m_tLanguage.EntryGetString("FrmSearch.BtnCancel", "Cancel");
      BtnSearch.Text = m_tLanguage.EntryGetString("FrmSearch.BtnSearch", "Search");
      // Search and Stop are both labeled although only one is visible at a time.
      BtnStop.Text = m_tLanguage.EntryGetString("FrmSearch.BtnStop", "Stop");

      // Popup menu
      PopOpen.Text = m_tLanguage.EntryGetString("FrmSearch.PopOpen", "Open");
      // The designer text differs; this localized value replaces it at run time.
      PopOpenExternal.Text = m_tLanguage.EntryGetString("FrmSearch.PopOpenExternal", "Open external");
      PopCopy.Text = m_tLanguage.EntryGetString("FrmSearch.PopCopy", "Copy");
      PopExport.Text = m_tLanguage.EntryGetString("FrmSearch.PopExport", "Export");

      // Get messages
      m_sMFailedToSave = m_tLanguage.EntryGetString("FrmSearch.m_sMFailedToSave", "Failed to save file");
    }

    //---------------------------------------------------------------
    //
    // Designer code
    //
    //---------------------------------------------------------------

    /// <summary>
    /// Clean up any resources being used
    /// </summary>
    /// <param name="disposing">True if managed resources should be disposed</param>
    protected override void Dispose(bool disposing)
    {
      // PopFiles and TimScan were created with this container, so disposing it also releases them.
      if (disposing && (components != null))
        components.Dispose();

      // The base Form disposes the child controls.
      base.Dispose(disposing);
    }

    /// <summary>
    /// Create and lay out the controls
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.PnlBackground = new System.Windows.Forms.Panel();
      this.ChkSubfolders = new System.Windows.Forms.CheckBox();
      this.LblScan = new System.Windows.Forms.Label();
      this.BtnFolderSelect = new System.Windows.Forms.Button();
      this.ChkIgnoreCase = new System.Windows.Forms.CheckBox();
      this.CbbSearchText = new System.Windows.Forms.ComboBox();
      this.LblSearchText = new System.Windows.Forms.Label();
      this.CbbFileTypes = new System.Windows.Forms.ComboBox();
      this.LblFileTypes = new System.Windows.Forms.Label();
      this.CbbFolder = new System.Windows.Forms.ComboBox();
      this.LblFolder = new System.Windows.Forms.Label();
      this.BtnCancel = new System.Windows.Forms.Button();
      this.BtnSearch = new System.Windows.Forms.Button();
      this.BtnStop = new System.Windows.Forms.Button();
      this.FldFolder = new System.Windows.Forms.FolderBrowserDialog();
      this.LisFiles = new System.Windows.Forms.ListView();
      this.ColName = new System.Windows.Forms.ColumnHeader();
      this.ColPath = new System.Windows.Forms.ColumnHeader();
      this.ColText = new System.Windows.Forms.ColumnHeader();
      this.PopFiles = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.PopOpen = new System.Windows.Forms.ToolStripMenuItem();
      this.PopOpenExternal = new System.Windows.Forms.ToolStripMenuItem();
      this.PopCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.PopExport = new System.Windows.Forms.ToolStripMenuItem();
      this.TimScan = new System.Windows.Forms.Timer(this.components);
      this.SvdSave = new System.Windows.Forms.SaveFileDialog();
      this.PnlBackground.SuspendLayout();
      this.PopFiles.SuspendLayout();
      this.SuspendLayout();

      // PnlBackground
      this.PnlBackground.BackColor = System.Drawing.Color.White;
      this.PnlBackground.Controls.Add(this.ChkSubfolders);
      this.PnlBackground.Controls.Add(this.LblScan);
      this.PnlBackground.Controls.Add(this.BtnFolderSelect);
      this.PnlBackground.Controls.Add(this.ChkIgnoreCase);
      this.PnlBackground.Controls.Add(this.CbbSearchText);
      this.PnlBackground.Controls.Add(this.LblSearchText);
      this.PnlBackground.Controls.Add(this.CbbFileTypes);
      this.PnlBackground.Controls.Add(this.LblFileTypes);
      this.PnlBackground.Controls.Add(this.CbbFolder);
      this.PnlBackground.Controls.Add(this.LblFolder);
      this.PnlBackground.Dock = System.Windows.Forms.DockStyle.Top;
      this.PnlBackground.Location = new System.Drawing.Point(0, 0);
      this.PnlBackground.Name = "PnlBackground";
      this.PnlBackground.Size = new System.Drawing.Size(634, 265);
      this.PnlBackground.TabIndex = 0;

      // ChkSubfolders
      this.ChkSubfolders.AutoSize = true;
      this.ChkSubfolders.Checked = true;
      this.ChkSubfolders.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ChkSubfolders.Location = new System.Drawing.Point(290, 205);
      this.ChkSubfolders.Name = "ChkSubfolders";
      this.ChkSubfolders.Size = new System.Drawing.Size(89, 19);
      this.ChkSubfolders.TabIndex = 9;
      this.ChkSubfolders.Text = "Sub-folders";
      this.ChkSubfolders.UseVisualStyleBackColor = true;

      // LblScan
      this.LblScan.AutoSize = true;
      this.LblScan.Location = new System.Drawing.Point(13, 240);
      this.LblScan.Name = "LblScan";
      this.LblScan.Size = new System.Drawing.Size(16, 15);
      this.LblScan.TabIndex = 8;
      this.LblScan.Text = "...";

      // BtnFolderSelect
      this.BtnFolderSelect.Location = new System.Drawing.Point(513, 41);
      this.BtnFolderSelect.Name = "BtnFolderSelect";
      this.BtnFolderSelect.Size = new System.Drawing.Size(110, 26);
      this.BtnFolderSelect.TabIndex = 2;
      this.BtnFolderSelect.Text = "Selelct";
      this.BtnFolderSelect.UseVisualStyleBackColor = true;
      this.BtnFolderSelect.Click += new System.EventHandler(this.BtnFolderSelect_Click);

      // ChkIgnoreCase
      this.ChkIgnoreCase.AutoSize = true;
      this.ChkIgnoreCase.Location = new System.Drawing.Point(15, 205);
      this.ChkIgnoreCase.Name = "ChkIgnoreCase";
      this.ChkIgnoreCase.Size = new System.Drawing.Size(90, 19);
      this.ChkIgnoreCase.TabIndex = 7;
      this.ChkIgnoreCase.Text = "Ignore case";
      this.ChkIgnoreCase.UseVisualStyleBackColor = true;

      // CbbSearchText
      this.CbbSearchText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.CbbSearchText.FormattingEnabled = true;
      this.CbbSearchText.Location = new System.Drawing.Point(14, 169);
      this.CbbSearchText.Name = "CbbSearchText";
      this.CbbSearchText.Size = new System.Drawing.Size(609, 23);
      this.CbbSearchText.TabIndex = 6;

      // LblSearchText
      this.LblSearchText.AutoSize = true;
      this.LblSearchText.Location = new System.Drawing.Point(12, 142);
      this.LblSearchText.Name = "LblSearchText";
      this.LblSearchText.Size = new System.Drawing.Size(68, 15);
      this.LblSearchText.TabIndex = 5;
      this.LblSearchText.Text = "Search text";

      // CbbFileTypes
      this.CbbFileTypes.FormattingEnabled = true;
      this.CbbFileTypes.Items.AddRange(new object[] {
        "*.*",
        "*.txt",
        "*.cs",
        "*.bat",
        "*.bat;*.txt",
        "*.php;*.inc",
        "*.pas",
        "*.cpp;*.c;*.h",
        "*.java",
        "*.ini",
        "*.ini;*.log;*.txt;*.bat",
        "*.htm;*.html",
        "*.xml"});
      this.CbbFileTypes.Location = new System.Drawing.Point(15, 107);
      this.CbbFileTypes.Name = "CbbFileTypes";
      this.CbbFileTypes.Size = new System.Drawing.Size(172, 23);
      this.CbbFileTypes.TabIndex = 4;

      // LblFileTypes
      this.LblFileTypes.AutoSize = true;
      this.LblFileTypes.Location = new System.Drawing.Point(13, 81);
      this.LblFileTypes.Name = "LblFileTypes";
      this.LblFileTypes.Size = new System.Drawing.Size(58, 15);
      this.LblFileTypes.TabIndex = 3;
      this.LblFileTypes.Text = "File types";

      // CbbFolder
      this.CbbFolder.FormattingEnabled = true;
      this.CbbFolder.Location = new System.Drawing.Point(15, 43);
      this.CbbFolder.Name = "CbbFolder";
      this.CbbFolder.Size = new System.Drawing.Size(481, 23);
      this.CbbFolder.TabIndex = 1;
      this.CbbFolder.SelectedIndexChanged += new System.EventHandler(this.CbbFolder_SelectedIndexChanged);

      // LblFolder
      this.LblFolder.AutoSize = true;
      this.LblFolder.Location = new System.Drawing.Point(12, 15);
      this.LblFolder.Name = "LblFolder";
      this.LblFolder.Size = new System.Drawing.Size(42, 15);
      this.LblFolder.TabIndex = 0;
      this.LblFolder.Text = "Folder";

      // BtnCancel
      this.BtnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.BtnCancel.Location = new System.Drawing.Point(262, 372);
      this.BtnCancel.Name = "BtnCancel";
      this.BtnCancel.Size = new System.Drawing.Size(110, 26);
      this.BtnCancel.TabIndex = 5;
      this.BtnCancel.Text = "Cancel";
      this.BtnCancel.UseVisualStyleBackColor = true;
      this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);

      // BtnSearch
      this.BtnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.BtnSearch.Location = new System.Drawing.Point(512, 372);
      this.BtnSearch.Name = "BtnSearch";
      this.BtnSearch.Size = new System.Drawing.Size(110, 26);
      this.BtnSearch.TabIndex = 4;
      this.BtnSearch.Text = "Search";
      this.BtnSearch.UseVisualStyleBackColor = true;
      this.BtnSearch.Click += new System.EventHandler(this.BtnSearch_Click);

      // BtnStop
      this.BtnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.BtnStop.Location = new System.Drawing.Point(512, 372);
      this.BtnStop.Name = "BtnStop";
      this.BtnStop.Size = new System.Drawing.Size(110, 25);
      this.BtnStop.TabIndex = 6;
      this.BtnStop.Text = "Stop";
      this.BtnStop.UseVisualStyleBackColor = true;
      this.BtnStop.Click += new System.EventHandler(this.BtnStop_Click);

      // LisFiles
      this.LisFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.LisFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.ColName,
        this.ColPath,
        this.ColText});
      this.LisFiles.ContextMenuStrip = this.PopFiles;
      this.LisFiles.Location = new System.Drawing.Point(0, 265);
      this.LisFiles.Name = "LisFiles";
      this.LisFiles.Size = new System.Drawing.Size(634, 101);
      this.LisFiles.TabIndex = 8;
      this.LisFiles.UseCompatibleStateImageBehavior = false;
      this.LisFiles.View = System.Windows.Forms.View.Details;
      this.LisFiles.DoubleClick += new System.EventHandler(this.LisFiles_DoubleClick);

      // ColName
      this.ColName.Text = "Name";
      this.ColName.Width = 100;

      // ColPath
      this.ColPath.Text = "Path";
      this.ColPath.Width = 200;

      // ColText
      this.ColText.Text = "Text";
      this.ColText.Width = 200;

      // PopFiles
      this.PopFiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.PopOpen,
        this.PopOpenExternal,
        this.PopCopy,
        this.PopExport});
      this.PopFiles.Name = "PopFiles";
      this.PopFiles.Size = new System.Drawing.Size(157, 92);

      // PopOpen
      this.PopOpen.Name = "PopOpen";
      this.PopOpen.Size = new System.Drawing.Size(156, 22);
      this.PopOpen.Text = "Open";
      this.PopOpen.Click += new System.EventHandler(this.LisFiles_DoubleClick);

      // PopOpenExternal
      this.PopOpenExternal.Name = "PopOpenExternal";
      this.PopOpenExternal.Size = new System.Drawing.Size(156, 22);
      this.PopOpenExternal.Text = "Open (external)";
      this.PopOpenExternal.Click += new System.EventHandler(this.PopOpenExternal_Click);

      // PopCopy
      this.PopCopy.Name = "PopCopy";
      this.PopCopy.Size = new System.Drawing.Size(156, 22);
      this.PopCopy.Text = "Copy";
      this.PopCopy.Click += new System.EventHandler(this.PopCopy_Click);

      // PopExport
      this.PopExport.Name = "PopExport";
      this.PopExport.Size = new System.Drawing.Size(156, 22);
      this.PopExport.Text = "Export";
      this.PopExport.Click += new System.EventHandler(this.PopExport_Click);

      // TimScan
      this.TimScan.Tick += new System.EventHandler(this.TimScan_Tick);

      // SvdSave
      this.SvdSave.Filter = "(*.CSV)|*.csv";

      // FrmSearch
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.BtnCancel;
      this.ClientSize = new System.Drawing.Size(634, 404);
      this.Controls.Add(this.LisFiles);
      this.Controls.Add(this.BtnCancel);
      this.Controls.Add(this.BtnSearch);
      this.Controls.Add(this.PnlBackground);
      this.Controls.Add(this.BtnStop);
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(650, 420);
      this.Name = "FrmSearch";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Find in files";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSearch_FormClosing);
      this.ResizeEnd += new System.EventHandler(this.FrmSearch_ResizeEnd);
      this.Resize += new System.EventHandler(this.FrmSearch_Resize);
      this.PnlBackground.ResumeLayout(false);
      this.PnlBackground.PerformLayout();
      this.PopFiles.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
