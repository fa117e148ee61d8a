/*
 * Holds the editor's application settings: fixed constants, per-user option fields with defaults,
 * and saving and loading them as key/value entries through ClassInit. The usual order is to
 * construct it, which fixes the screen DPI and default window positions, then call InitHomeFolders
 * to resolve the storage directory, then LoadIniFile, which fills every field and rebuilds the
 * custom highlighter list. SaveIniFile writes the same keys back. Helpers cover charset checks and
 * conversion, encoding detection from a file's first bytes, choosing a highlighter by file
 * extension, starting processes (through mono off Windows), and pushing language and font choices
 * into the ini files of sibling tools. The nested ClassFormPosition stores a window's bounds and
 * clamps them to the visible screen before they are applied.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace TextBrowser
{
  /// <summary>
  /// The static fields are shared constants. The instance fields are the current settings, which
  /// the forms read and write directly before SaveIniFile persists them.
  /// </summary>
  public class ClassOptions
  {
  // GLOBALS

    public static string  LANGUAGE_FILE                  = "TextBrowser_Languages.ini";
    public static string  LANGUAGE_DEFAULT               = "LanguageDefault";
    public static string  LANGUAGE_NAME                  = "LanguageName";
    public static string  LANGUAGE_FILENAME              = "LanguageFile";
    public static string  LANGUAGE_INTERNAL              = "English";
    public static string  LANGUAGE_NOINILANGUAGE         = "NoIniLanguageName";

    /// <summary>
    /// ALTERNATE_PATH and TEXTBROWSER_PATH are the two nested folder levels created under the
    /// user's and the common application data folders, as ALTERNATE_PATH\TEXTBROWSER_PATH\.
    /// </summary>
    public static string  ALTERNATE_PATH                 = "Alternate";
    public static string  TEXTBROWSER_PATH               = "TextBrowser";
    public static string  TEXTBROWSER_FILE               = "TextBrowser.ini";
    public static string  TEXTBROWSER_INFO               = "Installation.ini";
    public static string  TEXTBROWSER_TITLE              = "TextBrowser";
    public static string  TEXTBROWSER_VERSION            = "Version 4.250 (2024-03-01)";
    public static string  TEXTBROWSER_VERSION_CHECK      = "4.250";
    public static string  TEXTBROWSER_VERSION_CHECK_WEBLINK = "http://www.vendor.example/pages/c_textbrowser.php?lang=ENG&progvers=";
    public static string  TEXTBROWSER_LICENSE_FILE       = "TextBrowser_License.txt";
    public static string  TEXTBROWSER_README_FILE        = "TextBrowser_Readme.txt";
    /// <summary>
    /// Name of the optional storage file placed next to the executable. InitHomeFolders reads
    /// TEXTBROWSER_STORAGE_EXEPATH and TEXTBROWSER_STORAGE_VAL from it.
    /// </summary>
    public static string  TEXTBROWSER_STORAGE            = "SavePath.ini";
    public static string  TEXTBROWSER_STORAGE_VAL        = "ApplicationStorage";
    public static string  TEXTBROWSER_STORAGE_EXEPATH    = "UseExeFilePath";
    /// <summary>
    /// Key names written into the installation info file by CreateInfoFile.
    /// TEXTBROWSER_INFO_VERSION is also read back to decide whether the file needs rewriting.
    /// </summary>
    public static string  TEXTBROWSER_INFO_INSTALLDIR    = "InstallationDirectory";
    public static string  TEXTBROWSER_INFO_LANGUAGEFILE  = "LanguageFile";
    public static string  TEXTBROWSER_INFO_VERSION       = "Version";
    public static string  TEXTBROWSER_INFO_INSTALLDATE   = "InstallDate";
    public static string  TEXTBROWSER_INFO_INIFILE       = "IniFile";
    public static string  TEXTBROWSER_INFO_DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
    public static string  TEXTBROWSER_CHARSET_DEF        = "utf-8";
    /// <summary>
    /// Display text that stands for an empty charset, meaning the system default. CheckCharset and
    /// GetCharsetEncodingName treat this text and "" as the same case.
    /// </summary>
    public static string  TEXTBROWSER_CHARSET_SYSTEMDEF  = "System default";
    public static string  TEXTBROWSER_LINEFEED           = "\r\n";
    public static string  TEXTBROWSER_EDITORFONT_DEF     = "Courier new";
    public static string  TEXTBROWSER_DATETIME_FORMAT    = "yyyy-MM-dd HH:mm:ss";
    /// <summary>
    /// Format pieces inside DateTime.ToString, so a backup suffix built with this format has the
    /// shape _yyyyMMdd-HHmmss.
    /// </summary>
    public static string  TEXTBROWSER_DATETIME_BACKUP    = "_yyyyMMdd-HHmmss";
    public static string  TEXTBROWSER_EXTENSIONS_DEF     = "*";
    public static string  TEXTBROWSER_EXTENSIONS_CRYPTED = "*.tbcrpt";
    public static string  TEXTBROWSER_CRYPTED_MARK_BLOWFISH = "<T3xTBr0Ws3rF1l33nC1pH3r3d_Bl0Wf1sH>";
    public static string  TEXTBROWSER_MONITOR_EOF        = "EOF";
    /// <summary>
    /// Default semicolon-separated extension patterns for each built-in highlighter. LoadIniFile
    /// uses them when the matching HighlighterTypes key is absent.
    /// </summary>
    public static string  TEXTBROWSER_TYPES_CSHARP       = "*.cs";
    public static string  TEXTBROWSER_TYPES_VB           = "*.vbs;*.bas";
    public static string  TEXTBROWSER_TYPES_HTML         = "*.htm;*.html";
    public static string  TEXTBROWSER_TYPES_XML          = "*.xml;*.xsd;*.xsl;*.xslt;*.dtd";
    public static string  TEXTBROWSER_TYPES_SQL          = "*.sql";
    public static string  TEXTBROWSER_TYPES_PHP          = "*.php;*.php3;*.phtml;*.inc";
    public static string  TEXTBROWSER_TYPES_JS           = "*.js";
    public static string  TEXTBROWSER_TYPES_LUA          = "*.lua";
    public static string  TEXTBROWSER_TYPES_SIMPLE       = "*.txt";
    public static string  TEXTBROWSER_TYPE_STYLE         = ".tbsyn";
    public static string  TEXTBROWSER_TYPE_STYLELIST     = ".tbsynl";

    /// <summary>
    /// Each sibling tool has an executable and an ini name, plus a subfolder (with a trailing
    /// separator) that holds its ini when default storage is in use. UpdateAllToolIniFiles joins
    /// these pieces.
    /// </summary>
    public static string  CALCULATOR_EXE                 = "Calculator.exe";
    public static string  CALCULATOR_INI                 = "Calculator.ini";
    public static string  CALCULATOR_PATH                = "Calculator" + Path.DirectorySeparatorChar;
    public static string  MEMO_EXE                       = "Memo.exe";
    public static string  MEMO_INI                       = "Memo.ini";
    public static string  MEMO_PATH                      = "Memo" + Path.DirectorySeparatorChar;
    public static string  MATHSOLVER_EXE                 = "MathSolver.exe";
    public static string  MATHSOLVER_INI                 = "MathSolver.ini";
    public static string  MATHSOLVER_PATH                = "MathSolver" + Path.DirectorySeparatorChar;

    /// <summary>
    /// Size of each recent-files, recent-folders and search-buffer array. The save and load loops
    /// write and read exactly this many RecentFileN and RecentFolderN keys, N = 0..19.
    /// </summary>
    public static int     TEXTBROWSER_MAX_RECENT         = 20;
    /// <summary>
    /// Reference DPI that the pixel sizes below are designed for. CalcDPIValue scales them up only
    /// when the screen DPI is higher.
    /// </summary>
    public static int     TEXTBROWSER_DEF_DPI            = 96;
    public static int     TEXTBROWSER_FILEPANEL_HEIGHT   = 110;
    public static int     TEXTBROWSER_WINDOW_DEFWIDTH    = 640;
    public static int     TEXTBROWSER_WINDOW_DEFHEIGHT   = 480;
    public static int     TEXTBROWSER_ASCII_DEFWIDTH     = 390;
    public static int     TEXTBROWSER_ASCII_DEFHEIGHT    = 400;
    public static int     TEXTBROWSER_SEARCH_DEFWIDTH    = 650;
    public static int     TEXTBROWSER_SEARCH_DEFHEIGHT   = 420;
    /// <summary>
    /// Column indices of the file list, each one more than the previous, so NAME..PATH are 0..4 and
    /// TEXTBROWSER_COL_COUNT is 5.
    /// </summary>
    public static int     TEXTBROWSER_COL_NAME           = 0;
    public static int     TEXTBROWSER_COL_TYPE           = TEXTBROWSER_COL_NAME + 1;
    public static int     TEXTBROWSER_COL_SIZE           = TEXTBROWSER_COL_TYPE + 1;
    public static int     TEXTBROWSER_COL_DATE           = TEXTBROWSER_COL_SIZE + 1;
    public static int     TEXTBROWSER_COL_PATH           = TEXTBROWSER_COL_DATE + 1;
    public static int     TEXTBROWSER_COL_COUNT          = TEXTBROWSER_COL_PATH + 1;
    /// <summary>
    /// Column indices of the compare list (0 and 1) and of the search result list (0..2, count 3),
    /// built the same chained way.
    /// </summary>
    public static int     TEXTBROWSER_COMPARECOL_LINE    = 0;
    public static int     TEXTBROWSER_COMPARECOL_DIFFERENCE = TEXTBROWSER_COMPARECOL_LINE + 1;
    /// <summary>
    /// Reload check interval. LoadIniFile falls back to this value when the ReloadInterval key is
    /// absent.
    /// </summary>
    public static int     TEXTBROWSER_RELOAD_INTERVAL    = 10000;
    public static int     TEXTBROWSER_SEARCHCOL_NAME     = 0;
    public static int     TEXTBROWSER_SEARCHCOL_PATH     = TEXTBROWSER_SEARCHCOL_NAME + 1;
    public static int     TEXTBROWSER_SEARCHCOL_TEXT     = TEXTBROWSER_SEARCHCOL_PATH + 1;
    public static int     TEXTBROWSER_SEARCHCOL_COUNT    = TEXTBROWSER_SEARCHCOL_TEXT + 1;
    public static int     TEXTBROWSER_FILESORTORDER_DEF  = 0;
    public static int     TEXTBROWSER_MONITOR_COLUMNS    = 16;
    public static int     TEXTBROWSER_COMPARESTRING_LENGTH = 128;
    public static int     TEXTBROWSER_SHRED_ITERATIONS   = ClassDirectory.CLASSDIR_SHREDITERATIONS_DEF;
    public static int     TEXTBROWSER_IMAGEINDEX_FILE    = 1;
    public static int     TEXTBROWSER_IMAGEINDEX_FOLDER  = 0;
    /// <summary>
    /// Upper bound on the number of custom highlighters. InitCustomHighlighterFields replaces any
    /// count outside 1..10 with TEXTBROWSER_CUSTOMSTYLE_DEF.
    /// </summary>
    public static int     TEXTBROWSER_CUSTOMSTYLE_MAXCOUNT = 10;
    public static int     TEXTBROWSER_CUSTOMSTYLE_DEF    = 5; // Always 5 initial tabs - first the Ini tab and then the other tabs
    public static int     TEXTBROWSER_GENERATORLENGTH_DEF = 8;

    /// <summary>
    /// The constructor stores this color as the "ActiveLine" custom form color, so it also ends up
    /// in the default color set.
    /// </summary>
    public static Color   TEXTBROWSER_ACTIVELINE_COLOR       = Color.Gold;
    public static Color   TEXTBROWSER_ACTIVELINE_COLOR_DARK  = Color.LightYellow;


  // CLASS METHODS AND FIELDS

    public string[]       m_saArgs;
    public string         m_sPathSeparator;
    /// <summary>
    /// An empty charset string means the system default encoding, as resolved by
    /// GetCharsetEncodingName.
    /// </summary>
    public string         m_sCharset;            // Charset of app encoding
    public string         m_sCharsetInternal;    // Charset of internal ini-file
    public string         m_sFileName;
    /// <summary>
    /// Directory of the executable with a trailing separator. It is set by InitHomeFolders and is
    /// where sibling tool executables are looked for.
    /// </summary>
    public string         m_sHomeBase;
    /// <summary>
    /// Directory holding the settings, with a trailing separator. In default storage it is one
    /// level below m_sAppDirRoot. In user-defined storage, or after a failed folder creation, the
    /// two are equal.
    /// </summary>
    public string         m_sAppDir;
    public string         m_sAppDirRoot;
    public string         m_sLanguageName;
    public string         m_sLanguageFile;
    public string         m_sLanguagesFile;
    public string         m_sLicenseFile;
    public string         m_sReadMeFile;
    public string         m_sIniFile;
    public string         m_sCSVSeparator;
    public string         m_sFontName;
    public string         m_sEditorFontName;
    public string         m_sFileExtensions;
    public string         m_sEditorDateTimeFormat;
    public string         m_sHighlightTypesCSharp;
    public string         m_sHighlightTypesVB;
    public string         m_sHighlightTypesHTML;
    public string         m_sHighlightTypesXML;
    public string         m_sHighlightTypesSQL;
    public string         m_sHighlightTypesPHP;
    public string         m_sHighlightTypesJS;
    public string         m_sHighlightTypesLua;
    public string         m_sHighlightTypesSimple;
    public string         m_sExtensionsCrypted;
    public string         m_sGeneratorUppercase;
    public string         m_sGeneratorLowercase;
    public string         m_sGeneratorNumbers;
    public string         m_sGeneratorSpecial;
    /// <summary>
    /// Horizontal screen DPI read once in the constructor. CalcDPIValue scales by it.
    /// </summary>
    public int            m_iDPIValue;
    public int            m_iFilePanelHeight;
    public int            m_iFilePanelWidth;
    /// <summary>
    /// Dock code for the file panel. Both the constructor and LoadIniFile use 2 as the default.
    /// </summary>
    public int            m_iFilePanelDock;
    public int            m_iReloadInterval;
    public int            m_iCharsetSaving;
    public int            m_iMonitorColumns;
    public int            m_iFileSortOrder;
    public int            m_iShredIterations;
    public int            m_iGeneratorLength;
    public bool           m_bUserDefStorage;
    public bool           m_bUseFontSettings;
    public bool           m_bUseBuildInFont;
    public bool           m_bNoIniLanguageName;
    public bool           m_bDeactivateRecent;
    public bool           m_bDeactivateRecentFolder;
    public bool           m_bShowButtons;
    public bool           m_bShowFilePanel;
    public bool           m_bScrollToLast;
    public bool           m_bMultipleWindows;
    public bool           m_bOneInstance;
    public bool           m_bShowTabFolders;
    public bool           m_bReloadChanges;
    public bool           m_bShowLoadingTime;
    public bool           m_bReloadAuto;
    public bool           m_bConfirmChanges;
    public bool           m_bSynchronizeFolder;
    public bool           m_bAlwaysOnTop;
    public bool           m_bOpenRecentFolder;
    public bool           m_bEditorAdvanced;
    public bool           m_bEditorWordWrap;
    public bool           m_bEditorLastLine;
    public bool           m_bEditorShowLineNumbers;
    public bool           m_bEditorHighlightActiveLine;
    public bool           m_bEditorSpecialCharacters;
    public bool           m_bHighlightDetect;
    public bool           m_bMonitorHexadecimal;
    public bool           m_bCharsetLoadingAutoDetect;
    public bool           m_bCharsetWriteUTF8Bom;
    public bool           m_bEnableEncryptedFiles;
    public bool           m_bFileSortOrderRemember;
    public bool           m_bGeneratorUppercase;
    public bool           m_bGeneratorLowercase;
    public bool           m_bGeneratorNumbers;
    public bool           m_bGeneratorSpecial;
    public float          m_fFontSize;
    public float          m_fEditorFontSize;
    /// <summary>
    /// m_tFont must be assigned elsewhere before UpdateFontInIniFile runs, because that method
    /// reads its Name and Size and the constructor never sets it.
    /// </summary>
    public Font           m_tFont;
    public Font           m_tEditorFont;
    public ClassFormPosition m_tWindowPos;
    public ClassFormPosition m_tEditorPos;
    /// <summary>
    /// The *Def positions are the centered defaults computed in the constructor. LoadIniFile passes
    /// them as fallbacks for the matching stored positions.
    /// </summary>
    public ClassFormPosition m_tWindowPosDef;
    public ClassFormPosition m_tASCIIPos;
    public ClassFormPosition m_tASCIIPosDef;
    public ClassFormPosition m_tSearchPos;
    public ClassFormPosition m_tSearchPosDef;
    public ClassFormPosition m_tMonitorPos;
    public ClassFormPosition m_tComparePos;
    /// <summary>
    /// Fixed-length arrays. Slots not found in the ini are loaded as "", never null.
    /// </summary>
    public string[]       m_saRecentFiles   = new string[TEXTBROWSER_MAX_RECENT];
    public string[]       m_saRecentFolders = new string[TEXTBROWSER_MAX_RECENT];
    public string[]       m_saFindBuffers   = new string[TEXTBROWSER_MAX_RECENT];
    public string[]       m_saReplaceBuffers= new string[TEXTBROWSER_MAX_RECENT];
    public string[]       m_saSearchBuffers = new string[TEXTBROWSER_MAX_RECENT];
    /// <summary>
    /// Created by InitCustomHighlighterFields during LoadIniFile. SaveIniFile and
    /// GetHighlighterFromFileName read its Count, so LoadIniFile has to run before either of them.
    /// </summary>
    public List<ClassCustomSyntax>
                          m_tlCustomSyntax;
    public ClassCustomHighlighterColors
                          m_tCustomHighlighterColors;
    public ClassFormColors m_tFormColors;
    /// <summary>
    /// Snapshot of m_tFormColors taken at construction. LoadFromClassInit receives it as the source
    /// of defaults for colors missing from the ini.
    /// </summary>
    public ClassFormColors m_tFormColorsDef;

    /// <summary>
    /// The numeric values line up with the index that GetHighlighterFromFileName computes: nine
    /// built-in types at 1..9, then Custom1..Custom10 at 10..19 for custom list entries 0..9.
    /// </summary>
    public enum Highlighter { None, CShparp, VB, HTML, XML, SQL, PHP, JS, Lua, Simple, Custom1, Custom2, Custom3, Custom4, Custom5, Custom6, Custom7, Custom8, Custom9, Custom10 };

    /// <summary>
    /// Sets every field to its built-in default so the object is usable before any ini file is
    /// read. Default window sizes are DPI-scaled and centered on the primary screen. For example,
    /// at 144 DPI the main window is 640*144/96 = 960 wide and, on a 1920-wide screen, starts at
    /// Left (1920-960)/2 = 480.
    /// </summary>
    public ClassOptions()
    {
      m_sPathSeparator = Path.DirectorySeparatorChar.ToString();
      m_sCharset = TEXTBROWSER_CHARSET_DEF;
      m_sCharsetInternal = TEXTBROWSER_CHARSET_DEF;
      m_sFileName = "";
      m_sHomeBase = "";
      m_sAppDir = "";
      m_sAppDirRoot = "";
      m_sLanguageName = "";
      m_sLanguageFile = "";
      m_sLanguagesFile = "";
      m_sLicenseFile = "";
      m_sReadMeFile = "";
      m_sIniFile = "";
      m_sCSVSeparator = ClassTable.TAB_CSVSEPARATOR;
      m_sFileExtensions = "";
      m_sHighlightTypesCSharp = "";
      m_sHighlightTypesVB = "";
      m_sHighlightTypesHTML = "";
      m_sHighlightTypesXML = "";
      m_sHighlightTypesSQL = "";
      m_sHighlightTypesPHP = "";
      m_sHighlightTypesJS = "";
      m_sHighlightTypesLua = "";
      m_sHighlightTypesSimple = "";
      m_sExtensionsCrypted = TEXTBROWSER_EXTENSIONS_CRYPTED;
      m_sFontName = SystemFonts.MenuFont.Name;
      m_sEditorFontName = TEXTBROWSER_EDITORFONT_DEF;
      m_sEditorDateTimeFormat = "";
      m_bUserDefStorage = false;
      // This must come before the CalcDPIValue calls further down, because CalcDPIValue reads
      // m_iDPIValue.
      m_iDPIValue = GetDPIValue();
      m_iReloadInterval = TEXTBROWSER_RELOAD_INTERVAL;
      m_iCharsetSaving = 0;
      m_iMonitorColumns = TEXTBROWSER_MONITOR_COLUMNS;
      m_iShredIterations = TEXTBROWSER_SHRED_ITERATIONS;
      m_iFilePanelDock = 2;
      m_fFontSize = SystemFonts.MenuFont.Size;
      // The editor font defaults to two points larger than the menu font.
      m_fEditorFontSize = m_fFontSize + 2f;
      m_bNoIniLanguageName = false;
      m_bUseBuildInFont = false;
      m_bUseFontSettings = false;
      m_bDeactivateRecent = false;
      m_bDeactivateRecentFolder = false;
      m_bShowButtons = true;
      m_bShowFilePanel = true;
      m_bScrollToLast = true;
      m_bMultipleWindows = true;
      m_bOneInstance = false;
      m_bShowTabFolders = true;
      m_bReloadChanges = true;
      m_bReloadAuto = false;
      m_bShowLoadingTime = true;
      m_bConfirmChanges = true;
      m_bSynchronizeFolder = false;
      m_bAlwaysOnTop = false;
      m_bOpenRecentFolder = false;
      m_bEditorAdvanced = true;
      m_bEditorWordWrap = false;
      m_bEditorLastLine = false;
      m_bEditorShowLineNumbers = true;
      m_bEditorHighlightActiveLine = false;
      m_bEditorSpecialCharacters = false;
      m_bHighlightDetect = true;
      m_bMonitorHexadecimal = true;
      m_bCharsetLoadingAutoDetect = true;
      m_bCharsetWriteUTF8Bom = false;
      m_bEnableEncryptedFiles = true;
      m_bGeneratorUppercase = true;
      m_bGeneratorLowercase = true;
      m_bGeneratorNumbers = true;
      m_bGeneratorSpecial = true;
      m_tWindowPosDef = new ClassFormPosition((Screen.PrimaryScreen.Bounds.Width - CalcDPIValue(TEXTBROWSER_WINDOW_DEFWIDTH)) / 2, (Screen.PrimaryScreen.Bounds.Height - CalcDPIValue(TEXTBROWSER_WINDOW_DEFHEIGHT)) / 2, CalcDPIValue(TEXTBROWSER_WINDOW_DEFWIDTH), CalcDPIValue(TEXTBROWSER_WINDOW_DEFHEIGHT), false);
      // The live positions get their own objects copied from the defaults, so moving a window
      // never changes the *Def values that later loads fall back to.
      m_tWindowPos = new ClassFormPosition(m_tWindowPosDef.Left, m_tWindowPosDef.Top, m_tWindowPosDef.Width, m_tWindowPosDef.Height, false);
      m_tMonitorPos = new ClassFormPosition(m_tWindowPosDef.Left, m_tWindowPosDef.Top, m_tWindowPosDef.Width, m_tWindowPosDef.Height, false);
      m_tComparePos = new ClassFormPosition(m_tWindowPosDef.Left, m_tWindowPosDef.Top, m_tWindowPosDef.Width, m_tWindowPosDef.Height, false);
      m_tEditorPos = new ClassFormPosition(m_tWindowPosDef.Left, m_tWindowPosDef.Top, m_tWindowPosDef.Width, m_tWindowPosDef.Height, false);
      m_tASCIIPosDef = new ClassFormPosition((Screen.PrimaryScreen.Bounds.Width - CalcDPIValue(TEXTBROWSER_ASCII_DEFWIDTH)) / 2, (Screen.PrimaryScreen.Bounds.Height - CalcDPIValue(TEXTBROWSER_ASCII_DEFHEIGHT)) / 2, CalcDPIValue(TEXTBROWSER_ASCII_DEFWIDTH), CalcDPIValue(TEXTBROWSER_ASCII_DEFHEIGHT), false);
      m_tASCIIPos = new ClassFormPosition(m_tASCIIPosDef.Left, m_tASCIIPosDef.Top, m_tASCIIPosDef.Width, m_tASCIIPosDef.Height, false);
      m_tSearchPosDef = new ClassFormPosition((Screen.PrimaryScreen.Bounds.Width - CalcDPIValue(TEXTBROWSER_SEARCH_DEFWIDTH)) / 2, (Screen.PrimaryScreen.Bounds.Height - CalcDPIValue(TEXTBROWSER_SEARCH_DEFHEIGHT)) / 2, CalcDPIValue(TEXTBROWSER_SEARCH_DEFWIDTH), CalcDPIValue(TEXTBROWSER_SEARCH_DEFHEIGHT), false);
      m_tSearchPos = new ClassFormPosition(m_tSearchPosDef.Left, m_tSearchPosDef.Top, m_tSearchPosDef.Width, m_tSearchPosDef.Height, false);
      m_tCustomHighlighterColors = new ClassCustomHighlighterColors();
      m_tFormColors = new ClassFormColors();
      // ActiveLine is set before the copy below, so the default color set also contains it.
      m_tFormColors.SetCustomColor("ActiveLine", TEXTBROWSER_ACTIVELINE_COLOR);
      m_tFormColorsDef = new ClassFormColors();
      // Copies the just-configured colors into m_tFormColorsDef, which LoadIniFile later uses as
      // defaults.
      m_tFormColors.CopyTo(ref m_tFormColorsDef);
    }

    /// <summary>
    /// Collects every setting into a fresh ClassInit and then writes the file in one step. If an
    /// exception occurs while building the entries, it returns false without writing anything.
    /// Otherwise the result of SaveToFile is returned.
    /// </summary>
    public bool SaveIniFile(string sFileName)
    {
      ClassInit tInit = new ClassInit(true, m_sCharsetInternal);

      try
      {
        tInit.EntryAddBool("ShowFilePanel", m_bShowFilePanel);
        tInit.EntryAddInt("FilePanelHeight", m_iFilePanelHeight);
        tInit.EntryAddInt("FilePanelWidth", m_iFilePanelWidth);
        tInit.EntryAddInt("FilePanelDock", m_iFilePanelDock);
        tInit.EntryAddBool("ShowTabFolders", m_bShowTabFolders);
        tInit.EntryAddBool("MultipleWindows", m_bMultipleWindows);
        tInit.EntryAddBool("OneInstance", m_bOneInstance);
        tInit.EntryAddBool("AlwaysOnTop", m_bAlwaysOnTop);
        tInit.EntryAddBool("ShowButtons", m_bShowButtons);
        tInit.EntryAddString("CSVSeparator", m_sCSVSeparator);
        m_tFormColors.SaveToClassInit(ref tInit);
        tInit.EntryAddString("FileExtensions", m_sFileExtensions);
        tInit.EntryAddBool("FileSortOrderRemember", m_bFileSortOrderRemember);
        tInit.EntryAddInt("FileSortOrder", m_iFileSortOrder);
        tInit.EntryAddBool("ScrollToLast", m_bScrollToLast);
        tInit.EntryAddBool("SynchronizeFolder", m_bSynchronizeFolder);
        tInit.EntryAddBool("OpenRecentFolder", m_bOpenRecentFolder);
        tInit.EntryAddInt("ShredIterations", m_iShredIterations);
        tInit.EntryAddBool("ReloadChanges", m_bReloadChanges);
        tInit.EntryAddInt("ReloadInterval", m_iReloadInterval);
        tInit.EntryAddBool("ReloadAuto", m_bReloadAuto);
        tInit.EntryAddBool("ShowLoadingTime", m_bShowLoadingTime);
        tInit.EntryAddBool("ConfirmChanges", m_bConfirmChanges);
        tInit.EntryAddBool("EditorWordWrap", m_bEditorWordWrap);
        tInit.EntryAddBool("EditorLastLine", m_bEditorLastLine);
        tInit.EntryAddString("EditorDateTimeFormat", m_sEditorDateTimeFormat);
        tInit.EntryAddBool("EditorAdvanced", m_bEditorAdvanced);
        tInit.EntryAddBool("EditorShowLineNumbers", m_bEditorShowLineNumbers);
        tInit.EntryAddBool("EditorHighlightActiveLine", m_bEditorHighlightActiveLine);
        tInit.EntryAddBool("EditorSpecialCharacters", m_bEditorSpecialCharacters);
        tInit.EntryAddInt("MonitorColumns", m_iMonitorColumns);
        tInit.EntryAddBool("MonitorHexadecimal", m_bMonitorHexadecimal);
        tInit.EntryAddBool("HighlighterDetect", m_bHighlightDetect);
        tInit.EntryAddString("HighlighterTypesCSharp", m_sHighlightTypesCSharp);
        tInit.EntryAddString("HighlighterTypesVB", m_sHighlightTypesVB);
        tInit.EntryAddString("HighlighterTypesHTML", m_sHighlightTypesHTML);
        tInit.EntryAddString("HighlighterTypesXML", m_sHighlightTypesXML);
        tInit.EntryAddString("HighlighterTypesSQL", m_sHighlightTypesSQL);
        tInit.EntryAddString("HighlighterTypesPHP", m_sHighlightTypesPHP);
        tInit.EntryAddString("HighlighterTypesJS", m_sHighlightTypesJS);
        tInit.EntryAddString("HighlighterTypesLua", m_sHighlightTypesLua);
        tInit.EntryAddString("HighlighterTypesSimple", m_sHighlightTypesSimple);
        tInit.EntryAddBool("EnableEncryptedFiles", m_bEnableEncryptedFiles);
        tInit.EntryAddString("ExtensionsCrypted", m_sExtensionsCrypted);
        m_tCustomHighlighterColors.SaveToClassInit(ref tInit);
        // The count is written before the entries so that LoadIniFile knows how many prefixed
        // custom highlighter blocks to read back. Each block is keyed with the default prefix plus
        // its list index.
        tInit.EntryAddInt("CustomHighlighterCount", m_tlCustomSyntax.Count);
        for (int iCust = 0; iCust < m_tlCustomSyntax.Count; iCust++)
        {
          m_tlCustomSyntax[iCust].SaveToClassInit(ref tInit, ClassCustomSyntax.CUSTSYN_PREFIX_DEF + iCust.ToString());
        }
        tInit.EntryAddInt("GeneratorLength", m_iGeneratorLength);
        tInit.EntryAddBool("GeneratorUppercase", m_bGeneratorUppercase);
        tInit.EntryAddString("GeneratorUppercaseValues", m_sGeneratorUppercase);
        tInit.EntryAddBool("GeneratorLowercase", m_bGeneratorLowercase);
        tInit.EntryAddString("GeneratorLowercaseValues", m_sGeneratorLowercase);
        tInit.EntryAddBool("GeneratorNumbers", m_bGeneratorNumbers);
        tInit.EntryAddString("GeneratorNumbersValues", m_sGeneratorNumbers);
        tInit.EntryAddBool("GeneratorSpecial", m_bGeneratorSpecial);
        tInit.EntryAddString("GeneratorSpecialValues", m_sGeneratorSpecial);
        tInit.EntryAddBool("NoIniLanguageName", m_bNoIniLanguageName);
        // When the language is not to be stored, an empty LanguageName is written rather than the
        // key being omitted.
        if (m_bNoIniLanguageName)
        {
          tInit.EntryAddString("LanguageName", "");
        }
        else
        {
          tInit.EntryAddString("LanguageName", m_sLanguageName);
        }
        m_tWindowPos.SaveToClassInit("WinPos", ref tInit);
        m_tEditorPos.SaveToClassInit("EditorPos", ref tInit);
        m_tASCIIPos.SaveToClassInit("ASCIIPos", ref tInit);
        m_tSearchPos.SaveToClassInit("SearchPos", ref tInit);
        m_tMonitorPos.SaveToClassInit("MonitorPos", ref tInit);
        m_tComparePos.SaveToClassInit("ComparePos", ref tInit);
        tInit.EntryAddBool("DeactivateRecent", m_bDeactivateRecent);
        // All slots are written, including empty ones, so a shorter list on disk overwrites older
        // entries at higher indices.
        for (int iRec = 0; iRec < TEXTBROWSER_MAX_RECENT; iRec++)
        {
          tInit.EntryAddString("RecentFile" + iRec.ToString(), m_saRecentFiles[iRec]);
        }
        tInit.EntryAddBool("DeactivateRecentFolder", m_bDeactivateRecentFolder);
        for (int iRec = 0; iRec < TEXTBROWSER_MAX_RECENT; iRec++)
        {
          tInit.EntryAddString("RecentFolder" + iRec.ToString(), m_saRecentFolders[iRec]);
        }
        tInit.EntryAddString("FontName", m_sFontName);
        tInit.EntryAddFloat("FontSize", m_fFontSize);
        tInit.EntryAddString("EditorFontName", m_sEditorFontName);
        tInit.EntryAddFloat("EditorFontSize", m_fEditorFontSize);
        tInit.EntryAddBool("UseFontSettings", m_bUseFontSettings);
        tInit.EntryAddBool("UseBuildInFont", m_bUseBuildInFont);
        tInit.EntryAddString("Charset", m_sCharset);
        tInit.EntryAddString("CharsetInternal", m_sCharsetInternal);
        tInit.EntryAddBool("CharsetLoadingAutoDetect", m_bCharsetLoadingAutoDetect);
        tInit.EntryAddInt("CharsetSaving", m_iCharsetSaving);
        tInit.EntryAddBool("CharsetWriteUTF8Bom", m_bCharsetWriteUTF8Bom);
        tInit.EntryAddString("FolderHomeBase", m_sHomeBase);
        tInit.EntryAddString("FolderAppDir", m_sAppDir);
      }
      catch (Exception)
      {
        return false;
      }

      return tInit.SaveToFile(sFileName, false);
    }

    /// <summary>
    /// Reads the file and then assigns every field from it, using the given default for each key
    /// that is missing. Fields are filled even when the file cannot be read, so a first start gets
    /// complete defaults. The return value is the load result (false on a missing file), or false
    /// if an exception interrupts assignment, which can leave later fields unchanged.
    /// </summary>
    public bool LoadIniFile(string sFileName)
    {
      int iCustomCount = 0;
      bool bLoaded = false;
      ClassInit tInit = new ClassInit(true, m_sCharsetInternal);

      // The outcome is kept for the return value only. Parsing continues either way.
      bLoaded = tInit.LoadFromFile(sFileName, true);

      try
      {
        m_bShowFilePanel = tInit.EntryGetBool("ShowFilePanel", true);
        m_iFilePanelHeight = tInit.EntryGetInt("FilePanelHeight", CalcDPIValue(TEXTBROWSER_FILEPANEL_HEIGHT));
        // Panel width falls back to the DPI-scaled panel height value, because no separate width
        // constant exists.
        m_iFilePanelWidth = tInit.EntryGetInt("FilePanelWidth", CalcDPIValue(TEXTBROWSER_FILEPANEL_HEIGHT));
        m_iFilePanelDock = tInit.EntryGetInt("FilePanelDock", 2);
        m_bShowTabFolders = tInit.EntryGetBool("ShowTabFolders", true);
        m_bMultipleWindows = tInit.EntryGetBool("MultipleWindows", true);
        m_bOneInstance = tInit.EntryGetBool("OneInstance", false);
        m_bAlwaysOnTop = tInit.EntryGetBool("AlwaysOnTop", false);
        m_bShowButtons = tInit.EntryGetBool("ShowButtons", true);
        m_sCSVSeparator = tInit.EntryGetString("CSVSeparator", ClassTable.TAB_CSVSEPARATOR);
        m_tFormColors.LoadFromClassInit(tInit, m_tFormColorsDef);
        m_sFileExtensions = tInit.EntryGetString("FileExtensions", TEXTBROWSER_EXTENSIONS_DEF);
        m_bFileSortOrderRemember = tInit.EntryGetBool("FileSortOrderRemember", false);
        m_iFileSortOrder = tInit.EntryGetInt("FileSortOrder", TEXTBROWSER_FILESORTORDER_DEF);
        m_bScrollToLast = tInit.EntryGetBool("ScrollToLast", true);
        m_bSynchronizeFolder = tInit.EntryGetBool("SynchronizeFolder", false);
        m_bOpenRecentFolder = tInit.EntryGetBool("OpenRecentFolder", false);
        m_iShredIterations = tInit.EntryGetInt("ShredIterations", TEXTBROWSER_SHRED_ITERATIONS);
        m_bReloadChanges = tInit.EntryGetBool("ReloadChanges", true);
        m_iReloadInterval = tInit.EntryGetInt("ReloadInterval", TEXTBROWSER_RELOAD_INTERVAL);
        m_bReloadAuto = tInit.EntryGetBool("ReloadAuto", false);
        m_bShowLoadingTime = tInit.EntryGetBool("ShowLoadingTime", true);
        m_bConfirmChanges = tInit.EntryGetBool("ConfirmChanges", true);
        m_bEditorWordWrap = tInit.EntryGetBool("EditorWordWrap", false);
        m_bEditorLastLine = tInit.EntryGetBool("EditorLastLine", false);
        m_bEditorAdvanced = tInit.EntryGetBool("EditorAdvanced", true);
        m_bEditorShowLineNumbers = tInit.EntryGetBool("EditorShowLineNumbers", true);
        m_bEditorHighlightActiveLine = tInit.EntryGetBool("EditorHighlightActiveLine", false);
        m_bEditorSpecialCharacters = tInit.EntryGetBool("EditorSpecialCharacters", false);
        m_sEditorDateTimeFormat = tInit.EntryGetString("EditorDateTimeFormat", TEXTBROWSER_DATETIME_FORMAT);
        m_iMonitorColumns = tInit.EntryGetInt("MonitorColumns", TEXTBROWSER_MONITOR_COLUMNS);
        m_bMonitorHexadecimal = tInit.EntryGetBool("MonitorHexadecimal", true);
        m_bHighlightDetect = tInit.EntryGetBool("HighlighterDetect", true);
        m_sHighlightTypesCSharp = tInit.EntryGetString("HighlighterTypesCSharp", TEXTBROWSER_TYPES_CSHARP);
        m_sHighlightTypesVB = tInit.EntryGetString("HighlighterTypesVB", TEXTBROWSER_TYPES_VB);
        m_sHighlightTypesHTML = tInit.EntryGetString("HighlighterTypesHTML", TEXTBROWSER_TYPES_HTML);
        m_sHighlightTypesXML = tInit.EntryGetString("HighlighterTypesXML", TEXTBROWSER_TYPES_XML);
        m_sHighlightTypesSQL = tInit.EntryGetString("HighlighterTypesSQL", TEXTBROWSER_TYPES_SQL);
        m_sHighlightTypesPHP = tInit.EntryGetString("HighlighterTypesPHP", TEXTBROWSER_TYPES_PHP);
        m_sHighlightTypesJS = tInit.EntryGetString("HighlighterTypesJS", TEXTBROWSER_TYPES_JS);
        m_sHighlightTypesLua = tInit.EntryGetString("HighlighterTypesLua", TEXTBROWSER_TYPES_LUA);
        m_sHighlightTypesSimple = tInit.EntryGetString("HighlighterTypesSimple", TEXTBROWSER_TYPES_SIMPLE);
        m_sExtensionsCrypted = tInit.EntryGetString("ExtensionsCrypted", TEXTBROWSER_EXTENSIONS_CRYPTED);
        m_bEnableEncryptedFiles = tInit.EntryGetBool("EnableEncryptedFiles", true);
        m_tCustomHighlighterColors.LoadFromClassInit(tInit);
        // A missing count gives TEXTBROWSER_CUSTOMSTYLE_DEF (5). An out-of-range stored count is
        // also replaced by 5 inside InitCustomHighlighterFields.
        iCustomCount = tInit.EntryGetInt("CustomHighlighterCount", TEXTBROWSER_CUSTOMSTYLE_DEF);
        // Replaces the whole custom list with fresh empty entries, dropping any previous entries,
        // before the stored blocks are read into them.
        InitCustomHighlighterFields(iCustomCount);
        for (int iCust = 0; iCust < m_tlCustomSyntax.Count; iCust++)
        {
          m_tlCustomSyntax[iCust].LoadFromClassInit(tInit, ClassCustomSyntax.CUSTSYN_PREFIX_DEF + iCust.ToString());
        }
        // Index 0 is always safe to access because InitCustomHighlighterFields creates at least
        // one entry. Empty slots 0..4 are filled with built-in definitions. The other slots are
        // only touched when the list is long enough, so a count of 2, for example, fills just
        // slots 0 and 1.
        if (m_tlCustomSyntax[0].IsEmptyHighlighter()) // <Ini highlighter>
        {
          m_tlCustomSyntax[0].SetToHighlighterIni();
        }
        if (m_tlCustomSyntax.Count > 1 && m_tlCustomSyntax[1].IsEmptyHighlighter())
        {
          m_tlCustomSyntax[1].SetToHighlighterPython();
        }
        if (m_tlCustomSyntax.Count > 2 && m_tlCustomSyntax[2].IsEmptyHighlighter())
        {
          m_tlCustomSyntax[2].SetToHighlighterCCPP();
        }
        if (m_tlCustomSyntax.Count > 3 && m_tlCustomSyntax[3].IsEmptyHighlighter())
        {
          m_tlCustomSyntax[3].SetToHighlighterJava();
        }
        if (m_tlCustomSyntax.Count > 4 && m_tlCustomSyntax[4].IsEmptyHighlighter())
        {
          m_tlCustomSyntax[4].SetToHighlighterShell();
        }
        m_iGeneratorLength = tInit.EntryGetInt("GeneratorLength", TEXTBROWSER_GENERATORLENGTH_DEF);
        m_bGeneratorUppercase = tInit.EntryGetBool("GeneratorUppercase", true);
        m_sGeneratorUppercase = tInit.EntryGetString("GeneratorUppercaseValues", ClassPasswordGenerator.PASSGEN_PASSWORD_CHECK_UPPERCASE);
        m_bGeneratorLowercase = tInit.EntryGetBool("GeneratorLowercase", true);
        m_sGeneratorLowercase = tInit.EntryGetString("GeneratorLowercaseValues", ClassPasswordGenerator.PASSGEN_PASSWORD_CHECK_LOWERCASE);
        m_bGeneratorNumbers = tInit.EntryGetBool("GeneratorNumbers", true);
        m_sGeneratorNumbers = tInit.EntryGetString("GeneratorNumbersValues", ClassPasswordGenerator.PASSGEN_PASSWORD_CHECK_NUMBERS);
        m_bGeneratorSpecial = tInit.EntryGetBool("GeneratorSpecial", true);
        m_sGeneratorSpecial = tInit.EntryGetString("GeneratorSpecialValues", ClassPasswordGenerator.PASSGEN_PASSWORD_CHECK_SPECIAL);
        // The fallback here is true, while the constructor default is false. A file without this
        // key therefore loads as not storing the language name.
        m_bNoIniLanguageName = tInit.EntryGetBool("NoIniLanguageName", true);
        m_sLanguageName = tInit.EntryGetString("LanguageName", "");
        // The editor, monitor and compare windows fall back to the main window's default position.
        // The ASCII and search windows have their own defaults.
        m_tWindowPos.LoadFromClassInit("WinPos", tInit, m_tWindowPosDef);
        m_tEditorPos.LoadFromClassInit("EditorPos", tInit, m_tWindowPosDef);
        m_tASCIIPos.LoadFromClassInit("ASCIIPos", tInit, m_tASCIIPosDef);
        m_tSearchPos.LoadFromClassInit("SearchPos", tInit, m_tSearchPosDef);
        m_tMonitorPos.LoadFromClassInit("MonitorPos", tInit, m_tWindowPosDef);
        m_tComparePos.LoadFromClassInit("ComparePos", tInit, m_tWindowPosDef);
        m_bDeactivateRecent = tInit.EntryGetBool("DeactivateRecent", false);
        for (int iRec = 0; iRec < TEXTBROWSER_MAX_RECENT; iRec++)
        {
          m_saRecentFiles[iRec] = tInit.EntryGetString("RecentFile" + iRec.ToString(), "");
        }
        m_bDeactivateRecentFolder = tInit.EntryGetBool("DeactivateRecentFolder", false);
        for (int iRec = 0; iRec < TEXTBROWSER_MAX_RECENT; iRec++)
        {
          m_saRecentFolders[iRec] = tInit.EntryGetString("RecentFolder" + iRec.ToString(), "");
        }
        m_sFontName = tInit.EntryGetString("FontName", SystemFonts.MenuFont.Name);
        m_fFontSize = tInit.EntryGetFloat("FontSize", SystemFonts.MenuFont.Size);
        m_sEditorFontName = tInit.EntryGetString("EditorFontName", TEXTBROWSER_EDITORFONT_DEF);
        m_fEditorFontSize = tInit.EntryGetFloat("EditorFontSize", SystemFonts.MenuFont.Size + 2f);
        m_bUseFontSettings = tInit.EntryGetBool("UseFontSettings", false);
        m_bUseBuildInFont = tInit.EntryGetBool("UseBuildInFont", false);
        // CheckCharset turns "" and the system-default text into "", keeps names that
        // Encoding.GetEncoding accepts, and replaces unknown names with utf-8.
        m_sCharset = CheckCharset(tInit.EntryGetString("Charset", ""));
        m_sCharsetInternal = CheckCharset(tInit.EntryGetString("CharsetInternal", TEXTBROWSER_CHARSET_DEF));
        m_bCharsetLoadingAutoDetect = tInit.EntryGetBool("CharsetLoadingAutoDetect", true);
        m_iCharsetSaving = tInit.EntryGetInt("CharsetSaving", 0);
        m_bCharsetWriteUTF8Bom = tInit.EntryGetBool("CharsetWriteUTF8Bom", false);
      }
      catch (Exception)
      {
        return false;
      }

      return bLoaded;
    }

    /// <summary>
    /// Chooses where settings live and sets m_sHomeBase, m_sAppDir, m_sAppDirRoot and
    /// m_bUserDefStorage. A storage file next to the executable can select the executable's own
    /// folder ("1") or an existing directory. Otherwise the user's application data folder with two
    /// nested subfolders is used. If those folders cannot be created, it falls back to the
    /// executable's folder.
    /// </summary>
    public void InitHomeFolders(bool bCreateInstallationStats)
    {
      // Created with false as its first argument, unlike the settings ClassInit instances, which
      // use true.
      ClassInit tHomeInit = new ClassInit(false, m_sCharsetInternal);
      string sStoreFile;
      string sUserDefDir;

      m_bUserDefStorage = false;
      m_saArgs = Environment.GetCommandLineArgs();
      m_sHomeBase = Path.GetDirectoryName(Application.ExecutablePath) + m_sPathSeparator;
      sStoreFile = m_sHomeBase + TEXTBROWSER_STORAGE;
      if (tHomeInit.LoadFromFile(sStoreFile, true))
      {
        sUserDefDir = tHomeInit.EntryGetString(TEXTBROWSER_STORAGE_EXEPATH, "");
        // Only the exact string "1" selects the executable folder. Any other value falls through
        // to the explicit directory entry.
        if (sUserDefDir == "1")
        {
          m_sAppDir = m_sHomeBase;
          m_bUserDefStorage = true;
        }
        else
        {
          sUserDefDir = tHomeInit.EntryGetString(TEXTBROWSER_STORAGE_VAL, "");
          // A directory that does not exist is ignored rather than created, which leaves
          // m_bUserDefStorage false so the default location is used.
          if (Directory.Exists(sUserDefDir))
          {
            m_sAppDir = Path.GetFullPath(sUserDefDir);
            m_sAppDir += m_sPathSeparator;
            m_bUserDefStorage = true;
          }
        }
        // When the storage file exists but names no valid folder, this assigns the still-unset
        // m_sAppDir. The default-storage branch below then overwrites both fields.
        m_sAppDirRoot = m_sAppDir;
      }
      if (!m_bUserDefStorage)
      {
        m_sAppDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + m_sPathSeparator;
        // m_sAppDirRoot is fixed here at the shared ALTERNATE_PATH level, before the
        // TEXTBROWSER_PATH level is added. UpdateAllToolIniFiles uses it to reach the sibling
        // tools' folders.
        m_sAppDir = m_sAppDir + ALTERNATE_PATH + m_sPathSeparator;
        m_sAppDirRoot = m_sAppDir;
        try
        {
          if (!Directory.Exists(m_sAppDir))
          {
            Directory.CreateDirectory(m_sAppDir);
          }
          m_sAppDir = m_sAppDir + TEXTBROWSER_PATH + m_sPathSeparator;
          if (!Directory.Exists(m_sAppDir))
          {
            Directory.CreateDirectory(m_sAppDir);
          }
        }
        catch (Exception)
        {
          // If either folder cannot be created, both fields point at the executable folder.
          // m_bUserDefStorage still stays false.
          m_sAppDir = m_sHomeBase;
          m_sAppDirRoot = m_sAppDir;
        }
      }

      // The installation info file is only maintained for default storage, and only when the
      // caller asks for it.
      if (bCreateInstallationStats && !m_bUserDefStorage)
      {
        CreateInfoFile();
      }
    }

    /// <summary>
    /// Writes a small info file under the common application data folder, in the same two nested
    /// folders, recording the install directory, file names, version string and a timestamp. An
    /// existing file whose Version entry equals TEXTBROWSER_VERSION is left unchanged, so the
    /// timestamp stays from the first run of that version. Every exception is swallowed.
    /// </summary>
    public void CreateInfoFile()
    {
      ClassInit tUpdateInit = new ClassInit(false, m_sCharsetInternal);

      try
      {
        string sDateTime = DateTime.Now.ToString(TEXTBROWSER_INFO_DATETIME_FORMAT);
        string sUpdateFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        sUpdateFile = sUpdateFile + m_sPathSeparator + ALTERNATE_PATH + m_sPathSeparator;
        if (!Directory.Exists(sUpdateFile))
        {
          Directory.CreateDirectory(sUpdateFile);
        }
        sUpdateFile = sUpdateFile + TEXTBROWSER_PATH + m_sPathSeparator;
        if (!Directory.Exists(sUpdateFile))
        {
          Directory.CreateDirectory(sUpdateFile);
        }
        sUpdateFile = sUpdateFile + TEXTBROWSER_INFO;
        if (File.Exists(sUpdateFile))
        {
          tUpdateInit.LoadFromFile(sUpdateFile, true);
          if (tUpdateInit.EntryGetString(TEXTBROWSER_INFO_VERSION, "") == TEXTBROWSER_VERSION)
          {
            return;
          }
        }
        // Clear discards whatever was loaded from an older file, so only the five entries below
        // are written.
        tUpdateInit.Clear();
        tUpdateInit.EntryAddString(TEXTBROWSER_INFO_INSTALLDIR, m_sHomeBase);
        tUpdateInit.EntryAddString(TEXTBROWSER_INFO_LANGUAGEFILE, LANGUAGE_FILE);
        tUpdateInit.EntryAddString(TEXTBROWSER_INFO_INIFILE, TEXTBROWSER_FILE);
        tUpdateInit.EntryAddString(TEXTBROWSER_INFO_VERSION, TEXTBROWSER_VERSION);
        tUpdateInit.EntryAddString(TEXTBROWSER_INFO_INSTALLDATE, sDateTime);
        tUpdateInit.SaveToFile(sUpdateFile, false);
      }
      catch (Exception)
      {
        return;
      }
    }

    /// <summary>
    /// Rebuilds m_tlCustomSyntax with iCustomCount empty entries. Values below 1 or above 10 become
    /// 5, so the list always has 1 to 10 entries. For example, 0 gives 5 entries and 12 gives 5
    /// entries.
    /// </summary>
    public void InitCustomHighlighterFields(int iCustomCount)
    {
      if (iCustomCount < 1 || iCustomCount > TEXTBROWSER_CUSTOMSTYLE_MAXCOUNT)
      {
        iCustomCount = TEXTBROWSER_CUSTOMSTYLE_DEF;
      }
      m_tlCustomSyntax = new List<ClassCustomSyntax>();
      for (int iCust = 0; iCust < iCustomCount; iCust++)
      {
        m_tlCustomSyntax.Add(new ClassCustomSyntax(m_sCharsetInternal));
      }
    }

    /// <summary>
    /// Reads the horizontal DPI from a Graphics created for the desktop window handle
    /// (IntPtr.Zero). If that throws, it returns 96. The fractional part is truncated by the int
    /// cast.
    /// </summary>
    public int GetDPIValue()
    {
      int iDPIValue = TEXTBROWSER_DEF_DPI;

      try
      {
        using (Graphics tGraphics = Graphics.FromHwnd(IntPtr.Zero))
        {
          iDPIValue = (int)tGraphics.DpiX;
        }
      }
      catch (Exception)
      {
        iDPIValue = TEXTBROWSER_DEF_DPI;
      }

      return iDPIValue;
    }

    /// <summary>
    /// Scales a pixel value designed for 96 DPI. For example, 110 at 120 DPI gives 110*120/96 = 137
    /// (integer division). At or below 96 DPI the value is returned unchanged, so sizes are never
    /// shrunk.
    /// </summary>
    public int CalcDPIValue(int iOriginValue)
    {
      int iReturn;

      if (m_iDPIValue > TEXTBROWSER_DEF_DPI)
      {
        // The multiplication is done before the division to keep precision in integer arithmetic.
        iReturn = (iOriginValue * m_iDPIValue) / TEXTBROWSER_DEF_DPI;
      }
      else
      {
        iReturn = iOriginValue;
      }

      return iReturn;
    }

    /// <summary>
    /// Returns tDefaultFont when the Font constructor throws, for example on a non-positive size.
    /// </summary>
    public Font CreateFont(string sName, float fSize, Font tDefaultFont)
    {
      try
      {
        return new Font(sName, fSize);
      }
      catch (Exception)
      {
        return tDefaultFont;
      }
    }

    /// <summary>
    /// Normalizes a charset name: "" or the system-default text become "", a name that
    /// Encoding.GetEncoding accepts is returned as given, and anything else becomes utf-8.
    /// </summary>
    public string CheckCharset(string sCharset)
    {
      string sCheckedCharset = "";

      if (sCharset == "" || sCharset == TEXTBROWSER_CHARSET_SYSTEMDEF)
      {
        return sCheckedCharset;
      }
      try
      {
        Encoding.GetEncoding(sCharset);
        sCheckedCharset = sCharset;
      }
      catch (Exception)
      {
        sCheckedCharset = TEXTBROWSER_CHARSET_DEF;
      }

      return sCheckedCharset;
    }

    /// <summary>
    /// Converts the text to the source charset's bytes and then decodes those bytes as the
    /// destination charset. The result shows how the source encoding's bytes read when interpreted
    /// in the destination encoding. Names are compared before normalization, so "" and the
    /// system-default text count as different here even though both resolve to Encoding.Default.
    /// </summary>
    public string EncodeString(string sValue, string sSourceCharset, string sDestCharset)
    {
      if (sSourceCharset == sDestCharset)
      {
        return sValue;
      }
      sSourceCharset = GetCharsetEncodingName(sSourceCharset);
      sDestCharset = GetCharsetEncodingName(sDestCharset);

      Encoding tReadEncoding;
      Encoding tSourceEncoding;
      Encoding tWriteEncoding;

      tReadEncoding = Encoding.GetEncoding("utf-16");
      tSourceEncoding = Encoding.GetEncoding(sSourceCharset);

      // .NET strings are UTF-16, so encoding them with utf-16 and converting from utf-16 gives the
      // source-charset bytes.
      byte[] baSrc = tReadEncoding.GetBytes(sValue);
      byte[] baDst = Encoding.Convert(tReadEncoding, tSourceEncoding, baSrc);

      tWriteEncoding = Encoding.GetEncoding(sDestCharset);

      return tWriteEncoding.GetString(baDst);
    }

    /// <summary>
    /// True only when a UTF-8 byte order mark is found, because GetEncodingFromFile returns
    /// Encoding.UTF8 only in that case.
    /// </summary>
    public bool IsFileUTF8(string sFileName)
    {
      return GetEncodingFromFile(sFileName) == Encoding.UTF8;
    }

    /// <summary>
    /// Detects an encoding from the byte order mark in the first four bytes. For files shorter than
    /// four bytes, the unread positions stay 0. A file with no recognized mark, and any read error,
    /// gives Encoding.ASCII.
    /// </summary>
    public Encoding GetEncodingFromFile(string sFileName)
    {
      byte[] baTemp = new byte[4];

      try
      {
        using (FileStream tFS = new FileStream(sFileName, FileMode.Open, FileAccess.Read))
        {
          tFS.Read(baTemp, 0, 4);
        }

        if (baTemp[0] == 0x2b && baTemp[1] == 0x2f && baTemp[2] == 0x76)
        {
          return Encoding.UTF7;
        }
        else
          if (baTemp[0] == 0xef && baTemp[1] == 0xbb && baTemp[2] == 0xbf)
        {
          return Encoding.UTF8;
        }
        else
          if (baTemp[0] == 0xff && baTemp[1] == 0xfe && baTemp[2] == 0 && baTemp[3] == 0)
        {
          return Encoding.UTF32; // UTF-32LE
        }
        else
          if (baTemp[0] == 0xff && baTemp[1] == 0xfe)
        {
          return Encoding.Unicode; // UTF-16LE
        }
        else
          if (baTemp[0] == 0xfe && baTemp[1] == 0xff)
        {
          return Encoding.BigEndianUnicode; // UTF-16BE
        }
        else
          if (baTemp[0] == 0 && baTemp[1] == 0 && baTemp[2] == 0xfe && baTemp[3] == 0xff)
        {
          return new UTF32Encoding(true, true); // UTF-32BE
        }
      }
      catch (Exception)
      {
        return Encoding.ASCII;
      }

      return Encoding.ASCII;
    }

    /// <summary>
    /// StreamReader only updates CurrentEncoding from a byte order mark after it has read data,
    /// which is why one character is consumed first. Without a mark, Encoding.Default is reported.
    /// An empty file reports Encoding.Default because nothing is read.
    /// </summary>
    public Encoding GetEncodingFromFile2(string sFileName)
    {
      using (StreamReader tSR = new StreamReader(sFileName, Encoding.Default, true))
      {
        if (tSR.Peek() >= 0)
        {
          tSR.Read();
        }
        return tSR.CurrentEncoding;
      }
    }

    /// <summary>
    /// Feeds the whole file to the Ude charset detector and maps its result name to an Encoding.
    /// Null, any unlisted charset name, and any exception all give Encoding.ASCII.
    /// </summary>
    public Encoding GetEncodingFromFile3(string sFileName)
    {
      try
      {
        FileStream tFileStream = File.OpenRead(sFileName);
        Ude.ICharsetDetector tCharset = new Ude.CharsetDetector();
      
        tCharset.Feed(tFileStream);
        tCharset.DataEnd();
        tFileStream.Close();
        if (tCharset.Charset == null)
        {
          return Encoding.ASCII;
        }
        switch (tCharset.Charset)
        {
          case "UTF-8": return Encoding.UTF8;
          case "UTF-16BE": return Encoding.BigEndianUnicode;
          case "UTF-16LE": return Encoding.Unicode;
          case "UTF-32LE": return Encoding.UTF32;
          case "UTF-32BE": return new UTF32Encoding(true, true);
          default : return Encoding.ASCII;
        }
      }
      catch (Exception)
      {
        return Encoding.ASCII;
      }
    }

    /// <summary>
    /// Turns the internal "" into the system-default text for display. It is the inverse of the
    /// mapping that CheckCharset applies.
    /// </summary>
    public string GetCharsetDisplayName(string sCharset)
    {
      string sDisplayName;

      sDisplayName = sCharset;
      if (sCharset == "")
      {
        sDisplayName = TEXTBROWSER_CHARSET_SYSTEMDEF;
      }

      return sDisplayName;
    }

    /// <summary>
    /// Gives a name that Encoding.GetEncoding accepts. The system-default cases map to
    /// Encoding.Default.BodyName, and unknown names become utf-8 through CheckCharset.
    /// </summary>
    public string GetCharsetEncodingName(string sCharset)
    {
      string sEncodingName;

      if (sCharset == "" || sCharset == TEXTBROWSER_CHARSET_SYSTEMDEF)
      {
        sEncodingName = Encoding.Default.BodyName;
      }
      else
      {
        sEncodingName = CheckCharset(sCharset);
      }

      return sEncodingName;
    }

    /// <summary>
    /// Encoding.UTF8 writes a byte order mark, so without bWriteUTF8Bom a UTF8Encoding without the
    /// preamble is used instead.
    /// </summary>
    public Encoding GetCharsetEncoding(string sCharset, bool bWriteUTF8Bom)
    {
      Encoding tEncoding;

      // A name that Encoding.GetEncoding rejects falls back to utf-8.
      try
      {
        tEncoding = Encoding.GetEncoding(sCharset);
        if (tEncoding == Encoding.UTF8 && !bWriteUTF8Bom)
        {
          tEncoding = new UTF8Encoding(false);
        }
      }
      catch (Exception)
      {
        tEncoding = Encoding.GetEncoding(TEXTBROWSER_CHARSET_DEF);
      }

      return tEncoding;
    }

    /// <summary>
    /// Item 0 is the system-default text and is selected. The rest are the names that
    /// Encoding.GetEncodings reports, in the order returned.
    /// </summary>
    public void SetAllCharsetsToComboBox(ref ComboBox tComboBoxCtrl)
    {
      EncodingInfo[] tEncInfo = Encoding.GetEncodings();

      tComboBoxCtrl.Items.Clear();
      tComboBoxCtrl.Items.Add(TEXTBROWSER_CHARSET_SYSTEMDEF);
      foreach (var tInfo in tEncInfo)
      {
        tComboBoxCtrl.Items.Add(tInfo.Name);
      }
      tComboBoxCtrl.SelectedIndex = 0;
    }

    /// <summary>
    /// Appends the separator unless the path already ends with it. An empty path stays empty, so a
    /// bare separator is never produced.
    /// </summary>
    public string AddPathSeparator(string sFileName)
    {
      string sPath = sFileName;

      if (sFileName == "")
      {
        return "";
      }
      if (sPath[sPath.Length - 1] != m_sPathSeparator[0])
      {
        sPath = sPath + m_sPathSeparator;
      }

      return sPath;
    }

    /// <summary>
    /// Loads the tool's ini file, sets its language name and clears its no-language flag by writing
    /// "0", then saves. The folder is created first if missing. If creating it throws, nothing is
    /// saved.
    /// </summary>
    private void UpdateLanguageInIniFile(string sIniFile, string sLanguageName)
    {
      ClassInit tIniFileInit = new ClassInit(true, m_sCharsetInternal);
      string sFilePath = Path.GetDirectoryName(sIniFile);

      // Path.GetDirectoryName drops the trailing separator, so it is added back for the Directory
      // checks.
      sFilePath = AddPathSeparator(sFilePath);
      tIniFileInit.LoadFromFile(sIniFile, true);
      tIniFileInit.EntrySetString(LANGUAGE_NOINILANGUAGE, "0", true);
      tIniFileInit.EntrySetString(LANGUAGE_NAME, sLanguageName, true);
      try
      {
        if (!Directory.Exists(sFilePath))
        {
          Directory.CreateDirectory(sFilePath);
        }
      }
      catch (Exception)
      {
        return;
      }
      tIniFileInit.SaveToFile(sIniFile, false);
    }

    /// <summary>
    /// Copies the font flags and the current m_tFont name and size into the tool's ini file, using
    /// the same load, create-folder, save steps as the language update.
    /// </summary>
    private void UpdateFontInIniFile(string sIniFile)
    {
      ClassInit tIniFileInit = new ClassInit(true, m_sCharsetInternal);
      string sFilePath = Path.GetDirectoryName(sIniFile);

      sFilePath = AddPathSeparator(sFilePath);
      tIniFileInit.LoadFromFile(sIniFile, true);
      tIniFileInit.EntrySetBool("UseBuildInFont", m_bUseBuildInFont);
      tIniFileInit.EntrySetBool("UseFontSettings", m_bUseFontSettings);
      tIniFileInit.EntrySetString("FontName", m_tFont.Name, true);
      tIniFileInit.EntrySetFloat("FontSize", m_tFont.Size);
      try
      {
        if (!Directory.Exists(sFilePath))
        {
          Directory.CreateDirectory(sFilePath);
        }
      }
      catch (Exception)
      {
        return;
      }
      tIniFileInit.SaveToFile(sIniFile, false);
    }

    /// <summary>
    /// For each sibling tool whose executable sits next to this one, this finds the tool's ini and
    /// applies the requested language and/or font update. With user-defined storage the ini sits
    /// directly in m_sAppDirRoot. With default storage it sits in the tool's own subfolder beside
    /// this program's folder, because m_sAppDirRoot is the shared parent.
    /// </summary>
    public void UpdateAllToolIniFiles(bool bUpdateLanguage, bool bUpdateFont)
    {
      string sIniFile;

      if (File.Exists(m_sHomeBase + CALCULATOR_EXE))
      {
        if (m_bUserDefStorage)
        {
          sIniFile = m_sAppDirRoot + CALCULATOR_INI;
        }
        else
        {
          sIniFile = m_sAppDirRoot + CALCULATOR_PATH + CALCULATOR_INI;
        }
        if (bUpdateLanguage)
        {
          UpdateLanguageInIniFile(sIniFile, m_sLanguageName);
        }
        if (bUpdateFont)
        {
          UpdateFontInIniFile(sIniFile);
        }
      }

      if (File.Exists(m_sHomeBase + MEMO_EXE))
      {
        if (m_bUserDefStorage)
        {
          sIniFile = m_sAppDirRoot + MEMO_INI;
        }
        else
        {
          sIniFile = m_sAppDirRoot + MEMO_PATH + MEMO_INI;
        }
        if (bUpdateLanguage)
        {
          UpdateLanguageInIniFile(sIniFile, m_sLanguageName);
        }
        if (bUpdateFont)
        {
          UpdateFontInIniFile(sIniFile);
        }
      }

      if (File.Exists(m_sHomeBase + MATHSOLVER_EXE))
      {
        if (m_bUserDefStorage)
        {
          sIniFile = m_sAppDirRoot + MATHSOLVER_INI;
        }
        else
        {
          sIniFile = m_sAppDirRoot + MATHSOLVER_PATH + MATHSOLVER_INI;
        }
        if (bUpdateLanguage)
        {
          UpdateLanguageInIniFile(sIniFile, m_sLanguageName);
        }
        if (bUpdateFont)
        {
          UpdateFontInIniFile(sIniFile);
        }
      }
    }

    /// <summary>
    /// Windows uses a backslash separator, so any other separator is treated as a non-Windows
    /// system.
    /// </summary>
    public bool IsNonWindowsSystem()
    {
      return m_sPathSeparator != "\\";
    }

    /// <summary>
    /// On non-Windows systems, when allowed, the target is run through mono with the file name
    /// moved to the front of the arguments. For example, ("Memo.exe", "-x") becomes mono with
    /// "Memo.exe -x". Any exception from Process.Start gives false.
    /// </summary>
    public bool StartProcess(string sFileName, string sParameters, bool bMonoStartAllowed)
    {
      if (bMonoStartAllowed && IsNonWindowsSystem())
      {
        sParameters = sFileName + " " + sParameters;
        sFileName = "mono";
      }
      try
      {
        if (sParameters == "")
        {
          System.Diagnostics.Process.Start(sFileName);
        }
        else
        {
          System.Diagnostics.Process.Start(sFileName, sParameters);
        }
      }
      catch (Exception)
      {
        return false;
      }

      return true;
    }

    public bool StartProcess(string sFileName)
    {
      try
      {
        System.Diagnostics.Process.Start(sFileName);
      }
      catch (Exception)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Returns the Highlighter value of the first extension list that matches the file name,
    /// checking the nine built-in lists in enum order and then the custom entries. Position iType
    /// maps to iType + 1. For example, a match in the Lua list (index 7) gives 8 (Highlighter.Lua),
    /// and custom entry 0 (index 9) gives 10 (Custom1). With detection off it returns -1, and with
    /// no match it returns 0 (None).
    /// </summary>
    public int GetHighlighterFromFileName(string sFileName)
    {
      List<string> tlExtensions;
      List<string> tlHighlighters = new List<string>();
      ClassDirectory tDirectory = new ClassDirectory(m_sCharset);
      int iHighlighter = (int)Highlighter.None;

      if (!m_bHighlightDetect)
      {
        return (int)Highlighter.None - 1;
      }

      tlHighlighters.Add(m_sHighlightTypesCSharp);
      tlHighlighters.Add(m_sHighlightTypesVB);
      tlHighlighters.Add(m_sHighlightTypesHTML);
      tlHighlighters.Add(m_sHighlightTypesXML);
      tlHighlighters.Add(m_sHighlightTypesSQL);
      tlHighlighters.Add(m_sHighlightTypesPHP);
      tlHighlighters.Add(m_sHighlightTypesJS);
      tlHighlighters.Add(m_sHighlightTypesLua);
      tlHighlighters.Add(m_sHighlightTypesSimple);
      for (int iCust = 0; iCust < m_tlCustomSyntax.Count; iCust++)
      {
        tlHighlighters.Add(m_tlCustomSyntax[iCust].FileTypes);
      }
      // The first match wins, so an extension listed in several places resolves to the earliest
      // list.
      for (int iType = 0; iType < tlHighlighters.Count; iType++)
      {
        tlExtensions = new List<string>(tDirectory.StringToExtensions(tlHighlighters[iType]));
        if (tDirectory.IsAllowedExtension(sFileName, tlExtensions, false))
        {
          iHighlighter = iType + 1;
          break;
        }
      }

      return iHighlighter;
    }

    /// <summary>
    /// False when encrypted files are disabled. Otherwise the file name is matched against the
    /// configured encrypted-file extension list.
    /// </summary>
    public bool IsCryptedFileType(string sFileName)
    {
      List<string> tlExtensions;
      ClassDirectory tDirectory = new ClassDirectory(m_sCharset);

      if (!m_bEnableEncryptedFiles)
      {
        return false;
      }

      tlExtensions = new List<string>(tDirectory.StringToExtensions(m_sExtensionsCrypted));

      return tDirectory.IsAllowedExtension(sFileName, tlExtensions, false);
    }

    /// <summary>
    /// Resizes the images of an image list in place. The images are copied to a temporary list
    /// first because the destination is cleared and refilled at the new size. Each side is capped
    /// at 256 while keeping the requested aspect ratio. For example, 512x256 becomes 256x128, and
    /// 200x400 becomes 100x256 after the height cap.
    /// </summary>
    public void ScaleImageList(ref ImageList tDestImageList, int iWidthDest, int iHeightDest)
    {
      ImageList tCopyImageList = new ImageList();
      int iNewWidth;
      int iNewHeight;

      tCopyImageList.ImageSize = tDestImageList.ImageSize;
      tCopyImageList.TransparentColor = tDestImageList.TransparentColor;
      tCopyImageList.ColorDepth = tDestImageList.ColorDepth;
      for (int iImg = 0; iImg < tDestImageList.Images.Count; iImg++)
      {
        tCopyImageList.Images.Add(tDestImageList.Images[iImg]);
      }
      iNewWidth = iWidthDest;
      iNewHeight = iHeightDest;
      if (iNewWidth > 256)
      {
        iNewWidth = 256;
        iNewHeight = (int)(iNewWidth * ((double)iHeightDest / iWidthDest));
      }
      if (iNewHeight > 256)
      {
        iNewHeight = 256;
        iNewWidth = (int)(iNewHeight * ((double)iWidthDest / iHeightDest));
      }
      tDestImageList.ImageSize = new Size(iNewWidth, iNewHeight);
      tDestImageList.Images.Clear();
      for (int iImg = 0; iImg < tCopyImageList.Images.Count; iImg++)
      {
        tDestImageList.Images.Add(tCopyImageList.Images[iImg]);
      }
    }

    /// <summary>
    /// Returns the list view's existing ClassItemCompare sorter, installing a new one first if none
    /// is set. A null list view gives null.
    /// </summary>
    public ClassItemCompare GetListViewSorter(ListView tListView)
    {
      ClassItemCompare tItemComparer;

      if (tListView == null)
      {
        return null;
      }

      tItemComparer = tListView.ListViewItemSorter as ClassItemCompare;
      if (tItemComparer == null)
      {
        tItemComparer = new ClassItemCompare();
        tListView.ListViewItemSorter = tItemComparer;
      }

      return tItemComparer;
    }

    /// <summary>
    /// A window's position, size and maximized state, saved and loaded as five keys that share a
    /// prefix, such as WinPosTop and WinPosLeft.
    /// </summary>
    public class ClassFormPosition
    {
      public int Left { get; set; }
      public int Top { get; set; }
      public int Width { get; set; }
      public int Height { get; set; }
      public bool Maximized { get; set; }

      private static int FORMPOS_MINWIDTH = 50;
      private static int FORMPOS_MINHEIGHT = 50;
      private static int FORMPOS_DEFWIDTH = 600;
      private static int FORMPOS_DEFHEIGHT = 400;

      public ClassFormPosition()
      {
        InitFormPosition(0, 0, FORMPOS_DEFWIDTH, FORMPOS_DEFHEIGHT, false);
      }

      public ClassFormPosition(int Left, int Top, int Width, int Height, bool Maximized)
      {
        InitFormPosition(Left, Top, Width, Height, Maximized);
      }

      public void InitFormPosition(int Left, int Top, int Width, int Height, bool Maximized)
      {
        this.Left = Left;
        this.Top = Top;
        this.Width = Width;
        this.Height = Height;
        this.Maximized = Maximized;
      }

      /// <summary>
      /// Decides whether the stored bounds can be applied and may correct them in place. Sizes
      /// under 50 pixels are rejected. When the virtual screen is wider than the working area
      /// (multiple monitors), the whole virtual screen is used for the test. Bounds fully inside
      /// and smaller than the area are accepted as they are. Bounds that stick out are shrunk to
      /// the primary working area if too large and then centered on it. For example, width 800 on a
      /// 1920-wide area gives Left (1920-800)/2 = 560.
      /// </summary>
      public bool IsInVisibleScreenArea()
      {
        Rectangle tArea;
        Rectangle tOrigArea;

        try
        {
          tArea = SystemInformation.WorkingArea;
          tOrigArea = tArea;
          Rectangle tVirtual = SystemInformation.VirtualScreen;
          if (Width < FORMPOS_MINWIDTH || Height < FORMPOS_MINHEIGHT)
          {
            return false;
          }
          if (tVirtual.Width > tArea.Width)
          {
            tArea = tVirtual;
          }
          if (Left >= tArea.Left && Left + Width <= tArea.Right &&
              Top >= tArea.Top && Top + Height <= tArea.Bottom &&
              Width < tArea.Width && Height < tArea.Height)
          {
            return true;
          }
          if (Left < tArea.Left || Left + Width > tArea.Right ||
              Top < tArea.Top || Top + Height > tArea.Bottom)
          {
            if (Width > tArea.Width)
            {
              Width = tOrigArea.Width;
            }
            if (Height > tArea.Height)
            {
              Height = tOrigArea.Height;
            }
            // Centering uses the primary working area's size even when the virtual screen was used
            // for the test.
            Left = (tOrigArea.Width - Width) / 2;
            Top = (tOrigArea.Height - Height) / 2;
            return true;
          }
          // Reached when the bounds lie inside the area but are as wide or as tall as the area
          // itself, so they are not applied.
          return false;
        }
        catch (Exception)
        {
          return false;
        }
      }

      /// <summary>
      /// For a maximized or minimized form, RestoreBounds is stored so the normal size survives. A
      /// minimized form keeps the caller's WasMaximized flag, because its own state would not show
      /// whether it was maximized before.
      /// </summary>
      public void GetFromForm(Form FrmSource, bool WasMaximized)
      {
        Left = FrmSource.Left;
        Top = FrmSource.Top;
        Width = FrmSource.Width;
        Height = FrmSource.Height;
        if (FrmSource.WindowState != FormWindowState.Normal)
        {
          Left = FrmSource.RestoreBounds.Left;
          Top = FrmSource.RestoreBounds.Top;
          Width = FrmSource.RestoreBounds.Width;
          Height = FrmSource.RestoreBounds.Height;
        }
        if (FrmSource.WindowState == FormWindowState.Minimized)
        {
          Maximized = WasMaximized;
        }
        else
        {
          Maximized = FrmSource.WindowState == FormWindowState.Maximized;
        }
      }

      /// <summary>
      /// Bounds are applied only when IsInVisibleScreenArea accepts them, which may also have
      /// corrected them. The maximized state is applied independently, so a rejected position can
      /// still open maximized.
      /// </summary>
      public void SetToForm(Form FrmDest)
      {
        if (IsInVisibleScreenArea())
        {
          FrmDest.Left = Left;
          FrmDest.Top = Top;
          FrmDest.Width = Width;
          FrmDest.Height = Height;
        }
        if (Maximized)
        {
          FrmDest.WindowState = FormWindowState.Maximized;
        }
      }

      /// <summary>
      /// Each missing key falls back to the matching value of tDefaultPos. Nothing is checked here.
      /// Checking happens later in SetToForm.
      /// </summary>
      public void LoadFromClassInit(string sPhrase, ClassInit tInit, ClassFormPosition tDefaultPos)
      {
        Top = tInit.EntryGetInt(sPhrase + "Top", tDefaultPos.Top);
        Left = tInit.EntryGetInt(sPhrase + "Left", tDefaultPos.Left);
        Width = tInit.EntryGetInt(sPhrase + "Width", tDefaultPos.Width);
        Height = tInit.EntryGetInt(sPhrase + "Height", tDefaultPos.Height);
        Maximized = tInit.EntryGetBool(sPhrase + "Maximized", tDefaultPos.Maximized);
      }

      public void SaveToClassInit(string sPhrase, ref ClassInit tInit)
      {
        tInit.EntryAddInt(sPhrase + "Top", Top);
        tInit.EntryAddInt(sPhrase + "Left", Left);
        tInit.EntryAddInt(sPhrase + "Width", Width);
        tInit.EntryAddInt(sPhrase + "Height", Height);
        tInit.EntryAddBool(sPhrase + "Maximized", Maximized);
      }
    }
  };
};
