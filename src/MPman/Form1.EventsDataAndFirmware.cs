/*
 * Turns replies from a Bluetooth-connected device into grids, log entries and files, and sends the
 * device commands from buttons and timers. Almost every command handler sets CurrentState first,
 * then CurrentSendCmd, and then calls SendCmd, so the reply handling can tell which request a
 * reply belongs to. The reply collected in sbReceived is passed to Parsing when the answer timer
 * fires. Event-log XML is rewritten into display values, loaded into dsEventsXML and shown in
 * dgvEvents. Firmware text files are parsed into MSPprogSegment objects that are sent or checked
 * against read-back checksums. Device discovery runs on a worker thread and sends UI work back
 * through Invoke.
 */
using InTheHand.Net;
using InTheHand.Net.Bluetooth;
using InTheHand.Net.Sockets;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Xml;

namespace MPman
{
    public partial class Form1 : Form
    {

        #region Események

        /// <summary>
        /// Fills the events grid from a raw reply. ParseEvents first turns the hex fields into
        /// display text. Each numeric type code in a y element is then replaced by the entry with
        /// that index in eventNames. Because the search text includes both tags,
        /// "&lt;y&gt;1&lt;/y&gt;" cannot match inside "&lt;y&gt;10&lt;/y&gt;".
        /// </summary>
        private void EventsUsing(string s)
        {
            try
            {
                StringBuilder sB = new StringBuilder(ParseEvents(s));

                foreach (var type in eventNames.Select((x, i) => new { i, x }))
                {
                    sB.Replace("<y>" + type.i + "</y>", "<y>" + type.x + "</y>");
                }
                StringReader stReader = new StringReader(sB.ToString());

                // Reset drops the tables and schema of the previous reply, so ReadXml builds the
                // columns again from this reply alone.
                dsEventsXML.Reset();
                dsEventsXML.ReadXml(stReader);

                DisplayEvents();
            }
            catch (Exception ex)
            {
                // Any failure here is logged only, and the grid keeps its earlier content.
                Diary(ex.ToString());
            }
        }

        /// <summary>
        /// Cuts the reply at the end of its LogEvents root, parses it into the shared xmlEvents
        /// document and rewrites the o and n values of each l entry in place. It returns the edited
        /// XML, or "" on any failure.
        /// </summary>
        private string ParseEvents(string received)
        {

            try
            {
                // If the closing tag is missing, IndexOf returns -1 and the length becomes 11. The
                // cut text is then not well-formed, so LoadXml throws and the catch returns "".
                // Any bytes after the closing tag are dropped before parsing.
                int xmlDocLength = received.IndexOf("</LogEvents>") + "</LogEvents>".Length;
                xmlEvents.LoadXml(received.Remove(xmlDocLength));

                XmlNodeList node = xmlEvents.SelectNodes("/LogEvents/l");
                for (int i = 0; i < node.Count; i++)
                {
                    // A missing t, y, o or n child gives a null element, and the exception ends
                    // the whole parse through the catch.
                    string t = node[i]["t"].InnerText;
                    string y = node[i]["y"].InnerText;
                    string o = node[i]["o"].InnerText;
                    string n = node[i]["n"].InnerText;

                    int typeCode;
                    // A y value that is not a number skips the special cases and falls through to
                    // the default zero-blanking conversion below.
                    if (Int32.TryParse(y, out typeCode))
                    {
                        // For type 9, o and n are hex counts of seconds since midnight on 1
                        // January 1970. For example, hex 3C is 60 seconds, shown as 00:01:00 on
                        // that day. Eight hex digits above 7FFFFFFF parse as negative numbers and
                        // give times before that start.
                        if (typeCode == 9)
                        {
                            // The product is a long because TicksPerSecond is a long, so the
                            // multiplication does not overflow int.
                            int num = Convert.ToInt32(o, 16);
                            o = new DateTime(1970, 1, 1, 0, 0, 0).Add(new TimeSpan(num * TimeSpan.TicksPerSecond)).ToString("yyyy.MM.dd HH:mm:ss");
                            node[i]["o"].InnerText = o;
                            num = Convert.ToInt32(n, 16);
                            n = new DateTime(1970, 1, 1, 0, 0, 0).Add(new TimeSpan(num * TimeSpan.TicksPerSecond)).ToString("yyyy.MM.dd HH:mm:ss");
                            node[i]["n"].InnerText = n;
                            continue;
                        }

                        // csak a számérték látszik az alábbi esetekben
                        if (typeCode == 10
                        || typeCode == 15
                        || typeCode == 18
                        || typeCode == 19)
                        {
                            // These codes keep a zero value as "0"; the default path below would
                            // blank it.
                            int num = Convert.ToInt32(o, 16);
                            node[i]["o"].InnerText = num.ToString();
                            num = Convert.ToInt32(n, 16);
                            node[i]["n"].InnerText = num.ToString();
                            continue;
                        }
                    }

                    // Default conversion: hex "1A" becomes "26", and a value of zero becomes a
                    // single space so the cell looks empty.
                    int num_o = Convert.ToInt32(o, 16);
                    if (num_o == 0)
                    {
                        node[i]["o"].InnerText = " ";
                    }
                    else
                    {
                        node[i]["o"].InnerText = num_o.ToString();
                    }
                    int num_n = Convert.ToInt32(n, 16);
                    if (num_n == 0)
                    {
                        node[i]["n"].InnerText = " ";
                    }
                    else
                    {
                        node[i]["n"].InnerText = num_n.ToString();
                    }

                }
            }
            catch (Exception ex)
            {
                Diary("ParseAllEventAndSave() " + ex.ToString());
                // A partly converted or earlier log is not shown as this reply's result.
                return "";
            }

            // Returns the edited document, not the received text, so the conversions above are
            // what EventsUsing loads.
            return xmlEvents.InnerXml;
        }

