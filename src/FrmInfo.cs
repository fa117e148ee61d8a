/*
 * Shows an about dialog that fills a scrollable panel with translator credits and opens links on
 * double click. The constructor builds a fixed list of translator entries and shuffles it. It
 * turns each entry into a language label and a link label placed one row apart, then swaps the
 * font family of every control in both panels to the supplied font and applies localized captions.
 * Double-clicking a link label passes either a fixed target or the target stored in the label's
 * Tag to the options object's StartProcess. The shared context menu copies the clicked link
 * label's text to the clipboard.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

//***********************************************************************************************************
namespace TextBrowser
{
  /// <summary>
  /// Delegates
  /// </summary>

  public delegate void OptionsRefreshHandler(object sender, EventArgs e);

  //***********************************************************************************************************
  /// <summary>
  /// Show infos to the program
  /// </summary>
  public class FrmInfo : System.Windows.Forms.Form
  {
    #region Member Variables

    /// <summary>
    /// Supplies localized captions through EntryGetString; only SetLanguage uses it.
    /// </summary>
    private ClassInit m_tLanguage;
    /// <summary>
    /// Used to start link targets and to scale the positions and sizes of the generated translator
    /// rows.
    /// </summary>
    private ClassOptions m_tOptions;
    /// <summary>
    /// Filled, shuffled and turned into controls by BuildTranslatorList; its order decides the row
    /// each translator appears in.
    /// </summary>
    private List<Translator> m_tlTranslators;

    #endregion Member Variables

    #region Constructors

    public FrmInfo(Font tFont, ClassInit tLanguage, ClassOptions tOptions)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      m_tLanguage = tLanguage;
      m_tOptions = tOptions;
      this.Font = tFont;
      // The translator rows must exist before the font loops below, otherwise the generated
      // controls in PnlTranslations would keep their hard-coded font family.
      BuildTranslatorList();

      // set font to all controls
      foreach (System.Windows.Forms.Control tControl in PnlBackground.Controls)
      {
        // Only the family is replaced; each control keeps its own size and style, so the bold 9
        // point application title stays bold 9 point in the new family.
        tControl.Font = new Font(tFont.Name, tControl.Font.Size, tControl.Font.Style);
      }

      // PnlTranslations is nested inside PnlBackground, and the loop above does not descend into
      // child panels, so the generated rows need this second pass.
      foreach (System.Windows.Forms.Control tControl in PnlTranslations.Controls)
      {
        tControl.Font = new Font(tFont.Name, tControl.Font.Size, tControl.Font.Style);
      }
      SetLanguage();
      // Set after SetLanguage and overwrites the designer placeholder text with the version
      // constant.
      LblVersion.Text = ClassOptions.TEXTBROWSER_VERSION;
     }

    #endregion Constructors

    #region Event handlers

    private void LblDorneNia_DoubleClick(object sender, EventArgs e)
    {
      // Each fixed link handler passes a literal target to StartProcess; unlike the translator
      // links, they read nothing from a Tag.
      m_tOptions.StartProcess("http://www.dornenia.com");
    }

    //***********************************************************************************************************
    /// <summary>
    /// E-mail
    /// </summary>
    private void LblMail_DoubleClick(object sender, EventArgs e)
    {
      m_tOptions.StartProcess("mailto:info@dornenia.com");
    }

    //***********************************************************************************************************
    /// <summary>
    /// actual HomePage of Fast Colored TextBox
    /// </summary>
    private void LlbFCTB_DoubleClick(object sender, EventArgs e)
    {
      m_tOptions.StartProcess("https://github.com/PavelTorgashov/FastColoredTextBox");
    }

    //***********************************************************************************************************
    private void LlbUde_DoubleClick(object sender, System.EventArgs e)
    {
      m_tOptions.StartProcess("https://github.com/errepi/ude");
    }

    //***********************************************************************************************************
    /// <summary>
    /// Copy to clipboard
    /// </summary>
    private void PopCopy_Click(object sender, EventArgs e)
    {
      // SourceControl is the control the menu was opened on; the menu is attached to the two fixed
      // address labels and to every translator link, and the type check ignores any other source.
      if (this.PopInfo.SourceControl is System.Windows.Forms.LinkLabel)
      {
        Clipboard.SetText(((System.Windows.Forms.LinkLabel)PopInfo.SourceControl).Text);
      }
    }

    #endregion Event handlers

    #region Others
    /// <summary>
    /// Creates the list fresh, adds fourteen entries, then shuffles before building controls, so
    /// the credits appear in a random order.
    /// </summary>
    private void BuildTranslatorList()
    {
      m_tlTranslators = new List<Translator>();
      AddTranslatorToList("French by:", "Translator One (translator1@mail.example)", "mailto:translator1@mail.example");
      AddTranslatorToList("Italian by:", "Translator Two (translator2@mail.example)", "mailto:translator2@mail.example");
      AddTranslatorToList("Greek by:", "Translator Three (www.translator3.example)", "http://www.translator3.example");
      AddTranslatorToList("Swedish by:", "Translator Four (translator4@mail.example)", "mailto:translator4@mail.example");
      AddTranslatorToList("Russian by:", "Translator Five (translator5@mail.example)", "mailto:translator5@mail.example");
      AddTranslatorToList("Russian(2) by:", "Translator Six (translator6@mail.example)", "mailto:translator6@mail.example");
      AddTranslatorToList("Japanese by:", "Translator Seven (http://translator7.example/)", "http://translator7.example/");
      AddTranslatorToList("Turkish by:", "Translator Eight (translator8@mail.example)", "mailto:translator8@mail.example");
      AddTranslatorToList("Hungarian by:", "Translator Nine (translator9@mail.example)", "mailto:translator9@mail.example");
      AddTranslatorToList("Polish by:", "Translator Ten (translator10@mail.example)", "mailto:translator10@mail.example");
      AddTranslatorToList("Catalan by:", "Translator Eleven (translator11@mail.example)", "mailto:translator11@mail.example");
      AddTranslatorToList("Arabic by:", "Translator Twelve (translator12@mail.example)", "mailto:translator12@mail.example");
      AddTranslatorToList("Danish by:", "Translator Thirteen (http://translator13.example)", "http://translator13.example");
      // This last entry has an empty link, so its link label carries an empty string as Tag.
      AddTranslatorToList("Dutch by:", "Translator Fourteen", "");
    //----
      ShuffleTranslators();
      // Must follow the shuffle because each row's vertical position is taken from its index in
      // the list.
      BuildTranslatorControls();
    }
    //-----------------------------------------------------------------------------------------------------------
    private void ShuffleTranslators()
    {
      // A new parameterless Random is created for each shuffle.
      Random tRandom = new Random();
      int iIndex = m_tlTranslators.Count;

      // Fisher-Yates shuffle walking from the end: each pass swaps the element at iIndex with one
      // picked from 0 through iIndex, itself included. With 14 entries, the first pass picks from
      // 0..13 and the last from 0..1; lists of 0 or 1 entries are left untouched.
      while (iIndex > 1)
      {
        iIndex--;
        int iNewIndex = tRandom.Next(iIndex + 1);
        Translator tTemp = m_tlTranslators[iNewIndex];
        m_tlTranslators[iNewIndex] = m_tlTranslators[iIndex];
        m_tlTranslators[iIndex] = tTemp;
      }
    }
    //-----------------------------------------------------------------------------------------------------------
    private void AddTranslatorToList(string sLanguage, string sDisplayName, string sLink)
    {
      // The initializer overwrites the empty defaults set by the Translator constructor.
      m_tlTranslators.Add(new Translator { Language = sLanguage, DisplayName = sDisplayName, Link = sLink });
    }
    //-----------------------------------------------------------------------------------------------------------
    private void BuildTranslatorControls()
    {
      Label lblLanguage;
      LinkLabel llbTranslator;
      // Incremented after each control, so row i gets tab index 2i for its language label and 2i+1
      // for its link.
      int iTabIndex = 0;
      for (int iTranslator = 0; iTranslator < m_tlTranslators.Count; iTranslator++)
      {
        #region Language Label
        lblLanguage = new Label();
        lblLanguage.AutoSize = true;
        lblLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        // Rows start at the scaled value of 2 and are spaced by the scaled value of 23, so row 3
        // sits at CalcDPIValue(2) + 3 * CalcDPIValue(23); the link on the same row uses the same Y
        // and a larger X.
        lblLanguage.Location = new System.Drawing.Point(m_tOptions.CalcDPIValue(10), m_tOptions.CalcDPIValue(2) + iTranslator * m_tOptions.CalcDPIValue(23));
        // The row index is appended so every generated control gets a distinct name.
        lblLanguage.Name = "LblLanguage" + iTranslator.ToString();
        lblLanguage.Size = new System.Drawing.Size(m_tOptions.CalcDPIValue(64), m_tOptions.CalcDPIValue(15));
        lblLanguage.TabIndex = iTabIndex;
        lblLanguage.Text = m_tlTranslators[iTranslator].Language;

        PnlTranslations.Controls.Add(lblLanguage);
        iTabIndex++;
        #endregion Language Label
        
        #region Translator Label Link
        llbTranslator = new LinkLabel();
        llbTranslator.AutoSize = true;
        // Attaching the shared menu lets PopCopy_Click copy this translator's display text.
        llbTranslator.ContextMenuStrip = this.PopInfo;
        llbTranslator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        llbTranslator.Location = new System.Drawing.Point(m_tOptions.CalcDPIValue(104), m_tOptions.CalcDPIValue(2) + iTranslator * m_tOptions.CalcDPIValue(23));
        llbTranslator.Name = "LlbTranslator" + iTranslator.ToString();
        llbTranslator.Size = new System.Drawing.Size(m_tOptions.CalcDPIValue(242), m_tOptions.CalcDPIValue(15));
        llbTranslator.TabIndex = iTabIndex;
        llbTranslator.TabStop = true;
        llbTranslator.Text = m_tlTranslators[iTranslator].DisplayName;
        // The Tag carries the target so one handler can serve every row.
        llbTranslator.Tag = m_tlTranslators[iTranslator].Link;
        llbTranslator.DoubleClick += new System.EventHandler(LinkControl_DoubleClick);

        PnlTranslations.Controls.Add(llbTranslator);
        iTabIndex++;
        #endregion Translator Label Link
      }
    }
    //-----------------------------------------------------------------------------------------------------------
    private void LinkControl_DoubleClick(object sender, EventArgs e)
    {
      string sLink;

      // Both casts and StartProcess sit inside the try, and any exception is discarded, so a
      // failing target leaves the dialog silent.
      try
      {
        sLink = (string)((LinkLabel)sender).Tag;
        m_tOptions.StartProcess(sLink);
      }
      catch (Exception)
      {}
    }
    //-----------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Sets the controls text depending on language
    /// </summary>
    private void SetLanguage()
    {
      // Each lookup pairs a key with the same English text the designer sets, passed as the second
      // argument.
      this.Text = m_tLanguage.EntryGetString("FrmInfo.Caption", "Info");
      PopCopy.Text = m_tLanguage.EntryGetString("FrmInfo.PopCopy", "Copy");
      BtnOK.Text = m_tLanguage.EntryGetString("FrmInfo.BtnOK", "OK");
    }

    //***********************************************************************************************************
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // PopInfo was created with components as its container, so disposing components releases the
      // context menu.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #endregion Others

    #region TranslatorClass
    /// <summary>
    /// Holds one credit row: the language caption, the link text, and the target stored in the link
    /// label's Tag.
    /// </summary>
    public class Translator
    {
      public string Language { get; set; }
      public string DisplayName { get; set; }
      public string Link { get; set; }

      /// <summary>
      /// Starts every property as an empty string rather than null.
      /// </summary>
      public Translator()
      {
        Language = "";
        DisplayName = "";
        Link = "";
      }
    }
    #endregion TranslatorClass

    #region Windows Form Designer generated code
    private System.ComponentModel.IContainer components;
    //--------------------------------------------
    private System.Windows.Forms.Panel PnlBackground;
    private System.Windows.Forms.PictureBox ImgIcon;
    private System.Windows.Forms.PictureBox ImgDorneNia;
    private System.Windows.Forms.Button BtnOK;
    private System.Windows.Forms.Label LblVersion;
    private System.Windows.Forms.Label LblApplication;
    private System.Windows.Forms.Label LblComment;
    private System.Windows.Forms.Label LblCopyright;
    private System.Windows.Forms.LinkLabel LblDorneNia;
    private System.Windows.Forms.LinkLabel LblMail;
    private System.Windows.Forms.LinkLabel LlbFCTB;
    /// <summary>
    /// Shared context menu whose only item is PopCopy.
    /// </summary>
    private System.Windows.Forms.ContextMenuStrip PopInfo;
    private System.Windows.Forms.ToolStripMenuItem PopCopy;
    /// <summary>
    /// Auto-scrolling host for the generated translator rows; its anchors let it grow in height
    /// with the form.
    /// </summary>
    private Panel PnlTranslations;
    private LinkLabel LlbUde;
    private Label LblUses;
    //--------------------------------------------
		private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            this.PnlBackground = new System.Windows.Forms.Panel();
            this.LblUses = new System.Windows.Forms.Label();
            this.LlbUde = new System.Windows.Forms.LinkLabel();
            this.PnlTranslations = new System.Windows.Forms.Panel();
            this.LlbFCTB = new System.Windows.Forms.LinkLabel();
            this.LblMail = new System.Windows.Forms.LinkLabel();
            this.PopInfo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.PopCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.LblDorneNia = new System.Windows.Forms.LinkLabel();
            this.LblComment = new System.Windows.Forms.Label();
            this.LblCopyright = new System.Windows.Forms.Label();
            this.LblVersion = new System.Windows.Forms.Label();
            this.LblApplication = new System.Windows.Forms.Label();
            this.ImgIcon = new System.Windows.Forms.PictureBox();
            this.ImgDorneNia = new System.Windows.Forms.PictureBox();
            this.BtnOK = new System.Windows.Forms.Button();
            this.PnlBackground.SuspendLayout();
            this.PopInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImgIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgDorneNia)).BeginInit();
            this.SuspendLayout();
            // 
            // PnlBackground
            // 
            this.PnlBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PnlBackground.BackColor = System.Drawing.Color.White;
            this.PnlBackground.Controls.Add(this.LblUses);
            this.PnlBackground.Controls.Add(this.LlbUde);
            this.PnlBackground.Controls.Add(this.PnlTranslations);
            this.PnlBackground.Controls.Add(this.LlbFCTB);
            this.PnlBackground.Controls.Add(this.LblMail);
            this.PnlBackground.Controls.Add(this.LblDorneNia);
            this.PnlBackground.Controls.Add(this.LblComment);
            this.PnlBackground.Controls.Add(this.LblCopyright);
            this.PnlBackground.Controls.Add(this.LblVersion);
            this.PnlBackground.Controls.Add(this.LblApplication);
            this.PnlBackground.Controls.Add(this.ImgIcon);
            this.PnlBackground.Controls.Add(this.ImgDorneNia);
            this.PnlBackground.Location = new System.Drawing.Point(0, 0);
            this.PnlBackground.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.PnlBackground.Name = "PnlBackground";
            this.PnlBackground.Size = new System.Drawing.Size(769, 518);
            this.PnlBackground.TabIndex = 1;
            // 
            // LblUses
            // 
            this.LblUses.AutoSize = true;
            this.LblUses.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LblUses.Location = new System.Drawing.Point(248, 195);
            this.LblUses.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblUses.Name = "LblUses";
            this.LblUses.Size = new System.Drawing.Size(43, 18);
            this.LblUses.TabIndex = 6;
            this.LblUses.Text = "Uses";
            // 
            // LlbUde
            // 
            this.LlbUde.AutoSize = true;
            this.LlbUde.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LlbUde.Location = new System.Drawing.Point(466, 195);
            this.LlbUde.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LlbUde.Name = "LlbUde";
            this.LlbUde.Size = new System.Drawing.Size(35, 18);
            this.LlbUde.TabIndex = 8;
            this.LlbUde.TabStop = true;
            this.LlbUde.Text = "Ude";
            this.LlbUde.DoubleClick += new System.EventHandler(this.LlbUde_DoubleClick);
            // 
            // PnlTranslations
            // 
            this.PnlTranslations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.PnlTranslations.AutoScroll = true;
            this.PnlTranslations.Location = new System.Drawing.Point(234, 225);
            this.PnlTranslations.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.PnlTranslations.Name = "PnlTranslations";
            this.PnlTranslations.Size = new System.Drawing.Size(530, 286);
            this.PnlTranslations.TabIndex = 9;
            // 
            // LlbFCTB
            // 
            this.LlbFCTB.AutoSize = true;
            this.LlbFCTB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LlbFCTB.Location = new System.Drawing.Point(365, 195);
            this.LlbFCTB.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LlbFCTB.Name = "LlbFCTB";
            this.LlbFCTB.Size = new System.Drawing.Size(47, 18);
            this.LlbFCTB.TabIndex = 7;
            this.LlbFCTB.TabStop = true;
            this.LlbFCTB.Text = "FCTB";
            this.LlbFCTB.DoubleClick += new System.EventHandler(this.LlbFCTB_DoubleClick);
            // 
            // LblMail
            // 
            this.LblMail.AutoSize = true;
            this.LblMail.ContextMenuStrip = this.PopInfo;
            this.LblMail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LblMail.Location = new System.Drawing.Point(4, 228);
            this.LblMail.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblMail.Name = "LblMail";
            this.LblMail.Size = new System.Drawing.Size(175, 18);
            this.LblMail.TabIndex = 5;
            this.LblMail.TabStop = true;
            this.LblMail.Text = "info@dornenia.com";
            this.LblMail.DoubleClick += new System.EventHandler(this.LblMail_DoubleClick);
            // 
            // PopInfo
            // 
            this.PopInfo.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.PopInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PopCopy});
            this.PopInfo.Name = "PopInfo";
            this.PopInfo.Size = new System.Drawing.Size(113, 28);
            // 
            // PopCopy
            // 
            this.PopCopy.Name = "PopCopy";
            this.PopCopy.Size = new System.Drawing.Size(112, 24);
            this.PopCopy.Text = "Copy";
            this.PopCopy.Click += new System.EventHandler(this.PopCopy_Click);
            // 
            // LblDorneNia
            // 
            this.LblDorneNia.AutoSize = true;
            this.LblDorneNia.ContextMenuStrip = this.PopInfo;
            this.LblDorneNia.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LblDorneNia.Location = new System.Drawing.Point(4, 199);
            this.LblDorneNia.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblDorneNia.Name = "LblDorneNia";
            this.LblDorneNia.Size = new System.Drawing.Size(173, 18);
            this.LblDorneNia.TabIndex = 4;
            this.LblDorneNia.TabStop = true;
            this.LblDorneNia.Text = "www.dornenia.com";
            this.LblDorneNia.DoubleClick += new System.EventHandler(this.LblDorneNia_DoubleClick);
            // 
            // LblComment
            // 
            this.LblComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LblComment.ForeColor = System.Drawing.Color.DimGray;
            this.LblComment.Location = new System.Drawing.Point(245, 114);
            this.LblComment.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblComment.Name = "LblComment";
            this.LblComment.Size = new System.Drawing.Size(518, 68);
            this.LblComment.TabIndex = 3;
            this.LblComment.Text = "Alternate TextBrowser is member of the DorneNia family. This program is fr" +
    "eeware.";
            // 
            // LblCopyright
            // 
            this.LblCopyright.AutoSize = true;
            this.LblCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LblCopyright.Location = new System.Drawing.Point(245, 90);
            this.LblCopyright.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblCopyright.Name = "LblCopyright";
            this.LblCopyright.Size = new System.Drawing.Size(209, 18);
            this.LblCopyright.TabIndex = 2;
            this.LblCopyright.Text = "Copyright 2024 by Quaravik";
            // 
            // LblVersion
            // 
            this.LblVersion.AutoSize = true;
            this.LblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LblVersion.Location = new System.Drawing.Point(245, 61);
            this.LblVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblVersion.Name = "LblVersion";
            this.LblVersion.Size = new System.Drawing.Size(77, 18);
            this.LblVersion.TabIndex = 1;
            this.LblVersion.Text = "LblVersion";
            // 
            // LblApplication
            // 
            this.LblApplication.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.LblApplication.Location = new System.Drawing.Point(248, 10);
            this.LblApplication.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblApplication.Name = "LblApplication";
            this.LblApplication.Size = new System.Drawing.Size(505, 40);
            this.LblApplication.TabIndex = 0;
            this.LblApplication.Text = "Alternate TextBrowser";
            // 
            // ImgIcon
            // 
            this.ImgIcon.Image = global::TextBrowser.Properties.Resources.TextBrowser;
            this.ImgIcon.Location = new System.Drawing.Point(8, 10);
            this.ImgIcon.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ImgIcon.Name = "ImgIcon";
            this.ImgIcon.Size = new System.Drawing.Size(40, 40);
            this.ImgIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ImgIcon.TabIndex = 3;
            this.ImgIcon.TabStop = false;
            // 
            // ImgDorneNia
            // 
            this.ImgDorneNia.Image = global::TextBrowser.Properties.Resources.DorneNia2k16;
            this.ImgDorneNia.Location = new System.Drawing.Point(8, 61);
            this.ImgDorneNia.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ImgDorneNia.Name = "ImgDorneNia";
            this.ImgDorneNia.Size = new System.Drawing.Size(200, 124);
            this.ImgDorneNia.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ImgDorneNia.TabIndex = 2;
            this.ImgDorneNia.TabStop = false;
            // 
            // BtnOK
            // 
            this.BtnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.Location = new System.Drawing.Point(315, 525);
            this.BtnOK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(138, 32);
            this.BtnOK.TabIndex = 0;
            this.BtnOK.Text = "OK";
            this.BtnOK.UseVisualStyleBackColor = true;
            // 
            // FrmInfo
            // 
            this.AcceptButton = this.BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(768, 564);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.PnlBackground);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Info";
            this.PnlBackground.ResumeLayout(false);
            this.PnlBackground.PerformLayout();
            this.PopInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ImgIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgDorneNia)).EndInit();
            this.ResumeLayout(false);

    }
    #endregion Windows Form Designer generated code
  }
}
