/*
 * Sends text commands to a device over btClient's network stream and collects the replies, along
 * with helpers for pairing, pulling one XML element out of a reply, choosing a data date range and
 * starting a program download. SendCmd picks one of two paths. In the synchronous path,
 * SendCmdSync writes the command and polls reads into sbReceived until a chunk holds "</sum>" or
 * polling runs out, then calls ParsingByInvoke. In the asynchronous path, SendCmdAsync chains
 * BeginWrite to WriteCallback, which starts BeginRead, and ReadCallback keeps issuing reads into
 * rBuff until the packet handler reports the last packet. Callers must set CurrentState and
 * CurrentSendCmd before calling SendCmd, because both paths read them when sending and when
 * handling the reply.
 */
using InTheHand.Net;
using InTheHand.Net.Sockets;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;


namespace MPman
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs a whole request and reply on the calling thread, so the caller is held until the
        /// reply is complete or polling gives up. Any exception is written to the diary and
        /// swallowed, so the caller gets no error signal and ParsingByInvoke is skipped.
        /// </summary>
        private void SendCmdSync()
        {
            Diary("SendCmd() sync");
            try
            {
                // The cr terminator is appended only to the copy that is written. CurrentSendCmd
                // itself stays unchanged for the diary lines below.
                string sendCmd = CurrentSendCmd + cr;

                // The phase is set before anything is sent, so it already holds when the reply is
                // parsed.
                CurrentPhase = Phases.further;

                Diary("ClearSbReceived() CurrentSendCmd");
                // Emptying the builder before writing keeps leftovers of an earlier reply out of
                // this one.
                ClearSbReceived();
                // In these two states the command text is kept out of the diary and only an empty
                // line is written. Every other state logs a header and the command.
                if ((CurrentState == States.JÓ_BEJELENTKEZÉS) || (CurrentState == States.HIBÁS_BEJELENTKEZÉS))
                {
                    // nem irjuk ki
                    Diary("");
                }
                else
                {
                    Diary("-------------- szinkron küldés fogadás ---------------");
                    Diary("  Write " + CurrentSendCmd + " ..");
                }
                // The stream is fetched on every call rather than kept in a field. The async path
                // does the same.
                System.Net.Sockets.NetworkStream stream = btClient.GetStream();
                Diary("  stream.Write()");
                // ASCII gives one byte per character, so the character count sendCmd.Length is
                // also the byte count here.
                stream.Write(
                    System.Text.Encoding.ASCII.GetBytes(sendCmd),  // write
                    0,      // offset
                    sendCmd.Length);       // count

                // One buffer is reused for every chunk. Each chunk is decoded with the bytesRead
                // count, so stale bytes past that count are never read.
                byte[] bytes = new byte[16000];    //l7 max 15294 byte
                int bytesRead = 0;

                // The socket's Blocking flag decides the reading style. Only the blocking branch
                // checks DataAvailable before calling Read.
                if (btClient.Client.Blocking)
                {
                    Diary("Blocking");

                    // Counts consecutive polls without data. If pollMaxNumAtRead were 20 and
                    // pollPause_ms 50, reading would stop after about one second of silence.
                    int pollDataAvailableIdx = 0;
                    while (true)
                    {
                        // Reading only when DataAvailable is true keeps Read from waiting
                        // indefinitely on a blocking socket.
                        if (stream.DataAvailable)
                        {
                            tmrAnsw.Start();
                            Diary(".DataAvailable=" + stream.DataAvailable.ToString());

                            // One Read takes at most 16000 bytes. A longer reply arrives over
                            // several passes and is appended piece by piece.
                            bytesRead = stream.Read(
                                                bytes,      // read buffer (out param)
                                                0,          // offset
                                                bytes.Length); //count

                            // Each chunk is decoded on its own, so the "</sum>" test below only
                            // looks at the current chunk.
                            string rxStr = System.Text.Encoding.ASCII.GetString(bytes, 0, bytesRead);

                            Diary(bytesRead.ToString() + ":" + rxStr);

                            // Chunks accumulate in sbReceived, which ParsingByInvoke works from
                            // after the loop.
                            sbReceived.AppendFormat("{0}", rxStr);

                            pollDataAvailableIdx = 0;

                            // The closing sum tag marks the end of a reply, so the loop stops as
                            // soon as a chunk contains it.
                            if (rxStr.Contains("</sum>"))
                                break;
                        }

                        // A data read resets the counter to 0 and this line then takes it to 1.
                        // The counter therefore reaches pollMaxNumAtRead only after that many
                        // polls, the first one counted together with the data read.
                        pollDataAvailableIdx++;

                        System.Threading.Thread.Sleep(pollPause_ms);

                        // Reaching the limit ends the wait without an error. Whatever has arrived
                        // so far is still parsed.
                        if (pollDataAvailableIdx >= pollMaxNumAtRead)
                            break;
                    }
                    if (pollDataAvailableIdx > 0)
                    {
                        Diary("pollDataAvailableIdx=" + pollDataAvailableIdx.ToString());
                    }
                }
                else
                {
                    // In this branch Read is called on every pass without checking DataAvailable
                    // first.
                    Diary("NON-Blocking");

                    int pollDataAvailableIdx = 0;
                    while (true)
                    {
                        Diary(".DataAvailable=" + stream.DataAvailable.ToString());

                        // A pass that brings no bytes still appends an empty string, which leaves
                        // sbReceived unchanged.
                        bytesRead = stream.Read(
                                        bytes,      // read buffer (out param)
                                        0,          // offset
                                        bytes.Length); //count

                        string rxStr = System.Text.Encoding.ASCII.GetString(bytes, 0, bytesRead);
                        Diary(bytesRead.ToString() + ":" + rxStr);

                        sbReceived.AppendFormat("{0}", rxStr);

                        // Reset only when a read brings data, so pollMaxNumAtRead counts
                        // consecutive empty reads, as in the blocking branch.
                        if (bytesRead > 0)
                            pollDataAvailableIdx = 0;
                        if (rxStr.Contains("</sum>"))
                            break;

                        pollDataAvailableIdx++;

                        // This branch waits a fixed 100 ms per pass instead of pollPause_ms.
                        System.Threading.Thread.Sleep(100);

                        if (pollDataAvailableIdx >= pollMaxNumAtRead)
                            break;
                    }

                    if (pollDataAvailableIdx > 0)
                    {
                        Diary("pollDataAvailableIdx=" + pollDataAvailableIdx.ToString());
                    }

                }

                // The reply is complete, so the answer timer must not parse it again later.
                tmrAnsw.Stop();
                // Parsing happens after the timer is stopped, so the answer timer cannot act on
                // this reply again.
                ParsingByInvoke();

                Diary("-----------------------------");
            }
            catch (Exception ex)
            {
                // The exception text goes to the diary. The separator line after the parse is
                // skipped on this path.
                Diary("  SendCmdSync() HIBA: " + ex.ToString());
            }
        }

        /// <summary>
        /// Each tick behaves like a click on the get-data button. A string stands in as the sender.
        /// </summary>
        private void TmrDataClick_Tick(object sender, EventArgs e)
        {
            PbGetData_Click("object", new EventArgs());
        }

        /// <summary>
        /// The cbAsync checkbox is read on every call, so the mode can change between commands.
        /// </summary>
        private void SendCmd()
        {
            if (cbAsync.Checked)
                SendCmdAsync();
            else
                SendCmdSync();
        }
        /// <summary>
        /// Returns as soon as the write has been queued. The reply is handled later on the callback
        /// threads by WriteCallback and ReadCallback.
        /// </summary>
        private void SendCmdAsync()
        {
            Diary("SendCmd() async");

            try
            {
                Diary("  tmrAnsw.Start");
                // The answer timer starts before the write here. WriteCallback starts it again
                // once the write has completed.
                tmrAnsw.Start();
                // As in the synchronous path, cr is added only to the copy that is sent.
                string sendCmd = CurrentSendCmd + cr;

                CurrentPhase = Phases.further;

                Diary("ClearSbReceived() CurrentSendCmd");
                ClearSbReceived();

                if ((CurrentState == States.JÓ_BEJELENTKEZÉS) || (CurrentState == States.HIBÁS_BEJELENTKEZÉS))
                {
                    // nem irjuk ki
                    Diary("");
                }
                else
                {
                    Diary("-----------------------------");
                    Diary("  Write " + CurrentSendCmd + " ..");
                }

                System.Net.Sockets.NetworkStream stream = btClient.GetStream();
                Diary("  stream.BeginWrite()");
                // The stream is passed as the state object, so WriteCallback can get it back from
                // AsyncState to call EndWrite and BeginRead.
                stream.BeginWrite(System.Text.Encoding.ASCII.GetBytes(sendCmd),  // write   
                                    0,      // offset
                                    sendCmd.Length,       // count
                                    new AsyncCallback(WriteCallback),
                                    stream); //writeState                                    

            }
            catch (Exception ex)
            {
                Diary("  SendCmd() HIBA: " + ex.ToString());
            }

        }
        /// <summary>
        /// Remove(0, Length) empties the builder in place, so every holder of the sbReceived
        /// reference sees the cleared text.
        /// </summary>
        private void ClearSbReceived()
        {
            sbReceived.Remove(0, sbReceived.Length);
        }
        /// <summary>
        /// Completion callback for BeginWrite in SendCmdAsync. It finishes the write, waits for
        /// reply bytes and starts the first read of the ReadCallback chain. If no bytes arrive
        /// within pollMaxNumAtWrite polls, no read is started.
        /// </summary>
        private void WriteCallback(IAsyncResult result)
        {
            Diary("WriteCallback()");

            // ShowProgress(true) runs before the try block, so it happens even when EndWrite
            // throws.
            ShowProgress(true);

            try
            {
                System.Net.Sockets.NetworkStream stream = (System.Net.Sockets.NetworkStream)result.AsyncState;
                Diary("WriteCallback() stream.EndWrite tmrAnsw.Start");
                // EndWrite completes the pending write and throws any error the write hit. That
                // error ends up in the catch below.
                stream.EndWrite(result);
                tmrAnsw.Start();

                int idx = 0;
                bool exitIt = false;
                // Waits at most pollMaxNumAtWrite times pollPause_ms for data. idx keeps the
                // number of polls made before data showed up.
                for (; idx < pollMaxNumAtWrite; idx++)
                {
                    // Available is checked on btClient here, while ReadCallback checks
                    // DataAvailable on the stream.
                    if (btClient.Available > 0)
                    {
                        // The read starts only while tmrAnsw is enabled, so if the timer has been
                        // stopped in the meantime, no read begins.
                        if (tmrAnsw.Enabled)
                        {
                            exitIt = true;
                            break;
                        }
                    }
                    System.Threading.Thread.Sleep(pollPause_ms);
                }

                if (exitIt)
                {
                    // Read handling returned without an error.
                    Diary("WriteCallback() .DataAvailable=" + stream.DataAvailable.ToString() + " stream.BeginRead ...");
                    // rBuff is shared with ReadCallback. Only one read is outstanding at a time,
                    // because each next read starts after the previous chunk has been handled.
                    stream.BeginRead(rBuff,      // read buffer (out param)
                                0,          // offset
                                rBuff.Length, //count
                                new AsyncCallback(ReadCallback), stream);      // args
                }

                // The diary gets the poll count whenever at least one poll happened, including
                // when data arrived after a few polls.
                if (idx > 0)
                {
                    Diary("WriteCallback() .DataAvailable=false num=" + idx.ToString());
                }

            }
            catch (Exception ex)
            {
                Diary("WriteCallback() :" + ex.ToString());
                // Error handling.
            }
        }

        /// <summary>
        /// Handles one completed read, hands the chunk to the packet handler and, unless it was the
        /// last packet, waits for more data and starts the next read with itself as the callback.
        /// The chain ends on a zero-byte read, on the last packet, when no data comes within
        /// pollMaxNumAtRead polls, or on an exception.
        /// </summary>
        private void ReadCallback(IAsyncResult result)
        {
            try
            {

                System.Net.Sockets.NetworkStream stream = (System.Net.Sockets.NetworkStream)result.AsyncState;
                // EndRead gives the number of bytes placed in rBuff for this read only.
                int bytesRead = stream.EndRead(result);
                Diary("  1. btClient.Available=" + btClient.Available.ToString() + ", " + bytesRead.ToString() + "=stream.EndRead");
                // A read of 0 bytes means the remote end closed the stream, so the stream is
                // closed and no further read is issued.
                if (bytesRead == 0)
                {
                    // Then this is the end of the stream. Handle 
                    // any close operation
                    CloseStreamShowDisconnected(stream);
                    return;
                }

                // Only during a data query is the running byte total updated. The label is set
                // through Invoke because this callback runs off the UI thread.
                if (CurrentState == States.ADATOK_KÉRDEZÉSE)
                {
                    // The byte total counts only during a data query. The "### ### ###" format
                    // groups digits in threes with spaces, so 1234567 shows as "1 234 567" and 0
                    // shows as an empty label.
                    sumDataBytes += bytesRead;
                    Invoke((MethodInvoker)(
                     () =>
                         labelKiloBytes.Text = sumDataBytes.ToString("### ### ###")
                    ));
                }

                // Only the bytesRead bytes of rBuff belong to this read, so the rest of the buffer
                // is not decoded.
                string rxStr = System.Text.Encoding.ASCII.GetString(rBuff, 0, bytesRead);
                bool lastPacket = false;
                // The packet handler takes the text and reports through lastPacket whether the
                // reply is complete. The method's name indicates it also restarts tmrAnsw and does
                // the parsing.
                Pocket_Recved_tmrAnswRestart_opcParsing(rxStr, out lastPacket);


                bool exitIt = false;
                // Once the last packet has been seen, no further read is issued and the chain ends
                // here.
                if (lastPacket)
                {
                    Diary("  lastPacket");
                }
                else
                {
                    int idx = 0;
                    // Same wait as in WriteCallback, but bounded by pollMaxNumAtRead and testing
                    // the stream's DataAvailable.
                    for (; idx < pollMaxNumAtRead; idx++)
                    {
                        if (stream.DataAvailable)
                        {
                            if (tmrAnsw.Enabled)
                            {
                                exitIt = true;
                                break;
                            }
                        }
                        System.Threading.Thread.Sleep(pollPause_ms);
                    }

                    if (idx > 0)
                    {
                        Diary("  .DataAvailable=false num=" + idx.ToString());
                    }

                    // Without exitIt, meaning no data or a disabled timer, the callback returns
                    // without a new read and the async exchange is over.
                    if (exitIt)
                    {
                        Diary(" 2. btClient.Available=" + btClient.Available.ToString() + " stream.BeginRead előtt");
                        // Read handling returned without an error.
                        stream.BeginRead(rBuff,      // read buffer (out param)
                                        0,          // offset
                                        rBuff.Length, //count
                                        new AsyncCallback(ReadCallback), stream);      // args

                    }
                }

            }
            catch (Exception ex)
            {
                Diary("  " + ex.ToString());
                // Error handling.
            }
        }

        /// <summary>
        /// Returns true only when PairRequest returns true. A false result or an exception is
        /// written to the diary, and the method returns false.
        /// </summary>
        private bool PairDevice()
        {
            bool pairedSuccessfully = false;
            try
            {
                Diary("Bluetooth eszköz párosítása .. ");
                // Pairs with the address held in deviceInfo using a fixed PIN string passed with
                // the request.
                bool ret = InTheHand.Net.Bluetooth.BluetoothSecurity.PairRequest(deviceInfo.DeviceAddress, "1234");

                if (ret == true)
                {
                    pairedSuccessfully = true;
                }
                else
                {
                    Diary("..párosítás sikertelen");
                }

            }
            catch (Exception ex)
            {
                Diary("PairDevice() :" + ex.ToString());
            }
            return pairedSuccessfully;
        }

        /// <summary>
        /// Feeds a fixed sample reply to EventsUsing without any device traffic, and toggles flip,
        /// which Timer1_Tick shares.
        /// </summary>
        private void ButtonXMLtry_Click(object sender, EventArgs e)
        {
            string xml_test;

            // The sample ends with a sum element after the closing LogEvents tag, the same end
            // marker SendCmdSync waits for.
            xml_test =
                "<LogEvents>" +
                "<l><t>2016.01.01.  0:00:00</t><y>9</y><o>1</o><n>5685c180</n></l>" +
                "<l><t>2016.01.01.  1:00:00</t><y>9</y><o>0</o><n>5685cf90</n></l>" +
                "<l><t>2016.01.01.  1:00:00</t><y>9</y><o>0</o><n>5685cf90</n></l>" +
                "<l><t>2016.01.01.  1:00:01</t><y>21</y><o>0</o><n>0</n></l>" +
                "<l><t>2016.01.01.  1:00:01</t><y>22</y><o>0</o><n>0</n></l>" +
                "<l><t>2016.01.01.  1:00:01</t><y>9</y><o>0</o><n>5685cf91</n></l>" +
                "<l><t>2016.11.28.  9:29:10</t><y>9</y><o>5685cf9e</o><n>583bf8e6</n></l>" +
                "<l><t>2016.11.28.  9:29:10</t><y>9</y><o>0</o><n>583bf8e6</n></l>" +
                "<l><t>2016.11.28.  9:29:10</t><y>9</y><o>0</o><n>583bf8e6</n></l>" +
                "<l><t>2016.11.28.  9:31:38</t><y>9</y><o>583bf8f0</o><n>583bf97a</n></l>" +
                "<l><t>2016.11.28.  9:31:38</t><y>9</y><o>0</o><n>583bf97a</n></l>" +
                "<l><t>2016.11.28.  9:31:38</t><y>9</y><o>0</o><n>583bf97a</n></l>" +
                "<l><t>2016.11.28.  9:31:38</t><y>9</y><o>0</o><n>583bf97a</n></l>" +
                "<l><t>2016.11.28.  9:31:42</t><y>21</y><o>0</o><n>0</n></l>" +
                "<l><t>2016.11.28.  9:31:47</t><y>22</y><o>0</o><n>0</n></l>" +
                "<l><t>2016.11.28.  9:34:08</t><y>9</y><o>583bf986</o><n>583bfa10</n></l>" +
                "<l><t>2016.11.28.  9:34:08</t><y>9</y><o>0</o><n>583bfa10</n></l>" +
                "<l><t>2016.11.28.  9:34:08</t><y>9</y><o>0</o><n>583bfa10</n></l>" +
                "<l><t>2016.11.28.  9:43:53</t><y>9</y><o>583bfa1a</o><n>583bfc59</n></l>" +
                "<l><t>2016.11.28.  9:43:53</t><y>9</y><o>0</o><n>583bfc59</n></l>" +
                "<l><t>2016.11.28.  9:49:13</t><y>9</y><o>583bfc64</o><n>583bfd99</n></l>" +
                "<l><t>2016.11.28.  9:49:13</t><y>9</y><o>0</o><n>583bfd99</n></l>" +
                "<l><t>2016.11.28.  9:52:03</t><y>9</y><o>583bfda5</o><n>583bfe43</n></l>" +
                "<l><t>2016.11.28.  9:52:03</t><y>9</y><o>0</o><n>583bfe43</n></l>" +
                "<l><t>2016.11.28. 11:03:28</t><y>9</y><o>583bfe4e</o><n>583c0f00</n></l>" +
                "<l><t>2016.11.28. 11:03:28</t><y>9</y><o>0</o><n>583c0f00</n></l>" +
                "<l><t>2016.11.28. 11:32:59</t><y>9</y><o>583c0f09</o><n>583c15eb</n></l>" +
                "<l><t>2016.11.28. 12:00:00</t><y>9</y><o>0</o><n>583c1c40</n></l>" +
                "<l><t>2016.11.28. 12:39:12</t><y>9</y><o>583c1c4b</o><n>583c2570</n></l>" +
                "<l><t>2016.11.28. 12:39:12</t><y>9</y><o>0</o><n>583c2570</n></l>" +
                "<l><t>2016.11.28. 12:39:12</t><y>9</y><o>0</o><n>583c2570</n></l>" +
                "<l><t>2016.11.28. 12:44:48</t><y>9</y><o>583c257a</o><n>583c26c0</n></l>" +
                "<l><t>2016.11.28. 12:44:48</t><y>9</y><o>0</o><n>583c26c0</n></l>" +
                "<l><t>2016.11.28. 13:08:24</t><y>9</y><o>583c26ca</o><n>583c2c48</n></l>" +
                "<l><t>2016.11.28. 13:08:24</t><y>9</y><o>0</o><n>583c2c48</n></l>" +
                "<l><t>2016.11.28. 13:12:09</t><y>9</y><o>583c2c51</o><n>583c2d29</n></l>" +
                "<l><t>2016.11.28. 13:12:09</t><y>9</y><o>0</o><n>583c2d29</n></l>" +
                "<l><t>2016.11.28. 13:12:09</t><y>9</y><o>0</o><n>583c2d29</n></l>" +
                "<l><t>2016.11.28. 13:15:10</t><y>9</y><o>583c2d34</o><n>583c2dde</n></l>" +
                "<l><t>2016.11.28. 13:15:10</t><y>9</y><o>0</o><n>583c2dde</n></l>" +
                "<l><t>2016.11.28. 13:17:22</t><y>9</y><o>583c2de8</o><n>583c2e62</n></l>" +
                "<l><t>2016.11.28. 15:00:00</t><y>9</y><o>0</o><n>583c4670</n></l>" +
                "<l><t>2016.11.28. 15:00:21</t><y>23</y><o>0</o><n>0</n></l>" +
                "<l><t>2016.11.28. 15:00:21</t><y>24</y><o>0</o><n>0</n></l>" +
                "<l><t>2016.11.28. 15:00:21</t><y>22</y><o>0</o><n>0</n></l>" +
                "<l><t>2016.11.28. 15:00:21</t><y>21</y><o>0</o><n>0</n></l>" +
                "<l><t>2016.11.28. 15:00:21</t><y>9</y><o>0</o><n>583c4685</n></l>" +
                "<l><t>2016.11.28. 15:00:21</t><y>23</y><o>0</o><n>0</n></l>" +
                "<l><t>2016.11.28. 15:00:21</t><y>24</y><o>0</o><n>0</n></l>" +
                "<l><t>2016.11.28. 15:00:21</t><y>22</y><o>0</o><n>0</n></l>" +
                "<l><t>2016.11.28. 15:00:21</t><y>21</y><o>0</o><n>0</n></l>" +
                "<l><t>2016.11.28. 15:00:21</t><y>9</y><o>0</o><n>583c4685</n></l>" +
                "<l><t>2016.11.28. 15:00:21</t><y>23</y><o>0</o><n>0</n></l>" +
                "<l><t>2016.11.28. 15:00:21</t><y>24</y><o>0</o><n>0</n></l>" +
                "<l><t>2016.11.28. 15:00:21</t><y>22</y><o>0</o><n>0</n></l>" +
                "<l><t>2016.11.28. 15:00:21</t><y>21</y><o>0</o><n>0</n></l>" +
                "<l><t>2016.11.28. 15:00:21</t><y>9</y><o>0</o><n>583c4685</n></l>" +
                "<l><t>2016.11.28. 15:00:21</t><y>9</y><o>0</o><n>583c4685</n></l>" +
                "<l><t>2016.11.28. 15:00:21</t><y>9</y><o>0</o><n>583c4685</n></l>" +
                "<l><t>2016.11.28. 15:00:21</t><y>9</y><o>0</o><n>583c4685</n></l>" +
                "<l><t>2016.11.28. 16:00:00</t><y>9</y><o>0</o><n>583c5480</n></l>" +
                "<l><t>2016.11.28. 18:00:00</t><y>9</y><o>0</o><n>583c70a0</n></l>" +
                "<l><t>2016.11.28. 21:24:39</t><y>8</y><o>0</o><n>0</n></l>" +
                "<l><t>2016.11.28. 21:59:40</t><y>8</y><o>0</o><n>0</n></l>" +
                "<l><t>2016.11.28. 22:02:40</t><y>8</y><o>0</o><n>0</n></l>" +
                "<l><t>2016.11.28. 23:00:00</t><y>9</y><o>0</o><n>583cb6f0</n></l>" +
                "<l><t>2016.11.28. 23:00:00</t><y>9</y><o>0</o><n>583cb6f0</n></l>" +
                "<l><t>2016.11.29.  0:00:00</t><y>9</y><o>0</o><n>583cc500</n></l>" +
                "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                "<l><t>2016.11.29.  4:00:00</t><y>9</y><o>0</o><n>583cfd40</n></l>" +
                "<l><t>2016.11.29.  4:00:00</t><y>9</y><o>0</o><n>583cfd40</n></l>" +
                "<l><t>2016.11.29.  4:00:00</t><y>9</y><o>0</o><n>583cfd40</n></l>" +
                "<l><t>2016.11.29.  4:00:00</t><y>9</y><o>0</o><n>583cfd40</n></l>" +
                "<l><t>2016.11.29.  5:00:00</t><y>9</y><o>0</o><n>583d0b50</n></l>" +
                "<l><t>2016.11.29.  5:00:00</t><y>9</y><o>0</o><n>583d0b50</n></l>" +
                "<l><t>2016.11.29.  9:00:00</t><y>9</y><o>0</o><n>583d4390</n></l>" +
                "<l><t>2016.11.29. 10:00:00</t><y>9</y><o>0</o><n>583d51a0</n></l>" +
                "<l><t>2016.11.29. 14:00:00</t><y>9</y><o>0</o><n>583d89e0</n></l>" +
                "<l><t>2016.11.29. 14:00:00</t><y>9</y><o>0</o><n>583d89e0</n></l>" +
                "<l><t>2016.11.29. 15:00:00</t><y>9</y><o>0</o><n>583d97f0</n></l>" +
                "<l><t>2016.11.29. 16:00:00</t><y>9</y><o>0</o><n>583da600</n></l>" +
                "<l><t>2016.11.29. 19:00:00</t><y>9</y><o>0</o><n>583dd030</n></l>" +
                "<l><t>2016.11.29. 19:00:00</t><y>9</y><o>0</o><n>583dd030</n></l>" +
                "<l><t>2016.11.29. 22:00:00</t><y>9</y><o>0</o><n>583dfa60</n></l>" +
                "<l><t>2016.11.29. 22:00:00</t><y>9</y><o>0</o><n>583dfa60</n></l>" +
                "</LogEvents>" +
                "<sum>29dd</sum>";

            // Toggling here changes which sample the next Timer1_Tick picks.
            flip = !flip;
            EventsUsing(xml_test);


        }
        /// <summary>
        /// Test tick that feeds one of two fixed samples to EventsUsing. The flip flag alternates
        /// them, so successive ticks give the long sample, then the single-entry one, and so on.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each Start fire only once. The timer has to be restarted for
            // another sample.
            timer1.Stop();

            string xml_test;
            // While flip is true the long log is used. Otherwise a one-line log is used.
            if (flip)
            {
                xml_test =
                    "<LogEvents>" +
                    "<l><t>2016.01.01.  0:00:00</t><y>9</y><o>1</o><n>5685c180</n></l>" +
                    "<l><t>2016.01.01.  1:00:00</t><y>9</y><o>0</o><n>5685cf90</n></l>" +
                    "<l><t>2016.01.01.  1:00:00</t><y>9</y><o>0</o><n>5685cf90</n></l>" +
                    "<l><t>2016.01.01.  1:00:01</t><y>21</y><o>0</o><n>0</n></l>" +
                    "<l><t>2016.01.01.  1:00:01</t><y>22</y><o>0</o><n>0</n></l>" +
                    "<l><t>2016.01.01.  1:00:01</t><y>9</y><o>0</o><n>5685cf91</n></l>" +
                    "<l><t>2016.11.28.  9:29:10</t><y>9</y><o>5685cf9e</o><n>583bf8e6</n></l>" +
                    "<l><t>2016.11.28.  9:29:10</t><y>9</y><o>0</o><n>583bf8e6</n></l>" +
                    "<l><t>2016.11.28.  9:29:10</t><y>9</y><o>0</o><n>583bf8e6</n></l>" +
                    "<l><t>2016.11.28.  9:31:38</t><y>9</y><o>583bf8f0</o><n>583bf97a</n></l>" +
                    "<l><t>2016.11.28.  9:31:38</t><y>9</y><o>0</o><n>583bf97a</n></l>" +
                    "<l><t>2016.11.28.  9:31:38</t><y>9</y><o>0</o><n>583bf97a</n></l>" +
                    "<l><t>2016.11.28.  9:31:38</t><y>9</y><o>0</o><n>583bf97a</n></l>" +
                    "<l><t>2016.11.28.  9:31:42</t><y>21</y><o>0</o><n>0</n></l>" +
                    "<l><t>2016.11.28.  9:31:47</t><y>22</y><o>0</o><n>0</n></l>" +
                    "<l><t>2016.11.28.  9:34:08</t><y>9</y><o>583bf986</o><n>583bfa10</n></l>" +
                    "<l><t>2016.11.28.  9:34:08</t><y>9</y><o>0</o><n>583bfa10</n></l>" +
                    "<l><t>2016.11.28.  9:34:08</t><y>9</y><o>0</o><n>583bfa10</n></l>" +
                    "<l><t>2016.11.28.  9:43:53</t><y>9</y><o>583bfa1a</o><n>583bfc59</n></l>" +
                    "<l><t>2016.11.28.  9:43:53</t><y>9</y><o>0</o><n>583bfc59</n></l>" +
                    "<l><t>2016.11.28.  9:49:13</t><y>9</y><o>583bfc64</o><n>583bfd99</n></l>" +
                    "<l><t>2016.11.28.  9:49:13</t><y>9</y><o>0</o><n>583bfd99</n></l>" +
                    "<l><t>2016.11.28.  9:52:03</t><y>9</y><o>583bfda5</o><n>583bfe43</n></l>" +
                    "<l><t>2016.11.28.  9:52:03</t><y>9</y><o>0</o><n>583bfe43</n></l>" +
                    "<l><t>2016.11.28. 11:03:28</t><y>9</y><o>583bfe4e</o><n>583c0f00</n></l>" +
                    "<l><t>2016.11.28. 11:03:28</t><y>9</y><o>0</o><n>583c0f00</n></l>" +
                    "<l><t>2016.11.28. 11:32:59</t><y>9</y><o>583c0f09</o><n>583c15eb</n></l>" +
                    "<l><t>2016.11.28. 12:00:00</t><y>9</y><o>0</o><n>583c1c40</n></l>" +
                    "<l><t>2016.11.28. 12:39:12</t><y>9</y><o>583c1c4b</o><n>583c2570</n></l>" +
                    "<l><t>2016.11.28. 12:39:12</t><y>9</y><o>0</o><n>583c2570</n></l>" +
                    "<l><t>2016.11.28. 12:39:12</t><y>9</y><o>0</o><n>583c2570</n></l>" +
                    "<l><t>2016.11.28. 12:44:48</t><y>9</y><o>583c257a</o><n>583c26c0</n></l>" +
                    "<l><t>2016.11.28. 12:44:48</t><y>9</y><o>0</o><n>583c26c0</n></l>" +
                    "<l><t>2016.11.28. 13:08:24</t><y>9</y><o>583c26ca</o><n>583c2c48</n></l>" +
                    "<l><t>2016.11.28. 13:08:24</t><y>9</y><o>0</o><n>583c2c48</n></l>" +
                    "<l><t>2016.11.28. 13:12:09</t><y>9</y><o>583c2c51</o><n>583c2d29</n></l>" +
                    "<l><t>2016.11.28. 13:12:09</t><y>9</y><o>0</o><n>583c2d29</n></l>" +
                    "<l><t>2016.11.28. 13:12:09</t><y>9</y><o>0</o><n>583c2d29</n></l>" +
                    "<l><t>2016.11.28. 13:15:10</t><y>9</y><o>583c2d34</o><n>583c2dde</n></l>" +
                    "<l><t>2016.11.28. 13:15:10</t><y>9</y><o>0</o><n>583c2dde</n></l>" +
                    "<l><t>2016.11.28. 13:17:22</t><y>9</y><o>583c2de8</o><n>583c2e62</n></l>" +
                    "<l><t>2016.11.28. 15:00:00</t><y>9</y><o>0</o><n>583c4670</n></l>" +
                    "<l><t>2016.11.28. 15:00:21</t><y>23</y><o>0</o><n>0</n></l>" +
                    "<l><t>2016.11.28. 15:00:21</t><y>24</y><o>0</o><n>0</n></l>" +
                    "<l><t>2016.11.28. 15:00:21</t><y>22</y><o>0</o><n>0</n></l>" +
                    "<l><t>2016.11.28. 15:00:21</t><y>21</y><o>0</o><n>0</n></l>" +
                    "<l><t>2016.11.28. 15:00:21</t><y>9</y><o>0</o><n>583c4685</n></l>" +
                    "<l><t>2016.11.28. 15:00:21</t><y>23</y><o>0</o><n>0</n></l>" +
                    "<l><t>2016.11.28. 15:00:21</t><y>24</y><o>0</o><n>0</n></l>" +
                    "<l><t>2016.11.28. 15:00:21</t><y>22</y><o>0</o><n>0</n></l>" +
                    "<l><t>2016.11.28. 15:00:21</t><y>21</y><o>0</o><n>0</n></l>" +
                    "<l><t>2016.11.28. 15:00:21</t><y>9</y><o>0</o><n>583c4685</n></l>" +
                    "<l><t>2016.11.28. 15:00:21</t><y>23</y><o>0</o><n>0</n></l>" +
                    "<l><t>2016.11.28. 15:00:21</t><y>24</y><o>0</o><n>0</n></l>" +
                    "<l><t>2016.11.28. 15:00:21</t><y>22</y><o>0</o><n>0</n></l>" +
                    "<l><t>2016.11.28. 15:00:21</t><y>21</y><o>0</o><n>0</n></l>" +
                    "<l><t>2016.11.28. 15:00:21</t><y>9</y><o>0</o><n>583c4685</n></l>" +
                    "<l><t>2016.11.28. 15:00:21</t><y>9</y><o>0</o><n>583c4685</n></l>" +
                    "<l><t>2016.11.28. 15:00:21</t><y>9</y><o>0</o><n>583c4685</n></l>" +
                    "<l><t>2016.11.28. 15:00:21</t><y>9</y><o>0</o><n>583c4685</n></l>" +
                    "<l><t>2016.11.28. 16:00:00</t><y>9</y><o>0</o><n>583c5480</n></l>" +
                    "<l><t>2016.11.28. 18:00:00</t><y>9</y><o>0</o><n>583c70a0</n></l>" +
                    "<l><t>2016.11.28. 21:24:39</t><y>8</y><o>0</o><n>0</n></l>" +
                    "<l><t>2016.11.28. 21:59:40</t><y>8</y><o>0</o><n>0</n></l>" +
                    "<l><t>2016.11.28. 22:02:40</t><y>8</y><o>0</o><n>0</n></l>" +
                    "<l><t>2016.11.28. 23:00:00</t><y>9</y><o>0</o><n>583cb6f0</n></l>" +
                    "<l><t>2016.11.28. 23:00:00</t><y>9</y><o>0</o><n>583cb6f0</n></l>" +
                    "<l><t>2016.11.29.  0:00:00</t><y>9</y><o>0</o><n>583cc500</n></l>" +
                    "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                    "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                    "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                    "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                    "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                    "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                    "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                    "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                    "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                    "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                    "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                    "<l><t>2016.11.29.  2:00:00</t><y>9</y><o>0</o><n>583ce120</n></l>" +
                    "<l><t>2016.11.29.  4:00:00</t><y>9</y><o>0</o><n>583cfd40</n></l>" +
                    "<l><t>2016.11.29.  4:00:00</t><y>9</y><o>0</o><n>583cfd40</n></l>" +
                    "<l><t>2016.11.29.  4:00:00</t><y>9</y><o>0</o><n>583cfd40</n></l>" +
                    "<l><t>2016.11.29.  4:00:00</t><y>9</y><o>0</o><n>583cfd40</n></l>" +
                    "<l><t>2016.11.29.  5:00:00</t><y>9</y><o>0</o><n>583d0b50</n></l>" +
                    "<l><t>2016.11.29.  5:00:00</t><y>9</y><o>0</o><n>583d0b50</n></l>" +
                    "<l><t>2016.11.29.  9:00:00</t><y>9</y><o>0</o><n>583d4390</n></l>" +
                    "<l><t>2016.11.29. 10:00:00</t><y>9</y><o>0</o><n>583d51a0</n></l>" +
                    "<l><t>2016.11.29. 14:00:00</t><y>9</y><o>0</o><n>583d89e0</n></l>" +
                    "<l><t>2016.11.29. 14:00:00</t><y>9</y><o>0</o><n>583d89e0</n></l>" +
                    "<l><t>2016.11.29. 15:00:00</t><y>9</y><o>0</o><n>583d97f0</n></l>" +
                    "<l><t>2016.11.29. 16:00:00</t><y>9</y><o>0</o><n>583da600</n></l>" +
                    "<l><t>2016.11.29. 19:00:00</t><y>9</y><o>0</o><n>583dd030</n></l>" +
                    "<l><t>2016.11.29. 19:00:00</t><y>9</y><o>0</o><n>583dd030</n></l>" +
                    "<l><t>2016.11.29. 22:00:00</t><y>9</y><o>0</o><n>583dfa60</n></l>" +
                    "<l><t>2016.11.29. 22:00:00</t><y>9</y><o>0</o><n>583dfa60</n></l>" +
                    "</LogEvents>" +
                    "<sum>29dd</sum>";
            }
            else
            {
                // A log with a single l entry, for checking how EventsUsing handles a minimal
                // reply.
                xml_test =
                "<LogEvents>" +
                "<l><t>2016.05.05.  0:40:00</t><y>9</y><o>1</o><n>5c180</n></l>" +
                "</LogEvents>" +
                "<sum>29dd</sum>";
            }
            // The flag is toggled after the choice, so the next tick takes the other sample.
            flip = !flip;

            EventsUsing(xml_test);
        }


        /// <summary>
        /// Returns the text between the first opening tag and the first closing tag found at or
        /// after fromIdx, and sets elementEndIdx to the index where the closing tag begins. For
        /// example, with "&lt;a&gt;&lt;t&gt;x&lt;/t&gt;&lt;/a&gt;", tag "t" and fromIdx 0, start
        /// becomes 6, end is 7, the result is "x" and elementEndIdx is 7.
        /// </summary>
        private string XmlElement(string xml, string tag, int fromIdx, out int elementEndIdx)
        {
            string ret = "";
            // Both searches begin at fromIdx independently, so the closing tag found is the first
            // one after fromIdx, not the first one after the opening tag.
            int start = xml.IndexOf("<" + tag + ">", fromIdx);
            int end = xml.IndexOf("</" + tag + ">", fromIdx);

            // If either tag is missing, the result is "" and elementEndIdx is -1. A caller can use
            // -1 to tell this case from an empty element.
            if (start == -1 || end == -1)
            {
                elementEndIdx = -1;
                return "";
            }
            else
            {
                // Skipping the opening tag makes start the index of the first character of the
                // content.
                start += ("<" + tag + ">").Length;
                // elementEndIdx points at the "<" of the closing tag. Passing it back as fromIdx
                // makes the next search for the opening tag start past this element.
                elementEndIdx = end;

                try
                {
                    // If the closing tag comes before the opening one, the length is negative and
                    // Substring throws. The exception is written to the diary and the method
                    // returns "" while elementEndIdx stays at end.
                    ret = xml.Substring(start, end - start);
                }
                catch (Exception ex)
                {
                    Diary("XmlElement() :" + ex.ToString());
                }

            }
            return ret;
        }


        /// <summary>
        /// Sends the computer's local time as a SetRtc command. The state is set before SendCmd, so
        /// ReadCallback handles the reply as a data query and counts its bytes.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            CurrentState = States.ADATOK_KÉRDEZÉSE;
            // The hour is sent on the 24-hour clock. The trailing space in the format is part of
            // the value sent.
            CurrentSendCmd = "<SetRtc>" + DateTime.Now.ToString("yyyy.MM.dd. HH:mm:ss ") + "</SetRtc>";
            SendCmd();
        }

        /// <summary>
        /// Fills the from and to date pickers. The start is one hour before the newest timestamp
        /// found in the stored data files, rounded down to the hour. The end is one hour after now,
        /// also rounded down to the hour.
        /// </summary>
        private void SetIntervalOnLastDataDt()
        {

            // A year back is the floor. If no file yields a later date, the start ends up at now
            // minus one year minus one hour.
            DateTime maxDt = DateTime.Now.AddYears(-1);

            try
            {
                DirectoryInfo di = new DirectoryInfo(appDirectory + "\\" + Eid);

                // Looks in the folder named by Eid under appDirectory, at files whose names start
                // with appName followed by dataFileTypeIndicatorString.
                foreach (FileInfo fi in di.GetFiles(appName + dataFileTypeIndicatorString + "*"))
                {
                    DateTime currDt = DateTime.MinValue;

                    // A file whose last line does not parse as a date returns false and takes no
                    // part in the maximum.
                    bool ret = LastDtInDataFile(fi.FullName, ref currDt);
                    if (ret)
                    {
                        // Keeps the latest date across all files, whatever order GetFiles lists
                        // them in.
                        if (maxDt < currDt)
                            maxDt = currDt;
                    }

                }
            }
            catch
            {
                // nincs Eid, esetleg

                maxDt = Now().AddHours(-8);     //v2.6 8 óra                            
            }

            // egy órával hamarabb
            maxDt = maxDt.AddHours(-1);
            // For example, if the newest stored line is 2016.11.28 13:17:22, the value one hour
            // earlier is 12:17:22 and the picker gets 12:00:00. Any exception during the scan,
            // such as a missing folder, replaces every date found so far with Now() minus 8 hours.
            dtpDataDtFrom.Value = new DateTime(maxDt.Year, maxDt.Month, maxDt.Day, maxDt.Hour, 0, 0);

            // egy órával későbbi aktuális idő
            maxDt = Now().AddHours(1);

            // The end uses Now() rather than DateTime.Now. At 14:35 it becomes 15:00:00 on the
            // same day.
            dtpDataDtTo.Value = new DateTime(maxDt.Year, maxDt.Month, maxDt.Day, maxDt.Hour, 0, 0);


        }
        /// <summary>
        /// Reads the file to its end, keeps only the last line and parses the text before its first
        /// ";" as a date. It returns true on success. On a failed parse lastDt is overwritten by
        /// TryParse. On an I/O error it keeps its old value, and the error is written to the diary.
        /// </summary>
        private bool LastDtInDataFile(string fileName, ref DateTime lastDt)
        {

            bool ret = false;

            StringBuilder sb = new StringBuilder();
            try
            {
                // Every line is read just to reach the last one, so the cost grows with the file
                // size.
                using (System.IO.StreamReader sr = new System.IO.StreamReader(fileName))
                {
                    // utolsó sor
                    while (sr.Peek() >= 0)
                    {
                        // Each line replaces the previous one. For an empty file the builder stays
                        // empty, the split gives [""], and the parse fails.
                        sb = new StringBuilder(sr.ReadLine());
                    }
                }

                // Split without options always gives at least one item, so index 0 exists even
                // when the line has no ";".
                if (DateTime.TryParse(sb.ToString().Split(new string[] { ";" }, StringSplitOptions.None)[0], out lastDt))
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                Diary("LastDtInDataFile - fileName hiba:" + ex.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Sets the caller's state and asks the device for its configuration. The reply is then
        /// handled under that state.
        /// </summary>
        private void GetConfig(States st)
        {
            CurrentState = st;
            CurrentSendCmd = "<GetConfig></GetConfig>";
            SendCmd();
        }

        #region programozás
        /// <summary>
        /// Both download buttons differ only in the useAfterProgDwl flag they set before the shared
        /// start.
        /// </summary>
        private void ButtProgDwl_Click(object sender, EventArgs e)
        {
            useAfterProgDwl = false;
            ProgDwlStart();
        }

        /// <summary>
        /// Same as ButtProgDwl_Click except that useAfterProgDwl is set to true.
        /// </summary>
        private void ButtProgDwlAndUse_Click(object sender, EventArgs e)
        {
            useAfterProgDwl = true;
            ProgDwlStart();
        }

        /// <summary>
        /// Lets the user pick a text file, loads all of it into mspProg and then asks the device
        /// for its configuration. This method only reads the file and sends that request.
        /// Cancelling the dialog does nothing, and a read error is written to the diary with no
        /// command sent.
        /// </summary>
        private void ProgDwlStart()
        {
            // file megnyitása

            try
            {
                // If setting the folder or filter throws, the error is logged and the dialog is
                // still shown.
                openFileDialog1.InitialDirectory = Directory.GetCurrentDirectory();
                openFileDialog1.Filter = "txt|*.txt";
            }
            catch (Exception ex)
            {
                Diary("HIBA: " + ex.ToString());
            }
            // Clearing FileName keeps the previous choice from being offered again.
            openFileDialog1.FileName = "";

            // Nothing is read or sent unless the dialog returns OK.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // file beolvasása

                var fileName = openFileDialog1.FileName;
                Diary(" filenév: " + fileName);
                try
                {
                    using (StreamReader sr = new StreamReader(fileName))
                    {
                        // The whole file is held in mspProg as one string.
                        mspProg = sr.ReadToEnd();
                    }
                    // MSP-be elkérjük config.
                    CurrentState = States.CONFIG_KIOLVASÁS_PROGCSERE_ELŐTT;
                    // cr is appended here, and SendCmdSync or SendCmdAsync appends another, so
                    // this command goes out ending with two of them. GetConfig sends it with one.
                    CurrentSendCmd = "<GetConfig></GetConfig>" + cr;
                    SendCmd();
                }
                catch (Exception ex)
                {
                    Diary(" HIBA: " + ex.ToString());
                }

            }
        }

        #endregion




    }
}
