using System;
using System.Runtime;
using System.Windows.Forms;
using MITEZA_APPLICATION_BASE_CLASSES_001;
using MITEZA_DIALOG_001;
using MITEZA_EXCEPTION_HANDLING_BASE_CLASSE_001;
using MITEZA_GDI_OBJECTS_001;
using MITEZA_HTML_OBJECT_001;
using SOLTEBEX.LIB;
using MITEZA_VISA_001;
using MITEZA_WEB_001;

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
			// Export holds the caller's value until Ok overwrites it, so on Cancel the caller gets
			// back what it passed in.
			this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer | System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
		}

		public override string getLocalResourceString (string s, string sLocation)
		{
		    // Only the listed help keys for pictureBox3 resolve to an empty string; every other
		    // key goes to the base lookup.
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
			// firstEntry is set again so the refreshed texts count as a fresh first display.
			firstEntry = true;
		}

		void radioButton_CheckedChanged(Object sender, EventArgs e)
		{
		}

		// ********** Picture click
		public override void take () {
			// base.take() runs first because the switch reads the takeString it leaves behind.
			base.take ();
			switch (takeString)
			{
				// Cancel closes without setting DialogResult, and Export keeps its constructor
				// value.
				case "Cancel":
					Close();
					break;
				
				case "Ok":
                    // Any state other than radioButton1 checked gives Grace, including neither
                    // button checked.
                    Export = radioButton1.Checked == true ? SOLTEBEX.ExportType.Gnuplot : SOLTEBEX.ExportType.Grace;
                    this.DialogResult = DialogResult.OK;
                    Close();
					break;
			}
			// Cleared after every click, including unknown strings, so the next click starts from
			// an empty takeString.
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

		void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DlgExportType));
			this.components =  new System.ComponentModel.Container();
			
			// 
			// DlgExportType
			// 
			this.BackColor = helpClass.getColor(92,115,127);
		}
	}
}
