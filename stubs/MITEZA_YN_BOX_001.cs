// Stand-in for the maker's MITEZA_YN_BOX_001 library (message and input boxes), which can't be had:
// only the members the project calls.
using System.Windows.Forms;

namespace MITEZA_YN_BOX_001
{
    public class cParRplFieldSystem
    {
        readonly Form owner;

        public cParRplFieldSystem(Form owner)
        {
            this.owner = owner;
        }

        /// <summary>The message text with its parameter fields filled; this program's messages have none.</summary>
        public string _getPar(string text)
        {
            return text;
        }

        /// <summary>Asks for a number under text; returns it, or -1 when cancelled or not a number.</summary>
        public int _getPar(string text, bool number)
        {
            using (Form box = new Form { Text = text, Name = "cParRplFieldSystem", AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink })
            {
                FlowLayoutPanel flow = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };
                TextBox input = new TextBox { Name = "input" };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                flow.Controls.AddRange(new Control[] { new Label { Text = text, AutoSize = true }, input, ok, cancel });
                box.Controls.Add(flow);
                box.AcceptButton = ok;
                box.CancelButton = cancel;
                int value;
                if (box.ShowDialog(owner) == DialogResult.OK && int.TryParse(input.Text, out value))
                    return value;
                return -1;
            }
        }
    }
}
