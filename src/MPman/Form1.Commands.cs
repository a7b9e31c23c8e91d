/*
 * Drives a device over a Bluetooth serial link from a WinForms form: it pairs with a chosen
 * device, connects to it, and turns button clicks into short tag-style text commands. Most senders
 * follow one order: set CurrentState, put the text in the shared CurrentSendCmd field, then call
 * SendCmd, which takes no arguments and so works from those fields. Pairing and connecting run on
 * worker threads and change controls through Invoke, and the connect thread also starts the
 * asynchronous read into rBuff. Numeric entries are range-checked first, and a failed check shows
 * a message box and sends nothing. Decimal values always go out with a dot, whatever the current
 * culture.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using System.Threading;
using System.Net.Sockets;
using InTheHand.Net;
using InTheHand.Net.Sockets;
using InTheHand.Net.Bluetooth;

namespace MPman
{
    public partial class Form1 : Form
    {
        #region WU cmd

        #endregion WU

        #region GSM - APN - server - roaming

        #endregion GSM - APN - server - roaming

        #region Progload
        /// <summary>
        /// Sends the program header only when BuildMSPprogSegments accepts mspProg. On false,
        /// nothing is sent and CurrentState keeps its old value. The header carries devVer and
        /// prgVer, then one &lt;s&gt; block per segment in array order.
        /// </summary>
        private void DownloadProg()
        {
            if (BuildMSPprogSegments(mspProg))
            {
                CurrentState = States.PROGLETÖLTÉS;

                StringBuilder sb = new StringBuilder();

                sb.Append("<prg><dev>" + devVer + "</dev><ver>" + prgVer + "</ver>");

                int csTrace;
                for (int i = 0; i < mspProgSegments.Length; i++)
                {
                    // Addresses are written as lowercase hex with no prefix, so a start address of
                    // 17408 becomes "4400". The checksum runs from offset 0 over the segment's
                    // whole data array.
                    sb.Append("<s><b>" + mspProgSegments[i].segmentStartAddr.ToString("x") + "</b><e>" + mspProgSegments[i].segmentEndAddr.ToString("x") + "</e><c>" + mspProgSegments[i].CheckSum(0, mspProgSegments[i].data.Length, out csTrace) + "</c></s>");
                    // The trace value from CheckSum is logged in decimal and in hex, so 255 is
                    // logged as "csTrace=255, 0xFF".
                    Diary("csTrace=" + csTrace.ToString() + ", 0x" + csTrace.ToString("X"));
                }
                sb.Append("</prg>");
                CurrentSendCmd = sb.ToString();
                SendCmd();
            }
        }
        #endregion Progload
        /// <summary>
        /// Lets the user repeat the config write-back by hand, for example after a failed attempt.
        /// </summary>
        private void ButtSetConfigAfterProgDwl_Click(object sender, EventArgs e)
        {
            SetConfigAfterProgDwl();
        }
        #region Summer time
        #endregion Summer time
        #region Connection handling
        /// <summary>
        /// Builds the config to write back from configSetting_ReadBeforeProgDwl. That value must
        /// have been read before the program download, otherwise the builder returns empty text.
        /// </summary>
        private void SetConfigAfterProgDwl()
        {
            Diary("SetConfigAfterProDwl() configSetting=" + configSetting_ReadBeforeProgDwl);
            bool armError;
            StringBuilder cmd = SetConfigAfterProgDwl(configSetting_ReadBeforeProgDwl, out armError);
            // An empty command is only logged. It returns before CurrentState is touched.
            if (cmd.Length == 0)
            {
                Diary("SetConfig hossza=0, nem volt kiolvasva a config");
                return;
            }

            // Both limits must hold before anything is sent: 1500 characters passes and 1501 does
            // not, and armError must be false. In the else branch each failing condition is logged
            // on its own, so both messages can appear for one call.
            if ((cmd.Length <= 1500) && (!armError))
            {
                CurrentState = States.CONFIG_BEÍRÁS_PROGCSERE_UTÁN;
                CurrentSendCmd = cmd.ToString();
                SendCmd();
            }
            else
            {
                if (cmd.Length > 1500) { Diary("SetConfig hossza>1500 nem adjuk ki a parancsot!!! :" + cmd.ToString()); }
                if (armError) { Diary("SetConfig error!!! :" + cmd.ToString()); }
            }
        }
        /// <summary>
        /// Control.Invoke runs ShowConnected on the UI thread and blocks the caller until it
        /// finishes. This is what lets ClientConnectThread, a worker thread, update the labels.
        /// </summary>
        private void ShowConnectedByInvoke(bool connected)
        {
            Invoke(new DelegateShowConnected(ShowConnected), connected);
        }
        /// <summary>
        /// The two labels always show opposite states. ShowTabPages gets the negated flag, so it
        /// receives true when the link is down. The progress display is hidden in both cases.
        /// </summary>
        private void ShowConnected(bool connected)
        {
            labelConnected.Visible = connected;
            labelDisconnected.Visible = !connected;
            ShowTabPages(!connected);
            ShowProgress(false);
        }

        private void LabelDisconnected_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Clicking the "connected" label is the way to disconnect. It closes btClient, then
        /// switches the view to disconnected.
        /// </summary>
        private void LabelConnected_Click(object sender, EventArgs e)
        {
            btClient.Close(); ShowConnectedByInvoke(false);
        }
        /// <summary>
        /// Finds the device whose DeviceName equals the selected list text. When names repeat, the
        /// last match wins. With no match, deviceInfo keeps its earlier value. Any exception in the
        /// handler is logged rather than shown.
        /// </summary>
        private void  LbDevices_Click(object sender, EventArgs e)
        {
            try
            {
                if ((devices != null) && (devices.Length > 0))
                {
                    for (int i = 0; i < devices.Length; i++)
                    {
                        if ((string)lbDevices.SelectedItem == devices[i].DeviceName)
                        {
                            deviceInfo = devices[i];
                        }
                    }
                    Diary(">" + deviceInfo.DeviceName + "< kiválasztva");
                    // The bar is shown before the thread starts. It is hidden again either by
                    // PairingThread when pairing fails or by ClientConnectThread when it finishes.
                    pbProgressPairing.Visible = true;                    
                    // Pairing runs off the UI thread so the form stays responsive while PairDevice
                    // works.
                    new Thread(PairingThread).Start();                   
                }
            }
            catch (Exception x)
            {
                Diary(x.ToString());
            }           
        }        
        /// <summary>
        /// Runs on a worker thread. Success chains to ClientConnectThread on yet another thread.
        /// Failure hides the pairing bar through Invoke, because the bar belongs to the UI thread.
        /// </summary>
        private void PairingThread()
        {
            bool result = false;
            if (PairDevice())
            {
                Diary(".. eszközök párosítva");
                result = true;
            }
            else
            {
                Diary("A KAPCSOLAT LÉTREHOZÁSA NEM SIKERÜLT !");
            }
            if (result) { new Thread(ClientConnectThread).Start(); }
            else { Invoke((MethodInvoker)(() => { pbProgressPairing.Visible = false; }));  }            
        }
        /// <summary>
        /// Opens the serial link to deviceInfo, switches the view to connected, sets the first
        /// protocol state and starts the read loop. Any failure skips straight to the log in the
        /// catch block.
        /// </summary>
        private void ClientConnectThread()
        {
            try
            {
                Application.DoEvents();
                // BluetoothService.SerialPort is the standard Serial Port Profile service class
                // id, so the connection is an RFCOMM serial channel.
                Guid guidSerial = BluetoothService.SerialPort;
                BluetoothAddress btAddr = deviceInfo.DeviceAddress;
                Diary("kapcsolatlétrehozási próbálkozás .. btAddr=" + btAddr.ToString());
                Diary(" .. guidSerial=" + guidSerial.ToString());
                // Connect blocks until the link is up or throws. A throw skips the connected view,
                // the state change and BeginRead alike.
                btClient.Connect(deviceInfo.DeviceAddress, guidSerial);

                ShowConnectedByInvoke(true);
                ClientPropertiesDump();
                Diary("KAPCSOLÓDVA!");
                // The state is set before BeginRead, so it is already in place when the first
                // reply can arrive.
                CurrentState = States.M1_EID;

                NetworkStream ns = btClient.GetStream();
                // The last reply of an earlier link must not prefix this link's first reply.
                ClearSbReceived();
                // Reads into the whole rBuff and passes the stream as the async state object, so
                // ReadCallback can get the stream from its IAsyncResult.
                ns.BeginRead(rBuff, 0, rBuff.Length, new AsyncCallback(ReadCallback), ns);

                ClientPropertiesDump();
            }
            catch (Exception x)
            {
                Diary("ClientConnectThread() :" + x.ToString());
            }
            // Reached after both success and a caught failure, so the pairing bar is always hidden
            // when this thread ends.
            Invoke((MethodInvoker)(() => { pbProgressPairing.Visible = false; }));
        }
        //*************************************************
        private NetworkStream SetStream()
        {
            Diary("SetStream()");
            ClientPropertiesDump();
            return btClient.GetStream();
        }
        //*************************************************
        private void ClientPropertiesDump()
        {
            // Logs one line of socket settings. It is called once before the read starts and once
            // after, so the two Available counts can be compared.
            Diary(".. Connect btClient.Auth=" + btClient.Authenticate.ToString() +
                ", Avail=" + btClient.Available.ToString() +
                ", Client.Blocking=" + btClient.Client.Blocking.ToString() +
                ", Connected=" + btClient.Client.Connected.ToString() +
                ", ExclAddrUse=" + btClient.Client.ExclusiveAddressUse.ToString() +
                ", RecBuffSize=" +
                btClient.Client.ReceiveBufferSize.ToString() +
                ", SocketType=" + btClient.Client.SocketType.ToString() +
                ", Available=" + btClient.Client.Available.ToString());
        }

        #endregion Connection
        #region DST

        /// <summary>
        /// Asks for the current DST setting with an empty &lt;dst&gt; tag.
        /// </summary>
        private void PbGetDst_Click(object sender, EventArgs e)
        {
            GetDst(States.DST_KÉRDEZÉSE);
        }
        /// <summary>
        /// The state is a parameter so other callers can send the same query under a state of their
        /// own. GetBrlt, GetEvents, GetGsm, GetApn and GetSid follow the same pattern.
        /// </summary>
        private void GetDst(States st)
        {
            CurrentState = st;
            CurrentSendCmd = "<dst></dst>";
            SendCmd();
        }
        private void PbSetDst_Click(object sender, EventArgs e)
        {
            CurrentState = States.DST_BEÁLLÍTÁSA;
            // The checkbox is sent as "1" or "0" inside the same tag the query uses.
            CurrentSendCmd = "<dst>" + (cbDstEnabled.Checked ? "1" : "0") + "</dst>";
            SendCmd();
        }
        #endregion DST
        #region BattBrownOut
        private void PbGetBrlt_Click(object sender, EventArgs e)
        {
            GetBrlt(States.ELEMLEMERÜLÉS_KÉRDEZÉSE);            
        }
        private void GetBrlt(States st)
        {
            CurrentState = st;
            CurrentSendCmd = "<brlt></brlt>";
            SendCmd();
        }
        private void PbSetBrlt_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Biztosan alapértékre állítja?","",MessageBoxButtons.YesNo);
        }
        #endregion BattBrownOut
        #region Datetime
        /// <summary>
        /// Uses the general config query with KONFIG_KÉRDEZÉSE. The save period, data period, save
        /// data and pressure parameter buttons use the same state.
        /// </summary>
        private void PbGetRtc_Click(object sender, EventArgs e)
        {
            GetConfig(States.KONFIG_KÉRDEZÉSE);         
        }
        #endregion Datetime
        #region Data cmd
        /// <summary>
        /// The format writes a four-digit year, a two-digit month and a two-digit day, each
        /// followed by a dot, then a space and a 24-hour hour:minute. Seconds are dropped, so both
        /// ends of the range fall on whole minutes.
        /// </summary>
        private string GetDataCmd(DateTime dtFrom, DateTime dtTo)
        {
            return "<GetData><dtFrom>" + dtFrom.ToString("yyyy.MM.dd. HH:mm") + "</dtFrom><dtTo>" + dtTo.ToString("yyyy.MM.dd. HH:mm") + "</dtTo></GetData>";
        }        
        /// <summary>
        /// Clears the accumulators before the request so the new download does not run on from the
        /// previous one: sumDataBytes goes back to 0, sbData restarts with the opening &lt;Data&gt;
        /// tag, and prevDtLast goes back to DateTime.MinValue.
        /// </summary>
        private void PbGetData_Click(object sender, EventArgs e)
        {
            CurrentState = States.ADATOK_KÉRDEZÉSE;            
            sumDataBytes = 0;
            sbData = new StringBuilder("<Data>");
            prevDtLast = DateTime.MinValue;
            CurrentSendCmd = GetDataCmd(dtpDataDtFrom.Value, dtpDataDtTo.Value);
            SendCmd();
        }
        private void PbGetEvents_Click(object sender, EventArgs e)
        {
            GetEvents(States.ESEMÉNYEK_KÉRDEZÉSE);
        }
        private void GetEvents(States st)
        {
            CurrentState = st;
            CurrentSendCmd = "<GetEvent></GetEvent>";
            SendCmd();
        }
        #endregion Data cmds
        #region Save cmds
        private void PbGetSavePeriod_Click(object sender, EventArgs e)
        {
            GetConfig(States.KONFIG_KÉRDEZÉSE);                        
        }
        /// <summary>
        /// The field is in minutes, from 1 to 1440, but the device gets seconds: 15 is sent as 900
        /// and 1440 as 86400. Text that is not a number, or lies out of range, shows a message and
        /// leaves CurrentState unchanged.
        /// </summary>
        private void PbSetSavePeriod_Click(object sender, EventArgs e)
        {
            int spm;
            if (int.TryParse(tbSavePeriodMinute.Text, out spm) && (spm >= 1) && (spm <= 1440))
            {
                CurrentState = States.ADATTÁROLÁSI_IDŐKÖZ_BEÁLLÍTÁSA;
                CurrentSendCmd = "<SetConfig><A><SavePeriod>" + (spm * 60).ToString() + "</SavePeriod></A></SetConfig>" + cr;
                SendCmd();
            }
            else { MessageBox.Show("1 és 1440 közötti számértéket lehet csak beállítani!"); }
        }
        private void PbGetDataPeriod_Click(object sender, EventArgs e)
        {
            GetConfig(States.KONFIG_KÉRDEZÉSE);
        }
        private void PbSetDataPeriod_Click(object sender, EventArgs e)
        {
            int dp;
            // The data period is entered and sent in the same unit, with no conversion: 90 goes
            // out as "90". Only 60 to 3600 is accepted.
            if (int.TryParse(tbDataPeriod.Text, out dp) && (dp >= 60) && (dp <= 3600))
            {
                CurrentState = States.MINTAVÉTELEZÉSI_IDŐKÖZ_BEÁLLÍTÁSA;
                CurrentSendCmd = "<SetConfig><A><DataPeriod>" + dp.ToString() + "</DataPeriod></A></SetConfig>" + cr;
                SendCmd();
            }
            else { MessageBox.Show("60 és 3600 közötti számértéket lehet csak beállítani!"); }
        }
        private void PbGetSaveData_Click(object sender, EventArgs e)
        {
            GetConfig(States.KONFIG_KÉRDEZÉSE);            
        }
        private void PbSetSaveData_Click(object sender, EventArgs e)
        {
            int dp;
            // The save data count is sent as typed and must lie from 1 to 60.
            if (int.TryParse(tbSaveData.Text, out dp) && (dp >= 1) && (dp <= 60))
            {
                CurrentState = States.SÁVADATSZÁM_BEÁLLÍTÁSA;
                CurrentSendCmd = "<SetConfig><A><SaveData>" + dp.ToString() + "</SaveData></A></SetConfig>" + cr;
                SendCmd();
            }
            else { MessageBox.Show("1 és 60 közötti számértéket lehet csak beállítani!"); }
        }
        #endregion
        #region Eid
        private void PbGetSN_Click(object sender, EventArgs e)
        {
            GetSN();
        }
        private void GetSN()
        {
            CurrentState = States.AZONOSÍTÓ_KÉRDEZÉSE;
            // This query, like the SetConfig commands, ends with cr. The DST, APN, sid, roaming
            // and wu commands do not.
            CurrentSendCmd = "<eid></eid>" + cr;            
            SendCmd();
        }
        private void PbSetSN_Click(object sender, EventArgs e)
        {
            // The trimmed text must be 1 to 10 characters long. It is placed between the tags as
            // it stands, and the set uses the same state as the query.
            string par = tbEID.Text.Trim();
            if ((par.Length >= 1) && (par.Length <= 10))
            {
                CurrentState = States.AZONOSÍTÓ_KÉRDEZÉSE;
                CurrentSendCmd = "<eid>" + par + "</eid>" + cr;
                SendCmd();
            }
            else { MessageBox.Show("Minimum 1, maximum 10 hosszú karaktersorozatot lehet csak beállítani!"); }
        }
        #endregion Eid
        #region Communication parameters
        private void PbGetPressParams_Click(object sender, EventArgs e)
        {
            GetConfig(States.KONFIG_KÉRDEZÉSE);                        
        }
        private void PbSetPressParams_Click(object sender, EventArgs e)
        {
            // CurrentState is set before any field is checked, so it has already changed when a
            // check below returns early without sending.
            CurrentState = States.CSATORNAKONFIG_BEÁLLÍTÁSA;
           
            StringBuilder sb = new StringBuilder();
            sb.Append("<SetConfig><A>");
            sb.Append("<Range1>");
            double range;
            // TryParse reads the field in the current culture, and ToString writes it the same
            // way. Replacing "," with "." keeps the decimal point apart from the comma that joins
            // the two ranges: 10 and 2,5 become "<Range1>10,2.5</Range1>".
            if (double.TryParse(tbCh0Range.Text, out range) && (range>0.0d))
            { sb.Append(range.ToString().Replace(",",".")); }
            else{MessageBox.Show("A Primer nyomás tartománya pozitív szám kell legyen"); return;}
            sb.Append(",");
            if (double.TryParse(tbCh1Range.Text, out range) && (range>0.0d))
            { sb.Append(range.ToString().Replace(",",".")); }
            else{MessageBox.Show("A Szekunder nyomás tartománya pozitív szám kell legyen"); return;}
            sb.Append("</Range1>");
            // The form's channel 0 goes out as ch 1 and channel 1 as ch 2. The limit commands also
            // send channel 2 as ch 3.
            sb.Append("<ana><ch>1</ch>");                
            // Unit and decimal digits are sent as the combo boxes show them, with no check.
            sb.Append("<unit>"+cbCh0Unit.Text+"</unit>");
            sb.Append("<DecDigits>"+cbCh0DecDigits.Text+"</DecDigits>");
            double ofsC0,ofsC1;
            // The offset is optional. A blank or whitespace-only field leaves out the <offset>
            // tag, and negative numbers are accepted. A field that is not a number cancels the
            // whole command, even though earlier parts were valid.
            if(tbCh0Offset.Text.Trim().Length>0)
            {
                if(double.TryParse(tbCh0Offset.Text, out ofsC0)) { sb.Append("<offset>"); sb.Append(ofsC0.ToString().Replace(",", ".")); sb.Append("</offset>"); }
                else { MessageBox.Show("A Primer nyomás eltolása szám kell legyen"); return; }                
            }
            sb.Append("</ana>");
            sb.Append("<ana><ch>2</ch>");                            
            sb.Append("<unit>" + cbCh1Unit.Text + "</unit>");
            sb.Append("<DecDigits>" + cbCh1DecDigits.Text + "</DecDigits>");
            if (tbCh1Offset.Text.Trim().Length > 0)
            {
                if (double.TryParse(tbCh1Offset.Text, out ofsC1)) { sb.Append("<offset>"); sb.Append(ofsC1.ToString().Replace(",", ".")); sb.Append("</offset>"); }
                else { MessageBox.Show("A Szekunder nyomás eltolása szám kell legyen"); return; }
            }
            sb.Append("</ana>");
            sb.Append("</A></SetConfig>" + cr);
            CurrentSendCmd = sb.ToString();  
            SendCmd();
        }

        #endregion Communication parameters
        #region Limits
        /// <summary>
        /// Sends limit bands for the chosen channels in one SetConfig. The state is set first, and
        /// with no channel chosen the method returns without sending. If any chosen channel fails
        /// its check, nothing at all is sent.
        /// </summary>
        private void SetLimitsSendCmd(States state,bool setCh0,bool setCh1,bool setCh2)
        {
            CurrentState = state;
            if (!setCh0 && !setCh1 && !setCh2) { return; }
            double ch0Lim1, ch0Lim2, ch0Lim3, ch0Lim4, ch0Tol;
            double ch1Lim1, ch1Lim2, ch1Lim3, ch1Lim4, ch1Tol;
            double ch2Lim1, ch2Lim2, ch2Lim3, ch2Lim4, ch2Tol;    
            StringBuilder sb = new StringBuilder();
            sb.Append("<SetConfig><A>");
            if (setCh0)
            {
                // Tolerance must be at least 0 and Limit1 at least 0. Each later limit must be at
                // least twice the tolerance above the one before. With a tolerance of 0.5, the
                // limits 1, 2, 3, 4 pass (2 >= 1 + 1), but 1, 1.5 fails.
                if (double.TryParse(tbCh0Noise.Text, out ch0Tol) && (ch0Tol >= 0.0d) &&
                    double.TryParse(tbCh0Limit1.Text, out ch0Lim1) && (ch0Lim1 >= 0.0d) &&
                    double.TryParse(tbCh0Limit2.Text, out ch0Lim2) && (ch0Lim2 >= ch0Lim1+(2.0d*ch0Tol)) &&
                    double.TryParse(tbCh0Limit3.Text, out ch0Lim3) && (ch0Lim3 >= ch0Lim2+(2.0d*ch0Tol)) &&
                    double.TryParse(tbCh0Limit4.Text, out ch0Lim4) && (ch0Lim4 >= ch0Lim3+(2.0d*ch0Tol)))
                {
                    sb.Append("<ana><ch>1</ch>");
                    sb.Append("<band>");
                    // The four limits are joined by commas, so each one has its decimal comma
                    // turned into a dot first.
                    sb.Append("<limits>" + ch0Lim1.ToString().Replace(",", ".") + "," + ch0Lim2.ToString().Replace(",", ".") + "," + ch0Lim3.ToString().Replace(",", ".") + "," + ch0Lim4.ToString().Replace(",", ".") + "</limits>");
                    sb.Append("<toler>" + ch0Tol.ToString().Replace(",", ".") + "</toler>");
                    // The alarm flag goes out as "1" or "0" from the channel's checkbox.
                    sb.Append("<alarm>" + (cbCh0LimitEnabled.Checked ? "1" : "0") + "</alarm>");
                    sb.Append("</band>");
                    sb.Append("</ana>");
                }
                else { MessageBox.Show("Primer nyomás: csak pozitív számokat lehet beírni és a határértékek növekvő sorrendben kell legyenek minimum kétszeres 'Tolerancia' távolságra egymástól!"); return; }
            }
            if (setCh1)
            {
                if (double.TryParse(tbCh1Noise.Text, out ch1Tol) && (ch1Tol >= 0.0d) &&
                    double.TryParse(tbCh1Limit1.Text, out ch1Lim1) && (ch1Lim1 >= 0.0d) &&
                    double.TryParse(tbCh1Limit2.Text, out ch1Lim2) && (ch1Lim2 >= ch1Lim1 + (2.0d * ch1Tol)) &&
                    double.TryParse(tbCh1Limit3.Text, out ch1Lim3) && (ch1Lim3 >= ch1Lim2 + (2.0d * ch1Tol)) &&
                    double.TryParse(tbCh1Limit4.Text, out ch1Lim4) && (ch1Lim4 >= ch1Lim3 + (2.0d * ch1Tol)))
                {
                    sb.Append("<ana><ch>2</ch>");
                    sb.Append("<band>");
                    sb.Append("<limits>" + ch1Lim1.ToString().Replace(",", ".") + "," + ch1Lim2.ToString().Replace(",", ".") + "," + ch1Lim3.ToString().Replace(",", ".") + "," + ch1Lim4.ToString().Replace(",", ".") + "</limits>");
                    sb.Append("<toler>" + ch1Tol.ToString().Replace(",", ".") + "</toler>");
                    sb.Append("<alarm>" + (cbCh1LimitEnabled.Checked ? "1" : "0") + "</alarm>");
                    sb.Append("</band>");
                    sb.Append("</ana>");
                }
                else { MessageBox.Show("Szekunder nyomás: csak pozitív számokat lehet beírni és a határértékek növekvő sorrendben kell legyenek minimum kétszeres 'Tolerancia' távolságra egymástól!"); return; }
            }
            if (setCh2)
            {
                if (double.TryParse(tbCh2Noise.Text, out ch2Tol) && (ch2Tol >= 0.0d) &&
                    double.TryParse(tbCh2Limit1.Text, out ch2Lim1) && (ch2Lim1 > -273.0d) &&
                    double.TryParse(tbCh2Limit2.Text, out ch2Lim2) && (ch2Lim2 >= ch2Lim1 + (2.0d * ch2Tol)) &&
                    double.TryParse(tbCh2Limit3.Text, out ch2Lim3) && (ch2Lim3 >= ch2Lim2 + (2.0d * ch2Tol)) &&
                    double.TryParse(tbCh2Limit4.Text, out ch2Lim4) && (ch2Lim4 >= ch2Lim3 + (2.0d * ch2Tol)))
                {
                    sb.Append("<ana><ch>3</ch>");
                    sb.Append("<band>");
                    sb.Append("<limits>" + ch2Lim1.ToString().Replace(",", ".") + "," + ch2Lim2.ToString().Replace(",", ".") + "," + ch2Lim3.ToString().Replace(",", ".") + "," + ch2Lim4.ToString().Replace(",", ".") + "</limits>");
                    sb.Append("<toler>" + ch2Tol.ToString().Replace(",", ".") + "</toler>");
                    sb.Append("<alarm>" + (cbCh2LimitEnabled.Checked ? "1" : "0") + "</alarm>");
                    sb.Append("</band>");
                    sb.Append("</ana>");
                }
                else { MessageBox.Show("Hőmérséklet: csak számokat lehet beírni és a határértékek növekvő sorrendben kell legyenek minimum kétszeres 'Tolerancia' távolságra egymástól! A Tolerancia pozitív szám kell legyen!"); return; }
            }
            sb.Append("</A></SetConfig>" + cr);
            CurrentSendCmd = sb.ToString();
            SendCmd();
        }

        private void PbGetLimits_Click(object sender, EventArgs e)
        {
            GetConfig(States.ÖSSZES_LIMIT_KÉRDEZÉSE);                        
        }
        /// <summary>
        /// Sets all three channels in a single command, under one state.
        /// </summary>
        private void PbSetLimits_Click(object sender, EventArgs e)
        {
            SetLimitsSendCmd(States.ÖSSZES_LIMIT_BEÁLLÍTÁSA, true, true, true);
        }

        private void PbGetCh0Limits_Click(object sender, EventArgs e)
        {
            GetConfig(States.CH0_LIMITEK_KÉRDEZÉSE);            
        }
        /// <summary>
        /// The per-channel buttons differ only in their state and in which single flag is true.
        /// </summary>
        private void PbSetCh0Limits_Click(object sender, EventArgs e)
        {
            SetLimitsSendCmd(States.CH0_LIMITEK_BEÁLLÍTÁSA, true, false, false);          
        }
        private void PbGetCh1Limits_Click(object sender, EventArgs e)
        {
            GetConfig(States.CH1_LIMITEK_KÉRDEZÉSE);            
        }
        private void PbSetCh1Limits_Click(object sender, EventArgs e)
        {
            SetLimitsSendCmd(States.CH1_LIMITEK_BEÁLLÍTÁSA, false, true, false);           
        }
        private void PbGetCh2Limits_Click(object sender, EventArgs e)
        {
            GetConfig(States.CH2_LIMITEK_KÉRDEZÉSE);            
        }
        private void PbSetCh2Limits_Click(object sender, EventArgs e)
        {
            SetLimitsSendCmd(States.CH2_LIMITEK_BEÁLLÍTÁSA, false, false, true);         
        }
        #endregion
        #region GSM
        private void PbGetGSM_Click(object sender, EventArgs e)
        {
            GetGsm(States.GET_GSM);
        }
        private void GetGsm(States st)
        {
            CurrentState = st;
            CurrentSendCmd = "<GetGSM></GetGSM>" + cr;
            SendCmd();
        }
        private void PbSetGSM_Click(object sender, EventArgs e)
        {
            CurrentState = States.SET_GSM;
            // GSM is switched with the words "enable" and "disable" rather than "1" and "0".
            CurrentSendCmd = "<SetGSM>" + (cbGSM.Checked ? "enable" : "disable") + "</SetGSM>" + cr;
            SendCmd();
        }
        #endregion
        #region APN
        private void PbGetAPN_Click(object sender, EventArgs e)
        {
            GetApn(States.APN_KÉRDEZÉSE);
        }
        private void GetApn(States st)
        {
            CurrentState = st;
            CurrentSendCmd = "<apn></apn>";
            SendCmd();
        }
        private void PbSetAPN_Click(object sender, EventArgs e)
        {
            CurrentState = States.APN_BEÁLLÍTÁSA;
            // Sends APN, user and password as three quoted, comma-separated fields, exactly as
            // typed, for example "a","b","c". A quote inside a field is not escaped.
            CurrentSendCmd = "<apn>\"" + tbAPN.Text + "\",\"" + tbAPNuser.Text + "\",\"" + tbAPNpw.Text + "\"</apn>";
            SendCmd();
        }
        #endregion APN
        #region Serverparameters
        private void PbGetServer_Click(object sender, EventArgs e)
        {//kérdezés
            GetSid(States.SZERVERPARAMÉTEREK_KÉRDEZÉSE);
        }
        private void GetSid(States st)
        {
            CurrentState = st;
            CurrentSendCmd = "<sid></sid>";
            SendCmd();
        }        
        private void PbSetServer_Click(object sender, EventArgs e)
        {
            // The state is set before the port check, so a rejected port still leaves it changed.
            CurrentState = States.SZERVERPARAMÉTEREK_BEÁLLÍTÁSA;
            UInt16 port;
            // UInt16.TryParse accepts 0 to 65535, so "70000" or "-1" shows the message. The IP
            // text is sent unchecked.
            if (UInt16.TryParse(tbPort.Text, out port))
            {
                CurrentSendCmd = "<sid>\"" + tbIP.Text + "\",\"" + port.ToString() + "\"</sid>";
                SendCmd();
            }
            else { MessageBox.Show("A Port mezőbe 0-" + UInt16.MaxValue.ToString() + " számot kell írni!"); }
        }
        #endregion Serverparameters
        #region Roaming
        private void PbGetRoaming_Click(object sender, EventArgs e)
        {
            CurrentState = States.ROAMING_KÉRDEZÉSE;
            CurrentSendCmd = "<re></re>";
            SendCmd();
        }
        private void PbSetRoaming_Click(object sender, EventArgs e)
        {
            CurrentState = States.ROAMING_BEÁLLÍTÁSA;
            // Roaming is sent as "1" or "0" inside the same tag as the query.
            CurrentSendCmd = "<re>" + (cbRoaming.Checked ? "1" : "0") + "</re>";
            SendCmd();
        }
        #endregion
        #region Connection Window
        private void PbGetWu_Click(object sender, EventArgs e)
        {//kér       
            GetWu(States.SZERVKAPCSIDŐK_KÉRDEZÉSE);            
        }
        private void PbSetWu_Click(object sender, EventArgs e)
        {            
            // Sends the same eight-slot delete as PbDelWu, but under the state
            // SZERVKAPCSIDŐK_TÖRLÉSE_BEÁLL.
            DelWu(States.SZERVKAPCSIDŐK_TÖRLÉSE_BEÁLL);
        }
        /// <summary>
        /// Builds a &lt;wu&gt; command from up to eight time rows. A row counts only if its
        /// picker's CustomFormat is "HH:mm", which the Enter handlers set, so rows never entered
        /// are skipped. Periods are minutes from 15 to 1440, sent as seconds: 30 goes out as 1800.
        /// </summary>
        private void SetWu()
        {
            uint minPeriod;
            string s;
            uint minPeriodmin = 15;
            uint minPeriodmax = 1440;
            bool setParmError = false;
            bool dateTimesSet = false;
            StringBuilder sb = new StringBuilder();
            sb.Append("<wu>");
            if (dtpT1.CustomFormat == "HH:mm")
            {
                if (uint.TryParse(tbP1.Text, out minPeriod) && (minPeriod >= minPeriodmin) && (minPeriod <= minPeriodmax))
                {
                    s = dtpT1.Value.ToString("HH:mm");
                    sb.Append("<t>" + s + "</t><p>" + (minPeriod * 60).ToString() + "</p>");
                    dateTimesSet = true;
                }
                else { setParmError = true; }
            }
            // Once a row fails, setParmError skips every later row, so only the first bad row
            // decides the outcome.
            if (!setParmError && (dtpT2.CustomFormat == "HH:mm"))
            {
                if (uint.TryParse(tbP2.Text, out minPeriod) && (minPeriod >= minPeriodmin) && (minPeriod <= minPeriodmax))
                {
                    s = dtpT2.Value.ToString("HH:mm");
                    sb.Append("<t>" + s + "</t><p>" + (minPeriod * 60).ToString() + "</p>");
                    dateTimesSet = true;
                }
                else { setParmError = true; }
            }
            if (!setParmError && (dtpT3.CustomFormat == "HH:mm"))
            {
                if (uint.TryParse(tbP3.Text, out minPeriod) && (minPeriod >= minPeriodmin) && (minPeriod <= minPeriodmax))
                {
                    s = dtpT3.Value.ToString("HH:mm");
                    sb.Append("<t>" + s + "</t><p>" + (minPeriod * 60).ToString() + "</p>");
                    dateTimesSet = true;
                }
                else { setParmError = true; }
            }
            if (!setParmError && (dtpT4.CustomFormat == "HH:mm"))
            {
                if (uint.TryParse(tbP4.Text, out minPeriod) && (minPeriod >= minPeriodmin) && (minPeriod <= minPeriodmax))
                {
                    s = dtpT4.Value.ToString("HH:mm");
                    sb.Append("<t>" + s + "</t><p>" + (minPeriod * 60).ToString() + "</p>");
                    dateTimesSet = true;
                }
                else { setParmError = true; }
            }
            if (!setParmError && (dtpT5.CustomFormat == "HH:mm"))
            {
                if (uint.TryParse(tbP5.Text, out minPeriod) && (minPeriod >= minPeriodmin) && (minPeriod <= minPeriodmax))
                {
                    s = dtpT5.Value.ToString("HH:mm");
                    sb.Append("<t>" + s + "</t><p>" + (minPeriod * 60).ToString() + "</p>");
                    dateTimesSet = true;
                }
                else { setParmError = true; }
            }
            if (!setParmError && (dtpT6.CustomFormat == "HH:mm"))
            {
                if (uint.TryParse(tbP6.Text, out minPeriod) && (minPeriod >= minPeriodmin) && (minPeriod <= minPeriodmax))
                {
                    s = dtpT6.Value.ToString("HH:mm");
                    sb.Append("<t>" + s + "</t><p>" + (minPeriod * 60).ToString() + "</p>");
                    dateTimesSet = true;
                }
                else { setParmError = true; }
            }
            if (!setParmError && (dtpT7.CustomFormat == "HH:mm"))
            {
                if (uint.TryParse(tbP7.Text, out minPeriod) && (minPeriod >= minPeriodmin) && (minPeriod <= minPeriodmax))
                {
                    s = dtpT7.Value.ToString("HH:mm");
                    sb.Append("<t>" + s + "</t><p>" + (minPeriod * 60).ToString() + "</p>");
                    dateTimesSet = true;
                }
                else { setParmError = true; }
            }
            if (!setParmError && (dtpT8.CustomFormat == "HH:mm"))
            {
                if (uint.TryParse(tbP8.Text, out minPeriod) && (minPeriod >= minPeriodmin) && (minPeriod <= minPeriodmax))
                {
                    s = dtpT8.Value.ToString("HH:mm");
                    sb.Append("<t>" + s + "</t><p>" + (minPeriod * 60).ToString() + "</p>");
                    dateTimesSet = true;
                }
                else { setParmError = true; }
            }
            sb.Append("</wu>");
            // setWuCmd is stored on every path. After an error it holds the rows up to the bad
            // one.
            setWuCmd = sb.ToString();
            // There are three outcomes: a period error message, a "no rows" message when every row
            // was skipped, or a send of the command.
            if (!setParmError)
            {
                if (dateTimesSet)
                {
                    CurrentState = States.SZERVKAPCSIDŐK_BEÁLLÍTÁSA;
                    CurrentSendCmd = setWuCmd;
                    SendCmd();
                }
                
                else { MessageBox.Show("Nincs beállítva egyetlen sor sem!", gbWu.Text); }
            }
            else { MessageBox.Show("Csak 15-1440 közötti perc Időköz fogadható el", gbWu.Text); }
        }
        /// <summary>
        /// Deletes all eight slots in one send, as eight separate &lt;wu&gt; blocks numbered 1 to
        /// 8.
        /// </summary>
        private void DelWu(States st)
        {
            CurrentState = st;
            CurrentSendCmd = "<wu><del>1</del></wu><wu><del>2</del></wu><wu><del>3</del></wu><wu><del>4</del></wu>" +
                                        "<wu><del>5</del></wu><wu><del>6</del></wu><wu><del>7</del></wu><wu><del>8</del></wu>";            
            SendCmd();
        }

        private void LbDevices_DataSourceChanged(object sender, EventArgs e)
        {
            // A hand cursor over the list shows that devices can be clicked.
            if (lbDevices.DataSource == null) { lbDevices.Cursor = Cursors.Default; }
            else { lbDevices.Cursor = Cursors.Hand; }
        }
        #endregion
        #region Set limits
        private void PbDelCh0Limits_Click(object sender, EventArgs e)
        {
            DelChLimits(States.CH0_LIMITEK_TÖRLÉSE, "1");
        }
        /// <summary>
        /// ch is the device's channel number as text: "1", "2" or "3" for the form's channels 0, 1
        /// and 2. An empty &lt;del&gt; inside &lt;band&gt; marks the band for deletion.
        /// </summary>
        private void DelChLimits(States st,string ch)
        {
            CurrentState = st;
               CurrentSendCmd = "<SetConfig><A><ana><ch>" + ch + "</ch><band><del></del></band></ana></A></SetConfig>";
            SendCmd();
        }
        private void DelEvents(States st)
        {
            CurrentState = st;
            // Sends an empty DelEvent tag under the given state.
            CurrentSendCmd = "<DelEvent></DelEvent>";
            SendCmd();
        }

        private void PbDelCh1Limits_Click(object sender, EventArgs e)
        {
            DelChLimits(States.CH1_LIMITEK_TÖRLÉSE,"2");
        }

        private void PbDelCh2Limits_Click(object sender, EventArgs e)
        {
            DelChLimits(States.CH2_LIMITEK_TÖRLÉSE,"3");                    
        }
        #endregion
        #region TabHandling
        /// <summary>
        /// Starts false and turns true once the dialog reports Valid. From then on the log tab
        /// opens without the dialog for the rest of the session.
        /// </summary>
        private bool TabLogEnabled{get;set;}
        private bool TabConnEnabled{get;set;}
        private void TabControl_Selected(object sender, TabControlEventArgs e)
        {
            // Only reacts while the tab control is shown, and only when the log tab is chosen.
            if (tabControl.Visible)
            {
                if ((!TabLogEnabled) && (tabControl.SelectedTab == tabLog))
                {
                    Login_Dialog_Form1 ld = new Login_Dialog_Form1(1, "SzSzU");
                    ld.ShowDialog(this);
                    TabLogEnabled = ld.Valid;
                    if (TabLogEnabled)
                    {
                        // The diary box is shown only after a valid dialog result. A failed check
                        // leaves the tab selected with the box unchanged.
                        tbDiary.Visible = true;
                    }
                }
            }
        }
        #endregion
        private void PbDelWu_Click(object sender, EventArgs e)
        {
            // Deletes all eight slots under SZERVKAPCSIDŐK_TÖRLÉSE, the delete-only state.
            DelWu(States.SZERVKAPCSIDŐK_TÖRLÉSE);
        }
        #region EnterHandling
        private void DtpT1_Enter(object sender, EventArgs e)
        {
            // Entering a picker gives it the "HH:mm" format, and SetWu reads that format as the
            // sign that the row is in use. The format stays set, so the row stays included in
            // later SetWu calls.
            dtpT1.CustomFormat = "HH:mm";
        }
        private void  DtpT2_Enter(object sender, EventArgs e)
        {
            dtpT2.CustomFormat = "HH:mm";
        }
        private void DtpT3_Enter(object sender, EventArgs e)
        {
            dtpT3.CustomFormat = "HH:mm";
        }
        private void DtpT4_Enter(object sender, EventArgs e)
        {
            dtpT4.CustomFormat = "HH:mm";
        }
        private void DtpT5_Enter(object sender, EventArgs e)
        {
            dtpT5.CustomFormat = "HH:mm";
        }
        private void DtpT6_Enter(object sender, EventArgs e)
        {
            dtpT6.CustomFormat = "HH:mm";
        }
        private void DtpT7_Enter(object sender, EventArgs e)
        {
            dtpT7.CustomFormat = "HH:mm";
        }
        private void DtpT8_Enter(object sender, EventArgs e)
        {
            dtpT8.CustomFormat = "HH:mm";
        }
        #endregion EnterHandling

        private void PbSaveLog_Click(object sender, EventArgs e)
        {
            // Saves the whole diary text as a .txt file, with appName plus " napló.txt" as the
            // default name.
            SaveFileDialog saveFileDialogLog = new SaveFileDialog();
            saveFileDialogLog.Filter = "Text Documents (*.txt)|*.txt";
            saveFileDialogLog.FileName = appName + " napló.txt";

            if (saveFileDialogLog.ShowDialog() == DialogResult.OK)
            {
                // The same Hungarian code page as the data export.
                System.IO.File.WriteAllText(saveFileDialogLog.FileName, tbDiary.Text, Encoding.GetEncoding(1250));
            }
        }

        #region view interval


        #endregion view interval

        private void ButtShowGraph_Click(object sender, EventArgs e)
        {            
            // Draws the graph first, then moves the control to the data tab so its window ends up
            // on the form.
            ShowDataintervalGraph(1, 2,0,99,true);
            // ZedGraphControl makes its window in its constructor, before it has a parent, and Mono
            // keeps a hidden control's window off the form; setting the page again moves it onto it.
            zgcInterval.Parent = null;
            zgcInterval.Parent = tabData;
            // Puts the graph above the other controls of tabData before it is shown.
            zgcInterval.BringToFront();
            zgcInterval.Visible = true;            
        }
    }    
}