        /// <summary>
        /// Binds the first table of dsEventsXML to dgvEvents, newest first by column 0. Headers,
        /// widths and alignment are applied only until dgvEventsFormatted is set, so later replies
        /// keep the first layout.
        /// </summary>
        private void DisplayEvents()
        {
       
            try
            {
                dgvEvents.DataSource = dsEventsXML.Tables[0];

                // Column 0 holds the log time as text, so the descending sort is a text sort.
                dgvEvents.Sort(dgvEvents.Columns[0], ListSortDirection.Descending);

                if (!dgvEventsFormatted)
                {
                    dgvEvents.Font = new Font("Microsoft Sans Serif", 8F);
                    dgvEvents.DefaultCellStyle.Padding = new Padding(10, 0, 0, 0);

                    bool isHideDig = false;
                    // Hides every column headed "dig", but the index shift below counts only one
                    // such column and assumes it sits at index 1.
                    foreach (DataGridViewColumn c in dgvEvents.Columns)
                    {
                        if (c.HeaderText == "dig")
                        {
                            isHideDig = true;
                            c.Visible = false;
                        }
                    }

                    dgvEvents.BackgroundColor = Color.White;

                    dgvEvents.Columns[0].HeaderText = "Naplózási időpont";
                    dgvEvents.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvEvents.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                    dgvEvents.Columns[0].Width = 140;
                    // The event type column is index 1, or 2 when a dig column is hidden. Old and
                    // new values follow it, each formatted only if that column exists.
                    int iColumn = (isHideDig ? 1 : 0) + 1;

                    if (iColumn < dgvEvents.Columns.Count)
                    {
                        dgvEvents.Columns[iColumn].HeaderText = "Eseménytípus";
                        dgvEvents.Columns[iColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        dgvEvents.Columns[iColumn].DefaultCellStyle.BackColor = Color.White;
                        dgvEvents.Columns[iColumn].SortMode = DataGridViewColumnSortMode.NotSortable;
                        dgvEvents.Columns[iColumn].Width = 240;
                        iColumn++;

                        if (iColumn < dgvEvents.Columns.Count)
                        {
                            dgvEvents.Columns[iColumn].HeaderText = "Régi érték";
                            dgvEvents.Columns[iColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            dgvEvents.Columns[iColumn].DefaultCellStyle.BackColor = Color.White;
                            dgvEvents.Columns[iColumn].SortMode = DataGridViewColumnSortMode.NotSortable;
                            dgvEvents.Columns[iColumn].Width = 140;
                            iColumn++;

                            if (iColumn < dgvEvents.Columns.Count)
                            {
                                dgvEvents.Columns[iColumn].HeaderText = "Új érték";
                                dgvEvents.Columns[iColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                                dgvEvents.Columns[iColumn].DefaultCellStyle.BackColor = Color.White;
                                dgvEvents.Columns[iColumn].SortMode = DataGridViewColumnSortMode.NotSortable;
                                dgvEvents.Columns[iColumn].Width = 140;
                                iColumn++;
                            }
                        }

                        // The flag is set only when at least the type column exists. With a
                        // one-column table, formatting is tried again on the next call.
                        dgvEventsFormatted = true;
                    }
                        
                }
            }
            catch (Exception ex)
            {
                Diary("SÉRÜLT ADATSZERKEZET !!! :( " + ex.ToString() + " )");
            }
        }

        #endregion

        #region Adatok

        /// <summary>
        /// Binds the shared dataTable to dgvData and labels its columns the first time only. When
        /// dev is "0140", both pressure columns get the same label.
        /// </summary>
        private void DisplayData()
        {
            try
            {
                dgvData.DataSource = dataTable;

                if (dev == "0140")
                {
                    p1name = "Nyomás";
                    p2name = "Nyomás";
                }
                else
                {
                    p1name = "Primer nyomás";
                    p2name = "Szekunder nyomás";
                }
                // p1name and p2name are set on every call but used only in this block. A dev
                // change after the first formatting does not relabel the headers.
                if (!dgvDataFormatted)
                {
                    dgvData.Font = new Font("Microsoft Sans Serif", 8F);
                    dgvData.BackgroundColor = Color.White;               
                    
                    dgvData.Columns[0].HeaderText = "Időpont";
                    dgvData.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvData.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                    dgvData.Columns[0].Width = 150;

                    dgvData.Columns[1].HeaderText = p1name;
                    dgvData.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvData.Columns[1].DefaultCellStyle.BackColor = Color.White;
                    dgvData.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                    dgvData.Columns[1].Width = 110;

                    // Column 2 is shown as the second pressure only while its header is still the
                    // raw name d1. Any other column 2 is hidden, and column 3 is handled the same
                    // way with d2.
                    if (dgvData.Columns.Count > 2)
                    {
                        if (dgvData.Columns[2].HeaderText == "d1")
                        {
                            dgvData.Columns[2].HeaderText = p2name;
                            dgvData.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            dgvData.Columns[2].DefaultCellStyle.BackColor = Color.White;
                            dgvData.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
                            dgvData.Columns[2].Width = 110;
                        }
                        else
                        {
                            dgvData.Columns[2].Visible = false;
                        }
                    }
                    if (dgvData.Columns.Count > 3)
                    {
                        if (dgvData.Columns[3].HeaderText == "d2")
                        {
                            dgvData.Columns[3].HeaderText = "Hőmérséklet";
                            dgvData.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            dgvData.Columns[3].DefaultCellStyle.BackColor = Color.White;
                            dgvData.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
                            dgvData.Columns[3].Width = 110;
                        }
                        else
                        {
                            dgvData.Columns[3].Visible = false;
                        }
                    }

                    // Only a table of exactly five columns has column 4 hidden. Wider tables keep
                    // their extra columns visible.
                    if (dgvData.Columns.Count == 5)
                    {                     
                        dgvData.Columns[4].Visible = false;
                    }                  
                    dgvDataFormatted = true;
                }
            }
            catch (Exception ex)
            {
                Diary("SÉRÜLT ADATSZERKEZET !!! :( " + ex.ToString() + " )");
            }
        }

        /// <summary>
        /// Writes dT as delimited text to subDirectory\fileName, creating the folder if needed,
        /// with a header row and then one line per row ending in CRLF. Returns true on success. msg
        /// always starts with the quoted file name and then holds either the success note or the
        /// exception text.
        /// </summary>
        public bool SaveDataTableToTxt(DataTable dT, string subDirectory, string fileName, string delimiter, bool append, out string msg)
        {
            bool result = false;
            StringBuilder sbWriteRow = new StringBuilder();
            StringBuilder sbMessage = new StringBuilder("'" + fileName + "'");
            StreamWriter wr = null;

            try
            {
                if (!Directory.Exists(subDirectory))
                {
                    Directory.CreateDirectory(subDirectory);
                }

                // If a write throws, the catch below closes the file.
                wr = new StreamWriter(subDirectory + "\\" + fileName, append);

                // The dt, d0, d1 and d2 column names get readable headers. The header order
                // follows dT.Columns, so it matches the order of values in each row.
                foreach (DataColumn header in dT.Columns)
                {
                    if (header.ColumnName == "dt") 
                    {
                        sbWriteRow.Append("ido" + delimiter);
                    }
                    else if (header.ColumnName == "d0") 
                    {
                        sbWriteRow.Append("Bemeno nyomas" + delimiter);
                    }
                    else if (header.ColumnName == "d1")
                    {
                        sbWriteRow.Append("Kimeno nyomas" + delimiter);
                    }
                    else if (header.ColumnName == "d2")
                    {
                        sbWriteRow.Append("Homerseklet" + delimiter);
                    }
                    else
                    {
                        // Any other column keeps its own name, so the header matches the rows.
                        sbWriteRow.Append(header.ColumnName + delimiter);
                    }
                }
                // Drops the trailing delimiter. With no columns the builder is empty and this
                // throws, which the catch turns into a failure message.
                sbWriteRow.Remove(sbWriteRow.Length - delimiter.Length, delimiter.Length); //Remove last column delimiter;
                wr.Write(sbWriteRow.ToString() + "\r\n");

                // The builder is reused for every row and emptied at the start of each one.
                foreach (DataRow row in dT.Rows)
                {
                    sbWriteRow.Remove(0, sbWriteRow.Length);

                    foreach (DataColumn header in dT.Columns)
                    {
                        // Every value except the dt column has its dots replaced by commas, so
                        // 12.5 is written as 12,5. Any other dots in text values change as well.
                        if (header.ColumnName == "dt")
                            sbWriteRow.Append(row[header].ToString() + delimiter);
                        else
                            sbWriteRow.Append(row[header].ToString().Replace(".", ",") + delimiter);
                    }
                    sbWriteRow.Remove(sbWriteRow.Length - delimiter.Length, delimiter.Length); //Remove last column delimiter;
                    wr.Write(sbWriteRow.ToString() + "\r\n");
                }
                wr.Close();
                result = true;
            }
            catch (Exception ex)
            {
                sbMessage.Append("SaveDataToTable() - HIBA: " + ex.ToString());
                if (wr != null) wr.Dispose();
            }
            if (result == true)
            {
                sbMessage.Append(" - Tárolás sikeres");
            }
            msg = sbMessage.ToString();
            return result;
        }

        /// <summary>
        /// Short form of TagValue that returns only the inner text and drops the positions.
        /// </summary>
        private bool TagValue(string strXML, string tag, int startIdx, out string tagValue)
        {
            int start;
            int end;
            return TagValue(strXML, tag, startIdx, out tagValue, false, out start, out end);
        }

        /// <summary>
        /// Finds the first &lt;tag&gt; at or after startIdx and the first &lt;/tag&gt; after it.
        /// For "&lt;c&gt;1f&lt;/c&gt;" with tag c and withTag false, start is 3, end is 5 and the
        /// value is "1f". With withTag true, start is 0, end is 9 and the value is
        /// "&lt;c&gt;1f&lt;/c&gt;".
        /// </summary>
        private bool TagValue(string strXML, string tag, int startIdx, out string tagValue, bool withTag, out int start, out int end)
        {
            bool result = false;

            try
            {
                // A startIdx past the end of strXML, or a null string, throws and lands in the
                // catch. That path gives "", -1, -1 and false.
                start = strXML.IndexOf("<" + tag + ">", startIdx);
                // When the tag is missing, start stays -1 but end is forced to -1, and the result
                // is false.
                if (start == -1)
                {
                    tagValue = "";
                    end = -1;
                }
                else
                {
                    start = start + (withTag ? 0 : ("<" + tag + ">").Length);
                    end = strXML.IndexOf("</" + tag + ">", start);
                    // An opening tag with no closing tag gives false and "", while start still
                    // points past the opening tag.
                    if (end == -1)
                    {
                        tagValue = "";
                        end = -1;
                    }
                    else
                    {
                        end = end + (withTag ? ("</" + tag + ">").Length : 0);
                        tagValue = strXML.Substring(start, end - start);
                        result = true;
                    }
                }
            }
            catch
            {
                tagValue = "";
                start = -1;
                end = -1;
            }

            return result;
        }

        /// <summary>
        /// The clock wrapper gives the diary its timestamps.
        /// </summary>
        private DateTime Now()
        {
            return DateTime.Now;
        }

        #endregion

        #region Napló

        /// <summary>
        /// Invoke runs DiaryMethod on the UI thread and blocks the caller until it finishes. This
        /// lets the Bluetooth worker thread log safely. The form's handle must already exist.
        /// </summary>
        private void Diary(string msg)
        {
            Invoke(new DelegateDiary(DiaryMethod), new object[] { msg });
        }

        /// <summary>
        /// Appends a timestamped line to tbDiary and, when dumpLogFile is set, to a log file. The
        /// file name suffix is fixed at the first message, so one session writes one file.
        /// </summary>
        private void DiaryMethod(string msg)
        {
            if (!dtDiaryFileExists)
            {
                strDtDiaryFile = DateTime.Now.ToString(" yyyy MM dd HH mm");
                dtDiaryFileExists = true;
            }

            try
            {
                tbDiary.AppendText(Now().ToString("HH:mm:ss") + " - " + msg);
                tbDiary.AppendText(Environment.NewLine);
                if (dumpLogFile)
                {
                    // The first write uses whatever appendDiary holds at that time. Setting it
                    // afterwards makes every later message append rather than overwrite.
                    using (StreamWriter sw = new StreamWriter("MPman log" + strDtDiaryFile + ".txt", appendDiary))
                    {
                        sw.WriteLine(Now().ToString("HH:mm:ss") + " - " + msg);
                    }
                    appendDiary = true;
                }
            }
            catch (Exception) { }
           
        }

        #endregion

        #region Válasz idő figyelése

        /// <summary>
        /// Fires once after a command has been sent. The timer is stopped first so one command
        /// gives one check. If nothing has arrived, a transfer error is shown; otherwise the
        /// collected reply goes to Parsing.
        /// </summary>
        private void TmrAnswerTolerance_Tick(object sender, EventArgs e)
        {
            tmrAnsw.Stop();
            ShowProgress(false);

            if (sbReceived.Length == 0)
            {

                Diary("tmrAnswerTolerance_Tick NINCS VÁLASZ !!! ÁTVITELI HIBA, VAGY MEGSZŰNT A KAPCSOLAT.");
                MessageBox.Show("ÁTVITELI HIBA, VAGY MEGSZŰNT A KAPCSOLAT!");
                return;
            }

            Diary("tmrAnswerTolerance_Tick ");

            Parsing();

        }

        /// <summary>
        /// Closes the stream before updating the UI, then tells the user. The message box blocks
        /// until it is closed.
        /// </summary>
        private void CloseStreamShowDisconnected(System.Net.Sockets.NetworkStream stream)
        {
            stream.Close();

            ShowConnectedByInvoke(false);

            MessageBox.Show("MEGSZŰNT A KAPCSOLAT!");
        }
        #endregion

        #region Válaszok összerakása 

        /// <summary>
        /// Fires when the next packet of a reply does not arrive in time, and hands over to
        /// ReceiveProblem.
        /// </summary>
        private void TmrNextPacketTolerance_Tick(object sender, EventArgs e)
        {
            Diary("tmrNextPacketTolerance_Tick");
            ReceiveProblem();
        }

        #endregion

        #region Órák módosítása

        /// <summary>
        /// Sets the device clock to the PC's local time, formatted as yyyy.MM.dd HH:mm:ss inside
        /// the SetConfig rtc element.
        /// </summary>
        private void ButtSyncRtc_Click(object sender, EventArgs e)
        {
            CurrentState = States.ÓRA_SZIKRONIZÁLÁSA;
            CurrentSendCmd = "<SetConfig><A><rtc>" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "</rtc></A></SetConfig>";
            SendCmd();
        }
        #endregion

        #region Paraméterek

        /// <summary>
        /// Asks for the device id first. The state tells the reply handler what to request after
        /// the id arrives.
        /// </summary>
        private void ButtGetConfig_Click(object sender, EventArgs e)
        {
            CurrentState = States.CONFIG_KÉRDEZÉSE_ELŐTT_AZONOSÍTÓ;
            CurrentSendCmd = "<eid></eid>";
            SendCmd();
        }

        /// <summary>
        /// Returns the text between the first &lt;tag&gt; and the first &lt;/tag&gt; in xml. It
        /// returns null if either is missing or the closing tag comes first. An empty element gives
        /// "".
        /// </summary>
        private string XmlElement(string xml, string tag)
        {
            int start = xml.IndexOf("<" + tag + ">");
            int end = xml.IndexOf("</" + tag + ">");
            if (start == -1 || end == -1 || start > end)
            {
                return null;
            }

            start = start + ("<" + tag + ">").Length;

            return xml.Substring(start, end - start);
        }

        #endregion

        #region Roaming

        private void ButtGetRoaming_Click(object sender, EventArgs e)
        {
            GetRe(States.ROAMING_KÉRDEZÉSE);
        }
        #endregion


        /// <summary>
        /// Enter in the user box moves focus to the next control by sending a Tab key.
        /// </summary>
        private void TbUser_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void TbPassword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Sends the re request under the given state, so one command serves several reply
        /// handlers.
        /// </summary>
        private void GetRe(States st)
        {
            CurrentState = st;
            CurrentSendCmd = "<re></re>";
            SendCmd();
        }

        #region Letöltéshez

        /// <summary>
        /// Accepts a segment buffer size from 0 to 19999. Any other text, or a value out of range,
        /// puts the current MSPprogSegment.buffSize back into the box. Either way the download
        /// button is enabled again and the OK button is hidden.
        /// </summary>
        private void ButtBufferSizeOK_Click(object sender, EventArgs e)
        {
            ushort mspSegmentBufferSize;
            if (UInt16.TryParse(tbBufferSize.Text, out mspSegmentBufferSize)
                    && mspSegmentBufferSize < 20000)
            {
                MSPprogSegment.buffSize = mspSegmentBufferSize;
            }
            else
            {
                tbBufferSize.Text = MSPprogSegment.buffSize.ToString();
            }
            tbBufferSize.BackColor = SystemColors.Window;
            buttProgDwl.Enabled = true;
            buttBufferSizeOK.Visible = false;
        }

        private bool BuildMSPprogSegments(string mspProg)
        {
            bool result = false;
            bool parseErr = false;
            try
            {
                // Removing "q\r\n" drops the end marker so it does not become data. Splitting on
                // '@' with RemoveEmptyEntries ignores any text before the first '@'.
                string[] mspProgSegments = mspProg.Replace("q\r\n", "").Split(new char[] { '@' }, StringSplitOptions.RemoveEmptyEntries);
                if (mspProgSegments.Length != 0)
                {
                    // The field is replaced before parsing, so on a false result it already holds
                    // a new, partly filled array.
                    this.mspProgSegments = new MSPprogSegment[mspProgSegments.Length];
                    for (int i = 0; i < mspProgSegments.Length; i++)
                    {
                        this.mspProgSegments[i] = new MSPprogSegment();

                        int iSegmAddrRN = mspProgSegments[i].IndexOf("\r\n");
                        // A segment with no line break, or with an empty address line, stops the
                        // parse with a false result.
                        if (iSegmAddrRN < 1)
                        {
                            parseErr = true;
                            break; // ERROR in file
                        }

                        string sSegmentStartAddress = mspProgSegments[i].Substring(0, iSegmAddrRN);
                        this.mspProgSegments[i].segmentStartAddr = Convert.ToInt32(sSegmentStartAddress, 16);

                        // Spaces and line breaks are removed so the bytes are read as one run of
                        // hex digit pairs. An odd digit count makes the last Substring throw, and
                        // the catch then returns false.
                        string sSegmentData = mspProgSegments[i].Substring(iSegmAddrRN).Replace("\r\n", "").Replace(" ", "");
                        this.mspProgSegments[i].data = new byte[sSegmentData.Length / 2];
                        int k = 0;
                        for (int j = 0; j < sSegmentData.Length; j += 2)
                        {
                            this.mspProgSegments[i].data[k] = Convert.ToByte(sSegmentData.Substring(j, 2), 16);
                            k++;
                        }
                        this.mspProgSegments[i].segmentEndAddr = this.mspProgSegments[i].segmentStartAddr + this.mspProgSegments[i].data.Length;

                        // The segment starting at this address is also read as three ASCII version
                        // fields: bytes 0–3, 4–11 and 12–15. A segment shorter than 16 bytes makes
                        // Array.Copy throw, and the file is rejected.
                        if (sSegmentStartAddress.ToUpper() == "23FE0")
                        {
                            byte[] b = new byte[4];
                            Array.Copy(this.mspProgSegments[i].data, 0, b, 0, b.Length);

                            devVer = Encoding.ASCII.GetString(b);
                            
                            b = new byte[8];
                            Array.Copy(this.mspProgSegments[i].data, 4, b, 0, b.Length);
                            
                            prgVer = Encoding.ASCII.GetString(b);

                            b = new byte[4];
                            Array.Copy(this.mspProgSegments[i].data, 12, b, 0, b.Length);

                            framVer = Encoding.ASCII.GetString(b);
                        }
                    }
                    if (!parseErr)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Diary(ex.ToString());
                Diary("SZABÁLYTALAN FÁJLSZERKEZET!");
            }
            return result;
        }

        /// <summary>
        /// Asks the device to stop the program transfer in progress.
        /// </summary>
        private void ButtProgDwlPause_Click(object sender, EventArgs e)
        {
            CurrentState = States.PROGLETÖLTÉS_MEGSZAKÍTÁSA;
            CurrentSendCmd = "<prg>stop</prg>";
            SendCmd();
        }

        /// <summary>
        /// Loads a firmware file and, only if it parses, asks the device to continue the transfer
        /// under the PROGLETÖLTÉS state. The parsed segments stay in mspProgSegments for the later
        /// transfer steps.
        /// </summary>
        private void ButtProgDwlContinue_Click(object sender, EventArgs e)
        {
            try
            {
                // Dialog setup failures are only logged, and the dialog still opens with its
                // earlier settings.
                openFileDialog1.InitialDirectory = Directory.GetCurrentDirectory();
                openFileDialog1.Filter = "txt|*.txt";
            }
            catch (Exception ex) { Diary("HIBA: " + ex.ToString()); }

            openFileDialog1.FileName = "";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string fpath = openFileDialog1.FileName; //Get file name.
                Diary(" filenév: " + fpath);

                try
                {
                    string mspProg;
                    using (StreamReader sr = new StreamReader(fpath))
                    {
                        mspProg = sr.ReadToEnd(); //Read the contents
                    }
                    if(BuildMSPprogSegments(mspProg))
                    {
                        CurrentState = States.PROGLETÖLTÉS;
                        CurrentSendCmd = "<prg>continue</prg>";
                        SendCmd();
                    }               
                }
                catch (Exception ex)
                {
                    Diary(" HIBA: " + ex.ToString());
                }
            }
        }
        #endregion

        #region Letöltött prog törlése és futtatása

        /// <summary>
        /// Asks the device to clear the downloaded program.
        /// </summary>
        private void ButtProgDwlClear_Click(object sender, EventArgs e)
        {
            CurrentState = States.PROG_TÖRLÉSE;
            CurrentSendCmd = "<prg>clear</prg>";
            SendCmd();
        }

        /// <summary>
        /// Loads a firmware file as the reference for reading back what the device holds. Only a
        /// file that parses sends the first read-back request.
        /// </summary>
        private void ButtProgDwlRead_Click(object sender, EventArgs e)
        {
            try
            {
                openFileDialog1.InitialDirectory = Directory.GetCurrentDirectory();
                openFileDialog1.Filter = "txt|*.txt";
            }
            catch (Exception ex) { Diary("HIBA: " + ex.ToString()); }

            openFileDialog1.FileName = "";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string fpath = openFileDialog1.FileName; //Get file name.
                Diary(" filenév: " + fpath);

                try
                {
                    string mspProg;
                    using (StreamReader sr = new StreamReader(fpath))
                    {
                        mspProg = sr.ReadToEnd(); //Read the contents.
                    }

                    if (BuildMSPprogSegments(mspProg))
                    {
                        CurrentState = States.LETÖLTÖTT_PROG_OLVASÁSA_1;
                        CurrentSendCmd = "<prg></prg>";
                        SendCmd();
                    }
                }
                catch (Exception ex)
                {
                    Diary(" HIBA: " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Requests the segment at currentProgDwlReadSegmentIdx by its start address and length,
        /// both in lowercase hex. For a segment from 0x8000 to 0x8010 it sends
        /// &lt;prg&gt;&lt;a&gt;8000&lt;/a&gt;&lt;l&gt;10&lt;/l&gt;&lt;/prg&gt;. This method does
        /// not advance the index; past the last segment it re-enables the read button and logs the
        /// end.
        /// </summary>
        private void ProgDwlRead()
        {
            if (currentProgDwlReadSegmentIdx < mspProgSegments.Length)
            {
                buttProgDwlRead.Enabled = false;

                CurrentState = States.LETÖLTÖTT_PROG_OLVASÁSA_2;
                StringBuilder sbCmdISS = new StringBuilder();
                sbCmdISS.Append("<prg><a>"
                    + mspProgSegments[currentProgDwlReadSegmentIdx].segmentStartAddr.ToString("x")
                    + "</a><l>"
                    + (mspProgSegments[currentProgDwlReadSegmentIdx].segmentEndAddr - mspProgSegments[currentProgDwlReadSegmentIdx].segmentStartAddr).ToString("x")
                    + "</l></prg>");

                CurrentSendCmd = sbCmdISS.ToString();
                SendCmd();
            }
            else
            {

                buttProgDwlRead.Enabled = true;
                Diary("kiolvasásnak vége");
            }
        }

        /// <summary>
        /// Checks the reply for the current segment. The t element is summed byte by byte, so
        /// "0A0B" gives 10 + 11 = 21. That sum is compared with the checksum the segment computes
        /// over its own data. The c value from the reply is logged only.
        /// </summary>
        private bool ParseProgDwlRead()
        {
            bool result = false;
            int cs;
            mspProgSegments[currentProgDwlReadSegmentIdx].CheckSum(0, mspProgSegments[currentProgDwlReadSegmentIdx].data.Length, out cs);

            string sCSrcv;
            TagValue(sbReceived.ToString(), "c", 0, out sCSrcv);
            
            string sT;
            TagValue(sbReceived.ToString(), "t", 0, out sT);

            int CSrcv = 0;
            for (int j = 0; j < sT.Length; j += 2)
            {
                // An odd number of hex digits in t makes Substring throw. There is no catch here,
                // so the exception goes to the caller.
                CSrcv += Convert.ToByte(sT.Substring(j, 2), 16);
            }
            Diary(currentProgDwlReadSegmentIdx + ".szegmens - checkSum a fájlban=" + ((cs & 0xffff).ToString("x"))
                + ", a táviratban =" + sCSrcv + ", számolt=" + ((CSrcv & 0xffff).ToString("x")));

            // The comparison uses the full int values, while the log above shows both sums cut to
            // 16 bits.
            if (cs == CSrcv)
            {
                Diary(currentProgDwlReadSegmentIdx + ".szegmens - A LETÖLTÖTT ADATOK MEGEGYEZNEK A FÁJLBELIEKKEL!");
                result = true;
            }
            else
            {
                Diary(currentProgDwlReadSegmentIdx + ".szegmens - A LETÖLTÖTT ADATOK NEM EGYEZNEK A FÁJLBELIEKKEL!");

                buttProgDwlRead.Enabled = true;
                Diary("kiolvasásnak vége");
            }
            
            return result;
        }

        #endregion

        #region Prog. belépési FIFO

        private void ButtProgUse_Click(object sender, EventArgs e)
        {
            ProgUse();
        }

        /// <summary>
        /// Tells the device to run the program, then clears the device list and selects the first
        /// tab. Disabling the tab during the switch and enabling it again leaves it usable.
        /// </summary>
        private void ProgUse()
        {
            CurrentState = States.PROG_INDÍTÁSA;
            CurrentSendCmd = "<prg>use</prg>";
            SendCmd();

            lbDevices.DataSource = null;
            lbDevices.Items.Clear(); 
            ListItems.Clear();

            tabControl.TabPages[0].Enabled = false;
            tabControl.SelectTab(0);
            tabControl.TabPages[0].Enabled = true;

            tbCreated.Text = "";
        }

        #endregion

        #region Adatletöltés

        /// <summary>
        /// Offers a CSV file name prefixed with Eid when that is set, and writes the data grid
        /// through ToCsV.
        /// </summary>
        private void DataToCsv()
        {
            SaveFileDialog saveFileDialogKmfToCsv = new SaveFileDialog();
            saveFileDialogKmfToCsv.Filter = "CSV Documents (*.csv)|*.csv";
            saveFileDialogKmfToCsv.FileName = (string.IsNullOrEmpty(Eid) ? "" : Eid) + "adatok.csv";

            if (saveFileDialogKmfToCsv.ShowDialog() == DialogResult.OK)
            {
                ToCsV(dgvData, saveFileDialogKmfToCsv.FileName);
            } 
        }

        /// <summary>
        /// Writes the grid's header texts and cell values separated by semicolons, with CRLF line
        /// ends, in code page 1250. Hidden columns are written too. Values are not quoted, so a
        /// semicolon inside a value shifts the columns.
        /// </summary>
        private void ToCsV(DataGridView dGV, string filename)
        {
            string stOutput = "";
            // Export titles:

            string sHeaders = "";
            for (int j = 0; j < dGV.Columns.Count; j++)
                sHeaders = sHeaders + dGV.Columns[j].HeaderText + ";";
            stOutput += sHeaders + "\r\n";
            // Export data.
            for (int i = 0; i < dGV.RowCount - 1; i++)
            {
                string stLine = "";
                for (int j = 0; j < dGV.Rows[i].Cells.Count; j++)
                    stLine = stLine + Convert.ToString(dGV.Rows[i].Cells[j].Value) + ";";

                stOutput += stLine + "\r\n";
            }

            var encoding = Encoding.GetEncoding(1250); // magyar kodolás
            byte[] output = encoding.GetBytes(stOutput);

            try
            {
                // FileMode.Create overwrites an existing file. An open or write failure is logged
                // and reported to the user.
                FileStream fs = new FileStream(filename, FileMode.Create);
                BinaryWriter bw = new BinaryWriter(fs, encoding);
                bw.Write(output, 0, output.Length);
                bw.Flush();
                bw.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                Diary("ToCsV() " + ex.ToString());
                MessageBox.Show("A FILE NEM MENTHETŐ: " + filename);
            }
        }
        #endregion

        #region Események letöltése

        /// <summary>
        /// Exports the events grid through the same semicolon text writer. Only the suggested
        /// extension differs.
        /// </summary>
        private void ButtEventsToExcel_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialogKmfToCsv = new SaveFileDialog();
            saveFileDialogKmfToCsv.Filter = "Excel Documents (*.xls)|*.xls";
            saveFileDialogKmfToCsv.FileName = "események.xls";
            if (saveFileDialogKmfToCsv.ShowDialog() == DialogResult.OK)
            {
                ToCsV(dgvEvents, saveFileDialogKmfToCsv.FileName);
            }
        }
        #endregion

        #region Impulzus számok

        /// <summary>
        /// Sends the wu request with id 1 under the given state.
        /// </summary>
        private void GetWu(States st)
        {
            CurrentState = st;
            CurrentSendCmd = "<wu><id>1</id></wu>";
            SendCmd();
        }

        #endregion

        #region kontaktinformációk

        private void CbContact1imp_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion


        /// <summary>
        /// While connOK is false, each tick keeps the timer running and sends another id request.
        /// The first tick after connOK stops the polling.
        /// </summary>
        private void TmrConnExploring_Tick(object sender, EventArgs e)
        {
            if (connOK)
            {
                tmrConnExploring.Stop();
            }
            else
            {
                tmrConnExploring.Start();
                SubscribeConnExploring();
            }
        }

        private void SubscribeConnExploring()
        {
            CurrentState = States.KAPCSOLAT_FELDERÍTÉSE;
            CurrentSendCmd = "<eid></eid>";
            SendCmd();
        }

        /// <summary>
        /// Closes the whole application when the exit timer fires.
        /// </summary>
        private void TmrExit_Tick(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void TbMaxErr_TextChanged(object sender, EventArgs e)
        {

        }

        private void TbBatteryExhaust_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sends the text box content as the new device id without checking it.
        /// </summary>
        private void ButtSetId_Click(object sender, EventArgs e)
        {
            CurrentState = States.EID_BEÁLLÍTÁSA;
            CurrentSendCmd = "<eid>" + tbEID.Text + "</eid>";
            SendCmd();
        }



        /// <summary>
        /// Ticking the box starts a scan unless one is already running. Unticking only hides the
        /// progress bar; the worker reads the box and stops before its next round.
        /// </summary>
        private void CbDiscoverDevices_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDiscoverDevices.Checked)
            {
                pbProgressSearchDevice.Visible = true;
                if (!scanning)
                {
                    DiscoverBT();
                }
            }
            else
            {
                pbProgressSearchDevice.Visible = false;
            }
        }

        #region Bluetooth keresése

        /// <summary>
        /// Clears the device list and starts discovery on a worker thread. scanning stays true
        /// until that thread ends, which blocks a second scan.
        /// </summary>
        private void DiscoverBT()
        {
            scanning = true;

            lbDevices.DataSource = null;
            lbDevices.Items.Clear();
            ListItems.Clear();

            Thread tDiscoverBT = new Thread(DiscoverBTthread);
            tDiscoverBT.Start();

        }

        /// <summary>
        /// Runs up to 10 discovery rounds. It stops early once any found device has a name that
        /// parses as an integer, or when the checkbox is cleared. It then lists the devices whose
        /// numeric names lie from 10000 to 99999. A device named "123" ends the search but is not
        /// listed, and "012345" parses as 12345 and is listed.
        /// </summary>
        private void DiscoverBTthread()
        {

            Diary("BTscanThread()");
            try
            {
                btClient = new BluetoothClient();

                bool devFound = false;

                int answtol = 10;
                this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    pbProgressSearchDevice.Visible = true;
                }));
                for (int j = 0; j < answtol; j++)
                {
                    if (!cbDiscoverDevices.Checked) break;

                    Diary("Bluetooth eszközök keresése " + (j + 1) + ". próbálkozás (" + answtol + "-ből) ..");
                    
                    devices = btClient.DiscoverDevicesInRange();

                    Diary(".. megtalálva " + devices.Length + " eszköz");

                    if (devices.Length != 0)
                    {
                        for (int i = 0; i < devices.Length; i++)
                        {
                            // A LastSeen or LastUsed more than a year old is shown as "-".
                            Diary("BT eszköz: " + devices[i].DeviceName + " (lastSeen=" + (devices[i].LastSeen < DateTime.Now.AddYears(-1) ? "-" : devices[i].LastSeen.ToString("yyyy.MM.dd HH:mm")) + ", lastUsed=" + (devices[i].LastUsed < DateTime.Now.AddYears(-1) ? "-" : devices[i].LastUsed.ToString("yyyy.MM.dd HH:mm")) + ", rbred=" + devices[i].Remembered + ", authed=" + devices[i].Authenticated);
                        }

                        foreach (BluetoothDeviceInfo d in devices)
                        {
                            int num;
                            if (Int32.TryParse(d.DeviceName, out num))
                            {
                                devFound = true; break;
                            }
                        }
                                              
                        if (devFound) break;                        
                    }                   
                }
                // The progress bar is hidden and the box is unticked on the UI thread, whether or
                // not a device was found.
                this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    pbProgressSearchDevice.Visible = false;
                    cbDiscoverDevices.Checked = false;
                }));

