/*
 * Previews and prints a list of text lines, each paired with a background colour. DialogInit hands
 * over the lines and attaches the print document to the preview control. Both preview and printing
 * render pages through the document's BeginPrint, PrintPage and EndPrint handlers, which share a
 * line cursor and a page counter. BeginPrint resets both, each PrintPage call continues from the
 * cursor until the bottom margin, and EndPrint refreshes the page label. Printing reuses the same
 * handlers and swaps in a standard print controller for that run.
 */
#region Using directives

using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
#endregion

//***********************************************************************************************************
namespace TextBrowser
{
  /// <summary>
  /// Print preview of text lines, each on its own colour, and printing them
  /// </summary>
  public class FrmPrintPreviewText : System.Windows.Forms.Form
  {
    #region Member Variables
    public ClassOptions m_tOptions;
    public ClassInit m_tLanguage;
    private Font m_tEditorFont;
    /// <summary>
    /// Pairs of line text and background colour, in print order.
    /// </summary>
    private List<KeyValuePair<string, Color>> m_tlValues;
    /// <summary>
    /// Index of the next line to draw; it carries over between PrintPage calls so each page resumes
    /// where the last one stopped.
    /// </summary>
    private int m_iPrintLine;
    /// <summary>
    /// Number of pages rendered in the current run; the page label and the Next button use it.
    /// </summary>
    private int m_iPageCount;
    private string m_sMPage;
    //------------------------------------------
    #endregion Member Variables

    #region Constructors

    /// <summary>
    /// The dialog uses tFont, the printed lines tEditorFont.
    /// </summary>
    public FrmPrintPreviewText(Font tFont, Font tEditorFont, ClassInit tLanguage, ClassOptions tOptions)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      //----
      this.Font = tFont;
      m_tEditorFont = tEditorFont;
      m_tLanguage = tLanguage;
      m_tOptions = tOptions;
      m_tlValues = new List<KeyValuePair<string, Color>>();
      //----
      m_tOptions.m_tFormColors.AssignColorsToForm(this);
      SetLanguage();
    }
    //-----------------------------------------------------------------------------------------------------------
    #endregion Constructors

    #region Public Methods
    /// <summary>
    /// Sets the lines to print (Color.Transparent: no background) and the caption sTitlePrefix + sTitle
    /// </summary>
    public void DialogInit(List<KeyValuePair<string, Color>> lValues, string sTitle, string sTitlePrefix)
    {
      // The caller's list is kept by reference, so changes made to it later show in the next
      // rendering.
      m_tlValues = lValues;
      this.Text = sTitlePrefix + sTitle;
      PdoDocument.DocumentName = sTitle;
      // Attaching the document lets the preview render its pages through the handlers below.
      PpcPreview.Document = PdoDocument;
    }
    //-----------------------------------------------------------------------------------------------------------
    #endregion Public Methods

