/*
 * Shows a file's bytes as rows of a virtual ListView and lets the user add, insert, overwrite,
 * delete, cut, copy and paste them. Each row has an address column, a configurable number of byte
 * columns and a character column. The whole content lives in m_lbData. Every edit changes that
 * list, recomputes VirtualListSize as the row count rounded up, and LisData_RetrieveVirtualItem
 * rebuilds each visible row from the list on demand. The Hexadecimal check mark is the shared
 * radix switch: GetAddressValue, GetDataValue and GetDecimalValue all read it, so display, dialog
 * prefill and parsing of typed or pasted numbers change together. The parent form drives the view
 * through the delegates the constructor assigns, while menus, the context menu and keys call the
 * same Perform methods.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace TextBrowser
{
/// <summary>
/// A binary-view child form; besides m_lbData, the state it edits (file name, modified flag, title,
/// tab page, options and language) is held in inherited fields.
/// </summary>
public class FrmChildMonitor : FrmChildBase
{
    // Private members
    private int            m_iDataColumns;
    /// <summary>
    /// Set while the form is maximized and cleared on the next resize to a normal state; apart from
    /// its reset in the constructor, only the Resize handler touches it.
    /// </summary>
    private bool           m_bWasMaximized;
    /// <summary>
    /// When true the form runs embedded: the menu strip is hidden, the View menu shows Options and
    /// Language, titles gain a "B: " prefix and closing does not store the window position.
    /// </summary>
    private bool           m_bIsChildWindow;
    /// <summary>
    /// The complete byte content held in memory; byte n appears in row n / m_iDataColumns at column
    /// n % m_iDataColumns, so with 16 columns byte 37 is row 2, column 5. New and Load replace the
    /// list instead of clearing it.
    /// </summary>
    private List<byte>     m_lbData;
    /// <summary>
    /// These localized texts are filled by SetLanguage and used for the untitled caption, the
    /// column headers, dialog prompts and error messages.
    /// </summary>
    private string         m_sMUnnamed; 
    private string         m_sMAddress;
    private string         m_sMCharacters;
    private string         m_sMAddressPosition;
    private string         m_sMAmountOfBytes;
    private string         m_sMFailedToLoad;
    private string         m_sMFailedToSave;
    /// <summary>
    /// Owns the context menu, which is created with this container, so Dispose releases it.
    /// </summary>
    private IContainer     components = null;
    private MenuStrip      MenMain;
    private ToolStripMenuItem MenFile;
    private ToolStripMenuItem MenNew;
    private ToolStripMenuItem MenOpen;
    private ToolStripMenuItem MenSave;
    private ToolStripMenuItem MenSaveAs;
    private ToolStripMenuItem MenPrint;
    private ToolStripSeparator MenFileLine01;
    private ToolStripMenuItem MenExit;
    private ToolStripMenuItem MenEdit;
    private ToolStripMenuItem MenAddBytes;
    private ToolStripMenuItem MenDeleteBytes;
    private ListView       LisData;
    private ColumnHeader   ColAddress;
    private ColumnHeader   ColData01;
    private ColumnHeader   ColData02;
    private ColumnHeader   ColData03;
    private ColumnHeader   ColData04;
    private ColumnHeader   ColData05;
    private ColumnHeader   ColData06;
    private ColumnHeader   ColData07;
    private ColumnHeader   ColData08;
    private ColumnHeader   ColData09;
    private ColumnHeader   ColData10;
    private ColumnHeader   ColData11;
    private ColumnHeader   ColData12;
    private ColumnHeader   ColData13;
    private ColumnHeader   ColData14;
    private ColumnHeader   ColData15;
    private ColumnHeader   ColData16;
    private ColumnHeader   ColChars;
    private OpenFileDialog OpdOpen;
    private SaveFileDialog SvdSave;
    private ToolStripMenuItem MenInsertBytes;
    private ToolStripMenuItem MenView;
    private ToolStripMenuItem MenHexadecimal;
    private ToolStripMenuItem MenSetBytes;
    private ContextMenuStrip PopData;
    private ToolStripMenuItem PopAddBytes;
    private ToolStripMenuItem PopInsertBytes;
    private ToolStripMenuItem PopSetBytes;
    private ToolStripMenuItem PopDeleteBytes;
    private ToolStripMenuItem MenExport;
    private ToolStripSeparator MenEditLine01;
    private ToolStripSeparator MenViewLine01;
    private ToolStripMenuItem MenOptions;
    private ToolStripMenuItem MenLanguage;
    private ToolStripMenuItem MenGoto;
    private ToolStripMenuItem MenCut;
    private ToolStripMenuItem MenCopy;
    private ToolStripMenuItem MenPaste;
    private ToolStripMenuItem PopCut;
    private ToolStripMenuItem PopCopy;
    private ToolStripMenuItem PopPaste;


    //*************
    // Constructor
    //*************
    public FrmChildMonitor(Font tFont, ClassInit tLanguage, ClassOptions tOptions, FrmTextBrowser tParent)
    {
        // InitializeComponent builds the controls first; everything below configures them.
        InitializeComponent();
        
        // These base references must be set before SetLanguage and the option reads below use
        // them.
        m_tLanguage         = tLanguage;
        m_tOptions          = tOptions;
        m_tFormParent       = tParent;

        Font                 = tFont;
        m_bWasMaximized      = false;
        m_bIsModified        = false;
        m_lbData             = new List<byte>();
        m_sFileName          = "";
        m_sTitle             = "";

        MenMain.Font         = tFont;
        PopData.Font         = tFont;

        // The delegates let the parent form clear, load, save and command this view without
        // knowing its type; each one points at a Delg method of this class.
        m_tChildType         = ChildType.Binary;
        ClearContent         = new ClearContentBase(ClearContentDelg);
        LoadContent          = new LoadContentBase(LoadContentDelg);
        SaveContent          = new SaveContentBase(SaveContentDelg);
        PerformAction        = new PerformActionBase(PerformActionDelg);
        SetBoolParameter     = new SetBoolParameterBase(SetBoolParameterDelg);
        GetBoolParameter     = new GetBoolParameterBase(GetBoolParameterDelg);
        SetIntParameter      = new SetIntParameterBase(SetIntParameterDelg);
        GetIntParameter      = new GetIntParameterBase(GetIntParameterDelg);

        // ListView keeps DoubleBuffered non-public, so it is switched on through reflection to
        // reduce flicker when rows are redrawn.
        LisData.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(LisData, true, null);
        
        // Must run before MenNew_Click, because ClearContentDelg takes the address and character
        // column headers from the strings filled here.
        SetLanguage();
        // Read before the columns are built; every row and address calculation divides or
        // multiplies by it, and zero would make the row count divisions throw.
        m_iDataColumns       = m_tOptions.m_iMonitorColumns;
        
        // InitializeComponent leaves Hexadecimal checked, so the toggle runs only when the options
        // ask for decimal display.
        if (!m_tOptions.m_bMonitorHexadecimal)
        {
            MenHexadecimal_Click(null, null);
        }

        // Builds the empty list and its columns for the configured column count, replacing the 16
        // fixed byte columns set up in InitializeComponent.
        MenNew_Click(null, null);

        // Applies title, options font and colors; the options font replaces tFont on the form,
        // while the menus keep tFont.
        PerformUpdateSettings();
    }

    //*****************
    // Form functions
    //*****************
    private void FrmMonitor_ResizeEnd(object sender, EventArgs e)
    {
        // Recomputes column widths once the user finishes dragging the border.
        SizeListViewColumns();
    }

    private void FrmMonitor_Resize(object sender, EventArgs e)
    {
        // Resize also fires for maximize and restore, which do not raise ResizeEnd, so the columns
        // are resized here as well.
        if (WindowState == FormWindowState.Maximized)
        {
            m_bWasMaximized = true;
        }
        else if (WindowState != FormWindowState.Minimized && m_bWasMaximized)
        {
            m_bWasMaximized = false;
        }

        SizeListViewColumns();
    }

    private void FrmMonitor_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Only a standalone window stores its position in the options.
        if (!m_bIsChildWindow)
        {
            m_tOptions.m_tMonitorPos.GetFromForm(this, false);
        }

        // Tells the parent to drop the tab bound to this form.
        m_tFormParent.RemoveMDIChildTab(this);
    }

    //*************
    // Menu items
    //*************
    private void MenNew_Click(object sender, EventArgs e)
    {
        // Resets content without asking about unsaved changes.
        ClearContent();
    }

    private void MenOpen_Click(object sender, EventArgs e)
    {
        if (OpdOpen.ShowDialog() == DialogResult.OK)
        {
            // The charset flag is passed as false; LoadContentDelg reads raw bytes and does not
            // use it.
            LoadContent(OpdOpen.FileName, false);
        }
    }

    private void MenSave_Click(object sender, EventArgs e)
    {
        // An empty file name (new content) and a file removed since loading both fall through to
        // Save As.
        if (!File.Exists(m_sFileName))
        {
            MenSaveAs_Click(sender, e);
            return;
        }

        // An existing file is overwritten directly, without a dialog.
        SaveContent(m_sFileName, false);
    }

    private void MenSaveAs_Click(object sender, EventArgs e)
    {
        if (SvdSave.ShowDialog() == DialogResult.OK)
        {
            SaveContent(SvdSave.FileName, false);
        }
    }

    private void MenPrint_Click(object sender, EventArgs e)
    {
        PerformPrint();
    }

    private void MenExit_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void MenAddBytes_Click(object sender, EventArgs e)
    {    
        // The Edit handlers and their context-menu twins all forward to the Perform methods, which
        // PerformActionDelg also calls.
        PerformAddBytes();
    }

    private void MenInsertBytes_Click(object sender, EventArgs e)
    {
        PerformInsertBytes();
    }

    private void MenSetBytes_Click(object sender, EventArgs e)
    {
        PerformSetBytes();
    }

    private void MenDeleteBytes_Click(object sender, EventArgs e)
    {
        PerformDeleteBytes();
    }
    
    private void MenCut_Click(object sender, EventArgs e)
    {
        PerformCut();
    }

    private void MenCopy_Click(object sender, EventArgs e)
    {
        PerformCopy();
    }

    private void MenPaste_Click(object sender, EventArgs e)
    {
        PerformPaste();
    }

    private void MenGoto_Click(object sender, EventArgs e)
    {
        PerformGoto();
    }

    private void MenExport_Click(object sender, EventArgs e)
    {
        PerformExport();
    }

    private void MenHexadecimal_Click(object sender, EventArgs e)
    {
        // Flipping the check mark switches the radix for display, dialog prefill and parsing at
        // once; Refresh re-requests the visible rows so they are reformatted.
        MenHexadecimal.Checked = !MenHexadecimal.Checked;
        LisData.Refresh();
    }

    private void MenOptions_Click(object sender, EventArgs e)
    {
        // Options and Language are handled by the parent form; without a parent these items do
        // nothing.
        if (m_tFormParent != null)
        {
            m_tFormParent.MenOptions_Click(sender, e);
        }
    }

    private void MenLanguage_Click(object sender, EventArgs e)
    {
        if (m_tFormParent != null)
        {
            m_tFormParent.MenLanguage_Click(sender, e);
        }
    }

    //************
    // ListViewer
    //************
    private void LisData_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
    {
        // Each virtual row starts at its index times the column count, so with 16 columns row 3
        // covers bytes 48 to 63.
        int          iStartAddress = e.ItemIndex * m_iDataColumns;
        ListViewItem tItemValue;
        string       sValue;
        string       sDisplay      = "";

        // The address comes first, then one subitem per byte column, then the characters column,
        // matching the m_iDataColumns + 2 columns that ClearContentDelg builds.
        tItemValue = new ListViewItem(GetAddressValue(iStartAddress));

        for (int i = 0; i < m_iDataColumns; i++)
        {
            if (iStartAddress < m_lbData.Count)
            {
                sValue  = GetDataValue(m_lbData[iStartAddress]);
                byte bValue = m_lbData[iStartAddress];

                // Control codes below 32 show as "_"; other values become the char with the same
                // code, so bytes 128 to 255 show as Latin-1 characters.
                if (bValue < 32)
                {
                    sDisplay += "_";
                }
                else
                {
                    sDisplay += ((char)bValue).ToString();
                }
            }
            else
            {
                // Only the last row can run past the end; its empty cells show the EOF marker and
                // add "_" to the characters column.
                sValue    =  ClassOptions.TEXTBROWSER_MONITOR_EOF;
                sDisplay += "_";
            }

            tItemValue.SubItems.Add(sValue);
            iStartAddress++;
        }

        tItemValue.SubItems.Add(sDisplay);
        e.Item = tItemValue;
    }

    private void LisData_KeyUp(object sender, KeyEventArgs e)
    {
        // Ctrl+A selects every row; Ctrl+Shift+A inverts the selection row by row.
        if (e.Control && !e.Shift && e.KeyCode == Keys.A)
        {
            for (int i = 0; i < LisData.Items.Count; i++)
            {
                LisData.Items[i].Selected = true;
            }

            return;
        }
        else if (e.Control && e.Shift && e.KeyCode == Keys.A)
        {
            for (int i = 0; i < LisData.Items.Count; i++)
            {
                LisData.Items[i].Selected = !LisData.Items[i].Selected;
            }

            return;
        }
        else if (!e.Control && !e.Shift && e.KeyCode == Keys.Delete)
        {
            // Delete opens the delete dialog through the dispatcher; it does not remove the
            // selected rows directly.
            PerformActionDelg(ActionType.DeleteBytes);
        }
    }

    //**************************
    // Delegate implementations
    //**************************
    public bool ClearContentDelg()
    {
        m_lbData         = new List<byte>();

        LisData.BeginUpdate();
        // Rows are dropped first, then the columns are rebuilt as the address, "+0" to "+n-1" and
        // characters; with 8 columns the headers run from +0 to +7.
        LisData.VirtualListSize = 0;
        LisData.Columns.Clear();
        LisData.Columns.Add(m_sMAddress);

        for (int i = 0; i < m_iDataColumns; i++)
        {
            LisData.Columns.Add("+" + i.ToString());
        }

        LisData.Columns.Add(m_sMCharacters);
        LisData.EndUpdate();
        // Sizing indexes the rebuilt columns, so it must follow the rebuild.
        SizeListViewColumns();
        
        // Clearing the name makes Save go to Save As and makes the title show the unnamed text.
        m_sFileName      = "";
        m_bIsModified    = false;
        PerformUpdateTitles();
        
        return true;
    }

    public bool LoadContentDelg(string sFileName, bool bUseDefaultCharset)
    {
        // The box is created up front but shown only on a read failure.
        FrmMessageBox tBox = new FrmMessageBox(Font, m_tLanguage, m_tOptions, this, true);

        // A missing file returns false without a message and leaves the current content in place.
        if (!File.Exists(sFileName))
        {
            return false;
        }

        // Reset before reading, so a failed load also leaves the flag false.
        m_bIsModified = false;
        
        try
        {
            m_lbData = new List<byte>(File.ReadAllBytes(sFileName));
            // The row count is the byte count divided by the columns, rounded up: 35 bytes at 16
            // columns give 2 full rows plus 1 partial row, 3 in all.
            LisData.VirtualListSize = m_lbData.Count / m_iDataColumns;
            
            if ((m_lbData.Count % m_iDataColumns) != 0)
            {
                LisData.VirtualListSize++;
            }

            m_sFileName = sFileName;
            PerformUpdateTitles();
        }
        catch (Exception)
        {
            tBox.DoMessageBox(m_sMFailedToLoad + ": " + sFileName, FrmMessageBox.MessageBoxType.MBT_ERROR);
            // After a read failure the view is left empty and unnamed; the previous content is not
            // kept.
            m_lbData                = new List<byte>();
            LisData.VirtualListSize = 0;
            m_sFileName             = "";
            PerformUpdateTitles();
            return false;
        }

        return true;
    }

    public bool SaveContentDelg(string sFileName, bool bUseDefaultCharset)
    {
        FrmMessageBox tBox = new FrmMessageBox(Font, m_tLanguage, m_tOptions, this, true);

        try
        {
            // The whole list is written in one call, replacing any existing file.
            File.WriteAllBytes(sFileName, m_lbData.ToArray());
            m_bIsModified = false;
            m_sFileName = sFileName;
            PerformUpdateTitles();
        }
        catch (Exception)
        {
            // A failed save keeps the data, the file name and the modified flag.
            tBox.DoMessageBox(m_sMFailedToSave + ": " + sFileName, FrmMessageBox.MessageBoxType.MBT_ERROR);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Dispatches commands from the parent; no case here uses the optional int parameters.
    /// </summary>
    public void PerformActionDelg(ActionType tAction, int iParam1 = 0, int iParam2 = 0)
    {
        switch (tAction)
        {
            case FrmChildBase.ActionType.UpdateTitles:
                PerformUpdateTitles();
                break;

            case FrmChildBase.ActionType.UpdateSettings:
            case FrmChildBase.ActionType.UpdateSettingsAll:
                PerformUpdateSettings();
                break;

            case FrmChildBase.ActionType.UpdateLanguage:
                SetLanguage();
                break;

            case FrmChildBase.ActionType.Cut:
                PerformCut();
                break;

            case FrmChildBase.ActionType.Copy:
                PerformCopy();
                break;

            case FrmChildBase.ActionType.Paste:
                PerformPaste();
                break;

            case FrmChildBase.ActionType.Goto:
                PerformGoto();
                break;

            case FrmChildBase.ActionType.Export:
                PerformExport();
                break;

            case FrmChildBase.ActionType.Print:
                PerformPrint();
                break;

            case FrmChildBase.ActionType.InsertBytes:
                PerformInsertBytes();
                break;

            case FrmChildBase.ActionType.DeleteBytes:
                PerformDeleteBytes();
                break;

            case FrmChildBase.ActionType.AddBytes:
                PerformAddBytes();
                break;

            case FrmChildBase.ActionType.SetBytes:
                PerformSetBytes();
                break;

            case FrmChildBase.ActionType.UpdateListView:
                SizeListViewColumns();
                break;

            // These commands do nothing for a byte view and are ignored, like any unknown action.
            case FrmChildBase.ActionType.CopyPlainText:
            case FrmChildBase.ActionType.ChangeCharset:
            default:
                break;
        }
    }
        
    //********
    // Tools
    //********
    private void PerformPrint()
    {
        // Builds one print line per row: the address, then the values separated by spaces; unlike
        // the list, there is no characters column.
        List<KeyValuePair<string, Color>> lValues = new List<KeyValuePair<string, Color>>();
        FrmPrintPreviewText               tFrm    = new FrmPrintPreviewText(Font, m_tOptions.m_tEditorFont, m_tLanguage, m_tOptions);
        string sLine;

        for (int i = 0; i < m_lbData.Count; i += m_iDataColumns)
        {
            sLine = GetAddressValue(i);

            for (int k = 0; k < m_iDataColumns; k++)
            {
                if ((i + k) < m_lbData.Count)
                {
                    sLine += (" " + GetDataValue(m_lbData[i + k]));
                }
                else
                {
                    // Padding after the last byte uses the same EOF marker as the list.
                    sLine += (" " + ClassOptions.TEXTBROWSER_MONITOR_EOF);

                }
            }

            lValues.Add(new KeyValuePair<string, Color>(sLine, Color.Transparent));
        }

        // m_sTitle is the caption without the modified "*".
        tFrm.DialogInit(lValues, m_sTitle, ClassOptions.TEXTBROWSER_TITLE + " - ");
        tFrm.ShowDialog();
    }

    private void PerformExport()
    {
        FrmMessageBox tBox = new FrmMessageBox(Font, m_tLanguage, m_tOptions, this, true);
        ClassTable    tTab = new ClassTable(m_tOptions.GetCharsetEncodingName(m_tOptions.m_sCharset));
        // The shared save dialog's filter is swapped to CSV and restored at the end, on OK and on
        // cancel, so a later Save As sees the original filter.
        string        sFilter    = SvdSave.Filter;
        int           iEntry     = 0;

        SvdSave.Filter = "(*.CSV)|*.csv";

        if (SvdSave.ShowDialog() == DialogResult.OK)
        {
            // The table has the address column plus one column per byte, and one row per list row;
            // the characters column is not exported.
            tTab.InitTable(m_iDataColumns + 1, LisData.VirtualListSize);
            
            for (int l = 0; l < m_lbData.Count; l += m_iDataColumns)
            {
                tTab.SetValue(0, iEntry, GetAddressValue(l));

                for (int k = 0; k < m_iDataColumns; k++)
                {
                    if ((l + k) < m_lbData.Count)
                    {
                        tTab.SetValue(k + 1, iEntry, GetDataValue(m_lbData[l + k]));
                    }
                    else
                    {
                        tTab.SetValue(k + 1, iEntry, ClassOptions.TEXTBROWSER_MONITOR_EOF);
                    }
                }

                iEntry++;
            }
            
            // SaveToCSVFile reports failure through its return value; only then is a message
            // shown.
            if (!tTab.SaveToCSVFile(SvdSave.FileName, false))
            {
                tBox.DoMessageBox(m_sMFailedToSave + ": " + SvdSave.FileName, FrmMessageBox.MessageBoxType.MBT_ERROR);
            }
        }

        SvdSave.Filter = sFilter;
    }

    private void PerformAddBytes()
    {
        FrmInput tBox = new FrmInput(Font, m_tLanguage, m_tOptions);
        
        tBox.Text = MenAddBytes.Text;

        tBox.SetInputMessage(m_sMAmountOfBytes);
        // The amount prefill is the column count in address format: 16 shows as 0000000010 in hex
        // mode and 0000000016 in decimal, and either parses back to 16.
        tBox.SetInputText(GetAddressValue(m_iDataColumns));

        tBox.EnableValue();
        // "0" makes the added bytes default to zero.
        tBox.SetValueText("0");

        if (tBox.ShowDialog() == DialogResult.OK)
        {
            // Both fields are parsed in the current radix; an unparsable amount gives -1, and the
            // add loop then runs zero times.
            int    iAmount = GetDecimalValue(tBox.GetInputText());
            byte[] baValue = GetBytesFromString(tBox.GetValueText());
        
            AddBytes(iAmount, baValue);

            // Recomputes the rows, rounded up as in LoadContentDelg.
            LisData.VirtualListSize = m_lbData.Count / m_iDataColumns;

            if ((m_lbData.Count % m_iDataColumns) != 0)
            {
                LisData.VirtualListSize++;
            }

            LisData.Refresh();
            m_bIsModified = true;
            PerformUpdateTitles();
        }
    }

    private void PerformInsertBytes()
    {
        FrmInput tBox = new FrmInput(Font, m_tLanguage, m_tOptions);
        string   sMessage;
        int      iStart = 0;
        
        // With no bytes there is no address to insert at, so the add dialog is shown instead.
        if (m_lbData.Count <= 0)
        {
            PerformAddBytes();
            return;
        }

        tBox.Text = MenInsertBytes.Text;

        // The prompt shows the valid address range, e.g. [ 0000000000 - 000000001F ] for 32 bytes
        // in hex mode.
        sMessage  = m_sMAddressPosition + " [ " + GetAddressValue(0) + " - " + GetAddressValue(m_lbData.Count - 1) + " ]";
        tBox.SetInputMessage(sMessage);
        // Starts from the first byte of the first selected row, or 0.
        iStart = GetStartAddressFromListView();
        tBox.SetInputText(GetAddressValue(iStart));

        if (tBox.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        // The same dialog instance is shown twice: first for the address, then for the amount and
        // value.
        iStart              = GetDecimalValue(tBox.GetInputText());

        // Addresses past the end are pulled back to the last byte, so insertion lands before it;
        // an unparsable address stays -1, and InsertBytes then does nothing.
        if (iStart >= m_lbData.Count)
        {
            iStart = m_lbData.Count - 1;
        }

        tBox.SetInputMessage(m_sMAmountOfBytes);
        // The amount prefill uses byte formatting: 16 shows as 10 in hex and 016 in decimal.
        tBox.SetInputText(GetDataValue((byte)m_iDataColumns));

        tBox.EnableValue();
        tBox.SetValueText("0");

        if (tBox.ShowDialog() == DialogResult.OK)
        {
            int    iAmount = GetDecimalValue(tBox.GetInputText());
            byte[] baValue = GetBytesFromString(tBox.GetValueText());
        
            InsertBytes(iStart, iAmount, baValue);

            LisData.VirtualListSize = m_lbData.Count / m_iDataColumns;

            if ((m_lbData.Count % m_iDataColumns) != 0)
            {
                LisData.VirtualListSize++;
            }

            LisData.Refresh();
            m_bIsModified = true;
            PerformUpdateTitles();
        }
    }

    private void PerformSetBytes()
    {
        FrmInput tBox         = new FrmInput(Font, m_tLanguage, m_tOptions);
        int      iStart       = 0;
        string   sMessage;
        string   sOverride;

        // As with insert, an empty list opens the add dialog instead.
        if (m_lbData.Count <= 0)
        {
            PerformAddBytes();
            return;
        }

        tBox.Text = MenSetBytes.Text;

        sMessage  = m_sMAddressPosition + " [ " + GetAddressValue(0) + " - " + GetAddressValue(m_lbData.Count - 1) + " ]";
        tBox.SetInputMessage(sMessage);
        iStart = GetStartAddressFromListView();
        tBox.SetInputText(GetAddressValue(iStart));

        if (tBox.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        iStart              = GetDecimalValue(tBox.GetInputText());

        if (iStart >= m_lbData.Count)
        {
            iStart = m_lbData.Count - 1;
        }

        tBox.SetInputMessage(m_sMAmountOfBytes);
        
        // The default amount is one row, cut down to the bytes left: with 20 bytes, start 10 and
        // 16 columns it becomes 10.
        int iAmount = m_iDataColumns;

        if ((iStart + iAmount) >= m_lbData.Count)
        {
            iAmount = m_lbData.Count - iStart;
        }

        tBox.SetInputText(GetDataValue((byte)iAmount));
        tBox.EnableValue();
        sOverride = "0";

        // The value field is prefilled with the bytes about to be overwritten, separated by
        // spaces. An unparsable address gives -1, which SetBytes rejects, so nothing is read then.
        if (iStart >= 0 && (iStart + iAmount) <= m_lbData.Count)
        {
            sOverride = "";

            for (int i = 0; i < iAmount; i++)
            {
                if (i != 0)
                {
                    sOverride += " ";
                }

                // Each value uses the display radix, giving e.g. "0A FF 00" in hex mode.
                sOverride += GetDataValue(m_lbData[i + iStart]);
            }
        }

        tBox.SetValueText(sOverride);

        if (tBox.ShowDialog() == DialogResult.OK)
        {
            // Both fields are re-read, so leaving the prefill unchanged writes the same bytes
            // back.
            iAmount    = GetDecimalValue(tBox.GetInputText());
            byte[] baValue    = GetBytesFromString(tBox.GetValueText());
        
            // SetBytes never changes the length, so only a Refresh follows, with no new
            // VirtualListSize.
            SetBytes(iStart, iAmount, baValue);

            LisData.Refresh();
            m_bIsModified = true;
            PerformUpdateTitles();
        }
    }

    private void PerformDeleteBytes()
    {
        FrmInput tBox = new FrmInput(Font, m_tLanguage, m_tOptions);
        
        if (m_lbData.Count <= 0)
        {
            // Nothing to delete; unlike insert and set, no add dialog is offered.
            return;
        }

        tBox.Text = MenDeleteBytes.Text;

        string sMessage = m_sMAddressPosition + " [ " + GetAddressValue(0) + " - " + GetAddressValue(m_lbData.Count - 1) + " ]";
        tBox.SetInputMessage(sMessage);
        int    iStart   = GetStartAddressFromListView();
        tBox.SetInputText(GetAddressValue(iStart));

        if (tBox.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        // Clamped to the last byte as in insert; an unparsable address stays -1, and DeleteBytes
        // rejects it.
        iStart = GetDecimalValue(tBox.GetInputText());

        if (iStart >= m_lbData.Count)
        {
            iStart = m_lbData.Count - 1;
        }

        tBox.SetInputMessage(m_sMAmountOfBytes);
        // Only the amount is asked, because EnableValue is never called on this dialog.
        tBox.SetInputText(GetDataValue((byte)m_iDataColumns));

        if (tBox.ShowDialog() == DialogResult.OK)
        {
            int iAmount = GetDecimalValue(tBox.GetInputText());
        
            // DeleteBytes stops at the end, so an amount larger than the remaining bytes removes
            // only the tail.
            DeleteBytes(iStart, iAmount);

            LisData.VirtualListSize = m_lbData.Count / m_iDataColumns;

            if ((m_lbData.Count % m_iDataColumns) != 0)
            {
                LisData.VirtualListSize++;
            }

            LisData.Refresh();
            m_bIsModified = true;
            PerformUpdateTitles();
        }
    }

    private void PerformCut()
    {
        // Copies the displayed values of the selected rows, then removes those rows' bytes.
        StringBuilder sCut = new StringBuilder("");
        int iIndex;

        for (int i = 0; i < LisData.Items.Count; i++)
        {
            if (LisData.Items[i].Selected)
            {
                // Subitems 1 to m_iDataColumns are the byte cells; the address and characters are
                // skipped, and a short last row adds its EOF markers too.
                for (int k = 1; k <= m_iDataColumns; k++)
                {
                    sCut.Append(LisData.Items[i].SubItems[k].Text);
                    sCut.Append(" ");
                }

                sCut.Append(ClassOptions.TEXTBROWSER_LINEFEED);
            }
        }

        // iIndex is the start of row i in the shrinking list. After a row is removed it steps back
        // one row, because the next row has moved into that place: with 16 columns and rows 0 and
        // 1 selected, both deletions happen at 0.
        iIndex = 0;

        // VirtualListSize still holds the old row count during this loop, so every original row
        // index is visited.
        for (int i = 0; i < LisData.Items.Count; i++)
        {
            if (LisData.Items[i].Selected)
            {
                DeleteBytes(iIndex, m_iDataColumns);
                iIndex         -= m_iDataColumns;
                LisData.Items[i].Selected = false;
            }

            iIndex += m_iDataColumns;
        }

        // With nothing selected, no data, title or clipboard changes.
        if (sCut.Length != 0)
        {
            LisData.VirtualListSize = m_lbData.Count / m_iDataColumns;

            if ((m_lbData.Count % m_iDataColumns) != 0)
            {
                LisData.VirtualListSize++;
            }

            LisData.Refresh();
            m_bIsModified = true;
            PerformUpdateTitles();
            // The clipboard is written last, after the list and the title are updated.
            Clipboard.SetText(sCut.ToString());
        }
    }

    private void PerformCopy()
    {
        // Same text as Cut: values in the current radix, each followed by a space, each row ended
        // by the line-feed constant, so Paste reads it back in the same radix.
        StringBuilder sCopy = new StringBuilder("");

        for (int i = 0; i < LisData.Items.Count; i++)
        {
            if (LisData.Items[i].Selected)
            {
                for (int k = 1; k <= m_iDataColumns; k++)
                {
                    sCopy.Append(LisData.Items[i].SubItems[k].Text); 
                    sCopy.Append(" ");
                }

                sCopy.Append(ClassOptions.TEXTBROWSER_LINEFEED);
            }
        }

        // With no selection the clipboard is left untouched.
        if (sCopy.Length != 0)
        {
            Clipboard.SetText(sCopy.ToString());
        }
    }

    private void PerformPaste()
    {
        string sText  = Clipboard.GetText();
        int    iIndex = -1;
        byte[] baValue;
        
        // Empty clipboard text changes nothing.
        if (sText == null || sText == "" || m_lbData == null)
        {
            return;
        }

        // Parsed in the current radix, so text copied while the other radix was active is read in
        // the current one.
        baValue = GetBytesFromString(sText);

        // The loop keeps overwriting, so the last selected row wins; the pasted bytes go in front
        // of its first byte.
        for (int i = 0; i < LisData.Items.Count; i++)
        {
            if (LisData.Items[i].Selected)
            {
                iIndex = i * m_iDataColumns;
            }
        }

        if (iIndex != -1)
        {
            InsertBytes(iIndex, baValue.Length, baValue);
        }
        else
        {
            // With no selection the bytes are appended at the end.
            AddBytes(baValue.Length, baValue);
        }
            
        LisData.VirtualListSize = m_lbData.Count / m_iDataColumns;

        if ((m_lbData.Count % m_iDataColumns) != 0)
        {
            LisData.VirtualListSize++;
        }

        LisData.Refresh();
        m_bIsModified = true;
        PerformUpdateTitles();
    }

    private void PerformGoto()
    {
        FrmInput tBox = new FrmInput(Font, m_tLanguage, m_tOptions);
        // Row numbers in the dialog are 1-based, prefilled with 1.
        tBox.SetInputText("1");
        tBox.Text = MenGoto.Text;
        int       iValue;
        // iMax counts rows, not bytes.
        int       iMax= LisData.Items.Count;
        
        if (iMax == 0)
        {
           return;
        }

        tBox.SetInputMessage("(1-" + iMax.ToString() + ")");

        if (tBox.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        // TryParse leaves 0 on failure, which the range check below turns into the last row.
        Int32.TryParse(tBox.GetInputText(), out iValue);

        // Values of iMax or more, or below 1, jump to the last row: entering 0 with 10 rows
        // selects row 10.
        if (iValue >= iMax || iValue < 1)
        {
            iValue = iMax;
        }

        for (int i = 0; i < iMax; i++)
        {
            // Mono's virtual list throws when a row that is not selected is deselected.
            if (LisData.Items[i].Selected)
            {
                LisData.Items[i].Selected = false;
            }

            // The wanted row is selected and scrolled into view; all other rows end up deselected.
            if (i == (iValue - 1))
            {
                LisData.Items[i].Selected = true;
                LisData.Items[i].EnsureVisible();
            }
        }
    }

    //*********
    // Actions 
    //*********
    private void PerformUpdateTitles()
    {
        // The caption is the file name without its folder, or the unnamed text.
        if (m_sFileName == "")
        {
            Text = m_sMUnnamed;
        }
        else
        {
            Text = Path.GetFileName(m_sFileName);
        }

        // "B: " marks the embedded binary view.
        if (IsChildWindow())
        {
            Text = "B: " + Text;
        }

        // m_sTitle keeps the name without "*" for print headers.
        m_sTitle = Text;

        if (m_bIsModified)
        {
            Text += "*";
        }

        // An attached tab shows the same text, including "*".
        if (m_tTabPage != null)
        {
            m_tTabPage.Text = Text;
        }
    }

    /// <summary>
    /// Runs from the constructor and for both UpdateSettings actions; it reapplies the title, the
    /// options font and the form colors.
    /// </summary>
    private void PerformUpdateSettings()
    {
        PerformUpdateTitles();
        Font = m_tOptions.m_tFont;
        m_tOptions.m_tFormColors.AssignColorsToForm(this);
    }

    /// <summary>
    /// Only IsChildWindow is supported; other parameters are ignored.
    /// </summary>
    public void SetBoolParameterDelg(BoolParameter tParameter, bool bValue)
    {
        if (tParameter == BoolParameter.IsChildWindow)
        {
            SetChildWindow(bValue);
        }
    }

    /// <summary>
    /// Unsupported parameters read as false.
    /// </summary>
    public bool GetBoolParameterDelg(BoolParameter tParameter)
    {
        if (tParameter == BoolParameter.IsChildWindow)
        {
            return IsChildWindow();
        }

        return false;
    }

    /// <summary>
    /// This view has no integer parameters: writes are ignored and reads return 0.
    /// </summary>
    public void SetIntParameterDelg(IntParameter tParameter, int iValue)
    {

    }

    public int GetIntParameterDelg(IntParameter tParameter)
    {
        return 0;
    }

    public bool IsChildWindow()
    {
        return m_bIsChildWindow;
    }

    /// <summary>
    /// Shows the File menu and main strip only when standalone, and the Options and Language items
    /// with their separator only when embedded.
    /// </summary>
    public void SetChildWindow(bool bIsChildWindow)
    {
        m_bIsChildWindow        = bIsChildWindow;
        MenFile.Visible         = !m_bIsChildWindow;
        MenMain.Visible         = !m_bIsChildWindow;
        MenViewLine01.Visible   = m_bIsChildWindow;
        MenOptions.Visible      = m_bIsChildWindow;
        MenLanguage.Visible     = m_bIsChildWindow;
    }

    //********************
    // Byte functionality
    //********************
    private bool AddBytes(int iBytesToAdd, byte[] baBytes)
    {
        // Appends iBytesToAdd bytes, repeating the last given byte once the pattern runs out:
        // amount 5 with {1, 2} gives 1 2 2 2 2, and amount 1 gives just 1. An empty pattern adds
        // nothing and returns false; an amount of zero or below adds nothing but returns true.
        if (m_lbData == null || baBytes.Length == 0)
        {
            return false;
        }

        for (int i = 0; i < iBytesToAdd; i++)
        {
            if (i < baBytes.Length)
            {
                m_lbData.Add(baBytes[i]);
            }
            else
            {
                m_lbData.Add(baBytes[baBytes.Length - 1]);
            }
        }

        return true;
    }

    /// <summary>
    /// Inserts iBytesToAdd bytes from iStartAddress, using AddBytes' repeat-last rule; moving the
    /// position after each insert keeps the order. Start 4 with {A, B} and amount 3 puts A, B, B at
    /// 4, 5, 6 and shifts the old byte 4 to 7. List.Insert accepts positions up to Count.
    /// </summary>
    private bool InsertBytes(int iStartAddress, int iBytesToAdd, byte[] baBytes)
    {
        if (m_lbData == null || baBytes.Length == 0 || iStartAddress < 0)
        {
            return false;
        }

        for (int i = 0; i < iBytesToAdd; i++)
        {
            if (i < baBytes.Length)
            {
                m_lbData.Insert(iStartAddress, baBytes[i]);
            }
            else
            {
                m_lbData.Insert(iStartAddress, baBytes[baBytes.Length - 1]);
            }

            iStartAddress++;
        }

        return true;
    }

    /// <summary>
    /// Overwrites in place, with the same repeat-last rule, and never grows the list: start 30 and
    /// amount 5 on 32 bytes change only 30 and 31. A negative start or an empty pattern returns
    /// false.
    /// </summary>
    private bool SetBytes(int iStartAddress, int iBytesToSet, byte[] baBytes)
    {
        if (m_lbData == null || baBytes.Length == 0 || iStartAddress < 0)
        {
            return false;
        }

        for (int i = 0; i < iBytesToSet; i++)
        {
            if (iStartAddress >= m_lbData.Count)
            {
                break;
            }

            if (i < baBytes.Length)
            {
                m_lbData[iStartAddress] = baBytes[i];
            }
            else
            {
                m_lbData[iStartAddress] = baBytes[baBytes.Length - 1];
            }

            iStartAddress++;
        }

        return true;
    }

    /// <summary>
    /// Removes up to iBytesToDelete bytes at one position; each RemoveAt shifts the rest down, so
    /// the same index is reused until it runs past the end. A negative start returns false.
    /// </summary>
    private bool DeleteBytes(int iStartAddress, int iBytesToDelete)
    {
        if (m_lbData == null || iStartAddress < 0)
        {
            return false;
        }

        for (int i = 0; i < iBytesToDelete; i++)
        {
            if (iStartAddress >= m_lbData.Count)
            {
                break;
            }

            m_lbData.RemoveAt(iStartAddress);
        }

        return true;
    }

    /// <summary>
    /// Turns dialog or clipboard text into bytes, either as number tokens or as raw characters.
    /// </summary>
    private byte[] GetBytesFromString(string sValue)
    {
        List<byte> lBytes = new List<byte>();
        
        string[] saData;
        // Removes CRLF, lone CR and lone LF, so rows joined by line breaks read as one token list.
        string sTrim = System.Text.RegularExpressions.Regex.Replace(sValue, @"\r\n?|\n", "");

        // Splitting on single spaces yields empty tokens for doubled or trailing spaces; they fail
        // to parse and are dropped below.
        saData = sTrim.Split(' ');

        if (saData == null || saData.Length == 0)
        {
            saData = new string [] { sTrim };
        }

        // The first token decides the mode: if it parses in the current radix, all tokens are read
        // as numbers, e.g. "0A FF" in hex gives {10, 255}, and tokens that fail are skipped.
        if (GetDecimalValue(saData[0]) != -1) 
        {
            int k;

            for (int i = 0; i < saData.Length; i++)
            {
                k = GetDecimalValue(saData[i]);

                if (k != -1)
                {
                    // In the default unchecked context the cast keeps only the low eight bits, so
                    // decimal 300 becomes 44.
                    lBytes.Add((byte)k);
                }
            }
        }
        else
        {
            // Otherwise the original text, line breaks included, is taken character by character:
            // "Hi" gives {72, 105}, and characters above 255 keep only their low byte.
            for (int i = 0; i < sValue.Length; i++)
            {
                lBytes.Add((byte)sValue[i]);
            }
        }

        return lBytes.ToArray();
    }

    /// <summary>
    /// A ten-digit, zero-padded address: 255 gives 00000000FF in hex mode and 0000000255 in
    /// decimal.
    /// </summary>
    private string GetAddressValue(int iAddress)
    {
        if (MenHexadecimal.Checked)
        {
            return iAddress.ToString("X10");
        }
        
        return iAddress.ToString("D10");
    }

    /// <summary>
    /// Two hex digits or three decimal digits: 7 gives 07 or 007.
    /// </summary>
    private string GetDataValue(byte bValue)
    {
        if (MenHexadecimal.Checked)
        {
            return bValue.ToString("X2");
        }
        
        return bValue.ToString("D3");
    }

    /// <summary>
    /// Parses in the radix the display uses; any failure returns -1, which callers treat as
    /// invalid, so a typed -1 also reads as invalid.
    /// </summary>
    private int GetDecimalValue(string sValue)
    {
        int iValue = 0;

        try 
        {
            if (MenHexadecimal.Checked)
            {
                iValue = Convert.ToInt32(sValue, 16);
            }
            else
            {
                iValue = Int32.Parse(sValue);
            }
        }
        catch (Exception)
        {
            return -1;
        }

        return iValue;
    }

    /// <summary>
    /// The first byte of the first selected row, or 0 when nothing is selected; with 16 columns and
    /// row 4 selected this is 64.
    /// </summary>
    private int GetStartAddressFromListView()
    {
        int iStart = 0;

        if (LisData.SelectedIndices != null && LisData.SelectedIndices.Count > 0)
        {
            iStart = LisData.SelectedIndices[0] * m_iDataColumns;
        }

        return iStart;
    }

    //*******
    // Intern
    //*******
    public void SizeListViewColumns()
    {
        // Sizing is skipped while m_tOptions is null, as when Resize fires before the constructor
        // assigns it.
        if (m_tOptions != null)
        {
            LisData.BeginUpdate();

            // The width less a DPI-scaled 30 is split 10% for the address, 76% shared equally by
            // the byte columns and 14% for the characters. If CalcDPIValue(30) returns 30, a width
            // of 830 gives 800, so 80, 38 for each of 16 columns, and 112.
            int iWidth               = LisData.Width - m_tOptions.CalcDPIValue(30);
            LisData.Columns[0].Width = (int)(iWidth * 0.1);
            double dPart             = 0.76 / m_iDataColumns;

            for (int i = 0; i < m_iDataColumns; i++)
            {
                LisData.Columns[i + 1].Width = (int)(iWidth * dPart);
            }

            LisData.Columns[m_iDataColumns + 1].Width = (int)(iWidth * 0.14);

            LisData.EndUpdate();
        }
    }

    /// <summary>
    /// The second argument of each lookup is its default text. New header strings take effect only
    /// when ClearContentDelg rebuilds the columns, and PerformUpdateTitles later overwrites the
    /// caption set here.
    /// </summary>
    private void SetLanguage()
    {
        // Main
        Text                  = m_tLanguage.EntryGetString("FrmMonitor.Caption",   "Binary view");
        
        // Menu
        MenFile.Text          = m_tLanguage.EntryGetString("FrmMonitor.MenFile",   "File");
        MenNew.Text           = m_tLanguage.EntryGetString("FrmMonitor.MenNew",    "New");
        MenOpen.Text          = m_tLanguage.EntryGetString("FrmMonitor.MenOpen",   "Open");
        MenSave.Text          = m_tLanguage.EntryGetString("FrmMonitor.MenSave",   "Save");
        MenSaveAs.Text        = m_tLanguage.EntryGetString("FrmMonitor.MenSaveAs", "Save as ...");
        MenPrint.Text         = m_tLanguage.EntryGetString("FrmMonitor.MenPrint",  "Print");
        MenExit.Text          = m_tLanguage.EntryGetString("FrmMonitor.MenExit",   "Exit");
        
        MenEdit.Text          = m_tLanguage.EntryGetString("FrmMonitor.MenEdit",          "Edit");
        MenAddBytes.Text      = m_tLanguage.EntryGetString("FrmMonitor.MenAddBytes",      "Add bytes");
        MenInsertBytes.Text   = m_tLanguage.EntryGetString("FrmMonitor.MenInsertBytes",   "Insert bytes");
        MenSetBytes.Text      = m_tLanguage.EntryGetString("FrmMonitor.MenSetBytes",      "Set bytes");
        MenDeleteBytes.Text   = m_tLanguage.EntryGetString("FrmMonitor.MenDeleteBytes",   "Delete bytes");
        MenCut.Text           = m_tLanguage.EntryGetString("FrmMonitor.MenCut",           "Cut");
        MenCopy.Text          = m_tLanguage.EntryGetString("FrmMonitor.MenCopy",          "Copy");
        MenPaste.Text         = m_tLanguage.EntryGetString("FrmMonitor.MenPaste",         "Paste");
        MenGoto.Text          = m_tLanguage.EntryGetString("FrmMonitor.MenGoto",          "Goto");
        MenExport.Text        = m_tLanguage.EntryGetString("FrmMonitor.MenExport",        "Export");
        MenView.Text          = m_tLanguage.EntryGetString("FrmMonitor.MenView",          "View");
        MenHexadecimal.Text   = m_tLanguage.EntryGetString("FrmMonitor.MenHexadecimal",   "Hexadecimal");
        
        MenOptions.Text       = m_tLanguage.EntryGetString("FrmMonitor.MenOptions",       "Options");
        MenLanguage.Text      = m_tLanguage.EntryGetString("FrmMonitor.MenLanguage",      "Language");
        
        // Viewer
        m_sMUnnamed           = m_tLanguage.EntryGetString("FrmMonitor.m_sMUnnamed",           "Unnamed");
        m_sMAddress           = m_tLanguage.EntryGetString("FrmMonitor.m_sMAddress",           "Adress");
        m_sMCharacters        = m_tLanguage.EntryGetString("FrmMonitor.m_sMCharacters",        "Characters");
        m_sMAddressPosition   = m_tLanguage.EntryGetString("FrmMonitor.m_sMAddressPosition",   "Address position");
        m_sMAmountOfBytes     = m_tLanguage.EntryGetString("FrmMonitor.m_sMAmountOfBytes",     "Amount of bytes");
        m_sMFailedToLoad      = m_tLanguage.EntryGetString("FrmMonitor.m_sMFailedToLoad",      "Failed to load file");
        m_sMFailedToSave      = m_tLanguage.EntryGetString("FrmMonitor.m_sMFailedToSave",      "Failed to save file");

        // Popup menue
        PopAddBytes.Text      = MenAddBytes.Text;
        // Popup items copy the menu texts, so they must follow the menu lookups.
        PopInsertBytes.Text   = MenInsertBytes.Text;
        PopSetBytes.Text      = MenSetBytes.Text;
        PopDeleteBytes.Text   = MenDeleteBytes.Text;
        PopCut.Text           = MenCut.Text;
        PopCopy.Text          = MenCopy.Text;
        PopPaste.Text         = MenPaste.Text;
    }

    //****************
    // Intern
    //****************
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            // components holds the context menu, which is released here with the form.
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds menus, list and dialogs and wires their events. ClearContentDelg replaces the 16
    /// fixed byte columns made here, and Hexadecimal starts checked. Double-clicking the list opens
    /// Set bytes, and the context menu items share the Edit menu handlers. VirtualMode makes the
    /// list pull every row through RetrieveVirtualItem.
    /// </summary>
    private void InitializeComponent()
    {
        this.components    = new System.ComponentModel.Container();
        this.MenMain       = new System.Windows.Forms.MenuStrip();
        this.MenFile       = new System.Windows.Forms.ToolStripMenuItem();
        this.MenNew        = new System.Windows.Forms.ToolStripMenuItem();
        this.MenOpen       = new System.Windows.Forms.ToolStripMenuItem();
        this.MenSave       = new System.Windows.Forms.ToolStripMenuItem();
        this.MenSaveAs     = new System.Windows.Forms.ToolStripMenuItem();
        this.MenPrint      = new System.Windows.Forms.ToolStripMenuItem();
        this.MenFileLine01 = new System.Windows.Forms.ToolStripSeparator();
        this.MenExit       = new System.Windows.Forms.ToolStripMenuItem();
        this.MenEdit       = new System.Windows.Forms.ToolStripMenuItem();
        this.MenAddBytes   = new System.Windows.Forms.ToolStripMenuItem();
        this.MenInsertBytes= new System.Windows.Forms.ToolStripMenuItem();
        this.MenSetBytes   = new System.Windows.Forms.ToolStripMenuItem();
        this.MenDeleteBytes= new System.Windows.Forms.ToolStripMenuItem();
        this.MenCut        = new System.Windows.Forms.ToolStripMenuItem();
        this.MenCopy       = new System.Windows.Forms.ToolStripMenuItem();
        this.MenPaste      = new System.Windows.Forms.ToolStripMenuItem();
        this.MenGoto       = new System.Windows.Forms.ToolStripMenuItem();
        this.MenEditLine01 = new System.Windows.Forms.ToolStripSeparator();
        this.MenExport     = new System.Windows.Forms.ToolStripMenuItem();
        this.MenView       = new System.Windows.Forms.ToolStripMenuItem();
        this.MenHexadecimal= new System.Windows.Forms.ToolStripMenuItem();
        this.MenViewLine01 = new System.Windows.Forms.ToolStripSeparator();
        this.MenOptions    = new System.Windows.Forms.ToolStripMenuItem();
        this.MenLanguage   = new System.Windows.Forms.ToolStripMenuItem();
        this.LisData       = new System.Windows.Forms.ListView();
        this.ColAddress    = new System.Windows.Forms.ColumnHeader();
        this.ColData01     = new System.Windows.Forms.ColumnHeader();
        this.ColData02     = new System.Windows.Forms.ColumnHeader();
        this.ColData03     = new System.Windows.Forms.ColumnHeader();
        this.ColData04     = new System.Windows.Forms.ColumnHeader();
        this.ColData05     = new System.Windows.Forms.ColumnHeader();
        this.ColData06     = new System.Windows.Forms.ColumnHeader();
        this.ColData07     = new System.Windows.Forms.ColumnHeader();
        this.ColData08     = new System.Windows.Forms.ColumnHeader();
        this.ColData09     = new System.Windows.Forms.ColumnHeader();
        this.ColData10     = new System.Windows.Forms.ColumnHeader();
        this.ColData11     = new System.Windows.Forms.ColumnHeader();
        this.ColData12     = new System.Windows.Forms.ColumnHeader();
        this.ColData13     = new System.Windows.Forms.ColumnHeader();
        this.ColData14     = new System.Windows.Forms.ColumnHeader();
        this.ColData15     = new System.Windows.Forms.ColumnHeader();
        this.ColData16     = new System.Windows.Forms.ColumnHeader();
        this.ColChars      = new System.Windows.Forms.ColumnHeader();
        this.PopData       = new System.Windows.Forms.ContextMenuStrip(components);
        this.PopAddBytes   = new System.Windows.Forms.ToolStripMenuItem();
        this.PopInsertBytes= new System.Windows.Forms.ToolStripMenuItem();
        this.PopSetBytes   = new System.Windows.Forms.ToolStripMenuItem();
        this.PopDeleteBytes= new System.Windows.Forms.ToolStripMenuItem();
        this.PopCut        = new System.Windows.Forms.ToolStripMenuItem();
        this.PopCopy       = new System.Windows.Forms.ToolStripMenuItem();
        this.PopPaste      = new System.Windows.Forms.ToolStripMenuItem();
        this.OpdOpen       = new System.Windows.Forms.OpenFileDialog();
        this.SvdSave       = new System.Windows.Forms.SaveFileDialog();
        this.MenMain.SuspendLayout();
        this.PopData.SuspendLayout();
        this.SuspendLayout();

        // MenMain
        this.MenMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.MenFile,
        this.MenEdit,
        this.MenView});
        this.MenMain.Location = new System.Drawing.Point(0, 0);
        this.MenMain.Name = "MenMain";
        this.MenMain.Size = new System.Drawing.Size(680, 24);
        this.MenMain.TabIndex = 0;
        this.MenMain.Text = "menuStrip1";

        // MenFile
        this.MenFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.MenNew,
        this.MenOpen,
        this.MenSave,
        this.MenSaveAs,
        this.MenPrint,
        this.MenFileLine01,
        this.MenExit});
        this.MenFile.Name = "MenFile";
        this.MenFile.Size = new System.Drawing.Size(37, 20);
        this.MenFile.Text = "File";

        // MenNew
        this.MenNew.Name = "MenNew";
        this.MenNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
        this.MenNew.Size = new System.Drawing.Size(148, 22);
        this.MenNew.Text = "New";
        this.MenNew.Click += new System.EventHandler(this.MenNew_Click);
        
        // MenOpen
        this.MenOpen.Name = "MenOpen";
        this.MenOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
        this.MenOpen.Size = new System.Drawing.Size(148, 22);
        this.MenOpen.Text = "Open";
        this.MenOpen.Click += new System.EventHandler(this.MenOpen_Click);

        // MenSave
        this.MenSave.Name = "MenSave";
        this.MenSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
        this.MenSave.Size = new System.Drawing.Size(148, 22);
        this.MenSave.Text = "Save";
        this.MenSave.Click += new System.EventHandler(this.MenSave_Click);

        // MenSaveAs
        this.MenSaveAs.Name = "MenSaveAs";
        this.MenSaveAs.Size = new System.Drawing.Size(148, 22);
        this.MenSaveAs.Text = "Save as";
        this.MenSaveAs.Click += new System.EventHandler(this.MenSaveAs_Click);

        // MenPrint
        this.MenPrint.Name = "MenPrint";
        this.MenPrint.Size = new System.Drawing.Size(148, 22);
        this.MenPrint.Text = "Print";
        this.MenPrint.Click += new System.EventHandler(this.MenPrint_Click);

        // MenFileLine01
        this.MenFileLine01.Name = "MenFileLine01";
        this.MenFileLine01.Size = new System.Drawing.Size(145, 6);

        // MenExit
        this.MenExit.Name = "MenExit";
        this.MenExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
        this.MenExit.Size = new System.Drawing.Size(148, 22);
        this.MenExit.Text = "Exit";
        this.MenExit.Click += new System.EventHandler(this.MenExit_Click);

        // MenEdit
        this.MenEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.MenAddBytes,
        this.MenInsertBytes,
        this.MenSetBytes,
        this.MenDeleteBytes,
        this.MenCut,
        this.MenCopy,
        this.MenPaste,
        this.MenGoto,
        this.MenEditLine01,
        this.MenExport});
        this.MenEdit.MergeAction = System.Windows.Forms.MergeAction.Replace;
        this.MenEdit.Name = "MenEdit";
        this.MenEdit.Size = new System.Drawing.Size(39, 20);
        this.MenEdit.Text = "Edit";

        // MenAddBytes
        this.MenAddBytes.Name = "MenAddBytes";
        this.MenAddBytes.Size = new System.Drawing.Size(144, 22);
        this.MenAddBytes.Text = "Add bytes";
        this.MenAddBytes.Click += new System.EventHandler(this.MenAddBytes_Click);

        // MenInsertBytes
        this.MenInsertBytes.Name = "MenInsertBytes";
        this.MenInsertBytes.Size = new System.Drawing.Size(144, 22);
        this.MenInsertBytes.Text = "Insert bytes";
        this.MenInsertBytes.Click += new System.EventHandler(this.MenInsertBytes_Click);

        // MenSetBytes
        this.MenSetBytes.Name = "MenSetBytes";
        this.MenSetBytes.Size = new System.Drawing.Size(144, 22);
        this.MenSetBytes.Text = "Set bytes";
        this.MenSetBytes.Click += new System.EventHandler(this.MenSetBytes_Click);
        
        // MenDeleteBytes
        this.MenDeleteBytes.Name = "MenDeleteBytes";
        this.MenDeleteBytes.Size = new System.Drawing.Size(144, 22);
        this.MenDeleteBytes.Text = "Delete bytes";
        this.MenDeleteBytes.Click += new System.EventHandler(this.MenDeleteBytes_Click);

        // MenCut
        this.MenCut.Name = "MenCut";
        this.MenCut.Size = new System.Drawing.Size(144, 22);
        this.MenCut.Text = "Cut";
        this.MenCut.Click += new System.EventHandler(this.MenCut_Click);

        // MenCopy
        this.MenCopy.Name = "MenCopy";
        this.MenCopy.Size = new System.Drawing.Size(144, 22);
        this.MenCopy.Text = "Copy";
        this.MenCopy.Click += new System.EventHandler(this.MenCopy_Click);

        // MenPaste
        this.MenPaste.Name = "MenPaste";
        this.MenPaste.Size = new System.Drawing.Size(144, 22);
        this.MenPaste.Text = "Paste";
        this.MenPaste.Click += new System.EventHandler(this.MenPaste_Click);

        // MenGoto
        this.MenGoto.Name = "MenGoto";
        this.MenGoto.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G))); 
        this.MenGoto.Size = new System.Drawing.Size(144, 22);
        this.MenGoto.Text = "Goto";
        this.MenGoto.Click += new System.EventHandler(this.MenGoto_Click);

        // MenEditLine01
        this.MenEditLine01.Name = "MenEditLine01";
        this.MenEditLine01.Size = new System.Drawing.Size(141, 6);

        // MenExport
        this.MenExport.Name = "MenExport";
        this.MenExport.Size = new System.Drawing.Size(144, 22);
        this.MenExport.Text = "Export";
        this.MenExport.Click += new System.EventHandler(this.MenExport_Click);

        // MenView
        this.MenView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.MenHexadecimal,
        this.MenViewLine01,
        this.MenOptions,
        this.MenLanguage});
        this.MenView.MergeAction = System.Windows.Forms.MergeAction.Replace;
        this.MenView.Name = "MenView";
        this.MenView.Size = new System.Drawing.Size(44, 20);
        this.MenView.Text = "View";

        // MenHexadecimal
        this.MenHexadecimal.Name = "MenHexadecimal";
        this.MenHexadecimal.Size = new System.Drawing.Size(143, 22);
        this.MenHexadecimal.Text = "Hexadecimal";
        this.MenHexadecimal.Checked = true;
        this.MenHexadecimal.CheckState = CheckState.Checked;
        this.MenHexadecimal.Click += new System.EventHandler(this.MenHexadecimal_Click);

        // MenViewLine01
        this.MenViewLine01.Name = "MenViewLine01";
        this.MenViewLine01.Size = new System.Drawing.Size(140, 6);

        // MenOptions
        this.MenOptions.Name = "MenOptions";
        this.MenOptions.Size = new System.Drawing.Size(143, 22);
        this.MenOptions.Text = "Options";
        this.MenOptions.Click += new System.EventHandler(this.MenOptions_Click);

        // MenLanguage
        this.MenLanguage.Name = "MenLanguage";
        this.MenLanguage.Size = new System.Drawing.Size(143, 22);
        this.MenLanguage.Text = "Language";
        this.MenLanguage.Click += new System.EventHandler(this.MenLanguage_Click);

        // LisData
        this.LisData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.ColAddress,
        this.ColData01,
        this.ColData02,
        this.ColData03,
        this.ColData04,
        this.ColData05,
        this.ColData06,
        this.ColData07,
        this.ColData08,
        this.ColData09,
        this.ColData10,
        this.ColData11,
        this.ColData12,
        this.ColData13,
        this.ColData14,
        this.ColData15,
        this.ColData16,
        this.ColChars});
        this.LisData.ContextMenuStrip = PopData;
        this.LisData.Dock = System.Windows.Forms.DockStyle.Fill;
        this.LisData.GridLines = true;
        this.LisData.HideSelection = false;
        this.LisData.Location = new System.Drawing.Point(0, 24);
        this.LisData.Name = "LisData";
        this.LisData.Size = new System.Drawing.Size(680, 302);
        this.LisData.TabIndex = 2;
        this.LisData.UseCompatibleStateImageBehavior = false;
        this.LisData.View = System.Windows.Forms.View.Details;
        this.LisData.VirtualMode = true;
        this.LisData.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.LisData_RetrieveVirtualItem);
        this.LisData.DoubleClick += new System.EventHandler(this.MenSetBytes_Click);
        this.LisData.KeyUp += new System.Windows.Forms.KeyEventHandler(this.LisData_KeyUp);

        // ColAddress
        this.ColAddress.Text = "Address";
        this.ColAddress.Width = 100;

        // ColData01
        this.ColData01.Text = "+0";
        this.ColData01.Width = 40;

        // ColData02
        this.ColData02.Text = "+1";
        this.ColData02.Width = 40;
        
        // ColData03
        this.ColData03.Text = "+2";
        this.ColData03.Width = 40;
        
        // ColData04
        this.ColData04.Text = "+3";
        this.ColData04.Width = 40;
        
        // ColData05
        this.ColData05.Text = "+4";
        this.ColData05.Width = 40;
        
        // ColData06
        this.ColData06.Text = "+5";
        this.ColData06.Width = 40;
        
        // ColData07
        this.ColData07.Text = "+6";
        this.ColData07.Width = 40;
        
        // ColData08
        this.ColData08.Text = "+7";
        this.ColData08.Width = 40;
        
        // ColData09
        this.ColData09.Text = "+8";
        this.ColData09.Width = 40;
        
        // ColData10
        this.ColData10.Text = "+9";
        this.ColData10.Width = 40;
        
        // ColData11
        this.ColData11.Text = "+10";
        this.ColData11.Width = 40;
        
        // ColData12
        this.ColData12.Text = "+11";
        this.ColData12.Width = 40;
        
        // ColData13
        this.ColData13.Text = "+12";
        this.ColData13.Width = 40;
        
        // ColData14
        this.ColData14.Text = "+13";
        this.ColData14.Width = 40;
        
        // ColData15
        this.ColData15.Text = "+14";
        this.ColData15.Width = 40;
        
        // ColData16
        this.ColData16.Text = "+15";
        this.ColData16.Width = 40;
        
        // ColChars
        this.ColChars.Text = "Characters"; 
        this.ColChars.Width = 80;

        // PopData
        this.PopData.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.PopAddBytes,
        this.PopInsertBytes,
        this.PopSetBytes,
        this.PopDeleteBytes,
        this.PopCut,
        this.PopCopy,
        this.PopPaste});
        this.PopData.Name = "PopData";
        this.PopData.Size = new System.Drawing.Size(139, 158);

        // PopAddBytes
        this.PopAddBytes.Name = "PopAddBytes";
        this.PopAddBytes.Size = new System.Drawing.Size(138, 22);
        this.PopAddBytes.Text = "Add bytes";
        this.PopAddBytes.Click += new System.EventHandler(this.MenAddBytes_Click);

        // PopInsertBytes
        this.PopInsertBytes.Name = "PopInsertBytes";
        this.PopInsertBytes.Size = new System.Drawing.Size(138, 22);
        this.PopInsertBytes.Text = "Insert bytes";
        this.PopInsertBytes.Click += new System.EventHandler(this.MenInsertBytes_Click);

        // PopSetBytes
        this.PopSetBytes.Name = "PopSetBytes";
        this.PopSetBytes.Size = new System.Drawing.Size(138, 22);
        this.PopSetBytes.Text = "Set bytes";
        this.PopSetBytes.Click += new System.EventHandler(this.MenSetBytes_Click);

        // PopDeleteBytes
        this.PopDeleteBytes.Name = "PopDeleteBytes";
        this.PopDeleteBytes.Size = new System.Drawing.Size(138, 22);
        this.PopDeleteBytes.Text = "Delete bytes";
        this.PopDeleteBytes.Click += new System.EventHandler(this.MenDeleteBytes_Click);

        // PopCut
        this.PopCut.Name = "PopCut";
        this.PopCut.Size = new System.Drawing.Size(138, 22);
        this.PopCut.Text = "Cut";
        this.PopCut.Click += new System.EventHandler(this.MenCut_Click);

        // PopCopy
        this.PopCopy.Name = "PopCopy";
        this.PopCopy.Size = new System.Drawing.Size(138, 22);
        this.PopCopy.Text = "Copy";
        this.PopCopy.Click += new System.EventHandler(this.MenCopy_Click);

        // PopPaste
        this.PopPaste.Name = "PopPaste";
        this.PopPaste.Size = new System.Drawing.Size(138, 22);
        this.PopPaste.Text = "Paste";
        this.PopPaste.Click += new System.EventHandler(this.MenPaste_Click);

        // OpdOpen
        this.OpdOpen.Filter = "(*.*)|*.*";

        // SvdSave
        this.SvdSave.Filter = "(*.*)|*.*";

        // FrmChildMonitor
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.ClientSize = new System.Drawing.Size(680, 326);
        this.Controls.Add(this.LisData);
        this.Controls.Add(this.MenMain);
        this.DoubleBuffered = true;
        this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.MainMenuStrip = this.MenMain;
        this.Name = "FrmChildMonitor";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "FrmMonitor";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMonitor_FormClosing);
        this.ResizeEnd += new System.EventHandler(this.FrmMonitor_ResizeEnd);
        this.Resize += new System.EventHandler(this.FrmMonitor_Resize);
        this.MenMain.ResumeLayout(false);
        this.MenMain.PerformLayout();
        this.PopData.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
}
