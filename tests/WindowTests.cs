/*
 * Runs the main form through its user-facing paths and checks the visible result: lexicon
 * captions, the scale driver list and F2 menu, reading measurements from a serial port, sessions,
 * CSV export, limits, saving on close, the manual error box, the factory state prompt, panel
 * swapping and key handling. Each test builds a Window whose Form is an fmMain and disposes it at
 * the end. Actions for a dialog are handed over before the click that opens it, and private
 * members of the form are reached by name. Several tests inspect gFrame.sc_meas, the current
 * session, which each new-session click replaces.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using MITEZA_GLOBALS_001;
using TextValueModels;
using Xunit;

namespace SOLTEBEX.Tests
{
    public class WindowTests
    {
        [Fact]
        public void Start_shows_the_lexicon_captions_and_the_drivers()
        {
            using (Window w = new Window())
            {
                TabControl tc = w.Control<TabControl>("tcMain");
                // The six main tab captions must match in this order; a failed lexicon lookup
                // would show the placeholder text instead.
                Assert.Equal(new[] { "session search", "data input", "session settings", "communication", "program settings", "debug" },
                    tc.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
                Assert.Equal(5, w.Control<TabControl>("tcSetting").TabPages.Count);
                Assert.Equal(msg.productNameLong, w.Form.Text);
                Assert.Equal("new\ntemplate", w.Control<Button>("btTemplateNew").Text);
                // setButtons ran to its end
                Assert.Equal("manual", w.Control<Button>("btHelp").Text);
                // No control on the form may carry the placeholder that NameSub returns for a
                // missing key.
                Assert.DoesNotContain(Ui.All(w.Form), c => c.Text.StartsWith("error while searching"));
                // The drivers appear in this order; index 7 is checked for its Guid and index 0
                // for a file that exists on disk.
                Assert.Equal(new[] { "MITEZA-PB N Serie", "MITEZA-BSH Serie", "MITEZA-LS Serie", "MITEZA-SW Serie", "MITEZA-ABT Serie", "MITEZA-DPS 25", "MITEZA-PCS 30", "MITEZA-PS Serie" },
                    w.Form.scalePaths.Select(d => d.Name).ToArray());
                Assert.Equal("2439E118F9FA4AA7AB9D1CE5F5418D38", w.Form.scalePaths[7].Guid);
                Assert.True(File.Exists(w.Form.scalePaths[0].Path));
            }
        }

        [Fact]
        public void NameSub_falls_back_to_a_placeholder_for_a_missing_key()
        {
            using (Window w = new Window())
            {
                // A key absent from the lexicon yields the placeholder, which names the lookup and
                // the key.
                Assert.Equal("error while searching (fmMain_Language) for 99999", w.Form.NameSub("99999"));
                // the language is the one the menu names
                w.Control<ToolStripMenuItem>("tsME_Language").Text = "Klingon";
                // With an unknown language name, the lookup for 11456 also falls back to the
                // placeholder.
                Assert.StartsWith("error while searching", w.Form.NameSub("11456"));
            }
        }

        static ContextMenuStrip Menu(Window w)
        {
            // F2 passed to KeyEventProcess builds the scaleMenu field, which is then read back by
            // name.
            Private.Call(w.Form, "KeyEventProcess", Keys.F2);
            return w.Control<ContextMenuStrip>("scaleMenu");
        }

        [Fact]
        public void F2_menu_makes_the_chosen_driver_the_active_scale()
        {
            using (Window w = new Window())
            {
                ContextMenuStrip menu = Menu(w);
                Assert.Equal("miteza-soft sc auswählen", menu.Items[0].Text);
                // Item 0 is the heading and the rest list the drivers in scalePaths order, so menu
                // item 3 is driver 2.
                Assert.Equal(w.Form.scalePaths.Select(d => d.Name), menu.Items.Cast<ToolStripItem>().Skip(1).Select(i => i.Text));
                ToolStripItem ls = menu.Items[3];
                Assert.Equal(new LabelValuePair<string, scaleDll>("MITEZA-LS Serie", w.Form.scalePaths[2]), ls.Tag);
                // Clicking the item shows the driver's name and stores the expected value under
                // Waage in the form's settings.
                ls.PerformClick();
                Assert.Equal("MITEZA-LS Serie", w.Control<TextBox>("tbMainScale").Text);
                Assert.Equal("4335ECC2F56340DB9CAB7705CA57BA00", ((Dictionary<string, string>)Private.Get(w.Form, "settings"))["Waage"]);
            }
        }

        [Fact]
        public void Measuring_reads_the_scale_port_into_the_current_session()
        {
            string port = Path.Combine(Path.GetTempPath(), "soltebex-test-scale"), device = port + "-device";
            // socat links two pseudo-terminals: the form opens port, and bytes the test writes
            // into device arrive at port.
            Process socat = Process.Start("socat", "pty,raw,echo=0,link=" + port + " pty,raw,echo=0,link=" + device);
            try
            {
                while (!File.Exists(device)) System.Threading.Thread.Sleep(50);
                // the stored scale (LS) opens at start
                using (Window w = new Window(k => { k.SetValue("Port", port); k.SetValue("Waage", "4335ECC2F56340DB9CAB7705CA57BA00"); }))
                {
                    // The status box shows the port named in the stored settings, so the port was
                    // opened at start.
                    Assert.Equal(port, w.Control<TextBox>("tbMainScaleStatus").Text);
                    FileStream scale = new FileStream(device, FileMode.Open, FileAccess.Write);
                    Action<string> send = text => { byte[] b = System.Text.Encoding.ASCII.GetBytes(text); scale.Write(b, 0, b.Length); scale.Flush(); };
                    // Two complete lines and a partial third: only the complete lines become
                    // values, and the last one read, 12.25, is what the value box shows.
                    send("GROSS:  18.5 kg\r\nGROSS:  12.25 kg\r\nNET:  1");
                    TextBox value = w.Control<TextBox>("tbMainScaleDataValue");
                    w.Until(() => value.Text != "");
                    // The expected text is formatted with F2 in the current culture, so the
                    // comparison holds whatever the decimal separator is.
                    Assert.Equal(12.25.ToString("F2"), value.Text);
                    // The unit keeps the space that followed the number in the line.
                    Assert.Equal(" kg", w.Control<TextBox>("tbMainScaleMeasured").Text);
                    Assert.Equal("2", w.Control<Button>("btInputSessionCount").Text);
                    Assert.Equal(new[] { 12.25, 18.5 }, gFrame.sc_meas.values.Select(v => v.dVal));
                    Assert.Equal(2, gFrame.sc_meas.OkCount);
                    Assert.True(gFrame.sc_meas.Changes);
                    // the rest of a line waits for its end
                    send(".0 kg\r\n");
                    // Completing the third line adds 1.0, which becomes the session's Mini.
                    w.Until(() => gFrame.sc_meas.values.Count == 3);
                    Assert.Equal(1.0, gFrame.sc_meas.Mini);
                }
            }
            finally
            {
                // Kill in finally ends the external process even when an assertion throws.
                socat.Kill();
            }
        }

        [Fact]
        public void New_session_becomes_current_with_its_row()
        {
            using (Window w = new Window())
            {
                Button bt = w.Control<Button>("btSetNewSession");
                Ui.Click(bt);
                ScSession first = gFrame.sc_meas;
                Ui.Click(bt);
                DataGridView grid = w.Control<DataGridView>("grDataList");
                // After two clicks, the first row holds the newest session and the second the one
                // it replaced, whose getData is now set.
                Assert.Equal(2, grid.Rows.Count);
                Assert.Same(gFrame.sc_meas, grid.Rows[0].Tag);
                Assert.Same(first, grid.Rows[1].Tag);
                Assert.True(first.getData);
                // The ID and name follow sessionCounter after the second click, and the new
                // session starts with a count of 0.
                string id = "SESSION_" + SOLTEBEX.sessionCounter;
                Assert.Equal(id, w.Control<Button>("btInputSessionID").Text);
                Assert.Equal(id, grid.Rows[0].Cells["SESSION_ID"].Value);
                Assert.Equal(SOLTEBEX.sessionCounter.ToString(), w.Control<Button>("btInputSessionName").Text);
                Assert.Equal("0", w.Control<Button>("btInputSessionCount").Text);
            }
        }

        /// <summary>
        /// Each value is numbered from dupli's current count, so 2.5 and 3 on an empty session get
        /// 1 and 2. The value is added to both dupli and values, and values is resorted with
        /// CompareData. Changes is then set and the stats recomputed. The fixed timestamp makes the
        /// exported lines predictable.
        /// </summary>
        static void AddValues(ScSession s, params double[] values)
        {
            foreach (double v in values)
            {
                ScValues x = new ScValues { Number = s.dupli.Count + 1, dVal = v, sUnit = "kg", Timestamp = new DateTime(2026, 1, 2, 3, 4, 5) };
                s.dupli.Add(x);
                s.values.Add(x);
            }
            s.values.Sort(ScSession.CompareData);
            s.Changes = true;
            s.calculateStats();
        }

        [Fact]
        public void Export_writes_the_chosen_sessions_to_the_chosen_file()
        {
            // A fresh file name in the temp folder, so no earlier run can leave lines in it.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            using (Window w = new Window())
            {
                Button bt = w.Control<Button>("btSetNewSession");
                Ui.Click(bt);
                AddValues(gFrame.sc_meas, 1.5);
                Ui.Click(bt);
                AddValues(gFrame.sc_meas, 2.5, 3);
                ToolStripMenuItem export = w.Control<ToolStripMenuItem>("tsExport");
                Action<Form> saveAs = f =>
                {
                    // In the save dialog, the editable combo box takes the file name and Save
                    // confirms it.
                    Ui.Find(f, c => c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    ((Button)Ui.Find(f, c => c is Button && c.Text == "Save")).PerformClick();
                };
                // the selected session: the current one
                Ui.Answer(f => Ui.Click(Ui.Find(f, c => c.Name == "L_bt_OK")), saveAs);
                export.PerformClick();
                // Fields are joined by the semicolon delimiter and decimals follow the current
                // culture: 2.5 is written 2,5 where the separator is a comma, while 3 has no
                // decimals and stays unchanged.
                string sep = SOLTEBEX.Delimiter[(int)SOLTEBEX._Delimiter.SEMICOLON];
                Func<string, string> dec = v => CultureInfo_Comma() ? v.Replace('.', ',') : v;
                // Only the current session, holding 2.5 and 3, is written: one line per value with
                // number, value, unit and timestamp.
                Assert.Equal(new[] { "1" + sep + dec("2.5") + sep + "kg" + sep + "2026-01-02 03:04:05", "2" + sep + "3" + sep + "kg" + sep + "2026-01-02 03:04:05" }, File.ReadAllLines(file));
                // all sessions
                Ui.Answer(f => { ((RadioButton)Ui.Find(f, c => c.Name == "radioButton2")).Checked = true; Ui.Click(Ui.Find(f, c => c.Name == "L_bt_OK")); }, saveAs,
                    f => f.DialogResult = DialogResult.Yes);
                // For all sessions a third dialog is answered Yes, and the file then holds the
                // three values of both sessions.
                export.PerformClick();
                Assert.Equal(3, File.ReadAllLines(file).Length);
                // cancelled: nothing is written
                File.Delete(file);
                // Cancelling the selection writes nothing, which the deleted file makes visible.
                Ui.Answer(f => Ui.Click(Ui.Find(f, c => c.Name == "L_bt_Cancel")));
                export.PerformClick();
                Assert.False(File.Exists(file));
            }
        }

        static bool CultureInfo_Comma()
        {
            return System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",";
        }

        [Fact]
        public void Limits_become_settings_and_recount_the_session()
        {
            using (Window w = new Window())
            {
                Ui.Click(w.Control<Button>("btSetNewSession"));
                AddValues(gFrame.sc_meas, 5, 15, 25);
                // Fills both limit boxes and clicks label3; when the dialog stays open on bad
                // input, the test leaves through label4.
                Action<Form, string, string> enter = (f, from, to) =>
                {
                    Ui.Find(f, c => c.Name == "tb_from").Text = from;
                    Ui.Find(f, c => c.Name == "tb_to").Text = to;
                    Ui.Click(Ui.Find(f, c => c.Name == "label3"));
                };
                // a text that is no number keeps the dialog open and the limits as they were
                bool stayed = false;
                Ui.Answer(f => { enter(f, "ten", "20"); stayed = f.Visible && f.DialogResult == DialogResult.None; Ui.Click(Ui.Find(f, c => c.Name == "label4")); });
                Ui.Click(w.Control<Button>("btSetConfigure"));
                Assert.True(stayed);
                Assert.Equal(3, gFrame.sc_meas.OkCount);
                // The numbers are formatted in the current culture, so the dialog can parse them
                // whatever the separator is.
                Ui.Answer(f => enter(f, (10.0).ToString(), (20.0).ToString()));
                Ui.Click(w.Control<Button>("btSetConfigure"));
                Assert.Equal(10, gFrame.sc_meas.limitLow);
                Assert.Equal(20, gFrame.sc_meas.limitHigh);
                // With limits 10 to 20, of 5, 15 and 25 only 15 lies inside: one OK and two bad.
                Assert.Equal(1, gFrame.sc_meas.OkCount);
                Assert.Equal(2, gFrame.sc_meas.BadCount);
                // The high limit is stored as text in settings under WertLimitOben.
                Assert.Equal("20", ((Dictionary<string, string>)Private.Get(w.Form, "settings"))["WertLimitOben"]);
                // the next session starts with them
                Ui.Click(w.Control<Button>("btSetNewSession"));
                Assert.Equal(10, gFrame.sc_meas.limitLow);
            }
        }

        [Fact]
        public void Closing_after_a_change_saves_settings_and_data()
        {
            string file = Path.GetTempFileName();
            fmMain form;
            // The temp file is named under DateiPfad in the settings, so the data saved on close
            // goes there.
            using (Window w = new Window(k => k.SetValue("DateiPfad", file)))
            {
                form = w.Form;
                Ui.Click(w.Control<Button>("btSetNewSession"));
                AddValues(gFrame.sc_meas, 4);
                Private.Call(form, "setSetting", "WertLimitUnten", "1.5");
                // The dialog raised by closing is answered through label1 before Close runs it.
                Ui.Answer(f => Ui.Click(Ui.Find(f, c => c.Name == "label1")));
                form.Close();
            }
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SOLTEBEX.csRegistry))
                Assert.Equal("1.5", key.GetValue("WertLimitUnten"));
            Assert.Single(File.ReadAllLines(file));
        }

        [Fact]
        public void Manual_missing_shows_the_error_box()
        {
            using (Window w = new Window())
            {
                string title = null;
                // The error box's title is recorded and the box closed, so the click can return.
                Ui.Answer(f => { title = f.Text; f.Close(); });
                Ui.Click(w.Control<Button>("btHelp"));
                Assert.Equal(msg.fmMain_message06, title);
            }
        }

        [Fact]
        public void Factory_state_takes_the_prompts_choice()
        {
            using (Window w = new Window())
            {
                // Types the given text into the prompt's text box and presses its accept button.
                Func<string, Action<Form>> answer = text => f => { Ui.Find(f, c => c is TextBox).Text = text; f.AcceptButton.PerformClick(); };
                Ui.Answer(answer("3"));
                Ui.Click(w.Control<Button>("btSetEntryState"));
                // Choice 3 shows this state text; the next choice, 7, must leave it as it is.
                Assert.Equal("0 SLC_PU_NRTA", w.Control<Label>("lbSetStateValue").Text);
                // a choice outside 1 to 4 changes nothing
                Ui.Answer(answer("7"));
                Ui.Click(w.Control<Button>("btSetEntryState"));
                Assert.Equal("0 SLC_PU_NRTA", w.Control<Label>("lbSetStateValue").Text);
            }
        }

        [Fact]
        public void Panel_click_swaps_the_tabs_panels_and_keeps_the_state()
        {
            using (Window w = new Window())
            {
                Panel p0 = w.Control<Panel>("pnTableIpShift0"), p1 = w.Control<Panel>("pnTableIpShift1");
                // The starting shift is read first, so the test works from either state by
                // clicking the panel that is showing.
                int before = new MITEZAProps(w.Form).getIntGlobaldata(GlobalSCVars.scShiftIp);
                Ui.Click(before == 0 ? p0 : p1);
                Assert.Equal(before == 0, p1.Visible);
                Assert.Equal(before == 0, !p0.Visible);
                // 1 - before flips the value between 0 and 1; a shift of 0 becomes 1, and clicking
                // the other panel returns it to 0.
                Assert.Equal(1 - before, new MITEZAProps(w.Form).getIntGlobaldata(GlobalSCVars.scShiftIp));
                Ui.Click(before == 0 ? p1 : p0);
                Assert.Equal(before, new MITEZAProps(w.Form).getIntGlobaldata(GlobalSCVars.scShiftIp));
                // on the settings page the sub-tab's pair moves
                w.Control<TabControl>("tcMain").SelectedIndex = 4;
                w.Control<TabControl>("tcSetting").SelectedIndex = 2;
                int log = new MITEZAProps(w.Form).getIntGlobaldata(GlobalSCVars.scShiftIpSetLog);
                Ui.Click(w.Control<Panel>("pnTableIpSetLog01"));
                Assert.Equal(1 - log, new MITEZAProps(w.Form).getIntGlobaldata(GlobalSCVars.scShiftIpSetLog));
            }
        }

        [Fact]
        public void Keys_reach_the_scale_menu_but_not_with_ctrl()
        {
            using (Window w = new Window())
            {
                // With Ctrl held, F2 must not open the scale menu.
                Private.Call(w.Form, "fmMain_KeyDown", w.Form, new KeyEventArgs(Keys.F2 | Keys.Control));
                Assert.Null(w.Control<ContextMenuStrip>("scaleMenu"));
                foreach (string handler in new[] { "fmMain_KeyDown", "transferP_KeyDown", "transferM_KeyDown" })
                {
                    Private.Call(w.Form, handler, w.Form, new KeyEventArgs(Keys.F2));
                    Assert.NotNull(w.Control<ContextMenuStrip>("scaleMenu"));
                    w.Control<ContextMenuStrip>("scaleMenu").Close();
                    // The field is cleared so that the next handler's F2 has to build a new menu
                    // for NotNull to prove anything.
                    typeof(fmMain).GetField("scaleMenu", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(w.Form, null);
                }
                // KeyPreview lets the form's own key handlers see keys pressed while a child
                // control has focus.
                Assert.True(w.Form.KeyPreview);
            }
        }
    }
}
