/*
 * Drives the Form1 window end to end through the App helper, one test per job. Each test starts
 * the app with command-line arguments: "mpadmin" gives the admin layout, and none opens the login
 * dialog. It then connects, types into controls, clicks buttons and picks files. After each action
 * it waits on a condition over the form, app.Meter's stored settings or the diary text, then
 * asserts on what the form shows or what the meter holds. app.Meter.Handle sends commands straight
 * to the meter, so that state can be set up for the form to read. Saved files go under one temp
 * folder, and FirmwareFile builds the firmware images in TI-TXT form.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace MPman.Tests
{
    /// <summary>
    /// One test a job of shared/jobs.md, run through Form1 as a user drives it.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// Returns a new path in the shared mpman-tests temp folder; the 32-hex-digit Guid prefix
        /// keeps paths from separate calls apart, while the given name, accents included, stays at
        /// the end. The folder is created but the file is not.
        /// </summary>
        static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "mpman-tests");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, Guid.NewGuid().ToString("N") + " " + name);
            return path;
        }

        /// <summary>
        /// Password "admin" must give the 1133-wide layout; a width of 0 marks a password that must
        /// give a narrower one.
        /// </summary>
        [Theory]
        [InlineData("admin", 1133)]
        [InlineData("jelszo", 0)]
        public void Job01_LoginDialogSetsTheUserLevel(string password, int width)
        {
            // An empty argument list opens the login dialog before the main form can be used.
            using (App app = new App(new string[0]))
            {
                Form login = app.OpenForm("Login_Dialog_Form1");
                TextBox tb = (TextBox)login.Controls.Find("tbPassword", false)[0];
                app.Ui(() => tb.Text = password);
                // Clicking the AcceptButton submits the typed password; the wait below then looks
                // for the main form showing a single tab.
                app.Ui(() => ((Button)login.AcceptButton).PerformClick());
                app.Wait(() => app.Get<TabControl>("tabControl").TabPages.Count == 1, "the connection page");
                if (width > 0)
                    Assert.Equal(width, app.Ui(() => app.Form.Width));
                else
                    Assert.True(app.Ui(() => app.Form.Width) < 1133);
            }
        }

        [Fact]
        public void Job01_MpadminSkipsTheDialogAndLogFileWritesTheDiary()
        {
            // Snapshot of the log files already in the working directory, so Except can isolate
            // the one this run wrote; Single fails if none or more than one appeared.
            string[] before = Directory.GetFiles(".", "MPman log*.txt");
            using (App app = new App(new[] { "mpadmin", "logFile" }))
            {
                // With mpadmin no login dialog opens, so the admin width appears without a
                // password.
                app.Wait(() => app.Form.Width == 1133, "the admin layout");
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is Login_Dialog_Form1);
                app.Connect();
            }
            // Checked after the using block has ended the app.
            string log = Directory.GetFiles(".", "MPman log*.txt").Except(before).Single();
            Assert.Contains("KAPCSOLÓDVA!", File.ReadAllText(log));
            File.Delete(log);
        }

        [Fact]
        public void Job02_DiscoveryListsTheFiveDigitMetersInRange()
        {
            using (App app = new App(new[] { "mpadmin" }))
            {
                // Binding port 0 lets the system choose a free port; stopping the listener
                // straight away leaves a port that nothing listens on, for the unreachable entry.
                TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
                closed.Start();
                int closedPort = ((IPEndPoint)closed.LocalEndpoint).Port;
                closed.Stop();
                string meter = "127.0.0.1:" + app.Meter.Port;
                // Four entries: a four-digit name, a non-numeric name, and two five-digit names,
                // of which only 12345 points at the live meter and 54321 at the closed port; the
                // assertion expects the list to hold just 12345.
                Environment.SetEnvironmentVariable("BLUETOOTH_STANDIN",
                    "1234=" + meter + ";MERO1=" + meter + ";12345=" + meter + ";54321=127.0.0.1:" + closedPort);

                ListBox devices = app.Get<ListBox>("lbDevices");
                app.Check("cbDiscoverDevices", true);
                app.Wait(() => devices.Items.Count > 0, "the meter list");
                Assert.Equal(new[] { "12345" }, app.Ui(() => devices.Items.Cast<string>().ToArray()));
            }
        }

        /// <summary>
        /// Runs once with async true and once with false, so both connect paths must fill the same
        /// pages.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Job03_Job16_ConnectChainFillsEveryPage(bool async)
        {
            using (App app = new App(new[] { "mpadmin" }))
            {
                app.Connect(async);
                // tmrAnsw must be stopped once Connect returns.
                Assert.False(app.Get<System.Timers.Timer>("tmrAnsw").Enabled);
                Assert.Contains("KAPCSOLÓDVA!", app.Diary);
                Assert.True(app.Ui(() => app.Get<Label>("labelConnected").Visible));
                Assert.Equal("12345", app.Text("tbEID"));
                Assert.StartsWith("N 47", app.Text("tbGPS"));
                Assert.True(app.Ui(() => app.Get<DataGridView>("dgvEvents").Rows.Count > 1));
                Assert.Equal("60", app.Text("tbDataPeriod"));
                Assert.Equal("15", app.Text("tbSavePeriodMinute"));
                Assert.Equal("10", app.Text("tbSaveData"));
                Assert.Equal("16", app.Text("tbCh1Range"));
                Assert.Equal("bar", app.Text("cbCh0Unit"));
                Assert.True(app.Ui(() => app.Get<CheckBox>("cbDstEnabled").Checked));
                Assert.Equal("120", app.Text("tbBatteryExhaust"));
                Assert.True(app.Ui(() => app.Get<CheckBox>("cbGSM").Checked));
                Assert.Equal("1440", app.Text("tbP1"));
                Assert.Equal("internet", app.Text("tbAPN"));
                Assert.Equal("server.example", app.Text("tbIP"));
                Assert.Equal("8080", app.Text("tbPort"));
                Assert.False(app.Ui(() => app.Get<CheckBox>("cbRoaming").Checked));
                Assert.Equal("60", app.Text("tbCmin"));
                Assert.Equal("1440", app.Text("tbCmax"));
                Assert.Equal("3", app.Text("tbMaxErr"));
                // tbCsq shows -113 + 2·csq, so the value is turned back into csq and encoded
                // again: "-51" gives (-51 + 113) / 2 = 31 and back -113 + 62 = -51. An odd value
                // such as "-50" also gives 31 but encodes to -51 and fails. The range check then
                // holds csq to 0..31.
                int csq = (int.Parse(app.Text("tbCsq")) + 113) / 2;
                Assert.Equal(app.Text("tbCsq"), (-113 + 2 * csq).ToString());
                Assert.InRange(csq, 0, 31);
                Assert.Equal("2024.01.15. 10:00", app.Text("tbCreated"));
            }
        }

        [Fact]
        public void Job04_ClickingConnectedLabelDisconnects()
        {
            using (App app = new App(new[] { "mpadmin" }))
            {
                app.Connect();
                app.Click("pbGetSN");
                app.Click("labelConnected");
                // After the click, only the connection tab remains and the device list is emptied.
                app.Wait(() => app.Get<Label>("labelDisconnected").Visible, "the disconnected view");
                TabControl tabs = app.Get<TabControl>("tabControl");
                Assert.Equal(new[] { app.Get<TabPage>("tabConn") }, app.Ui(() => tabs.TabPages.Cast<TabPage>().ToArray()));
                Assert.Equal(0, app.Ui(() => app.Get<ListBox>("lbDevices").Items.Count));

                // A second meter with serial 23456 on its own port; the variable now maps only
                // that name, so the reconnect must reach it and show its serial.
                using (MeterStandIn.Meter second = new MeterStandIn.Meter(0, "23456"))
                {
                    Environment.SetEnvironmentVariable("BLUETOOTH_STANDIN", "23456=127.0.0.1:" + second.Port);
                    app.SetText("tbCsq", "");
                    app.Connect();
                    Assert.Equal("23456", app.Text("tbEID"));
                }
            }
        }

        [Fact]
        public void Job05_DataFillsTheGridDrawsTheGraphAndSaves()
        {
            using (App app = new App(new[] { "mpadmin" }, culture: "hu-HU"))
            {
                // Two records a minute: the grid keeps one of each repeated timestamp.
                app.Meter.SavePeriod = 30;
                app.Connect();
                // Yesterday 06:00 to 07:00; one row per minute with both ends included gives 61
                // rows.
                DateTime from = DateTime.Today.AddDays(-1).AddHours(6);
                app.Ui(() => app.Get<TabControl>("tabControl").SelectedTab = app.Get<TabPage>("tabData"));
                app.Ui(() => app.Get<DateTimePicker>("dtpDataDtFrom").Value = from);
                app.Ui(() => app.Get<DateTimePicker>("dtpDataDtTo").Value = from.AddHours(1));
                app.Click("pbGetData");
                DataGridView dgv = app.Get<DataGridView>("dgvData");
                // Rows.Count > 1 because the grid's new-row placeholder already counts as one row.
                app.Wait(() => dgv.Rows.Count > 1, "the data");

                // Minus one for that placeholder: 06:00 through 07:00 inclusive is 61 minutes.
                Assert.Equal(61, app.Ui(() => dgv.Rows.Count - 1));
                Assert.Equal(from.ToString("yyyy.MM.dd. HH:mm"), app.Ui(() => dgv.Rows[0].Cells[0].Value));
                // Under hu-HU the grid shows the values with a decimal comma.
                Assert.Contains(",", app.Ui(() => (string)dgv.Rows[0].Cells[1].Value));
                Assert.Equal("Primer nyomás", app.Ui(() => dgv.Columns[1].HeaderText));

                ZedGraph.ZedGraphControl zgc = app.Get<ZedGraph.ZedGraphControl>("zgcInterval");
                app.Click("buttShowGraph");
                app.Wait(() => zgc.Visible, "the graph");
                // Each of the two curves holds one point per grid row, 61 in all.
                Assert.Equal(new[] { 61, 61 }, app.Ui(() => zgc.GraphPane.CurveList.Select(c => c.Points.Count).ToArray()));
                Point middle = new Point(zgc.Width / 2, zgc.Height / 2);
                // App.Raise is given the name of the control's protected OnMouseWheel; a delta of
                // 120 is one wheel notch at the chart's centre, after which the x-axis format is
                // checked.
                app.Ui(() => App.Raise(zgc, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, middle.X, middle.Y, 120)));
                Assert.Equal("MM.dd HHó", app.Ui(() => zgc.GraphPane.XAxis.Scale.Format));
                app.Click("buttShowDgv");
                app.Wait(() => !zgc.Visible, "the grid");

                string path = TempFile("adatok.csv");
                app.Click("pbSaveData");
                app.PickFile(path);
                app.Wait(() => File.Exists(path), "the saved data");
                // Read as code page 1250 and split on CRLF; RemoveEmptyEntries drops the empty
                // string after the last line break.
                string[] lines = File.ReadAllText(path, Encoding.GetEncoding(1250)).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal("Időpont;Primer nyomás;Szekunder nyomás;Hőmérséklet;", lines[0]);
                // The header line plus the 61 data rows.
                Assert.Equal(62, lines.Length);
                Assert.StartsWith(from.ToString("yyyy.MM.dd. HH:mm") + ";", lines[1]);
            }
        }

        [Fact]
        public void Job06_EventsAreListedSavedDeletedAndTheSampleShown()
        {
            using (App app = new App(new[] { "mpadmin" }))
            {
                app.Connect();
                // The clock is set a year ahead directly on the meter, so the clock event it logs
                // is the newest: it lands in row 0 with the new time in column 3.
                app.Meter.Handle("<SetConfig><A><rtc>" + DateTime.Now.AddYears(1).ToString("yyyy.MM.dd") + " 12:00:00</rtc></A></SetConfig>");
                app.Ui(() => app.Get<TabControl>("tabControl").SelectedTab = app.Get<TabPage>("tabEvents"));
                DataGridView dgv = app.Get<DataGridView>("dgvEvents");
                app.Click("pbGetEvents");
                app.Wait(() => dgv.Rows.Count > 1 && (string)dgv.Rows[0].Cells[1].Value == "Órabeállítás esemény történt", "the events");
                Assert.Equal(DateTime.Now.AddYears(1).ToString("yyyy.MM.dd") + " 12:00:00", app.Ui(() => dgv.Rows[0].Cells[3].Value));
                // The commissioning event is the oldest and sits in the last real row; Count - 2
                // skips the new-row placeholder.
                Assert.Equal("Üzembe helyezés történt", app.Ui(() => dgv.Rows[dgv.Rows.Count - 2].Cells[1].Value));

                string path = TempFile("események.xls");
                app.Click("buttEventsToExcel");
                app.PickFile(path);
                app.Wait(() => File.Exists(path), "the saved events");
                Assert.Contains("Órabeállítás esemény történt", File.ReadAllText(path, Encoding.GetEncoding(1250)));

                app.Click("pbDelEvents");
                // Answer replies Yes to the prompt that pbDelEvents raised and returns its text
                // for comparison.
                Assert.Equal("Biztosan törölje az eseményeket?", app.Answer(DialogResult.Yes));
                // The meter's own event list must empty, not just the grid.
                app.Wait(() => app.Meter.Events.Count == 0, "the emptied log");

                app.Click("buttonXMLtry");
                // More than 60 rows, with the first dated 2016.11.29., shows that the sample
                // replaced the short live list.
                app.Wait(() => dgv.Rows.Count > 60, "the sample");
                Assert.StartsWith("2016.11.29.", app.Ui(() => (string)dgv.Rows[0].Cells[0].Value));
            }
        }

        [Fact]
        public void Job07_ClockIsShownAndSynchronised()
        {
            using (App app = new App(new[] { "mpadmin" }))
            {
                app.Connect();
                // The meter clock is set two hours back, so the meter time and the PC time differ
                // clearly before the sync.
                app.Meter.Handle("<SetConfig><A><rtc>" + DateTime.Now.AddHours(-2).ToString("yyyy.MM.dd HH:mm:ss") + "</rtc></A></SetConfig>");
                app.Click("pbGetRtc");
                // Compared only to the hour, so seconds passing between the steps don't matter.
                app.Wait(() => app.Get<TextBox>("tbRtcMP").Text.StartsWith(DateTime.Now.AddHours(-2).ToString("yyyy.MM.dd. HH")), "the meter's clock");
                Assert.StartsWith(DateTime.Now.ToString("yyyy.MM.dd. HH"), app.Text("tbRtcPC"));

                app.Click("buttSyncRtc");
                // Five seconds of slack for the time the sync takes.
                app.Wait(() => Math.Abs((app.Meter.Clock - DateTime.Now).TotalSeconds) < 5, "the synchronised clock");
                app.Wait(() => app.Get<TextBox>("tbRtcMP").Text.StartsWith(DateTime.Now.ToString("yyyy.MM.dd. HH")), "the new clock shown");
            }
        }

        [Fact]
        public void Job08_PeriodsCountAndSerialNumberAreSet()
        {
            using (App app = new App(new[] { "mpadmin" }))
            {
                app.Connect();
                app.SetText("tbSavePeriodMinute", "1200");
                app.Click("pbSetSavePeriod");
                // Minutes in the form become seconds on the meter: 1200 × 60 = 72000.
                app.Wait(() => app.Meter.SavePeriod == 72000, "the save period");
                app.SetText("tbDataPeriod", "120");
                app.Click("pbSetDataPeriod");
                app.Wait(() => app.Meter.DataPeriod == 120, "the data period");
                app.SetText("tbSaveData", "20");
                app.Click("pbSetSaveData");
                app.Wait(() => app.Meter.SaveData == 20, "the save data count");
                app.SetText("tbEID", "54321");
                app.Click("pbSetSN");
                app.Wait(() => app.Meter.Eid == "54321", "the serial number");

                // The boxes are cleared first so the wait can only succeed on the read-back; one
                // pbGetSavePeriod click refills both period boxes and tbSaveData.
                app.SetText("tbSavePeriodMinute", "");
                app.SetText("tbDataPeriod", "");
                app.Click("pbGetSavePeriod");
                app.Wait(() => app.Get<TextBox>("tbSavePeriodMinute").Text == "1200" && app.Get<TextBox>("tbDataPeriod").Text == "120", "the periods read back");
                Assert.Equal("20", app.Text("tbSaveData"));
            }
        }

        [Fact]
        public void Job09_SettingsAreReadAndSet()
        {
            using (App app = new App(new[] { "mpadmin" }))
            {
                app.Connect();
                app.Check("cbDstEnabled", false);
                app.Click("pbSetDst");
                // Each wait checks the meter's stored value, which shows that the command reached
                // it and didn't just change the form.
                app.Wait(() => !app.Meter.Dst, "DST off");
                app.Check("cbRoaming", true);
                app.Click("pbSetRoaming");
                app.Wait(() => app.Meter.Roaming, "roaming on");
                app.SetText("tbAPN", "net2");
                app.SetText("tbAPNuser", "user");
                app.SetText("tbAPNpw", "pw");
                app.Click("pbSetAPN");
                app.Wait(() => app.Meter.Apn.SequenceEqual(new[] { "net2", "user", "pw" }), "the APN");
                app.SetText("tbIP", "host.example");
                app.SetText("tbPort", "9000");
                app.Click("pbSetServer");
                app.Wait(() => app.Meter.Server.SequenceEqual(new[] { "host.example", "9000" }), "the server");
                app.SetText("tbCmin", "30");
                app.Click("pbSetCmin");
                app.Wait(() => app.Meter.Cmin == 30, "cmin");
                app.SetText("tbCmax", "600");
                app.Click("pbSetCmax");
                app.Wait(() => app.Meter.Cmax == 600, "cmax");
                app.SetText("tbMaxErr", "7");
                app.Click("pbSetMaxErr");
                app.Wait(() => app.Meter.MaxErr == 7, "MaxErr");

                // Each field is blanked before its read, so the wait succeeds only on the meter's
                // reply.
                app.SetText("tbCmax", "");
                app.Click("pbGetCmax");
                app.Wait(() => app.Get<TextBox>("tbCmax").Text == "600", "cmax read back");
                app.SetText("tbAPNuser", "");
                app.Click("pbGetAPN");
                app.Wait(() => app.Get<TextBox>("tbAPNuser").Text == "user", "the APN read back");
                app.SetText("tbBatteryExhaust", "");
                app.Click("pbGetBrlt");
                // 120 is the battery value the meter reported at connect.
                app.Wait(() => app.Get<TextBox>("tbBatteryExhaust").Text == "120", "the battery life");
                app.SetText("tbCsq", "");
                app.Click("pbGetCsq");
                // Any non-empty signal value counts.
                app.Wait(() => app.Get<TextBox>("tbCsq").Text != "", "the signal");

                // With GSM off, reading it back hides the wake-up, APN and signal groups.
                app.Check("cbGSM", false);
                app.Click("pbSetGSM");
                app.Wait(() => !app.Meter.Gsm, "GSM off");
                app.Click("pbGetGSM");
                app.Wait(() => !app.Get<GroupBox>("gbWu").Visible, "the hidden communication groups");
                Assert.False(app.Ui(() => app.Get<GroupBox>("gbAPN").Visible || app.Get<GroupBox>("gbCsq").Visible));
            }
        }

        [Fact]
        public void Job10_PressureParametersAreSetAndRead()
        {
            using (App app = new App(new[] { "mpadmin" }))
            {
                app.Connect();
                // One valid set: channel 0 range 12.5 in kPa with offset -0.25; channel 1 range 20
                // with three decimals and an empty offset.
                app.SetText("tbCh0Range", "12.5");
                app.SetText("tbCh1Range", "20");
                app.SetText("cbCh0Unit", "kPa");
                app.SetText("cbCh1DecDigits", "3");
                app.SetText("tbCh0Offset", "-0.25");
                app.SetText("tbCh1Offset", "");
                app.Click("pbSetPressParams");
                // The diary confirmation marks the end of the store; after it, the meter's values
                // are compared directly.
                app.Wait(() => app.Diary.Contains("paraméterek eltárolva"), "the parameters stored");
                Assert.Equal("kPa", app.Meter.Channels[0].Unit);
                Assert.Equal(new[] { 12.5, 20 }, app.Meter.Range);
                Assert.Equal(3, app.Meter.Channels[1].DecDigits);
                Assert.Equal(-0.25, app.Meter.Channels[0].Offset);

                // A blank unit is refused with a diary message, and the meter keeps the earlier
                // values, as the read-back below shows.
                app.SetText("cbCh0Unit", "");
                app.Click("pbSetPressParams");
                app.Wait(() => app.Diary.Contains("NEM LETT TÁROLVA, HIBA VAN A BEÍRT ÉRTÉKEKNÉL!"), "the refusal");
                app.Click("pbGetPressParams");
                app.Wait(() => app.Get<ComboBox>("cbCh0Unit").Text == "kPa", "the parameters read back");
                Assert.Equal("12.5", app.Text("tbCh0Range"));
                Assert.Equal("-0.25", app.Text("tbCh0Offset"));
                // The empty offset was stored as zero and comes back with three decimals.
                Assert.Equal("0.000", app.Text("tbCh1Offset"));
            }
        }

        [Fact]
        public void Job11_LimitsAreSetReadAndDeleted()
        {
            using (App app = new App(new[] { "mpadmin" }))
            {
                app.Connect();
                // Channels 0 and 1 get limits 2, 4, 6, 8; channel 2 gets i·10 - 25, that is -15,
                // -5, 5, 15; every noise box gets 0.5.
                foreach (int ch in new[] { 0, 1, 2 })
                {
                    for (int i = 1; i <= 4; i++)
                        app.SetText("tbCh" + ch + "Limit" + i, (ch == 2 ? i * 10 - 25 : i * 2).ToString());
                    app.SetText("tbCh" + ch + "Noise", "0.5");
                }
                app.Check("cbCh1LimitEnabled", true);
                app.Click("pbSetLimits");
                // pbSetLimits writes all three channels at once, together with the alarm tick on
                // channel 1.
                app.Wait(() => app.Meter.Channels.All(c => c.Limits != null), "the limits");
                Assert.Equal(new double[] { -15, -5, 5, 15 }, app.Meter.Channels[2].Limits);
                Assert.True(app.Meter.Channels[1].Alarm);

                // Only limit 4 changes, to 9, and only channel 0 is sent.
                app.SetText("tbCh0Limit4", "9");
                app.Click("pbSetCh0Limits");
                app.Wait(() => app.Meter.Channels[0].Limits[3] == 9, "channel 0's limits");

                // Deleting channel 1 clears its limits on the meter and its boxes on the form, but
                // leaves channel 0's boxes alone.
                app.Click("pbDelCh1Limits");
                app.Wait(() => app.Meter.Channels[1].Limits == null, "channel 1 deleted");
                app.Wait(() => app.Get<TextBox>("tbCh1Limit1").Text == "", "channel 1's fields cleared");
                Assert.Equal("2", app.Text("tbCh0Limit1"));

                app.SetText("tbCh2Limit1", "");
                app.Click("pbGetLimits");
                app.Wait(() => app.Get<TextBox>("tbCh2Limit1").Text == "-15", "the limits read back");
                // The group title carries the channel name and the unit bar read at connect.
                Assert.Equal("Primer nyomás [bar]", app.Text("gbCh0Limits"));
            }
        }

        [Fact]
        public void Job12_ServerWindowsAreReadSetAndDeleted()
        {
            using (App app = new App(new[] { "mpadmin" }))
            {
                app.Connect();
                DateTimePicker dtp2 = app.Get<DateTimePicker>("dtpT2");
                // OnEnter is raised as it would be when a user enters the picker, before the row's
                // time is set.
                app.Ui(() => App.Raise(dtp2, "OnEnter", EventArgs.Empty));
                app.Ui(() => dtp2.Value = DateTime.Today.AddHours(17).AddMinutes(30));
                app.SetText("tbP2", "90");
                app.Click("pbSetWu");
                // Two windows, row 1 from connect and row 2 at 17:30; periods reach the meter in
                // seconds: 90 × 60 = 5400 and 1440 × 60 = 86400.
                app.Wait(() => app.Meter.Windows.Count == 2 && app.Meter.Windows[2].Key == "17:30", "the windows");
                Assert.Equal(5400, app.Meter.Windows[2].Value);
                Assert.Equal(86400, app.Meter.Windows[1].Value);

                app.SetText("tbP2", "");
                app.Click("pbGetWu");
                app.Wait(() => app.Get<TextBox>("tbP2").Text == "90", "the windows read back");

                app.Click("pbDelWu");
                app.Wait(() => app.Meter.Windows.Count == 0, "the windows deleted");
                // Deleted rows show an empty period and a picker whose CustomFormat is a single
                // space, which displays as blank.
                app.Wait(() => app.Get<TextBox>("tbP1").Text == "" && app.Get<DateTimePicker>("dtpT1").CustomFormat == " ", "the cleared rows");
            }
        }

        [Fact]
        public void Job13_GpsPositionIsShownForTheMap()
        {
            using (App app = new App(new[] { "mpadmin" }))
            {
                app.Connect();
                app.Ui(() => app.Get<TabControl>("tabControl").SelectedTab = app.Get<TabPage>("tabParams"));
                Assert.True(app.Ui(() => app.Get<GroupBox>("gbGPS").Visible));
                // nCoord and eCoord hold degrees plus minutes / 60: 29.8213 / 60 = 0.4970217 gives
                // N 47.497022, and 2.4410 / 60 = 0.0406833 gives E 19.040683; both are compared to
                // 9 decimals.
                Assert.Equal("N 47.497022°   E 19.040683°", app.Text("tbGPS"));
                Assert.Equal(47 + 29.8213 / 60, app.Get<double>("nCoord"), 9);
                Assert.Equal(19 + 2.4410 / 60, app.Get<double>("eCoord"), 9);
            }
        }

        [Fact]
        public void Job14_LogPageOpensForThePasswordAndSavesTheDiary()
        {
            using (App app = new App(new string[0]))
            {
                Form login = app.OpenForm("Login_Dialog_Form1");
                // Cancelling the login leaves the non-admin view, in which the diary box is
                // hidden.
                app.Ui(() => ((Button)login.CancelButton).PerformClick());
                app.Connect();
                TextBox diary = app.Get<TextBox>("tbDiary");
                Assert.False(app.Ui(() => diary.Visible));

                // BeginInvoke queues the tab switch and doesn't wait for it, because the switch is
                // followed by the login dialog that OpenForm picks up next; a blocking call would
                // stall until that dialog closed.
                app.Form.BeginInvoke((Action)(() => app.Get<TabControl>("tabControl").SelectedTab = app.Get<TabPage>("tabLog")));
                login = app.OpenForm("Login_Dialog_Form1");
                TextBox tb = (TextBox)login.Controls.Find("tbPassword", false)[0];
                app.Ui(() => tb.Text = "SzSzU");
                app.Ui(() => ((Button)login.AcceptButton).PerformClick());
                // The accepted password makes the diary visible on the log page.
                app.Wait(() => diary.Visible, "the diary");

                string path = TempFile("napló.txt");
                app.Click("pbSaveLog");
                app.PickFile(path);
                app.Wait(() => File.Exists(path), "the saved diary");
                Assert.Contains("KAPCSOLÓDVA!", File.ReadAllText(path, Encoding.GetEncoding(1250)));
            }
        }

        /// <summary>
        /// Firmware body for the tests: 320 bytes of i·7 mod 256, so 20 full lines of 16 in the
        /// image, and a segment from 4400 to 4540 hex (0x4400 + 0x140).
        /// </summary>
        static readonly byte[] Program = Enumerable.Range(0, 320).Select(i => (byte)(i * 7 % 256)).ToArray();

        /// <summary>
        /// BitConverter gives "01-02-03"; dropping the dashes leaves "010203", the form used in the
        /// meter's &lt;t&gt; element.
        /// </summary>
        static string Hex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "");
        }

        /// <summary>
        /// Byte sum kept to 16 bits and printed in lowercase hex without padding: 01 02 03 gives
        /// "6".
        /// </summary>
        static string Sum(byte[] bytes)
        {
            return (bytes.Sum(b => b) & 0xffff).ToString("x");
        }

        /// <summary>
        /// A TI-TXT image of two segments; the one at 23FE0 carries device type, program and FRAM version.
        /// </summary>
        internal static string FirmwareFile(string version)
        {
            // Address line of the program segment, then 16 bytes per line as two-digit uppercase
            // hex.
            StringBuilder sb = new StringBuilder("@4400\r\n");
            for (int line = 0; line < Program.Length / 16; line++)
                sb.Append(string.Join(" ", Program.Skip(line * 16).Take(16).Select(b => b.ToString("X2"))) + "\r\n");
            sb.Append("@23FE0\r\n");
            // Device type 0150, the eight-character version and FR01 make 16 ASCII bytes, so this
            // segment ends at 23FF0; q closes the file.
            sb.Append(string.Join(" ", Encoding.ASCII.GetBytes("0150" + version + "FR01").Select(b => b.ToString("X2"))) + "\r\nq\r\n");
            string path = TempFile("firmware.txt");
            File.WriteAllText(path, sb.ToString());
            return path;
        }

        /// <summary>
        /// Counts non-overlapping occurrences by the length removed: "ab ab" loses 4 characters
        /// when both "ab" go, and 4 / 2 = 2.
        /// </summary>
        static int Count(string text, string part)
        {
            return (text.Length - text.Replace(part, "").Length) / part.Length;
        }

        [Fact]
        public void Job15_FirmwareIsDownloadedCheckedAndStarted()
        {
            using (App app = new App(new[] { "mpadmin" }))
            {
                app.Connect();
                // GSM is disabled and Range1 changed before the download, so the check after
                // buttProgUse can tell that the configuration was written back.
                app.Meter.Handle("<SetGSM>disable</SetGSM><SetConfig><A><Range1>20,25</Range1></A></SetConfig>");
                // A buffer size of 32 sets the chunk length; buttProgDwl is enabled only after the
                // size is confirmed.
                app.SetText("tbBufferSize", "32");
                app.Click("buttBufferSizeOK");
                app.Wait(() => app.Get<Button>("buttProgDwl").Enabled, "the confirmed buffer size");

                string file = FirmwareFile("02.00.01");
                app.Click("buttProgDwl");
                app.PickFile(file);
                app.Wait(() => app.Diary.Contains("LETÖLTÉS KÉSZ"), "the download");

                app.Click("buttProgDwlRead");
                app.PickFile(file);
                app.Wait(() => app.Diary.Contains("kiolvasásnak vége"), "the read-back");
                // Segment 1 is the one at 23FE0, and its read-back must match the file.
                Assert.Contains("1.szegmens - A LETÖLTÖTT ADATOK MEGEGYEZNEK A FÁJLBELIEKKEL!", app.Diary);

                app.Click("buttProgUse");
                app.Wait(() => app.Meter.Version == "02.00.01", "the new firmware");
                // The meter still holds GSM off, range 20 and data period 60 after the new
                // firmware starts.
                app.Wait(() => !app.Meter.Gsm && app.Meter.Range[0] == 20 && app.Meter.DataPeriod == 60, "the written-back configuration");

                app.Click("buttProgDwlClear");
                // After the clear, an empty <prg> query to the meter reports no image.
                app.Wait(() => app.Meter.Handle("<prg></prg>") == "<prg>empty</prg>", "the cleared image");

                // A download broken off after its first chunk is paused and continued.
                byte[] info = Encoding.ASCII.GetBytes("0150" + "02.00.02" + "FR01");
                // Header for version 02.00.02 sent straight to the meter: the 4400–4540 segment
                // with the program's checksum and the 23FE0–23FF0 info segment with its own.
                app.Meter.Handle("<prg><dev>0150</dev><ver>02.00.02</ver><s><b>4400</b><e>4540</e><c>" + Sum(Program)
                    + "</c></s><s><b>23fe0</b><e>23ff0</e><c>" + Sum(info) + "</c></s></prg>");
                byte[] first = Program.Take(32).ToArray();
                // One 32-byte chunk at 4400; the meter answers with the next address, 0x4400 +
                // 0x20 = 4420.
                Assert.Equal("<a>4420</a>", app.Meter.Handle("<prg><a>4400</a><c>" + Sum(first) + "</c><t>" + Hex(first) + "</t></prg>"));
                // The pause is confirmed by the stopped reply in the diary; continuing with the
                // same version's image then finishes the download.
                app.Click("buttProgDwlPause");
                app.Wait(() => app.Diary.Contains("<prg>stopped</prg>"), "the pause");
                app.Click("buttProgDwlContinue");
                app.PickFile(FirmwareFile("02.00.02"));
                // Two completion messages: the first download and this continued one.
                app.Wait(() => Count(app.Diary, "LETÖLTÉS KÉSZ") == 2, "the continued download");
                Assert.Equal("<prg><dev>0150</dev><ver>02.00.02</ver></prg>", app.Meter.Handle("<prg></prg>"));

                // Download and start in one step, with a third version.
                app.Click("buttProgDwlAndUse");
                app.PickFile(FirmwareFile("02.00.03"));
                app.Wait(() => app.Meter.Version == "02.00.03", "download and start");
            }
        }

        [Fact]
        public void Job17_KeyFiltersAndDataRange()
        {
            using (App app = new App(new[] { "mpadmin" }))
            {
                // Type reports whether the box accepts the key. Calls on one box build on the text
                // typed so far, so a '.' straight after '-' or a second '.' is refused.
                Assert.False(app.Type("tbSavePeriodMinute", 'a'));
                Assert.True(app.Type("tbSavePeriodMinute", '5'));
                Assert.True(app.Type("tbCh0Offset", '-'));
                Assert.False(app.Type("tbCh0Offset", '.'));
                Assert.True(app.Type("tbCh0Offset", '1'));
                Assert.True(app.Type("tbCh0Offset", '.'));
                Assert.False(app.Type("tbCh0Offset", '.'));
                // Range boxes and the channel 1 limits refuse a minus sign while the channel 2
                // limits take one; tbAPN takes letters but not '.'; backspace passes in tbP8;
                // tbMaxErr refuses ','.
                Assert.False(app.Type("tbCh0Range", '-'));
                Assert.True(app.Type("tbCh2Limit1", '-'));
                Assert.False(app.Type("tbCh1Limit3", '-'));
                Assert.True(app.Type("tbAPN", 'x'));
                Assert.False(app.Type("tbAPN", '.'));
                Assert.True(app.Type("tbP8", '\b'));
                Assert.False(app.Type("tbMaxErr", ','));

                DateTimePicker from = app.Get<DateTimePicker>("dtpDataDtFrom");
                DateTimePicker to = app.Get<DateTimePicker>("dtpDataDtTo");
                DateTime late = DateTime.Today.AddDays(3);
                // Setting From past To pushes To to one minute after From; setting To earlier than
                // From puts it back to that same minute.
                app.Ui(() => from.Value = late);
                Assert.Equal(late.AddMinutes(1), app.Ui(() => to.Value));
                app.Ui(() => to.Value = late.AddHours(-1));
                Assert.Equal(late.AddMinutes(1), app.Ui(() => to.Value));
            }
        }

        [Fact]
        public void Job18_SaveDataTableToTxtWritesItsOwnHeaders()
        {
            // A table built by hand with the data's column names; SaveDataTableToTxt is called on
            // a Form1 that is never shown.
            DataTable table = new DataTable();
            foreach (string c in new[] { "dt", "d0", "d1", "d2", "dig" })
                table.Columns.Add(c);
            table.Rows.Add("2026.12.14. 10:00", "1.25", "2.5", "7.1", "1");
            // A directory that doesn't exist yet; the file is expected inside it afterwards.
            string dir = Path.Combine(Path.GetTempPath(), "mpman-tests", Guid.NewGuid().ToString("N"));
            string msg;
            bool ok = new Form1(new string[0]).SaveDataTableToTxt(table, dir, "adat.txt", ";", false, out msg);
            Assert.True(ok, msg);
            Assert.EndsWith(" - Tárolás sikeres", msg);
            // Every header but the last is renamed, dig stays as it is, and the decimal points
            // come out as commas.
            Assert.Equal("ido;Bemeno nyomas;Kimeno nyomas;Homerseklet;dig\r\n2026.12.14. 10:00;1,25;2,5;7,1;1\r\n",
                File.ReadAllText(Path.Combine(dir, "adat.txt")));
        }
    }
}