                if (devFound)
                {

                    foreach (var device in devices)
                    {
                        int num;
                        if (Int32.TryParse(device.DeviceName, out num))
                        {
                            if (num >= 10000 && num < 100000)
                            {
                                ListItems.Add(device.DeviceName);
                            }
                        }
                    }
                    UpdateDeviceList();  


                }
            }
            catch (PlatformNotSupportedException pnsex)
            {
                // This exception type is taken as a sign that Bluetooth is off on the PC, and the
                // user is asked to turn it on.
                Diary("DiscoverBTdevices() :" + pnsex.ToString());
                MessageBox.Show("Kapcsolja be a bluetooth-t a PC-n!");
            }
            catch (Exception ex)
            {
                Diary("DiscoverBTdevices() :" + ex.ToString());
            }
            // Reset on every path, including after an exception, so a new scan can start.
            scanning = false;
        }

        /// <summary>
        /// Binds ListItems to the list box on the UI thread. DiscoverBT sets DataSource to null
        /// first, so binding the same list again shows its new content.
        /// </summary>
        private void UpdateDeviceList()
        {
            Func<int> myDelegate = delegate ()
            {
                lbDevices.DataSource = ListItems;
                return 0;
            };
            this.Invoke(myDelegate);
        }

        #endregion
    }
}
