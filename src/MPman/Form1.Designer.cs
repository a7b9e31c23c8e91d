namespace MPman
{
    partial class Form1
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates, places and wires the controls declared in Form1.cs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrPocket = new System.Windows.Forms.Timer(this.components);
            this.tabParams = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.tbBatteryExhaust = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.cbDstEnabled = new System.Windows.Forms.CheckBox();
            this.tabEvents = new System.Windows.Forms.TabPage();
            this.cbEventIdxFirst = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.buttEventsToExcel = new System.Windows.Forms.Button();
            this.dgvEvents = new System.Windows.Forms.DataGridView();
            this.tabData = new System.Windows.Forms.TabPage();
            this.dgvData = new System.Windows.Forms.DataGridView();
            this.tabConn = new System.Windows.Forms.TabPage();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label45 = new System.Windows.Forms.Label();
            this.tmrControlpageSwap = new System.Windows.Forms.Timer(this.components);
            this.tmrConnExploring = new System.Windows.Forms.Timer(this.components);
            this.tmrExit = new System.Windows.Forms.Timer(this.components);
            this.cbDiscoverDevices = new System.Windows.Forms.CheckBox();
            this.lbDevices = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonXMLtry = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.buttSyncRtc = new System.Windows.Forms.Button();
            this.dtpEventDtFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpDataDtFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpDataDtTo = new System.Windows.Forms.DateTimePicker();
            this.tabDwlProg = new System.Windows.Forms.TabPage();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.label44 = new System.Windows.Forms.Label();
            this.buttProgDwlClear = new System.Windows.Forms.Button();
            this.tbBufferSize = new System.Windows.Forms.TextBox();
            this.buttProgDwlContinue = new System.Windows.Forms.Button();
            this.buttProgDwlPause = new System.Windows.Forms.Button();
            this.buttBufferSizeOK = new System.Windows.Forms.Button();
            this.buttProgUse = new System.Windows.Forms.Button();
            this.buttProgDwlRead = new System.Windows.Forms.Button();
            this.buttProgDwl = new System.Windows.Forms.Button();
            this.label29 = new System.Windows.Forms.Label();
            this.tbCreated = new System.Windows.Forms.TextBox();
            this.buttSetConfigAfterProgDwl = new System.Windows.Forms.Button();
            this.buttProgDwlAndUse = new System.Windows.Forms.Button();
            this.tabLog = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.labelLogo = new System.Windows.Forms.Label();
            this.labelDisconnected = new System.Windows.Forms.Label();
            this.labelConnected = new System.Windows.Forms.Label();
            this.tabComm = new System.Windows.Forms.TabPage();
            this.pbProgressSearchDevice = new System.Windows.Forms.PictureBox();
            this.pbProgressPairing = new System.Windows.Forms.PictureBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.pbProgress = new System.Windows.Forms.PictureBox();
            this.pbSetDst = new System.Windows.Forms.PictureBox();
            this.pbGetDst = new System.Windows.Forms.PictureBox();
            this.pbGetBrlt = new System.Windows.Forms.PictureBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.pbGetRtc = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbRtcMP = new System.Windows.Forms.TextBox();
            this.tbRtcPC = new System.Windows.Forms.TextBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.pbSetSavePeriod = new System.Windows.Forms.PictureBox();
            this.tbSavePeriodMinute = new System.Windows.Forms.TextBox();
            this.pbGetSavePeriod = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.pbGetData = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.pbGetEvents = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.gbGSM = new System.Windows.Forms.GroupBox();
            this.pbSetGSM = new System.Windows.Forms.PictureBox();
            this.pbGetGSM = new System.Windows.Forms.PictureBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cbGSM = new System.Windows.Forms.CheckBox();
            this.tabFactoryParams = new System.Windows.Forms.TabPage();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.pbSetSN = new System.Windows.Forms.PictureBox();
            this.tbEID = new System.Windows.Forms.TextBox();
            this.pbGetSN = new System.Windows.Forms.PictureBox();
            this.cbCh1DecDigits = new System.Windows.Forms.ComboBox();
            this.cbCh0DecDigits = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pbSetSaveData = new System.Windows.Forms.PictureBox();
            this.tbSaveData = new System.Windows.Forms.TextBox();
            this.pbGetSaveData = new System.Windows.Forms.PictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.pbSetDataPeriod = new System.Windows.Forms.PictureBox();
            this.tbDataPeriod = new System.Windows.Forms.TextBox();
            this.pbGetDataPeriod = new System.Windows.Forms.PictureBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.pbSetPressParams = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.pbGetPressParams = new System.Windows.Forms.PictureBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.label36 = new System.Windows.Forms.Label();
            this.tbCh1Offset = new System.Windows.Forms.TextBox();
            this.tbCh1Range = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tbCh0Offset = new System.Windows.Forms.TextBox();
            this.tbCh0Range = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.cbCh1Unit = new System.Windows.Forms.ComboBox();
            this.cbCh0Unit = new System.Windows.Forms.ComboBox();
            this.tabLimits = new System.Windows.Forms.TabPage();
            this.pbSetLimits = new System.Windows.Forms.PictureBox();
            this.gbTempLimits = new System.Windows.Forms.GroupBox();
            this.pbSetCh2Limits = new System.Windows.Forms.PictureBox();
            this.pbGetCh2Limits = new System.Windows.Forms.PictureBox();
            this.tbCh2Noise = new System.Windows.Forms.TextBox();
            this.tbCh2Limit4 = new System.Windows.Forms.TextBox();
            this.tbCh2Limit3 = new System.Windows.Forms.TextBox();
            this.cbCh2LimitEnabled = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.tbCh2Limit1 = new System.Windows.Forms.TextBox();
            this.tbCh2Limit2 = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.pbGetLimits = new System.Windows.Forms.PictureBox();
            this.gbCh1Limits = new System.Windows.Forms.GroupBox();
            this.pbSetCh1Limits = new System.Windows.Forms.PictureBox();
            this.pbGetCh1Limits = new System.Windows.Forms.PictureBox();
            this.tbCh1Noise = new System.Windows.Forms.TextBox();
            this.tbCh1Limit4 = new System.Windows.Forms.TextBox();
            this.tbCh1Limit3 = new System.Windows.Forms.TextBox();
            this.cbCh1LimitEnabled = new System.Windows.Forms.CheckBox();
            this.tbCh1Limit1 = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.tbCh1Limit2 = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.gbCh0Limits = new System.Windows.Forms.GroupBox();
            this.pbSetCh0Limits = new System.Windows.Forms.PictureBox();
            this.pbGetCh0Limits = new System.Windows.Forms.PictureBox();
            this.tbCh0Noise = new System.Windows.Forms.TextBox();
            this.tbCh0Limit4 = new System.Windows.Forms.TextBox();
            this.tbCh0Limit3 = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.cbCh0LimitEnabled = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbCh0Limit2 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbCh0Limit1 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.gbServer = new System.Windows.Forms.GroupBox();
            this.pbSetServer = new System.Windows.Forms.PictureBox();
            this.tbPort = new System.Windows.Forms.TextBox();
            this.tbIP = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.pbGetServer = new System.Windows.Forms.PictureBox();
            this.gbWu = new System.Windows.Forms.GroupBox();
            this.pbSetWu = new System.Windows.Forms.PictureBox();
            this.tbP7 = new System.Windows.Forms.TextBox();
            this.tbP3 = new System.Windows.Forms.TextBox();
            this.tbP8 = new System.Windows.Forms.TextBox();
            this.tbP6 = new System.Windows.Forms.TextBox();
            this.tbP4 = new System.Windows.Forms.TextBox();
            this.tbP5 = new System.Windows.Forms.TextBox();
            this.tbP2 = new System.Windows.Forms.TextBox();
            this.tbP1 = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.pbGetWu = new System.Windows.Forms.PictureBox();
            this.gbAPN = new System.Windows.Forms.GroupBox();
            this.pbSetAPN = new System.Windows.Forms.PictureBox();
            this.tbAPNpw = new System.Windows.Forms.TextBox();
            this.tbAPNuser = new System.Windows.Forms.TextBox();
            this.tbAPN = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.pbGetAPN = new System.Windows.Forms.PictureBox();
            this.gbRoaming = new System.Windows.Forms.GroupBox();
            this.pbSetRoaming = new System.Windows.Forms.PictureBox();
            this.pbGetRoaming = new System.Windows.Forms.PictureBox();
            this.label46 = new System.Windows.Forms.Label();
            this.cbRoaming = new System.Windows.Forms.CheckBox();
            this.pbDelCh2Limits = new System.Windows.Forms.PictureBox();
            this.pbDelCh1Limits = new System.Windows.Forms.PictureBox();
            this.pbDelCh0Limits = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.dtpT1 = new System.Windows.Forms.DateTimePicker();
            this.pbDelWu = new System.Windows.Forms.PictureBox();
            this.dtpT8 = new System.Windows.Forms.DateTimePicker();
            this.dtpT7 = new System.Windows.Forms.DateTimePicker();
            this.dtpT6 = new System.Windows.Forms.DateTimePicker();
            this.dtpT5 = new System.Windows.Forms.DateTimePicker();
            this.dtpT4 = new System.Windows.Forms.DateTimePicker();
            this.dtpT3 = new System.Windows.Forms.DateTimePicker();
            this.dtpT2 = new System.Windows.Forms.DateTimePicker();
            this.pbSaveLog = new System.Windows.Forms.PictureBox();
            this.tbDiary = new System.Windows.Forms.TextBox();
            this.buttShowGraph = new System.Windows.Forms.Button();
            this.buttShowDgv = new System.Windows.Forms.Button();
            this.pbSaveData = new System.Windows.Forms.PictureBox();
            this.gbMaxErr = new System.Windows.Forms.GroupBox();
            this.pbSetMaxErr = new System.Windows.Forms.PictureBox();
            this.tbMaxErr = new System.Windows.Forms.TextBox();
            this.pbGetMaxErr = new System.Windows.Forms.PictureBox();
            this.label53 = new System.Windows.Forms.Label();
            this.gbCsq = new System.Windows.Forms.GroupBox();
            this.tbCsq = new System.Windows.Forms.TextBox();
            this.pbGetCsq = new System.Windows.Forms.PictureBox();
            this.label52 = new System.Windows.Forms.Label();
            this.gbCmax = new System.Windows.Forms.GroupBox();
            this.pbSetCmax = new System.Windows.Forms.PictureBox();
            this.tbCmax = new System.Windows.Forms.TextBox();
            this.pbGetCmax = new System.Windows.Forms.PictureBox();
            this.label49 = new System.Windows.Forms.Label();
            this.gbCmin = new System.Windows.Forms.GroupBox();
            this.pbSetCmin = new System.Windows.Forms.PictureBox();
            this.tbCmin = new System.Windows.Forms.TextBox();
            this.pbGetCmin = new System.Windows.Forms.PictureBox();
            this.label33 = new System.Windows.Forms.Label();
            this.zgcInterval = new ZedGraph.ZedGraphControl();
            this.labelKiloBytes = new System.Windows.Forms.Label();
            this.labelDiscoverBt = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.cbAsync = new System.Windows.Forms.CheckBox();
            this.pbDelEvents = new System.Windows.Forms.PictureBox();
            this.gbGPS = new System.Windows.Forms.GroupBox();
            this.tbGPS = new System.Windows.Forms.TextBox();
            this.pbGetBrowser = new System.Windows.Forms.PictureBox();
            this.label56 = new System.Windows.Forms.Label();
            this.tabParams.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tabEvents.SuspendLayout();
            this.tabData.SuspendLayout();
            this.tabConn.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabDwlProg.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.tabLog.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabComm.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.gbGSM.SuspendLayout();
            this.tabFactoryParams.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.tabLimits.SuspendLayout();
            this.gbTempLimits.SuspendLayout();
            this.gbCh1Limits.SuspendLayout();
            this.gbCh0Limits.SuspendLayout();
            this.gbServer.SuspendLayout();
            this.gbWu.SuspendLayout();
            this.gbAPN.SuspendLayout();
            this.gbRoaming.SuspendLayout();
            this.gbMaxErr.SuspendLayout();
            this.gbCsq.SuspendLayout();
            this.gbCmax.SuspendLayout();
            this.gbCmin.SuspendLayout();
            this.gbGPS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.SuspendLayout();
            this.tabControl.Controls.Add(this.tabConn);
            this.tabControl.Controls.Add(this.tabData);
            this.tabControl.Controls.Add(this.tabEvents);
            this.tabControl.Controls.Add(this.tabParams);
            this.tabControl.Controls.Add(this.tabFactoryParams);
            this.tabControl.Controls.Add(this.tabLimits);
            this.tabControl.Controls.Add(this.tabComm);
            this.tabControl.Controls.Add(this.tabLog);
            this.tabControl.Controls.Add(this.tabDwlProg);
            // 
            // tabControl
            // 
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.Size = new System.Drawing.Size(788, 570);
            this.tabControl.TabIndex = 0;
            this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.TabControl_Selected);
            this.tabConn.Controls.Add(this.cbDiscoverDevices);
            this.tabConn.Controls.Add(this.labelDiscoverBt);
            this.tabConn.Controls.Add(this.pbProgressSearchDevice);
            this.tabConn.Controls.Add(this.label2);
            this.tabConn.Controls.Add(this.lbDevices);
            this.tabConn.Controls.Add(this.pbProgressPairing);
            this.tabConn.Controls.Add(this.cbAsync);
            this.tabConn.Controls.Add(this.label45);
            this.tabConn.Controls.Add(this.label54);
            this.tabConn.Controls.Add(this.label55);
            this.tabConn.Controls.Add(this.pictureBox1);
            // 
            // tabConn
            // 
            this.tabConn.Location = new System.Drawing.Point(4, 22);
            this.tabConn.Name = "tabConn";
            this.tabConn.Padding = new System.Windows.Forms.Padding(3);
            this.tabConn.Size = new System.Drawing.Size(780, 544);
            this.tabConn.Text = "Kapcsolat";
            this.tabConn.UseVisualStyleBackColor = true;
            // 
            // cbDiscoverDevices
            // 
            this.cbDiscoverDevices.Location = new System.Drawing.Point(20, 20);
            this.cbDiscoverDevices.Name = "cbDiscoverDevices";
            this.cbDiscoverDevices.Size = new System.Drawing.Size(250, 24);
            this.cbDiscoverDevices.TabIndex = 0;
            this.cbDiscoverDevices.Text = "Bluetooth eszközök keresése";
            this.cbDiscoverDevices.UseVisualStyleBackColor = true;
            this.cbDiscoverDevices.CheckedChanged += new System.EventHandler(this.CbDiscoverDevices_CheckedChanged);
            // 
            // labelDiscoverBt
            // 
            this.labelDiscoverBt.AutoSize = true;
            this.labelDiscoverBt.Location = new System.Drawing.Point(20, 48);
            this.labelDiscoverBt.Name = "labelDiscoverBt";
            this.labelDiscoverBt.Text = "A keresés néhány másodpercig tart.";
            // 
            // pbProgressSearchDevice
            // 
            this.pbProgressSearchDevice.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pbProgressSearchDevice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbProgressSearchDevice.Location = new System.Drawing.Point(276, 20);
            this.pbProgressSearchDevice.Name = "pbProgressSearchDevice";
            this.pbProgressSearchDevice.Size = new System.Drawing.Size(24, 24);
            this.pbProgressSearchDevice.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 80);
            this.label2.Name = "label2";
            this.label2.Text = "Mérők:";
            // 
            // lbDevices
            // 
            this.lbDevices.FormattingEnabled = true;
            this.lbDevices.Location = new System.Drawing.Point(20, 100);
            this.lbDevices.Name = "lbDevices";
            this.lbDevices.Size = new System.Drawing.Size(200, 300);
            this.lbDevices.TabIndex = 1;
            this.lbDevices.Click += new System.EventHandler(this.LbDevices_Click);
            this.lbDevices.DataSourceChanged += new System.EventHandler(this.LbDevices_DataSourceChanged);
            // 
            // pbProgressPairing
            // 
            this.pbProgressPairing.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pbProgressPairing.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbProgressPairing.Location = new System.Drawing.Point(226, 100);
            this.pbProgressPairing.Name = "pbProgressPairing";
            this.pbProgressPairing.Size = new System.Drawing.Size(24, 24);
            this.pbProgressPairing.Visible = false;
            // 
            // cbAsync
            // 
            this.cbAsync.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAsync.Checked = true;
            this.cbAsync.Location = new System.Drawing.Point(20, 414);
            this.cbAsync.Name = "cbAsync";
            this.cbAsync.Size = new System.Drawing.Size(250, 24);
            this.cbAsync.TabIndex = 2;
            this.cbAsync.Text = "Aszinkron kommunikáció";
            this.cbAsync.UseVisualStyleBackColor = true;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(300, 100);
            this.label45.Name = "label45";
            this.label45.Text = "1. Keresse meg a közelben lévő mérőket.";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(300, 125);
            this.label54.Name = "label54";
            this.label54.Text = "2. Kattintson a mérő gyári számára a kapcsolódáshoz.";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(300, 150);
            this.label55.Name = "label55";
            this.label55.Text = "3. A bontáshoz kattintson a lenti kapcsolat feliratra.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(620, 20);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(120, 60);
            this.tabData.Controls.Add(this.groupBox11);
            this.tabData.Controls.Add(this.buttShowGraph);
            this.tabData.Controls.Add(this.buttShowDgv);
            this.tabData.Controls.Add(this.pbSaveData);
            this.tabData.Controls.Add(this.zgcInterval);
            this.tabData.Controls.Add(this.dgvData);
            // 
            // tabData
            // 
            this.tabData.Location = new System.Drawing.Point(4, 22);
            this.tabData.Name = "tabData";
            this.tabData.Padding = new System.Windows.Forms.Padding(3);
            this.tabData.Size = new System.Drawing.Size(780, 544);
            this.tabData.Text = "Adatok";
            this.tabData.UseVisualStyleBackColor = true;
            this.groupBox11.Controls.Add(this.label6);
            this.groupBox11.Controls.Add(this.dtpDataDtFrom);
            this.groupBox11.Controls.Add(this.label7);
            this.groupBox11.Controls.Add(this.dtpDataDtTo);
            this.groupBox11.Controls.Add(this.pbGetData);
            // 
            // groupBox11
            // 
            this.groupBox11.Location = new System.Drawing.Point(8, 6);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(760, 60);
            this.groupBox11.Text = "Adatlekérdezés";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 26);
            this.label6.Name = "label6";
            this.label6.Text = "Kezdete";
            // 
            // dtpDataDtFrom
            // 
            this.dtpDataDtFrom.CustomFormat = "yyyy.MM.dd. HH:mm";
            this.dtpDataDtFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDataDtFrom.Location = new System.Drawing.Point(70, 22);
            this.dtpDataDtFrom.Name = "dtpDataDtFrom";
            this.dtpDataDtFrom.Size = new System.Drawing.Size(150, 20);
            this.dtpDataDtFrom.TabIndex = 0;
            this.dtpDataDtFrom.ValueChanged += new System.EventHandler(this.DtpDataDtFrom_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(240, 26);
            this.label7.Name = "label7";
            this.label7.Text = "Vége";
            // 
            // dtpDataDtTo
            // 
            this.dtpDataDtTo.CustomFormat = "yyyy.MM.dd. HH:mm";
            this.dtpDataDtTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDataDtTo.Location = new System.Drawing.Point(290, 22);
            this.dtpDataDtTo.Name = "dtpDataDtTo";
            this.dtpDataDtTo.Size = new System.Drawing.Size(150, 20);
            this.dtpDataDtTo.TabIndex = 1;
            this.dtpDataDtTo.ValueChanged += new System.EventHandler(this.DtpDataDtTo_ValueChanged);
            // 
            // pbGetData
            // 
            this.pbGetData.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetData.Location = new System.Drawing.Point(460, 20);
            this.pbGetData.Name = "pbGetData";
            this.pbGetData.Size = new System.Drawing.Size(24, 24);
            this.pbGetData.Click += new System.EventHandler(this.PbGetData_Click);
            // 
            // buttShowGraph
            // 
            this.buttShowGraph.Location = new System.Drawing.Point(8, 72);
            this.buttShowGraph.Name = "buttShowGraph";
            this.buttShowGraph.Size = new System.Drawing.Size(90, 24);
            this.buttShowGraph.TabIndex = 0;
            this.buttShowGraph.Text = "Grafikon";
            this.buttShowGraph.UseVisualStyleBackColor = true;
            this.buttShowGraph.Visible = false;
            this.buttShowGraph.Click += new System.EventHandler(this.ButtShowGraph_Click);
            // 
            // buttShowDgv
            // 
            this.buttShowDgv.Location = new System.Drawing.Point(104, 72);
            this.buttShowDgv.Name = "buttShowDgv";
            this.buttShowDgv.Size = new System.Drawing.Size(90, 24);
            this.buttShowDgv.TabIndex = 1;
            this.buttShowDgv.Text = "Táblázat";
            this.buttShowDgv.UseVisualStyleBackColor = true;
            this.buttShowDgv.Visible = false;
            this.buttShowDgv.Click += new System.EventHandler(this.ButtShowDgv_Click);
            // 
            // pbSaveData
            // 
            this.pbSaveData.BackColor = System.Drawing.Color.SkyBlue;
            this.pbSaveData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSaveData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSaveData.Location = new System.Drawing.Point(200, 72);
            this.pbSaveData.Name = "pbSaveData";
            this.pbSaveData.Size = new System.Drawing.Size(24, 24);
            this.pbSaveData.Visible = false;
            this.pbSaveData.Click += new System.EventHandler(this.PbSaveData_Click);
            // 
            // zgcInterval
            // 
            this.zgcInterval.Location = new System.Drawing.Point(8, 102);
            this.zgcInterval.Name = "zgcInterval";
            this.zgcInterval.Size = new System.Drawing.Size(760, 434);
            this.zgcInterval.TabIndex = 2;
            this.zgcInterval.Visible = false;
            // 
            // dgvData
            // 
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Location = new System.Drawing.Point(8, 102);
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            this.dgvData.Size = new System.Drawing.Size(760, 434);
            this.dgvData.TabIndex = 3;
            this.tabEvents.Controls.Add(this.groupBox13);
            this.tabEvents.Controls.Add(this.buttEventsToExcel);
            this.tabEvents.Controls.Add(this.pbDelEvents);
            this.tabEvents.Controls.Add(this.buttonXMLtry);
            this.tabEvents.Controls.Add(this.dgvEvents);
            // 
            // tabEvents
            // 
            this.tabEvents.Location = new System.Drawing.Point(4, 22);
            this.tabEvents.Name = "tabEvents";
            this.tabEvents.Padding = new System.Windows.Forms.Padding(3);
            this.tabEvents.Size = new System.Drawing.Size(780, 544);
            this.tabEvents.Text = "Események";
            this.tabEvents.UseVisualStyleBackColor = true;
            this.groupBox13.Controls.Add(this.label5);
            this.groupBox13.Controls.Add(this.pbGetEvents);
            this.groupBox13.Controls.Add(this.label35);
            this.groupBox13.Controls.Add(this.cbEventIdxFirst);
            this.groupBox13.Controls.Add(this.dtpEventDtFrom);
            // 
            // groupBox13
            // 
            this.groupBox13.Location = new System.Drawing.Point(8, 6);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(760, 60);
            this.groupBox13.Text = "Eseménynapló";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 26);
            this.label5.Name = "label5";
            this.label5.Text = "Lekérdezés";
            // 
            // pbGetEvents
            // 
            this.pbGetEvents.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetEvents.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetEvents.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetEvents.Location = new System.Drawing.Point(90, 20);
            this.pbGetEvents.Name = "pbGetEvents";
            this.pbGetEvents.Size = new System.Drawing.Size(24, 24);
            this.pbGetEvents.Click += new System.EventHandler(this.PbGetEvents_Click);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(140, 26);
            this.label35.Name = "label35";
            this.label35.Text = "Első esemény";
            // 
            // cbEventIdxFirst
            // 
            this.cbEventIdxFirst.FormattingEnabled = true;
            this.cbEventIdxFirst.Location = new System.Drawing.Point(230, 22);
            this.cbEventIdxFirst.Name = "cbEventIdxFirst";
            this.cbEventIdxFirst.Size = new System.Drawing.Size(80, 21);
            this.cbEventIdxFirst.TabIndex = 0;
            // 
            // dtpEventDtFrom
            // 
            this.dtpEventDtFrom.Location = new System.Drawing.Point(330, 22);
            this.dtpEventDtFrom.Name = "dtpEventDtFrom";
            this.dtpEventDtFrom.Size = new System.Drawing.Size(150, 20);
            this.dtpEventDtFrom.TabIndex = 1;
            // 
            // buttEventsToExcel
            // 
            this.buttEventsToExcel.Location = new System.Drawing.Point(8, 72);
            this.buttEventsToExcel.Name = "buttEventsToExcel";
            this.buttEventsToExcel.Size = new System.Drawing.Size(90, 24);
            this.buttEventsToExcel.TabIndex = 0;
            this.buttEventsToExcel.Text = "Mentés";
            this.buttEventsToExcel.UseVisualStyleBackColor = true;
            this.buttEventsToExcel.Click += new System.EventHandler(this.ButtEventsToExcel_Click);
            // 
            // pbDelEvents
            // 
            this.pbDelEvents.BackColor = System.Drawing.Color.IndianRed;
            this.pbDelEvents.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbDelEvents.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDelEvents.Location = new System.Drawing.Point(104, 72);
            this.pbDelEvents.Name = "pbDelEvents";
            this.pbDelEvents.Size = new System.Drawing.Size(24, 24);
            this.pbDelEvents.Visible = false;
            this.pbDelEvents.Click += new System.EventHandler(this.pbDelEvents_Click);
            // 
            // buttonXMLtry
            // 
            this.buttonXMLtry.Location = new System.Drawing.Point(678, 72);
            this.buttonXMLtry.Name = "buttonXMLtry";
            this.buttonXMLtry.Size = new System.Drawing.Size(90, 24);
            this.buttonXMLtry.TabIndex = 1;
            this.buttonXMLtry.Text = "Minta";
            this.buttonXMLtry.UseVisualStyleBackColor = true;
            this.buttonXMLtry.Click += new System.EventHandler(this.ButtonXMLtry_Click);
            // 
            // dgvEvents
            // 
            this.dgvEvents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEvents.Location = new System.Drawing.Point(8, 102);
            this.dgvEvents.Name = "dgvEvents";
            this.dgvEvents.ReadOnly = true;
            this.dgvEvents.Size = new System.Drawing.Size(760, 434);
            this.dgvEvents.TabIndex = 2;
            this.tabParams.Controls.Add(this.groupBox6);
            this.tabParams.Controls.Add(this.groupBox9);
            this.tabParams.Controls.Add(this.groupBox7);
            this.tabParams.Controls.Add(this.groupBox10);
            this.tabParams.Controls.Add(this.gbGPS);
            // 
            // tabParams
            // 
            this.tabParams.Location = new System.Drawing.Point(4, 22);
            this.tabParams.Name = "tabParams";
            this.tabParams.Padding = new System.Windows.Forms.Padding(3);
            this.tabParams.Size = new System.Drawing.Size(780, 544);
            this.tabParams.Text = "Paraméterek";
            this.tabParams.UseVisualStyleBackColor = true;
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.tbRtcMP);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.tbRtcPC);
            this.groupBox6.Controls.Add(this.pbGetRtc);
            this.groupBox6.Controls.Add(this.buttSyncRtc);
            // 
            // groupBox6
            // 
            this.groupBox6.Location = new System.Drawing.Point(8, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(370, 100);
            this.groupBox6.Text = "Óra";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 28);
            this.label1.Name = "label1";
            this.label1.Text = "Mérő";
            // 
            // tbRtcMP
            // 
            this.tbRtcMP.Location = new System.Drawing.Point(60, 25);
            this.tbRtcMP.Name = "tbRtcMP";
            this.tbRtcMP.ReadOnly = true;
            this.tbRtcMP.Size = new System.Drawing.Size(150, 20);
            this.tbRtcMP.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 62);
            this.label3.Name = "label3";
            this.label3.Text = "PC";
            // 
            // tbRtcPC
            // 
            this.tbRtcPC.Location = new System.Drawing.Point(60, 59);
            this.tbRtcPC.Name = "tbRtcPC";
            this.tbRtcPC.ReadOnly = true;
            this.tbRtcPC.Size = new System.Drawing.Size(150, 20);
            this.tbRtcPC.TabIndex = 1;
            // 
            // pbGetRtc
            // 
            this.pbGetRtc.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetRtc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetRtc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetRtc.Location = new System.Drawing.Point(220, 23);
            this.pbGetRtc.Name = "pbGetRtc";
            this.pbGetRtc.Size = new System.Drawing.Size(24, 24);
            this.pbGetRtc.Click += new System.EventHandler(this.PbGetRtc_Click);
            // 
            // buttSyncRtc
            // 
            this.buttSyncRtc.Location = new System.Drawing.Point(220, 57);
            this.buttSyncRtc.Name = "buttSyncRtc";
            this.buttSyncRtc.Size = new System.Drawing.Size(130, 24);
            this.buttSyncRtc.TabIndex = 2;
            this.buttSyncRtc.Text = "Szinkronizálás";
            this.buttSyncRtc.UseVisualStyleBackColor = true;
            this.buttSyncRtc.Click += new System.EventHandler(this.ButtSyncRtc_Click);
            this.groupBox9.Controls.Add(this.tbSavePeriodMinute);
            this.groupBox9.Controls.Add(this.label4);
            this.groupBox9.Controls.Add(this.pbGetSavePeriod);
            this.groupBox9.Controls.Add(this.pbSetSavePeriod);
            // 
            // groupBox9
            // 
            this.groupBox9.Location = new System.Drawing.Point(390, 6);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(370, 60);
            this.groupBox9.Text = "Adattárolási időköz";
            // 
            // tbSavePeriodMinute
            // 
            this.tbSavePeriodMinute.Location = new System.Drawing.Point(10, 25);
            this.tbSavePeriodMinute.Name = "tbSavePeriodMinute";
            this.tbSavePeriodMinute.Size = new System.Drawing.Size(80, 20);
            this.tbSavePeriodMinute.TabIndex = 0;
            this.tbSavePeriodMinute.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSavePeriodMinute_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(95, 28);
            this.label4.Name = "label4";
            this.label4.Text = "perc";
            // 
            // pbGetSavePeriod
            // 
            this.pbGetSavePeriod.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetSavePeriod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetSavePeriod.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetSavePeriod.Location = new System.Drawing.Point(220, 21);
            this.pbGetSavePeriod.Name = "pbGetSavePeriod";
            this.pbGetSavePeriod.Size = new System.Drawing.Size(24, 24);
            this.pbGetSavePeriod.Click += new System.EventHandler(this.PbGetSavePeriod_Click);
            // 
            // pbSetSavePeriod
            // 
            this.pbSetSavePeriod.BackColor = System.Drawing.Color.Orange;
            this.pbSetSavePeriod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSetSavePeriod.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSetSavePeriod.Location = new System.Drawing.Point(250, 21);
            this.pbSetSavePeriod.Name = "pbSetSavePeriod";
            this.pbSetSavePeriod.Size = new System.Drawing.Size(24, 24);
            this.pbSetSavePeriod.Click += new System.EventHandler(this.PbSetSavePeriod_Click);
            this.groupBox7.Controls.Add(this.cbDstEnabled);
            this.groupBox7.Controls.Add(this.pbGetDst);
            this.groupBox7.Controls.Add(this.pbSetDst);
            // 
            // groupBox7
            // 
            this.groupBox7.Location = new System.Drawing.Point(390, 72);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(370, 60);
            this.groupBox7.Text = "Nyári időszámítás";
            // 
            // cbDstEnabled
            // 
            this.cbDstEnabled.Location = new System.Drawing.Point(10, 24);
            this.cbDstEnabled.Name = "cbDstEnabled";
            this.cbDstEnabled.Size = new System.Drawing.Size(180, 24);
            this.cbDstEnabled.TabIndex = 0;
            this.cbDstEnabled.Text = "Engedélyezve";
            this.cbDstEnabled.UseVisualStyleBackColor = true;
            // 
            // pbGetDst
            // 
            this.pbGetDst.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetDst.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetDst.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetDst.Location = new System.Drawing.Point(220, 21);
            this.pbGetDst.Name = "pbGetDst";
            this.pbGetDst.Size = new System.Drawing.Size(24, 24);
            this.pbGetDst.Click += new System.EventHandler(this.PbGetDst_Click);
            // 
            // pbSetDst
            // 
            this.pbSetDst.BackColor = System.Drawing.Color.Orange;
            this.pbSetDst.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSetDst.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSetDst.Location = new System.Drawing.Point(250, 21);
            this.pbSetDst.Name = "pbSetDst";
            this.pbSetDst.Size = new System.Drawing.Size(24, 24);
            this.pbSetDst.Click += new System.EventHandler(this.PbSetDst_Click);
            this.groupBox10.Controls.Add(this.tbBatteryExhaust);
            this.groupBox10.Controls.Add(this.pbGetBrlt);
            // 
            // groupBox10
            // 
            this.groupBox10.Location = new System.Drawing.Point(8, 112);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(370, 60);
            this.groupBox10.Text = "Elem";
            // 
            // tbBatteryExhaust
            // 
            this.tbBatteryExhaust.Location = new System.Drawing.Point(10, 25);
            this.tbBatteryExhaust.Name = "tbBatteryExhaust";
            this.tbBatteryExhaust.ReadOnly = true;
            this.tbBatteryExhaust.Size = new System.Drawing.Size(80, 20);
            this.tbBatteryExhaust.TabIndex = 0;
            this.tbBatteryExhaust.TextChanged += new System.EventHandler(this.TbBatteryExhaust_TextChanged);
            // 
            // pbGetBrlt
            // 
            this.pbGetBrlt.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetBrlt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetBrlt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetBrlt.Location = new System.Drawing.Point(220, 21);
            this.pbGetBrlt.Name = "pbGetBrlt";
            this.pbGetBrlt.Size = new System.Drawing.Size(24, 24);
            this.pbGetBrlt.Click += new System.EventHandler(this.PbGetBrlt_Click);
            this.gbGPS.Controls.Add(this.tbGPS);
            this.gbGPS.Controls.Add(this.label56);
            this.gbGPS.Controls.Add(this.pbGetBrowser);
            // 
            // gbGPS
            // 
            this.gbGPS.Location = new System.Drawing.Point(8, 178);
            this.gbGPS.Name = "gbGPS";
            this.gbGPS.Size = new System.Drawing.Size(752, 60);
            this.gbGPS.Text = "GPS";
            this.gbGPS.Visible = false;
            // 
            // tbGPS
            // 
            this.tbGPS.Location = new System.Drawing.Point(10, 25);
            this.tbGPS.Name = "tbGPS";
            this.tbGPS.ReadOnly = true;
            this.tbGPS.Size = new System.Drawing.Size(300, 20);
            this.tbGPS.TabIndex = 0;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(330, 28);
            this.label56.Name = "label56";
            this.label56.Text = "Térkép";
            // 
            // pbGetBrowser
            // 
            this.pbGetBrowser.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetBrowser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetBrowser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetBrowser.Location = new System.Drawing.Point(390, 21);
            this.pbGetBrowser.Name = "pbGetBrowser";
            this.pbGetBrowser.Size = new System.Drawing.Size(24, 24);
            this.pbGetBrowser.Click += new System.EventHandler(this.pbGetBrowser_Click);
            this.tabFactoryParams.Controls.Add(this.groupBox16);
            this.tabFactoryParams.Controls.Add(this.groupBox14);
            this.tabFactoryParams.Controls.Add(this.groupBox3);
            this.tabFactoryParams.Controls.Add(this.groupBox15);
            // 
            // tabFactoryParams
            // 
            this.tabFactoryParams.Location = new System.Drawing.Point(4, 22);
            this.tabFactoryParams.Name = "tabFactoryParams";
            this.tabFactoryParams.Padding = new System.Windows.Forms.Padding(3);
            this.tabFactoryParams.Size = new System.Drawing.Size(780, 544);
            this.tabFactoryParams.Text = "Gyári paraméterek";
            this.tabFactoryParams.UseVisualStyleBackColor = true;
            this.groupBox16.Controls.Add(this.tbEID);
            this.groupBox16.Controls.Add(this.pbGetSN);
            this.groupBox16.Controls.Add(this.pbSetSN);
            // 
            // groupBox16
            // 
            this.groupBox16.Location = new System.Drawing.Point(8, 6);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(250, 60);
            this.groupBox16.Text = "Gyári szám";
            // 
            // tbEID
            // 
            this.tbEID.Location = new System.Drawing.Point(10, 25);
            this.tbEID.Name = "tbEID";
            this.tbEID.Size = new System.Drawing.Size(120, 20);
            this.tbEID.TabIndex = 0;
            this.tbEID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbEID_KeyPress);
            // 
            // pbGetSN
            // 
            this.pbGetSN.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetSN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetSN.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetSN.Location = new System.Drawing.Point(150, 21);
            this.pbGetSN.Name = "pbGetSN";
            this.pbGetSN.Size = new System.Drawing.Size(24, 24);
            this.pbGetSN.Click += new System.EventHandler(this.PbGetSN_Click);
            // 
            // pbSetSN
            // 
            this.pbSetSN.BackColor = System.Drawing.Color.Orange;
            this.pbSetSN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSetSN.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSetSN.Location = new System.Drawing.Point(180, 21);
            this.pbSetSN.Name = "pbSetSN";
            this.pbSetSN.Size = new System.Drawing.Size(24, 24);
            this.pbSetSN.Click += new System.EventHandler(this.PbSetSN_Click);
            this.groupBox14.Controls.Add(this.tbDataPeriod);
            this.groupBox14.Controls.Add(this.label8);
            this.groupBox14.Controls.Add(this.pbGetDataPeriod);
            this.groupBox14.Controls.Add(this.pbSetDataPeriod);
            // 
            // groupBox14
            // 
            this.groupBox14.Location = new System.Drawing.Point(266, 6);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(250, 60);
            this.groupBox14.Text = "Mintavételezési időköz";
            // 
            // tbDataPeriod
            // 
            this.tbDataPeriod.Location = new System.Drawing.Point(10, 25);
            this.tbDataPeriod.Name = "tbDataPeriod";
            this.tbDataPeriod.Size = new System.Drawing.Size(80, 20);
            this.tbDataPeriod.TabIndex = 0;
            this.tbDataPeriod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDataPeriod_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(95, 28);
            this.label8.Name = "label8";
            this.label8.Text = "mp";
            // 
            // pbGetDataPeriod
            // 
            this.pbGetDataPeriod.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetDataPeriod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetDataPeriod.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetDataPeriod.Location = new System.Drawing.Point(150, 21);
            this.pbGetDataPeriod.Name = "pbGetDataPeriod";
            this.pbGetDataPeriod.Size = new System.Drawing.Size(24, 24);
            this.pbGetDataPeriod.Click += new System.EventHandler(this.PbGetDataPeriod_Click);
            // 
            // pbSetDataPeriod
            // 
            this.pbSetDataPeriod.BackColor = System.Drawing.Color.Orange;
            this.pbSetDataPeriod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSetDataPeriod.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSetDataPeriod.Location = new System.Drawing.Point(180, 21);
            this.pbSetDataPeriod.Name = "pbSetDataPeriod";
            this.pbSetDataPeriod.Size = new System.Drawing.Size(24, 24);
            this.pbSetDataPeriod.Click += new System.EventHandler(this.PbSetDataPeriod_Click);
            this.groupBox3.Controls.Add(this.tbSaveData);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.pbGetSaveData);
            this.groupBox3.Controls.Add(this.pbSetSaveData);
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(524, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(244, 60);
            this.groupBox3.Text = "Sávadatszám";
            // 
            // tbSaveData
            // 
            this.tbSaveData.Location = new System.Drawing.Point(10, 25);
            this.tbSaveData.Name = "tbSaveData";
            this.tbSaveData.Size = new System.Drawing.Size(80, 20);
            this.tbSaveData.TabIndex = 0;
            this.tbSaveData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSaveData_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(95, 28);
            this.label9.Name = "label9";
            this.label9.Text = "db";
            // 
            // pbGetSaveData
            // 
            this.pbGetSaveData.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetSaveData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetSaveData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetSaveData.Location = new System.Drawing.Point(150, 21);
            this.pbGetSaveData.Name = "pbGetSaveData";
            this.pbGetSaveData.Size = new System.Drawing.Size(24, 24);
            this.pbGetSaveData.Click += new System.EventHandler(this.PbGetSaveData_Click);
            // 
            // pbSetSaveData
            // 
            this.pbSetSaveData.BackColor = System.Drawing.Color.Orange;
            this.pbSetSaveData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSetSaveData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSetSaveData.Location = new System.Drawing.Point(180, 21);
            this.pbSetSaveData.Name = "pbSetSaveData";
            this.pbSetSaveData.Size = new System.Drawing.Size(24, 24);
            this.pbSetSaveData.Click += new System.EventHandler(this.PbSetSaveData_Click);
            this.groupBox15.Controls.Add(this.label10);
            this.groupBox15.Controls.Add(this.textBox1);
            this.groupBox15.Controls.Add(this.pbGetPressParams);
            this.groupBox15.Controls.Add(this.pbSetPressParams);
            this.groupBox15.Controls.Add(this.groupBox18);
            this.groupBox15.Controls.Add(this.groupBox19);
            // 
            // groupBox15
            // 
            this.groupBox15.Location = new System.Drawing.Point(8, 72);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(760, 200);
            this.groupBox15.Text = "Nyomásmérők";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 26);
            this.label10.Name = "label10";
            this.label10.Text = "Megjegyzés";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(100, 23);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(200, 20);
            this.textBox1.TabIndex = 0;
            // 
            // pbGetPressParams
            // 
            this.pbGetPressParams.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetPressParams.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetPressParams.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetPressParams.Location = new System.Drawing.Point(320, 19);
            this.pbGetPressParams.Name = "pbGetPressParams";
            this.pbGetPressParams.Size = new System.Drawing.Size(24, 24);
            this.pbGetPressParams.Click += new System.EventHandler(this.PbGetPressParams_Click);
            // 
            // pbSetPressParams
            // 
            this.pbSetPressParams.BackColor = System.Drawing.Color.Orange;
            this.pbSetPressParams.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSetPressParams.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSetPressParams.Location = new System.Drawing.Point(350, 19);
            this.pbSetPressParams.Name = "pbSetPressParams";
            this.pbSetPressParams.Size = new System.Drawing.Size(24, 24);
            this.pbSetPressParams.Click += new System.EventHandler(this.PbSetPressParams_Click);
            this.groupBox18.Controls.Add(this.label30);
            this.groupBox18.Controls.Add(this.tbCh0Range);
            this.groupBox18.Controls.Add(this.label17);
            this.groupBox18.Controls.Add(this.tbCh0Offset);
            this.groupBox18.Controls.Add(this.label23);
            this.groupBox18.Controls.Add(this.cbCh0Unit);
            this.groupBox18.Controls.Add(this.label31);
            this.groupBox18.Controls.Add(this.cbCh0DecDigits);
            // 
            // groupBox18
            // 
            this.groupBox18.Location = new System.Drawing.Point(10, 52);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(360, 140);
            this.groupBox18.Text = "Primer nyomás";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(10, 26);
            this.label30.Name = "label30";
            this.label30.Text = "Tartomány";
            // 
            // tbCh0Range
            // 
            this.tbCh0Range.Location = new System.Drawing.Point(110, 23);
            this.tbCh0Range.Name = "tbCh0Range";
            this.tbCh0Range.Size = new System.Drawing.Size(80, 20);
            this.tbCh0Range.TabIndex = 0;
            this.tbCh0Range.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCh0Range_KeyPress);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(10, 54);
            this.label17.Name = "label17";
            this.label17.Text = "Eltolás";
            // 
            // tbCh0Offset
            // 
            this.tbCh0Offset.Location = new System.Drawing.Point(110, 51);
            this.tbCh0Offset.Name = "tbCh0Offset";
            this.tbCh0Offset.Size = new System.Drawing.Size(80, 20);
            this.tbCh0Offset.TabIndex = 1;
            this.tbCh0Offset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCh0Offset_KeyPress);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(10, 82);
            this.label23.Name = "label23";
            this.label23.Text = "Mértékegység";
            // 
            // cbCh0Unit
            // 
            this.cbCh0Unit.FormattingEnabled = true;
            this.cbCh0Unit.Items.AddRange(new object[] { "bar", "mbar", "kPa", "MPa"});
            this.cbCh0Unit.Location = new System.Drawing.Point(110, 79);
            this.cbCh0Unit.Name = "cbCh0Unit";
            this.cbCh0Unit.Size = new System.Drawing.Size(80, 20);
            this.cbCh0Unit.TabIndex = 2;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(10, 110);
            this.label31.Name = "label31";
            this.label31.Text = "Tizedesjegy";
            // 
            // cbCh0DecDigits
            // 
            this.cbCh0DecDigits.FormattingEnabled = true;
            this.cbCh0DecDigits.Items.AddRange(new object[] { "0", "1", "2", "3"});
            this.cbCh0DecDigits.Location = new System.Drawing.Point(110, 107);
            this.cbCh0DecDigits.Name = "cbCh0DecDigits";
            this.cbCh0DecDigits.Size = new System.Drawing.Size(80, 20);
            this.cbCh0DecDigits.TabIndex = 3;
            this.groupBox19.Controls.Add(this.label36);
            this.groupBox19.Controls.Add(this.tbCh1Range);
            this.groupBox19.Controls.Add(this.label37);
            this.groupBox19.Controls.Add(this.tbCh1Offset);
            this.groupBox19.Controls.Add(this.label38);
            this.groupBox19.Controls.Add(this.cbCh1Unit);
            this.groupBox19.Controls.Add(this.label32);
            this.groupBox19.Controls.Add(this.cbCh1DecDigits);
            // 
            // groupBox19
            // 
            this.groupBox19.Location = new System.Drawing.Point(390, 52);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(360, 140);
            this.groupBox19.Text = "Szekunder nyomás";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(10, 26);
            this.label36.Name = "label36";
            this.label36.Text = "Tartomány";
            // 
            // tbCh1Range
            // 
            this.tbCh1Range.Location = new System.Drawing.Point(110, 23);
            this.tbCh1Range.Name = "tbCh1Range";
            this.tbCh1Range.Size = new System.Drawing.Size(80, 20);
            this.tbCh1Range.TabIndex = 0;
            this.tbCh1Range.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCh1Range_KeyPress);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(10, 54);
            this.label37.Name = "label37";
            this.label37.Text = "Eltolás";
            // 
            // tbCh1Offset
            // 
            this.tbCh1Offset.Location = new System.Drawing.Point(110, 51);
            this.tbCh1Offset.Name = "tbCh1Offset";
            this.tbCh1Offset.Size = new System.Drawing.Size(80, 20);
            this.tbCh1Offset.TabIndex = 1;
            this.tbCh1Offset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCh1Offset_KeyPress);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(10, 82);
            this.label38.Name = "label38";
            this.label38.Text = "Mértékegység";
            // 
            // cbCh1Unit
            // 
            this.cbCh1Unit.FormattingEnabled = true;
            this.cbCh1Unit.Items.AddRange(new object[] { "bar", "mbar", "kPa", "MPa"});
            this.cbCh1Unit.Location = new System.Drawing.Point(110, 79);
            this.cbCh1Unit.Name = "cbCh1Unit";
            this.cbCh1Unit.Size = new System.Drawing.Size(80, 20);
            this.cbCh1Unit.TabIndex = 2;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(10, 110);
            this.label32.Name = "label32";
            this.label32.Text = "Tizedesjegy";
            // 
            // cbCh1DecDigits
            // 
            this.cbCh1DecDigits.FormattingEnabled = true;
            this.cbCh1DecDigits.Items.AddRange(new object[] { "0", "1", "2", "3"});
            this.cbCh1DecDigits.Location = new System.Drawing.Point(110, 107);
            this.cbCh1DecDigits.Name = "cbCh1DecDigits";
            this.cbCh1DecDigits.Size = new System.Drawing.Size(80, 20);
            this.cbCh1DecDigits.TabIndex = 3;
            this.tabLimits.Controls.Add(this.pbGetLimits);
            this.tabLimits.Controls.Add(this.pbSetLimits);
            this.tabLimits.Controls.Add(this.gbCh0Limits);
            this.tabLimits.Controls.Add(this.gbCh1Limits);
            this.tabLimits.Controls.Add(this.gbTempLimits);
            // 
            // tabLimits
            // 
            this.tabLimits.Location = new System.Drawing.Point(4, 22);
            this.tabLimits.Name = "tabLimits";
            this.tabLimits.Padding = new System.Windows.Forms.Padding(3);
            this.tabLimits.Size = new System.Drawing.Size(780, 544);
            this.tabLimits.Text = "Határértékek";
            this.tabLimits.UseVisualStyleBackColor = true;
            // 
            // pbGetLimits
            // 
            this.pbGetLimits.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetLimits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetLimits.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetLimits.Location = new System.Drawing.Point(8, 8);
            this.pbGetLimits.Name = "pbGetLimits";
            this.pbGetLimits.Size = new System.Drawing.Size(24, 24);
            this.pbGetLimits.Click += new System.EventHandler(this.PbGetLimits_Click);
            // 
            // pbSetLimits
            // 
            this.pbSetLimits.BackColor = System.Drawing.Color.Orange;
            this.pbSetLimits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSetLimits.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSetLimits.Location = new System.Drawing.Point(38, 8);
            this.pbSetLimits.Name = "pbSetLimits";
            this.pbSetLimits.Size = new System.Drawing.Size(24, 24);
            this.pbSetLimits.Click += new System.EventHandler(this.PbSetLimits_Click);
            this.gbCh0Limits.Controls.Add(this.cbCh0LimitEnabled);
            this.gbCh0Limits.Controls.Add(this.label12);
            this.gbCh0Limits.Controls.Add(this.tbCh0Limit1);
            this.gbCh0Limits.Controls.Add(this.label13);
            this.gbCh0Limits.Controls.Add(this.tbCh0Limit2);
            this.gbCh0Limits.Controls.Add(this.label14);
            this.gbCh0Limits.Controls.Add(this.tbCh0Limit3);
            this.gbCh0Limits.Controls.Add(this.label15);
            this.gbCh0Limits.Controls.Add(this.tbCh0Limit4);
            this.gbCh0Limits.Controls.Add(this.label16);
            this.gbCh0Limits.Controls.Add(this.tbCh0Noise);
            this.gbCh0Limits.Controls.Add(this.label34);
            this.gbCh0Limits.Controls.Add(this.pbGetCh0Limits);
            this.gbCh0Limits.Controls.Add(this.pbSetCh0Limits);
            this.gbCh0Limits.Controls.Add(this.pbDelCh0Limits);
            // 
            // gbCh0Limits
            // 
            this.gbCh0Limits.Location = new System.Drawing.Point(8, 40);
            this.gbCh0Limits.Name = "gbCh0Limits";
            this.gbCh0Limits.Size = new System.Drawing.Size(244, 250);
            this.gbCh0Limits.Text = "Primer nyomás";
            // 
            // cbCh0LimitEnabled
            // 
            this.cbCh0LimitEnabled.Location = new System.Drawing.Point(10, 20);
            this.cbCh0LimitEnabled.Name = "cbCh0LimitEnabled";
            this.cbCh0LimitEnabled.Size = new System.Drawing.Size(150, 24);
            this.cbCh0LimitEnabled.TabIndex = 0;
            this.cbCh0LimitEnabled.Text = "Riasztás";
            this.cbCh0LimitEnabled.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 53);
            this.label12.Name = "label12";
            this.label12.Text = "1. határérték";
            // 
            // tbCh0Limit1
            // 
            this.tbCh0Limit1.Location = new System.Drawing.Point(120, 50);
            this.tbCh0Limit1.Name = "tbCh0Limit1";
            this.tbCh0Limit1.Size = new System.Drawing.Size(80, 20);
            this.tbCh0Limit1.TabIndex = 1;
            this.tbCh0Limit1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCh0Limit1_KeyPress);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 80);
            this.label13.Name = "label13";
            this.label13.Text = "2. határérték";
            // 
            // tbCh0Limit2
            // 
            this.tbCh0Limit2.Location = new System.Drawing.Point(120, 77);
            this.tbCh0Limit2.Name = "tbCh0Limit2";
            this.tbCh0Limit2.Size = new System.Drawing.Size(80, 20);
            this.tbCh0Limit2.TabIndex = 2;
            this.tbCh0Limit2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCh0Limit1_KeyPress);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 107);
            this.label14.Name = "label14";
            this.label14.Text = "3. határérték";
            // 
            // tbCh0Limit3
            // 
            this.tbCh0Limit3.Location = new System.Drawing.Point(120, 104);
            this.tbCh0Limit3.Name = "tbCh0Limit3";
            this.tbCh0Limit3.Size = new System.Drawing.Size(80, 20);
            this.tbCh0Limit3.TabIndex = 3;
            this.tbCh0Limit3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCh0Limit1_KeyPress);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 134);
            this.label15.Name = "label15";
            this.label15.Text = "4. határérték";
            // 
            // tbCh0Limit4
            // 
            this.tbCh0Limit4.Location = new System.Drawing.Point(120, 131);
            this.tbCh0Limit4.Name = "tbCh0Limit4";
            this.tbCh0Limit4.Size = new System.Drawing.Size(80, 20);
            this.tbCh0Limit4.TabIndex = 4;
            this.tbCh0Limit4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCh0Limit1_KeyPress);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(10, 161);
            this.label16.Name = "label16";
            this.label16.Text = "Tolerancia";
            // 
            // tbCh0Noise
            // 
            this.tbCh0Noise.Location = new System.Drawing.Point(120, 158);
            this.tbCh0Noise.Name = "tbCh0Noise";
            this.tbCh0Noise.Size = new System.Drawing.Size(80, 20);
            this.tbCh0Noise.TabIndex = 5;
            this.tbCh0Noise.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCh0Limit1_KeyPress);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(10, 190);
            this.label34.Name = "label34";
            this.label34.Text = "Növekvő sorrendben";
            // 
            // pbGetCh0Limits
            // 
            this.pbGetCh0Limits.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetCh0Limits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetCh0Limits.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetCh0Limits.Location = new System.Drawing.Point(10, 214);
            this.pbGetCh0Limits.Name = "pbGetCh0Limits";
            this.pbGetCh0Limits.Size = new System.Drawing.Size(24, 24);
            this.pbGetCh0Limits.Click += new System.EventHandler(this.PbGetCh0Limits_Click);
            // 
            // pbSetCh0Limits
            // 
            this.pbSetCh0Limits.BackColor = System.Drawing.Color.Orange;
            this.pbSetCh0Limits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSetCh0Limits.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSetCh0Limits.Location = new System.Drawing.Point(40, 214);
            this.pbSetCh0Limits.Name = "pbSetCh0Limits";
            this.pbSetCh0Limits.Size = new System.Drawing.Size(24, 24);
            this.pbSetCh0Limits.Click += new System.EventHandler(this.PbSetCh0Limits_Click);
            // 
            // pbDelCh0Limits
            // 
            this.pbDelCh0Limits.BackColor = System.Drawing.Color.IndianRed;
            this.pbDelCh0Limits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbDelCh0Limits.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDelCh0Limits.Location = new System.Drawing.Point(70, 214);
            this.pbDelCh0Limits.Name = "pbDelCh0Limits";
            this.pbDelCh0Limits.Size = new System.Drawing.Size(24, 24);
            this.pbDelCh0Limits.Click += new System.EventHandler(this.PbDelCh0Limits_Click);
            this.gbCh1Limits.Controls.Add(this.cbCh1LimitEnabled);
            this.gbCh1Limits.Controls.Add(this.label18);
            this.gbCh1Limits.Controls.Add(this.tbCh1Limit1);
            this.gbCh1Limits.Controls.Add(this.label19);
            this.gbCh1Limits.Controls.Add(this.tbCh1Limit2);
            this.gbCh1Limits.Controls.Add(this.label20);
            this.gbCh1Limits.Controls.Add(this.tbCh1Limit3);
            this.gbCh1Limits.Controls.Add(this.label21);
            this.gbCh1Limits.Controls.Add(this.tbCh1Limit4);
            this.gbCh1Limits.Controls.Add(this.label39);
            this.gbCh1Limits.Controls.Add(this.tbCh1Noise);
            this.gbCh1Limits.Controls.Add(this.label40);
            this.gbCh1Limits.Controls.Add(this.pbGetCh1Limits);
            this.gbCh1Limits.Controls.Add(this.pbSetCh1Limits);
            this.gbCh1Limits.Controls.Add(this.pbDelCh1Limits);
            // 
            // gbCh1Limits
            // 
            this.gbCh1Limits.Location = new System.Drawing.Point(266, 40);
            this.gbCh1Limits.Name = "gbCh1Limits";
            this.gbCh1Limits.Size = new System.Drawing.Size(244, 250);
            this.gbCh1Limits.Text = "Szekunder nyomás";
            // 
            // cbCh1LimitEnabled
            // 
            this.cbCh1LimitEnabled.Location = new System.Drawing.Point(10, 20);
            this.cbCh1LimitEnabled.Name = "cbCh1LimitEnabled";
            this.cbCh1LimitEnabled.Size = new System.Drawing.Size(150, 24);
            this.cbCh1LimitEnabled.TabIndex = 0;
            this.cbCh1LimitEnabled.Text = "Riasztás";
            this.cbCh1LimitEnabled.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(10, 53);
            this.label18.Name = "label18";
            this.label18.Text = "1. határérték";
            // 
            // tbCh1Limit1
            // 
            this.tbCh1Limit1.Location = new System.Drawing.Point(120, 50);
            this.tbCh1Limit1.Name = "tbCh1Limit1";
            this.tbCh1Limit1.Size = new System.Drawing.Size(80, 20);
            this.tbCh1Limit1.TabIndex = 1;
            this.tbCh1Limit1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCh0Limit1_KeyPress);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(10, 80);
            this.label19.Name = "label19";
            this.label19.Text = "2. határérték";
            // 
            // tbCh1Limit2
            // 
            this.tbCh1Limit2.Location = new System.Drawing.Point(120, 77);
            this.tbCh1Limit2.Name = "tbCh1Limit2";
            this.tbCh1Limit2.Size = new System.Drawing.Size(80, 20);
            this.tbCh1Limit2.TabIndex = 2;
            this.tbCh1Limit2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCh0Limit1_KeyPress);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(10, 107);
            this.label20.Name = "label20";
            this.label20.Text = "3. határérték";
            // 
            // tbCh1Limit3
            // 
            this.tbCh1Limit3.Location = new System.Drawing.Point(120, 104);
            this.tbCh1Limit3.Name = "tbCh1Limit3";
            this.tbCh1Limit3.Size = new System.Drawing.Size(80, 20);
            this.tbCh1Limit3.TabIndex = 3;
            this.tbCh1Limit3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCh0Limit1_KeyPress);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 134);
            this.label21.Name = "label21";
            this.label21.Text = "4. határérték";
            // 
            // tbCh1Limit4
            // 
            this.tbCh1Limit4.Location = new System.Drawing.Point(120, 131);
            this.tbCh1Limit4.Name = "tbCh1Limit4";
            this.tbCh1Limit4.Size = new System.Drawing.Size(80, 20);
            this.tbCh1Limit4.TabIndex = 4;
            this.tbCh1Limit4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCh0Limit1_KeyPress);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(10, 161);
            this.label39.Name = "label39";
            this.label39.Text = "Tolerancia";
            // 
            // tbCh1Noise
            // 
            this.tbCh1Noise.Location = new System.Drawing.Point(120, 158);
            this.tbCh1Noise.Name = "tbCh1Noise";
            this.tbCh1Noise.Size = new System.Drawing.Size(80, 20);
            this.tbCh1Noise.TabIndex = 5;
            this.tbCh1Noise.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCh0Limit1_KeyPress);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(10, 190);
            this.label40.Name = "label40";
            this.label40.Text = "Növekvő sorrendben";
            // 
            // pbGetCh1Limits
            // 
            this.pbGetCh1Limits.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetCh1Limits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetCh1Limits.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetCh1Limits.Location = new System.Drawing.Point(10, 214);
            this.pbGetCh1Limits.Name = "pbGetCh1Limits";
            this.pbGetCh1Limits.Size = new System.Drawing.Size(24, 24);
            this.pbGetCh1Limits.Click += new System.EventHandler(this.PbGetCh1Limits_Click);
            // 
            // pbSetCh1Limits
            // 
            this.pbSetCh1Limits.BackColor = System.Drawing.Color.Orange;
            this.pbSetCh1Limits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSetCh1Limits.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSetCh1Limits.Location = new System.Drawing.Point(40, 214);
            this.pbSetCh1Limits.Name = "pbSetCh1Limits";
            this.pbSetCh1Limits.Size = new System.Drawing.Size(24, 24);
            this.pbSetCh1Limits.Click += new System.EventHandler(this.PbSetCh1Limits_Click);
            // 
            // pbDelCh1Limits
            // 
            this.pbDelCh1Limits.BackColor = System.Drawing.Color.IndianRed;
            this.pbDelCh1Limits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbDelCh1Limits.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDelCh1Limits.Location = new System.Drawing.Point(70, 214);
            this.pbDelCh1Limits.Name = "pbDelCh1Limits";
            this.pbDelCh1Limits.Size = new System.Drawing.Size(24, 24);
            this.pbDelCh1Limits.Click += new System.EventHandler(this.PbDelCh1Limits_Click);
            this.gbTempLimits.Controls.Add(this.cbCh2LimitEnabled);
            this.gbTempLimits.Controls.Add(this.label22);
            this.gbTempLimits.Controls.Add(this.tbCh2Limit1);
            this.gbTempLimits.Controls.Add(this.label24);
            this.gbTempLimits.Controls.Add(this.tbCh2Limit2);
            this.gbTempLimits.Controls.Add(this.label25);
            this.gbTempLimits.Controls.Add(this.tbCh2Limit3);
            this.gbTempLimits.Controls.Add(this.label26);
            this.gbTempLimits.Controls.Add(this.tbCh2Limit4);
            this.gbTempLimits.Controls.Add(this.label27);
            this.gbTempLimits.Controls.Add(this.tbCh2Noise);
            this.gbTempLimits.Controls.Add(this.label28);
            this.gbTempLimits.Controls.Add(this.pbGetCh2Limits);
            this.gbTempLimits.Controls.Add(this.pbSetCh2Limits);
            this.gbTempLimits.Controls.Add(this.pbDelCh2Limits);
            // 
            // gbTempLimits
            // 
            this.gbTempLimits.Location = new System.Drawing.Point(524, 40);
            this.gbTempLimits.Name = "gbTempLimits";
            this.gbTempLimits.Size = new System.Drawing.Size(244, 250);
            this.gbTempLimits.Text = "Hőmérséklet";
            // 
            // cbCh2LimitEnabled
            // 
            this.cbCh2LimitEnabled.Location = new System.Drawing.Point(10, 20);
            this.cbCh2LimitEnabled.Name = "cbCh2LimitEnabled";
            this.cbCh2LimitEnabled.Size = new System.Drawing.Size(150, 24);
            this.cbCh2LimitEnabled.TabIndex = 0;
            this.cbCh2LimitEnabled.Text = "Riasztás";
            this.cbCh2LimitEnabled.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(10, 53);
            this.label22.Name = "label22";
            this.label22.Text = "1. határérték";
            // 
            // tbCh2Limit1
            // 
            this.tbCh2Limit1.Location = new System.Drawing.Point(120, 50);
            this.tbCh2Limit1.Name = "tbCh2Limit1";
            this.tbCh2Limit1.Size = new System.Drawing.Size(80, 20);
            this.tbCh2Limit1.TabIndex = 1;
            this.tbCh2Limit1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCh2Limit1_KeyPress);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(10, 80);
            this.label24.Name = "label24";
            this.label24.Text = "2. határérték";
            // 
            // tbCh2Limit2
            // 
            this.tbCh2Limit2.Location = new System.Drawing.Point(120, 77);
            this.tbCh2Limit2.Name = "tbCh2Limit2";
            this.tbCh2Limit2.Size = new System.Drawing.Size(80, 20);
            this.tbCh2Limit2.TabIndex = 2;
            this.tbCh2Limit2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCh2Limit1_KeyPress);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(10, 107);
            this.label25.Name = "label25";
            this.label25.Text = "3. határérték";
            // 
            // tbCh2Limit3
            // 
            this.tbCh2Limit3.Location = new System.Drawing.Point(120, 104);
            this.tbCh2Limit3.Name = "tbCh2Limit3";
            this.tbCh2Limit3.Size = new System.Drawing.Size(80, 20);
            this.tbCh2Limit3.TabIndex = 3;
            this.tbCh2Limit3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCh2Limit1_KeyPress);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(10, 134);
            this.label26.Name = "label26";
            this.label26.Text = "4. határérték";
            // 
            // tbCh2Limit4
            // 
            this.tbCh2Limit4.Location = new System.Drawing.Point(120, 131);
            this.tbCh2Limit4.Name = "tbCh2Limit4";
            this.tbCh2Limit4.Size = new System.Drawing.Size(80, 20);
            this.tbCh2Limit4.TabIndex = 4;
            this.tbCh2Limit4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCh2Limit1_KeyPress);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(10, 161);
            this.label27.Name = "label27";
            this.label27.Text = "Tolerancia";
            // 
            // tbCh2Noise
            // 
            this.tbCh2Noise.Location = new System.Drawing.Point(120, 158);
            this.tbCh2Noise.Name = "tbCh2Noise";
            this.tbCh2Noise.Size = new System.Drawing.Size(80, 20);
            this.tbCh2Noise.TabIndex = 5;
            this.tbCh2Noise.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCh2Limit1_KeyPress);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(10, 190);
            this.label28.Name = "label28";
            this.label28.Text = "Növekvő sorrendben";
            // 
            // pbGetCh2Limits
            // 
            this.pbGetCh2Limits.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetCh2Limits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetCh2Limits.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetCh2Limits.Location = new System.Drawing.Point(10, 214);
            this.pbGetCh2Limits.Name = "pbGetCh2Limits";
            this.pbGetCh2Limits.Size = new System.Drawing.Size(24, 24);
            this.pbGetCh2Limits.Click += new System.EventHandler(this.PbGetCh2Limits_Click);
            // 
            // pbSetCh2Limits
            // 
            this.pbSetCh2Limits.BackColor = System.Drawing.Color.Orange;
            this.pbSetCh2Limits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSetCh2Limits.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSetCh2Limits.Location = new System.Drawing.Point(40, 214);
            this.pbSetCh2Limits.Name = "pbSetCh2Limits";
            this.pbSetCh2Limits.Size = new System.Drawing.Size(24, 24);
            this.pbSetCh2Limits.Click += new System.EventHandler(this.PbSetCh2Limits_Click);
            // 
            // pbDelCh2Limits
            // 
            this.pbDelCh2Limits.BackColor = System.Drawing.Color.IndianRed;
            this.pbDelCh2Limits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbDelCh2Limits.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDelCh2Limits.Location = new System.Drawing.Point(70, 214);
            this.pbDelCh2Limits.Name = "pbDelCh2Limits";
            this.pbDelCh2Limits.Size = new System.Drawing.Size(24, 24);
            this.pbDelCh2Limits.Click += new System.EventHandler(this.PbDelCh2Limits_Click);
            this.tabComm.Controls.Add(this.gbGSM);
            this.tabComm.Controls.Add(this.gbWu);
            this.tabComm.Controls.Add(this.gbAPN);
            this.tabComm.Controls.Add(this.gbServer);
            this.tabComm.Controls.Add(this.gbRoaming);
            this.tabComm.Controls.Add(this.gbCmin);
            this.tabComm.Controls.Add(this.gbCmax);
            this.tabComm.Controls.Add(this.gbMaxErr);
            this.tabComm.Controls.Add(this.gbCsq);
            // 
            // tabComm
            // 
            this.tabComm.Location = new System.Drawing.Point(4, 22);
            this.tabComm.Name = "tabComm";
            this.tabComm.Padding = new System.Windows.Forms.Padding(3);
            this.tabComm.Size = new System.Drawing.Size(780, 544);
            this.tabComm.Text = "Kommunikáció";
            this.tabComm.UseVisualStyleBackColor = true;
            this.gbGSM.Controls.Add(this.cbGSM);
            this.gbGSM.Controls.Add(this.label11);
            this.gbGSM.Controls.Add(this.pbGetGSM);
            this.gbGSM.Controls.Add(this.pbSetGSM);
            // 
            // gbGSM
            // 
            this.gbGSM.Location = new System.Drawing.Point(8, 6);
            this.gbGSM.Name = "gbGSM";
            this.gbGSM.Size = new System.Drawing.Size(250, 60);
            this.gbGSM.Text = "GSM";
            this.gbGSM.Visible = false;
            // 
            // cbGSM
            // 
            this.cbGSM.Location = new System.Drawing.Point(10, 24);
            this.cbGSM.Name = "cbGSM";
            this.cbGSM.Size = new System.Drawing.Size(24, 24);
            this.cbGSM.TabIndex = 0;
            this.cbGSM.Text = "";
            this.cbGSM.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(36, 29);
            this.label11.Name = "label11";
            this.label11.Text = "Engedélyezve";
            // 
            // pbGetGSM
            // 
            this.pbGetGSM.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetGSM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetGSM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetGSM.Location = new System.Drawing.Point(150, 21);
            this.pbGetGSM.Name = "pbGetGSM";
            this.pbGetGSM.Size = new System.Drawing.Size(24, 24);
            this.pbGetGSM.Click += new System.EventHandler(this.PbGetGSM_Click);
            // 
            // pbSetGSM
            // 
            this.pbSetGSM.BackColor = System.Drawing.Color.Orange;
            this.pbSetGSM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSetGSM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSetGSM.Location = new System.Drawing.Point(180, 21);
            this.pbSetGSM.Name = "pbSetGSM";
            this.pbSetGSM.Size = new System.Drawing.Size(24, 24);
            this.pbSetGSM.Click += new System.EventHandler(this.PbSetGSM_Click);
            this.gbWu.Controls.Add(this.label50);
            this.gbWu.Controls.Add(this.label51);
            this.gbWu.Controls.Add(this.dtpT1);
            this.gbWu.Controls.Add(this.tbP1);
            this.gbWu.Controls.Add(this.dtpT2);
            this.gbWu.Controls.Add(this.tbP2);
            this.gbWu.Controls.Add(this.dtpT3);
            this.gbWu.Controls.Add(this.tbP3);
            this.gbWu.Controls.Add(this.dtpT4);
            this.gbWu.Controls.Add(this.tbP4);
            this.gbWu.Controls.Add(this.dtpT5);
            this.gbWu.Controls.Add(this.tbP5);
            this.gbWu.Controls.Add(this.dtpT6);
            this.gbWu.Controls.Add(this.tbP6);
            this.gbWu.Controls.Add(this.dtpT7);
            this.gbWu.Controls.Add(this.tbP7);
            this.gbWu.Controls.Add(this.dtpT8);
            this.gbWu.Controls.Add(this.tbP8);
            this.gbWu.Controls.Add(this.pbGetWu);
            this.gbWu.Controls.Add(this.pbSetWu);
            this.gbWu.Controls.Add(this.pbDelWu);
            // 
            // gbWu
            // 
            this.gbWu.Location = new System.Drawing.Point(8, 72);
            this.gbWu.Name = "gbWu";
            this.gbWu.Size = new System.Drawing.Size(250, 290);
            this.gbWu.Text = "Szerverkapcsolati időpontok";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(10, 20);
            this.label50.Name = "label50";
            this.label50.Text = "Időpont";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(100, 20);
            this.label51.Name = "label51";
            this.label51.Text = "Időköz (perc)";
            // 
            // dtpT1
            // 
            this.dtpT1.CustomFormat = " ";
            this.dtpT1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpT1.Location = new System.Drawing.Point(10, 40);
            this.dtpT1.Name = "dtpT1";
            this.dtpT1.ShowUpDown = true;
            this.dtpT1.Size = new System.Drawing.Size(80, 20);
            this.dtpT1.TabIndex = 0;
            this.dtpT1.Enter += new System.EventHandler(this.DtpT1_Enter);
            // 
            // tbP1
            // 
            this.tbP1.Location = new System.Drawing.Point(100, 40);
            this.tbP1.Name = "tbP1";
            this.tbP1.Size = new System.Drawing.Size(60, 20);
            this.tbP1.TabIndex = 1;
            this.tbP1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbP1_KeyPress);
            // 
            // dtpT2
            // 
            this.dtpT2.CustomFormat = " ";
            this.dtpT2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpT2.Location = new System.Drawing.Point(10, 68);
            this.dtpT2.Name = "dtpT2";
            this.dtpT2.ShowUpDown = true;
            this.dtpT2.Size = new System.Drawing.Size(80, 20);
            this.dtpT2.TabIndex = 2;
            this.dtpT2.Enter += new System.EventHandler(this.DtpT2_Enter);
            // 
            // tbP2
            // 
            this.tbP2.Location = new System.Drawing.Point(100, 68);
            this.tbP2.Name = "tbP2";
            this.tbP2.Size = new System.Drawing.Size(60, 20);
            this.tbP2.TabIndex = 3;
            this.tbP2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbP1_KeyPress);
            // 
            // dtpT3
            // 
            this.dtpT3.CustomFormat = " ";
            this.dtpT3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpT3.Location = new System.Drawing.Point(10, 96);
            this.dtpT3.Name = "dtpT3";
            this.dtpT3.ShowUpDown = true;
            this.dtpT3.Size = new System.Drawing.Size(80, 20);
            this.dtpT3.TabIndex = 4;
            this.dtpT3.Enter += new System.EventHandler(this.DtpT3_Enter);
            // 
            // tbP3
            // 
            this.tbP3.Location = new System.Drawing.Point(100, 96);
            this.tbP3.Name = "tbP3";
            this.tbP3.Size = new System.Drawing.Size(60, 20);
            this.tbP3.TabIndex = 5;
            this.tbP3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbP1_KeyPress);
            // 
            // dtpT4
            // 
            this.dtpT4.CustomFormat = " ";
            this.dtpT4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpT4.Location = new System.Drawing.Point(10, 124);
            this.dtpT4.Name = "dtpT4";
            this.dtpT4.ShowUpDown = true;
            this.dtpT4.Size = new System.Drawing.Size(80, 20);
            this.dtpT4.TabIndex = 6;
            this.dtpT4.Enter += new System.EventHandler(this.DtpT4_Enter);
            // 
            // tbP4
            // 
            this.tbP4.Location = new System.Drawing.Point(100, 124);
            this.tbP4.Name = "tbP4";
            this.tbP4.Size = new System.Drawing.Size(60, 20);
            this.tbP4.TabIndex = 7;
            this.tbP4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbP1_KeyPress);
            // 
            // dtpT5
            // 
            this.dtpT5.CustomFormat = " ";
            this.dtpT5.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpT5.Location = new System.Drawing.Point(10, 152);
            this.dtpT5.Name = "dtpT5";
            this.dtpT5.ShowUpDown = true;
            this.dtpT5.Size = new System.Drawing.Size(80, 20);
            this.dtpT5.TabIndex = 8;
            this.dtpT5.Enter += new System.EventHandler(this.DtpT5_Enter);
            // 
            // tbP5
            // 
            this.tbP5.Location = new System.Drawing.Point(100, 152);
            this.tbP5.Name = "tbP5";
            this.tbP5.Size = new System.Drawing.Size(60, 20);
            this.tbP5.TabIndex = 9;
            this.tbP5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbP1_KeyPress);
            // 
            // dtpT6
            // 
            this.dtpT6.CustomFormat = " ";
            this.dtpT6.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpT6.Location = new System.Drawing.Point(10, 180);
            this.dtpT6.Name = "dtpT6";
            this.dtpT6.ShowUpDown = true;
            this.dtpT6.Size = new System.Drawing.Size(80, 20);
            this.dtpT6.TabIndex = 10;
            this.dtpT6.Enter += new System.EventHandler(this.DtpT6_Enter);
            // 
            // tbP6
            // 
            this.tbP6.Location = new System.Drawing.Point(100, 180);
            this.tbP6.Name = "tbP6";
            this.tbP6.Size = new System.Drawing.Size(60, 20);
            this.tbP6.TabIndex = 11;
            this.tbP6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbP1_KeyPress);
            // 
            // dtpT7
            // 
            this.dtpT7.CustomFormat = " ";
            this.dtpT7.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpT7.Location = new System.Drawing.Point(10, 208);
            this.dtpT7.Name = "dtpT7";
            this.dtpT7.ShowUpDown = true;
            this.dtpT7.Size = new System.Drawing.Size(80, 20);
            this.dtpT7.TabIndex = 12;
            this.dtpT7.Enter += new System.EventHandler(this.DtpT7_Enter);
            // 
            // tbP7
            // 
            this.tbP7.Location = new System.Drawing.Point(100, 208);
            this.tbP7.Name = "tbP7";
            this.tbP7.Size = new System.Drawing.Size(60, 20);
            this.tbP7.TabIndex = 13;
            this.tbP7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbP1_KeyPress);
            // 
            // dtpT8
            // 
            this.dtpT8.CustomFormat = " ";
            this.dtpT8.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpT8.Location = new System.Drawing.Point(10, 236);
            this.dtpT8.Name = "dtpT8";
            this.dtpT8.ShowUpDown = true;
            this.dtpT8.Size = new System.Drawing.Size(80, 20);
            this.dtpT8.TabIndex = 14;
            this.dtpT8.Enter += new System.EventHandler(this.DtpT8_Enter);
            // 
            // tbP8
            // 
            this.tbP8.Location = new System.Drawing.Point(100, 236);
            this.tbP8.Name = "tbP8";
            this.tbP8.Size = new System.Drawing.Size(60, 20);
            this.tbP8.TabIndex = 15;
            this.tbP8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbP1_KeyPress);
            // 
            // pbGetWu
            // 
            this.pbGetWu.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetWu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetWu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetWu.Location = new System.Drawing.Point(180, 40);
            this.pbGetWu.Name = "pbGetWu";
            this.pbGetWu.Size = new System.Drawing.Size(24, 24);
            this.pbGetWu.Click += new System.EventHandler(this.PbGetWu_Click);
            // 
            // pbSetWu
            // 
            this.pbSetWu.BackColor = System.Drawing.Color.Orange;
            this.pbSetWu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSetWu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSetWu.Location = new System.Drawing.Point(180, 70);
            this.pbSetWu.Name = "pbSetWu";
            this.pbSetWu.Size = new System.Drawing.Size(24, 24);
            this.pbSetWu.Click += new System.EventHandler(this.PbSetWu_Click);
            // 
            // pbDelWu
            // 
            this.pbDelWu.BackColor = System.Drawing.Color.IndianRed;
            this.pbDelWu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbDelWu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDelWu.Location = new System.Drawing.Point(180, 100);
            this.pbDelWu.Name = "pbDelWu";
            this.pbDelWu.Size = new System.Drawing.Size(24, 24);
            this.pbDelWu.Click += new System.EventHandler(this.PbDelWu_Click);
            this.gbAPN.Controls.Add(this.label41);
            this.gbAPN.Controls.Add(this.tbAPN);
            this.gbAPN.Controls.Add(this.label42);
            this.gbAPN.Controls.Add(this.tbAPNuser);
            this.gbAPN.Controls.Add(this.label43);
            this.gbAPN.Controls.Add(this.tbAPNpw);
            this.gbAPN.Controls.Add(this.pbGetAPN);
            this.gbAPN.Controls.Add(this.pbSetAPN);
            // 
            // gbAPN
            // 
            this.gbAPN.Location = new System.Drawing.Point(266, 6);
            this.gbAPN.Name = "gbAPN";
            this.gbAPN.Size = new System.Drawing.Size(250, 130);
            this.gbAPN.Text = "APN";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(10, 25);
            this.label41.Name = "label41";
            this.label41.Text = "APN";
            // 
            // tbAPN
            // 
            this.tbAPN.Location = new System.Drawing.Point(90, 22);
            this.tbAPN.Name = "tbAPN";
            this.tbAPN.Size = new System.Drawing.Size(150, 20);
            this.tbAPN.TabIndex = 0;
            this.tbAPN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbAPN_KeyPress);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(10, 52);
            this.label42.Name = "label42";
            this.label42.Text = "Felhasználó";
            // 
            // tbAPNuser
            // 
            this.tbAPNuser.Location = new System.Drawing.Point(90, 49);
            this.tbAPNuser.Name = "tbAPNuser";
            this.tbAPNuser.Size = new System.Drawing.Size(150, 20);
            this.tbAPNuser.TabIndex = 1;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(10, 79);
            this.label43.Name = "label43";
            this.label43.Text = "Jelszó";
            // 
            // tbAPNpw
            // 
            this.tbAPNpw.Location = new System.Drawing.Point(90, 76);
            this.tbAPNpw.Name = "tbAPNpw";
            this.tbAPNpw.Size = new System.Drawing.Size(150, 20);
            this.tbAPNpw.TabIndex = 2;
            // 
            // pbGetAPN
            // 
            this.pbGetAPN.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetAPN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetAPN.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetAPN.Location = new System.Drawing.Point(90, 100);
            this.pbGetAPN.Name = "pbGetAPN";
            this.pbGetAPN.Size = new System.Drawing.Size(24, 24);
            this.pbGetAPN.Click += new System.EventHandler(this.PbGetAPN_Click);
            // 
            // pbSetAPN
            // 
            this.pbSetAPN.BackColor = System.Drawing.Color.Orange;
            this.pbSetAPN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSetAPN.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSetAPN.Location = new System.Drawing.Point(120, 100);
            this.pbSetAPN.Name = "pbSetAPN";
            this.pbSetAPN.Size = new System.Drawing.Size(24, 24);
            this.pbSetAPN.Click += new System.EventHandler(this.PbSetAPN_Click);
            this.gbServer.Controls.Add(this.label47);
            this.gbServer.Controls.Add(this.tbIP);
            this.gbServer.Controls.Add(this.label48);
            this.gbServer.Controls.Add(this.tbPort);
            this.gbServer.Controls.Add(this.pbGetServer);
            this.gbServer.Controls.Add(this.pbSetServer);
            // 
            // gbServer
            // 
            this.gbServer.Location = new System.Drawing.Point(266, 142);
            this.gbServer.Name = "gbServer";
            this.gbServer.Size = new System.Drawing.Size(250, 80);
            this.gbServer.Text = "Szerver";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(10, 25);
            this.label47.Name = "label47";
            this.label47.Text = "IP";
            // 
            // tbIP
            // 
            this.tbIP.Location = new System.Drawing.Point(50, 22);
            this.tbIP.Name = "tbIP";
            this.tbIP.Size = new System.Drawing.Size(190, 20);
            this.tbIP.TabIndex = 0;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(10, 52);
            this.label48.Name = "label48";
            this.label48.Text = "Port";
            // 
            // tbPort
            // 
            this.tbPort.Location = new System.Drawing.Point(50, 49);
            this.tbPort.Name = "tbPort";
            this.tbPort.Size = new System.Drawing.Size(80, 20);
            this.tbPort.TabIndex = 1;
            this.tbPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPort_KeyPress);
            // 
            // pbGetServer
            // 
            this.pbGetServer.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetServer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetServer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetServer.Location = new System.Drawing.Point(150, 47);
            this.pbGetServer.Name = "pbGetServer";
            this.pbGetServer.Size = new System.Drawing.Size(24, 24);
            this.pbGetServer.Click += new System.EventHandler(this.PbGetServer_Click);
            // 
            // pbSetServer
            // 
            this.pbSetServer.BackColor = System.Drawing.Color.Orange;
            this.pbSetServer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSetServer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSetServer.Location = new System.Drawing.Point(180, 47);
            this.pbSetServer.Name = "pbSetServer";
            this.pbSetServer.Size = new System.Drawing.Size(24, 24);
            this.pbSetServer.Click += new System.EventHandler(this.PbSetServer_Click);
            this.gbRoaming.Controls.Add(this.cbRoaming);
            this.gbRoaming.Controls.Add(this.label46);
            this.gbRoaming.Controls.Add(this.pbGetRoaming);
            this.gbRoaming.Controls.Add(this.pbSetRoaming);
            // 
            // gbRoaming
            // 
            this.gbRoaming.Location = new System.Drawing.Point(266, 228);
            this.gbRoaming.Name = "gbRoaming";
            this.gbRoaming.Size = new System.Drawing.Size(250, 60);
            this.gbRoaming.Text = "Roaming";
            // 
            // cbRoaming
            // 
            this.cbRoaming.Location = new System.Drawing.Point(10, 24);
            this.cbRoaming.Name = "cbRoaming";
            this.cbRoaming.Size = new System.Drawing.Size(24, 24);
            this.cbRoaming.TabIndex = 0;
            this.cbRoaming.Text = "";
            this.cbRoaming.UseVisualStyleBackColor = true;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(36, 29);
            this.label46.Name = "label46";
            this.label46.Text = "Engedélyezve";
            // 
            // pbGetRoaming
            // 
            this.pbGetRoaming.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetRoaming.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetRoaming.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetRoaming.Location = new System.Drawing.Point(150, 21);
            this.pbGetRoaming.Name = "pbGetRoaming";
            this.pbGetRoaming.Size = new System.Drawing.Size(24, 24);
            this.pbGetRoaming.Click += new System.EventHandler(this.PbGetRoaming_Click);
            // 
            // pbSetRoaming
            // 
            this.pbSetRoaming.BackColor = System.Drawing.Color.Orange;
            this.pbSetRoaming.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSetRoaming.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSetRoaming.Location = new System.Drawing.Point(180, 21);
            this.pbSetRoaming.Name = "pbSetRoaming";
            this.pbSetRoaming.Size = new System.Drawing.Size(24, 24);
            this.pbSetRoaming.Click += new System.EventHandler(this.PbSetRoaming_Click);
            this.gbCmin.Controls.Add(this.label33);
            this.gbCmin.Controls.Add(this.tbCmin);
            this.gbCmin.Controls.Add(this.pbGetCmin);
            this.gbCmin.Controls.Add(this.pbSetCmin);
            // 
            // gbCmin
            // 
            this.gbCmin.Location = new System.Drawing.Point(524, 6);
            this.gbCmin.Name = "gbCmin";
            this.gbCmin.Size = new System.Drawing.Size(244, 60);
            this.gbCmin.Text = "Kapcsolódási ismétlés (cmin)";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(10, 28);
            this.label33.Name = "label33";
            this.label33.Text = "Érték";
            // 
            // tbCmin
            // 
            this.tbCmin.Location = new System.Drawing.Point(60, 25);
            this.tbCmin.Name = "tbCmin";
            this.tbCmin.Size = new System.Drawing.Size(80, 20);
            this.tbCmin.TabIndex = 0;
            this.tbCmin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCmin_KeyPress);
            // 
            // pbGetCmin
            // 
            this.pbGetCmin.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetCmin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetCmin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetCmin.Location = new System.Drawing.Point(150, 21);
            this.pbGetCmin.Name = "pbGetCmin";
            this.pbGetCmin.Size = new System.Drawing.Size(24, 24);
            this.pbGetCmin.Click += new System.EventHandler(this.PbGetCmin_Click);
            // 
            // pbSetCmin
            // 
            this.pbSetCmin.BackColor = System.Drawing.Color.Orange;
            this.pbSetCmin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSetCmin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSetCmin.Location = new System.Drawing.Point(180, 21);
            this.pbSetCmin.Name = "pbSetCmin";
            this.pbSetCmin.Size = new System.Drawing.Size(24, 24);
            this.pbSetCmin.Click += new System.EventHandler(this.PbSetCmin_Click);
            this.gbCmax.Controls.Add(this.label49);
            this.gbCmax.Controls.Add(this.tbCmax);
            this.gbCmax.Controls.Add(this.pbGetCmax);
            this.gbCmax.Controls.Add(this.pbSetCmax);
            // 
            // gbCmax
            // 
            this.gbCmax.Location = new System.Drawing.Point(524, 72);
            this.gbCmax.Name = "gbCmax";
            this.gbCmax.Size = new System.Drawing.Size(244, 60);
            this.gbCmax.Text = "Kommunikációmentes idő (cmax)";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(10, 28);
            this.label49.Name = "label49";
            this.label49.Text = "Érték";
            // 
            // tbCmax
            // 
            this.tbCmax.Location = new System.Drawing.Point(60, 25);
            this.tbCmax.Name = "tbCmax";
            this.tbCmax.Size = new System.Drawing.Size(80, 20);
            this.tbCmax.TabIndex = 0;
            this.tbCmax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCmin_KeyPress);
            // 
            // pbGetCmax
            // 
            this.pbGetCmax.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetCmax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetCmax.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetCmax.Location = new System.Drawing.Point(150, 21);
            this.pbGetCmax.Name = "pbGetCmax";
            this.pbGetCmax.Size = new System.Drawing.Size(24, 24);
            this.pbGetCmax.Click += new System.EventHandler(this.PbGetCmax_Click);
            // 
            // pbSetCmax
            // 
            this.pbSetCmax.BackColor = System.Drawing.Color.Orange;
            this.pbSetCmax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSetCmax.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSetCmax.Location = new System.Drawing.Point(180, 21);
            this.pbSetCmax.Name = "pbSetCmax";
            this.pbSetCmax.Size = new System.Drawing.Size(24, 24);
            this.pbSetCmax.Click += new System.EventHandler(this.PbSetCmax_Click);
            this.gbMaxErr.Controls.Add(this.label53);
            this.gbMaxErr.Controls.Add(this.tbMaxErr);
            this.gbMaxErr.Controls.Add(this.pbGetMaxErr);
            this.gbMaxErr.Controls.Add(this.pbSetMaxErr);
            // 
            // gbMaxErr
            // 
            this.gbMaxErr.Location = new System.Drawing.Point(524, 138);
            this.gbMaxErr.Name = "gbMaxErr";
            this.gbMaxErr.Size = new System.Drawing.Size(244, 60);
            this.gbMaxErr.Text = "Hibaszám (MaxErr)";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(10, 28);
            this.label53.Name = "label53";
            this.label53.Text = "Érték";
            // 
            // tbMaxErr
            // 
            this.tbMaxErr.Location = new System.Drawing.Point(60, 25);
            this.tbMaxErr.Name = "tbMaxErr";
            this.tbMaxErr.Size = new System.Drawing.Size(80, 20);
            this.tbMaxErr.TabIndex = 0;
            this.tbMaxErr.TextChanged += new System.EventHandler(this.TbMaxErr_TextChanged);
            this.tbMaxErr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCmin_KeyPress);
            // 
            // pbGetMaxErr
            // 
            this.pbGetMaxErr.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetMaxErr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetMaxErr.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetMaxErr.Location = new System.Drawing.Point(150, 21);
            this.pbGetMaxErr.Name = "pbGetMaxErr";
            this.pbGetMaxErr.Size = new System.Drawing.Size(24, 24);
            this.pbGetMaxErr.Click += new System.EventHandler(this.PbGetMaxErr_Click);
            // 
            // pbSetMaxErr
            // 
            this.pbSetMaxErr.BackColor = System.Drawing.Color.Orange;
            this.pbSetMaxErr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSetMaxErr.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSetMaxErr.Location = new System.Drawing.Point(180, 21);
            this.pbSetMaxErr.Name = "pbSetMaxErr";
            this.pbSetMaxErr.Size = new System.Drawing.Size(24, 24);
            this.pbSetMaxErr.Click += new System.EventHandler(this.PbSetMaxErr_Click);
            this.gbCsq.Controls.Add(this.label52);
            this.gbCsq.Controls.Add(this.tbCsq);
            this.gbCsq.Controls.Add(this.pbGetCsq);
            // 
            // gbCsq
            // 
            this.gbCsq.Location = new System.Drawing.Point(524, 204);
            this.gbCsq.Name = "gbCsq";
            this.gbCsq.Size = new System.Drawing.Size(244, 60);
            this.gbCsq.Text = "Térerő";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(10, 28);
            this.label52.Name = "label52";
            this.label52.Text = "dBm";
            // 
            // tbCsq
            // 
            this.tbCsq.Location = new System.Drawing.Point(60, 25);
            this.tbCsq.Name = "tbCsq";
            this.tbCsq.ReadOnly = true;
            this.tbCsq.Size = new System.Drawing.Size(80, 20);
            this.tbCsq.TabIndex = 0;
            // 
            // pbGetCsq
            // 
            this.pbGetCsq.BackColor = System.Drawing.Color.LightGreen;
            this.pbGetCsq.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbGetCsq.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGetCsq.Location = new System.Drawing.Point(150, 21);
            this.pbGetCsq.Name = "pbGetCsq";
            this.pbGetCsq.Size = new System.Drawing.Size(24, 24);
            this.pbGetCsq.Click += new System.EventHandler(this.PbGetCsq_Click);
            this.tabLog.Controls.Add(this.tbDiary);
            this.tabLog.Controls.Add(this.groupBox5);
            // 
            // tabLog
            // 
            this.tabLog.Location = new System.Drawing.Point(4, 22);
            this.tabLog.Name = "tabLog";
            this.tabLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabLog.Size = new System.Drawing.Size(780, 544);
            this.tabLog.Text = "Napló";
            this.tabLog.UseVisualStyleBackColor = true;
            // 
            // tbDiary
            // 
            this.tbDiary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDiary.Multiline = true;
            this.tbDiary.Name = "tbDiary";
            this.tbDiary.ReadOnly = true;
            this.tbDiary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDiary.TabIndex = 0;
            this.tbDiary.Visible = false;
            this.groupBox5.Controls.Add(this.pbSaveLog);
            // 
            // groupBox5
            // 
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(774, 50);
            this.groupBox5.Text = "Napló mentése";
            // 
            // pbSaveLog
            // 
            this.pbSaveLog.BackColor = System.Drawing.Color.SkyBlue;
            this.pbSaveLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSaveLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSaveLog.Location = new System.Drawing.Point(10, 18);
            this.pbSaveLog.Name = "pbSaveLog";
            this.pbSaveLog.Size = new System.Drawing.Size(24, 24);
            this.pbSaveLog.Click += new System.EventHandler(this.PbSaveLog_Click);
            this.tabDwlProg.Controls.Add(this.groupBox12);
            // 
            // tabDwlProg
            // 
            this.tabDwlProg.Location = new System.Drawing.Point(4, 22);
            this.tabDwlProg.Name = "tabDwlProg";
            this.tabDwlProg.Padding = new System.Windows.Forms.Padding(3);
            this.tabDwlProg.Size = new System.Drawing.Size(780, 544);
            this.tabDwlProg.Text = "Programletöltés";
            this.tabDwlProg.UseVisualStyleBackColor = true;
            this.groupBox12.Controls.Add(this.label44);
            this.groupBox12.Controls.Add(this.tbBufferSize);
            this.groupBox12.Controls.Add(this.buttBufferSizeOK);
            this.groupBox12.Controls.Add(this.buttProgDwl);
            this.groupBox12.Controls.Add(this.buttProgDwlAndUse);
            this.groupBox12.Controls.Add(this.buttProgDwlPause);
            this.groupBox12.Controls.Add(this.buttProgDwlContinue);
            this.groupBox12.Controls.Add(this.buttProgDwlClear);
            this.groupBox12.Controls.Add(this.buttProgDwlRead);
            this.groupBox12.Controls.Add(this.buttProgUse);
            this.groupBox12.Controls.Add(this.buttSetConfigAfterProgDwl);
            this.groupBox12.Controls.Add(this.label29);
            this.groupBox12.Controls.Add(this.tbCreated);
            // 
            // groupBox12
            // 
            this.groupBox12.Location = new System.Drawing.Point(8, 6);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(500, 250);
            this.groupBox12.Text = "Programletöltés";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(10, 26);
            this.label44.Name = "label44";
            this.label44.Text = "Pufferméret";
            // 
            // tbBufferSize
            // 
            this.tbBufferSize.Location = new System.Drawing.Point(100, 23);
            this.tbBufferSize.Name = "tbBufferSize";
            this.tbBufferSize.Size = new System.Drawing.Size(80, 20);
            this.tbBufferSize.TabIndex = 0;
            this.tbBufferSize.Text = MSPprogSegment.buffSize.ToString();
            // 
            // buttBufferSizeOK
            // 
            this.buttBufferSizeOK.Location = new System.Drawing.Point(190, 21);
            this.buttBufferSizeOK.Name = "buttBufferSizeOK";
            this.buttBufferSizeOK.Size = new System.Drawing.Size(60, 24);
            this.buttBufferSizeOK.TabIndex = 1;
            this.buttBufferSizeOK.Text = "OK";
            this.buttBufferSizeOK.UseVisualStyleBackColor = true;
            this.buttBufferSizeOK.Click += new System.EventHandler(this.ButtBufferSizeOK_Click);
            // 
            // buttProgDwl
            // 
            this.buttProgDwl.Enabled = false;
            this.buttProgDwl.Location = new System.Drawing.Point(10, 56);
            this.buttProgDwl.Name = "buttProgDwl";
            this.buttProgDwl.Size = new System.Drawing.Size(190, 26);
            this.buttProgDwl.TabIndex = 2;
            this.buttProgDwl.Text = "Letöltés";
            this.buttProgDwl.UseVisualStyleBackColor = true;
            this.buttProgDwl.Click += new System.EventHandler(this.ButtProgDwl_Click);
            // 
            // buttProgDwlAndUse
            // 
            this.buttProgDwlAndUse.Location = new System.Drawing.Point(210, 56);
            this.buttProgDwlAndUse.Name = "buttProgDwlAndUse";
            this.buttProgDwlAndUse.Size = new System.Drawing.Size(190, 26);
            this.buttProgDwlAndUse.TabIndex = 3;
            this.buttProgDwlAndUse.Text = "Letöltés és indítás";
            this.buttProgDwlAndUse.UseVisualStyleBackColor = true;
            this.buttProgDwlAndUse.Click += new System.EventHandler(this.ButtProgDwlAndUse_Click);
            // 
            // buttProgDwlPause
            // 
            this.buttProgDwlPause.Location = new System.Drawing.Point(10, 88);
            this.buttProgDwlPause.Name = "buttProgDwlPause";
            this.buttProgDwlPause.Size = new System.Drawing.Size(190, 26);
            this.buttProgDwlPause.TabIndex = 4;
            this.buttProgDwlPause.Text = "Szünet";
            this.buttProgDwlPause.UseVisualStyleBackColor = true;
            this.buttProgDwlPause.Click += new System.EventHandler(this.ButtProgDwlPause_Click);
            // 
            // buttProgDwlContinue
            // 
            this.buttProgDwlContinue.Location = new System.Drawing.Point(210, 88);
            this.buttProgDwlContinue.Name = "buttProgDwlContinue";
            this.buttProgDwlContinue.Size = new System.Drawing.Size(190, 26);
            this.buttProgDwlContinue.TabIndex = 5;
            this.buttProgDwlContinue.Text = "Folytatás";
            this.buttProgDwlContinue.UseVisualStyleBackColor = true;
            this.buttProgDwlContinue.Click += new System.EventHandler(this.ButtProgDwlContinue_Click);
            // 
            // buttProgDwlClear
            // 
            this.buttProgDwlClear.Location = new System.Drawing.Point(10, 120);
            this.buttProgDwlClear.Name = "buttProgDwlClear";
            this.buttProgDwlClear.Size = new System.Drawing.Size(190, 26);
            this.buttProgDwlClear.TabIndex = 6;
            this.buttProgDwlClear.Text = "Törlés";
            this.buttProgDwlClear.UseVisualStyleBackColor = true;
            this.buttProgDwlClear.Click += new System.EventHandler(this.ButtProgDwlClear_Click);
            // 
            // buttProgDwlRead
            // 
            this.buttProgDwlRead.Location = new System.Drawing.Point(210, 120);
            this.buttProgDwlRead.Name = "buttProgDwlRead";
            this.buttProgDwlRead.Size = new System.Drawing.Size(190, 26);
            this.buttProgDwlRead.TabIndex = 7;
            this.buttProgDwlRead.Text = "Ellenőrzés";
            this.buttProgDwlRead.UseVisualStyleBackColor = true;
            this.buttProgDwlRead.Click += new System.EventHandler(this.ButtProgDwlRead_Click);
            // 
            // buttProgUse
            // 
            this.buttProgUse.Location = new System.Drawing.Point(10, 152);
            this.buttProgUse.Name = "buttProgUse";
            this.buttProgUse.Size = new System.Drawing.Size(190, 26);
            this.buttProgUse.TabIndex = 8;
            this.buttProgUse.Text = "Indítás";
            this.buttProgUse.UseVisualStyleBackColor = true;
            this.buttProgUse.Click += new System.EventHandler(this.ButtProgUse_Click);
            // 
            // buttSetConfigAfterProgDwl
            // 
            this.buttSetConfigAfterProgDwl.Location = new System.Drawing.Point(210, 152);
            this.buttSetConfigAfterProgDwl.Name = "buttSetConfigAfterProgDwl";
            this.buttSetConfigAfterProgDwl.Size = new System.Drawing.Size(190, 26);
            this.buttSetConfigAfterProgDwl.TabIndex = 9;
            this.buttSetConfigAfterProgDwl.Text = "Konfiguráció visszaírása";
            this.buttSetConfigAfterProgDwl.UseVisualStyleBackColor = true;
            this.buttSetConfigAfterProgDwl.Click += new System.EventHandler(this.ButtSetConfigAfterProgDwl_Click);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(10, 214);
            this.label29.Name = "label29";
            this.label29.Text = "Készült";
            // 
            // tbCreated
            // 
            this.tbCreated.Location = new System.Drawing.Point(100, 211);
            this.tbCreated.Name = "tbCreated";
            this.tbCreated.ReadOnly = true;
            this.tbCreated.Size = new System.Drawing.Size(150, 20);
            this.tbCreated.TabIndex = 10;
            // 
            // labelConnected
            // 
            this.labelConnected.AutoSize = true;
            this.labelConnected.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelConnected.ForeColor = System.Drawing.Color.Green;
            this.labelConnected.Location = new System.Drawing.Point(8, 577);
            this.labelConnected.Name = "labelConnected";
            this.labelConnected.Text = "Kapcsolódva - kattintson a bontáshoz";
            this.labelConnected.Visible = false;
            this.labelConnected.Click += new System.EventHandler(this.LabelConnected_Click);
            // 
            // labelDisconnected
            // 
            this.labelDisconnected.AutoSize = true;
            this.labelDisconnected.ForeColor = System.Drawing.Color.Red;
            this.labelDisconnected.Location = new System.Drawing.Point(8, 577);
            this.labelDisconnected.Name = "labelDisconnected";
            this.labelDisconnected.Text = "Nincs kapcsolat";
            this.labelDisconnected.Click += new System.EventHandler(this.LabelDisconnected_Click);
            // 
            // pbProgress
            // 
            this.pbProgress.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pbProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbProgress.Location = new System.Drawing.Point(300, 573);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(24, 24);
            this.pbProgress.Visible = false;
            // 
            // labelKiloBytes
            // 
            this.labelKiloBytes.AutoSize = true;
            this.labelKiloBytes.Location = new System.Drawing.Point(330, 577);
            this.labelKiloBytes.Name = "labelKiloBytes";
            this.labelKiloBytes.Text = "";
            this.labelKiloBytes.Visible = false;
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(640, 577);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Text = "v.";
            // 
            // labelLogo
            // 
            this.labelLogo.AutoSize = true;
            this.labelLogo.Location = new System.Drawing.Point(700, 577);
            this.labelLogo.Name = "labelLogo";
            this.labelLogo.Text = "MPman";
            // 
            // tmrPocket
            // 
            this.tmrPocket.Tick += new System.EventHandler(this.TmrNextPacketTolerance_Tick);
            // 
            // tmrConnExploring
            // 
            this.tmrConnExploring.Tick += new System.EventHandler(this.TmrConnExploring_Tick);
            // 
            // tmrExit
            // 
            this.tmrExit.Tick += new System.EventHandler(this.TmrExit_Tick);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(788, 600);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.labelConnected);
            this.Controls.Add(this.labelDisconnected);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.labelKiloBytes);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelLogo);
            this.Name = "Form1";
            this.Text = "MPman";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.gbGPS.ResumeLayout(false);
            this.gbGPS.PerformLayout();
            this.gbCmin.ResumeLayout(false);
            this.gbCmin.PerformLayout();
            this.gbCmax.ResumeLayout(false);
            this.gbCmax.PerformLayout();
            this.gbCsq.ResumeLayout(false);
            this.gbCsq.PerformLayout();
            this.gbMaxErr.ResumeLayout(false);
            this.gbMaxErr.PerformLayout();
            this.gbRoaming.ResumeLayout(false);
            this.gbRoaming.PerformLayout();
            this.gbAPN.ResumeLayout(false);
            this.gbAPN.PerformLayout();
            this.gbWu.ResumeLayout(false);
            this.gbWu.PerformLayout();
            this.gbServer.ResumeLayout(false);
            this.gbServer.PerformLayout();
            this.gbCh0Limits.ResumeLayout(false);
            this.gbCh0Limits.PerformLayout();
            this.gbCh1Limits.ResumeLayout(false);
            this.gbCh1Limits.PerformLayout();
            this.gbTempLimits.ResumeLayout(false);
            this.gbTempLimits.PerformLayout();
            this.tabLimits.ResumeLayout(false);
            this.tabLimits.PerformLayout();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.tabFactoryParams.ResumeLayout(false);
            this.tabFactoryParams.PerformLayout();
            this.gbGSM.ResumeLayout(false);
            this.gbGSM.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tabComm.ResumeLayout(false);
            this.tabComm.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tabLog.ResumeLayout(false);
            this.tabLog.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.tabDwlProg.ResumeLayout(false);
            this.tabDwlProg.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabConn.ResumeLayout(false);
            this.tabConn.PerformLayout();
            this.tabData.ResumeLayout(false);
            this.tabData.PerformLayout();
            this.tabEvents.ResumeLayout(false);
            this.tabEvents.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.tabParams.ResumeLayout(false);
            this.tabParams.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