    #region Event handlers
    private void PdoDocument_BeginPrint(object sender, PrintEventArgs e)
    {
      // Each run, preview or printing, starts again at the first line and page zero.
      m_iPrintLine = 0;
      m_iPageCount = 0;
    }
    //----
    /// <summary>
    /// Draws as many lines as fit between the margins, from where the last page stopped
    /// </summary>
    private void PdoDocument_PrintPage(object sender, PrintPageEventArgs e)
    {
      // A printer gets points and a font sized in page units: Mono's printer places text of the
      // default unit and sizes point fonts wrongly, and its preview keeps the default unit.
      bool bPrinter = !PdoDocument.PrintController.IsPreview;
      // Margin bounds are in hundredths of an inch and a point is 1/72 inch, so 0.72 converts
      // them. For example, a margin of 100 (one inch) becomes 72 points. In preview the units
      // already match and the factor is 1.
      float fScale = bPrinter ? 0.72F : 1F;

      if (bPrinter)
        e.Graphics.PageUnit = GraphicsUnit.Point;

      // Measured after PageUnit is set, so the height is in the same unit as the scaled margins.
      float fLineHeight = m_tEditorFont.GetHeight(e.Graphics);
      float fLeft = e.MarginBounds.Left * fScale;
      float fWidth = e.MarginBounds.Width * fScale;
      float fTop = e.MarginBounds.Top * fScale;
      float fBottom = e.MarginBounds.Bottom * fScale;

      m_iPageCount++;

      // With PageUnit set to Point, a World-unit font of SizeInPoints comes out at that many
      // points. The preview uses an ordinary point font. The font is disposed after each page.
      using (Font tFont = new Font(m_tEditorFont.FontFamily, m_tEditorFont.SizeInPoints, m_tEditorFont.Style, bPrinter ? GraphicsUnit.World : GraphicsUnit.Point))
      {
        while ((m_iPrintLine < m_tlValues.Count) && (fTop + fLineHeight <= fBottom))
        {
          // Only Color.Transparent itself skips the fill. Color equality also compares whether a
          // colour is a named one, so a zero-alpha ARGB value still goes through FillRectangle.
          if (m_tlValues[m_iPrintLine].Value != Color.Transparent)
          {
            using (SolidBrush tBrush = new SolidBrush(m_tlValues[m_iPrintLine].Value))
              e.Graphics.FillRectangle(tBrush, fLeft, fTop, fWidth, fLineHeight);
          }
          // Text is drawn in black over the fill from the row's top-left. Without a layout
          // rectangle it neither wraps nor clips at the margin width.
          e.Graphics.DrawString(m_tlValues[m_iPrintLine].Key, tFont, Brushes.Black, fLeft, fTop);

          fTop += fLineHeight;
          m_iPrintLine++;
        }
      }

      // Asks for another page while lines remain; the next call starts at m_iPrintLine.
      e.HasMorePages = (m_iPrintLine < m_tlValues.Count);
    }
    //----
    private void PdoDocument_EndPrint(object sender, PrintEventArgs e)
    {
      // The total is known only after every page has been rendered.
      UpdatePageLabel();
    }
    //----
    private void PpcPreview_StartPageChanged(object sender, System.EventArgs e)
    {
      UpdatePageLabel();
    }
    //----
    private void BtnPrevious_Click(object sender, System.EventArgs e)
    {
      if (PpcPreview.StartPage > 0)
        PpcPreview.StartPage--;
    }
    //----
    private void BtnNext_Click(object sender, System.EventArgs e)
    {
      // StartPage is zero-based, so the last page is m_iPageCount - 1.
      if (PpcPreview.StartPage < m_iPageCount - 1)
        PpcPreview.StartPage++;
    }
    //----
    /// <summary>
    /// Lets the user pick a printer, then prints all pages on it
    /// </summary>
    private void BtnPrint_Click(object sender, System.EventArgs e)
    {
      PrdPrint.Document = PdoDocument;

      if (PrdPrint.ShowDialog(this) == DialogResult.OK)
      {
        // Mono's preview leaves its own controller on the document, which would print to the
        // preview again, so the printer gets a controller of its own for this run.
        PrintController tController = PdoDocument.PrintController;

        // Print raises BeginPrint again, resetting the cursor and the counter, and EndPrint then
        // refreshes the label. The preview's own controller is put back afterwards.
        PdoDocument.PrintController = new StandardPrintController();
        PdoDocument.Print();
        PdoDocument.PrintController = tController;
      }
    }
    //-----------------------------------------------------------------------------------------------------------
    #endregion Event handlers

