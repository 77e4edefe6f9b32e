/*
 * Asks in a modal dialog whether settings and data should be saved, using two check boxes and
 * built on MITEZA_Dialog. The constructor seeds the boxes from the caller's flags. take() closes
 * with OK or Cancel according to takeString, and the caller then reads settings and data.
 */
using System.Windows.Forms;
using MITEZA_DIALOG_001;
using MITEZA_GDI_OBJECTS_001;

namespace SOLTEBEX {
	public class dlgSave : MITEZA_Dialog {
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1 = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4 = null;
		private System.Windows.Forms.CheckBox cb_Settings = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3 = null;
		private System.Windows.Forms.Label L_cb_Data = null;
		private System.Windows.Forms.CheckBox cb_Data = null;
		private System.Windows.Forms.Label label4 = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5 = null;
		private System.Windows.Forms.Panel panel1 = null;
		private System.Windows.Forms.PictureBox pictureBox1 = null;
		private System.Windows.Forms.Label L_settings = null;
		private System.Windows.Forms.Label label1 = null;
	    
		#region Component Designer generated code
		/// <summary>
		/// These read the check boxes directly on each access, so they report the current box state
		/// whether the dialog ended with OK or Cancel, and callers need DialogResult to tell the
		/// two apart.
		/// </summary>
		public bool settings => cb_Settings.Checked;
		public bool data => cb_Data.Checked;

		#region constructor
		/// <summary>
		/// saveSettings and saveData set the initial check states, so the dialog opens showing the
		/// caller's current choice for settings and data.
		/// </summary>
		public dlgSave(bool saveSettings, bool saveData) {
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		    cb_Settings.Checked = saveSettings;
            cb_Data.Checked = saveData;
		}

		/// <summary>
		/// The eight listed keys for L_settings and L_cb_Data return an empty string instead of the
		/// base lookup, and any other key goes to the base class.
		/// </summary>
		public override string getLocalResourceString (string s, string sLocation)
		{
			switch (s)
			{
				case "DlgSave-L_settings-message":
				case "DlgSave-L_settings-rectangle":
				case "DlgSave-L_settings-helpLocation":
				case "DlgSave-L_settings-title":
				case "DlgSave-L_cb_Data-message":
				case "DlgSave-L_cb_Data-rectangle":
				case "DlgSave-L_cb_Data-helpLocation":
				case "DlgSave-L_cb_Data-title":
					// nothing here
					break;
					
				default: 
					return base.getLocalResourceString (s , sLocation);
			}
			return "";
		}

		// refresh routines
		public void refreshLanguage()
		{
			getTextFromLiterals();
			firstEntry = true;
		}

		#endregion


		#endregion
		#region Component Designer generated code
		// ********** Picture click
		public override void take () {
			base.take ();
			// Both cases set DialogResult explicitly before closing, so the caller sees OK or
			// Cancel.
			switch (takeString)
			{
				case "Cancel":
					DialogResult = DialogResult.Cancel;
					Close();
					break;
				
				case "Ok":
					DialogResult = DialogResult.OK;
					Close();
					break;
			}
			resetTake ();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// label1 and label4 carry the Tags "Ok" and "Cancel" that the cases in take() match.
		/// </summary>
		void InitializeComponent()
		{
			this.components =  new System.ComponentModel.Container();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.cb_Settings = new System.Windows.Forms.CheckBox();
			this.cb_Data = new System.Windows.Forms.CheckBox();
			this.L_settings = new System.Windows.Forms.Label();
			this.L_cb_Data = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			// 
			// settings and data, OK (label1) and Cancel (label4)
			// 
			this.L_settings.Text = "settings";
			this.L_cb_Data.Text = "data";
			this.label1.Name = "label1";
			this.label1.Text = "OK";
			this.label1.Tag = "Ok";
			this.label4.Name = "label4";
			this.label4.Text = "Cancel";
			this.label4.Tag = "Cancel";
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.Controls.Add(this.cb_Settings, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.L_settings, 1, 0);
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.Controls.Add(this.cb_Data, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.L_cb_Data, 1, 0);
			this.tableLayoutPanel5.AutoSize = true;
			this.tableLayoutPanel5.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.label4, 1, 0);
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 0, 2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Controls.Add(this.tableLayoutPanel1);
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox1.Height = 8;
			// 
			// dlgSave
			// 
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pictureBox1);
			this.Text = "Save";
			this.BackColor = helpClass.getColor(92,115,127);
		}
		#endregion
	}
}
