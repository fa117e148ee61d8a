/*
 * Base form for text and binary child windows. It keeps each document's state (file name, date,
 * title, charset and modified or deleted flags) in public fields. It exposes the content
 * operations as public delegate fields, not virtual methods, so whoever builds a child must assign
 * ClearContent, LoadContent, SaveContent, PerformAction and the parameter accessors before calling
 * them. It also turns on double buffering and composited painting to reduce flicker, and its
 * BackupContent method copies the current file next to itself under a timestamped name.
 */
namespace TextBrowser {
    using System;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// Basisformular für Textdateien und Binärdateien
    /// </summary>
    public class FrmChildBase : Form {
        // Delegates
        /// <summary>
        /// Alle verfügbaren Parameter auf die PerformAction-Funktion.
        /// </summary>
        public enum ActionType {
            /// <summary>
            /// Each member has an explicit number, so reordering or inserting members does not
            /// change the values of existing ones.
            /// </summary>
            Cut = 0,
            Copy = 1,
            CopyPlainText = 2,
            Paste = 3,
            SelectAll = 4,
            Undo = 5,
            Redo = 6,
            Uppercase = 7,
            Lowercase = 8,
            Find = 9,
            FindNext = 10,
            Replace = 11,
            InsertDateTime = 12,
            RemoveEmptyLines = 13,
            RemoveMultipleOccurences = 14,
            AddLineFeeds = 15,
            SortAscending = 16,
            SortDescending = 17,
            Goto = 18,
            Print = 19,
            ChangeCharset = 20,
            AddBytes = 21,
            InsertBytes = 22,
            SetBytes = 23,
            DeleteBytes = 24,
            UpdateTitles = 25,
            UpdateSettings = 26,
            UpdateSettingsAll = 27,
            UpdateLanguage = 28,
            Export = 29,
            UpdateListView = 30
        }
        /// <summary>
        /// Callers may leave out both integer arguments, which then default to 0.
        /// </summary>
        public delegate void PerformActionBase(ActionType tAction, int iParam1 = 0, int iParam2 = 0);

        // Textdateien
        public enum BoolParameter {
            WordWrap = 0,
            LineNumbers = 1,
            SpecialCharacters = 2,
            ActiveLine = 3,
            AdvancedEditor = 4,
            DeletedOutside = 5,
            ModifiedOutside = 6,
            IsChildWindow = 7
        }
        public enum IntParameter {
            Highlighter = 0
        }
        /// <summary>
        /// One getter and one setter, keyed by enum, serve every flag, so adding a flag needs only
        /// a new enum member and no new delegate.
        /// </summary>
        public delegate void SetBoolParameterBase(BoolParameter tParameter, bool bValue);
        public delegate bool GetBoolParameterBase(BoolParameter tParameter);
        public delegate void SetIntParameterBase(IntParameter tParameter, int iValue);
        public delegate int GetIntParameterBase(IntParameter tParameter);
        
        // Allgemeine Inhaltfunktionen
        public delegate bool ClearContentBase();
        /// <summary>
        /// Loading and saving each take a flag that selects the default charset, and both report
        /// success as a bool.
        /// </summary>
        public delegate bool LoadContentBase(string sFileName, bool bUseDefaultCharset);
        public delegate bool SaveContentBase(string sFileName, bool bUseDefaultCharset);

        // Klassen
        public enum ChildType {
            Text = 0, Binary = 1
        }

        // Variablen
        public ClassInit m_tLanguage;
        public ClassOptions m_tOptions;
        public FrmTextBrowser m_tFormParent;
        public TabPage m_tTabPage;
        /// <summary>
        /// The constructor never assigns this field, so it keeps the enum default, Text (0), until
        /// another class sets it.
        /// </summary>
        public ChildType m_tChildType;

        // Globale Variablen
        public string m_sFileName;
        public string m_sFileDate;
        public string m_sTitle;
        public string m_sLoadingTime;
        public string m_sCharset;
        public bool m_bIsModified;
        public bool m_bModifiedAlreadyAsked;
        public bool m_bDeletedAlreadyAsked;

        // Funktionen
        public ClearContentBase ClearContent;
        public LoadContentBase LoadContent;
        public SaveContentBase SaveContent;
        public PerformActionBase PerformAction;
        public SetBoolParameterBase SetBoolParameter;
        public GetBoolParameterBase GetBoolParameter;
        public SetIntParameterBase SetIntParameter;
        public GetIntParameterBase GetIntParameter;
        
        /// <summary>
        /// All references and delegates start as null, so calling a content delegate before it is
        /// assigned throws NullReferenceException.
        /// </summary>
        public FrmChildBase() {
            // Variablen
            this.m_tLanguage = null;
            this.m_tOptions = null;
            this.m_tFormParent = null;
            this.m_tTabPage = null;
            this.m_sFileName = "";
            this.m_sFileDate = "";
            this.m_sTitle = "";
            this.m_sLoadingTime = "";
            // A new child starts with the default charset from ClassOptions, not an empty string.
            this.m_sCharset = ClassOptions.TEXTBROWSER_CHARSET_DEF;
            this.m_bIsModified = false;
            this.m_bModifiedAlreadyAsked = false;
            this.m_bDeletedAlreadyAsked = false;

            // Funktionen
            this.ClearContent = null;
            this.LoadContent = null;
            this.SaveContent = null;
            this.PerformAction = null;
            this.SetBoolParameter = null;
            this.GetBoolParameter = null;
            this.SetIntParameter = null;
            this.GetIntParameter = null;

            // Anti-Flickering-Optionen setzen
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        #region " Events "
        /// <summary>
        /// Zusammengesetzte Darstellung (WS_EX_COMPOSITED) gegen Flackern aktivieren.
        /// </summary>
        protected override CreateParams CreateParams {
            get {
                CreateParams cp = base.CreateParams;
                // The OR adds the composited extended style and keeps every extended style the
                // base class already set.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }
        #endregion // Events

        #region " Globals "
        /// <summary>
        /// Sichert eine existierende Datei mit ihrem Dateiinhalt als Sicherungskopie.
        /// </summary>
        /// <returns>True bei erfolgreicher Sicherung; False im Fehlerfall.</returns>
        public bool BackupContent() {
            // Existenz prüfen sowie Länge prüfen
            if (m_sFileName == "" || !System.IO.File.Exists(m_sFileName))
                return false;

            // Datei sichern
            try {
                // Zieldateiname festlegen
                string sNewName;
                string sPath;
                string sName;
                string sOldExt;

                // Dateiname extrahieren
                sName = System.IO.Path.GetFileNameWithoutExtension(m_sFileName);

                // Pfad extrahieren
                sPath = System.IO.Path.GetDirectoryName(m_sFileName);
                // m_tOptions must be set by now; if it is null, the resulting exception is caught
                // below and the method returns false.
                sPath = m_tOptions.AddPathSeparator(sPath);

                // Endung extrahieren
                sOldExt = System.IO.Path.GetExtension(m_sFileName);
                
                // Neuen Namen zusammensetzen
                sNewName = sPath + sName + DateTime.Now.ToString(ClassOptions.TEXTBROWSER_DATETIME_BACKUP) + sOldExt;

                // Datei kopieren und einsetzen
                System.IO.File.Copy(m_sFileName, sNewName, true);
            } catch (Exception) {
                // Any failure, such as denied access, a missing directory or a locked file, is
                // reported only as false, and the exception details are lost.
                return false;
            }
            
            // Ergebnis
            return true;
        }
        #endregion // Globals
    }
}
