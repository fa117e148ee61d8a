// Note! This form is generated and modified by the Visual Studio Forms Designer. Only do editing
// with the designer unless it is absolutely required. 

namespace TextBrowser
{
	partial class FrmASCII
	{
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.MenMain = new System.Windows.Forms.MenuStrip();
			this.MenEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.MenCopyValue = new System.Windows.Forms.ToolStripMenuItem();
			this.MenCopyTable = new System.Windows.Forms.ToolStripMenuItem();
			this.PnlCalc = new System.Windows.Forms.Panel();
			this.EdtValue = new System.Windows.Forms.TextBox();
			this.LblValue = new System.Windows.Forms.Label();
			this.LblEquals = new System.Windows.Forms.Label();
			this.EdtASCII = new System.Windows.Forms.TextBox();
			this.LblASCII = new System.Windows.Forms.Label();
			this.LisValues = new System.Windows.Forms.ListView();
			this.ColNumber = new System.Windows.Forms.ColumnHeader();
			this.ColHexValue = new System.Windows.Forms.ColumnHeader();
			this.ColSign = new System.Windows.Forms.ColumnHeader();
			this.ColHTML = new System.Windows.Forms.ColumnHeader();
			this.EdtValueHex = new System.Windows.Forms.TextBox();
			this.LblValueHex = new System.Windows.Forms.Label();
			this.EdtValueHTML = new System.Windows.Forms.TextBox();
			this.LblValueHTML = new System.Windows.Forms.Label();
			this.MenMain.SuspendLayout();
			this.PnlCalc.SuspendLayout();
			this.SuspendLayout();
			// 
			// MenMain
			// 
			this.MenMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																					  this.MenEdit});
			this.MenMain.Location = new System.Drawing.Point(0, 0);
			this.MenMain.Name = "MenMain";
			this.MenMain.Size = new System.Drawing.Size(374, 25);
			this.MenMain.TabIndex = 0;
			this.MenMain.Text = "menuStrip1";
			// 
			// MenEdit
			// 
			this.MenEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																							  this.MenCopyValue,
																							  this.MenCopyTable});
			this.MenEdit.Name = "MenEdit";
			this.MenEdit.Size = new System.Drawing.Size(42, 21);
			this.MenEdit.Text = "Edit";
			// 
			// MenCopyValue
			// 
			this.MenCopyValue.Name = "MenCopyValue";
			this.MenCopyValue.Size = new System.Drawing.Size(140, 22);
			this.MenCopyValue.Text = "Copy value";
			this.MenCopyValue.Click += new System.EventHandler(this.MenCopyValue_Click);
			// 
			// MenCopyTable
			// 
			this.MenCopyTable.Name = "MenCopyTable";
			this.MenCopyTable.Size = new System.Drawing.Size(140, 22);
			this.MenCopyTable.Text = "Copy table";
			this.MenCopyTable.Click += new System.EventHandler(this.MenCopyTable_Click);
			// 
			// PnlCalc
			// 
			this.PnlCalc.BackColor = System.Drawing.Color.White;
			this.PnlCalc.Controls.Add(this.EdtValueHTML);
			this.PnlCalc.Controls.Add(this.LblValueHTML);
			this.PnlCalc.Controls.Add(this.EdtValueHex);
			this.PnlCalc.Controls.Add(this.LblValueHex);
			this.PnlCalc.Controls.Add(this.EdtValue);
			this.PnlCalc.Controls.Add(this.LblValue);
			this.PnlCalc.Controls.Add(this.LblEquals);
			this.PnlCalc.Controls.Add(this.EdtASCII);
			this.PnlCalc.Controls.Add(this.LblASCII);
			this.PnlCalc.Dock = System.Windows.Forms.DockStyle.Top;
			this.PnlCalc.Location = new System.Drawing.Point(0, 25);
			this.PnlCalc.Name = "PnlCalc";
			this.PnlCalc.Size = new System.Drawing.Size(374, 76);
			this.PnlCalc.TabIndex = 1;
			// 
			// EdtValue
			// 
			this.EdtValue.Location = new System.Drawing.Point(290, 13);
			this.EdtValue.Name = "EdtValue";
			this.EdtValue.Size = new System.Drawing.Size(37, 21);
			this.EdtValue.TabIndex = 4;
			this.EdtValue.TextChanged += new System.EventHandler(this.EdtValue_TextChanged);
			// 
			// LblValue
			// 
			this.LblValue.AutoSize = true;
			this.LblValue.Location = new System.Drawing.Point(199, 16);
			this.LblValue.Name = "LblValue";
			this.LblValue.Size = new System.Drawing.Size(38, 15);
			this.LblValue.TabIndex = 3;
			this.LblValue.Text = "Value";
			// 
			// LblEquals
			// 
			this.LblEquals.AutoSize = true;
			this.LblEquals.Location = new System.Drawing.Point(173, 16);
			this.LblEquals.Name = "LblEquals";
			this.LblEquals.Size = new System.Drawing.Size(14, 15);
			this.LblEquals.TabIndex = 2;
			this.LblEquals.Text = "=";
			// 
			// EdtASCII
			// 
			this.EdtASCII.Location = new System.Drawing.Point(121, 13);
			this.EdtASCII.MaxLength = 1;
			this.EdtASCII.Name = "EdtASCII";
			this.EdtASCII.Size = new System.Drawing.Size(37, 21);
			this.EdtASCII.TabIndex = 1;
			this.EdtASCII.TextChanged += new System.EventHandler(this.EdtASCII_TextChanged);
			// 
			// LblASCII
			// 
			this.LblASCII.AutoSize = true;
			this.LblASCII.Location = new System.Drawing.Point(12, 16);
			this.LblASCII.Name = "LblASCII";
			this.LblASCII.Size = new System.Drawing.Size(36, 15);
			this.LblASCII.TabIndex = 0;
			this.LblASCII.Text = "ASCII";
			// 
			// LisValues
			// 
			this.LisValues.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.ColNumber,
																						this.ColHexValue,
																						this.ColSign,
																						this.ColHTML});
			this.LisValues.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LisValues.Location = new System.Drawing.Point(0, 101);
			this.LisValues.Name = "LisValues";
			this.LisValues.Size = new System.Drawing.Size(374, 253);
			this.LisValues.TabIndex = 2;
			this.LisValues.UseCompatibleStateImageBehavior = false;
			this.LisValues.View = System.Windows.Forms.View.Details;
			this.LisValues.SelectedIndexChanged += new System.EventHandler(this.LisValues_Click);
			this.LisValues.Click += new System.EventHandler(this.LisValues_Click);
			this.LisValues.DoubleClick += new System.EventHandler(this.MenCopyValue_Click);
			// 
			// ColNumber
			// 
			this.ColNumber.Text = "Number";
			this.ColNumber.Width = 100;
			// 
			// ColHexValue
			// 
			this.ColHexValue.Text = "Hex value";
			this.ColHexValue.Width = 100;
			// 
			// ColSign
			// 
			this.ColSign.Text = "Sign";
			this.ColSign.Width = 100;
			// 
			// ColHTML
			// 
			this.ColHTML.Text = "HTML";
			this.ColHTML.Width = 100;
			// 
			// EdtValueHex
			// 
			this.EdtValueHex.Location = new System.Drawing.Point(121, 44);
			this.EdtValueHex.Name = "EdtValueHex";
			this.EdtValueHex.ReadOnly = true;
			this.EdtValueHex.Size = new System.Drawing.Size(66, 21);
			this.EdtValueHex.TabIndex = 6;
			// 
			// LblValueHex
			// 
			this.LblValueHex.AutoSize = true;
			this.LblValueHex.Location = new System.Drawing.Point(12, 47);
			this.LblValueHex.Name = "LblValueHex";
			this.LblValueHex.Size = new System.Drawing.Size(74, 15);
			this.LblValueHex.TabIndex = 5;
			this.LblValueHex.Text = "Value (HEX)";
			// 
			// EdtValueHTML
			// 
			this.EdtValueHTML.Location = new System.Drawing.Point(290, 44);
			this.EdtValueHTML.Name = "EdtValueHTML";
			this.EdtValueHTML.ReadOnly = true;
			this.EdtValueHTML.Size = new System.Drawing.Size(66, 21);
			this.EdtValueHTML.TabIndex = 8;
			// 
			// LblValueHTML
			// 
			this.LblValueHTML.AutoSize = true;
			this.LblValueHTML.Location = new System.Drawing.Point(199, 47);
			this.LblValueHTML.Name = "LblValueHTML";
			this.LblValueHTML.Size = new System.Drawing.Size(83, 15);
			this.LblValueHTML.TabIndex = 7;
			this.LblValueHTML.Text = "Value (HTML)";
			// 
			// FrmASCII
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(374, 354);
			this.Controls.Add(this.LisValues);
			this.Controls.Add(this.PnlCalc);
			this.Controls.Add(this.MenMain);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.MainMenuStrip = this.MenMain;
			this.Name = "FrmASCII";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "FrmASCII";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmASCII_FormClosing);
			this.Resize += new System.EventHandler(this.FrmASCII_Resize);
			this.MenMain.ResumeLayout(false);
			this.MenMain.PerformLayout();
			this.PnlCalc.ResumeLayout(false);
			this.PnlCalc.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Windows Form Designer generated code

		private System.Windows.Forms.MenuStrip MenMain;
		private System.Windows.Forms.ToolStripMenuItem MenEdit;
		private System.Windows.Forms.ToolStripMenuItem MenCopyValue;
		private System.Windows.Forms.ToolStripMenuItem MenCopyTable;
		private System.Windows.Forms.Panel PnlCalc;
		private System.Windows.Forms.TextBox EdtValue;
		private System.Windows.Forms.Label LblValue;
		private System.Windows.Forms.Label LblEquals;
		private System.Windows.Forms.TextBox EdtASCII;
		private System.Windows.Forms.Label LblASCII;
		private System.Windows.Forms.ListView LisValues;
		private System.Windows.Forms.ColumnHeader ColNumber;
		private System.Windows.Forms.ColumnHeader ColHexValue;
		private System.Windows.Forms.ColumnHeader ColSign;
		private System.Windows.Forms.ColumnHeader ColHTML;
		private System.Windows.Forms.TextBox EdtValueHex;
		private System.Windows.Forms.Label LblValueHex;
		private System.Windows.Forms.TextBox EdtValueHTML;
		private System.Windows.Forms.Label LblValueHTML;
	}
}
