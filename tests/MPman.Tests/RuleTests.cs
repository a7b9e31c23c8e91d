/*
 * Checks the rules and branches that the jobs rest on, one at a time. These cover the range checks
 * that refuse input with a prompt, limit spacing against the tolerance, window periods, and how
 * event values are shown by event code. They also cover data replies that were cut off, and the
 * firmware file parser with its read-back comparison. Where no button reaches a branch directly,
 * non-public Form1 members are read, set or called through reflection, with the calls run inside
 * app.Ui. Refusals are checked through the prompt text that app.Answer returns.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MeterStandIn;
using Xunit;

namespace MPman.Tests
{
    /// <summary>
    /// The rules, branches and error paths that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Sets each control/value pair in order, clicks the button and returns the prompt text;
        /// the arguments must come in pairs, or the value lookup runs past the end.
        /// </summary>
        static string Refused(App app, string button, params string[] controlsAndValues)
        {
            for (int i = 0; i < controlsAndValues.Length; i += 2)
                app.SetText(controlsAndValues[i], controlsAndValues[i + 1]);
            app.Click(button);
            return app.Answer();
        }

        [Fact]
        public void RangeChecksRefuseWithTheirMessages()
        {
            // No connect here: every case is refused before anything is sent.
            using (App app = new App(new[] { "mpadmin" }))
            {
                // Each value sits one step outside its rule: 1441, 59, 0, eleven characters and
                // 65536.
                Assert.Equal("1 és 1440 közötti számértéket lehet csak beállítani!", Refused(app, "pbSetSavePeriod", "tbSavePeriodMinute", "1441"));
                Assert.Equal("60 és 3600 közötti számértéket lehet csak beállítani!", Refused(app, "pbSetDataPeriod", "tbDataPeriod", "59"));
                Assert.Equal("1 és 60 közötti számértéket lehet csak beállítani!", Refused(app, "pbSetSaveData", "tbSaveData", "0"));
                Assert.Equal("Minimum 1, maximum 10 hosszú karaktersorozatot lehet csak beállítani!", Refused(app, "pbSetSN", "tbEID", "12345678901"));
                Assert.Equal("A Port mezőbe 0-65535 számot kell írni!", Refused(app, "pbSetServer", "tbPort", "65536"));
                Assert.Equal("pozitív számértéket lehet csak beállítani!", Refused(app, "pbSetCmin", "tbCmin", "0"));
                Assert.Equal("pozitív számértéket lehet csak beállítani!", Refused(app, "pbSetCmax", "tbCmax", "-5"));
                // A non-numeric MaxErr gets the same message as a non-positive number.
                Assert.Equal("pozitív számértéket lehet csak beállítani!", Refused(app, "pbSetMaxErr", "tbMaxErr", "x"));
                // The pressure fields are checked in turn; the earlier boxes hold valid values, so
                // the intended field is the one refused.
                Assert.Equal("A Primer nyomás tartománya pozitív szám kell legyen", Refused(app, "pbSetPressParams", "tbCh0Range", "0", "tbCh1Range", "10"));
                Assert.Equal("A Szekunder nyomás eltolása szám kell legyen", Refused(app, "pbSetPressParams", "tbCh0Range", "10", "tbCh1Offset", "x"));
                // The diary shows no SendCmd() call, so none of the refused values went out.
                Assert.DoesNotContain("SendCmd()", app.Diary);
            }
        }

        static string SentCommand(App app)
        {
            // Reads the non-public CurrentSendCmd property of the running form, to compare the
            // exact command text.
            return (string)typeof(Form1).GetProperty("CurrentSendCmd", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(app.Form);
        }

        /// <summary>
        /// Fills one channel's four limit boxes and its tolerance box; limits must hold four
        /// values.
        /// </summary>
        static void Limits(App app, int ch, string tolerance, params string[] limits)
        {
            for (int i = 0; i < 4; i++)
                app.SetText("tbCh" + ch + "Limit" + (i + 1), limits[i]);
            app.SetText("tbCh" + ch + "Noise", tolerance);
        }

        [Fact]
        public void LimitsMustRiseAtLeastTwoTolerancesApart()
        {
            using (App app = new App(new[] { "mpadmin" }))
            {
                app.Connect();
                // Refusals: gaps of 1 with tolerance 0.6 need 1.2; 3 to 3.5 with 0.5 needs 1.0; a
                // temperature set starting at -273; a negative tolerance.
                Limits(app, 0, "0.6", "1", "2", "3", "4");
                Assert.StartsWith("Primer nyomás: csak pozitív számokat", Refused(app, "pbSetCh0Limits"));
                Limits(app, 1, "0.5", "1", "2", "3", "3.5");
                Assert.StartsWith("Szekunder nyomás: csak pozitív számokat", Refused(app, "pbSetCh1Limits"));
                Limits(app, 2, "1", "-273", "-10", "0", "10");
                Assert.StartsWith("Hőmérséklet: csak számokat", Refused(app, "pbSetCh2Limits"));
                Limits(app, 0, "-0.5", "1", "2", "3", "4");
                Assert.StartsWith("Primer nyomás:", Refused(app, "pbSetCh0Limits"));

                // Gaps of exactly 1 with tolerance 0.5 are accepted, so twice the tolerance is
                // enough.
                Limits(app, 1, "0.5", "1", "2", "3", "4");
                app.Click("pbSetCh1Limits");
                // WaitIdle lets the click's handler finish before the command is read.
                app.WaitIdle();
                // Channel index 1 goes out as <ch>2</ch>, with the limits comma-joined, the alarm
                // flag 0 and a trailing carriage return.
                Assert.Equal("<SetConfig><A><ana><ch>2</ch><band><limits>1,2,3,4</limits><toler>0.5</toler><alarm>0</alarm></band></ana></A></SetConfig>\r", SentCommand(app));
                Limits(app, 2, "1", "-20", "-10", "0", "10");
                app.Click("pbSetCh2Limits");
                app.WaitIdle();
                Assert.Contains("<ch>3</ch><band><limits>-20,-10,0,10</limits>", SentCommand(app));
            }
        }

        [Fact]
        public void WindowPeriodsMustBe15To1440MinutesAndOneRowSet()
        {
            using (App app = new App(new[] { "mpadmin" }))
            {
                app.Connect();
                DateTimePicker dtp3 = app.Get<DateTimePicker>("dtpT3");
                // Entering row 3 brings it into use, so its period is checked.
                app.Ui(() => App.Raise(dtp3, "OnEnter", EventArgs.Empty));
                app.SetText("tbP3", "14");
                app.Click("pbSetWu");
                Assert.Equal("Csak 15-1440 közötti perc Időköz fogadható el", app.Answer());
                app.SetText("tbP3", "1441");
                app.Click("pbSetWu");
                Assert.Equal("Csak 15-1440 közötti perc Időköz fogadható el", app.Answer());
                // Both refusals left the meter's windows untouched.
                Assert.Empty(app.Meter.Windows);

                // Deleting every window leaves no row set, which pbSetWu refuses with its own
                // prompt.
                app.Click("pbDelWu");
                app.WaitIdle();
                app.Click("pbSetWu");
                Assert.Equal("Nincs beállítva egyetlen sor sem!", app.Answer());
            }
        }

        [Fact]
        public void EventValuesAreShownByTheirType()
        {
            using (App app = new App(new[] { "mpadmin" }))
            {
                app.Connect();
                // The meter's log is cleared, so the grid shows only the four events added next.
                app.Meter.Events.Clear();
                DateTime t = new DateTime(2026, 5, 1, 10, 0, 0);
                // Code 9 holds times as seconds since 1970: 0 and 0x5F5E1000 = 1 600 000 000 show
                // as 1970.01.01 00:00:00 and 2020.09.13 12:26:40.
                app.Meter.Events.Add(new Meter.Event { Time = t, Code = 9, Old = 0, New = 0x5F5E1000 });
                app.Meter.Events.Add(new Meter.Event { Time = t.AddMinutes(1), Code = 18, Old = 0, New = 0x5A0 });
                app.Meter.Events.Add(new Meter.Event { Time = t.AddMinutes(2), Code = 23, Old = 0, New = 1 });
                app.Meter.Events.Add(new Meter.Event { Time = t.AddMinutes(3), Code = 33, Old = 0x10, New = 0 });
                app.Click("pbGetEvents");
                DataGridView dgv = app.Get<DataGridView>("dgvEvents");
                // Four events plus the new-row placeholder.
                app.Wait(() => dgv.Rows.Count == 5, "the events");
                // Skips the time column and the placeholder row, and trims each cell.
                string[][] rows = app.Ui(() => dgv.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => r.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => ((string)c.Value).Trim()).ToArray()).ToArray());
                // Newest first. Code 33 shows its number and the old value 0x10 = 16 with New
                // blank; code 23 shows only New; code 18 shows both, with 0x5A0 = 1440.
                Assert.Equal(new[] { "33", "16", "" }, rows[0]);
                Assert.Equal(new[] { "Roaming beállítás (engedélyezés/tiltás)", "", "1" }, rows[1]);
                Assert.Equal(new[] { "Maximális kommunikációmentes időtartamállítás", "0", "1440" }, rows[2]);
                Assert.Equal(new[] { "Órabeállítás esemény történt", "1970.01.01 00:00:00", "2020.09.13 12:26:40" }, rows[3]);
            }
        }

        /// <summary>
        /// Invokes a non-public Form1 method by name inside app.Ui.
        /// </summary>
        static void Call(App app, string method, params object[] args)
        {
            MethodInfo m = typeof(Form1).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
            app.Ui(() => m.Invoke(app.Form, args));
        }

        [Fact]
        public void CutOffDataReplyShowsTheRecordsThatArrived()
        {
            using (App app = new App(new[] { "mpadmin" }))
            {
                // Record template, where {0:00} fills in the minute.
                string record = "<A><dt>2026.12.14. 10:{0:00}</dt><d0>1.5</d0><d1>2.5</d1><d2>20.1</d2></A>";
                app.Ui(() => app.Get<DateTimePicker>("dtpDataDtFrom").Value = new DateTime(2026, 12, 14));
                app.Ui(() => app.Get<DateTimePicker>("dtpDataDtTo").Value = new DateTime(2026, 12, 15));

                StringBuilder received = app.Get<StringBuilder>("sbReceived");
                // Two whole records and a third cut off inside <d0>; DataUsing must show the two
                // whole ones.
                app.Ui(() => received.Clear().Append("<Data>" + string.Format(record, 1) + string.Format(record, 2) + "<A><dt>2026.12.14. 10:03</dt><d0>1"));
                Call(app, "DataUsing");
                Assert.Equal(new[] { "2026.12.14. 10:01", "2026.12.14. 10:02" }, app.Get<System.Data.DataTable>("dataTable").Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]));

                // sbData is reset to the opening tag, so the second call starts with no records
                // left from the first.
                typeof(Form1).GetField("sbData", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(app.Form, new StringBuilder("<Data>"));
                // Only a cut-off record: nothing can be shown, and the diary reports the missing
                // </A>.
                app.Ui(() => received.Clear().Append("<Data><A><dt>2026.12.14. 10:03</dt><d0>1"));
                Call(app, "DataUsing");
                Assert.Contains("nem található </A>, nem lehet megjeleníteni", app.Diary);
            }
        }

        /// <summary>
        /// Calls the non-public BuildMSPprogSegments with file text and returns whether it accepted
        /// it.
        /// </summary>
        static bool Build(App app, string file)
        {
            MethodInfo m = typeof(Form1).GetMethod("BuildMSPprogSegments", BindingFlags.Instance | BindingFlags.NonPublic);
            return app.Ui(() => (bool)m.Invoke(app.Form, new object[] { file }));
        }

        [Fact]
        public void FirmwareFileIsRejectedWhenMalformedAndReadBackCompared()
        {
            using (App app = new App(new[] { "mpadmin" }))
            {
                // Rejected: a terminator with no segment, data on the address line, an odd hex
                // digit, and a short 23FE0 segment with no program segment before it.
                Assert.False(Build(app, "q\r\n"));
                Assert.False(Build(app, "@4400 01 02\r\nq\r\n"));
                Assert.False(Build(app, "@4400\r\n01 0\r\nq\r\n"));
                Assert.False(Build(app, "@23FE0\r\n30 31 35 30\r\nq\r\n"));

                // A valid file; the device type and version are taken from the 23FE0 segment's
                // text.
                Assert.True(Build(app, "@4400\r\n01 02 03\r\n@23FE0\r\n" + string.Join(" ", Encoding.ASCII.GetBytes("015001.02.03FR01").Select(b => b.ToString("X2"))) + "\r\nq\r\n"));
                Assert.Equal("0150", app.Get<string>("devVer"));
                Assert.Equal("01.02.03", app.Get<string>("prgVer"));

                MethodInfo parse = typeof(Form1).GetMethod("ParseProgDwlRead", BindingFlags.Instance | BindingFlags.NonPublic);
                StringBuilder received = app.Get<StringBuilder>("sbReceived");
                // A reply for segment 0: checksum 6 = 1 + 2 + 3 agrees with its data, and the
                // bytes match the file.
                app.Ui(() => received.Clear().Append("<prg><c>6</c><t>010203</t></prg>"));
                Assert.True(app.Ui(() => (bool)parse.Invoke(app.Form, null)));
                // 01 02 04 sums to 7, so the checksum agrees with the data, but the bytes differ
                // from the file's 01 02 03 and the comparison fails.
                app.Ui(() => received.Clear().Append("<prg><c>7</c><t>010204</t></prg>"));
                Assert.False(app.Ui(() => (bool)parse.Invoke(app.Form, null)));
                Assert.Contains("0.szegmens - A LETÖLTÖTT ADATOK NEM EGYEZNEK A FÁJLBELIEKKEL!", app.Diary);
            }
        }
    }
}
