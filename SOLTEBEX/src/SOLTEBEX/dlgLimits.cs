/*
 * Edits a numeric range as two text boxes, from and to, in a modal dialog built on MITEZA_Dialog.
 * The caller sets low and high and calls setData to copy them into the boxes. On "Ok", take() runs
 * checkInput, which writes the parsed values back only when both parse and otherwise keeps the
 * dialog open. The caller reads the results from low and high after the dialog returns
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using MITEZA_DIALOG_001;
using MITEZA_GDI_OBJECTS_001;

namespace SOLTEBEX {
	public class dlgLimits : MITEZA_Dialog {
		private System.Windows.Forms.Label label2 = null;
		private System.Windows.Forms.Label label1 = null;
		private System.Windows.Forms.PictureBox pb_take = null;
		private System.Windows.Forms.Label label5 = null;
		private System.Windows.Forms.TextBox tb_from = null;
		private System.Windows.Forms.Panel pnBackGround = null;
		private System.Windows.Forms.Label l_limits = null;
		private System.Windows.Forms.PictureBox pbTop = null;
		private System.Windows.Forms.PictureBox pictureBox4 = null;
		private System.Windows.Forms.TextBox tb_to = null;
		private System.Windows.Forms.Label label4 = null;
		private System.Windows.Forms.PictureBox pictureBox3 = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2 = null;
		private System.Windows.Forms.Label label3 = null;
	    
		#region Properties
		/// <summary>
		/// Both default to 0.0, so calling setData without assigning them first shows 0 in each
		/// box.
		/// </summary>
		public double high { get; set; } = 0.0;
		public double low { get; set; } = 0.0;

		String unit;

		#endregion

		public dlgLimits(String unit)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

		    this.unit = unit;
		}

		public override string getLocalResourceString(string s, string sLocation)
		{
		    switch (s)
		    {
		        case "DlgLimits-label4-message":
		        case "DlgLimits-label4-rectangle":
		        case "DlgLimits-label4-helpLocation":
		        case "DlgLimits-label4-title":
		        case "DlgLimits-pb_take-message":
		        case "DlgLimits-pb_take-rectangle":
		        case "DlgLimits-pb_take-helpLocation":
		        case "DlgLimits-pb_take-title":
		        case "DlgLimits-pbTop-message":
		        case "DlgLimits-pbTop-rectangle":
		        case "DlgLimits-pbTop-helpLocation":
		        case "DlgLimits-pbTop-title":
		            // nothing here
		            break;

		        default:
		            return base.getLocalResourceString(s, sLocation);

		    }
		    return "";
		}

		// refresh all texts
		public void refreshLanguage()
		{
			getTextFromLiterals();
			firstEntry = true;
		}



		/// <summary>
		/// The caller must call this after setting low and high, because the constructor does not
		/// fill the text boxes. ToString here and TryParse in checkInput both use the current
		/// culture, so the text round-trips.
		/// </summary>
		public void setData()
		{
		    tb_from.Text = low.ToString();
		    tb_to.Text = high.ToString();
		}
		bool checkInput()
		{
		    double h, l;
		    // Both boxes must parse before either property changes, so "3" and "abc" leave low and
		    // high untouched. No order is enforced: from 5 and to 2 stores low 5 and high 2.
		    if (     double.TryParse(tb_from.Text, out l)
		          && double.TryParse(tb_to.Text,   out h))

		    {
		        high = h;
		        low = l;
		        return true;
		    }
		    // No result is set, so the modal dialog stays open and the user can correct the entry.
		    DialogResult = DialogResult.None;
		    return false;
		}


		// take event
		public override void take()
		{
		    base.take();
		    switch (takeString)
			{
				case "Cancel":
				    DialogResult = DialogResult.Cancel;
					Close();
					break;
				case "Ok":
		            // On a failed parse the break still reaches resetTake, and the dialog stays
		            // open for another attempt.
		            if (!checkInput ())
		                break;
				    DialogResult = DialogResult.OK;
					Close ();
					break;
			}
			resetTake ();
		}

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

		#region Component Designer generated code
		void InitializeComponent()
		{
			this.components =  new System.ComponentModel.Container();
			this.pnBackGround = new System.Windows.Forms.Panel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.l_limits = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.tb_from = new System.Windows.Forms.TextBox();
			this.tb_to = new System.Windows.Forms.TextBox();
			this.pb_take = new System.Windows.Forms.PictureBox();
			this.pbTop = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			// 
			// labels and inputs: from / to, OK (label3) and Cancel (label4)
			// 
			this.l_limits.Text = "limits";
			this.label1.Text = "from";
			this.label2.Text = "to";
			this.tb_from.Name = "tb_from";
			this.tb_to.Name = "tb_to";
			this.label3.Name = "label3";
			this.label3.Text = "OK";
			this.label3.Tag = "Ok";
			this.label4.Name = "label4";
			this.label4.Text = "Cancel";
			this.label4.Tag = "Cancel";
			this.pb_take.Name = "pb_take";
			this.pb_take.Tag = "Ok";
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Controls.Add(this.l_limits, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.label5, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.label1, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.tb_from, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this.label2, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.tb_to, 1, 2);
			this.tableLayoutPanel2.Controls.Add(this.label3, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this.label4, 1, 3);
			this.tableLayoutPanel2.Controls.Add(this.pb_take, 0, 4);
			this.tableLayoutPanel2.Controls.Add(this.pictureBox3, 1, 4);
			this.tableLayoutPanel2.Controls.Add(this.pictureBox4, 2, 4);
			this.pnBackGround.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnBackGround.Controls.Add(this.tableLayoutPanel2);
			this.pbTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pbTop.Height = 8;
			// 
			// dlgLimits
			// 
			this.Controls.Add(this.pnBackGround);
			this.Controls.Add(this.pbTop);
			this.Text = "Limits";
			this.BackColor = helpClass.getColor(92,115,127);
		}
		#endregion
	}
}
