// Stand-in for the maker's MITEZA_MAINFORM_MANUAL_002 library (the main-window frame), which can't be had:
// only the members the project calls.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace MITEZA_MAINFORM_MANUAL_002
{
    public class MITEZA_MainFormManual2 : Form
    {
        /// <summary>When the window loads: title from getProductNameLong, then setButtons and refreshLanguage.</summary>
        protected override void OnLoad(EventArgs e)
        {
            Text = getProductNameLong();
            setButtons();
            refreshLanguage();
            base.OnLoad(e);
        }

        public virtual void OpenManual() { }
        public virtual string getAppGuid() { return ""; }
        public virtual string getInfoTitle() { return ""; }
        public virtual string getProductNameShort() { return ""; }
        public virtual string getProductNameLong() { return ""; }
        public virtual string getRegPath() { return ""; }
        public virtual string getLocalResourceString(string s, string sLocation) { return ""; }
        public virtual void refreshLanguage() { }
        public virtual void setButtons() { }
        public virtual void selectButton(Button btn, bool selectedState) { }

        /// <summary>Marks btn as selected or not; lockStart keeps whether the start button is locked.</summary>
        public void selectButton(Button btn, bool selectedState, ref bool lockStart)
        {
            if (btn != null)
                btn.BackColor = selectedState ? SystemColors.Highlight : SystemColors.Control;
        }

        /// <summary>Opens a PDF file with the desktop's viewer.</summary>
        public void OpenPdf(string file)
        {
            Process.Start(file);
        }

        /// <summary>Waits the given milliseconds while the window keeps handling its messages.</summary>
        public void Delay(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
