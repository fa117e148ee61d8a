using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TextBrowser
{
  /// <summary>
  /// The main window: a menu that opens every tool window and a tab for each opened file, a text
  /// tab (FrmChildText) or a binary tab (FrmChildMonitor).
  /// </summary>
  public class FrmTextBrowser : Form
  {
    private ClassOptions m_tOptions;
    private ClassInit m_tLanguage;
    private MenuStrip m_tMergedMenu;

    private System.ComponentModel.IContainer components = null;
    private MenuStrip MenMain;
    private ToolStripMenuItem MenFile;
    private ToolStripMenuItem MenOpen;
    private ToolStripMenuItem MenOpenBinary;
    private ToolStripMenuItem MenSave;
    private ToolStripMenuItem MenSaveAs;
    private ToolStripMenuItem MenPrint;
    private ToolStripMenuItem MenClose;
    private ToolStripSeparator MenFileLine01;
    private ToolStripMenuItem MenExit;
    private ToolStripMenuItem MenEdit;
    private ToolStripMenuItem MenView;
    private ToolStripMenuItem MenTools;
    private ToolStripMenuItem MenBinaryView;
    private ToolStripMenuItem MenASCII;
    private ToolStripMenuItem MenCompare;
    private ToolStripMenuItem MenSearch;
    private ToolStripMenuItem MenSettings;
    private ToolStripMenuItem MenOptions;
    private ToolStripMenuItem MenLanguage;
    private ToolStripMenuItem MenHelp;
    private ToolStripMenuItem MenInfo;
    private ContextMenuStrip PopLanguage;
    private TabControl TabMain;
    private OpenFileDialog OpdOpen;
    private SaveFileDialog SvdSave;

    /// <summary>
    /// tLanguage is the one language table that every window of the program reads.
    /// </summary>
    public FrmTextBrowser(ClassOptions tOptions, ClassInit tLanguage)
    {
      InitializeComponent();

      m_tOptions = tOptions;
      m_tLanguage = tLanguage;
      m_tOptions.m_tFormColors.AssignColorsToForm(this);
      PerformUpdateFont();
      SetLanguage();
      m_tOptions.m_tWindowPos.SetToForm(this);
    }

    //******************
    // Languages
    //******************
    /// <summary>
    /// Reads the list of languages, ClassOptions.LANGUAGE_FILE beside the exe: LanguageDefault=name,
    /// then LanguageName1=name and LanguageFile1=file, numbered on until a name is missing.
    /// </summary>
    public static ClassInit LoadLanguageList(ClassOptions tOptions)
    {
      ClassInit tList = new ClassInit(false, tOptions.m_sCharsetInternal);

      tList.LoadFromFile(tOptions.m_sHomeBase + ClassOptions.LANGUAGE_FILE, true);
      return tList;
    }

    /// <summary>
    /// Loads the file of the language sLanguageName into tLanguage and stores its name and file in
    /// tOptions. English (ClassOptions.LANGUAGE_INTERNAL) and a language whose file is not listed
    /// or does not load leave tLanguage empty, so the texts built into the code show; then false is
    /// returned, except for English itself.
    /// </summary>
    public static bool LoadLanguage(ClassOptions tOptions, ClassInit tLanguage, string sLanguageName)
    {
      ClassInit tList = LoadLanguageList(tOptions);
      string sFile = "";

      tLanguage.Clear();
      tOptions.m_sLanguageName = ClassOptions.LANGUAGE_INTERNAL;
      tOptions.m_sLanguageFile = "";
      for (int i = 1; tList.EntryGetString(ClassOptions.LANGUAGE_NAME + i.ToString(), "") != ""; i++)
      {
        if (tList.EntryGetString(ClassOptions.LANGUAGE_NAME + i.ToString(), "") == sLanguageName)
        {
          sFile = tOptions.m_sHomeBase + tList.EntryGetString(ClassOptions.LANGUAGE_FILENAME + i.ToString(), "");
          break;
        }
      }
      if (sFile == "" || !tLanguage.LoadFromFile(sFile, true))
      {
        tLanguage.Clear();
        return sLanguageName == ClassOptions.LANGUAGE_INTERNAL;
      }
      tOptions.m_sLanguageName = sLanguageName;
      tOptions.m_sLanguageFile = sFile;
      return true;
    }

    /// <summary>
    /// Switches every window to the language sLanguageName, keeps the choice in the settings and
    /// passes it on to the companion tools.
    /// </summary>
    private void ChangeLanguage(string sLanguageName)
    {
      LoadLanguage(m_tOptions, m_tLanguage, sLanguageName);
      // The choice is stored in TextBrowser.ini from now on, so it survives a restart.
      m_tOptions.m_bNoIniLanguageName = false;
      SetLanguage();
      foreach (TabPage tPage in TabMain.TabPages)
      {
        GetChild(tPage).PerformAction(FrmChildBase.ActionType.UpdateLanguage);
      }
      m_tOptions.SaveIniFile(m_tOptions.m_sIniFile);
      m_tOptions.UpdateAllToolIniFiles(true, false);
    }

    //******************
    // Tabs
    //******************
    /// <summary>
    /// Makes a tab of the type tType, loads sFileName into it and selects it. Returns the child,
    /// or null when the file does not load (then no tab is left). FrmSearch calls it through its
    /// LoadFileDelegate.
    /// </summary>
    public FrmChildBase CreateMDIChild(string sFileName, FrmChildBase.ChildType tType)
    {
      FrmChildBase tChild;
      TabPage tPage = new TabPage();

      if (tType == FrmChildBase.ChildType.Binary)
      {
        tChild = new FrmChildMonitor(m_tOptions.m_tFont, m_tLanguage, m_tOptions, this);
      }
      else
      {
        tChild = new FrmChildText(m_tOptions.m_tFont, m_tLanguage, m_tOptions, this);
      }
      tChild.TopLevel = false;
      tChild.FormBorderStyle = FormBorderStyle.None;
      tChild.Dock = DockStyle.Fill;
      tChild.m_tTabPage = tPage;
      tChild.SetBoolParameter(FrmChildBase.BoolParameter.IsChildWindow, true);
      tPage.Controls.Add(tChild);
      TabMain.TabPages.Add(tPage);
      tChild.Show();
      if (!tChild.LoadContent(sFileName, false))
      {
        RemoveMDIChildTab(tChild);
        tChild.Dispose();
        return null;
      }
      TabMain.SelectedTab = tPage;
      UpdateMenuMerge(tChild);
      return tChild;
    }

    /// <summary>
    /// Removes the tab of tChild. A child without a tab (the binary view as its own window) is
    /// left alone.
    /// </summary>
    public void RemoveMDIChildTab(FrmChildBase tChild)
    {
      if (tChild.m_tTabPage == null)
      {
        return;
      }
      UpdateMenuMerge(null);
      // Mono: when the removed page holds the focus, the TabControl reads its selected page while
      // that page is gone and throws. The focus is moved to the TabControl first.
      TabMain.Focus();
      TabMain.TabPages.Remove(tChild.m_tTabPage);
      tChild.m_tTabPage = null;
      // Mono: the page that takes the removed page's index is selected but left hidden, so it
      // is shown here.
      if (TabMain.SelectedTab != null)
      {
        TabMain.SelectedTab.Show();
      }
      UpdateMenuMerge(GetChild(TabMain.SelectedTab));
    }

    private FrmChildBase GetChild(TabPage tPage)
    {
      if (tPage == null || tPage.Controls.Count == 0)
      {
        return null;
      }
      return tPage.Controls[0] as FrmChildBase;
    }

    /// <summary>
    /// Takes the menus of the last child out of the main menu and puts those of tChild (null:
    /// none) in. The binary view's Edit and View carry MergeAction.Replace and take the places of
    /// the hidden MenEdit and MenView, found by their text.
    /// </summary>
    private void UpdateMenuMerge(FrmChildBase tChild)
    {
      // Mono's RevertMerge throws when nothing is merged, so the merged menu is kept.
      if (m_tMergedMenu != null)
      {
        ToolStripManager.RevertMerge(MenMain, m_tMergedMenu);
        m_tMergedMenu = null;
      }
      if (tChild != null && tChild.MainMenuStrip != null)
      {
        ToolStripManager.Merge(tChild.MainMenuStrip, MenMain);
        m_tMergedMenu = tChild.MainMenuStrip;
      }
    }

    private void TabMain_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateMenuMerge(GetChild(TabMain.SelectedTab));
    }

    //******************
    // Form functions
    //******************
    private void FrmTextBrowser_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Mono does not close the open tool windows first, so they would not save their places.
      foreach (Form tForm in OwnedForms)
      {
        tForm.Close();
      }
      m_tOptions.m_tWindowPos.GetFromForm(this, false);
    }

    //******************
    // Menu items
    //******************
    private void MenOpen_Click(object sender, EventArgs e)
    {
      if (OpdOpen.ShowDialog() == DialogResult.OK)
      {
        CreateMDIChild(OpdOpen.FileName, FrmChildBase.ChildType.Text);
      }
    }

    private void MenOpenBinary_Click(object sender, EventArgs e)
    {
      if (OpdOpen.ShowDialog() == DialogResult.OK)
      {
        CreateMDIChild(OpdOpen.FileName, FrmChildBase.ChildType.Binary);
      }
    }

    private void MenSave_Click(object sender, EventArgs e)
    {
      FrmChildBase tChild = GetChild(TabMain.SelectedTab);

      if (tChild == null)
      {
        return;
      }
      if (!File.Exists(tChild.m_sFileName))
      {
        MenSaveAs_Click(sender, e);
        return;
      }
      tChild.SaveContent(tChild.m_sFileName, false);
    }

    private void MenSaveAs_Click(object sender, EventArgs e)
    {
      FrmChildBase tChild = GetChild(TabMain.SelectedTab);

      if (tChild != null && SvdSave.ShowDialog() == DialogResult.OK)
      {
        tChild.SaveContent(SvdSave.FileName, false);
      }
    }

    private void MenPrint_Click(object sender, EventArgs e)
    {
      FrmChildBase tChild = GetChild(TabMain.SelectedTab);

      if (tChild != null)
      {
        tChild.PerformAction(FrmChildBase.ActionType.Print);
      }
    }

    private void MenClose_Click(object sender, EventArgs e)
    {
      FrmChildBase tChild = GetChild(TabMain.SelectedTab);

      // Closing the child raises its FormClosing, which calls RemoveMDIChildTab.
      if (tChild != null)
      {
        tChild.Close();
      }
    }

    private void MenExit_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void MenBinaryView_Click(object sender, EventArgs e)
    {
      FrmChildMonitor tFrm = new FrmChildMonitor(m_tOptions.m_tFont, m_tLanguage, m_tOptions, this);

      // As a window of its own it keeps its menu; Options and Language are for the tab only.
      tFrm.SetBoolParameter(FrmChildBase.BoolParameter.IsChildWindow, false);
      m_tOptions.m_tMonitorPos.SetToForm(tFrm);
      tFrm.Show(this);
    }

    private void MenASCII_Click(object sender, EventArgs e)
    {
      FrmASCII tFrm = new FrmASCII(m_tOptions.m_tFont, m_tLanguage, m_tOptions);

      m_tOptions.m_tASCIIPos.SetToForm(tFrm);
      tFrm.Show(this);
    }

    private void MenCompare_Click(object sender, EventArgs e)
    {
      FrmCompare tFrm = new FrmCompare(m_tOptions.m_tFont, m_tLanguage, m_tOptions);

      m_tOptions.m_tComparePos.SetToForm(tFrm);
      tFrm.Show(this);
    }

    private void MenSearch_Click(object sender, EventArgs e)
    {
      FrmSearch tFrm = new FrmSearch(m_tOptions.m_tFont, m_tLanguage, ref m_tOptions);

      tFrm.InitDialog(m_tOptions.m_saRecentFolders, m_tOptions.m_sFileExtensions, ref m_tOptions.m_saSearchBuffers);
      tFrm.LoadFileDelegate = new FrmSearch.CreateMDIChild(CreateMDIChild);
      m_tOptions.m_tSearchPos.SetToForm(tFrm);
      tFrm.Show(this);
    }

    /// <summary>
    /// Shows the options dialog; its OK stores the values. Then the settings are saved, a changed
    /// font goes to the companion tools, and every window takes the new settings. The binary tab's
    /// View > Options calls this too.
    /// </summary>
    public void MenOptions_Click(object sender, EventArgs e)
    {
      string sFonts = m_tOptions.m_sFontName + m_tOptions.m_fFontSize + m_tOptions.m_sEditorFontName + m_tOptions.m_fEditorFontSize;
      FrmOptions tFrm = new FrmOptions(m_tOptions.m_tFont, m_tLanguage, m_tOptions);

      if (tFrm.ShowDialog() == DialogResult.OK)
      {
        m_tOptions.SaveIniFile(m_tOptions.m_sIniFile);
        if (sFonts != m_tOptions.m_sFontName + m_tOptions.m_fFontSize + m_tOptions.m_sEditorFontName + m_tOptions.m_fEditorFontSize)
        {
          m_tOptions.UpdateAllToolIniFiles(false, true);
        }
        PerformUpdateFont();
        foreach (TabPage tPage in TabMain.TabPages)
        {
          GetChild(tPage).PerformAction(FrmChildBase.ActionType.UpdateSettingsAll);
        }
      }
    }

    /// <summary>
    /// Lets the user pick a language from a menu at the mouse: English and those of the language
    /// list. The binary tab's View > Language calls this too.
    /// </summary>
    public void MenLanguage_Click(object sender, EventArgs e)
    {
      ClassInit tList = LoadLanguageList(m_tOptions);
      string sName = ClassOptions.LANGUAGE_INTERNAL;
      ToolStripMenuItem tItem;

      PopLanguage.Items.Clear();
      for (int i = 1; sName != ""; i++)
      {
        tItem = new ToolStripMenuItem(sName, null, PopLanguage_Click);
        tItem.Checked = (sName == m_tOptions.m_sLanguageName);
        PopLanguage.Items.Add(tItem);
        sName = tList.EntryGetString(ClassOptions.LANGUAGE_NAME + i.ToString(), "");
      }
      PopLanguage.Show(Cursor.Position);
    }

    private void PopLanguage_Click(object sender, EventArgs e)
    {
      ChangeLanguage(((ToolStripMenuItem)sender).Text);
    }

    private void MenInfo_Click(object sender, EventArgs e)
    {
      FrmInfo tFrm = new FrmInfo(m_tOptions.m_tFont, m_tLanguage, m_tOptions);

      tFrm.ShowDialog(this);
    }

    //******************
    // Intern
    //******************
    private void PerformUpdateFont()
    {
      Font = m_tOptions.m_tFont;
      // Menu strips do not take the font of the form.
      MenMain.Font = m_tOptions.m_tFont;
      PopLanguage.Font = m_tOptions.m_tFont;
    }

    private void SetLanguage()
    {
      Text = ClassOptions.TEXTBROWSER_TITLE;
      MenFile.Text = m_tLanguage.EntryGetString("FrmTextBrowser.MenFile", "File");
      MenOpen.Text = m_tLanguage.EntryGetString("FrmTextBrowser.MenOpen", "Open ...");
      MenOpenBinary.Text = m_tLanguage.EntryGetString("FrmTextBrowser.MenOpenBinary", "Open binary ...");
      MenSave.Text = m_tLanguage.EntryGetString("FrmTextBrowser.MenSave", "Save");
      MenSaveAs.Text = m_tLanguage.EntryGetString("FrmTextBrowser.MenSaveAs", "Save as ...");
      MenPrint.Text = m_tLanguage.EntryGetString("FrmTextBrowser.MenPrint", "Print");
      MenClose.Text = m_tLanguage.EntryGetString("FrmTextBrowser.MenClose", "Close");
      MenExit.Text = m_tLanguage.EntryGetString("FrmTextBrowser.MenExit", "Exit");
      // The merge finds the places of the binary view's Edit and View by their text, so these
      // hidden places take the texts of that view.
      MenEdit.Text = m_tLanguage.EntryGetString("FrmMonitor.MenEdit", "Edit");
      MenView.Text = m_tLanguage.EntryGetString("FrmMonitor.MenView", "View");
      MenTools.Text = m_tLanguage.EntryGetString("FrmTextBrowser.MenTools", "Tools");
      MenBinaryView.Text = m_tLanguage.EntryGetString("FrmTextBrowser.MenBinaryView", "Binary view");
      MenASCII.Text = m_tLanguage.EntryGetString("FrmTextBrowser.MenASCII", "ASCII table");
      MenCompare.Text = m_tLanguage.EntryGetString("FrmTextBrowser.MenCompare", "Compare text");
      MenSearch.Text = m_tLanguage.EntryGetString("FrmTextBrowser.MenSearch", "Find in files");
      MenSettings.Text = m_tLanguage.EntryGetString("FrmTextBrowser.MenSettings", "Options");
      MenOptions.Text = m_tLanguage.EntryGetString("FrmTextBrowser.MenOptions", "Options ...");
      MenLanguage.Text = m_tLanguage.EntryGetString("FrmTextBrowser.MenLanguage", "Language");
      MenHelp.Text = m_tLanguage.EntryGetString("FrmTextBrowser.MenHelp", "Help");
      MenInfo.Text = m_tLanguage.EntryGetString("FrmTextBrowser.MenInfo", "Info");
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.MenMain = new MenuStrip();
      this.MenFile = new ToolStripMenuItem("File", null, null, "MenFile");
      this.MenOpen = new ToolStripMenuItem("Open ...", null, this.MenOpen_Click, "MenOpen");
      this.MenOpenBinary = new ToolStripMenuItem("Open binary ...", null, this.MenOpenBinary_Click, "MenOpenBinary");
      this.MenSave = new ToolStripMenuItem("Save", null, this.MenSave_Click, "MenSave");
      this.MenSaveAs = new ToolStripMenuItem("Save as ...", null, this.MenSaveAs_Click, "MenSaveAs");
      this.MenPrint = new ToolStripMenuItem("Print", null, this.MenPrint_Click, "MenPrint");
      this.MenClose = new ToolStripMenuItem("Close", null, this.MenClose_Click, "MenClose");
      this.MenFileLine01 = new ToolStripSeparator();
      this.MenExit = new ToolStripMenuItem("Exit", null, this.MenExit_Click, "MenExit");
      this.MenEdit = new ToolStripMenuItem("Edit", null, null, "MenEdit");
      this.MenView = new ToolStripMenuItem("View", null, null, "MenView");
      this.MenTools = new ToolStripMenuItem("Tools", null, null, "MenTools");
      this.MenBinaryView = new ToolStripMenuItem("Binary view", null, this.MenBinaryView_Click, "MenBinaryView");
      this.MenASCII = new ToolStripMenuItem("ASCII table", null, this.MenASCII_Click, "MenASCII");
      this.MenCompare = new ToolStripMenuItem("Compare text", null, this.MenCompare_Click, "MenCompare");
      this.MenSearch = new ToolStripMenuItem("Find in files", null, this.MenSearch_Click, "MenSearch");
      this.MenSettings = new ToolStripMenuItem("Options", null, null, "MenSettings");
      this.MenOptions = new ToolStripMenuItem("Options ...", null, this.MenOptions_Click, "MenOptions");
      this.MenLanguage = new ToolStripMenuItem("Language", null, this.MenLanguage_Click, "MenLanguage");
      this.MenHelp = new ToolStripMenuItem("Help", null, null, "MenHelp");
      this.MenInfo = new ToolStripMenuItem("Info", null, this.MenInfo_Click, "MenInfo");
      this.PopLanguage = new ContextMenuStrip(this.components);
      this.TabMain = new TabControl();
      this.OpdOpen = new OpenFileDialog();
      this.SvdSave = new SaveFileDialog();
      this.MenMain.SuspendLayout();
      this.SuspendLayout();

      // MenMain
      this.MenMain.Items.AddRange(new ToolStripItem[] {
      this.MenFile,
      this.MenEdit,
      this.MenView,
      this.MenTools,
      this.MenSettings,
      this.MenHelp});
      this.MenMain.Name = "MenMain";
      this.MenMain.TabIndex = 0;

      // MenFile
      this.MenFile.DropDownItems.AddRange(new ToolStripItem[] {
      this.MenOpen,
      this.MenOpenBinary,
      this.MenSave,
      this.MenSaveAs,
      this.MenPrint,
      this.MenClose,
      this.MenFileLine01,
      this.MenExit});

      // MenEdit and MenView: hidden places for the binary view's menus
      this.MenEdit.Visible = false;
      this.MenView.Visible = false;

      // MenTools
      this.MenTools.DropDownItems.AddRange(new ToolStripItem[] {
      this.MenBinaryView,
      this.MenASCII,
      this.MenCompare,
      this.MenSearch});

      // MenSettings
      this.MenSettings.DropDownItems.AddRange(new ToolStripItem[] {
      this.MenOptions,
      this.MenLanguage});

      // MenHelp
      this.MenHelp.DropDownItems.AddRange(new ToolStripItem[] {
      this.MenInfo});

      // PopLanguage
      this.PopLanguage.Name = "PopLanguage";

      // TabMain
      this.TabMain.Dock = DockStyle.Fill;
      this.TabMain.Name = "TabMain";
      this.TabMain.TabIndex = 1;
      this.TabMain.SelectedIndexChanged += new EventHandler(this.TabMain_SelectedIndexChanged);

      // OpdOpen
      this.OpdOpen.Filter = ClassDirectory.CLASSDIR_FILTER_ALLFILES;

      // SvdSave
      this.SvdSave.Filter = ClassDirectory.CLASSDIR_FILTER_ALLFILES;

      // FrmTextBrowser
      this.AutoScaleDimensions = new SizeF(96F, 96F);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.ClientSize = new Size(640, 480);
      this.Controls.Add(this.TabMain);
      this.Controls.Add(this.MenMain);
      this.MainMenuStrip = this.MenMain;
      this.Name = "FrmTextBrowser";
      this.StartPosition = FormStartPosition.Manual;
      this.Text = "TextBrowser";
      this.FormClosing += new FormClosingEventHandler(this.FrmTextBrowser_FormClosing);
      this.MenMain.ResumeLayout(false);
      this.MenMain.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
