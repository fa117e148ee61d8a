/*
 * Shows a table of the 256 character codes 0 to 255, each with its decimal number, hex value, sign
 * and HTML entity, and lets the user convert between a typed character and its number. The
 * constructor applies colours, font and language texts, then FillData builds the rows in code
 * order so that a row's index equals its code. The list's click and copy handlers and the two
 * text-change handlers all rely on that. The text boxes update each other through their
 * TextChanged events, and the shared m_bUpdate flag keeps one update from starting another. On
 * resize the columns are split into quarters, and on closing the window's placement is written
 * back into the options.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TextBrowser
{
	/// <summary>
	/// Formular to display a table of ASCII codes.
	/// </summary>
	public partial class FrmASCII : Form
	{
		/// <summary>
		/// Supplies every caption through EntryGetString in SetLanguage, so it must be set before
		/// SetLanguage runs.
		/// </summary>
		private ClassInit  m_tLanguage;
		/// <summary>
		/// Used for colours, DPI scaling, the line-feed constant and the saved window placement;
		/// SizeListViewColumns does nothing while it is null.
		/// </summary>
		private ClassOptions m_tOptions;
		/// <summary>
		/// Guard flag: while true, both TextChanged handlers return at once, so text written by
		/// code does not start another round of updates. Every path that sets it must clear it
		/// again, or typing in the text boxes would stop having any effect.
		/// </summary>
		private bool m_bUpdate;
		
		// Construction and Destruciton
		#region public FrmASCII(Font tFont, ClassInit tLanguage, ClassOptions tOptions)
		/// <summary>
		/// Constructor of the class.
		/// </summary>
		/// <param name="tFont">Font to use.</param>
		/// <param name="tLanguage">Language strings.</param>
		/// <param name="tOptions">Program options.</param>
		public FrmASCII(System.Drawing.Font tFont, ClassInit tLanguage, ClassOptions tOptions)
		{
			// initialisation
			InitializeComponent();

			// variables
			this.m_tLanguage = tLanguage;
			// The options must be stored before the next line, which reads m_tFormColors from
			// them, and before SizeListViewColumns, which skips its work while this field is null.
			this.m_tOptions  = tOptions;
			// The colour assignment runs after InitializeComponent, so the controls it works on
			// already exist.
			this.m_tOptions.m_tFormColors.AssignColorsToForm(this);

			// font
			this.Font = tFont;
			// The menu strip is given the font as well, because a menu strip does not pick up the
			// form's font on its own.
			this.MenMain.Font = tFont;

			// set language
			SetLanguage();

			// data
			this.m_bUpdate = true;
			// Builds all 256 rows in order, so row 0 is code 0 and row 255 is code 255.
			FillData();
			// The flag is cleared here so that later edits by the user reach the TextChanged
			// handlers.
			this.m_bUpdate = false;
			// Called after FillData so the column widths are set on a list that already has its
			// rows.
			SizeListViewColumns();
		}
		#endregion
			
		// Event Handling
		#region private void FrmASCII_Resize(object sender, System.EventArgs e)
		/// <summary>
		/// Resize event of the form.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void FrmASCII_Resize(object sender, System.EventArgs e)
		{
			// Recomputes the four column widths from the list view's new width.
			SizeListViewColumns();
		}
		#endregion
		#region private void FrmASCII_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		/// <summary>
		/// Save the position of the form.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void FrmASCII_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Records where this window was, in the options' m_tASCIIPos; the designer sets
			// StartPosition to Manual, so the form is placed by code and not by the system.
			m_tOptions.m_tASCIIPos.GetFromForm(this,false);
		}
		#endregion
		#region private void MenCopyTable_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Copy the ASCII table.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void MenCopyTable_Click(object sender, System.EventArgs e)
		{
			// variables
			string sTable = "";

			// loop all rows
			for(int iPos=0;iPos<this.LisValues.Items.Count;iPos++)
			{
				// loop all columns
				for(int iCol=0;iCol<4;iCol++)
				{
					// add the column
					sTable += this.LisValues.Items[iPos].SubItems[iCol].Text;
					
					// if not last column add tab
					if(iCol != 3)
					{
						// Columns are tab-separated with no trailing tab; row 0 becomes "0", tab,
						// "00", tab, "Null", tab and an empty HTML cell, then the line feed.
						sTable += "\t";
					}
				}
	
				// add line feed
				sTable += ClassOptions.TEXTBROWSER_LINEFEED;
			}
			
			// copy to clipboard
			Clipboard.SetText(sTable);
		}
		#endregion
		#region private void MenCopyValue_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Copy the selected character.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void MenCopyValue_Click(object sender, System.EventArgs e)
		{
			// any item
			if(this.LisValues.SelectedItems == null
				|| this.LisValues.SelectedItems.Count <= 0)
			{
				// With nothing selected nothing is copied. This handler is also wired to the
				// list's double-click, which is why it reads the selection rather than the sender.
				return;
			}

			// copy the sign
			Clipboard.SetText(((char) this.LisValues.SelectedItems[0].Index).ToString());
		}
		#endregion
		#region private void LisValues_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Display the selected item value.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void LisValues_Click(object sender, System.EventArgs e)
		{
			// any item
			if(this.LisValues.SelectedItems == null
				|| this.LisValues.SelectedItems.Count <= 0)
			{
				// SelectedIndexChanged also fires when the selection is cleared, and then
				// SelectedItems is empty, so the handler stops here.
				return;
			}

			// display character codes
			this.m_bUpdate = true;
			// The row index is the character code, because FillData adds rows in code order and
			// the list is never reordered.
			this.EdtValue.Text    = this.LisValues.SelectedItems[0].Index.ToString();
			// The flag set above keeps this assignment from running EdtASCII_TextChanged and
			// overwriting the other boxes.
			this.EdtASCII.Text    = ((char) this.LisValues.SelectedItems[0].Index).ToString();
			// "X2" pads to at least two hex digits, so index 10 shows "0A" and index 65 shows
			// "41".
			this.EdtValueHex.Text = this.LisValues.SelectedItems[0].Index.ToString("X2");
			// Reads the HTML entity column of the row, which is empty for most codes.
			this.EdtValueHTML.Text = this.LisValues.SelectedItems[0].SubItems[3].Text;
			// Cleared at the end, so that later typing by the user is handled again.
			this.m_bUpdate = false;
		}
		#endregion
		#region private void EdtASCII_TextChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Check ASCII character.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void EdtASCII_TextChanged(object sender, System.EventArgs e)
		{
			// no update
			if(this.m_bUpdate == true) return;

			// set update
			this.m_bUpdate = true;

			// any text
			if(EdtASCII.Text.Length != 0)
			{
				// get character code
				int iCode = EdtASCII.Text[0];

				// set edit
				EdtValue.Text = iCode.ToString();
				// Example: typing "A" gives code 65, so the value box shows "65" and the hex box
				// "41".
				this.EdtValueHex.Text = iCode.ToString("X2");
				// A char is never negative, so only the upper bound is checked; characters above
				// 255 have no row, so the HTML box is cleared.
				if(iCode < LisValues.Items.Count)
					this.EdtValueHTML.Text = LisValues.Items[iCode].SubItems[3].Text;
				else
					this.EdtValueHTML.Text = "";
			}

			// no update
			this.m_bUpdate = false;
		}
		#endregion
		#region private void EdtValue_TextChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Updates the char.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void EdtValue_TextChanged(object sender, System.EventArgs e)
		{
			// no update
			if(this.m_bUpdate == true) return;

			// set update
			this.m_bUpdate = true;

			// any text
			if(EdtValue.Text.Length != 0)
			{
				// Receives the parsed number, which is 0 when the text does not parse.
				int   iCode;
				// Holds the character built from the parsed number.
				char  chCode;

				// get character code
				Int32.TryParse(EdtValue.Text, out iCode);
				// The cast to char keeps only the low 16 bits of the number; unparsable text such
				// as "abc" leaves iCode at 0, so the character box gets code 0 and the hex box
				// "00".
				chCode = (char) iCode;

				// set edit
				EdtASCII.Text      = chCode.ToString();
				// Written while m_bUpdate is still set, so setting EdtASCII.Text just above did
				// not run EdtASCII_TextChanged.
				this.EdtValueHex.Text = iCode.ToString("X2");
				// Both bounds are checked here because a typed number can be negative; "300" or
				// "-5" clears the HTML box instead of indexing past the 256 rows.
				if(iCode >= 0 && iCode < LisValues.Items.Count)
					this.EdtValueHTML.Text = LisValues.Items[iCode].SubItems[3].Text;
				else
					this.EdtValueHTML.Text = "";
			}

			// update finished
			this.m_bUpdate = false;
		}
		#endregion

		// Utils
		#region private void FillData()
		/// <summary>
		/// Fill data lists.
		/// </summary>
		private void FillData()
		{
			// variables
			ListViewItem tItem;

			// clear list
			LisValues.Items.Clear();
			
			// loop all values
			for(int iPos=1;iPos<=256;iPos++)
			{
				// add item
				tItem = LisValues.Items.Add((iPos-1).ToString());

				// set number
				tItem.SubItems.Add((iPos-1).ToString("X2"));

				// set sign
				tItem.SubItems.Add("");
				// The fourth sub-item is the HTML column; it stays empty unless one of the special
				// cases below fills it.
				tItem.SubItems.Add("");

				// any special characters
				if(iPos <= 32)
				{
					// control codes
					if(iPos == 1)  tItem.SubItems[2].Text = "Null";
					// iPos counts from 1, so each name here belongs to code iPos - 1; iPos 2 is
					// code 1.
					if(iPos == 2)  tItem.SubItems[2].Text = "SOH";
					if(iPos == 3)  tItem.SubItems[2].Text = "STX";
					if(iPos == 4)  tItem.SubItems[2].Text = "ETX";
					if(iPos == 5)  tItem.SubItems[2].Text = "EOT";
					if(iPos == 6)  tItem.SubItems[2].Text = "ENQ";
					if(iPos == 7)  tItem.SubItems[2].Text = "ACK";
					if(iPos == 8)  tItem.SubItems[2].Text = "BEL";
					// iPos 9 is code 8, and iPos 11 further down is code 10.
					if(iPos == 9)  tItem.SubItems[2].Text = "Backspc.";
					if(iPos == 10) tItem.SubItems[2].Text = "HT";
					if(iPos == 11) tItem.SubItems[2].Text = "Linefeed";
					if(iPos == 12) tItem.SubItems[2].Text = "VT";
					if(iPos == 13) tItem.SubItems[2].Text = "FF";
					if(iPos == 14) tItem.SubItems[2].Text = "Return";
					if(iPos == 15) tItem.SubItems[2].Text = "SO";
					if(iPos == 16) tItem.SubItems[2].Text = "SI";
					if(iPos == 17) tItem.SubItems[2].Text = "DLE";
					if(iPos == 18) tItem.SubItems[2].Text = "DC1";
					if(iPos == 19) tItem.SubItems[2].Text = "DC2";
					if(iPos == 20) tItem.SubItems[2].Text = "DC3";
					if(iPos == 21) tItem.SubItems[2].Text = "DC4";
					if(iPos == 22) tItem.SubItems[2].Text = "NAK";
					if(iPos == 23) tItem.SubItems[2].Text = "SYN";
					if(iPos == 24) tItem.SubItems[2].Text = "ETB";
					if(iPos == 25) tItem.SubItems[2].Text = "CAN";
					if(iPos == 26) tItem.SubItems[2].Text = "EM";
					if(iPos == 27) tItem.SubItems[2].Text = "SUB";
					if(iPos == 28) tItem.SubItems[2].Text = "Escape";
					if(iPos == 29) tItem.SubItems[2].Text = "FS";
					if(iPos == 30) tItem.SubItems[2].Text = "GS";
					if(iPos == 31) tItem.SubItems[2].Text = "RS";
					if(iPos == 32) tItem.SubItems[2].Text = "US";
				}
				else
				{
					// get char code
					char chCode =  (char) (iPos-1);
	
					// normal characters
					tItem.SubItems[2].Text = "' ";
					// The character is wrapped in quotes so that a space stays visible. The HTML
					// checks below compare against this exact form, such as "' & '". If the
					// wrapping changes, the &amp;, &lt; and &gt; entries stop matching.
					tItem.SubItems[2].Text += chCode.ToString();
					// Example: iPos 39 gives code 38 and the text "' & '", which the &amp; check
					// below matches.
					tItem.SubItems[2].Text += " '";
				}

				// special cases
				if(iPos == 35) tItem.SubItems[3].Text = "&quot;";
				else if(tItem.SubItems[2].Text == "' & '") tItem.SubItems[3].Text = "&amp;";
				else if(tItem.SubItems[2].Text == "' < '") tItem.SubItems[3].Text = "&lt;";
				else if(tItem.SubItems[2].Text == "' > '") tItem.SubItems[3].Text = "&gt;";
				else if(iPos == 162) tItem.SubItems[3].Text = "&iexcl;";
				else if(iPos == 163) tItem.SubItems[3].Text = "&cent;";
				else if(iPos == 164) tItem.SubItems[3].Text = "&pound;";
				else if(iPos == 165) tItem.SubItems[3].Text = "&curren;";
				else if(iPos == 166) tItem.SubItems[3].Text = "&yen;";
				else if(iPos == 167) tItem.SubItems[3].Text = "&brvbar;";
				else if(iPos == 168) tItem.SubItems[3].Text = "&sect;";
				else if(iPos == 169) tItem.SubItems[3].Text = "&uml;";
				else if(iPos == 170) tItem.SubItems[3].Text = "&copy;";
				else if(iPos == 171) tItem.SubItems[3].Text = "&ordf;";
				else if(iPos == 172) tItem.SubItems[3].Text = "&laquo;";
				else if(iPos == 173) tItem.SubItems[3].Text = "&not;";
				else if(iPos == 174) tItem.SubItems[3].Text = "&shy;";
				else if(iPos == 175) tItem.SubItems[3].Text = "&reg;";
				else if(iPos == 176) tItem.SubItems[3].Text = "&macr;";
				else if(iPos == 177) tItem.SubItems[3].Text = "&deg;";
				else if(iPos == 178) tItem.SubItems[3].Text = "&plusmn;";
				else if(iPos == 179) tItem.SubItems[3].Text = "&sup2;";
				else if(iPos == 180) tItem.SubItems[3].Text = "&sup3;";
				else if(iPos == 181) tItem.SubItems[3].Text = "&acute;";
				else if(iPos == 182) tItem.SubItems[3].Text = "&micro;";
				else if(iPos == 183) tItem.SubItems[3].Text = "&para;";
				else if(iPos == 184) tItem.SubItems[3].Text = "&middot;";
				else if(iPos == 185) tItem.SubItems[3].Text = "&cedil;";
				else if(iPos == 186) tItem.SubItems[3].Text = "&sup1;";
				else if(iPos == 187) tItem.SubItems[3].Text = "&ordm;";
				else if(iPos == 188) tItem.SubItems[3].Text = "&raquo;";
				else if(iPos == 189) tItem.SubItems[3].Text = "&frac14;";
				else if(iPos == 190) tItem.SubItems[3].Text = "&frac12;";
				else if(iPos == 191) tItem.SubItems[3].Text = "&frac34;";
				else if(iPos == 192) tItem.SubItems[3].Text = "&iquest;";
				else if(iPos == 193) tItem.SubItems[3].Text = "&Agrave;";
				else if(iPos == 194) tItem.SubItems[3].Text = "&Aacute;";
				else if(iPos == 195) tItem.SubItems[3].Text = "&Acirc;";
				else if(iPos == 196) tItem.SubItems[3].Text = "&Atilde;";
				else if(iPos == 197) tItem.SubItems[3].Text = "&Auml;";
				else if(iPos == 198) tItem.SubItems[3].Text = "&Aring;";
				else if(iPos == 199) tItem.SubItems[3].Text = "&AElig;";
				else if(iPos == 200) tItem.SubItems[3].Text = "&Ccedil;";
				else if(iPos == 201) tItem.SubItems[3].Text = "&Egrave;";
				else if(iPos == 202) tItem.SubItems[3].Text = "&Eacute;";
				else if(iPos == 203) tItem.SubItems[3].Text = "&Ecirc;";
				else if(iPos == 204) tItem.SubItems[3].Text = "&Euml;";
				else if(iPos == 205) tItem.SubItems[3].Text = "&Igrave;";
				else if(iPos == 206) tItem.SubItems[3].Text = "&Iacute;";
				else if(iPos == 207) tItem.SubItems[3].Text = "&Icirc;";
				else if(iPos == 208) tItem.SubItems[3].Text = "&Iuml;";
				else if(iPos == 209) tItem.SubItems[3].Text = "&ETH;";
				else if(iPos == 210) tItem.SubItems[3].Text = "&Ntilde;";
				else if(iPos == 211) tItem.SubItems[3].Text = "&Ograve;";
				else if(iPos == 212) tItem.SubItems[3].Text = "&Oacute;";
				else if(iPos == 213) tItem.SubItems[3].Text = "&Ocirc;";
				else if(iPos == 214) tItem.SubItems[3].Text = "&Otilde;";
				else if(iPos == 215) tItem.SubItems[3].Text = "&Ouml;";
				else if(iPos == 216) tItem.SubItems[3].Text = "&times;";
				else if(iPos == 217) tItem.SubItems[3].Text = "&Oslash;";
				else if(iPos == 218) tItem.SubItems[3].Text = "&Ugrave;";
				else if(iPos == 219) tItem.SubItems[3].Text = "&Uacute;";
				else if(iPos == 220) tItem.SubItems[3].Text = "&Ucirc;";
				else if(iPos == 221) tItem.SubItems[3].Text = "&Uuml;";
				else if(iPos == 222) tItem.SubItems[3].Text = "&Yacute;";
				else if(iPos == 223) tItem.SubItems[3].Text = "&THORN;";
				else if(iPos == 224) tItem.SubItems[3].Text = "&szlig;";
				else if(iPos == 225) tItem.SubItems[3].Text = "&agrave;";
				else if(iPos == 226) tItem.SubItems[3].Text = "&aacute;";
				else if(iPos == 227) tItem.SubItems[3].Text = "&acirc;";
				else if(iPos == 228) tItem.SubItems[3].Text = "&atilde;";
				else if(iPos == 229) tItem.SubItems[3].Text = "&auml;";
				else if(iPos == 230) tItem.SubItems[3].Text = "&aring;";
				else if(iPos == 231) tItem.SubItems[3].Text = "&aelig;";
				else if(iPos == 232) tItem.SubItems[3].Text = "&ccedil;";
				else if(iPos == 233) tItem.SubItems[3].Text = "&egrave;";
				else if(iPos == 234) tItem.SubItems[3].Text = "&eacute;";
				else if(iPos == 235) tItem.SubItems[3].Text = "&ecirc;";
				else if(iPos == 236) tItem.SubItems[3].Text = "&euml;";
				else if(iPos == 237) tItem.SubItems[3].Text = "&igrave;";
				else if(iPos == 238) tItem.SubItems[3].Text = "&iacute;";
				else if(iPos == 239) tItem.SubItems[3].Text = "&icirc;";
				else if(iPos == 240) tItem.SubItems[3].Text = "&iuml;";
				else if(iPos == 241) tItem.SubItems[3].Text = "&eth;";
				else if(iPos == 242) tItem.SubItems[3].Text = "&ntilde;";
				else if(iPos == 243) tItem.SubItems[3].Text = "&ograve;";
				else if(iPos == 244) tItem.SubItems[3].Text = "&oacute;";
				else if(iPos == 245) tItem.SubItems[3].Text = "&ocirc;";
				else if(iPos == 246) tItem.SubItems[3].Text = "&otilde;";
				else if(iPos == 247) tItem.SubItems[3].Text = "&ouml;";
				else if(iPos == 248) tItem.SubItems[3].Text = "&divide;";
				else if(iPos == 249) tItem.SubItems[3].Text = "&oslash;";
				else if(iPos == 250) tItem.SubItems[3].Text = "&ugrave;";
				else if(iPos == 251) tItem.SubItems[3].Text = "&uacute;";
				else if(iPos == 252) tItem.SubItems[3].Text = "&ucirc;";
				else if(iPos == 253) tItem.SubItems[3].Text = "&uuml;";
				else if(iPos == 254) tItem.SubItems[3].Text = "&yacute;";
				else if(iPos == 255) tItem.SubItems[3].Text = "&thorn;";
				else if(iPos == 256) tItem.SubItems[3].Text = "&yuml;";
			}
		}
		#endregion
		#region private void SizeListViewColumns()
		/// <summary>
		/// Sizes the columns of the value list view.
		/// </summary>
		private void SizeListViewColumns()
		{
			// check options
			if(this.m_tOptions != null)
			{
				// begin update
				this.LisValues.BeginUpdate();
	        
				// adjust
				int iWidth = this.LisValues.Width - m_tOptions.CalcDPIValue(30);
				// Takes a DPI-scaled margin from the list width and gives each column a quarter,
				// cut down to a whole number. With a width of 374 and a margin of 30, iWidth is
				// 344 and each column is 86.
				this.LisValues.Columns[0].Width = (int) (iWidth * (0.25)); 
				this.LisValues.Columns[1].Width = (int) (iWidth * (0.25)); 
				this.LisValues.Columns[2].Width = (int) (iWidth * (0.25)); 
				this.LisValues.Columns[3].Width = (int) (iWidth * (0.25)); 
	        
				// end update
				this.LisValues.EndUpdate();
			}
		}
		#endregion
		#region private void SetLanguage()
		/// <summary>
		/// Sets the texts from the language class to the form.
		/// </summary>
		private void SetLanguage()
		{
			// titles
			this.Text         = m_tLanguage.EntryGetString("FrmASCII.Caption" ,"ASCII codes");

			// menu
			MenEdit.Text      = m_tLanguage.EntryGetString("FrmASCII.MenEdit"      ,"Edit");
			// Each lookup passes the language key and the English text also used in the designer.
			MenCopyTable.Text = m_tLanguage.EntryGetString("FrmASCII.MenCopyTable" ,"Copy table");
			// The menu item texts here replace the ones set in InitializeComponent.
			MenCopyValue.Text = m_tLanguage.EntryGetString("FrmASCII.MenCopyValue" ,"Copy value");

			// controls
			this.LblValue.Text               = m_tLanguage.EntryGetString("FrmASCII.LblValue"     ,"Value");
			// Column captions come from keys numbered after the column index, LisValues0 to
			// LisValues3.
			this.LisValues.Columns[0].Text   = m_tLanguage.EntryGetString("FrmASCII.LisValues0"   ,"Number");
			// The English text passed here is "Hex-Value", which differs from the designer's "Hex
			// value".
			this.LisValues.Columns[1].Text   = m_tLanguage.EntryGetString("FrmASCII.LisValues1"   ,"Hex-Value");
			this.LisValues.Columns[2].Text   = m_tLanguage.EntryGetString("FrmASCII.LisValues2"   ,"Sign");
			this.LisValues.Columns[3].Text   = m_tLanguage.EntryGetString("FrmASCII.LisValues3"   ,"HTML");
			// The hex label copies the translated column caption, so this line must run after
			// column 1 is set.
			this.LblValueHex.Text            = this.LisValues.Columns[1].Text;
			// Likewise reuses column 3's caption, so it depends on the assignment to column 3
			// above.
			this.LblValueHTML.Text           = this.LisValues.Columns[3].Text;
		}
		#endregion
	}
}
