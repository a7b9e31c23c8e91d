/*
 * Drives a command-and-answer dialogue with a device reached over Bluetooth through InTheHand.Net,
 * in a Windows Forms window whose tab pages depend on a user level that comes from the command
 * line or the login dialog. Each request goes through SendCmd, which keeps the command in
 * CurrentSendCmd and, in its two-argument form, sets the dialogue step in CurrentState first.
 * Incoming chunks are appended to sbReceived until the collected text holds '>' followed by a
 * carriage return, and then Parsing runs on the UI thread. Between chunks the single-shot tmrAnsw
 * measures a 10-second answer window, and ReceiveProblem resends the current command once per
 * state before it stops tmrPocket. Firmware images are held as MSPprogSegment entries, and each
 * entry builds one checksummed download command for a given address.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using InTheHand.Net;
using InTheHand.Net.Sockets;
using System.IO;
using System.Xml;
using System.Threading;
using System.Xml.Linq;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;
using System.Security.Cryptography;
using System.Management;

using ZedGraph;


namespace MPman
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Set to true by a 'logFile' command-line argument in the constructor, or by an admin
        /// login in Form_Shown.
        /// </summary>
        bool dumpLogFile = false;
        AssemblyName aName;

        /// <summary>
        /// programban mindenhol tizedestörtek "." karakterrel generálódnak, így minden
        /// tizedestört stringgé konvertáláskor a gépen beállított rendszer tizedesjellel
        /// kell helyettesíteni.
        /// </summary>
        string currentNumberDecimalSeparator;

        #region GSM
        /// <summary>
        /// max lekérdezési ütemidő adat lekérdezésekor: MPman config.xml-ből
        /// </summary>
        int maxGetDataIntervalMinute;
        #endregion

        /// <summary>
        /// The pane of zgcInterval. ZedGraphIni and ZgcInterval_ZoomEvent both change the axes
        /// through this one pane. The left Y axis is drawn in green and the right Y2 axis in blue.
        /// </summary>
        GraphPane paneDataInterval;

        /// <summary>
        /// Number of failed receives since CurrentState was last assigned. The CurrentState setter
        /// puts it back to 0, and ReceiveProblem counts it up and compares it with the limit below.
        /// </summary>
        int receiveProblemInCurrentState = 0;
        /// <summary>
        /// With a limit of 2, ReceiveProblem resends the command after the first failure in a state
        /// and stops tmrPocket at the second.
        /// </summary>
        const int maxReceiveProblemInCurrentState = 2;

        /// <summary>
        /// Steps of the dialogue with the device. The current value, kept through CurrentState,
        /// tells which request the next complete answer belongs to. Assigning it also clears the
        /// retry count, so each step gets its own resend.
        /// </summary>
        enum States
        {
            TERMÉKADAT_KÉRÉS,
            FELH_AZONOSÍTÓK_KÜLDÉSE,
            HIBÁS_BEJELENTKEZÉS,
            JÓ_BEJELENTKEZÉS,
            ID_LEKÉRDEZÉS,
            TMR1_LEKÉRDEZÉS,
            TMR2_LEKÉRDEZÉS,
            TMR3_LEKÉRDEZÉS,
            FAKTOR_LEKÉRDEZÉS,
            ÁTVITELI_IDŐ_LEKÉRDEZÉS,
            SZÁMJEGY_LEKÉRDEZÉS,
            DECIMÁLIS_OFFSET_LEKÉRDEZÉS,
            PRIMER_DECIMÁLIS_SZÁMJEGY_LEKÉRDEZÉS,
            BRLT_LEKÉRDEZÉS,
            SECUNDER_DECIMÁLIS_SZÁMJEGY_LEKÉRDEZÉS,
            AKKU_CSERE_ÉRTÉK_LEKÉRDEZÉS,
            RTC_LEKÉRDEZÉS,
            TIMEUP_LEKÉRDEZÉS,
            WU_LEKÉRDEZÉS,
            IP_LEKÉRDEZÉS,
            DIØ_LEKÉRDEZÉS,
            VER_LEKÉRDEZÉS,
            VERS_LEKÉRDEZÉS,
            TMR4_LEKÉRDEZÉS,
            TMR4_BEÁLLÍTÁS,
            TMR5_BEÁLLÍTÁS,
            TMR6_BEÁLLÍTÁS,
            TMR7_BEÁLLÍTÁS,
            TMR_TMR5_6_7_4_1_BEÁLLÍTÁS,
            TMR_TMR6_7_5_4_4_BEÁLLÍTÁS,
            TMR_TMR7_5_6_4_4_BEÁLLÍTÁS,
            FAKTOR_BEÁLLÍTÁS,
            ÁTVITELI_IDŐ_BEÁLLÍTÁS,
            IDŐ_POTLÁS_BEÁLLÍTÁS,
            IDŐ_POTLÁS_BEÁLLÍTÁS_2,
            AKKU_CSERE_ÉRTÉK_BEÁLLÍTÁS,
            SZÁMJEGY_BEÁLLÍTÁS,
            TORLES,
            IMP_EQ_BEÁLLÍTÁS,
            GYÁRI_SZÁM_BEÁLLÍTÁS,
            DEC_OFSET_BEÁLLÍTÁS,
            DECPRI_BEÁLLÍTÁS,
            PRI_PARAMS_BE,
            DECSEC_BEÁLLÍTÁS,
            OND_BEÁLLÍTÁS,
            SEC_PARAMS_BE,
            DIO_BEÁLLÍTÁS,
            WU_BEÁLLÍTÁS,
            IP_BEÁLLÍTÁS,
            IRQ_BEÁLLÍTÁS,
            GPS_BEÁLLÍTÁS,
            RTC_BEÁLLÍTÁS,
            DTPRINT_BEÁLLÍTÁS,
            DATAREQ_BEÁLLÍTÁS,
            SERVER,
            DST_LEKÉRDEZÉS,
            DST_SET,
            SETDST_BEÁLLÍTÁS,
            CMIN_LEKÉRDEZÉS,
            CMAX_LEKÉRDEZÉS,
            CSQ_LEKÉRDEZÉS,
            GSM_BEÁLLÍTÁS,
            GSM_LEKÉRDEZÉS,
            TMR1_BEÁLLÍTÁS,
            TMR2_BEÁLLÍTÁS,
            TMR3_BEÁLLÍTÁS,
            APN_BEÁLLÍTÁS,
            APN_LEKÉRDEZÉS,
            APN_LEKÉRDEZÉS2,
            APN_LEKÉRDEZÉS3,
            MAXERR_BEÁLLÍTÁS,
            MAXERR_LEKÉRDEZÉS,
            BYE,
            LOG_HIST,
            AUTOEXEC,
            OPCIÓ_BET_HIBA,
            BT,
            SZINK,
            M1_EID,
            M2_GET_EVENTS,
            M3_GET_CONFIG,
            M4_DST,
            M5_BRLT,
            M6_GET_GSM,
            M7_GET_WU,
            M8_APN,
            M9_SID,
            M10_RE,
            M11_CMIN,
            M12_CMAX,
            M13_MAXERR,
            M14_CSQ,
            ADATOK_KÉRDEZÉSE,
            ADATOK_KÉRDEZÉSE_ELŐTT_AZONOSÍTÓ,
            ADATTÁROLÁSI_IDŐKÖZ_BEÁLLÍTÁSA,
            APN_BEÁLLÍTÁSA,
            APN_KÉRDEZÉSE,
            AZONOSÍTÓ_BEÁLLÍTÁSA,
            AZONOSÍTÓ_KÉRDEZÉSE,
            CH0_LIMITEK_BEÁLLÍTÁSA,
            CH0_LIMITEK_KÉRDEZÉSE,
            CH0_LIMITEK_TÖRLÉSE,
            CH1_LIMITEK_BEÁLLÍTÁSA,
            CH1_LIMITEK_KÉRDEZÉSE,
            CH1_LIMITEK_TÖRLÉSE,
            CH2_LIMITEK_BEÁLLÍTÁSA,
            CH2_LIMITEK_KÉRDEZÉSE,
            CH2_LIMITEK_TÖRLÉSE,
            CMAX_BEÁLLÍTÁSA,
            CMAX_KÉRDEZÉSE,
            CMIN_BEÁLLÍTÁSA,
            CMIN_KÉRDEZÉSE,
            CONFIG_BEÍRÁS_PROGCSERE_UTÁN,
            CONFIG_KIOLVASÁS_PROGCSERE_ELŐTT,
            CONFIG_KÉRDEZÉSE_ELŐTT_AZONOSÍTÓ,
            CSATORNAKONFIG_BEÁLLÍTÁSA,
            DST_BEÁLLÍTÁSA,
            DST_KÉRDEZÉSE,
            EID_BEÁLLÍTÁSA,
            ELEMLEMERÜLÉS_KÉRDEZÉSE,
            ESEMÉNYEK_KÉRDEZÉSE,
            ESEMÉNYEK_TÖRLÉSE,
            GET_GSM,
            GSM_TILTÁSBEÁLLÍTÁS_BEÍRÁSA_PROGCSERE_UTÁN,
            GSM_TILTÁSBEÁLLÍTÁS_KIOLVASÁS_PROGCSERE_ELŐTT,
            KAPCSOLAT_FELDERÍTÉSE,
            KONFIG_KÉRDEZÉSE,
            LETÖLTÖTT_PROG_OLVASÁSA_1,
            LETÖLTÖTT_PROG_OLVASÁSA_2,
            MAXERR_BEÁLLÍTÁSA,
            MAXERR_KÉRDEZÉSE,
            MINTAVÉTELEZÉSI_IDŐKÖZ_BEÁLLÍTÁSA,
            NYOMÁSPARAMÉTEREK_BEÁLLÍTÁSA,
            PROGLETÖLTÉS,
            PROGLETÖLTÉS_MEGSZAKÍTÁSA,
            PROG_INDÍTÁSA,
            PROG_TÖRLÉSE,
            ROAMING_BEÁLLÍTÁSA,
            ROAMING_KÉRDEZÉSE,
            SET_GSM,
            SZERVERPARAMÉTEREK_BEÁLLÍTÁSA,
            SZERVERPARAMÉTEREK_KÉRDEZÉSE,
            SZERVKAPCSIDŐK_BEÁLLÍTÁSA,
            SZERVKAPCSIDŐK_KÉRDEZÉSE,
            SZERVKAPCSIDŐK_TÖRLÉSE,
            SZERVKAPCSIDŐK_TÖRLÉSE_BEÁLL,
            SÁVADATSZÁM_BEÁLLÍTÁSA,
            TIZEDESJEGYEK_KÉRDEZÉSE,
            TÉRERŐ_KÉRDEZÉSE,
            ÓRA_SZIKRONIZÁLÁSA,
            ÖSSZES_LIMIT_BEÁLLÍTÁSA,
            ÖSSZES_LIMIT_KÉRDEZÉSE
        }
        /// <summary>
        /// Backing field of CurrentState. Set the property rather than this field, so that the
        /// retry count is reset and the change is written to the diary.
        /// </summary>
        States cS;

        /// <summary>
        /// Delegate types for Control.Invoke calls that hand work from the receive and timer
        /// threads to the UI thread. ParsingByInvoke uses DelegateParsing.
        /// </summary>
        delegate void DelegateParsing();
        delegate void DelegateDiary(string msg);
        delegate void DelegateShowConnected(bool connected);

        /// <summary>
        /// Character groups that Discard_DisabledChar_InTextBoxText lets into a text box.
        /// </summary>
        enum TextTypes
        {
            alpha,
            alphanumeric,
            unsignedInteger,
            signedInteger,
            unsignedFloat,
            signedFloat
        }

        /// <summary>
        /// Carriage return that ends a device command.
        /// </summary>
        const string cr = "\r";

        bool gpsExistsInStartMsg = false;

        /// <summary>
        /// Answer timeout of 10 000 ms. Form1_Load makes it single-shot and attaches
        /// TmrAnswerTolerance_Tick. Because it is a System.Timers.Timer, Elapsed runs on a
        /// thread-pool thread and not on the UI thread.
        /// </summary>
        System.Timers.Timer tmrAnsw = new System.Timers.Timer(10000);

        int pollMaxNumAtWrite = 500;
        int pollMaxNumAtRead = 500;
        int pollPause_ms = 10;

        byte[] rBuff = new byte[512];
        /// <summary>
        /// Text of the answer being collected. Each received chunk is appended here, and the end
        /// mark is searched for in the whole text. A mark split across two chunks, '&gt;' at the
        /// end of one and CR at the start of the next, is therefore still found.
        /// </summary>
        StringBuilder sbReceived = new StringBuilder();
        int csTraceSum = -1;
        string dev = "";

        int currentSegment;

        string created;

        /// <summary>
        /// A timed-out receive goes through ReceiveProblem. That gives one resend in the current
        /// state and then a stop.
        /// </summary>
        void TmrNextReceivedPocketTolerance_Tick(object sender, EventArgs e)
        {
            ReceiveProblem();
        }

        bool dgvEventsFormatted = false;
        bool dgvDataFormatted = false;

        string DtpDataNullCustomFormat = " ";

        /// <summary>
        /// DataTable készül a record-okból történő mentéshez.
        /// </summary>
        DataTable dataTable;
        bool appendDiary = false;

        /// <summary>
        /// tmrPocket stop, start
        /// </summary>
        void SubscribeTmrPocketTick()
        {
            // Stop before Start restarts tmrPocket's interval from now, even if the timer was
            // already running. Start alone on an enabled Windows Forms timer leaves its countdown
            // where it is.
            Diary("SubscribeTmrPocketTick()");
            tmrPocket.Stop();
            tmrPocket.Start();
        }

        string strDtDiaryFile;
        bool dtDiaryFileExists;

        #region firmware

        /// <summary>
        /// One contiguous part of a firmware image: data holds its bytes from segmentStartAddr on,
        /// and SendBytesCmd slices it into commands of at most buffSize bytes. Being a struct,
        /// copying an element copies its int fields. The data and receivedBytes array references
        /// are shared between the copies.
        /// </summary>
        struct MSPprogSegment
        {
            public int idx;
            public int address;
            public int segmentLengthByte;
            public int fullLineNum;
            public byte[] receivedBytes;
            /// <summary>
            /// First address of the segment and the address after its last byte (exclusive).
            /// </summary>
            public int segmentStartAddr;
            public int segmentEndAddr;
            public byte[] data;

            /// <summary>
            /// Bytes sent in one download command; tbBufferSize shows and sets it.
            /// </summary>
            public static int buffSize = 256;

            /// <summary>
            /// Byte sum of data[offset .. offset+length): the low 16 bits as lowercase hex, the whole
            /// sum in csTrace.
            /// </summary>
            public string CheckSum(int offset, int length, out int csTrace)
            {
                csTrace = 0;
                // The sum is a plain int, so it stays exact for at least eight million bytes even
                // if every byte is 0xFF.
                for (int i = offset; i < offset + length; i++)
                    csTrace += data[i];
                // Worked example: bytes FF 01 10 add up to 0x110 (272) and return '110'. A sum of
                // 0x10002 returns '2', while csTrace keeps 65538. No zero padding is added to the
                // result.
                return (csTrace & 0xffff).ToString("x");
            }

            /// <summary>
            /// Builds the command that sends up to buffSize bytes from addr, not past the end of the
            /// segment. False when addr is not inside the segment.
            /// </summary>
            public bool SendBytesCmd(int addr, out string cmd, out int csTrace)
            {
                cmd = "";
                csTrace = 0;
                // Addresses before the segment, or at or after its exclusive end, return false
                // with cmd empty and csTrace 0.
                if (addr < segmentStartAddr || addr >= segmentEndAddr)
                    return false;

                // Example: start 0x4000, 600 data bytes, buffSize 256. addr 0x4000 sends bytes
                // 0..255, 0x4100 sends 256..511, and 0x4200 sends the last 88. Stepping addr by
                // buffSize therefore covers the segment, ending with one short command.
                int offset = addr - segmentStartAddr;
                int length = Math.Min(buffSize, data.Length - offset);
                string cs = CheckSum(offset, length, out csTrace);
                // Address and checksum go out as lowercase hex without padding. The payload comes
                // from BitConverter as uppercase pairs joined by '-', and Replace strips the
                // dashes, so bytes 0A 1B become '0A1B'.
                cmd = "<prg><a>" + addr.ToString("x") + "</a><c>" + cs + "</c><t>"
                    + BitConverter.ToString(data, offset, length).Replace("-", "") + "</t></prg>";
                return true;
            }
        }

        /// <summary>
        /// The firmware image split into segments, each building its own download commands.
        /// </summary>
        MSPprogSegment[] mspProgSegments;

        int currentProgDwlReadSegmentIdx;

        #endregion

        bool connOK;
        bool scanning = false;

        BluetoothDeviceInfo[] devices;

        BluetoothDeviceInfo deviceInfo;

        int sumDataBytes;

        bool flip = false;

        const string dataFileTypeIndicatorString = " adatok";

        /// <summary>
        /// Hungarian texts for device events, in a fixed order. Inserting or reordering entries
        /// changes which text a given position yields.
        /// </summary>
        string[] eventNames = {
            "Üzembe helyezés történt",
            "Fedélnyitás történt",
            "Elemcsere történt",
            "Kumulált számlálók nullázása történt",
            "Kábelszakadás történt",
            "Alacsony elemfeszültség",
            "Illetéktelen hozzáférés (mágnesezés)",
            "Illetéktelen hozzáférés (rossz jelszó)",
            "Helyszíni kiolvasás/hozzáférés jelzése",
            "Órabeállítás esemény történt",
            "Adattárolási időköz beállítás",
            "Impulzusbemenetek engedélyezése",
            "Digitális riasztás engedélyezés (0→1)",
            "Digitális riasztás engedélyezés (1→0)",
            "Impulzus egyenérték beállítás történt",
            "Számláló egész számjegyek száma beállítva",
            "Számlálóállás beállítása történt",
            "Riasztás törlés történt",
            "Maximális kommunikációmentes időtartamállítás",
            "Kommunikáció ismétlés időköz állítás történt",
            "Mérő gyári szám állítás történt",
            "APN beállítás történt",
            "Szerver paraméterek beállítása történt",
            "Roaming beállítás (engedélyezés/tiltás)",
            "Téli/nyári időszámítás beállítva",
            "Statisztikai számlálók nullázása történt",
            "Maximális térfogatáram átlépés történt (Qmax)",
            "Kommunikációs jelszint",
            "Időszinkronizálási hiba",
            "Kommunikációs hiba",
            "Kommunikációs eszköz belső hiba",
            "Firmware frissítés történt",
            "Firmware frissítési hiba"};

        DataSet dsEventsXML = new DataSet();
        XmlDocument xmlEvents = new XmlDocument();

        DataSet dsDataXML = new DataSet();

        string p1name = "Primer nyomás";
        string p2name = "Szekunder nyomás";
        string devVer = "";
        string prgVer = "";
        string framVer = "";

        /// <summary>
        /// InTheHand.Net client socket for the link to the device.
        /// </summary>
        BluetoothClient btClient;

        List<string> ListItems = new List<string>();

        bool useAfterProgDwl;
        string configSetting_ReadBeforeProgDwl;
        string setWuCmd;

        double nCoord;
        double eCoord;

        /// <summary>
        /// Folder of the executing assembly. ReadConfigXml loads 'MPman config.xml' by a bare
        /// relative name, which resolves against the process working directory and not this folder.
        /// </summary>
        string appDirectory = System.IO.Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location).FullName;
        string appName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
        string gsmSetting;
        string mspProg;

        /// <summary>
        /// Controls of the form. The constructor's first call, InitializeComponent, has to run
        /// before any handler here, such as Form1_Load or ShowTabPages, touches them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer tmrPocket;
        private System.Windows.Forms.TabPage tabParams;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.TextBox tbBatteryExhaust;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.CheckBox cbDstEnabled;
        private System.Windows.Forms.TabPage tabEvents;
        private System.Windows.Forms.ComboBox cbEventIdxFirst;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Button buttEventsToExcel;
        private System.Windows.Forms.DataGridView dgvEvents;
        private System.Windows.Forms.TabPage tabData;
        private System.Windows.Forms.DataGridView dgvData;
        private System.Windows.Forms.TabPage tabConn;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Timer tmrControlpageSwap;
        private System.Windows.Forms.Timer tmrConnExploring;
        private System.Windows.Forms.Timer tmrExit;
        private System.Windows.Forms.CheckBox cbDiscoverDevices;
        private System.Windows.Forms.ListBox lbDevices;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonXMLtry;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button buttSyncRtc;
        private System.Windows.Forms.DateTimePicker dtpEventDtFrom;
        private System.Windows.Forms.DateTimePicker dtpDataDtFrom;
        private System.Windows.Forms.DateTimePicker dtpDataDtTo;
        private System.Windows.Forms.TabPage tabDwlProg;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Button buttProgDwlClear;
        private System.Windows.Forms.TextBox tbBufferSize;
        private System.Windows.Forms.Button buttProgDwlContinue;
        private System.Windows.Forms.Button buttProgDwlPause;
        private System.Windows.Forms.Button buttBufferSizeOK;
        private System.Windows.Forms.Button buttProgUse;
        private System.Windows.Forms.Button buttProgDwlRead;
        private System.Windows.Forms.Button buttProgDwl;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox tbCreated;
        private System.Windows.Forms.Button buttSetConfigAfterProgDwl;
        private System.Windows.Forms.Button buttProgDwlAndUse;
        private System.Windows.Forms.TabPage tabLog;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label labelLogo;
        private System.Windows.Forms.Label labelDisconnected;
        private System.Windows.Forms.Label labelConnected;
        private System.Windows.Forms.TabPage tabComm;
        private System.Windows.Forms.PictureBox pbProgressSearchDevice;
        private System.Windows.Forms.PictureBox pbProgressPairing;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.PictureBox pbProgress;
        private System.Windows.Forms.PictureBox pbSetDst;
        private System.Windows.Forms.PictureBox pbGetDst;
        private System.Windows.Forms.PictureBox pbGetBrlt;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.PictureBox pbGetRtc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbRtcMP;
        private System.Windows.Forms.TextBox tbRtcPC;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.PictureBox pbSetSavePeriod;
        private System.Windows.Forms.TextBox tbSavePeriodMinute;
        private System.Windows.Forms.PictureBox pbGetSavePeriod;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.PictureBox pbGetData;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.PictureBox pbGetEvents;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox gbGSM;
        private System.Windows.Forms.PictureBox pbSetGSM;
        private System.Windows.Forms.PictureBox pbGetGSM;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox cbGSM;
        private System.Windows.Forms.TabPage tabFactoryParams;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.PictureBox pbSetSN;
        private System.Windows.Forms.TextBox tbEID;
        private System.Windows.Forms.PictureBox pbGetSN;
        private System.Windows.Forms.ComboBox cbCh1DecDigits;
        private System.Windows.Forms.ComboBox cbCh0DecDigits;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.PictureBox pbSetSaveData;
        private System.Windows.Forms.TextBox tbSaveData;
        private System.Windows.Forms.PictureBox pbGetSaveData;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.PictureBox pbSetDataPeriod;
        private System.Windows.Forms.TextBox tbDataPeriod;
        private System.Windows.Forms.PictureBox pbGetDataPeriod;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.PictureBox pbSetPressParams;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.PictureBox pbGetPressParams;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox tbCh1Offset;
        private System.Windows.Forms.TextBox tbCh1Range;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox tbCh0Offset;
        private System.Windows.Forms.TextBox tbCh0Range;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox cbCh1Unit;
        private System.Windows.Forms.ComboBox cbCh0Unit;
        private System.Windows.Forms.TabPage tabLimits;
        private System.Windows.Forms.PictureBox pbSetLimits;
        private System.Windows.Forms.GroupBox gbTempLimits;
        private System.Windows.Forms.PictureBox pbSetCh2Limits;
        private System.Windows.Forms.PictureBox pbGetCh2Limits;
        private System.Windows.Forms.TextBox tbCh2Noise;
        private System.Windows.Forms.TextBox tbCh2Limit4;
        private System.Windows.Forms.TextBox tbCh2Limit3;
        private System.Windows.Forms.CheckBox cbCh2LimitEnabled;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox tbCh2Limit1;
        private System.Windows.Forms.TextBox tbCh2Limit2;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.PictureBox pbGetLimits;
        private System.Windows.Forms.GroupBox gbCh1Limits;
        private System.Windows.Forms.PictureBox pbSetCh1Limits;
        private System.Windows.Forms.PictureBox pbGetCh1Limits;
        private System.Windows.Forms.TextBox tbCh1Noise;
        private System.Windows.Forms.TextBox tbCh1Limit4;
        private System.Windows.Forms.TextBox tbCh1Limit3;
        private System.Windows.Forms.CheckBox cbCh1LimitEnabled;
        private System.Windows.Forms.TextBox tbCh1Limit1;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox tbCh1Limit2;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.GroupBox gbCh0Limits;
        private System.Windows.Forms.PictureBox pbSetCh0Limits;
        private System.Windows.Forms.PictureBox pbGetCh0Limits;
        private System.Windows.Forms.TextBox tbCh0Noise;
        private System.Windows.Forms.TextBox tbCh0Limit4;
        private System.Windows.Forms.TextBox tbCh0Limit3;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.CheckBox cbCh0LimitEnabled;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbCh0Limit2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbCh0Limit1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox gbServer;
        private System.Windows.Forms.PictureBox pbSetServer;
        private System.Windows.Forms.TextBox tbPort;
        private System.Windows.Forms.TextBox tbIP;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.PictureBox pbGetServer;
        private System.Windows.Forms.GroupBox gbWu;
        private System.Windows.Forms.PictureBox pbSetWu;
        private System.Windows.Forms.TextBox tbP7;
        private System.Windows.Forms.TextBox tbP3;
        private System.Windows.Forms.TextBox tbP8;
        private System.Windows.Forms.TextBox tbP6;
        private System.Windows.Forms.TextBox tbP4;
        private System.Windows.Forms.TextBox tbP5;
        private System.Windows.Forms.TextBox tbP2;
        private System.Windows.Forms.TextBox tbP1;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.PictureBox pbGetWu;
        private System.Windows.Forms.GroupBox gbAPN;
        private System.Windows.Forms.PictureBox pbSetAPN;
        private System.Windows.Forms.TextBox tbAPNpw;
        private System.Windows.Forms.TextBox tbAPNuser;
        private System.Windows.Forms.TextBox tbAPN;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.PictureBox pbGetAPN;
        private System.Windows.Forms.GroupBox gbRoaming;
        private System.Windows.Forms.PictureBox pbSetRoaming;
        private System.Windows.Forms.PictureBox pbGetRoaming;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.CheckBox cbRoaming;
        private System.Windows.Forms.PictureBox pbDelCh2Limits;
        private System.Windows.Forms.PictureBox pbDelCh1Limits;
        private System.Windows.Forms.PictureBox pbDelCh0Limits;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.DateTimePicker dtpT1;
        private System.Windows.Forms.PictureBox pbDelWu;
        private System.Windows.Forms.DateTimePicker dtpT8;
        private System.Windows.Forms.DateTimePicker dtpT7;
        private System.Windows.Forms.DateTimePicker dtpT6;
        private System.Windows.Forms.DateTimePicker dtpT5;
        private System.Windows.Forms.DateTimePicker dtpT4;
        private System.Windows.Forms.DateTimePicker dtpT3;
        private System.Windows.Forms.DateTimePicker dtpT2;
        private System.Windows.Forms.PictureBox pbSaveLog;
        private System.Windows.Forms.TextBox tbDiary;
        private System.Windows.Forms.Button buttShowGraph;
        private System.Windows.Forms.Button buttShowDgv;
        private System.Windows.Forms.PictureBox pbSaveData;
        private System.Windows.Forms.GroupBox gbMaxErr;
        private System.Windows.Forms.PictureBox pbSetMaxErr;
        private System.Windows.Forms.TextBox tbMaxErr;
        private System.Windows.Forms.PictureBox pbGetMaxErr;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.GroupBox gbCsq;
        private System.Windows.Forms.TextBox tbCsq;
        private System.Windows.Forms.PictureBox pbGetCsq;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.GroupBox gbCmax;
        private System.Windows.Forms.PictureBox pbSetCmax;
        private System.Windows.Forms.TextBox tbCmax;
        private System.Windows.Forms.PictureBox pbGetCmax;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.GroupBox gbCmin;
        private System.Windows.Forms.PictureBox pbSetCmin;
        private System.Windows.Forms.TextBox tbCmin;
        private System.Windows.Forms.PictureBox pbGetCmin;
        private System.Windows.Forms.Label label33;
        private ZedGraph.ZedGraphControl zgcInterval;
        private System.Windows.Forms.Label labelKiloBytes;
        private System.Windows.Forms.Label labelDiscoverBt;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.CheckBox cbAsync;
        private System.Windows.Forms.PictureBox pbDelEvents;
        private System.Windows.Forms.GroupBox gbGPS;
        private System.Windows.Forms.TextBox tbGPS;
        private System.Windows.Forms.PictureBox pbGetBrowser;
        private System.Windows.Forms.Label label56;

        /// <summary>
        /// Reads up to two arguments. 'mpadmin' in first place sets admin level 0, and Form_Shown
        /// then skips the login dialog. 'logFile' in first or second place turns on dumpLogFile.
        /// Example: 'mpadmin logFile' sets both, while 'logFile mpadmin' sets only dumpLogFile,
        /// because the second argument is checked only for 'logFile'. Any further arguments are
        /// ignored.
        /// </summary>
        public Form1(string[] args)
        {
            InitializeComponent();

            if (args.Length > 0)
            {
                if (args[0] == "mpadmin")
                    userLevel = 0;
                else if (args[0] == "logFile")
                    dumpLogFile = true;
            }
            if (args.Length > 1)
            {
                if (args[1] == "logFile")
                    dumpLogFile = true;
            }
        }

        /// <summary>
        /// 0 admin
        /// </summary>
        byte userLevel = 1;

        /// <summary>
        /// Builder that already holds an opening '&lt;Data&gt;' tag when the form is created.
        /// </summary>
        StringBuilder sbData = new StringBuilder("<Data>");


        DateTime prevDtLast = DateTime.MinValue;

        #region timerek
        /// <summary>
        /// Single-shot 200 ms timer. Form1_Load sets AutoReset to false and attaches
        /// TmrDataClick_Tick, which runs on a thread-pool thread.
        /// </summary>
        System.Timers.Timer tmrDataClick = new System.Timers.Timer(200);

        #endregion

        /// <summary>
        /// Attaches both System.Timers timers as single-shot, then reads the config. The interval
        /// falls back to 360 minutes, and the success flag is not looked at. It then presets the
        /// event start to today and the data range to today 00:00 through tomorrow 00:00, sets the
        /// title and version label, and sets up the graph axes.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // For example, a culture that writes decimals with ',' stores ',' here, so a generated
            // '1.5' has to become '1,5' before it is parsed on that machine.
            currentNumberDecimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            tmrAnsw.Elapsed += new System.Timers.ElapsedEventHandler(TmrAnswerTolerance_Tick);
            tmrAnsw.AutoReset = false;

            tmrDataClick.Elapsed += new System.Timers.ElapsedEventHandler(TmrDataClick_Tick);
            tmrDataClick.AutoReset = false;

            ReadConfigXml(out maxGetDataIntervalMinute);

            dtpEventDtFrom.Value = DateTime.Today;
            dtpDataDtFrom.Value = DateTime.Today;
            dtpDataDtTo.Value = DateTime.Today.AddDays(1);

            tmrControlpageSwap.Start();
            FormBorderStyle = FormBorderStyle.FixedSingle;

            aName = Assembly.GetExecutingAssembly().GetName();
            this.Text = aName.Name;
            labelVersion.Text = "v." + aName.Version.Major.ToString();
            ZedGraphIni();
            // Turns off the check that throws when controls are touched from a thread other than
            // their own. The timer handlers above run on thread-pool threads.
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        /// <summary>
        /// Starts from 360 minutes, then takes maxGetDataIntervalMinute from each 'pars' element
        /// anywhere in the file, so the last one wins. Any of these lands in the catch and returns
        /// false: a missing file, malformed XML, a 'pars' without that child (casting a null
        /// element to int throws), or a non-integer value. In that case the out value keeps 360 or
        /// the value an earlier 'pars' gave.
        /// </summary>
        private bool ReadConfigXml(out int maxGetDataIntervalMinute)
        {
            bool rv = true;
            maxGetDataIntervalMinute = 360;

            try
            {
                XDocument xDoc = XDocument.Load("MPman config.xml");
                var parxDoc = from c in xDoc.Descendants("pars")
                                      select new
                                      {
                                          maxGetDataIntervalMinute = (int)c.Element("maxGetDataIntervalMinute"),
                                      };

                // The query is lazy: the int casts run here in the loop, which is why they are
                // still inside the try.
                foreach (var c in parxDoc)
                {
                    maxGetDataIntervalMinute = c.maxGetDataIntervalMinute;
                }
                rv = true;
            }
            catch (Exception)
            {
                rv = false;
            }
            return rv;
        }

        /// <summary>
        /// Sets up the interval graph. The X axis shows dates as 'MMdd HH:mm' with the text turned
        /// 90 degrees, and all titles are hidden. Both Y axes start at 0 with their scale labels
        /// inside the plot area: green on the left, blue on the right.
        /// </summary>
        private void ZedGraphIni()
        {
            paneDataInterval = zgcInterval.GraphPane;
            paneDataInterval.Title.IsVisible = false;
            paneDataInterval.XAxis.Title.IsVisible = false;
            paneDataInterval.YAxis.Title.IsVisible = false;
            paneDataInterval.Y2Axis.Title.IsVisible = false;
            paneDataInterval.XAxis.MajorGrid.IsVisible = true;
            paneDataInterval.XAxis.Type = AxisType.Date;
            paneDataInterval.XAxis.Scale.Format = "MMdd HH:mm";
            paneDataInterval.XAxis.Scale.FontSpec.Angle = 90f;
            paneDataInterval.XAxis.Scale.FontSpec.Size = 11f;

            paneDataInterval.YAxis.Scale.FontSpec.FontColor = Color.Green;
            paneDataInterval.YAxis.Title.FontSpec.FontColor = Color.Green;
            paneDataInterval.YAxis.MajorTic.IsOpposite = false;
            paneDataInterval.YAxis.MinorTic.IsOpposite = false;
            paneDataInterval.YAxis.MajorGrid.IsZeroLine = false;
            paneDataInterval.YAxis.Scale.Align = AlignP.Inside;
            paneDataInterval.YAxis.Scale.Min = 0;

            paneDataInterval.Y2Axis.IsVisible = true;
            paneDataInterval.Y2Axis.Scale.FontSpec.FontColor = Color.Blue;
            paneDataInterval.Y2Axis.Title.FontSpec.FontColor = Color.Blue;
            paneDataInterval.Y2Axis.MajorTic.IsOpposite = false;
            paneDataInterval.Y2Axis.MinorTic.IsOpposite = false;
            paneDataInterval.Y2Axis.MajorGrid.IsVisible = true;
            paneDataInterval.Y2Axis.Scale.Align = AlignP.Inside;
            paneDataInterval.Y2Axis.Scale.Min = 0;
            zgcInterval.ZoomEvent += new ZedGraphControl.ZoomEventHandler(ZgcInterval_ZoomEvent);
            // ZedGraph draws the drag-zoom frame through gdi32, which Mono lacks; the wheel still zooms.
            if (Type.GetType("Mono.Runtime") != null)
                zgcInterval.ZoomButtons = zgcInterval.ZoomButtons2 = MouseButtons.None;
        }

        /// <summary>
        /// After any zoom the X labels switch to 'MM.dd HHó'. Characters that are not date format
        /// specifiers, such as the ó, are printed literally. Zooming back out raises this event
        /// too, so the format stays this way.
        /// </summary>
        private void ZgcInterval_ZoomEvent(ZedGraphControl control, ZoomState oldState, ZoomState newState)
        {
            paneDataInterval.XAxis.Scale.Format = "MM.dd HHó";
        }

        /// <summary>
        /// An admin set from the command line goes straight to the disconnected view. Otherwise the
        /// login dialog decides userLevel, and an admin login also turns on dumpLogFile.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            if (userLevel == 0)
            {
                ShowDisconnectedDiscoverDevices();
                return;
            }

            Login_Dialog_Form1 login = new Login_Dialog_Form1(0, "admin");
            login.ShowDialog(this);
            userLevel = login.UserLevel;

            if (userLevel == 0)
                dumpLogFile = true;

            ShowDisconnectedDiscoverDevices();
        }

        private void ShowDisconnectedDiscoverDevices()
        {
            ShowConnectedByInvoke(false);
        }

        /// <summary>
        /// Rebuilds the tab set from nothing while the control is hidden, so pages appear in the
        /// order they are added. With onlyTabConn only the connection page is shown and the device
        /// list is emptied. Otherwise each level gets its own pages: level 0 gets factory params,
        /// data, events, params, limits, comm and firmware download; level 1 gets data, events,
        /// params, limits, comm and log; level 2 or higher gets only data and events.
        /// </summary>
        private void ShowTabPages(bool onlyTabConn)
        {
            tabControl.Visible = false;

            // A copy is walked: removing pages from the collection being walked skips every other one.
            foreach (TabPage page in tabControl.TabPages.Cast<TabPage>().ToList())
                tabControl.TabPages.Remove(page);

            if (onlyTabConn)
            {
                tabControl.TabPages.Add(tabConn);
                // The DataSource must be cleared first, because ListBox refuses Items.Clear while
                // a data source is bound.
                lbDevices.DataSource = null;
                lbDevices.Items.Clear();

                if (userLevel == 0)
                {
                    // Admin view: the form widens to 1133 px, and tbDiary moves from tabLog onto
                    // the form itself at x 788. The 330 px wide log therefore ends at x 1118.
                    this.Width = 1133;
                    tabLog.Controls.Remove(tbDiary);
                    this.Controls.Add(tbDiary);
                    tbDiary.Dock = System.Windows.Forms.DockStyle.None;
                    tbDiary.Width = 330;
                    tbDiary.Height = 570;
                    tbDiary.Location = new Point(788, 0);
                    tbDiary.Visible = true;
                }
            }
            else
            {
                if (userLevel == 0)
                    tabControl.TabPages.Add(tabFactoryParams);

                tabControl.TabPages.Add(tabData);
                tabControl.TabPages.Add(tabEvents);

                if (userLevel < 2)
                {
                    tabControl.TabPages.Add(tabParams);
                    tabControl.TabPages.Add(tabLimits);
                    tabControl.TabPages.Add(tabComm);
                }

                if (userLevel == 0)
                {
                    // Admin-only controls: the GSM group and the delete-events button.
                    gbGSM.Visible = true;
                    pbDelEvents.Visible = true;
                }
                if (userLevel == 1)
                {
                    tabControl.TabPages.Add(tabLog);
                }
                if (userLevel == 0)
                {
                    tabControl.TabPages.Add(tabDwlProg);
                }
            }
            tabControl.Visible = true;
        }

        /// <summary>
        /// Keeps the command for a later resend by ReceiveProblem. CurrentState is left alone, so
        /// the retry count of the current step carries on rather than resetting.
        /// </summary>
        private void SendCmd(string cmdToSend)
        {
            CurrentSendCmd = cmdToSend;
            SendCmd();
        }
        /// <summary>
        /// CurrentState is set before the command goes out. That resets the retry count and logs
        /// the new step first.
        /// </summary>
        private void SendCmd(string cmdToSend, States newState)
        {
            CurrentState = newState;
            CurrentSendCmd = cmdToSend;
            SendCmd();
        }

        /// <summary>
        /// Called when an answer does not arrive in time. With the limit of 2, the first call
        /// raises the count to 1 and sends the same CurrentSendCmd again. The second call raises it
        /// to 2 and stops tmrPocket, and no further resends happen until CurrentState is assigned
        /// again.
        /// </summary>
        private void ReceiveProblem()
        {
            receiveProblemInCurrentState++;
            if (receiveProblemInCurrentState < maxReceiveProblemInCurrentState)
                SendCmd();
            else
                tmrPocket.Stop();
        }

        /// <summary>
        /// Coarse phase values held in CurrentPhase.
        /// </summary>
        enum Phases
        {
            Idle,
            Setting,
            Storing,
            Reverting,
            WaitBt,
            further
        }
        Phases CurrentPhase { get; set; }

        /// <summary>
        /// Every assignment, even of the value already held, resets the retry counter and writes
        /// the new state to the diary.
        /// </summary>
        States CurrentState
        {
            get { return cS; }
            set
            {
                cS = value;
                receiveProblemInCurrentState = 0;
                Diary("CurrentState=" + cS.ToString());
            }
        }
        private string CurrentSendCmd { get; set; }

        /// <summary>
        /// Called for each received chunk. It stops the answer timer, appends the chunk, and
        /// searches the whole collected text for '&gt;' followed by CR. When found, tmrPocket stops
        /// and Parsing runs on the UI thread. Otherwise tmrAnsw starts again, so the 10 s window is
        /// measured from the latest chunk. Example: '&lt;a&gt;1&lt;/a' then '&gt;\r' makes the
        /// second call the last packet.
        /// </summary>
        private void Pocket_Recved_tmrAnswRestart_opcParsing(string receivedPocket, out bool lastPacket)
        {
            lastPacket = false;
            try
            {
                // CRs are shown as '\r' so each chunk stays on one diary line.
                Diary("Pocket_Recved tmrAnsw.Stop pocket[" + receivedPocket.Length.ToString() + "]='" + receivedPocket.Replace("\r", "\\r") + "'");
                tmrAnsw.Stop();
                sbReceived.Append(receivedPocket);
                if ((sbReceived.ToString().Contains(">\r")))
                {
                    lastPacket = true;
                    Diary("lastPacket=true");
                }

                if (lastPacket)
                {
                    tmrPocket.Stop();
                    // In the three login states the collected text is not written to the diary; an
                    // empty line is logged instead.
                    if ((CurrentState == States.FELH_AZONOSÍTÓK_KÜLDÉSE)
                        || (CurrentState == States.HIBÁS_BEJELENTKEZÉS)
                        || (CurrentState == States.JÓ_BEJELENTKEZÉS))
                    {
                        Diary("");
                    }
                    else
                    {
                        Diary("sbReceived=" + TruncateString(sbReceived.ToString()));
                    }
                    // Invoke waits until Parsing has finished on the UI thread, so this receive
                    // call does not return before the answer is handled.
                    ParsingByInvoke();
                }
                else
                {
                    Diary("  Pocket_Recved tmrAnsw.Start");
                    // Restarting here keeps the single-shot timeout from firing while chunks are
                    // still coming in.
                    tmrAnsw.Start();
                }
            }
            catch (Exception xx)
            {
                Diary("Pocket_Recved() :" + xx.ToString());
            }
        }

        /// <summary>
        /// Control.Invoke blocks the calling thread until Parsing returns on the UI thread. When
        /// already on the UI thread, Parsing runs directly.
        /// </summary>
        private void ParsingByInvoke()
        {
            this.Invoke(new DelegateParsing(Parsing));
        }
    }
}
