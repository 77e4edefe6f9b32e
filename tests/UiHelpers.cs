using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SOLTEBEX.Tests
{
    /// <summary>The main window built as Program builds it, shown under Xvfb, on fresh settings and globals.</summary>
    class Window : IDisposable
    {
        public readonly fmMain Form;

        public Window(Action<RegistryKey> settings = null)
        {
            Registry.CurrentUser.DeleteSubKeyTree(SOLTEBEX.csRegistry, false);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SOLTEBEX.csRegistry))
                if (settings != null)
                    settings(key);
            gFrame.sc_meas = null;
            Form = Program.CreateMainWindow();
            Form.Show();
            Application.DoEvents();
        }

        public T Control<T>(string name) where T : class
        {
            return (T)Private.Get(Form, name);
        }

        /// <summary>Lets the window work until done() holds, at most ten seconds.</summary>
        public void Until(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            Form.FormClosing -= (FormClosingEventHandler)Delegate.CreateDelegate(typeof(FormClosingEventHandler), Form, "fmMain_FormClosing");
            Form.Close();
            Form.Dispose();
            Application.DoEvents();
        }
    }

    static class Ui
    {
        /// <summary>A click as the user makes it, also on controls without PerformClick.</summary>
        public static void Click(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control k in All(c))
                    yield return k;
            }
        }

        public static Control Find(Form f, Func<Control, bool> which)
        {
            return All(f).First(which);
        }

        /// <summary>Answers each modal window that opens, in turn, with the next of the given actions.</summary>
        public static void Answer(params Action<Form>[] answers)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            Form last = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().ToList().LastOrDefault(f => f.Modal && f.Visible);
                if (modal == null || modal == last)
                    return;
                last = modal;
                Action<Form> answer = queue.Dequeue();
                if (queue.Count == 0)
                    timer.Stop();
                // after this tick, as the answer may open the next modal window
                modal.BeginInvoke(answer, modal);
            };
            timer.Start();
        }
    }
}
