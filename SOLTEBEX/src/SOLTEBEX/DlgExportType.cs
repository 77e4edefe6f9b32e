/*
 * Lets the user choose between exporting the selected records or all records, built on
 * MITEZA_Dialog. The constructor stores the caller's ExportType in Export. take() switches on
 * takeString, and only the "Ok" case overwrites Export from the radio buttons and sets
 * DialogResult.OK. The case strings match the Tag values given to the OK and Cancel labels in
 * InitializeComponent.
 */
using System;
using System.Windows.Forms;
using MITEZA_DIALOG_001;
using MITEZA_GDI_OBJECTS_001;

namespace SOLTEBEX
{
	public class DlgExportType : MITEZA_Dialog
	{
		private System.Windows.Forms.PictureBox pictureBox1 = null;
		private System.Windows.Forms.Panel panel1 = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1 = null;
		private System.Windows.Forms.RadioButton radioButton2 = null;
		private System.Windows.Forms.RadioButton radioButton1 = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2 = null;
		private System.Windows.Forms.Label L_bt_OK = null;
		private System.Windows.Forms.Label L_bt_Cancel = null;
		private System.Windows.Forms.PictureBox pictureBox3 = null;
		private System.Windows.Forms.PictureBox pictureBox2 = null;
	    
		#region fields
		/// <summary>
		/// Holds the caller's value until OK is taken, so after Cancel it still returns the value
		/// passed to the constructor.
		/// </summary>
		public SOLTEBEX.ExportType Export
		{
		    get; set;
		}
		#endregion

		public DlgExportType(SOLTEBEX.ExportType exp) {
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

		    Export = exp;
			// Double buffering with user painting reduces flicker, and
			// SupportsTransparentBackColor lets this control accept a transparent BackColor.
			this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer | System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
		}

		public override string getLocalResourceString (string s, string sLocation)
		{
		    // The four listed pictureBox3 keys return an empty string instead of the base lookup,
		    // and every other key falls through to the base class.
		    switch (s)
		    {
		        case "DlgExportType-pictureBox3-message":
		        case "DlgExportType-pictureBox3-rectangle":
		        case "DlgExportType-pictureBox3-helpLocation":
		        case "DlgExportType-pictureBox3-title":
		            // nothing here
		            break;

		        default:
		            return base.getLocalResourceString (s, sLocation);
		    }
		    return "";
		}

		// refresh routines
		public void refreshLanguage()
		{
			getTextFromLiterals();
			firstEntry = true;
		}

		void radioButton_CheckedChanged(Object sender, EventArgs e)
		{
		}

		// ********** Picture click
		public override void take () {
			base.take ();
			switch (takeString)
			{
				case "Cancel":
					Close();
					break;
				
				case "Ok":
                    // Any state other than radioButton1 checked gives all records, including
                    // neither button checked.
                    Export = radioButton1.Checked ? SOLTEBEX.ExportType.SELECTED_RECORDS : SOLTEBEX.ExportType.ALL_RECORDS;
                    this.DialogResult = DialogResult.OK;
                    Close();
					break;
			}
			resetTake();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// radioButton1 starts checked, so pressing OK without touching the buttons yields
		/// SELECTED_RECORDS.
		/// </summary>
		void InitializeComponent()
		{
			this.components =  new System.ComponentModel.Container();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.L_bt_OK = new System.Windows.Forms.Label();
			this.L_bt_Cancel = new System.Windows.Forms.Label();
			// 
			// radioButton1, radioButton2
			// 
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Text = "selected records";
			this.radioButton1.AutoSize = true;
			this.radioButton1.Checked = true;
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Text = "all records";
			this.radioButton2.AutoSize = true;
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.Controls.Add(this.radioButton1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.radioButton2, 0, 1);
			// 
			// L_bt_OK, L_bt_Cancel
			// 
			this.L_bt_OK.Name = "L_bt_OK";
			this.L_bt_OK.Text = "OK";
			this.L_bt_OK.Tag = "Ok";
			this.L_bt_Cancel.Name = "L_bt_Cancel";
			this.L_bt_Cancel.Text = "Cancel";
			this.L_bt_Cancel.Tag = "Cancel";
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.Controls.Add(this.L_bt_OK, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.L_bt_Cancel, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.pictureBox2, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.pictureBox3, 3, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Controls.Add(this.tableLayoutPanel1);
			this.panel1.Controls.Add(this.tableLayoutPanel2);
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox1.Height = 8;
			// 
			// DlgExportType
			// 
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pictureBox1);
			this.Text = "Export";
			this.BackColor = helpClass.getColor(92,115,127);
		}
	}
}