    #region Others
    //-----------------------------------------------------------------------------------------------------------
    private void UpdatePageLabel()
    {
      // For example, StartPage 1 with 5 pages shows "Page 2 / 5".
      LblPage.Text = m_sMPage + " " + (PpcPreview.StartPage + 1).ToString() + " / " + m_iPageCount.ToString();
    }
    //-----------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Sets the controls text depending on language
    /// </summary>
    private void SetLanguage()
    {
      BtnPrint.Text = m_tLanguage.EntryGetString("FrmPrintPreviewText.BtnPrint", "Print");
      BtnPrevious.Text = m_tLanguage.EntryGetString("FrmPrintPreviewText.BtnPrevious", "Previous page");
      BtnNext.Text = m_tLanguage.EntryGetString("FrmPrintPreviewText.BtnNext", "Next page");
      BtnClose.Text = m_tLanguage.EntryGetString("FrmPrintPreviewText.BtnClose", "Close");
      // Kept for UpdatePageLabel, which puts it before the page numbers.
      m_sMPage = m_tLanguage.EntryGetString("FrmPrintPreviewText.MPage", "Page");
      LblPage.Text = m_sMPage;
    }
    //-----------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
        if (components != null)
          components.Dispose();
      //----
      base.Dispose(disposing);
    }
    //-----------------------------------------------------------------------------------------------------------
    #endregion Others
    #region Windows Form Designer generated code
    private System.ComponentModel.IContainer components = null;
    //--------------------------------------------
    private System.Windows.Forms.Panel PnlButtons;
    private System.Windows.Forms.Button BtnPrint;
    private System.Windows.Forms.Button BtnPrevious;
    private System.Windows.Forms.Button BtnNext;
    private System.Windows.Forms.Label LblPage;
    private System.Windows.Forms.Button BtnClose;
    private System.Windows.Forms.PrintPreviewControl PpcPreview;
    private System.Drawing.Printing.PrintDocument PdoDocument;
    private System.Windows.Forms.PrintDialog PrdPrint;
    //--------------------------------------------
    private void InitializeComponent()
    {
      this.PnlButtons = new System.Windows.Forms.Panel();
      this.BtnPrint = new System.Windows.Forms.Button();
      this.BtnPrevious = new System.Windows.Forms.Button();
      this.BtnNext = new System.Windows.Forms.Button();
      this.LblPage = new System.Windows.Forms.Label();
      this.BtnClose = new System.Windows.Forms.Button();
      this.PpcPreview = new System.Windows.Forms.PrintPreviewControl();
      this.PdoDocument = new System.Drawing.Printing.PrintDocument();
      this.PrdPrint = new System.Windows.Forms.PrintDialog();
      this.PnlButtons.SuspendLayout();
      this.SuspendLayout();
      // 
      // PnlButtons
      // 
      this.PnlButtons.Controls.Add(this.BtnPrint);
      this.PnlButtons.Controls.Add(this.BtnPrevious);
      this.PnlButtons.Controls.Add(this.BtnNext);
      this.PnlButtons.Controls.Add(this.LblPage);
      this.PnlButtons.Controls.Add(this.BtnClose);
      this.PnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
      this.PnlButtons.Location = new System.Drawing.Point(0, 0);
      this.PnlButtons.Name = "PnlButtons";
      this.PnlButtons.Size = new System.Drawing.Size(700, 38);
      this.PnlButtons.TabIndex = 0;
      // 
      // BtnPrint
      // 
      this.BtnPrint.Location = new System.Drawing.Point(6, 6);
      this.BtnPrint.Name = "BtnPrint";
      this.BtnPrint.Size = new System.Drawing.Size(110, 26);
      this.BtnPrint.TabIndex = 0;
      this.BtnPrint.Text = "Print";
      this.BtnPrint.UseVisualStyleBackColor = true;
      this.BtnPrint.Click += new System.EventHandler(this.BtnPrint_Click);
      // 
      // BtnPrevious
      // 
      this.BtnPrevious.Location = new System.Drawing.Point(134, 6);
      this.BtnPrevious.Name = "BtnPrevious";
      this.BtnPrevious.Size = new System.Drawing.Size(130, 26);
      this.BtnPrevious.TabIndex = 1;
      this.BtnPrevious.Text = "Previous page";
      this.BtnPrevious.UseVisualStyleBackColor = true;
      this.BtnPrevious.Click += new System.EventHandler(this.BtnPrevious_Click);
      // 
      // BtnNext
      // 
      this.BtnNext.Location = new System.Drawing.Point(270, 6);
      this.BtnNext.Name = "BtnNext";
      this.BtnNext.Size = new System.Drawing.Size(130, 26);
      this.BtnNext.TabIndex = 2;
      this.BtnNext.Text = "Next page";
      this.BtnNext.UseVisualStyleBackColor = true;
      this.BtnNext.Click += new System.EventHandler(this.BtnNext_Click);
      // 
      // LblPage
      // 
      this.LblPage.AutoSize = true;
      this.LblPage.Location = new System.Drawing.Point(412, 12);
      this.LblPage.Name = "LblPage";
      this.LblPage.Size = new System.Drawing.Size(36, 15);
      this.LblPage.TabIndex = 3;
      this.LblPage.Text = "Page";
      // 
      // BtnClose
      // 
      this.BtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.BtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.BtnClose.Location = new System.Drawing.Point(584, 6);
      this.BtnClose.Name = "BtnClose";
      this.BtnClose.Size = new System.Drawing.Size(110, 26);
      this.BtnClose.TabIndex = 4;
      this.BtnClose.Text = "Close";
      this.BtnClose.UseVisualStyleBackColor = true;
      // 
      // PpcPreview
      // 
      this.PpcPreview.AutoZoom = true;
      this.PpcPreview.Dock = System.Windows.Forms.DockStyle.Fill;
      this.PpcPreview.Location = new System.Drawing.Point(0, 38);
      this.PpcPreview.Name = "PpcPreview";
      this.PpcPreview.Size = new System.Drawing.Size(700, 762);
      this.PpcPreview.TabIndex = 1;
      this.PpcPreview.StartPageChanged += new System.EventHandler(this.PpcPreview_StartPageChanged);
      // 
      // PdoDocument
      // 
      this.PdoDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.PdoDocument_BeginPrint);
      this.PdoDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PdoDocument_PrintPage);
      this.PdoDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.PdoDocument_EndPrint);
      // 
      // PrdPrint
      // 
      this.PrdPrint.UseEXDialog = true;
      // 
      // FrmPrintPreviewText
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.BtnClose;
      this.ClientSize = new System.Drawing.Size(700, 800);
      this.Controls.Add(this.PpcPreview);
      this.Controls.Add(this.PnlButtons);
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(482, 300);
      this.Name = "FrmPrintPreviewText";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Print preview";
      this.PnlButtons.ResumeLayout(false);
      this.PnlButtons.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion Windows Form Designer generated code
  }
}
