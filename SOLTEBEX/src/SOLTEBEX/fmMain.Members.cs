/*
 * Keeps the main form's runtime state and drives a scale session from its settings to export.
 * Settings live in a dictionary seeded with defaults. They are overlaid from the current user's
 * registry on load and written back only when the form closes, and setSetting marks any real
 * change. A timer polls the serial port of the chosen driver and splits the text into lines. The
 * driver decodes those lines into readings, which are appended to the current session and shown on
 * the strips. The session list's rows carry sessions in their Tag, and export, limit changes and
 * the closing prompt all work from those rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using Microsoft.Win32;
using LateBinding;
using MITEZA_GLOBALS_001;
using MITEZA_LOCATIONCLASS_001;
using TextValueModels;

namespace SOLTEBEX
{
    /// <summary>
    /// fmMain's state, its settings, the active scale and its port, the scale menu and the session list.
    /// </summary>
    public partial class fmMain
    {
        private bool refLockStartButton;
        /// <summary>
        /// Passed to the port close call each time a scale is selected.
        /// </summary>
        private bool propCutControlCharWhenClosingPort = true;
        /// <summary>
        /// True when the current culture writes decimals with a comma; read once when the form is
        /// created.
        /// </summary>
        private bool propDecimalMarkerKomma = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",";
        /// <summary>
        /// Decimal places for the displayed reading, copied from the global data in fmMain_Load.
        /// </summary>
        private int propNdec;
        private ScScalePhysicalUnit propPU, propPU_fix;
        private double propRemoteCapacity, propRemoteMin, propResolution;
        private bool propSend_Measurement_Cancel;
        /// <summary>
        /// propState and propPU are set together by changeScaleState and shown by SetState.
        /// </summary>
        private ScScaleState propState;
        private double propTware;
        private int propUnit;
        private bool propUpdatePictureBox;

        /// <summary>The active scale, null until one is chosen.</summary>
        private ScScale scScale;

        /// <summary>The scale menu (F2) last shown.</summary>
        private ContextMenuStrip scaleMenu;

        /// <summary>Text read from the port that is not yet a complete line, and the complete lines not yet decoded.</summary>
        private string portText = "";
        /// <summary>
        /// Handed by reference to the driver's decode method, which removes the lines it has read;
        /// a line it cannot finish yet stays here for the next tick.
        /// </summary>
        private List<string> portLines = new List<string>();

        /// <summary>The settings, by their registry value names, with their defaults.</summary>
        private Dictionary<string, string> settings = new Dictionary<string, string>
        {
            { SOLTEBEX.csTokenPort, "" },
            { SOLTEBEX.csTokenBaud, "9600" },
            { SOLTEBEX.csTokenDatabits, "8" },
            { SOLTEBEX.csTokenParity, "None" },
            { SOLTEBEX.csTokenStopbits, "One" },
            { SOLTEBEX.csTokenScale, "" },
            { SOLTEBEX.csTokenLimitLow, "0" },
            { SOLTEBEX.csTokenLimitHigh, "0" },
            { SOLTEBEX.csTokenFile, Path.Combine(soltebex.GlobalPath.HomeDir, "SOLTEBEX.csv") },
            { SOLTEBEX.csTokenFieldAfter, "2" },
            { SOLTEBEX.csTokenFieldBetween, ((int)SOLTEBEX._Delimiter.SEMICOLON).ToString() },
        };

        /// <summary>
        /// Set by setSetting only when a value really differs, and cleared by saveSettings; closing
        /// asks to save only while this flag or a session change is set.
        /// </summary>
        private bool settingsChanged;

        private void loadSettings()
        {
            // CreateSubKey opens the key or creates it empty, so a first run keeps every default
            // and a missing value returns its default. The keys are copied into a list first
            // because the loop writes to the dictionary, and changing a dictionary while
            // enumerating it can throw. Stored values are converted with the invariant culture.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SOLTEBEX.csRegistry))
                foreach (string token in new List<string>(settings.Keys))
                    settings[token] = Convert.ToString(key.GetValue(token, settings[token]), CultureInfo.InvariantCulture);
        }

        private void saveSettings()
        {
            // Writes every setting, changed or not, each as a string value.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SOLTEBEX.csRegistry))
                foreach (KeyValuePair<string, string> setting in settings)
                    key.SetValue(setting.Key, setting.Value);
            settingsChanged = false;
        }

        private void setSetting(string token, string value)
        {
            // The |= keeps the flag set once any value differs; writing "9600" over the default
            // "9600" leaves it as it was. An unknown token throws here, because the indexer is
            // read before it is written.
            settingsChanged |= settings[token] != value;
            settings[token] = value;
        }

        private double settingDouble(string token)
        {
            // Invariant parsing matches the invariant ToString used when the limits are stored, so
            // "12.5" reads back as 12.5 in any culture; a non-numeric value throws
            // FormatException.
            return double.Parse(settings[token], CultureInfo.InvariantCulture);
        }

        /// <summary>Reads the settings and opens the stored scale.</summary>
        private void fmMain_Load(object sender, EventArgs e)
        {
            // Settings are read first, since every step below depends on them.
            loadSettings();
            // The field-after setting (default "2") becomes the global decimal places, which
            // propNdec then reads back.
            new MITEZAProps(this).setIntGlobaldata(GlobalSCVars.scDecPlaces, int.Parse(settings[SOLTEBEX.csTokenFieldAfter]));
            propNdec = new MITEZAProps(this).getIntGlobaldata(GlobalSCVars.scDecPlaces);
            // Selects the driver whose Guid equals the stored scale setting. If none matches,
            // scScale stays null; if several match, the last one wins.
            foreach (scaleDll dll in scalePaths)
                if (dll.Guid == settings[SOLTEBEX.csTokenScale])
                    selectScale(dll);
            // Started even without a scale, because each tick returns at once while scScale is
            // null.
            portTimer.Start();
        }

        /// <summary>Makes dll the active scale and opens the port with the serial settings.</summary>
        private void selectScale(scaleDll dll)
        {
            // The port is closed before it is reconfigured, since SerialPort refuses a PortName
            // change while open.
            gFrame.Machine_Port_close(spDevice, propCutControlCharWhenClosingPort);
            // The driver is the SOLTEBEX.ScaleInfo type, created by reflection from the DLL at
            // dll.Path.
            scScale = new ScScale(dll, System.Reflection.Assembly.LoadFrom(dll.Path).CreateInstance("SOLTEBEX.ScaleInfo"), spDevice);
            resetSessionObjects(scScale, gFrame.sc_meas);
            tbMainScale.Text = dll.Name;
            // Remembers the scale so that the next start selects it again, once settings are
            // saved.
            setSetting(SOLTEBEX.csTokenScale, dll.Guid);
            // With no stored port the scale becomes active but the port stays closed.
            if (settings[SOLTEBEX.csTokenPort] == "")
                return;
            spDevice.PortName = settings[SOLTEBEX.csTokenPort];
            spDevice.BaudRate = int.Parse(settings[SOLTEBEX.csTokenBaud]);
            spDevice.DataBits = int.Parse(settings[SOLTEBEX.csTokenDatabits]);
            // Parity and stop bits are stored by enum name, such as the defaults "None" and "One";
            // an unknown name makes Enum.Parse throw ArgumentException.
            spDevice.Parity = (Parity)Enum.Parse(typeof(Parity), settings[SOLTEBEX.csTokenParity]);
            spDevice.StopBits = (StopBits)Enum.Parse(typeof(StopBits), settings[SOLTEBEX.csTokenStopbits]);
            // The status shows the port name only when opening succeeded.
            tbMainScaleStatus.Text = gFrame.Machine_Port_open(spDevice) ? spDevice.PortName : "";
        }

        /// <summary>The scale menu: its title, then one item per driver; a click makes that driver the active scale.</summary>
        private void KeyEventProcess(Keys key)
        {
            // Only F2 opens the menu, and a new menu is built on every press, so it lists the
            // drivers as they are now.
            if (key != Keys.F2)
                return;
            scaleMenu = new ContextMenuStrip { Name = "scaleMenu" };
            // A ToolStripLabel is not a clickable item, so the title never selects a scale.
            scaleMenu.Items.Add(new ToolStripLabel(getInfoTitle()));
            foreach (scaleDll dll in scalePaths)
            {
                LabelValuePair<string, scaleDll> pair = new LabelValuePair<string, scaleDll>(dll.Name, dll);
                // Items.Add returns the new item, and its Tag keeps the pair.
                scaleMenu.Items.Add(pair.ToString()).Tag = pair;
                // pair is declared inside the loop, so each handler captures its own driver rather
                // than the last one.
                scaleMenu.Items[scaleMenu.Items.Count - 1].Click += (s, e) => selectScale(pair.Value);
            }
            // Opens a third of the way across and a quarter of the way down, for example at (300,
            // 150) in a 900 by 600 client area.
            scaleMenu.Show(this, new Point(ClientSize.Width / 3, ClientSize.Height / 4));
        }

        /// <summary>Mono never raises DataReceived: reads what the open port holds and hands on its complete lines.</summary>
        private void portTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // There is nothing to read without a driver, with a closed port or with an empty
                // input buffer. IsOpen is tested before BytesToRead so that a closed port is never
                // asked for its byte count.
                if (scScale == null || !spDevice.IsOpen || spDevice.BytesToRead == 0)
                    return;
                // Appended rather than assigned, because the text read may end in the middle of a
                // line.
                portText += spDevice.ReadExisting();
            }
            catch (IOException)
            {
                // the device went away
                spDevice.Close();
                // The port stays closed until selectScale opens it again.
                tbMainScaleStatus.Text = "";
                return;
            }
            int end;
            // Splits at each newline: "12.5 kg\r\n3" yields the line "12.5 kg" and keeps "3" for
            // the next tick.
            while ((end = portText.IndexOf('\n')) >= 0)
            {
                // TrimEnd removes the carriage return of a CRLF ending.
                string line = portText.Substring(0, end).TrimEnd('\r');
                portText = portText.Substring(end + 1);
                // Blank lines, such as a bare CRLF, are not passed on.
                if (line != "")
                    portLines.Add(line);
            }
            refreshStrips();
        }

        /// <summary>Decodes the complete lines with the active driver and adds the readings to the current session.</summary>
        private void refreshStrips_Template_Values()
        {
            // Returns at once when there is no driver or no complete line.
            if (scScale == null || portLines.Count == 0)
                return;
            object[] result;
            try
            {
                // The driver receives the list itself and returns three parallel lists: values,
                // timestamps and units.
                result = (object[])LateBinder.CallMethod(scScale.Driver, "_74DEEE3589B443DB867ECEAB28501D01", new object[] { portLines });
            }
            catch (System.Reflection.TargetInvocationException)
            {
                // a line the driver can't decode: the lines read so far are dropped
                portLines.Clear();
                // Clearing keeps the same undecodable lines from failing again on every later
                // call.
                return;
            }
            List<double> values = (List<double>)result[0];
            List<DateTime> times = (List<DateTime>)result[1];
            List<string> units = (List<string>)result[2];
            // Lines that gave no reading create no session.
            if (values.Count == 0)
                return;
            // The first reading starts a session when none is current.
            if (gFrame.sc_meas == null)
            {
                CreateNewSession();
                tbMainScale.Text = scScale.Dll.Name;
            }
            ScSession session = gFrame.sc_meas;
            for (int i = 0; i < values.Count; i++)
            {
                // Numbers follow measuring order across calls: with two readings already in dupli,
                // the next two get 3 and 4.
                ScValues value = new ScValues { Number = session.dupli.Count + 1, dVal = values[i], Timestamp = times[i], sUnit = units[i] };
                // dupli keeps measuring order while values is sorted below; both lists receive the
                // same objects.
                session.dupli.Add(value);
                session.values.Add(value);
            }
            // CompareData orders by ascending value, and equal values by number.
            session.values.Sort(ScSession.CompareData);
            // The session's unit is that of the newest reading.
            session.Unit = units[units.Count - 1];
            // Marks the session so that closing offers to save it.
            session.Changes = true;
            // Recomputes the accepted and rejected counts and the statistics against the session's
            // limits.
            session.calculateStats();
            // Cleared again by closeChartDataPoint.
            gFrame.sc_meas_now = true;
            // Shows the newest reading with propNdec decimals; with three places, 12.3456 shows as
            // "12.346".
            tbMainScaleDataValue.Text = values[values.Count - 1].ToString(SOLTEBEX.GetYFormatString((SOLTEBEX.GlobalDecPlaces)propNdec));
            tbMainScaleMeasured.Text = session.Unit;
            // The count is kept as text in the block data and mirrored into the count button.
            gFrame.sc_data.e_gh10 = session.values.Count.ToString();
            txtToStripInputData((int)DataGridViewColumnsInput.SESSION_COUNT, gFrame.sc_data.e_gh10);
            ShowPBottomRightLabels();
        }

        /// <summary>The factory state and physical unit; the unit goes to the scale with its unit command, where it has one.</summary>
        private void changeScaleState(ScScaleState state, ScScalePhysicalUnit unit)
        {
            propState = state;
            propPU = unit;
            // GetMethod finds only a public method, so a driver without it, or no scale at all,
            // gives no command.
            string command = scScale == null || scScale.Driver.GetType().GetMethod("_2527B5E6D41D42CC9211066A2851CC60") == null
                ? null : (string)LateBinder.CallMethod(scScale.Driver, "_2527B5E6D41D42CC9211066A2851CC60");
            if (command != null)
                setScaleViaPort(scScale, gFrame.sc_meas, string.Format(command, (int)unit));
            // The label is updated whether or not a command was sent.
            SetState();
        }

        private void SetState()
        {
            // For example "0 SLC_PU_NRTA".
            lbSetStateValue.Text = ((int)propState).ToString() + " " + propPU.ToString();
        }

        /// <summary>Writes a session field into its button of the input strip.</summary>
        private void txtToStripInputData(int column, string text)
        {
            // Any column outside the four inputs is ignored.
            switch ((DataGridViewColumnsInput)column)
            {
                case DataGridViewColumnsInput.SESSION_ID: btInputSessionID.Text = text; break;
                case DataGridViewColumnsInput.SESSION_NAME: btInputSessionName.Text = text; break;
                case DataGridViewColumnsInput.SESSION_COUNT: btInputSessionCount.Text = text; break;
                // The time column goes to the date button.
                case DataGridViewColumnsInput.SESSION_TIME: btInputSessionDate.Text = text; break;
            }
        }

        private int sessionIdCounterAutoInc()
        {
            // Pre-increment on the shared static counter: a counter of 6 returns 7 and stays at 7.
            return ++SOLTEBEX.sessionCounter;
        }

        /// <summary>The session id without its root: "SESSION_7" gives "7".</summary>
        private string sessionIdIndexRemoveDispoRootValue(string sessionId)
        {
            // Takes the text after the last underscore, so "A_B_7" gives "7". Without an
            // underscore, LastIndexOf gives -1 and the whole id is returned.
            return sessionId.Substring(sessionId.LastIndexOf('_') + 1);
        }

        private void repaintListBox()
        {
            // Invalidate only schedules a repaint for the next paint message.
            grDataList.Invalidate();
        }

        /// <summary>Puts the current session on top of the session list and selects it, or all sessions.</summary>
        private void processList(bool clearList, bool selectAll)
        {
            // With clearList set, the current session becomes the only row.
            if (clearList)
                grDataList.Rows.Clear();
            ScSession session = gFrame.sc_meas;
            // A session already tagged on a row is not added again. sessions() runs before the
            // insert, so the new row is not yet counted.
            if (session != null && sessions().IndexOf(session) < 0)
            {
                // Insert(0, 1) adds one new row at the top, so the list runs newest first.
                grDataList.Rows.Insert(0, 1);
                grDataList.Rows[0].Tag = session;
            }
            // Comparing the Tag with == compares references, so only the row holding this very
            // session object is selected.
            foreach (DataGridViewRow row in grDataList.Rows)
                row.Selected = selectAll || row.Tag == session;
        }

        /// <summary>The sessions of the list's rows, all or the selected ones.</summary>
        private List<ScSession> sessions(bool selectedOnly = false)
        {
            List<ScSession> list = new List<ScSession>();
            // Rows come in display order, newest first; a row without a Tag gives a null entry.
            foreach (DataGridViewRow row in grDataList.Rows)
                if (!selectedOnly || row.Selected)
                    list.Add((ScSession)row.Tag);
            return list;
        }

        private void ShowPBottomRightLabels()
        {
            ssBase.Text = scScale == null ? "" : scScale.Dll.Name;
            ssData.Text = gFrame.sc_data.e_gh10;
            // "T" is the current culture's long time pattern.
            ssTimer.Text = gFrame.sc_data.e_dt_ts.ToString("T");
        }

        private void enableScaleInputFields(Form form, bool enabled, bool updatePictureBox)
        {
            gbScaleEntry.Enabled = enabled;
        }

        /// <summary>Writes the block's master data into row row of the session list.</summary>
        private void callMasterDataSet(int row, FormElement data)
        {
            // A row index beyond the list is ignored.
            if (row >= grDataList.Rows.Count)
                return;
            DataGridViewCellCollection cells = grDataList.Rows[row].Cells;
            // Cells are looked up by column name, so the grid's column names must match the
            // DataGridViewColumnsSearch member names. The date format comes from the global data.
            cells[DataGridViewColumnsSearch.SESSION_TIME.ToString()].Value = c_Locale.timestampToDateString(data.e_dt_ts, new MITEZAProps(this).getBinaryGlobaldata(GlobalSCVars.dateFormat), false, false);
            cells[DataGridViewColumnsSearch.SESSION_ID.ToString()].Value = data.e_gh30;
            cells[DataGridViewColumnsSearch.SESSION_NAME.ToString()].Value = data.e_gh40;
            cells[DataGridViewColumnsSearch.CUSTOMER.ToString()].Value = data.e_gh50;
            cells[DataGridViewColumnsSearch.MATERIAL.ToString()].Value = data.e_gh61;
        }

        /// <summary>The running session is finished: all its values are in.</summary>
        private void closeChartDataPoint()
        {
            // Without a current session, only the running flag is cleared.
            if (gFrame.sc_meas != null)
                gFrame.sc_meas.getData = true;
            // refreshStrips_Template_Values sets this flag again on the next reading.
            gFrame.sc_meas_now = false;
        }

        /// <summary>Clears the block's count; with newSession a new session with the block's name and time and the limits of the settings becomes current.</summary>
        private void resetData_afterFinishingBlock(FormElement data, bool newSession)
        {
            // The block's count restarts even when no new session follows.
            data.e_gh10 = "0";
            if (!newSession)
                return;
            // The new session takes the limits currently in settings; its unit stays unset until
            // its first reading.
            gFrame.sc_meas = new ScSession
            {
                Name = data.e_gh40,
                Timestamp = data.e_dt_ts,
                values = new List<ScValues>(),
                dupli = new List<ScValues>(),
                limitLow = settingDouble(SOLTEBEX.csTokenLimitLow),
                limitHigh = settingDouble(SOLTEBEX.csTokenLimitHigh),
            };
        }

        /// <summary>Exports the sessions into one file, which is written anew.</summary>
        private void exportSessions(List<ScSession> list, string file)
        {
            // File.Delete does nothing when the file is missing, so the file starts empty before
            // the sessions are written into it one after another.
            File.Delete(file);
            // The field-between setting holds the delimiter's enum number (semicolon by default),
            // which is turned into its text for each session.
            foreach (ScSession session in list)
                exportData(session, file, SOLTEBEX.printDelimiter((SOLTEBEX._Delimiter)short.Parse(settings[SOLTEBEX.csTokenFieldBetween])));
        }

        private void tsExport_Click(object sender, EventArgs e)
        {
            using (DlgExportType dlg = new DlgExportType(SOLTEBEX.ExportType.SELECTED_RECORDS))
            {
                // A cancelled dialog exports nothing.
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                // Only the selected rows go out when selected records were chosen; otherwise every
                // row does.
                List<ScSession> list = sessions(dlg.Export == SOLTEBEX.ExportType.SELECTED_RECORDS);
                // Nothing is written when the file dialog is cancelled.
                using (SaveFileDialog file = new SaveFileDialog { Filter = "CSV (*.csv)|*.csv|*.*|*.*" })
                    if (file.ShowDialog(this) == DialogResult.OK)
                        exportSessions(list, file.FileName);
            }
        }

        private void btSetConfigure_Click(object sender, EventArgs e)
        {
            // The dialog shows the current session's unit, or none without a session.
            using (dlgLimits dlg = new dlgLimits(gFrame.sc_meas == null ? "" : gFrame.sc_meas.Unit))
            {
                dlg.low = settingDouble(SOLTEBEX.csTokenLimitLow);
                dlg.high = settingDouble(SOLTEBEX.csTokenLimitHigh);
                // setData is called after low and high are set, so that the dialog shows them.
                dlg.setData();
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                // Stored with the invariant culture so that settingDouble reads them back in any
                // culture.
                setSetting(SOLTEBEX.csTokenLimitLow, dlg.low.ToString(CultureInfo.InvariantCulture));
                setSetting(SOLTEBEX.csTokenLimitHigh, dlg.high.ToString(CultureInfo.InvariantCulture));
                // Without a current session, the limits apply only to sessions created later.
                if (gFrame.sc_meas == null)
                    return;
                gFrame.sc_meas.limitLow = dlg.low;
                gFrame.sc_meas.limitHigh = dlg.high;
                // Recounts at once: limits of 10 to 20 over 5, 10, 20 and 20.1 accept two readings
                // and reject two.
                gFrame.sc_meas.calculateStats();
            }
        }

        /// <summary>After a changed session or setting, asks what to save: the settings into the registry, the sessions into the data file.</summary>
        private void fmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            List<ScSession> all = sessions();
            // Closes without asking when neither the settings nor any listed session changed.
            if (!settingsChanged && !all.Exists(s => s.Changes))
                return;
            using (dlgSave dlg = new dlgSave(true, true))
            {
                // Cancelling the save dialog lets the form close without saving, since e.Cancel is
                // never set.
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                if (dlg.settings)
                    saveSettings();
                // All listed sessions, selected or not, replace the contents of the data file.
                if (dlg.data)
                    exportSessions(all, settings[SOLTEBEX.csTokenFile]);
            }
        }
    }
}
