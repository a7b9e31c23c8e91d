/*
 * Turns each reply the device sends, held in sbReceived, into control values and then, depending
 * on CurrentState, issues the next request, so the switch in Parsing acts as the step function of
 * a request-reply state machine. States with the M prefix form a chain from M1_EID to M14_CSQ:
 * each handler fills its controls and passes the next M state to the next Get call. The plain
 * query states stop after updating their controls. The same dispatcher drives program replacement:
 * it reads the config and GSM setting first, sends address-driven byte blocks through DwlBytes,
 * checks the written program segment by segment, starts it and writes the saved settings back.
 * Data replies are cut to their Data element by ParseData and collected in sbData; DataUsing turns
 * them into a sorted, range-filtered, de-duplicated table, which SaveData writes to a CSV file.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Data;
using InTheHand.Net;
using InTheHand.Net.Sockets;
using System.Text;
using System.IO;
using System.IO.Ports;
using System.Xml;
using System.Reflection;
using System.Management;

namespace MPman
{
    public partial class Form1 : Form
    {
        #region Parsing

        /// <summary>
        /// Dispatches on CurrentState, which still names the request whose reply is in sbReceived;
        /// a handler may change CurrentState before the final progress check runs.
        /// </summary>
        void Parsing()
        {
            Diary("Parsing()");
            switch (CurrentState)
            {
                case States.AZONOSÍTÓ_BEÁLLÍTÁSA:
                    GetSN();
                    break;

                case States.M8_APN:
                case States.APN_KÉRDEZÉSE:
                    // Both states read the same apn reply, but only the M8 chain step goes on to
                    // the sid query. Quotes are stripped before splitting, so a reply of
                    // "a","b","c" puts a, b and c into the APN, user and password boxes.
                    string[] apnParts = XmlElement(sbReceived.ToString(), "apn").Replace("\"", "").Split(',');
                    tbAPN.Text = apnParts[0];
                    tbAPNuser.Text = apnParts[1];
                    tbAPNpw.Text = apnParts[2];
                    if (CurrentState == States.M8_APN)
                        GetSid(States.M9_SID);
                    break;

                case States.M9_SID:
                case States.SZERVERPARAMÉTEREK_KÉRDEZÉSE:
                    // sid carries host and port as one comma list, e.g. a,b puts a in tbIP and b
                    // in tbPort.
                    string[] sidParts = XmlElement(sbReceived.ToString(), "sid").Replace("\"", "").Split(',');
                    tbIP.Text = sidParts[0];
                    tbPort.Text = sidParts[1];
                    if (CurrentState == States.M9_SID)
                        GetRe(States.M10_RE);
                    break;

                case States.M6_GET_GSM:
                case States.GET_GSM:
                    // Only the exact text enable counts as GSM on; any other reply unchecks the
                    // box and hides every GSM-related group below.
                    cbGSM.Checked = XmlElement(sbReceived.ToString(), "GSM") == "enable";
                    // For users with a level above zero, the communication tab is removed while
                    // GSM is off; level zero keeps it. The Contains check limits removal to a tab
                    // that is still present.
                    if (userLevel > 0 && !cbGSM.Checked && tabControl.TabPages.Contains(tabComm))
                        tabControl.TabPages.Remove(tabComm);
                    gbWu.Visible = cbGSM.Checked;
                    gbAPN.Visible = cbGSM.Checked;
                    gbServer.Visible = cbGSM.Checked;
                    gbRoaming.Visible = cbGSM.Checked;
                    gbCmax.Visible = cbGSM.Checked;
                    gbCmin.Visible = cbGSM.Checked;
                    gbCsq.Visible = cbGSM.Checked;
                    gbMaxErr.Visible = cbGSM.Checked;
                    if (CurrentState == States.M6_GET_GSM)
                        GetWu(States.M7_GET_WU);
                    break;

                case States.M10_RE:
                case States.ROAMING_KÉRDEZÉSE:
                    // Roaming is checked only for the exact value 1.
                    cbRoaming.Checked = XmlElement(sbReceived.ToString(), "re") == "1";
                    if (CurrentState == States.M10_RE)
                        GetCmin(States.M11_CMIN);
                    break;

                case States.M7_GET_WU:
                case States.SZERVKAPCSIDŐK_KÉRDEZÉSE:
                    SetControlsFromWuAnswer(sbReceived.ToString());
                    if (CurrentState == States.M7_GET_WU)
                        GetApn(States.M8_APN);
                    break;

                case States.SZERVKAPCSIDŐK_TÖRLÉSE:
                case States.SZERVKAPCSIDŐK_BEÁLLÍTÁSA:
                    // After either write command the wu entries are queried again, so the time
                    // controls are refilled from the device's reply rather than from what the user
                    // typed.
                    GetWu(States.SZERVKAPCSIDŐK_KÉRDEZÉSE);
                    break;

                case States.SZERVKAPCSIDŐK_TÖRLÉSE_BEÁLL:
                    // This state continues with SetWu once the preceding reply has arrived.
                    SetWu();
                    break;

                case States.M1_EID:
                case States.AZONOSÍTÓ_KÉRDEZÉSE:
                    // eid, dev and the optional gps block all come from the same start reply; the
                    // GPS group is shown only when a <gps> tag was present.
                    tbEID.Text = XmlElement(sbReceived.ToString(), "eid");
                    dev = XmlElement(sbReceived.ToString(), "dev");
                    gpsExistsInStartMsg = sbReceived.ToString().Contains("<gps>");
                    if (gpsExistsInStartMsg)
                        ParseGps(sbReceived.ToString());
                    gbGPS.Visible = gpsExistsInStartMsg;
                    // A dev of exactly 0140 hides gbTempLimits; nothing here makes the group
                    // visible again for other dev values.
                    if (dev == "0140")
                        gbTempLimits.Visible = false;
                    if (CurrentState == States.M1_EID)
                        GetEvents(States.M2_GET_EVENTS);
                    break;

                case States.ADATOK_KÉRDEZÉSE_ELŐTT_AZONOSÍTÓ:
                case States.CONFIG_KÉRDEZÉSE_ELŐTT_AZONOSÍTÓ:
                case States.KAPCSOLAT_FELDERÍTÉSE:
                    // These three states first learn the device id, which is stored in Eid, and
                    // then each branches to its own follow-up.
                    string eid;
                    TagValue(sbReceived.ToString(), "eid", 0, out eid);
                    Eid = eid;
                    SetIntervalOnLastDataDt();
                    tbEID.Text = Eid;
                    if (CurrentState == States.ADATOK_KÉRDEZÉSE_ELŐTT_AZONOSÍTÓ)
                    {
                        // Switching to ADATOK_KÉRDEZÉSE here also keeps the progress display on,
                        // because the check after the switch skips that state.
                        CurrentState = States.ADATOK_KÉRDEZÉSE;
                        // An asterisk is sent as the dt value of the GetData request.
                        CurrentSendCmd = "<GetData><dt>*</dt></GetData>";
                        SendCmd();
                    }
                    else if (CurrentState == States.CONFIG_KÉRDEZÉSE_ELŐTT_AZONOSÍTÓ)
                    {
                        GetConfig(States.KONFIG_KÉRDEZÉSE);
                    }
                    else if (CurrentState == States.KAPCSOLAT_FELDERÍTÉSE)
                    {
                        // connOK records that the device answered, and stopping tmrConnExploring
                        // ends its ticks.
                        connOK = true;
                        Diary("A készülék válaszolt, beléptetés indítható");
                        tmrConnExploring.Stop();
                    }
                    break;

                case States.ADATOK_KÉRDEZÉSE:
                    // DataUsing hides the progress display itself when it finishes; the interval
                    // graph is redrawn only while it is visible.
                    DataUsing();
                    if (zgcInterval.Visible)
                        ShowDataintervalGraph(1, 2, 0, 99, true);
                    break;

                case States.M2_GET_EVENTS:
                case States.ESEMÉNYEK_KÉRDEZÉSE:
                case States.ESEMÉNYEK_TÖRLÉSE:
                    EventsUsing(sbReceived.ToString());
                    if (CurrentState == States.M2_GET_EVENTS)
                        GetConfig(States.M3_GET_CONFIG);
                    break;

                case States.ÓRA_SZIKRONIZÁLÁSA:
                case States.ADATTÁROLÁSI_IDŐKÖZ_BEÁLLÍTÁSA:
                case States.MINTAVÉTELEZÉSI_IDŐKÖZ_BEÁLLÍTÁSA:
                case States.SÁVADATSZÁM_BEÁLLÍTÁSA:
                    // After any of these setting commands the full config is read back, so every
                    // config control is refreshed.
                    GetConfig(States.KONFIG_KÉRDEZÉSE);
                    break;

                case States.CH0_LIMITEK_TÖRLÉSE:
                    // Clearing one channel's limits re-reads the config under that channel's own
                    // query state, so ConfigUsing refreshes only that channel's limit fields.
                    GetConfig(States.CH0_LIMITEK_KÉRDEZÉSE);
                    break;

                case States.CH1_LIMITEK_TÖRLÉSE:
                    GetConfig(States.CH1_LIMITEK_KÉRDEZÉSE);
                    break;

                case States.CH2_LIMITEK_TÖRLÉSE:
                    GetConfig(States.CH2_LIMITEK_KÉRDEZÉSE);
                    break;

                case States.M3_GET_CONFIG:
                case States.KONFIG_KÉRDEZÉSE:
                case States.TIZEDESJEGYEK_KÉRDEZÉSE:
                case States.ÖSSZES_LIMIT_KÉRDEZÉSE:
                case States.CH0_LIMITEK_KÉRDEZÉSE:
                case States.CH1_LIMITEK_KÉRDEZÉSE:
                case States.CH2_LIMITEK_KÉRDEZÉSE:
                    // In the M3 chain step the config reply is followed by the DST query.
                    ConfigUsing(sbReceived);
                    if (CurrentState == States.M3_GET_CONFIG)
                        GetDst(States.M4_DST);
                    break;

                case States.CONFIG_KIOLVASÁS_PROGCSERE_ELŐTT:
                    // Program replacement starts by keeping the current config reply in
                    // configSetting_ReadBeforeProgDwl. Next the GSM setting is read, and
                    // DownloadProg starts only after that reply.
                    configSetting_ReadBeforeProgDwl = sbReceived.ToString();
                    CurrentState = States.GSM_TILTÁSBEÁLLÍTÁS_KIOLVASÁS_PROGCSERE_ELŐTT;
                    CurrentSendCmd = "<GetGSM></GetGSM>\r";
                    SendCmd();
                    break;

                case States.GSM_TILTÁSBEÁLLÍTÁS_KIOLVASÁS_PROGCSERE_ELŐTT:
                    // gsmSetting must outlive the download, because afterwards its GSM element is
                    // used to rebuild the SetGSM command.
                    gsmSetting = sbReceived.ToString();
                    DownloadProg();
                    break;

                case States.CONFIG_BEÍRÁS_PROGCSERE_UTÁN:
                    CurrentState = States.GSM_TILTÁSBEÁLLÍTÁS_BEÍRÁSA_PROGCSERE_UTÁN;
                    // A saved reply containing <GSM>enable</GSM> produces <SetGSM>enable</SetGSM>
                    // followed by a carriage return.
                    CurrentSendCmd = "<SetGSM>" + XmlElement(gsmSetting, "GSM") + "</SetGSM>\r";
                    SendCmd();
                    break;

                case States.CSATORNAKONFIG_BEÁLLÍTÁSA:
                    // Any reply containing <err> is reported as not stored, and every other reply
                    // is logged as success.
                    if (sbReceived.ToString().Contains("<err>"))
                        Diary("NEM LETT TÁROLVA, HIBA VAN A BEÍRT ÉRTÉKEKNÉL!");
                    else
                        Diary("paraméterek eltárolva");
                    break;

                case States.PROGLETÖLTÉS:
                    // During download each reply names the next address, so DwlBytes runs once per
                    // reply.
                    DwlBytes(sbReceived);
                    break;

                case States.LETÖLTÖTT_PROG_OLVASÁSA_1:
                    string receivedDev;
                    // Reading back proceeds only when both dev and ver are present and equal
                    // devVer and prgVer. A mismatch or a missing tag is logged and no further
                    // request follows.
                    if (TagValue(sbReceived.ToString(), "dev", 0, out receivedDev))
                    {
                        if (receivedDev != devVer)
                        {
                            Diary("eszközverzió eltér!");
                        }
                        else
                        {
                            string receivedVer;
                            if (TagValue(sbReceived.ToString(), "ver", 0, out receivedVer))
                            {
                                if (receivedVer != prgVer)
                                {
                                    Diary("programverzió eltér!");
                                }
                                else
                                {
                                    Diary("eszköz és programverzió megegyezik!");
                                    // Segment comparison always begins at the first segment.
                                    currentProgDwlReadSegmentIdx = 0;
                                    ProgDwlRead();
                                }
                            }
                            else
                            {
                                Diary("ver hiányzik!");
                            }
                        }
                    }
                    else
                    {
                        Diary("dev hiányzik!");
                    }
                    break;

                case States.LETÖLTÖTT_PROG_OLVASÁSA_2:
                    Diary("currentProgDwlReadSegmentIdx=" + currentProgDwlReadSegmentIdx.ToString());
                    // Each segment that ParseProgDwlRead accepts advances the index and requests
                    // the next one; a false result ends the loop without another request.
                    if (ParseProgDwlRead())
                    {
                        currentProgDwlReadSegmentIdx++;
                        ProgDwlRead();
                    }
                    break;

                case States.PROG_INDÍTÁSA:
                    // using is tested first and only logs. A reply with FRAM OK writes the
                    // settings back, and anything else is logged as a start error.
                    if (sbReceived.ToString().Contains("using"))
                        Diary("programindítás...");
                    else if (sbReceived.ToString().Contains("FRAM OK"))
                        SetConfigAfterProgDwl();
                    else
                        Diary("programindítási hiba");
                    break;

                case States.M11_CMIN:
                case States.CMIN_KÉRDEZÉSE:
                    // cmin, cmax and MaxErr are shown exactly as received; the M chain queries
                    // them in that order and then goes on to csq.
                    string cmin;
                    TagValue(sbReceived.ToString(), "cmin", 0, out cmin);
                    tbCmin.Text = cmin;
                    if (CurrentState == States.M11_CMIN)
                        GetCmax(States.M12_CMAX);
                    break;

                case States.M13_MAXERR:
                case States.MAXERR_KÉRDEZÉSE:
                    string maxErr;
                    TagValue(sbReceived.ToString(), "MaxErr", 0, out maxErr);
                    tbMaxErr.Text = maxErr;
                    if (CurrentState == States.M13_MAXERR)
                        GetCsq(States.M14_CSQ);
                    break;

                case States.M12_CMAX:
                case States.CMAX_KÉRDEZÉSE:
                    string cmax;
                    TagValue(sbReceived.ToString(), "cmax", 0, out cmax);
                    tbCmax.Text = cmax;
                    if (CurrentState == States.M12_CMAX)
                        GetMaxErr(States.M13_MAXERR);
                    break;

                case States.M14_CSQ:
                case States.TÉRERŐ_KÉRDEZÉSE:
                    string csqStr;
                    TagValue(sbReceived.ToString(), "csq", 0, out csqStr);
                    byte csq;
                    if (byte.TryParse(csqStr, out csq))
                    {
                        // Signal quality is mapped to dBm as -113 + 2 * csq, so 0 gives -113, 10
                        // gives -93 and 31 gives -51; 99 means unknown and leaves the field empty.
                        // If csq does not parse as a byte, the field keeps its previous text.
                        int csqDbm = -113 + csq * 2;
                        tbCsq.Text = csq == 99 ? "" : csqDbm.ToString();
                    }
                    break;

                case States.M4_DST:
                case States.DST_KÉRDEZÉSE:
                    string dst;
                    TagValue(sbReceived.ToString(), "dst", 0, out dst);
                    // DST is enabled for any value other than the text 0.
                    cbDstEnabled.Checked = dst != "0";
                    if (CurrentState == States.M4_DST)
                        GetBrlt(States.M5_BRLT);
                    break;

                case States.M5_BRLT:
                case States.ELEMLEMERÜLÉS_KÉRDEZÉSE:
                    string brlt;
                    // brlt is shown as received, and the M5 step moves the chain on to the GSM
                    // query.
                    TagValue(sbReceived.ToString(), "brlt", 0, out brlt);
                    tbBatteryExhaust.Text = brlt;
                    if (CurrentState == States.M5_BRLT)
                        GetGsm(States.M6_GET_GSM);
                    break;
            }

            // The progress display stays up only for the data query, whose end DataUsing handles.
            // This check runs after the switch, so a handler that moved to ADATOK_KÉRDEZÉSE also
            // keeps it on.
            if (CurrentState != States.ADATOK_KÉRDEZÉSE)
                ShowProgress(false);
        }

        void ShowProgress(bool progress)
        {
            // The controls are updated on the UI thread through Invoke. The tab control is
            // disabled while progress shows, and the kilobyte label follows the bar only during a
            // data query.
            this.Invoke((MethodInvoker)delegate
            {
                pbProgress.Visible = progress;
                if (CurrentState == States.ADATOK_KÉRDEZÉSE)
                    labelKiloBytes.Visible = progress;
                tabControl.Enabled = !progress;
            });
        }

        void SetControlsFromWuAnswer(string rec)
        {
            // All eight slots are blanked first, so a slot missing from the reply stays empty.
            // Each wu element with an id from 1 to 8 then fills slot id - 1, and entries that fail
            // any parse or range test are skipped while scanning continues.
            DateTimePicker[] dtpTimes = { dtpT1, dtpT2, dtpT3, dtpT4, dtpT5, dtpT6, dtpT7, dtpT8 };
            Control[] tbPeriods = { tbP1, tbP2, tbP3, tbP4, tbP5, tbP6, tbP7, tbP8 };

            foreach (DateTimePicker dtp in dtpTimes)
                dtp.CustomFormat = DtpDataNullCustomFormat;
            foreach (Control tbPeriod in tbPeriods)
                tbPeriod.Text = "";

            int idxFrom = 0;
            int idxEnd;
            string wu;
            do
            {
                wu = XmlElement(rec, "wu", idxFrom, out idxEnd);
                byte id;
                uint period;
                DateTime time;
                if (wu != null
                    && byte.TryParse(XmlElement(wu, "id"), out id)
                    && uint.TryParse(XmlElement(wu, "p"), out period)
                    && id >= 1 && id <= dtpTimes.Length
                    && DateTime.TryParse(XmlElement(wu, "t"), out time))
                {
                    // p arrives in seconds and is shown in whole minutes by integer division, e.g.
                    // 3600 gives 60 and 90 gives 1.
                    period /= 60;
                    dtpTimes[id - 1].CustomFormat = "HH:mm";
                    dtpTimes[id - 1].Value = time;
                    tbPeriods[id - 1].Text = period.ToString();
                }
                // The next search starts at idxEnd plus the length of </wu>; the loop stops once
                // no further wu element is found.
                idxFrom = idxEnd + "</wu>".Length;
            } while (!string.IsNullOrEmpty(wu));
        }

        StringBuilder SetConfigAfterProgDwl(string config, out bool error)
        {
            // Builds a SetConfig command from a saved config reply. DataPeriod is fixed at 60, the
            // Range1 node and the first two ana nodes are copied whole, and eid follows the
            // closing tag. error holds the result of the last GetNode call.
            StringBuilder sbConfig = new StringBuilder("<SetConfig><A><DataPeriod>60</DataPeriod>");
            int endIdx;
            sbConfig.Append(GetNode(config, "Range1", 0, out error, out endIdx));
            sbConfig.Append(GetNode(config, "ana", 0, out error, out endIdx));
            // The second ana is searched from where the first ended, so the two nodes keep the
            // device's order; the search is skipped if the first had no closing tag.
            if (!error)
                sbConfig.Append(GetNode(config, "ana", endIdx, out error, out endIdx));
            sbConfig.Append("</A></SetConfig>");
            sbConfig.Append("<eid>" + XmlElement(config, "eid") + "</eid>\r");
            return sbConfig;
        }

        /// <summary>
        /// Returns the whole element including its tags. For example, in
        /// &lt;x&gt;&lt;ana&gt;5&lt;/ana&gt; with tag ana, the start is 3, the closing tag is at 9,
        /// endIdx becomes 15 and the node is &lt;ana&gt;5&lt;/ana&gt;.
        /// </summary>
        string GetNode(string xml, string tag, int idxFrom, out bool error, out int endIdx)
        {
            string node = "";
            error = false;
            int startIdx = xml.IndexOf("<" + tag + ">", idxFrom);
            endIdx = 0;
            // A missing opening tag is not an error: the result is an empty node, error false and
            // endIdx 0.
            if (startIdx < 0)
                return node;

            endIdx = xml.IndexOf("</" + tag + ">", startIdx);
            // A missing closing tag sets error, returns an empty node and leaves endIdx at -1.
            if (endIdx < 0)
            {
                error = true;
            }
            else
            {
                endIdx = endIdx + ("</" + tag + ">").Length;
                node = xml.Substring(startIdx, endIdx - startIdx);
            }
            return node;
        }

        #endregion Parsing

        #region mspProgDwl

        void DwlBytes(StringBuilder sbReceived)
        {
            string strAddr;
            // The device's reply names in a the address it wants next; without a, only the prg tag
            // is checked.
            if (TagValue(sbReceived.ToString(), "a", 0, out strAddr))
            {

                // a is hexadecimal, e.g. 1C00 gives 7168.
                int addr = Convert.ToInt32(strAddr, 16);
                int idx = 0;


                // Finds the segment whose half-open range from segmentStartAddr up to, but not
                // including, segmentEndAddr contains addr.
                for (idx = 0; idx < mspProgSegments.Length; idx++)
                {
                    if (mspProgSegments[idx].segmentStartAddr <= addr && mspProgSegments[idx].segmentEndAddr > addr)
                        break;
                }

                // An address outside every segment sends nothing further, which ends the download.
                if (idx >= mspProgSegments.Length)
                {
                    // nem létező cím volt
                    Diary("nem létező cím - letöltés vége");
                    return ;
                }

                // csTraceSum restarts at each new segment, so it sums only the csTrace values of
                // the current segment.
                if (currentSegment != idx)
                {
                    currentSegment = idx;
                    csTraceSum = 0;
                    Diary("új szegmens (segment=" + idx.ToString() + ") -----------------------------------------------");
                }
                string cmd;
                int csTrace;
                // The command is sent and its csTrace added only when SendBytesCmd returns true.
                if (mspProgSegments[idx].SendBytesCmd(addr, out cmd, out csTrace))
                {

                    CurrentSendCmd = cmd;

                    SendCmd();
                    csTraceSum += csTrace;
                    Diary("csTraceSum=" + csTraceSum.ToString() + " 0x" + csTraceSum.ToString("X") + ", csTrace=" + csTrace.ToString());
                }
               
            }
            else if (TagValue(sbReceived.ToString(), "prg", 0, out strAddr) &&  strAddr == "downloaded")
            {
                // A prg value of downloaded ends the download, and ProgUse follows only when
                // useAfterProgDwl is set.
                Diary("LETÖLTÉS KÉSZ");
                if (useAfterProgDwl)
                {
                    ProgUse();
                }
            }
        }

        #endregion mspProgDwl

        #region DataDatagridview

        /// <summary>
        /// Device id taken from eid replies; SaveData also uses it as the folder name and as part
        /// of the file name.
        /// </summary>
        string Eid { get; set; }

       /// <summary>
       /// Fills the config controls from one reply. Any exception, such as a Range1 with a single
       /// value, stops the update at that point and is only logged.
       /// </summary>
       void ConfigUsing(StringBuilder sbXMLconfig)
        {
            try
            {
                string recXML = sbXMLconfig.ToString();
                // created is read from the sbReceived field, not from the parameter; Parsing
                // passes that same builder, so both hold the same text.
                TagValue(sbReceived.ToString(), "created", 0, out created);
                tbCreated.Text = created;
                string rtc = XmlElement(recXML, "rtc");
                tbRtcMP.Text = rtc;
                // The PC clock at parse time is shown next to the device's rtc value.
                tbRtcPC.Text = DateTime.Now.ToString("yyyy.MM.dd. HH:mm:ss");

                tbDataPeriod.Text = XmlElement(recXML, "DataPeriod");
                int savePeriodMinute;
                // SavePeriod arrives in seconds and is shown in whole minutes, e.g. 900 gives 15;
                // a value that does not parse leaves the field unchanged.
                if (int.TryParse(XmlElement(recXML, "SavePeriod"), out savePeriodMinute))
                {
                    savePeriodMinute = savePeriodMinute / 60;
                    tbSavePeriodMinute.Text = savePeriodMinute.ToString();
                }
                tbSaveData.Text = XmlElement(recXML, "SaveData");

                // Range1 holds the ch0 and ch1 ranges as one comma list.
                string[] ranges = XmlElement(recXML, "Range1").Split(',');
                tbCh0Range.Text = ToDec(ranges[0]);
                tbCh1Range.Text = ToDec(ranges[1]);

                int nextIdx = 0;
                int nextIdxNext = 0;
                // The ana elements are taken in order as ch0, ch1 and ch2, and each search starts
                // past the previous closing </ana>.
                string ch0 = XmlElement(recXML, "ana", nextIdx, out nextIdxNext);

                // The alarm and limit fields of a channel are refreshed only for the full config
                // queries or for that channel's own limit query. Offset, unit and decimal digits
                // of ch0 and ch1 are refreshed every time; ch2 has no such fields.
                if (CurrentState == States.M3_GET_CONFIG || CurrentState == States.KONFIG_KÉRDEZÉSE || CurrentState == States.ÖSSZES_LIMIT_KÉRDEZÉSE ||  CurrentState == States.CH0_LIMITEK_KÉRDEZÉSE)
                {
                    cbCh0LimitEnabled.Checked = XmlElement(ch0, "alarm") == "1";
                    string ch0LimitsStr = XmlElement(ch0, "limits");


                    // When there is no limits element, the four limit fields and the noise field
                    // are cleared. When it is present, four comma-separated values are expected.
                    if (ch0LimitsStr != null)
                    {
                        string[] ch0Limits = ch0LimitsStr.Split(',');

                        tbCh0Limit1.Text = ToDec(ch0Limits[0]);
                        tbCh0Limit2.Text = ToDec(ch0Limits[1]);
                        tbCh0Limit3.Text = ToDec(ch0Limits[2]);
                        tbCh0Limit4.Text = ToDec(ch0Limits[3]);
                        tbCh0Noise.Text = ToDec(XmlElement(ch0, "toler"));
                    }
                    else
                    {

                        tbCh0Limit1.Text = "";
                        tbCh0Limit2.Text = "";
                        tbCh0Limit3.Text = "";
                        tbCh0Limit4.Text = "";
                        tbCh0Noise.Text = "";
                    }
                    // The group title is p1name followed by the channel unit in brackets.
                    gbCh0Limits.Text = p1name + " [" + XmlElement(ch0, "unit") + "]";
                }
                cbCh0DecDigits.Text = XmlElement(ch0, "DecDigits");
                tbCh0Offset.Text = ToDec(XmlElement(ch0, "offset"));
                cbCh0Unit.Text = XmlElement(ch0, "unit");

                nextIdx = nextIdxNext + "</ana>".Length;
                string ch1 = XmlElement(recXML, "ana", nextIdx, out nextIdxNext);

                if (CurrentState == States.M3_GET_CONFIG || CurrentState == States.KONFIG_KÉRDEZÉSE || CurrentState == States.ÖSSZES_LIMIT_KÉRDEZÉSE || CurrentState == States.CH1_LIMITEK_KÉRDEZÉSE)
                {
                    cbCh1LimitEnabled.Checked = XmlElement(ch1, "alarm") == "1";
                    string ch1LimitsStr = XmlElement(ch1, "limits");


                    if (ch1LimitsStr != null)
                    {
                        string[] ch1Limits = ch1LimitsStr.Split(',');

                        tbCh1Limit1.Text = ToDec(ch1Limits[0]);
                        tbCh1Limit2.Text = ToDec(ch1Limits[1]);
                        tbCh1Limit3.Text = ToDec(ch1Limits[2]);
                        tbCh1Limit4.Text = ToDec(ch1Limits[3]);
                        tbCh1Noise.Text = ToDec(XmlElement(ch1, "toler"));
                    }
                    else
                    {

                        tbCh1Limit1.Text = "";
                        tbCh1Limit2.Text = "";
                        tbCh1Limit3.Text = "";
                        tbCh1Limit4.Text = "";
                        tbCh1Noise.Text = "";
                    }


                    gbCh1Limits.Text = p2name + " [" + XmlElement(ch1, "unit") + "]";
                }
                cbCh1DecDigits.Text = XmlElement(ch1, "DecDigits");
                tbCh1Offset.Text = ToDec(XmlElement(ch1, "offset"));
                cbCh1Unit.Text = XmlElement(ch1, "unit");

                nextIdx = nextIdxNext + "</ana>".Length;
                string ch2 = XmlElement(recXML, "ana", nextIdx, out nextIdxNext);

                if (CurrentState == States.M3_GET_CONFIG || CurrentState == States.KONFIG_KÉRDEZÉSE || CurrentState == States.ÖSSZES_LIMIT_KÉRDEZÉSE || CurrentState == States.CH2_LIMITEK_KÉRDEZÉSE)
                {
                    cbCh2LimitEnabled.Checked = XmlElement(ch2, "alarm") == "1";
                    string ch2LimitsStr = XmlElement(ch2, "limits");

                    if (ch2LimitsStr != null)
                    {
                        string[] ch2Limits = ch2LimitsStr.Split(',');

                        tbCh2Limit1.Text = ToDec(ch2Limits[0]);
                        tbCh2Limit2.Text = ToDec(ch2Limits[1]);
                        tbCh2Limit3.Text = ToDec(ch2Limits[2]);
                        tbCh2Limit4.Text = ToDec(ch2Limits[3]);
                        tbCh2Noise.Text = ToDec(XmlElement(ch2, "toler"));
                    }
                    else
                    {
                        tbCh2Limit1.Text = "";
                        tbCh2Limit2.Text = "";
                        tbCh2Limit3.Text = "";
                        tbCh2Limit4.Text = "";
                        tbCh2Noise.Text = "";
                    }

                }
                nextIdx = nextIdxNext + "</ana>".Length;
            }
            catch (Exception ex)
            {
                Diary("ConfigUsing() :" + ex.ToString());
            }
       }

        /// <summary>
        /// Swaps the device's dot for the local decimal separator, e.g. 12.5 becomes 12,5 when the
        /// separator is a comma. A null input returns null.
        /// </summary>
        string ToDec(string mspFormatDecimal)
       {
             if (mspFormatDecimal == null)
                return null; 

           return mspFormatDecimal.Replace(".", currentNumberDecimalSeparator);
       }

        /// <summary>
        /// Cuts one data reply down to its Data element and checks that it loads as XML. It reports
        /// the record count and the last dt, then appends the inner A records to sbData without the
        /// Data tags.
        /// </summary>
        void ParseData(out DateTime dtLast, out int recordNum)
       {
           Diary("ParseData()");
           XmlDocument doc = new XmlDocument();

           dtLast = DateTime.MinValue;
           recordNum = 0;

           string receivedXML = "-";
           try
           {
           // Everything before <Data> is dropped so the element starts at index 0, which the
           // Substring further down relies on.
           int idx = sbReceived.ToString().IndexOf ("<Data>");
           sbReceived = sbReceived.Remove(0, idx);

           Diary("sbReceived=" + sbReceived.ToString().Substring (0, 20) + " ...");

           int idxEnd = sbReceived.ToString().IndexOf("</Data>");
           // Without </Data>, the reply is cut after its last </A> and closed with </Data>, so a
           // truncated reply still yields its complete records.
           if (idxEnd == -1)
           {
               idxEnd = sbReceived.ToString().LastIndexOf("</A>");
               Diary("ParseData() </Data> hiányzik sbReceived.ToString().LastIndexOf('</A>')=idxEnd=" + idxEnd.ToString() + ", sbReceived.Length=" + sbReceived.Length.ToString());

               if (idxEnd > 10)
               {
                   idxEnd = idxEnd + "</A>".Length;
                   sbReceived.Remove(idxEnd, sbReceived.Length - idxEnd);

                   sbReceived.Append("</Data>");
                   receivedXML = sbReceived.ToString();
               }
               else
               {
                    // Returns with recordNum 0 and nothing appended to sbData.
                    Diary("ParseData() idx=" + idxEnd.ToString() + ", nem található </A>, nem lehet megjeleníteni");
                   return;

               }
           }
           else
           {
               receivedXML = sbReceived.ToString().Remove(idxEnd + "</Data>".Length);
           }

           Diary("ParseData() TruncateString(receivedXML)=" + TruncateString(receivedXML));

               // LoadXml serves as the well-formedness check; an XmlException skips the append
               // below and logs the whole reply.
               doc.LoadXml(receivedXML);

 
               XmlNodeList aNodeList = doc.SelectNodes("/Data/A");

               recordNum = aNodeList.Count;

               // dtLast is read from the dt of the last A record. With no A records this lookup
               // throws, and nothing is appended.
               DateTime.TryParse(aNodeList[recordNum - 1]["dt"].InnerText, out dtLast);

               // xml-ben vár <A></A>*n adatot, ezért kell 1 db zárótag nélkül az sbData-ba
               string contentXMLwithoutEndingDataTag = receivedXML.Substring("<Data>".Length, idxEnd - ("<Data>".Length));

               Diary("ParseData() prevDtLast=" + prevDtLast.ToString("yyyy.MM.dd HH:mm") + ", lastDt=" + dtLast.ToString("yyyy.MM.dd HH:mm") + ", dtpDataDtFrom=" + dtpDataDtFrom.Value.ToString("yyyy.MM.dd HH:mm"));

               // idxEnd points either at </Data> or just past the last </A>, so in both cases the
               // text between <Data> and idxEnd holds only A records.
               sbData.Append(contentXMLwithoutEndingDataTag);
           }
           catch (System.Xml.XmlException ex)
           {

               Diary("ParseData() " + ex.ToString());
               Diary("XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX");
               Diary("ParseData() receivedXML=" + receivedXML);
               Diary("XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX");

           }
           catch (Exception ex)
           {

               Diary("ParseData() " + ex.ToString());
               Diary("ParseData() receivedXML=" + receivedXML);
           }
         
       }


        /// <summary>
        /// Parses the latest reply with ParseData, then builds dataTable from everything collected
        /// in sbData and shows it in the grid.
        /// </summary>
        void DataUsing()
        {
            Diary("***************************************");
            Diary("DataUsing()");
            int recordNum;
            DateTime dtLast;
            ParseData(out dtLast, out recordNum);
            bool furtherGetDataNeeded = false;


            Diary("recordNum=" + recordNum + ", dtLastDt=" + dtLast.ToString("yyyy.MM.dd HH:mm") + ", prevDtLast=" + prevDtLast.ToString("yyyy.MM.dd HH:mm") + ", dtpDataDtTo=" + dtpDataDtTo.Value.ToString("yyyy.MM.dd HH:mm") + ", furtherGetDataNeeded=" + furtherGetDataNeeded.ToString());

            // prevDtLast keeps this reply's last record time for the log lines of the next
            // ParseData call.
            prevDtLast = dtLast;

            if (furtherGetDataNeeded)
            {
                CurrentState = States.ADATOK_KÉRDEZÉSE;

                CurrentSendCmd = GetDataCmd(dtLast.AddMinutes(1), dtpDataDtTo.Value);
                SendCmd();
                return;
            }

            try
            {
                // The closing tag pairs with the A records that ParseData collected.
                sbData.Append("</Data>");

                string dataWithHeadAndTail = sbData.ToString();

                Diary("sbData=" + TruncateString(dataWithHeadAndTail));

                StringReader stringReader = new StringReader(dataWithHeadAndTail);
                // Reset clears the tables and schema of the previous load, so the columns reflect
                // only this data.
                dsDataXML.Reset();
                dsDataXML.ReadXml(stringReader);

                dataTable = dsDataXML.Tables[0];

                // szűrés a kért szortírozás és időtartam határokra
                DataView view = dataTable.DefaultView;
                // Sorting by dt places equal timestamps next to each other, which the duplicate
                // pass below depends on. The filter keeps rows between the two pickers inclusive,
                // and ToTable copies the view, so later edits leave dsDataXML untouched.
                view.Sort = "dt ASC";
                // datagridview-ban nem lehet filter-t alkalmazni, mert újraolvastatás miatt a DataView kilépéskor elveszik
                view.RowFilter = "dt >= #" + dtpDataDtFrom.Value.ToString("yyyy.MM.dd. HH:mm") + "# AND dt <= #" + dtpDataDtTo.Value.ToString("yyyy.MM.dd. HH:mm") + "# ";
                dataTable = view.ToTable();

                string lastRowDt = "";
                // Walking backwards keeps deletions from shifting the indices still to visit, and
                // of rows sharing a dt the last one in sorted order stays. For dt values A, B, B,
                // C, the pass keeps C, the second B and A, and deletes the first B.
                for (int i = dataTable.Rows.Count - 1; i >= 0; i--)
                {
                    string currentRowDt = (string)dataTable.Rows[i][0];
                    if (currentRowDt == lastRowDt)
                    {
                        dataTable.Rows[i].Delete();
                    }
                    else
                    {
                        // Missing values become a dash and present ones get the local decimal
                        // separator; columns 2 and 3 get the same treatment only when they are
                        // named d1 and d2.
                        if (dataTable.Rows[i][1] is DBNull)
                        {
                            dataTable.Rows[i][1] = "-";
                        }
                        else
                        {
                            dataTable.Rows[i][1] = ToDec((string)dataTable.Rows[i][1]);
                        }
                        if (dataTable.Columns.Count > 2)
                            if (dataTable.Columns[2].ColumnName == "d1")
                            {
                                if (dataTable.Rows[i][2] is DBNull)
                                {
                                    dataTable.Rows[i][2] = "-";
                                }
                                else
                                {
                                    dataTable.Rows[i][2] = ToDec((string)dataTable.Rows[i][2]);
                                }
                                if (dataTable.Columns.Count > 3)
                                    if (dataTable.Columns[3].ColumnName == "d2")
                                    {
                                        if (dataTable.Rows[i][3] is DBNull)
                                        {
                                            dataTable.Rows[i][3] = "-";
                                        }
                                        else
                                        {
                                            dataTable.Rows[i][3] = ToDec((string)dataTable.Rows[i][3]);
                                        }
                                    }

                            }
                    }
                    lastRowDt = currentRowDt;
                }

                // AcceptChanges commits the deletions before the table reaches DisplayData.
                dataTable.AcceptChanges();


                Diary("DisplayData()");
                // The grid and buttons are updated on the UI thread through Invoke.
                this.Invoke((MethodInvoker)delegate
                {
                    DisplayData();
                    buttShowGraph.Visible = true;
                    buttShowDgv.Visible = true;
                    pbSaveData.Visible = true;
                });
            }
            catch (Exception ex)
            {

                Diary("DataUsing() ex: " + ex.ToString());
                Diary("DataUsing() ex - sbData=" + sbData.ToString());
            }
            // The progress display is hidden whether the display step succeeded or failed.
            ShowProgress(false);
        }

        /// <summary>
        /// Strings over 200 characters keep their first and last 100 characters joined by " ... ",
        /// e.g. 500 characters give 205; shorter strings come back unchanged.
        /// </summary>
        string TruncateString(string s)
        {
            string ret = "";

             Diary("TruncateString() s.Length=" + s.Length.ToString() + ", ret.Length=" + ret.Length.ToString());

             if (s.Length > 200)
                 ret = s.Substring(0, 100) + " ... " + s.Substring(s.Length - 100, 100);
             else
                 ret = s;

            Diary("TruncateString() s.Length=" + s.Length.ToString() + ", ret.Length=" + ret.Length.ToString());
            return ret;
        }

        void SaveData()
        {
            // Nothing is saved when the filtered table is empty.
            if (dataTable.Rows.Count > 0)
            {
                DateTime dtFirst, dtLast;

                // The times come from the first and last rows of dsDataXML table 0 in received
                // order, not from the filtered dataTable; a failed parse leaves DateTime.MinValue.
                DateTime.TryParse(dsDataXML.Tables[0].Rows[0][0].ToString(), out dtFirst);
                DateTime.TryParse(dsDataXML.Tables[0].Rows[dsDataXML.Tables[0].Rows.Count - 1][0].ToString(), out dtLast);
                // yyMMdd_HH puts six date digits, an underscore and the hour for each end of the
                // range into the name.
                string dataFileName = appName + dataFileTypeIndicatorString + " - " + Eid + " - " + dtFirst.ToString("yyMMdd_HH") + "-" + dtLast.ToString("yyMMdd_HH") + ".csv";

                // ToCsV is given the grid dgvData, and the file goes to a folder named after Eid
                // under appDirectory.
                ToCsV(dgvData, appDirectory + "\\" + Eid + "\\" + dataFileName);

                Diary("tárolva: " + appDirectory + "\\" + Eid + "\\" + dataFileName );
            }
        }



        #endregion DataDatagridview
    }
}
