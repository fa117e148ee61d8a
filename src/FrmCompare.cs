/*
 * Shows two texts side by side, compares them line by line on a worker thread and lists each line
 * number whose text differs. Files reach the two editors through the open dialogs or drag and
 * drop, and LoadContent reads them with a charset chosen from the options. StartCompare copies the
 * editor lines into the two line-array fields, starts DoCompareLoop on a new thread and enables
 * TimCompare. The loop adds list rows through Invoke, and the timer polls the thread until it
 * ends, then DoCompareEnd reports identical or different from the row count. An empty file-name
 * field means that slot has no file, and m_tThread being null or not alive means no comparison is
 * running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Security.Permissions;

namespace TextBrowser
{
	public class FrmCompare : Form
	{
		private ClassInit m_tLanguage;
		private ClassOptions m_tOptions;
		private ClassDirectory m_tDirectory;
		/// <summary>
		/// Worker running DoCompareLoop; every handler that starts, clears or closes checks IsAlive
		/// on it first.
		/// </summary>
		private Thread m_tThread;

		/// <summary>
		/// Copies of the editor lines taken on the UI thread in StartCompare, so the worker reads
		/// these arrays instead of the controls.
		/// </summary>
		private string[] m_saSourceLines;
		private string[] m_saDestLines;

		/// <summary>
		/// Empty string means no file is loaded in that slot; PerformUpdateTitles then shows "..."
		/// and drag and drop fills the first empty slot.
		/// </summary>
		private string m_sSourceFile;
		private string m_sCompareFile;

		/// <summary>
		/// Localized message texts, filled by SetLanguage before any of them is shown.
		/// </summary>
		private string m_sMFailedToLoad;
		private string m_sMTextIsIdentical;
		private string m_sMTextIsDifferent;

		private IContainer components;
		private MenuStrip MenMain;
		private ToolStripMenuItem MenFile;
		private ToolStripMenuItem MenOpenSourceFile;
		private ToolStripMenuItem MenOpenCompareFile;
		private ToolStripMenuItem MenCompareText;
		private ToolStripSeparator MenFileLine01;
		private ToolStripMenuItem MenQuit;
		private ListView LisCompare;
		private ColumnHeader ColLine;
		private ColumnHeader ColDifference;
		private Splitter SptMain;
		private Panel PnlMain;
		private Label LblCompareFile;
		private TextBox EdtCompareText;
		private TextBox EdtSourceText;
		private Label LblSourceFile;
		private OpenFileDialog OpdSource;
		private System.Windows.Forms.Timer TimCompare;
		private OpenFileDialog OpdCompare;
		private ToolStripMenuItem MenEdit;
		private ToolStripMenuItem MenClearAll;
		private ToolStripMenuItem MenCopyResult;
		private ToolStripMenuItem MenGotoSameLine;
		private ToolStripMenuItem MenRemoveEmptyLines;
		
		public FrmCompare(Font tFont, ClassInit tLanguage, ClassOptions tOptions)
		{
			InitializeComponent();

			Font = tFont;
			MenMain.Font = tFont;

			m_tLanguage = tLanguage;
			m_tOptions = tOptions;
			// The ClassDirectory is built with the encoding name of the configured charset; in
			// this form it is only used to build the open-dialog filters.
			m_tDirectory = new ClassDirectory(m_tOptions.GetCharsetEncodingName(m_tOptions.m_sCharset));

			EdtSourceText.Font = m_tOptions.m_tEditorFont;
			EdtCompareText.Font = EdtSourceText.Font;

			m_sSourceFile = "";
			m_sCompareFile = "";

			m_tThread = null; // create this later

			SetLanguage();
			PerformUpdateSettings();
		}

		private void FrmCompare_DragEnter(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Copy;
		}

		/// <summary>
		/// Fills the source slot first, then the compare slot. Example: dropping three files on an
		/// empty form loads the first as source and the second as compare, then breaks, so the
		/// third is ignored.
		/// </summary>
		private void FrmCompare_DragDrop(object sender, DragEventArgs e)
		{
			string[] saArray;

			saArray = (string[])e.Data.GetData(DataFormats.FileDrop);

			if (saArray == null)
				return;

			foreach (string sFileName in saArray)
			{
				if (File.Exists(sFileName))
				{
					// Both slots are already taken, so everything is cleared and the dropped file
					// starts a new pair as source.
					if (m_sSourceFile != "" && m_sCompareFile != "")
						MenClearAll_Click(sender, e);

					// As with the open dialogs, a file name is only stored after a successful load.
					if (m_sSourceFile == "")
					{
						if (LoadContent(sFileName, EdtSourceText, false))
							m_sSourceFile = sFileName;
					}
					else if (m_sCompareFile == "")
					{
						if (LoadContent(sFileName, EdtCompareText, false))
							m_sCompareFile = sFileName;
					}

					PerformUpdateTitles();
					if (m_sSourceFile != "" && m_sCompareFile != "")
						break;
				}
			}

		}

		/// <summary>
		/// Saves the window position and aborts a running comparison; exceptions are swallowed so
		/// closing always goes on.
		/// </summary>
		private void FrmCompare_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				m_tOptions.m_tComparePos.GetFromForm(this, false);
				if (m_tThread != null && m_tThread.IsAlive)
				{
					m_tThread.Abort();
				}
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Splits the panel into two equal halves. Example: a panel width of 763 gives each editor
		/// a width of 381, with the compare editor starting at x = 381 and its label shifted right
		/// by the source label's left offset.
		/// </summary>
		private void FrmCompare_Resize(object sender, EventArgs e)
		{
			LblSourceFile.Width = PnlMain.Width / 2 - LblSourceFile.Left;
			EdtSourceText.Height = PnlMain.Height - EdtSourceText.Top;
			EdtSourceText.Width = PnlMain.Width / 2;

			LblCompareFile.Left = PnlMain.Width / 2 + LblSourceFile.Left;
			LblCompareFile.Width = LblSourceFile.Width;
			EdtCompareText.Height = EdtSourceText.Height;
			EdtCompareText.Width = EdtSourceText.Width;
			EdtCompareText.Left = PnlMain.Width / 2;

			SizeListViewColumns();
		}

		private void MenOpenSourceFile_Click(object sender, EventArgs e)
		{
			// "All files" is appended unless the filter already is exactly that entry, so it never
			// appears twice.
			string sFilter = m_tDirectory.StringToFilter(m_tOptions.m_sFileExtensions);
			if (sFilter != ClassDirectory.CLASSDIR_FILTER_ALLFILES)
				sFilter += "|" + ClassDirectory.CLASSDIR_FILTER_ALLFILES;
			OpdSource.Filter = sFilter;

			if (OpdSource.ShowDialog() == DialogResult.OK)
			{
				// Name and label are cleared before loading, so after a failed load the slot
				// counts as empty while the editor keeps its previous text.
				m_sSourceFile = "";
				LblSourceFile.Text = "";

				if (LoadContent(OpdSource.FileName, EdtSourceText, false))
				{
					m_sSourceFile = OpdSource.FileName;
					PerformUpdateTitles();
				}
			}
		}

		private void MenOpenCompareFile_Click(object sender, EventArgs e)
		{

			string sFilter = m_tDirectory.StringToFilter(m_tOptions.m_sFileExtensions);
			if (sFilter != ClassDirectory.CLASSDIR_FILTER_ALLFILES)
				sFilter += "|" + ClassDirectory.CLASSDIR_FILTER_ALLFILES;
			OpdCompare.Filter = sFilter;

			if (OpdCompare.ShowDialog() == DialogResult.OK)
			{
				m_sCompareFile = "";
				LblCompareFile.Text = "";

				if (LoadContent(OpdCompare.FileName, EdtCompareText, false))
				{
					m_sCompareFile = OpdCompare.FileName;
					PerformUpdateTitles();
				}
			}
		}

		private void MenCompareText_Click(object sender, EventArgs e)
		{
			StartCompare();
		}

		private void MenQuit_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Each row becomes line number, separator, difference text, separator. Rows are joined by
		/// the linefeed constant with none after the last, and the clipboard is left alone when the
		/// list is empty.
		/// </summary>
		private void MenCopyResult_Click(object sender, EventArgs e)
		{
			StringBuilder tBuilder = new StringBuilder();
			for (int i = 0; i < LisCompare.Items.Count; i++)
			{
				tBuilder.Append(LisCompare.Items[i].Text);
				tBuilder.Append(m_tOptions.m_sCSVSeparator);
				tBuilder.Append(LisCompare.Items[i].SubItems[ClassOptions.TEXTBROWSER_COMPARECOL_DIFFERENCE].Text);
				tBuilder.Append(m_tOptions.m_sCSVSeparator);

				if (i < LisCompare.Items.Count - 1)
					tBuilder.Append(ClassOptions.TEXTBROWSER_LINEFEED);
			}

			if (tBuilder.ToString() != "")
			{
				Clipboard.SetText(tBuilder.ToString());
			}
		}

		private void MenClearAll_Click(object sender, EventArgs e)
		{
			// The worker is aborted first so that it cannot add rows to the list after it is
			// cleared.
			try
			{
				if (m_tThread != null && m_tThread.IsAlive)
				{
					m_tThread.Abort();
				}
			}
			catch (System.Exception)
			{
			}

			LisCompare.BeginUpdate();
			LisCompare.Items.Clear();
			LisCompare.EndUpdate();

			m_sSourceFile = "";
			EdtSourceText.Clear();
			m_sCompareFile = "";
			EdtCompareText.Clear();

			PerformUpdateTitles();
		}

		/// <summary>
		/// Takes the 1-based caret line of the compare editor if it has focus, otherwise of the
		/// source editor, and selects that line in both.
		/// </summary>
		private void MenGotoSameLine_Click(object sender, EventArgs e)
		{
			int iLineNumber = -1;
			try
			{
				if (EdtCompareText.Focused)
					iLineNumber = EdtCompareText.GetLineFromCharIndex(EdtCompareText.SelectionStart) + 1;
				else
					iLineNumber = EdtSourceText.GetLineFromCharIndex(EdtSourceText.SelectionStart) + 1;
				if (iLineNumber > 0)
					PerformScrollToLine(iLineNumber);
			}
			catch (System.Exception)
			{
			}
		}


		/// <summary>
		/// Only lines equal to "" are removed; whitespace-only lines stay. After RemoveAt the index
		/// steps back so the line that moved into slot i is checked too, e.g. "a","","","b" becomes
		/// "a","b".
		/// </summary>
		private void MenRemoveEmptyLines_Click(object sender, EventArgs e)
		{
			List<String> tLines = new List<String>(EdtSourceText.Lines);
			for (int i = 0; i < tLines.Count; i++)
			{
				if (tLines[i] == "")
				{
					tLines.RemoveAt(i);
					i--;
				}
			}
			EdtSourceText.Lines = tLines.ToArray();

			tLines = new List<String>(EdtCompareText.Lines);
			for (int i = 0; i < tLines.Count; i++)
			{
				if (tLines[i] == "")
				{
					tLines.RemoveAt(i);
					i--;
				}
			}
			EdtCompareText.Lines = tLines.ToArray();
		}

		private void LisCompare_DoubleClick(object sender, EventArgs e)
		{

			int iLineNumber = -1;

			// Ignored while a comparison runs, because the list is still being filled.
			if (m_tThread != null && m_tThread.IsAlive)
			{
				return;
			}

			if (LisCompare.SelectedItems != null && LisCompare.SelectedItems.Count > 0)
			{
				// The first column holds the 1-based line number written by DoCompareLoop.
				iLineNumber = int.Parse(this.LisCompare.SelectedItems[0].Text);
				PerformScrollToLine(iLineNumber);
			}
		}

		/// <summary>
		/// Polls the worker. Once it is gone or was never created, the timer stops, the field is
		/// reset and the result message is shown.
		/// </summary>
		private void TimCompare_Tick(object sender, EventArgs e)
		{
			if (m_tThread == null || !m_tThread.IsAlive)
			{
				TimCompare.Enabled = false;
				m_tThread = null;
				DoCompareEnd();
			}
		}


		public void StartCompare()
		{
			// Ignored while a comparison is running, so that only one worker fills the list.
			if (m_tThread != null && m_tThread.IsAlive)
			{
				return;
			}

			try
			{
				LisCompare.BeginUpdate();
				LisCompare.Items.Clear();
				LisCompare.EndUpdate();

				// Snapshots are taken before the thread starts, so edits made during the run do
				// not affect it.
				m_saSourceLines = EdtSourceText.Lines;
				m_saDestLines = EdtCompareText.Lines;

				m_tThread = new Thread(DoCompareLoop);
				m_tThread.Start();
				TimCompare.Enabled = true;
			}
			catch (System.Exception)
			{
				// If the thread cannot be started, the result is reported at once from the already
				// cleared list.
				m_tThread = null;
				DoCompareEnd();
			}
		}

		private void DoCompareLoop()
		{
			if (m_saSourceLines == null)
				return;

			int iLineCount = m_saSourceLines.Length;
			if (m_saDestLines != null && m_saDestLines.Length > iLineCount)
				iLineCount = m_saDestLines.Length;

			for (int i = 0; i < iLineCount; i++)
			{
				string sSourceLine = "";
				if (i < m_saSourceLines.Length)
				{
					sSourceLine = m_saSourceLines[i];
				}
				string sDestLine = "";
				if (m_saDestLines != null && i < m_saDestLines.Length)
				{
					sDestLine = m_saDestLines[i];
				}
				if (sSourceLine != sDestLine)
				{
					if (sSourceLine.Length > ClassOptions.TEXTBROWSER_COMPARESTRING_LENGTH)
						sSourceLine = sSourceLine.Substring(0, ClassOptions.TEXTBROWSER_COMPARESTRING_LENGTH);
					if (sDestLine.Length > ClassOptions.TEXTBROWSER_COMPARESTRING_LENGTH)
						sDestLine = sDestLine.Substring(0, ClassOptions.TEXTBROWSER_COMPARESTRING_LENGTH);

					string sCompareResult = sSourceLine + " <=> " + sDestLine;

					// Invoke runs the delegate on the UI thread and waits for it, so the captured
					// loop variable i still holds this iteration's value when the row number i + 1
					// is written.
					this.Invoke(
					(MethodInvoker)delegate
					{
						ListViewItem tItem;
						tItem = LisCompare.Items.Add((i + 1).ToString());
						tItem.SubItems.Add(sCompareResult);
						tItem.EnsureVisible();
					}
					);
				}
			}
		}

		/// <summary>
		/// An empty list after the run means no line differed.
		/// </summary>
		private void DoCompareEnd()
		{
			FrmMessageBox tMBox = new FrmMessageBox(this.Font, m_tLanguage, m_tOptions, this, true);
			if (LisCompare.Items.Count == 0) // no errors
				tMBox.DoMessageBox(m_sMTextIsIdentical);
			else
				tMBox.DoMessageBox(m_sMTextIsDifferent);
		}

		/// <summary>
		/// Only editors having at least iLineNumber lines are scrolled. Each is first set to its
		/// start and scrolled, then the whole target line is selected and scrolled into view.
		/// HideSelection is turned off so the selection stays visible without focus, and a line
		/// number below 1 ends in the swallowed exception.
		/// </summary>
		private void PerformScrollToLine(int iLineNumber)
		{
			try
			{
				if (iLineNumber - 1 < EdtSourceText.Lines.Length)
				{
					EdtSourceText.HideSelection = false;
					EdtSourceText.SelectionStart = 0;
					EdtSourceText.SelectionLength = 0;
					EdtSourceText.ScrollToCaret();

					EdtSourceText.SelectionStart = EdtSourceText.GetFirstCharIndexFromLine(iLineNumber - 1);
					EdtSourceText.SelectionLength = EdtSourceText.Lines[iLineNumber - 1].Length;
					EdtSourceText.ScrollToCaret();
				}

				if (iLineNumber - 1 < EdtCompareText.Lines.Length)
				{
					EdtCompareText.HideSelection = false;
					EdtCompareText.SelectionStart = 0;
					EdtCompareText.SelectionLength = 0;
					EdtCompareText.ScrollToCaret();

					EdtCompareText.SelectionStart = EdtCompareText.GetFirstCharIndexFromLine(iLineNumber - 1);
					EdtCompareText.SelectionLength = EdtCompareText.Lines[iLineNumber - 1].Length;
					EdtCompareText.ScrollToCaret();
				}
			}
			catch (System.Exception)
			{
			}
		}

		private void PerformUpdateTitles()
		{
			if (m_sSourceFile == "")
				LblSourceFile.Text = "...";
			else
				LblSourceFile.Text = m_sSourceFile;

			if (m_sCompareFile == "")
				LblCompareFile.Text = "...";
			else
				LblCompareFile.Text = m_sCompareFile;
		}

		private void PerformUpdateSettings()
		{
			PerformUpdateTitles();
			m_tOptions.m_tFormColors.AssignColorsToForm(this);
		}

		/// <summary>
		/// Resize can be raised before the constructor assigns m_tOptions, hence the check. Columns
		/// share the width less a DPI-scaled margin at 15 % and 85 %; e.g. 733 usable pixels give
		/// 109 and 623.
		/// </summary>
		private void SizeListViewColumns()
		{
			int iListWidth;

			if (m_tOptions != null)
			{
				LisCompare.BeginUpdate();
				iListWidth = LisCompare.Width - m_tOptions.CalcDPIValue(30);
				LisCompare.Columns[ClassOptions.TEXTBROWSER_COMPARECOL_LINE].Width = (int)(iListWidth * 0.15);
				LisCompare.Columns[ClassOptions.TEXTBROWSER_COMPARECOL_DIFFERENCE].Width = (int)(iListWidth * 0.85);
				LisCompare.EndUpdate();
			}
		}

		/// <summary>
		/// With bUseDefaultCharset the file is read without an explicit encoding. Otherwise the
		/// configured charset is used, or with auto-detect on the system default unless detection
		/// returns something other than ASCII, in which case its BodyName is used. That name goes
		/// through GetCharsetEncodingName and CheckCharset before reading. Any failure shows an
		/// error box and returns false with the editor text unchanged.
		/// </summary>
		public bool LoadContent(string sFileName, TextBox tEditControl, bool bUseDefaultCharset)
		{
			FrmMessageBox tMBox = new FrmMessageBox(this.Font, m_tLanguage, m_tOptions, this, true);

			string sCharsetName = m_tOptions.m_sCharset;

			try
			{
				if (bUseDefaultCharset == true)
				{
					tEditControl.Text = File.ReadAllText(sFileName);
				}
				else
				{
					if (m_tOptions.m_bCharsetLoadingAutoDetect == true)
					{
						sCharsetName = ClassOptions.TEXTBROWSER_CHARSET_SYSTEMDEF;
						if (m_tOptions.GetEncodingFromFile(sFileName) != Encoding.ASCII)
							sCharsetName = m_tOptions.GetEncodingFromFile(sFileName).BodyName;
					}

					sCharsetName = m_tOptions.GetCharsetEncodingName(sCharsetName);
					sCharsetName = m_tOptions.CheckCharset(sCharsetName);
					tEditControl.Text = File.ReadAllText(sFileName, Encoding.GetEncoding(sCharsetName));
				}
			}
			catch (System.Exception)
			{
				tMBox.DoMessageBox(m_sMFailedToLoad + ": " + sFileName, FrmMessageBox.MessageBoxType.MBT_ERROR);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Each text is looked up by key with the English fallback given as the second argument.
		/// </summary>
		private void SetLanguage()
		{
			this.Text = m_tLanguage.EntryGetString("FrmCompare.Caption", "Compare text");
			MenFile.Text = m_tLanguage.EntryGetString("FrmCompare.MenFile", "File");
			MenOpenSourceFile.Text = m_tLanguage.EntryGetString("FrmCompare.MenOpenSourceFile", "Open source file");
			MenOpenCompareFile.Text = m_tLanguage.EntryGetString("FrmCompare.MenOpenCompareFile", "Open compare file");
			MenCompareText.Text = m_tLanguage.EntryGetString("FrmCompare.MenCompareFiles", "Compare text");
			MenQuit.Text = m_tLanguage.EntryGetString("FrmCompare.MenQuit", "Quit");
			MenEdit.Text = m_tLanguage.EntryGetString("FrmCompare.MenEdit", "Edit");
			MenCopyResult.Text = m_tLanguage.EntryGetString("FrmCompare.MenCopyResult", "Copy result");
			MenClearAll.Text = m_tLanguage.EntryGetString("FrmCompare.MenClearAll", "Clear all");
			MenGotoSameLine.Text = m_tLanguage.EntryGetString("FrmCompare.MenGotoSameLine", "Goto same line");
			MenRemoveEmptyLines.Text = m_tLanguage.EntryGetString("FrmCompare.MenRemoveEmptyLines", "Remove empty lines");
			LisCompare.Columns[ClassOptions.TEXTBROWSER_COMPARECOL_LINE].Text = m_tLanguage.EntryGetString("FrmCompare.LisCompare0", "Line");
			LisCompare.Columns[ClassOptions.TEXTBROWSER_COMPARECOL_DIFFERENCE].Text = m_tLanguage.EntryGetString("FrmCompare.LisCompare1", "Difference");

			m_sMFailedToLoad = m_tLanguage.EntryGetString("FrmCompare.m_sMFailedToLoad", "Failed to load file");
			m_sMTextIsIdentical = m_tLanguage.EntryGetString("FrmCompare.m_sMTextIsIdentical", "Text is identical.");
			m_sMTextIsDifferent = m_tLanguage.EntryGetString("FrmCompare.m_sMTextIsDifferent", "Text is different.");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The list and splitter dock to the bottom and the panel fills the rest. The editors
		/// inside the panel are placed by hand and repositioned in FrmCompare_Resize. AllowDrop
		/// enables the drag handlers, and TimCompare is owned by components so it is disposed with
		/// the form.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.MenMain = new MenuStrip();
			this.MenFile = new ToolStripMenuItem();
			this.MenOpenSourceFile = new ToolStripMenuItem();
			this.MenOpenCompareFile = new ToolStripMenuItem();
			this.MenCompareText = new ToolStripMenuItem();
			this.MenFileLine01 = new ToolStripSeparator();
			this.MenQuit = new ToolStripMenuItem();
			this.MenEdit = new ToolStripMenuItem();
			this.MenCopyResult = new ToolStripMenuItem();
			this.MenClearAll = new ToolStripMenuItem();
			this.MenGotoSameLine = new ToolStripMenuItem();
			this.MenRemoveEmptyLines = new ToolStripMenuItem();
			this.LisCompare = new ListView();
			this.ColLine = new ColumnHeader();
			this.ColDifference = new ColumnHeader();
			this.SptMain = new Splitter();
			this.PnlMain = new Panel();
			this.LblCompareFile = new Label();
			this.EdtCompareText = new TextBox();
			this.EdtSourceText = new TextBox();
			this.LblSourceFile = new Label();
			this.OpdSource = new OpenFileDialog();
			this.TimCompare = new System.Windows.Forms.Timer(this.components);
			this.OpdCompare = new OpenFileDialog();
			this.MenMain.SuspendLayout();
			this.PnlMain.SuspendLayout();
			this.SuspendLayout();

			// MenMain
			this.MenMain.Items.AddRange(new ToolStripItem[] { this.MenFile, this.MenEdit });
			this.MenMain.Location = new Point(0, 0);
			this.MenMain.Name = "MenMain";
			this.MenMain.Size = new Size(763, 25);
			this.MenMain.TabIndex = 0;
			this.MenMain.Text = "menuStrip1";

			// MenFile
			this.MenFile.DropDownItems.AddRange(new ToolStripItem[] { this.MenOpenSourceFile, this.MenOpenCompareFile, this.MenCompareText, this.MenFileLine01, this.MenQuit });
			this.MenFile.Name = "MenFile";
			this.MenFile.Size = new Size(39, 21);
			this.MenFile.Text = "File";

			// MenOpenSourceFile
			this.MenOpenSourceFile.Name = "MenOpenSourceFile";
			this.MenOpenSourceFile.ShortcutKeys = Keys.Control | Keys.O;
			this.MenOpenSourceFile.Size = new Size(266, 22);
			this.MenOpenSourceFile.Text = "Open source file";
			this.MenOpenSourceFile.Click += new EventHandler(this.MenOpenSourceFile_Click);

			// MenOpenCompareFile
			this.MenOpenCompareFile.Name = "MenOpenCompareFile";
			this.MenOpenCompareFile.ShortcutKeys = Keys.Control | Keys.Shift | Keys.O;
			this.MenOpenCompareFile.Size = new Size(266, 22);
			this.MenOpenCompareFile.Text = "Open compare file";
			this.MenOpenCompareFile.Click += new EventHandler(this.MenOpenCompareFile_Click);

			// MenCompareText
			this.MenCompareText.Name = "MenCompareText";
			this.MenCompareText.ShortcutKeys = Keys.Control | Keys.Shift | Keys.C;
			this.MenCompareText.Size = new Size(266, 22);
			this.MenCompareText.Text = "Compare";
			this.MenCompareText.Click += new EventHandler(this.MenCompareText_Click);

			// MenFileLine01
			this.MenFileLine01.Name = "MenFileLine01";
			this.MenFileLine01.Size = new Size(263, 6);

			// MenQuit
			this.MenQuit.Name = "MenQuit";
			this.MenQuit.ShortcutKeys = Keys.Control | Keys.Q;
			this.MenQuit.Size = new Size(266, 22);
			this.MenQuit.Text = "Quit";
			this.MenQuit.Click += new EventHandler(this.MenQuit_Click);

			// MenEdit
			this.MenEdit.DropDownItems.AddRange(new ToolStripItem[] { this.MenCopyResult, this.MenClearAll, this.MenGotoSameLine, this.MenRemoveEmptyLines });
			this.MenEdit.Name = "MenEdit";
			this.MenEdit.Size = new Size(42, 21);
			this.MenEdit.Text = "Edit";

			// MenCopyResult
			this.MenCopyResult.Name = "MenCopyResult";
			this.MenCopyResult.Size = new Size(210, 22);
			this.MenCopyResult.Text = "Copy result";
			this.MenCopyResult.Click += new EventHandler(this.MenCopyResult_Click);

			// MenClearAll
			this.MenClearAll.Name = "MenClearAll";
			this.MenClearAll.ShortcutKeys = Keys.Control | Keys.D;
			this.MenClearAll.Size = new Size(210, 22);
			this.MenClearAll.Text = "Clear all";
			this.MenClearAll.Click += new EventHandler(this.MenClearAll_Click);

			// MenGotoSameLine
			this.MenGotoSameLine.Name = "MenGotoSameLine";
			this.MenGotoSameLine.ShortcutKeys = Keys.Control | Keys.G;
			this.MenGotoSameLine.Size = new Size(210, 22);
			this.MenGotoSameLine.Text = "Goto same line";
			this.MenGotoSameLine.Click += new EventHandler(this.MenGotoSameLine_Click);

			// MenRemoveEmptyLines
			this.MenRemoveEmptyLines.Name = "MenRemoveEmptyLines";
			this.MenRemoveEmptyLines.Size = new Size(210, 22);
			this.MenRemoveEmptyLines.Text = "Remove empty lines";
			this.MenRemoveEmptyLines.Click += new EventHandler(this.MenRemoveEmptyLines_Click);

			// LisCompare
			this.LisCompare.Columns.AddRange(new ColumnHeader[] { this.ColLine, this.ColDifference });
			this.LisCompare.Dock = DockStyle.Bottom;
			this.LisCompare.HideSelection = false;
			this.LisCompare.Location = new Point(0, 314);
			this.LisCompare.Name = "LisCompare";
			this.LisCompare.Size = new Size(763, 113);
			this.LisCompare.TabIndex = 1;
			this.LisCompare.UseCompatibleStateImageBehavior = false;
			this.LisCompare.View = View.Details;
			this.LisCompare.DoubleClick += new EventHandler(this.LisCompare_DoubleClick);

			// ColLine
			this.ColLine.Text = "Line";
			this.ColLine.Width = 160;

			// ColDifference
			this.ColDifference.Text = "Difference";
			this.ColDifference.Width = 360;

			// SptMain
			this.SptMain.Dock = DockStyle.Bottom;
			this.SptMain.Location = new Point(0, 311);
			this.SptMain.Name = "SptMain";
			this.SptMain.Size = new Size(763, 3);
			this.SptMain.TabIndex = 2;
			this.SptMain.TabStop = false;

			// PnlMain
			this.PnlMain.BackColor = Color.White;
			this.PnlMain.Controls.Add(this.LblCompareFile);
			this.PnlMain.Controls.Add(this.EdtCompareText);
			this.PnlMain.Controls.Add(this.EdtSourceText);
			this.PnlMain.Controls.Add(this.LblSourceFile);
			this.PnlMain.Dock = DockStyle.Fill;
			this.PnlMain.Location = new Point(0, 25);
			this.PnlMain.Name = "PnlMain";
			this.PnlMain.Size = new Size(763, 286);
			this.PnlMain.TabIndex = 3;

			// LblCompareFile
			this.LblCompareFile.Location = new Point(393, 10);
			this.LblCompareFile.Name = "LblCompareFile";
			this.LblCompareFile.Size = new Size(367, 27);
			this.LblCompareFile.TabIndex = 3;
			this.LblCompareFile.Text = "...";

			// EdtCompareText
			this.EdtCompareText.AcceptsReturn = true;
			this.EdtCompareText.AcceptsTab = true;
			this.EdtCompareText.HideSelection = false;
			this.EdtCompareText.Location = new Point(383, 40);
			this.EdtCompareText.MaxLength = 8388608;
			this.EdtCompareText.Multiline = true;
			this.EdtCompareText.Name = "EdtCompareText";
			this.EdtCompareText.ScrollBars = ScrollBars.Both;
			this.EdtCompareText.Size = new Size(378, 246);
			this.EdtCompareText.TabIndex = 2;
			this.EdtCompareText.WordWrap = false;

			// EdtSourceText
			this.EdtSourceText.AcceptsReturn = true;
			this.EdtSourceText.AcceptsTab = true;
			this.EdtSourceText.Location = new Point(0, 40);
			this.EdtSourceText.MaxLength = 8388608;
			this.EdtSourceText.Multiline = true;
			this.EdtSourceText.Name = "EdtSourceText";
			this.EdtSourceText.ScrollBars = ScrollBars.Both;
			this.EdtSourceText.Size = new Size(384, 246);
			this.EdtSourceText.TabIndex = 1;
			this.EdtSourceText.WordWrap = false;

			// LblSourceFile
			this.LblSourceFile.Location = new Point(12, 10);
			this.LblSourceFile.Name = "LblSourceFile";
			this.LblSourceFile.Size = new Size(372, 27);
			this.LblSourceFile.TabIndex = 0;
			this.LblSourceFile.Text = "...";

			// TimCompare
			this.TimCompare.Tick += new EventHandler(this.TimCompare_Tick);

			// FrmCompare
			this.AllowDrop = true;
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new Size(763, 427);
			this.Controls.Add(this.PnlMain);
			this.Controls.Add(this.SptMain);
			this.Controls.Add(this.LisCompare);
			this.Controls.Add(this.MenMain);
			this.DoubleBuffered = true;
			this.Font = new Font("Microsoft Sans Serif", 9F);
			this.MainMenuStrip = this.MenMain;
			this.Name = "FrmCompare";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Compare text";
			this.FormClosing += new FormClosingEventHandler(this.FrmCompare_FormClosing);
			this.DragDrop += new DragEventHandler(this.FrmCompare_DragDrop);
			this.DragEnter += new DragEventHandler(this.FrmCompare_DragEnter);
			this.Resize += new EventHandler(this.FrmCompare_Resize);
			this.MenMain.ResumeLayout(false);
			this.MenMain.PerformLayout();
			this.PnlMain.ResumeLayout(false);
			this.PnlMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
