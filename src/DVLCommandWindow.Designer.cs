namespace IxvoLin
{
    partial class DVLCommandWindow
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.RefreshSettingButton = new System.Windows.Forms.Button();
            this.InputWindow = new System.Windows.Forms.TextBox();
            this.OutputWindow = new System.Windows.Forms.TextBox();
            this.SendDiscoverButton = new System.Windows.Forms.Button();
            this.CommandResultLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.CommandResultLabelCaption = new System.Windows.Forms.Label();
            this.StaticIPoctet4 = new System.Windows.Forms.TextBox();
            this.StaticIPoctet3 = new System.Windows.Forms.TextBox();
            this.StaticIPoctet2 = new System.Windows.Forms.TextBox();
            this.StaticIPoctet1 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.FallbackIPoctet4 = new System.Windows.Forms.TextBox();
            this.FallbackIPoctet3 = new System.Windows.Forms.TextBox();
            this.FallbackIPoctet2 = new System.Windows.Forms.TextBox();
            this.FallbackIPoctet1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.HostIPPort = new System.Windows.Forms.TextBox();
            this.HostIPoctet4 = new System.Windows.Forms.TextBox();
            this.HostIPoctet3 = new System.Windows.Forms.TextBox();
            this.HostIPoctet2 = new System.Windows.Forms.TextBox();
            this.HostIPoctet1 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.SetStaticAddressButton = new System.Windows.Forms.Button();
            this.SetFallbackAddressButton = new System.Windows.Forms.Button();
            this.SetHostAddressButton = new System.Windows.Forms.Button();
            this.SetMagDeclinationButton = new System.Windows.Forms.Button();
            this.MagDeclinationTextbox = new System.Windows.Forms.TextBox();
            this.SetDVLPositionButton = new System.Windows.Forms.Button();
            this.GrabIMUCalButton = new System.Windows.Forms.Button();
            this.UnicastToMeButton = new System.Windows.Forms.Button();
            this.RebootDVLButton = new System.Windows.Forms.Button();
            this.ResetIMUButton = new System.Windows.Forms.Button();
            this.NonvolSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.DVLCommandsGroupBox = new System.Windows.Forms.GroupBox();
            this.DVLPositionTextbox = new System.Windows.Forms.TextBox();
            this.SendFreeformLabel = new System.Windows.Forms.Label();
            this.SendDVEXTLabel = new System.Windows.Forms.Label();
            this.SendGPRMCLabel = new System.Windows.Forms.Label();
            this.ToggleFreeformButton = new System.Windows.Forms.Button();
            this.ToggleDVEXTButton = new System.Windows.Forms.Button();
            this.ToggleGPRMCButton = new System.Windows.Forms.Button();
            this.CheckFirmwareButton = new System.Windows.Forms.Button();
            this.InstallFirmware = new System.Windows.Forms.GroupBox();
            this.DownloadCount = new System.Windows.Forms.Label();
            this.Watchdog = new System.Windows.Forms.Timer(this.components);
            this.BrickedRecoveryButton = new System.Windows.Forms.Button();
            this.RetweetIMULabel = new System.Windows.Forms.Label();
            this.RetweetGPSLabel = new System.Windows.Forms.Label();
            this.toggleRetweetIMUbutton = new System.Windows.Forms.Button();
            this.toggleRetweetGPSbutton = new System.Windows.Forms.Button();
            this.GPSRetweetedLabel = new System.Windows.Forms.Label();
            this.IMURetweetedLabel = new System.Windows.Forms.Label();
            this.RetweetDisplayGroupBox4 = new System.Windows.Forms.GroupBox();
            this.VelocityAdjustmentTextbox = new System.Windows.Forms.TextBox();
            this.SpeedOfSoundTextbox = new System.Windows.Forms.TextBox();
            this.SetVelocityAdjustmentButton = new System.Windows.Forms.Button();
            this.SetSpeedOfSoundButton = new System.Windows.Forms.Button();
            this.ChartKillButton = new System.Windows.Forms.Button();
            this.ChartCheckbox = new System.Windows.Forms.CheckBox();
            this.TruncCheckbox = new System.Windows.Forms.CheckBox();
            this.FileCheckbox = new System.Windows.Forms.CheckBox();
            this.PingLengthTextbox = new System.Windows.Forms.TextBox();
            this.CaptureLengthTextbox = new System.Windows.Forms.TextBox();
            this.MinimumRangeTextbox = new System.Windows.Forms.TextBox();
            this.PeriodTextbox = new System.Windows.Forms.TextBox();
            this.DSRateTextbox = new System.Windows.Forms.TextBox();
            this.HurdleTextbox = new System.Windows.Forms.TextBox();
            this.AffinityTextbox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.MostRecentManualModeCommandLabel = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.BlankingTextbox = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.UploadCount = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.RWeightTextbox = new System.Windows.Forms.TextBox();
            this.QWeightTextbox = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.PauseButton = new System.Windows.Forms.Button();
            this.ResumeButton = new System.Windows.Forms.Button();
            this.SuggestedBlankingLabel = new System.Windows.Forms.Label();
            this.SendDVPDLlabel = new System.Windows.Forms.Label();
            this.ToggleDVPDLButton = new System.Windows.Forms.Button();
            this.downloadBar = new System.Windows.Forms.ProgressBar();
            this.SensorHeadingTextbox = new System.Windows.Forms.TextBox();
            this.SensorPitchTextbox = new System.Windows.Forms.TextBox();
            this.SensorRollTextbox = new System.Windows.Forms.TextBox();
            this.SetSensorOrientationButton = new System.Windows.Forms.Button();
            this.DVLCommandWindowtoolTip = new System.Windows.Forms.ToolTip(this.components);
            this.RefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.FirmwareTimer = new System.Windows.Forms.Timer(this.components);
            this.InstallingLabel = new System.Windows.Forms.Label();
            this.SendDVKFBLabel = new System.Windows.Forms.Label();
            this.ToggleDVKFBButton = new System.Windows.Forms.Button();
            this.SendDVKFALabel = new System.Windows.Forms.Label();
            this.ToggleDVKFAButton = new System.Windows.Forms.Button();
            this.SendDVLHeartbeatsCheckBox = new System.Windows.Forms.CheckBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.label35 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.APHSigmaLimitTextbox = new System.Windows.Forms.TextBox();
            this.APHCaptureLengthBox = new System.Windows.Forms.TextBox();
            this.APHPingLengthBox = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.APHSendModeButton = new System.Windows.Forms.Button();
            this.APHManualModeMessageLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SetMavlinkIPAddressButton = new System.Windows.Forms.Button();
            this.mavIPport = new System.Windows.Forms.TextBox();
            this.mavIPoctet4 = new System.Windows.Forms.TextBox();
            this.mavIPoctet3 = new System.Windows.Forms.TextBox();
            this.mavIPoctet2 = new System.Windows.Forms.TextBox();
            this.mavIPoctet1 = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.labelxx = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.SendDVKFCLabel = new System.Windows.Forms.Label();
            this.ToggleDVKFCButton = new System.Windows.Forms.Button();
            this.label39 = new System.Windows.Forms.Label();
            this.APHVmodeTextbox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.APHSysModeTextbox = new System.Windows.Forms.TextBox();
            this.SendMavlinkDistanceLabel = new System.Windows.Forms.Label();
            this.ToggleMAVlinkDistanceButton = new System.Windows.Forms.Button();
            this.DVLSimPauseButton = new System.Windows.Forms.Button();
            this.DVLSimResumeButton = new System.Windows.Forms.Button();
            this.DVLSimCountLabel = new System.Windows.Forms.Label();
            this.DVLSimEndButton = new System.Windows.Forms.Button();
            this.SendDVPDXLabel = new System.Windows.Forms.Label();
            this.ToggleDVPDXButton = new System.Windows.Forms.Button();
            this.ModelLabel = new System.Windows.Forms.Label();
            this.ToggleMavlinkAutoOriginButton = new System.Windows.Forms.Button();
            this.MavlinkAutoOriginLabel = new System.Windows.Forms.Label();
            this.SendPosToMAVlinkCheckbox = new System.Windows.Forms.CheckBox();
            this.UseGPSforPositionCheckbox = new System.Windows.Forms.CheckBox();
            this.GPSLocationTimer = new System.Windows.Forms.Timer(this.components);
            this.TogglePoolModeButton = new System.Windows.Forms.Button();
            this.PoolModeLabel = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.NonvolSettingsGroupBox.SuspendLayout();
            this.DVLCommandsGroupBox.SuspendLayout();
            this.InstallFirmware.SuspendLayout();
            this.RetweetDisplayGroupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // RefreshSettingButton
            // 
            this.RefreshSettingButton.Location = new System.Drawing.Point(214, 14);
            this.RefreshSettingButton.Name = "RefreshSettingButton";
            this.RefreshSettingButton.Size = new System.Drawing.Size(112, 23);
            this.RefreshSettingButton.TabIndex = 0;
            this.RefreshSettingButton.Text = "Refresh Settings";
            this.RefreshSettingButton.UseVisualStyleBackColor = true;
            this.RefreshSettingButton.Click += new System.EventHandler(this.RefreshSettingButton_Click);
            // 
            // InputWindow
            // 
            this.InputWindow.Location = new System.Drawing.Point(70, 484);
            this.InputWindow.Name = "InputWindow";
            this.InputWindow.Size = new System.Drawing.Size(271, 20);
            this.InputWindow.TabIndex = 1;
            this.InputWindow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputWindow_KeyDown);
            // 
            // OutputWindow
            // 
            this.OutputWindow.Location = new System.Drawing.Point(347, 362);
            this.OutputWindow.Multiline = true;
            this.OutputWindow.Name = "OutputWindow";
            this.OutputWindow.ReadOnly = true;
            this.OutputWindow.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.OutputWindow.Size = new System.Drawing.Size(329, 116);
            this.OutputWindow.TabIndex = 2;
            // 
            // SendDiscoverButton
            // 
            this.SendDiscoverButton.Location = new System.Drawing.Point(112, 234);
            this.SendDiscoverButton.Name = "SendDiscoverButton";
            this.SendDiscoverButton.Size = new System.Drawing.Size(100, 23);
            this.SendDiscoverButton.TabIndex = 3;
            this.SendDiscoverButton.Text = "Send Discover";
            this.SendDiscoverButton.UseVisualStyleBackColor = true;
            this.SendDiscoverButton.Click += new System.EventHandler(this.SendDiscoverButton_Click);
            // 
            // CommandResultLabel
            // 
            this.CommandResultLabel.Location = new System.Drawing.Point(393, 487);
            this.CommandResultLabel.Name = "CommandResultLabel";
            this.CommandResultLabel.Size = new System.Drawing.Size(283, 17);
            this.CommandResultLabel.TabIndex = 4;
            this.CommandResultLabel.Text = "--";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 487);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(51, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Command:";
            // 
            // CommandResultLabelCaption
            // 
            this.CommandResultLabelCaption.AutoSize = true;
            this.CommandResultLabelCaption.Location = new System.Drawing.Point(347, 487);
            this.CommandResultLabelCaption.Name = "CommandResultLabelCaption";
            this.CommandResultLabelCaption.Size = new System.Drawing.Size(45, 13);
            this.CommandResultLabelCaption.TabIndex = 6;
            this.CommandResultLabelCaption.Text = "Result:";
            // 
            // StaticIPoctet4
            // 
            this.StaticIPoctet4.Location = new System.Drawing.Point(226, 45);
            this.StaticIPoctet4.MaxLength = 3;
            this.StaticIPoctet4.Name = "StaticIPoctet4";
            this.StaticIPoctet4.Size = new System.Drawing.Size(30, 20);
            this.StaticIPoctet4.TabIndex = 7;
            this.StaticIPoctet4.TextChanged += new System.EventHandler(this.OctetTextChanged);
            // 
            // StaticIPoctet3
            // 
            this.StaticIPoctet3.Location = new System.Drawing.Point(188, 45);
            this.StaticIPoctet3.MaxLength = 3;
            this.StaticIPoctet3.Name = "StaticIPoctet3";
            this.StaticIPoctet3.Size = new System.Drawing.Size(30, 20);
            this.StaticIPoctet3.TabIndex = 8;
            this.StaticIPoctet3.TextChanged += new System.EventHandler(this.OctetTextChanged);
            // 
            // StaticIPoctet2
            // 
            this.StaticIPoctet2.Location = new System.Drawing.Point(150, 45);
            this.StaticIPoctet2.MaxLength = 3;
            this.StaticIPoctet2.Name = "StaticIPoctet2";
            this.StaticIPoctet2.Size = new System.Drawing.Size(30, 20);
            this.StaticIPoctet2.TabIndex = 9;
            this.StaticIPoctet2.TextChanged += new System.EventHandler(this.OctetTextChanged);
            // 
            // StaticIPoctet1
            // 
            this.StaticIPoctet1.Location = new System.Drawing.Point(112, 45);
            this.StaticIPoctet1.MaxLength = 3;
            this.StaticIPoctet1.Name = "StaticIPoctet1";
            this.StaticIPoctet1.Size = new System.Drawing.Size(30, 20);
            this.StaticIPoctet1.TabIndex = 10;
            this.StaticIPoctet1.TextChanged += new System.EventHandler(this.OctetTextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(142, 49);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(8, 13);
            this.label13.TabIndex = 11;
            this.label13.Text = ".";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(180, 49);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(8, 13);
            this.label12.TabIndex = 12;
            this.label12.Text = ".";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(218, 49);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(8, 13);
            this.label11.TabIndex = 13;
            this.label11.Text = ".";
            // 
            // FallbackIPoctet4
            // 
            this.FallbackIPoctet4.Location = new System.Drawing.Point(226, 73);
            this.FallbackIPoctet4.MaxLength = 3;
            this.FallbackIPoctet4.Name = "FallbackIPoctet4";
            this.FallbackIPoctet4.Size = new System.Drawing.Size(30, 20);
            this.FallbackIPoctet4.TabIndex = 14;
            this.FallbackIPoctet4.TextChanged += new System.EventHandler(this.OctetTextChanged);
            // 
            // FallbackIPoctet3
            // 
            this.FallbackIPoctet3.Location = new System.Drawing.Point(188, 73);
            this.FallbackIPoctet3.MaxLength = 3;
            this.FallbackIPoctet3.Name = "FallbackIPoctet3";
            this.FallbackIPoctet3.Size = new System.Drawing.Size(30, 20);
            this.FallbackIPoctet3.TabIndex = 15;
            this.FallbackIPoctet3.TextChanged += new System.EventHandler(this.OctetTextChanged);
            // 
            // FallbackIPoctet2
            // 
            this.FallbackIPoctet2.Location = new System.Drawing.Point(150, 73);
            this.FallbackIPoctet2.MaxLength = 3;
            this.FallbackIPoctet2.Name = "FallbackIPoctet2";
            this.FallbackIPoctet2.Size = new System.Drawing.Size(30, 20);
            this.FallbackIPoctet2.TabIndex = 16;
            this.FallbackIPoctet2.TextChanged += new System.EventHandler(this.OctetTextChanged);
            // 
            // FallbackIPoctet1
            // 
            this.FallbackIPoctet1.Location = new System.Drawing.Point(112, 73);
            this.FallbackIPoctet1.MaxLength = 3;
            this.FallbackIPoctet1.Name = "FallbackIPoctet1";
            this.FallbackIPoctet1.Size = new System.Drawing.Size(30, 20);
            this.FallbackIPoctet1.TabIndex = 17;
            this.FallbackIPoctet1.TextChanged += new System.EventHandler(this.OctetTextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(142, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(8, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = ".";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(180, 77);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(8, 13);
            this.label6.TabIndex = 19;
            this.label6.Text = ".";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(218, 77);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(8, 13);
            this.label7.TabIndex = 20;
            this.label7.Text = ".";
            // 
            // HostIPPort
            // 
            this.HostIPPort.Location = new System.Drawing.Point(264, 101);
            this.HostIPPort.MaxLength = 5;
            this.HostIPPort.Name = "HostIPPort";
            this.HostIPPort.Size = new System.Drawing.Size(50, 20);
            this.HostIPPort.TabIndex = 21;
            this.HostIPPort.TextChanged += new System.EventHandler(this.HostIPPort_TextChanged);
            // 
            // HostIPoctet4
            // 
            this.HostIPoctet4.Location = new System.Drawing.Point(226, 101);
            this.HostIPoctet4.MaxLength = 3;
            this.HostIPoctet4.Name = "HostIPoctet4";
            this.HostIPoctet4.Size = new System.Drawing.Size(30, 20);
            this.HostIPoctet4.TabIndex = 22;
            this.HostIPoctet4.TextChanged += new System.EventHandler(this.OctetTextChanged);
            // 
            // HostIPoctet3
            // 
            this.HostIPoctet3.Location = new System.Drawing.Point(188, 101);
            this.HostIPoctet3.MaxLength = 3;
            this.HostIPoctet3.Name = "HostIPoctet3";
            this.HostIPoctet3.Size = new System.Drawing.Size(30, 20);
            this.HostIPoctet3.TabIndex = 23;
            this.HostIPoctet3.TextChanged += new System.EventHandler(this.OctetTextChanged);
            // 
            // HostIPoctet2
            // 
            this.HostIPoctet2.Location = new System.Drawing.Point(150, 101);
            this.HostIPoctet2.MaxLength = 3;
            this.HostIPoctet2.Name = "HostIPoctet2";
            this.HostIPoctet2.Size = new System.Drawing.Size(30, 20);
            this.HostIPoctet2.TabIndex = 24;
            this.HostIPoctet2.TextChanged += new System.EventHandler(this.OctetTextChanged);
            // 
            // HostIPoctet1
            // 
            this.HostIPoctet1.Location = new System.Drawing.Point(112, 101);
            this.HostIPoctet1.MaxLength = 3;
            this.HostIPoctet1.Name = "HostIPoctet1";
            this.HostIPoctet1.Size = new System.Drawing.Size(30, 20);
            this.HostIPoctet1.TabIndex = 25;
            this.HostIPoctet1.TextChanged += new System.EventHandler(this.OctetTextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(142, 105);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(8, 13);
            this.label8.TabIndex = 26;
            this.label8.Text = ".";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(180, 105);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(8, 13);
            this.label9.TabIndex = 27;
            this.label9.Text = ".";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(218, 105);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(8, 13);
            this.label10.TabIndex = 28;
            this.label10.Text = ".";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(256, 105);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(8, 13);
            this.label15.TabIndex = 29;
            this.label15.Text = ":";
            // 
            // SetStaticAddressButton
            // 
            this.SetStaticAddressButton.Location = new System.Drawing.Point(8, 44);
            this.SetStaticAddressButton.Name = "SetStaticAddressButton";
            this.SetStaticAddressButton.Size = new System.Drawing.Size(100, 23);
            this.SetStaticAddressButton.TabIndex = 30;
            this.SetStaticAddressButton.Text = "Set Static IP";
            this.SetStaticAddressButton.UseVisualStyleBackColor = true;
            this.SetStaticAddressButton.Click += new System.EventHandler(this.SetStaticAddressButton_Click);
            // 
            // SetFallbackAddressButton
            // 
            this.SetFallbackAddressButton.Location = new System.Drawing.Point(8, 72);
            this.SetFallbackAddressButton.Name = "SetFallbackAddressButton";
            this.SetFallbackAddressButton.Size = new System.Drawing.Size(100, 23);
            this.SetFallbackAddressButton.TabIndex = 31;
            this.SetFallbackAddressButton.Text = "Set Fallback IP";
            this.SetFallbackAddressButton.UseVisualStyleBackColor = true;
            this.SetFallbackAddressButton.Click += new System.EventHandler(this.SetFallbackAddressButton_Click);
            // 
            // SetHostAddressButton
            // 
            this.SetHostAddressButton.Location = new System.Drawing.Point(8, 100);
            this.SetHostAddressButton.Name = "SetHostAddressButton";
            this.SetHostAddressButton.Size = new System.Drawing.Size(100, 23);
            this.SetHostAddressButton.TabIndex = 32;
            this.SetHostAddressButton.Text = "Set Host IP";
            this.SetHostAddressButton.UseVisualStyleBackColor = true;
            this.SetHostAddressButton.Click += new System.EventHandler(this.SetHostAddressButton_Click);
            // 
            // SetMagDeclinationButton
            // 
            this.SetMagDeclinationButton.Location = new System.Drawing.Point(8, 160);
            this.SetMagDeclinationButton.Name = "SetMagDeclinationButton";
            this.SetMagDeclinationButton.Size = new System.Drawing.Size(130, 23);
            this.SetMagDeclinationButton.TabIndex = 33;
            this.SetMagDeclinationButton.Text = "Set Declination";
            this.SetMagDeclinationButton.UseVisualStyleBackColor = true;
            this.SetMagDeclinationButton.Click += new System.EventHandler(this.SetMagDeclinationButton_Click);
            // 
            // MagDeclinationTextbox
            // 
            this.MagDeclinationTextbox.Location = new System.Drawing.Point(142, 161);
            this.MagDeclinationTextbox.Name = "MagDeclinationTextbox";
            this.MagDeclinationTextbox.Size = new System.Drawing.Size(60, 20);
            this.MagDeclinationTextbox.TabIndex = 34;
            // 
            // SetDVLPositionButton
            // 
            this.SetDVLPositionButton.Location = new System.Drawing.Point(224, 18);
            this.SetDVLPositionButton.Name = "SetDVLPositionButton";
            this.SetDVLPositionButton.Size = new System.Drawing.Size(102, 23);
            this.SetDVLPositionButton.TabIndex = 35;
            this.SetDVLPositionButton.Text = "Set Position";
            this.SetDVLPositionButton.UseVisualStyleBackColor = true;
            this.SetDVLPositionButton.Click += new System.EventHandler(this.SetDVLPositionButton_Click);
            // 
            // GrabIMUCalButton
            // 
            this.GrabIMUCalButton.Location = new System.Drawing.Point(8, 206);
            this.GrabIMUCalButton.Name = "GrabIMUCalButton";
            this.GrabIMUCalButton.Size = new System.Drawing.Size(100, 23);
            this.GrabIMUCalButton.TabIndex = 36;
            this.GrabIMUCalButton.Text = "Grab IMU Cal";
            this.GrabIMUCalButton.UseVisualStyleBackColor = true;
            this.GrabIMUCalButton.Click += new System.EventHandler(this.GrabIMUCalButton_Click);
            // 
            // UnicastToMeButton
            // 
            this.UnicastToMeButton.Location = new System.Drawing.Point(216, 206);
            this.UnicastToMeButton.Name = "UnicastToMeButton";
            this.UnicastToMeButton.Size = new System.Drawing.Size(104, 23);
            this.UnicastToMeButton.TabIndex = 37;
            this.UnicastToMeButton.Text = "Unicast To Me";
            this.UnicastToMeButton.UseVisualStyleBackColor = true;
            this.UnicastToMeButton.Click += new System.EventHandler(this.UnicastToMeButton_Click);
            // 
            // RebootDVLButton
            // 
            this.RebootDVLButton.Location = new System.Drawing.Point(8, 234);
            this.RebootDVLButton.Name = "RebootDVLButton";
            this.RebootDVLButton.Size = new System.Drawing.Size(100, 23);
            this.RebootDVLButton.TabIndex = 38;
            this.RebootDVLButton.Text = "Reboot";
            this.RebootDVLButton.UseVisualStyleBackColor = true;
            this.RebootDVLButton.Click += new System.EventHandler(this.RebootDVLButton_Click);
            // 
            // ResetIMUButton
            // 
            this.ResetIMUButton.Location = new System.Drawing.Point(112, 206);
            this.ResetIMUButton.Name = "ResetIMUButton";
            this.ResetIMUButton.Size = new System.Drawing.Size(100, 23);
            this.ResetIMUButton.TabIndex = 39;
            this.ResetIMUButton.Text = "Reset IMU";
            this.ResetIMUButton.UseVisualStyleBackColor = true;
            this.ResetIMUButton.Click += new System.EventHandler(this.ResetIMUButton_Click);
            // 
            // NonvolSettingsGroupBox
            // 
            this.NonvolSettingsGroupBox.Controls.Add(this.RefreshSettingButton);
            this.NonvolSettingsGroupBox.Controls.Add(this.StaticIPoctet4);
            this.NonvolSettingsGroupBox.Controls.Add(this.StaticIPoctet3);
            this.NonvolSettingsGroupBox.Controls.Add(this.StaticIPoctet2);
            this.NonvolSettingsGroupBox.Controls.Add(this.StaticIPoctet1);
            this.NonvolSettingsGroupBox.Controls.Add(this.label13);
            this.NonvolSettingsGroupBox.Controls.Add(this.label12);
            this.NonvolSettingsGroupBox.Controls.Add(this.label11);
            this.NonvolSettingsGroupBox.Controls.Add(this.FallbackIPoctet4);
            this.NonvolSettingsGroupBox.Controls.Add(this.FallbackIPoctet3);
            this.NonvolSettingsGroupBox.Controls.Add(this.FallbackIPoctet2);
            this.NonvolSettingsGroupBox.Controls.Add(this.FallbackIPoctet1);
            this.NonvolSettingsGroupBox.Controls.Add(this.label4);
            this.NonvolSettingsGroupBox.Controls.Add(this.label6);
            this.NonvolSettingsGroupBox.Controls.Add(this.label7);
            this.NonvolSettingsGroupBox.Controls.Add(this.HostIPPort);
            this.NonvolSettingsGroupBox.Controls.Add(this.HostIPoctet4);
            this.NonvolSettingsGroupBox.Controls.Add(this.HostIPoctet3);
            this.NonvolSettingsGroupBox.Controls.Add(this.HostIPoctet2);
            this.NonvolSettingsGroupBox.Controls.Add(this.HostIPoctet1);
            this.NonvolSettingsGroupBox.Controls.Add(this.label8);
            this.NonvolSettingsGroupBox.Controls.Add(this.label9);
            this.NonvolSettingsGroupBox.Controls.Add(this.label10);
            this.NonvolSettingsGroupBox.Controls.Add(this.label15);
            this.NonvolSettingsGroupBox.Controls.Add(this.SetStaticAddressButton);
            this.NonvolSettingsGroupBox.Controls.Add(this.SetFallbackAddressButton);
            this.NonvolSettingsGroupBox.Controls.Add(this.SetHostAddressButton);
            this.NonvolSettingsGroupBox.Controls.Add(this.SetMagDeclinationButton);
            this.NonvolSettingsGroupBox.Controls.Add(this.MagDeclinationTextbox);
            this.NonvolSettingsGroupBox.Controls.Add(this.VelocityAdjustmentTextbox);
            this.NonvolSettingsGroupBox.Controls.Add(this.SpeedOfSoundTextbox);
            this.NonvolSettingsGroupBox.Controls.Add(this.SetVelocityAdjustmentButton);
            this.NonvolSettingsGroupBox.Controls.Add(this.SetSpeedOfSoundButton);
            this.NonvolSettingsGroupBox.Controls.Add(this.label23);
            this.NonvolSettingsGroupBox.Controls.Add(this.label24);
            this.NonvolSettingsGroupBox.Controls.Add(this.label25);
            this.NonvolSettingsGroupBox.Controls.Add(this.SensorHeadingTextbox);
            this.NonvolSettingsGroupBox.Controls.Add(this.SensorPitchTextbox);
            this.NonvolSettingsGroupBox.Controls.Add(this.SensorRollTextbox);
            this.NonvolSettingsGroupBox.Controls.Add(this.SetSensorOrientationButton);
            this.NonvolSettingsGroupBox.Controls.Add(this.SetMavlinkIPAddressButton);
            this.NonvolSettingsGroupBox.Controls.Add(this.mavIPport);
            this.NonvolSettingsGroupBox.Controls.Add(this.mavIPoctet4);
            this.NonvolSettingsGroupBox.Controls.Add(this.mavIPoctet3);
            this.NonvolSettingsGroupBox.Controls.Add(this.mavIPoctet2);
            this.NonvolSettingsGroupBox.Controls.Add(this.mavIPoctet1);
            this.NonvolSettingsGroupBox.Controls.Add(this.label34);
            this.NonvolSettingsGroupBox.Controls.Add(this.labelxx);
            this.NonvolSettingsGroupBox.Controls.Add(this.label44);
            this.NonvolSettingsGroupBox.Controls.Add(this.label45);
            this.NonvolSettingsGroupBox.Controls.Add(this.ModelLabel);
            this.NonvolSettingsGroupBox.Location = new System.Drawing.Point(6, 4);
            this.NonvolSettingsGroupBox.Name = "NonvolSettingsGroupBox";
            this.NonvolSettingsGroupBox.Size = new System.Drawing.Size(335, 296);
            this.NonvolSettingsGroupBox.TabIndex = 40;
            this.NonvolSettingsGroupBox.TabStop = false;
            this.NonvolSettingsGroupBox.Text = "Non-volatile Settings";
            // 
            // DVLCommandsGroupBox
            // 
            this.DVLCommandsGroupBox.Controls.Add(this.SendDiscoverButton);
            this.DVLCommandsGroupBox.Controls.Add(this.GrabIMUCalButton);
            this.DVLCommandsGroupBox.Controls.Add(this.UnicastToMeButton);
            this.DVLCommandsGroupBox.Controls.Add(this.RebootDVLButton);
            this.DVLCommandsGroupBox.Controls.Add(this.ResetIMUButton);
            this.DVLCommandsGroupBox.Controls.Add(this.SendFreeformLabel);
            this.DVLCommandsGroupBox.Controls.Add(this.SendDVEXTLabel);
            this.DVLCommandsGroupBox.Controls.Add(this.SendGPRMCLabel);
            this.DVLCommandsGroupBox.Controls.Add(this.ToggleFreeformButton);
            this.DVLCommandsGroupBox.Controls.Add(this.ToggleDVEXTButton);
            this.DVLCommandsGroupBox.Controls.Add(this.ToggleGPRMCButton);
            this.DVLCommandsGroupBox.Controls.Add(this.RetweetIMULabel);
            this.DVLCommandsGroupBox.Controls.Add(this.RetweetGPSLabel);
            this.DVLCommandsGroupBox.Controls.Add(this.toggleRetweetIMUbutton);
            this.DVLCommandsGroupBox.Controls.Add(this.toggleRetweetGPSbutton);
            this.DVLCommandsGroupBox.Controls.Add(this.PauseButton);
            this.DVLCommandsGroupBox.Controls.Add(this.ResumeButton);
            this.DVLCommandsGroupBox.Controls.Add(this.SendDVPDLlabel);
            this.DVLCommandsGroupBox.Controls.Add(this.ToggleDVPDLButton);
            this.DVLCommandsGroupBox.Controls.Add(this.SendDVKFBLabel);
            this.DVLCommandsGroupBox.Controls.Add(this.ToggleDVKFBButton);
            this.DVLCommandsGroupBox.Controls.Add(this.SendDVKFALabel);
            this.DVLCommandsGroupBox.Controls.Add(this.ToggleDVKFAButton);
            this.DVLCommandsGroupBox.Controls.Add(this.SendDVLHeartbeatsCheckBox);
            this.DVLCommandsGroupBox.Controls.Add(this.SendDVKFCLabel);
            this.DVLCommandsGroupBox.Controls.Add(this.ToggleDVKFCButton);
            this.DVLCommandsGroupBox.Controls.Add(this.SendMavlinkDistanceLabel);
            this.DVLCommandsGroupBox.Controls.Add(this.ToggleMAVlinkDistanceButton);
            this.DVLCommandsGroupBox.Controls.Add(this.SendDVPDXLabel);
            this.DVLCommandsGroupBox.Controls.Add(this.ToggleDVPDXButton);
            this.DVLCommandsGroupBox.Controls.Add(this.ToggleMavlinkAutoOriginButton);
            this.DVLCommandsGroupBox.Controls.Add(this.MavlinkAutoOriginLabel);
            this.DVLCommandsGroupBox.Controls.Add(this.TogglePoolModeButton);
            this.DVLCommandsGroupBox.Controls.Add(this.PoolModeLabel);
            this.DVLCommandsGroupBox.Location = new System.Drawing.Point(347, 4);
            this.DVLCommandsGroupBox.Name = "DVLCommandsGroupBox";
            this.DVLCommandsGroupBox.Size = new System.Drawing.Size(329, 292);
            this.DVLCommandsGroupBox.TabIndex = 41;
            this.DVLCommandsGroupBox.TabStop = false;
            this.DVLCommandsGroupBox.Text = "DVL Commands";
            // 
            // DVLPositionTextbox
            // 
            this.DVLPositionTextbox.Location = new System.Drawing.Point(8, 20);
            this.DVLPositionTextbox.Name = "DVLPositionTextbox";
            this.DVLPositionTextbox.Size = new System.Drawing.Size(210, 20);
            this.DVLPositionTextbox.TabIndex = 42;
            // 
            // SendFreeformLabel
            // 
            this.SendFreeformLabel.Location = new System.Drawing.Point(124, 75);
            this.SendFreeformLabel.Name = "SendFreeformLabel";
            this.SendFreeformLabel.Size = new System.Drawing.Size(36, 17);
            this.SendFreeformLabel.TabIndex = 43;
            this.SendFreeformLabel.Text = "--";
            // 
            // SendDVEXTLabel
            // 
            this.SendDVEXTLabel.Location = new System.Drawing.Point(124, 49);
            this.SendDVEXTLabel.Name = "SendDVEXTLabel";
            this.SendDVEXTLabel.Size = new System.Drawing.Size(36, 17);
            this.SendDVEXTLabel.TabIndex = 44;
            this.SendDVEXTLabel.Text = "--";
            // 
            // SendGPRMCLabel
            // 
            this.SendGPRMCLabel.Location = new System.Drawing.Point(124, 23);
            this.SendGPRMCLabel.Name = "SendGPRMCLabel";
            this.SendGPRMCLabel.Size = new System.Drawing.Size(36, 17);
            this.SendGPRMCLabel.TabIndex = 45;
            this.SendGPRMCLabel.Text = "--";
            // 
            // ToggleFreeformButton
            // 
            this.ToggleFreeformButton.Location = new System.Drawing.Point(8, 70);
            this.ToggleFreeformButton.Name = "ToggleFreeformButton";
            this.ToggleFreeformButton.Size = new System.Drawing.Size(112, 23);
            this.ToggleFreeformButton.TabIndex = 46;
            this.ToggleFreeformButton.Text = "Send Freeform";
            this.ToggleFreeformButton.UseVisualStyleBackColor = true;
            this.ToggleFreeformButton.Click += new System.EventHandler(this.ToggleFreeformButton_Click);
            // 
            // ToggleDVEXTButton
            // 
            this.ToggleDVEXTButton.Location = new System.Drawing.Point(8, 44);
            this.ToggleDVEXTButton.Name = "ToggleDVEXTButton";
            this.ToggleDVEXTButton.Size = new System.Drawing.Size(112, 23);
            this.ToggleDVEXTButton.TabIndex = 47;
            this.ToggleDVEXTButton.Text = "Send DVEXT";
            this.ToggleDVEXTButton.UseVisualStyleBackColor = true;
            this.ToggleDVEXTButton.Click += new System.EventHandler(this.ToggleDVEXTButton_Click);
            // 
            // ToggleGPRMCButton
            // 
            this.ToggleGPRMCButton.Location = new System.Drawing.Point(8, 18);
            this.ToggleGPRMCButton.Name = "ToggleGPRMCButton";
            this.ToggleGPRMCButton.Size = new System.Drawing.Size(112, 23);
            this.ToggleGPRMCButton.TabIndex = 48;
            this.ToggleGPRMCButton.Text = "Send GPRMC";
            this.ToggleGPRMCButton.UseVisualStyleBackColor = true;
            this.ToggleGPRMCButton.Click += new System.EventHandler(this.ToggleGPRMCButton_Click);
            // 
            // CheckFirmwareButton
            // 
            this.CheckFirmwareButton.Location = new System.Drawing.Point(8, 18);
            this.CheckFirmwareButton.Name = "CheckFirmwareButton";
            this.CheckFirmwareButton.Size = new System.Drawing.Size(150, 23);
            this.CheckFirmwareButton.TabIndex = 49;
            this.CheckFirmwareButton.Text = "Check for New Firmware";
            this.CheckFirmwareButton.UseVisualStyleBackColor = true;
            this.CheckFirmwareButton.Click += new System.EventHandler(this.CheckFirmwareButton_Click);
            // 
            // InstallFirmware
            // 
            this.InstallFirmware.Controls.Add(this.CheckFirmwareButton);
            this.InstallFirmware.Controls.Add(this.DownloadCount);
            this.InstallFirmware.Controls.Add(this.BrickedRecoveryButton);
            this.InstallFirmware.Controls.Add(this.downloadBar);
            this.InstallFirmware.Controls.Add(this.InstallingLabel);
            this.InstallFirmware.Location = new System.Drawing.Point(6, 382);
            this.InstallFirmware.Name = "InstallFirmware";
            this.InstallFirmware.Size = new System.Drawing.Size(335, 96);
            this.InstallFirmware.TabIndex = 50;
            this.InstallFirmware.TabStop = false;
            this.InstallFirmware.Text = "Firmware";
            // 
            // DownloadCount
            // 
            this.DownloadCount.Location = new System.Drawing.Point(176, 48);
            this.DownloadCount.Name = "DownloadCount";
            this.DownloadCount.Size = new System.Drawing.Size(150, 17);
            this.DownloadCount.TabIndex = 51;
            this.DownloadCount.Text = "";
            // 
            // Watchdog
            // 
            this.Watchdog.Interval = 1000;
            this.Watchdog.Tick += new System.EventHandler(this.Watchdog_Tick);
            // 
            // BrickedRecoveryButton
            // 
            this.BrickedRecoveryButton.Location = new System.Drawing.Point(176, 18);
            this.BrickedRecoveryButton.Name = "BrickedRecoveryButton";
            this.BrickedRecoveryButton.Size = new System.Drawing.Size(150, 23);
            this.BrickedRecoveryButton.TabIndex = 52;
            this.BrickedRecoveryButton.Text = "Bricked Recovery";
            this.BrickedRecoveryButton.UseVisualStyleBackColor = true;
            this.BrickedRecoveryButton.Click += new System.EventHandler(this.BrickedRecoveryButton_Click);
            // 
            // RetweetIMULabel
            // 
            this.RetweetIMULabel.Location = new System.Drawing.Point(282, 153);
            this.RetweetIMULabel.Name = "RetweetIMULabel";
            this.RetweetIMULabel.Size = new System.Drawing.Size(36, 17);
            this.RetweetIMULabel.TabIndex = 53;
            this.RetweetIMULabel.Text = "--";
            // 
            // RetweetGPSLabel
            // 
            this.RetweetGPSLabel.Location = new System.Drawing.Point(282, 127);
            this.RetweetGPSLabel.Name = "RetweetGPSLabel";
            this.RetweetGPSLabel.Size = new System.Drawing.Size(36, 17);
            this.RetweetGPSLabel.TabIndex = 54;
            this.RetweetGPSLabel.Text = "--";
            // 
            // toggleRetweetIMUbutton
            // 
            this.toggleRetweetIMUbutton.Location = new System.Drawing.Point(166, 148);
            this.toggleRetweetIMUbutton.Name = "toggleRetweetIMUbutton";
            this.toggleRetweetIMUbutton.Size = new System.Drawing.Size(112, 23);
            this.toggleRetweetIMUbutton.TabIndex = 55;
            this.toggleRetweetIMUbutton.Text = "Retweet IMU";
            this.toggleRetweetIMUbutton.UseVisualStyleBackColor = true;
            this.toggleRetweetIMUbutton.Click += new System.EventHandler(this.ToggleRetweetIMUbutton_Click);
            // 
            // toggleRetweetGPSbutton
            // 
            this.toggleRetweetGPSbutton.Location = new System.Drawing.Point(166, 122);
            this.toggleRetweetGPSbutton.Name = "toggleRetweetGPSbutton";
            this.toggleRetweetGPSbutton.Size = new System.Drawing.Size(112, 23);
            this.toggleRetweetGPSbutton.TabIndex = 56;
            this.toggleRetweetGPSbutton.Text = "Retweet GPS";
            this.toggleRetweetGPSbutton.UseVisualStyleBackColor = true;
            this.toggleRetweetGPSbutton.Click += new System.EventHandler(this.ToggleRetweetGPSbutton_Click);
            // 
            // GPSRetweetedLabel
            // 
            this.GPSRetweetedLabel.Location = new System.Drawing.Point(8, 17);
            this.GPSRetweetedLabel.Name = "GPSRetweetedLabel";
            this.GPSRetweetedLabel.Size = new System.Drawing.Size(313, 17);
            this.GPSRetweetedLabel.TabIndex = 57;
            this.GPSRetweetedLabel.Text = "GPS: --";
            // 
            // IMURetweetedLabel
            // 
            this.IMURetweetedLabel.Location = new System.Drawing.Point(8, 36);
            this.IMURetweetedLabel.Name = "IMURetweetedLabel";
            this.IMURetweetedLabel.Size = new System.Drawing.Size(313, 17);
            this.IMURetweetedLabel.TabIndex = 58;
            this.IMURetweetedLabel.Text = "IMU: --";
            // 
            // RetweetDisplayGroupBox4
            // 
            this.RetweetDisplayGroupBox4.Controls.Add(this.GPSRetweetedLabel);
            this.RetweetDisplayGroupBox4.Controls.Add(this.IMURetweetedLabel);
            this.RetweetDisplayGroupBox4.Location = new System.Drawing.Point(347, 300);
            this.RetweetDisplayGroupBox4.Name = "RetweetDisplayGroupBox4";
            this.RetweetDisplayGroupBox4.Size = new System.Drawing.Size(329, 58);
            this.RetweetDisplayGroupBox4.TabIndex = 59;
            this.RetweetDisplayGroupBox4.TabStop = false;
            this.RetweetDisplayGroupBox4.Text = "Retweets";
            // 
            // VelocityAdjustmentTextbox
            // 
            this.VelocityAdjustmentTextbox.Location = new System.Drawing.Point(142, 217);
            this.VelocityAdjustmentTextbox.Name = "VelocityAdjustmentTextbox";
            this.VelocityAdjustmentTextbox.Size = new System.Drawing.Size(60, 20);
            this.VelocityAdjustmentTextbox.TabIndex = 60;
            this.VelocityAdjustmentTextbox.TextChanged += new System.EventHandler(this.VelocityAdjustmentTextbox_TextChanged);
            // 
            // SpeedOfSoundTextbox
            // 
            this.SpeedOfSoundTextbox.Location = new System.Drawing.Point(142, 189);
            this.SpeedOfSoundTextbox.Name = "SpeedOfSoundTextbox";
            this.SpeedOfSoundTextbox.Size = new System.Drawing.Size(60, 20);
            this.SpeedOfSoundTextbox.TabIndex = 61;
            this.SpeedOfSoundTextbox.TextChanged += new System.EventHandler(this.SpeedOfSoundTextbox_TextChanged);
            // 
            // SetVelocityAdjustmentButton
            // 
            this.SetVelocityAdjustmentButton.Location = new System.Drawing.Point(8, 216);
            this.SetVelocityAdjustmentButton.Name = "SetVelocityAdjustmentButton";
            this.SetVelocityAdjustmentButton.Size = new System.Drawing.Size(130, 23);
            this.SetVelocityAdjustmentButton.TabIndex = 62;
            this.SetVelocityAdjustmentButton.Text = "Set Velocity Adj.";
            this.SetVelocityAdjustmentButton.UseVisualStyleBackColor = true;
            this.SetVelocityAdjustmentButton.Click += new System.EventHandler(this.SetVelocityAdjustmentButton_Click);
            // 
            // SetSpeedOfSoundButton
            // 
            this.SetSpeedOfSoundButton.Location = new System.Drawing.Point(8, 188);
            this.SetSpeedOfSoundButton.Name = "SetSpeedOfSoundButton";
            this.SetSpeedOfSoundButton.Size = new System.Drawing.Size(130, 23);
            this.SetSpeedOfSoundButton.TabIndex = 63;
            this.SetSpeedOfSoundButton.Text = "Set Speed of Sound";
            this.SetSpeedOfSoundButton.UseVisualStyleBackColor = true;
            this.SetSpeedOfSoundButton.Click += new System.EventHandler(this.SetSpeedOfSoundButton_Click);
            // 
            // ChartKillButton
            // 
            this.ChartKillButton.Location = new System.Drawing.Point(347, 674);
            this.ChartKillButton.Name = "ChartKillButton";
            this.ChartKillButton.Size = new System.Drawing.Size(110, 23);
            this.ChartKillButton.TabIndex = 64;
            this.ChartKillButton.Text = "Close Charts";
            this.ChartKillButton.UseVisualStyleBackColor = true;
            this.ChartKillButton.Click += new System.EventHandler(this.ChartKillButton_Click);
            // 
            // ChartCheckbox
            // 
            this.ChartCheckbox.AutoSize = true;
            this.ChartCheckbox.Checked = true;
            this.ChartCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChartCheckbox.Location = new System.Drawing.Point(466, 652);
            this.ChartCheckbox.Name = "ChartCheckbox";
            this.ChartCheckbox.Size = new System.Drawing.Size(60, 17);
            this.ChartCheckbox.TabIndex = 65;
            this.ChartCheckbox.Text = "Chart";
            this.ChartCheckbox.UseVisualStyleBackColor = true;
            // 
            // TruncCheckbox
            // 
            this.TruncCheckbox.AutoSize = true;
            this.TruncCheckbox.Location = new System.Drawing.Point(584, 652);
            this.TruncCheckbox.Name = "TruncCheckbox";
            this.TruncCheckbox.Size = new System.Drawing.Size(80, 17);
            this.TruncCheckbox.TabIndex = 66;
            this.TruncCheckbox.Text = "Truncate";
            this.TruncCheckbox.UseVisualStyleBackColor = true;
            // 
            // FileCheckbox
            // 
            this.FileCheckbox.AutoSize = true;
            this.FileCheckbox.Location = new System.Drawing.Point(530, 652);
            this.FileCheckbox.Name = "FileCheckbox";
            this.FileCheckbox.Size = new System.Drawing.Size(50, 17);
            this.FileCheckbox.TabIndex = 67;
            this.FileCheckbox.Text = "File";
            this.FileCheckbox.UseVisualStyleBackColor = true;
            // 
            // PingLengthTextbox
            // 
            this.PingLengthTextbox.Location = new System.Drawing.Point(6, 672);
            this.PingLengthTextbox.Name = "PingLengthTextbox";
            this.PingLengthTextbox.Size = new System.Drawing.Size(60, 20);
            this.PingLengthTextbox.TabIndex = 68;
            // 
            // CaptureLengthTextbox
            // 
            this.CaptureLengthTextbox.Location = new System.Drawing.Point(73, 672);
            this.CaptureLengthTextbox.Name = "CaptureLengthTextbox";
            this.CaptureLengthTextbox.Size = new System.Drawing.Size(60, 20);
            this.CaptureLengthTextbox.TabIndex = 69;
            // 
            // MinimumRangeTextbox
            // 
            this.MinimumRangeTextbox.Location = new System.Drawing.Point(140, 672);
            this.MinimumRangeTextbox.Name = "MinimumRangeTextbox";
            this.MinimumRangeTextbox.Size = new System.Drawing.Size(60, 20);
            this.MinimumRangeTextbox.TabIndex = 70;
            // 
            // PeriodTextbox
            // 
            this.PeriodTextbox.Location = new System.Drawing.Point(207, 672);
            this.PeriodTextbox.Name = "PeriodTextbox";
            this.PeriodTextbox.Size = new System.Drawing.Size(60, 20);
            this.PeriodTextbox.TabIndex = 71;
            // 
            // DSRateTextbox
            // 
            this.DSRateTextbox.Location = new System.Drawing.Point(274, 672);
            this.DSRateTextbox.Name = "DSRateTextbox";
            this.DSRateTextbox.Size = new System.Drawing.Size(60, 20);
            this.DSRateTextbox.TabIndex = 72;
            // 
            // HurdleTextbox
            // 
            this.HurdleTextbox.Location = new System.Drawing.Point(6, 712);
            this.HurdleTextbox.Name = "HurdleTextbox";
            this.HurdleTextbox.Size = new System.Drawing.Size(60, 20);
            this.HurdleTextbox.TabIndex = 73;
            // 
            // AffinityTextbox
            // 
            this.AffinityTextbox.Location = new System.Drawing.Point(73, 712);
            this.AffinityTextbox.Name = "AffinityTextbox";
            this.AffinityTextbox.Size = new System.Drawing.Size(60, 20);
            this.AffinityTextbox.TabIndex = 74;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 655);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 75;
            this.label3.Text = "Ping Len";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(73, 655);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(45, 13);
            this.label14.TabIndex = 76;
            this.label14.Text = "Capture";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(140, 655);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(57, 13);
            this.label16.TabIndex = 77;
            this.label16.Text = "Min Range";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(207, 655);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(39, 13);
            this.label17.TabIndex = 78;
            this.label17.Text = "Period";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(274, 655);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(45, 13);
            this.label18.TabIndex = 79;
            this.label18.Text = "DS Rate";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 695);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(39, 13);
            this.label19.TabIndex = 80;
            this.label19.Text = "Hurdle";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(73, 695);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(51, 13);
            this.label20.TabIndex = 81;
            this.label20.Text = "Affinity";
            // 
            // MostRecentManualModeCommandLabel
            // 
            this.MostRecentManualModeCommandLabel.Location = new System.Drawing.Point(140, 762);
            this.MostRecentManualModeCommandLabel.Name = "MostRecentManualModeCommandLabel";
            this.MostRecentManualModeCommandLabel.Size = new System.Drawing.Size(211, 17);
            this.MostRecentManualModeCommandLabel.TabIndex = 82;
            this.MostRecentManualModeCommandLabel.Text = "--";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 764);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(126, 13);
            this.label22.TabIndex = 83;
            this.label22.Text = "Last manual command:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(142, 243);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(26, 13);
            this.label23.TabIndex = 84;
            this.label23.Text = "Roll";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(196, 243);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(33, 13);
            this.label24.TabIndex = 85;
            this.label24.Text = "Pitch";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(250, 243);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(45, 13);
            this.label25.TabIndex = 86;
            this.label25.Text = "Heading";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(186, 736);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(60, 23);
            this.button1.TabIndex = 87;
            this.button1.Text = "?";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.SendButtonLabelTextToTarget);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(250, 736);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(91, 23);
            this.button2.TabIndex = 88;
            this.button2.Text = "HEARTBEAT";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.SendButtonLabelTextToTarget);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(140, 695);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(51, 13);
            this.label21.TabIndex = 89;
            this.label21.Text = "Blanking";
            // 
            // BlankingTextbox
            // 
            this.BlankingTextbox.Location = new System.Drawing.Point(140, 712);
            this.BlankingTextbox.Name = "BlankingTextbox";
            this.BlankingTextbox.Size = new System.Drawing.Size(60, 20);
            this.BlankingTextbox.TabIndex = 90;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 741);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(119, 13);
            this.label26.TabIndex = 91;
            this.label26.Text = "Suggested blanking:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(466, 679);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(45, 13);
            this.label27.TabIndex = 92;
            this.label27.Text = "Uplink:";
            // 
            // UploadCount
            // 
            this.UploadCount.Location = new System.Drawing.Point(514, 677);
            this.UploadCount.Name = "UploadCount";
            this.UploadCount.Size = new System.Drawing.Size(162, 17);
            this.UploadCount.TabIndex = 93;
            this.UploadCount.Text = "0";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(347, 704);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(256, 13);
            this.label28.TabIndex = 94;
            this.label28.Text = "Replay (drop a .csv file on this window):";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(347, 528);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(256, 13);
            this.label29.TabIndex = 95;
            this.label29.Text = "Quick commands (the button text is sent):";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(347, 654);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(113, 13);
            this.label30.TabIndex = 96;
            this.label30.Text = "Uplinked datasets:";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(347, 751);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(355, 13);
            this.label31.TabIndex = 97;
            this.label31.Text = "Drop a .bin file on this window to send it to the device.";
            // 
            // RWeightTextbox
            // 
            this.RWeightTextbox.Location = new System.Drawing.Point(207, 712);
            this.RWeightTextbox.Name = "RWeightTextbox";
            this.RWeightTextbox.Size = new System.Drawing.Size(60, 20);
            this.RWeightTextbox.TabIndex = 98;
            // 
            // QWeightTextbox
            // 
            this.QWeightTextbox.Location = new System.Drawing.Point(274, 712);
            this.QWeightTextbox.Name = "QWeightTextbox";
            this.QWeightTextbox.Size = new System.Drawing.Size(60, 20);
            this.QWeightTextbox.TabIndex = 99;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(207, 695);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(51, 13);
            this.label32.TabIndex = 100;
            this.label32.Text = "R Weight";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(274, 695);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(51, 13);
            this.label33.TabIndex = 101;
            this.label33.Text = "Q Weight";
            // 
            // PauseButton
            // 
            this.PauseButton.Location = new System.Drawing.Point(8, 262);
            this.PauseButton.Name = "PauseButton";
            this.PauseButton.Size = new System.Drawing.Size(100, 23);
            this.PauseButton.TabIndex = 102;
            this.PauseButton.Text = "Pause";
            this.PauseButton.UseVisualStyleBackColor = true;
            this.PauseButton.Click += new System.EventHandler(this.PauseButton_Click);
            // 
            // ResumeButton
            // 
            this.ResumeButton.Location = new System.Drawing.Point(112, 262);
            this.ResumeButton.Name = "ResumeButton";
            this.ResumeButton.Size = new System.Drawing.Size(100, 23);
            this.ResumeButton.TabIndex = 103;
            this.ResumeButton.Text = "Resume";
            this.ResumeButton.UseVisualStyleBackColor = true;
            this.ResumeButton.Click += new System.EventHandler(this.ResumeButton_Click);
            // 
            // SuggestedBlankingLabel
            // 
            this.SuggestedBlankingLabel.Location = new System.Drawing.Point(122, 739);
            this.SuggestedBlankingLabel.Name = "SuggestedBlankingLabel";
            this.SuggestedBlankingLabel.Size = new System.Drawing.Size(60, 17);
            this.SuggestedBlankingLabel.TabIndex = 104;
            this.SuggestedBlankingLabel.Text = "--";
            // 
            // SendDVPDLlabel
            // 
            this.SendDVPDLlabel.Location = new System.Drawing.Point(124, 101);
            this.SendDVPDLlabel.Name = "SendDVPDLlabel";
            this.SendDVPDLlabel.Size = new System.Drawing.Size(36, 17);
            this.SendDVPDLlabel.TabIndex = 105;
            this.SendDVPDLlabel.Text = "--";
            // 
            // ToggleDVPDLButton
            // 
            this.ToggleDVPDLButton.Location = new System.Drawing.Point(8, 96);
            this.ToggleDVPDLButton.Name = "ToggleDVPDLButton";
            this.ToggleDVPDLButton.Size = new System.Drawing.Size(112, 23);
            this.ToggleDVPDLButton.TabIndex = 106;
            this.ToggleDVPDLButton.Text = "Send DVPDL";
            this.ToggleDVPDLButton.UseVisualStyleBackColor = true;
            this.ToggleDVPDLButton.Click += new System.EventHandler(this.ToggleDVPDLButton_Click);
            // 
            // downloadBar
            // 
            this.downloadBar.Location = new System.Drawing.Point(8, 68);
            this.downloadBar.Name = "downloadBar";
            this.downloadBar.Size = new System.Drawing.Size(318, 16);
            this.downloadBar.TabIndex = 107;
            // 
            // SensorHeadingTextbox
            // 
            this.SensorHeadingTextbox.Location = new System.Drawing.Point(250, 262);
            this.SensorHeadingTextbox.Name = "SensorHeadingTextbox";
            this.SensorHeadingTextbox.Size = new System.Drawing.Size(50, 20);
            this.SensorHeadingTextbox.TabIndex = 108;
            this.SensorHeadingTextbox.TextChanged += new System.EventHandler(this.AngleTextChanged);
            // 
            // SensorPitchTextbox
            // 
            this.SensorPitchTextbox.Location = new System.Drawing.Point(196, 262);
            this.SensorPitchTextbox.Name = "SensorPitchTextbox";
            this.SensorPitchTextbox.Size = new System.Drawing.Size(50, 20);
            this.SensorPitchTextbox.TabIndex = 109;
            this.SensorPitchTextbox.TextChanged += new System.EventHandler(this.AngleTextChanged);
            // 
            // SensorRollTextbox
            // 
            this.SensorRollTextbox.Location = new System.Drawing.Point(142, 262);
            this.SensorRollTextbox.Name = "SensorRollTextbox";
            this.SensorRollTextbox.Size = new System.Drawing.Size(50, 20);
            this.SensorRollTextbox.TabIndex = 110;
            this.SensorRollTextbox.TextChanged += new System.EventHandler(this.AngleTextChanged);
            // 
            // SetSensorOrientationButton
            // 
            this.SetSensorOrientationButton.Location = new System.Drawing.Point(8, 261);
            this.SetSensorOrientationButton.Name = "SetSensorOrientationButton";
            this.SetSensorOrientationButton.Size = new System.Drawing.Size(130, 23);
            this.SetSensorOrientationButton.TabIndex = 111;
            this.SetSensorOrientationButton.Text = "Set Orientation";
            this.SetSensorOrientationButton.UseVisualStyleBackColor = true;
            this.SetSensorOrientationButton.Click += new System.EventHandler(this.SetSensorOrientationButton_Click);
            // 
            // RefreshTimer
            // 
            this.RefreshTimer.Interval = 1000;
            // 
            // FirmwareTimer
            // 
            this.FirmwareTimer.Interval = 1000;
            this.FirmwareTimer.Tick += new System.EventHandler(this.FirmwareTimer_Tick);
            // 
            // InstallingLabel
            // 
            this.InstallingLabel.ForeColor = System.Drawing.Color.Red;
            this.InstallingLabel.Location = new System.Drawing.Point(8, 48);
            this.InstallingLabel.Name = "InstallingLabel";
            this.InstallingLabel.Size = new System.Drawing.Size(160, 17);
            this.InstallingLabel.TabIndex = 112;
            this.InstallingLabel.Text = "Installing firmware...";
            this.InstallingLabel.Visible = false;
            // 
            // SendDVKFBLabel
            // 
            this.SendDVKFBLabel.Location = new System.Drawing.Point(124, 179);
            this.SendDVKFBLabel.Name = "SendDVKFBLabel";
            this.SendDVKFBLabel.Size = new System.Drawing.Size(36, 17);
            this.SendDVKFBLabel.TabIndex = 113;
            this.SendDVKFBLabel.Text = "--";
            // 
            // ToggleDVKFBButton
            // 
            this.ToggleDVKFBButton.Location = new System.Drawing.Point(8, 174);
            this.ToggleDVKFBButton.Name = "ToggleDVKFBButton";
            this.ToggleDVKFBButton.Size = new System.Drawing.Size(112, 23);
            this.ToggleDVKFBButton.TabIndex = 114;
            this.ToggleDVKFBButton.Text = "Send DVKFB";
            this.ToggleDVKFBButton.UseVisualStyleBackColor = true;
            this.ToggleDVKFBButton.Click += new System.EventHandler(this.ToggleDVKFBButton_Click);
            // 
            // SendDVKFALabel
            // 
            this.SendDVKFALabel.Location = new System.Drawing.Point(124, 153);
            this.SendDVKFALabel.Name = "SendDVKFALabel";
            this.SendDVKFALabel.Size = new System.Drawing.Size(36, 17);
            this.SendDVKFALabel.TabIndex = 115;
            this.SendDVKFALabel.Text = "--";
            // 
            // ToggleDVKFAButton
            // 
            this.ToggleDVKFAButton.Location = new System.Drawing.Point(8, 148);
            this.ToggleDVKFAButton.Name = "ToggleDVKFAButton";
            this.ToggleDVKFAButton.Size = new System.Drawing.Size(112, 23);
            this.ToggleDVKFAButton.TabIndex = 116;
            this.ToggleDVKFAButton.Text = "Send DVKFA";
            this.ToggleDVKFAButton.UseVisualStyleBackColor = true;
            this.ToggleDVKFAButton.Click += new System.EventHandler(this.ToggleDVKFAButton_Click);
            // 
            // SendDVLHeartbeatsCheckBox
            // 
            this.SendDVLHeartbeatsCheckBox.AutoSize = true;
            this.SendDVLHeartbeatsCheckBox.Checked = true;
            this.SendDVLHeartbeatsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SendDVLHeartbeatsCheckBox.Location = new System.Drawing.Point(216, 238);
            this.SendDVLHeartbeatsCheckBox.Name = "SendDVLHeartbeatsCheckBox";
            this.SendDVLHeartbeatsCheckBox.Size = new System.Drawing.Size(104, 17);
            this.SendDVLHeartbeatsCheckBox.TabIndex = 117;
            this.SendDVLHeartbeatsCheckBox.Text = "Heartbeats";
            this.SendDVLHeartbeatsCheckBox.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(347, 544);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(162, 23);
            this.button3.TabIndex = 118;
            this.button3.Text = "PAUSE";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.SendButtonLabelTextToTarget);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(514, 544);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(162, 23);
            this.button4.TabIndex = 119;
            this.button4.Text = "RESUME";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.SendButtonLabelTextToTarget);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(347, 570);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(162, 23);
            this.button5.TabIndex = 120;
            this.button5.Text = "SEND-DATASET FLOAT";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.SendButtonLabelTextToTarget);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(514, 570);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(162, 23);
            this.button6.TabIndex = 121;
            this.button6.Text = "SEND-DATASET UINT16";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.SendButtonLabelTextToTarget);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(347, 596);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(162, 23);
            this.button7.TabIndex = 122;
            this.button7.Text = "SEND-DATASET INT16";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.SendButtonLabelTextToTarget);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(514, 596);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(162, 23);
            this.button8.TabIndex = 123;
            this.button8.Text = "UNICAST-TO-ME";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.SendButtonLabelTextToTarget);
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(347, 622);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(162, 23);
            this.button9.TabIndex = 124;
            this.button9.Text = "SEND-DVEXT ON";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.SendButtonLabelTextToTarget);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(514, 622);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(162, 23);
            this.button10.TabIndex = 125;
            this.button10.Text = "SEND-DVPDL ON";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.SendButtonLabelTextToTarget);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(8, 63);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(70, 13);
            this.label35.TabIndex = 126;
            this.label35.Text = "Sigma Limit";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(8, 41);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(88, 13);
            this.label37.TabIndex = 127;
            this.label37.Text = "Capture Length";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(8, 19);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(70, 13);
            this.label38.TabIndex = 128;
            this.label38.Text = "Ping Length";
            // 
            // APHSigmaLimitTextbox
            // 
            this.APHSigmaLimitTextbox.Location = new System.Drawing.Point(96, 60);
            this.APHSigmaLimitTextbox.Name = "APHSigmaLimitTextbox";
            this.APHSigmaLimitTextbox.Size = new System.Drawing.Size(60, 20);
            this.APHSigmaLimitTextbox.TabIndex = 129;
            // 
            // APHCaptureLengthBox
            // 
            this.APHCaptureLengthBox.Location = new System.Drawing.Point(96, 38);
            this.APHCaptureLengthBox.Name = "APHCaptureLengthBox";
            this.APHCaptureLengthBox.Size = new System.Drawing.Size(60, 20);
            this.APHCaptureLengthBox.TabIndex = 130;
            // 
            // APHPingLengthBox
            // 
            this.APHPingLengthBox.Location = new System.Drawing.Point(96, 16);
            this.APHPingLengthBox.Name = "APHPingLengthBox";
            this.APHPingLengthBox.Size = new System.Drawing.Size(60, 20);
            this.APHPingLengthBox.TabIndex = 131;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(160, 63);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(33, 13);
            this.label41.TabIndex = 132;
            this.label41.Text = "0 - 4";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(160, 41);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(39, 13);
            this.label42.TabIndex = 133;
            this.label42.Text = "3 - 25";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(160, 19);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(88, 13);
            this.label43.TabIndex = 134;
            this.label43.Text = "0.0001 - 0.003";
            // 
            // APHSendModeButton
            // 
            this.APHSendModeButton.Location = new System.Drawing.Point(250, 14);
            this.APHSendModeButton.Name = "APHSendModeButton";
            this.APHSendModeButton.Size = new System.Drawing.Size(77, 23);
            this.APHSendModeButton.TabIndex = 135;
            this.APHSendModeButton.Text = "Send Mode";
            this.APHSendModeButton.UseVisualStyleBackColor = true;
            this.APHSendModeButton.Click += new System.EventHandler(this.APHSendModeButton_Click);
            // 
            // APHManualModeMessageLabel
            // 
            this.APHManualModeMessageLabel.Location = new System.Drawing.Point(250, 42);
            this.APHManualModeMessageLabel.Name = "APHManualModeMessageLabel";
            this.APHManualModeMessageLabel.Size = new System.Drawing.Size(77, 80);
            this.APHManualModeMessageLabel.TabIndex = 136;
            this.APHManualModeMessageLabel.Text = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label35);
            this.groupBox1.Controls.Add(this.label37);
            this.groupBox1.Controls.Add(this.label38);
            this.groupBox1.Controls.Add(this.APHSigmaLimitTextbox);
            this.groupBox1.Controls.Add(this.APHCaptureLengthBox);
            this.groupBox1.Controls.Add(this.APHPingLengthBox);
            this.groupBox1.Controls.Add(this.label41);
            this.groupBox1.Controls.Add(this.label42);
            this.groupBox1.Controls.Add(this.label43);
            this.groupBox1.Controls.Add(this.APHSendModeButton);
            this.groupBox1.Controls.Add(this.APHManualModeMessageLabel);
            this.groupBox1.Controls.Add(this.label39);
            this.groupBox1.Controls.Add(this.APHVmodeTextbox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.APHSysModeTextbox);
            this.groupBox1.Location = new System.Drawing.Point(6, 526);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(335, 128);
            this.groupBox1.TabIndex = 137;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Manual Mode";
            // 
            // SetMavlinkIPAddressButton
            // 
            this.SetMavlinkIPAddressButton.Location = new System.Drawing.Point(8, 128);
            this.SetMavlinkIPAddressButton.Name = "SetMavlinkIPAddressButton";
            this.SetMavlinkIPAddressButton.Size = new System.Drawing.Size(100, 23);
            this.SetMavlinkIPAddressButton.TabIndex = 138;
            this.SetMavlinkIPAddressButton.Text = "Set MAVlink IP";
            this.SetMavlinkIPAddressButton.UseVisualStyleBackColor = true;
            this.SetMavlinkIPAddressButton.Click += new System.EventHandler(this.SetMavlinkIPAddressButton_Click);
            // 
            // mavIPport
            // 
            this.mavIPport.Location = new System.Drawing.Point(264, 129);
            this.mavIPport.MaxLength = 5;
            this.mavIPport.Name = "mavIPport";
            this.mavIPport.Size = new System.Drawing.Size(50, 20);
            this.mavIPport.TabIndex = 139;
            this.mavIPport.TextChanged += new System.EventHandler(this.HostIPPort_TextChanged);
            // 
            // mavIPoctet4
            // 
            this.mavIPoctet4.Location = new System.Drawing.Point(226, 129);
            this.mavIPoctet4.MaxLength = 3;
            this.mavIPoctet4.Name = "mavIPoctet4";
            this.mavIPoctet4.Size = new System.Drawing.Size(30, 20);
            this.mavIPoctet4.TabIndex = 140;
            this.mavIPoctet4.TextChanged += new System.EventHandler(this.OctetTextChanged);
            // 
            // mavIPoctet3
            // 
            this.mavIPoctet3.Location = new System.Drawing.Point(188, 129);
            this.mavIPoctet3.MaxLength = 3;
            this.mavIPoctet3.Name = "mavIPoctet3";
            this.mavIPoctet3.Size = new System.Drawing.Size(30, 20);
            this.mavIPoctet3.TabIndex = 141;
            this.mavIPoctet3.TextChanged += new System.EventHandler(this.OctetTextChanged);
            // 
            // mavIPoctet2
            // 
            this.mavIPoctet2.Location = new System.Drawing.Point(150, 129);
            this.mavIPoctet2.MaxLength = 3;
            this.mavIPoctet2.Name = "mavIPoctet2";
            this.mavIPoctet2.Size = new System.Drawing.Size(30, 20);
            this.mavIPoctet2.TabIndex = 142;
            this.mavIPoctet2.TextChanged += new System.EventHandler(this.OctetTextChanged);
            // 
            // mavIPoctet1
            // 
            this.mavIPoctet1.Location = new System.Drawing.Point(112, 129);
            this.mavIPoctet1.MaxLength = 3;
            this.mavIPoctet1.Name = "mavIPoctet1";
            this.mavIPoctet1.Size = new System.Drawing.Size(30, 20);
            this.mavIPoctet1.TabIndex = 143;
            this.mavIPoctet1.TextChanged += new System.EventHandler(this.OctetTextChanged);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(142, 133);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(8, 13);
            this.label34.TabIndex = 144;
            this.label34.Text = ".";
            // 
            // labelxx
            // 
            this.labelxx.AutoSize = true;
            this.labelxx.Location = new System.Drawing.Point(180, 133);
            this.labelxx.Name = "labelxx";
            this.labelxx.Size = new System.Drawing.Size(8, 13);
            this.labelxx.TabIndex = 145;
            this.labelxx.Text = ".";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(218, 133);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(8, 13);
            this.label44.TabIndex = 146;
            this.label44.Text = ".";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(256, 133);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(8, 13);
            this.label45.TabIndex = 147;
            this.label45.Text = ":";
            // 
            // SendDVKFCLabel
            // 
            this.SendDVKFCLabel.Location = new System.Drawing.Point(282, 23);
            this.SendDVKFCLabel.Name = "SendDVKFCLabel";
            this.SendDVKFCLabel.Size = new System.Drawing.Size(36, 17);
            this.SendDVKFCLabel.TabIndex = 148;
            this.SendDVKFCLabel.Text = "--";
            // 
            // ToggleDVKFCButton
            // 
            this.ToggleDVKFCButton.Location = new System.Drawing.Point(166, 18);
            this.ToggleDVKFCButton.Name = "ToggleDVKFCButton";
            this.ToggleDVKFCButton.Size = new System.Drawing.Size(112, 23);
            this.ToggleDVKFCButton.TabIndex = 149;
            this.ToggleDVKFCButton.Text = "Send DVKFC";
            this.ToggleDVKFCButton.UseVisualStyleBackColor = true;
            this.ToggleDVKFCButton.Click += new System.EventHandler(this.ToggleDVKFCButton_Click);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(8, 85);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(82, 13);
            this.label39.TabIndex = 150;
            this.label39.Text = "Velocity Mode";
            // 
            // APHVmodeTextbox
            // 
            this.APHVmodeTextbox.Location = new System.Drawing.Point(96, 82);
            this.APHVmodeTextbox.Name = "APHVmodeTextbox";
            this.APHVmodeTextbox.Size = new System.Drawing.Size(60, 20);
            this.APHVmodeTextbox.TabIndex = 151;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 107);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 152;
            this.label2.Text = "System Mode";
            // 
            // APHSysModeTextbox
            // 
            this.APHSysModeTextbox.Location = new System.Drawing.Point(96, 104);
            this.APHSysModeTextbox.Name = "APHSysModeTextbox";
            this.APHSysModeTextbox.Size = new System.Drawing.Size(60, 20);
            this.APHSysModeTextbox.TabIndex = 153;
            // 
            // SendMavlinkDistanceLabel
            // 
            this.SendMavlinkDistanceLabel.Location = new System.Drawing.Point(282, 49);
            this.SendMavlinkDistanceLabel.Name = "SendMavlinkDistanceLabel";
            this.SendMavlinkDistanceLabel.Size = new System.Drawing.Size(36, 17);
            this.SendMavlinkDistanceLabel.TabIndex = 154;
            this.SendMavlinkDistanceLabel.Text = "--";
            // 
            // ToggleMAVlinkDistanceButton
            // 
            this.ToggleMAVlinkDistanceButton.Location = new System.Drawing.Point(166, 44);
            this.ToggleMAVlinkDistanceButton.Name = "ToggleMAVlinkDistanceButton";
            this.ToggleMAVlinkDistanceButton.Size = new System.Drawing.Size(112, 23);
            this.ToggleMAVlinkDistanceButton.TabIndex = 155;
            this.ToggleMAVlinkDistanceButton.Text = "MAV Distance";
            this.ToggleMAVlinkDistanceButton.UseVisualStyleBackColor = true;
            this.ToggleMAVlinkDistanceButton.Click += new System.EventHandler(this.ToggleMAVlinkDistanceButton_Click);
            // 
            // DVLSimPauseButton
            // 
            this.DVLSimPauseButton.Location = new System.Drawing.Point(347, 720);
            this.DVLSimPauseButton.Name = "DVLSimPauseButton";
            this.DVLSimPauseButton.Size = new System.Drawing.Size(75, 23);
            this.DVLSimPauseButton.TabIndex = 156;
            this.DVLSimPauseButton.Text = "Pause";
            this.DVLSimPauseButton.UseVisualStyleBackColor = true;
            this.DVLSimPauseButton.Click += new System.EventHandler(this.DVLSimPauseButton_Click);
            // 
            // DVLSimResumeButton
            // 
            this.DVLSimResumeButton.Location = new System.Drawing.Point(426, 720);
            this.DVLSimResumeButton.Name = "DVLSimResumeButton";
            this.DVLSimResumeButton.Size = new System.Drawing.Size(75, 23);
            this.DVLSimResumeButton.TabIndex = 157;
            this.DVLSimResumeButton.Text = "Resume";
            this.DVLSimResumeButton.UseVisualStyleBackColor = true;
            this.DVLSimResumeButton.Click += new System.EventHandler(this.DVLSimResumeButton_Click);
            // 
            // DVLSimCountLabel
            // 
            this.DVLSimCountLabel.Location = new System.Drawing.Point(584, 723);
            this.DVLSimCountLabel.Name = "DVLSimCountLabel";
            this.DVLSimCountLabel.Size = new System.Drawing.Size(92, 17);
            this.DVLSimCountLabel.TabIndex = 158;
            this.DVLSimCountLabel.Text = "--";
            // 
            // DVLSimEndButton
            // 
            this.DVLSimEndButton.Location = new System.Drawing.Point(505, 720);
            this.DVLSimEndButton.Name = "DVLSimEndButton";
            this.DVLSimEndButton.Size = new System.Drawing.Size(75, 23);
            this.DVLSimEndButton.TabIndex = 159;
            this.DVLSimEndButton.Text = "End";
            this.DVLSimEndButton.UseVisualStyleBackColor = true;
            this.DVLSimEndButton.Click += new System.EventHandler(this.DVLSimEndButton_Click);
            // 
            // SendDVPDXLabel
            // 
            this.SendDVPDXLabel.Location = new System.Drawing.Point(124, 127);
            this.SendDVPDXLabel.Name = "SendDVPDXLabel";
            this.SendDVPDXLabel.Size = new System.Drawing.Size(36, 17);
            this.SendDVPDXLabel.TabIndex = 160;
            this.SendDVPDXLabel.Text = "--";
            // 
            // ToggleDVPDXButton
            // 
            this.ToggleDVPDXButton.Location = new System.Drawing.Point(8, 122);
            this.ToggleDVPDXButton.Name = "ToggleDVPDXButton";
            this.ToggleDVPDXButton.Size = new System.Drawing.Size(112, 23);
            this.ToggleDVPDXButton.TabIndex = 161;
            this.ToggleDVPDXButton.Text = "Send DVPDX";
            this.ToggleDVPDXButton.UseVisualStyleBackColor = true;
            this.ToggleDVPDXButton.Click += new System.EventHandler(this.ToggleDVPDXButton_Click);
            // 
            // ModelLabel
            // 
            this.ModelLabel.Location = new System.Drawing.Point(8, 19);
            this.ModelLabel.Name = "ModelLabel";
            this.ModelLabel.Size = new System.Drawing.Size(200, 17);
            this.ModelLabel.TabIndex = 162;
            this.ModelLabel.Text = "Model undetermined (do refresh)";
            // 
            // ToggleMavlinkAutoOriginButton
            // 
            this.ToggleMavlinkAutoOriginButton.Location = new System.Drawing.Point(166, 70);
            this.ToggleMavlinkAutoOriginButton.Name = "ToggleMavlinkAutoOriginButton";
            this.ToggleMavlinkAutoOriginButton.Size = new System.Drawing.Size(112, 23);
            this.ToggleMavlinkAutoOriginButton.TabIndex = 163;
            this.ToggleMavlinkAutoOriginButton.Text = "MAV Auto Origin";
            this.ToggleMavlinkAutoOriginButton.UseVisualStyleBackColor = true;
            this.ToggleMavlinkAutoOriginButton.Click += new System.EventHandler(this.ToggleMavlinkAutoOriginButton_Click);
            // 
            // MavlinkAutoOriginLabel
            // 
            this.MavlinkAutoOriginLabel.Location = new System.Drawing.Point(282, 75);
            this.MavlinkAutoOriginLabel.Name = "MavlinkAutoOriginLabel";
            this.MavlinkAutoOriginLabel.Size = new System.Drawing.Size(36, 17);
            this.MavlinkAutoOriginLabel.TabIndex = 164;
            this.MavlinkAutoOriginLabel.Text = "--";
            // 
            // SendPosToMAVlinkCheckbox
            // 
            this.SendPosToMAVlinkCheckbox.AutoSize = true;
            this.SendPosToMAVlinkCheckbox.Location = new System.Drawing.Point(8, 48);
            this.SendPosToMAVlinkCheckbox.Name = "SendPosToMAVlinkCheckbox";
            this.SendPosToMAVlinkCheckbox.Size = new System.Drawing.Size(170, 17);
            this.SendPosToMAVlinkCheckbox.TabIndex = 165;
            this.SendPosToMAVlinkCheckbox.Text = "Set MAVlink origin directly";
            this.SendPosToMAVlinkCheckbox.UseVisualStyleBackColor = true;
            // 
            // UseGPSforPositionCheckbox
            // 
            this.UseGPSforPositionCheckbox.AutoSize = true;
            this.UseGPSforPositionCheckbox.Location = new System.Drawing.Point(184, 48);
            this.UseGPSforPositionCheckbox.Name = "UseGPSforPositionCheckbox";
            this.UseGPSforPositionCheckbox.Size = new System.Drawing.Size(140, 17);
            this.UseGPSforPositionCheckbox.TabIndex = 166;
            this.UseGPSforPositionCheckbox.Text = "Use topside GPS";
            this.UseGPSforPositionCheckbox.UseVisualStyleBackColor = true;
            // 
            // GPSLocationTimer
            // 
            this.GPSLocationTimer.Interval = 5000;
            this.GPSLocationTimer.Tick += new System.EventHandler(this.GPSLocationTimer_Tick);
            // 
            // TogglePoolModeButton
            // 
            this.TogglePoolModeButton.Location = new System.Drawing.Point(166, 96);
            this.TogglePoolModeButton.Name = "TogglePoolModeButton";
            this.TogglePoolModeButton.Size = new System.Drawing.Size(112, 23);
            this.TogglePoolModeButton.TabIndex = 167;
            this.TogglePoolModeButton.Text = "Pool Mode";
            this.TogglePoolModeButton.UseVisualStyleBackColor = true;
            this.TogglePoolModeButton.Click += new System.EventHandler(this.TogglePoolModeButton_Click);
            // 
            // PoolModeLabel
            // 
            this.PoolModeLabel.Location = new System.Drawing.Point(282, 101);
            this.PoolModeLabel.Name = "PoolModeLabel";
            this.PoolModeLabel.Size = new System.Drawing.Size(36, 17);
            this.PoolModeLabel.TabIndex = 168;
            this.PoolModeLabel.Text = "--";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.SetDVLPositionButton);
            this.groupBox2.Controls.Add(this.DVLPositionTextbox);
            this.groupBox2.Controls.Add(this.SendPosToMAVlinkCheckbox);
            this.groupBox2.Controls.Add(this.UseGPSforPositionCheckbox);
            this.groupBox2.Location = new System.Drawing.Point(6, 304);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(335, 74);
            this.groupBox2.TabIndex = 169;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Position";
            // 
            // DVLCommandWindow
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(682, 510);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.DVLSimEndButton);
            this.Controls.Add(this.DVLSimCountLabel);
            this.Controls.Add(this.DVLSimResumeButton);
            this.Controls.Add(this.DVLSimPauseButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.SuggestedBlankingLabel);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.QWeightTextbox);
            this.Controls.Add(this.RWeightTextbox);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.UploadCount);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.BlankingTextbox);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.MostRecentManualModeCommandLabel);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.AffinityTextbox);
            this.Controls.Add(this.HurdleTextbox);
            this.Controls.Add(this.DSRateTextbox);
            this.Controls.Add(this.PeriodTextbox);
            this.Controls.Add(this.MinimumRangeTextbox);
            this.Controls.Add(this.CaptureLengthTextbox);
            this.Controls.Add(this.PingLengthTextbox);
            this.Controls.Add(this.FileCheckbox);
            this.Controls.Add(this.TruncCheckbox);
            this.Controls.Add(this.ChartCheckbox);
            this.Controls.Add(this.ChartKillButton);
            this.Controls.Add(this.RetweetDisplayGroupBox4);
            this.Controls.Add(this.InstallFirmware);
            this.Controls.Add(this.DVLCommandsGroupBox);
            this.Controls.Add(this.NonvolSettingsGroupBox);
            this.Controls.Add(this.CommandResultLabelCaption);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.CommandResultLabel);
            this.Controls.Add(this.OutputWindow);
            this.Controls.Add(this.InputWindow);
            this.MaximumSize = new System.Drawing.Size(698, 549);
            this.MinimumSize = new System.Drawing.Size(698, 549);
            this.Name = "DVLCommandWindow";
            this.Text = "DVL/DPH Command Window";
            this.LocationChanged += new System.EventHandler(this.DVLCommandWindow_LocationChanged);
            this.MouseEnter += new System.EventHandler(this.DVLCommandWindow_MouseEnter);
            this.NonvolSettingsGroupBox.ResumeLayout(false);
            this.NonvolSettingsGroupBox.PerformLayout();
            this.DVLCommandsGroupBox.ResumeLayout(false);
            this.DVLCommandsGroupBox.PerformLayout();
            this.InstallFirmware.ResumeLayout(false);
            this.InstallFirmware.PerformLayout();
            this.RetweetDisplayGroupBox4.ResumeLayout(false);
            this.RetweetDisplayGroupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
