// Stand-in for the maker's MITEZA_DIALOG_001 library (the dialog frame), which can't be had: only the members the project calls.
using System;
using System.Windows.Forms;

namespace MITEZA_DIALOG_001
{
    /// <summary>
    /// A click on a control whose Tag is a string puts that string in takeString and runs take().
    /// </summary>
    public class MITEZA_Dialog : Form
    {
        protected System.ComponentModel.IContainer components;
        protected bool firstEntry;
        protected string takeString = "";

        protected override void OnLoad(EventArgs e)
        {
            bindTake(this);
            base.OnLoad(e);
        }

        void bindTake(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.Tag is string)
                    c.Click += (s, a) => { takeString = (string)((Control)s).Tag; take(); };
                bindTake(c);
            }
        }

        public virtual void take() { }

        public void resetTake()
        {
            takeString = "";
        }

        public virtual string getLocalResourceString(string s, string sLocation)
        {
            return "";
        }

        /// <summary>Sets each control's text that the literals hold ("Dialog-control-text").</summary>
        public void getTextFromLiterals()
        {
            foreach (Control c in Controls)
            {
                string t = getLocalResourceString(GetType().Name + "-" + c.Name + "-text", "");
                if (!string.IsNullOrEmpty(t))
                    c.Text = t;
            }
        }
    }
}
