namespace IxvoLin
{
    partial class TrackerWindow
    {
        /// <summary>
        /// Designer pattern: the components container holds the serial ports, the replay timer and the
        /// tooltips, and is disposed with the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TabControl = new System.Windows.Forms.TabControl();
            this.Dashboard = new System.Windows.Forms.TabPage();
            this.TopsideGPS = new System.Windows.Forms.TabPage();
            this.ROVLRx = new System.Windows.Forms.TabPage();
            this.DVL = new System.Windows.Forms.TabPage();
            this.Output = new System.Windows.Forms.TabPage();
            this.Simulation = new System.Windows.Forms.TabPage();
            this.GPSStatusButton = new System.Windows.Forms.Button();
            this.ROVLStatusButton = new System.Windows.Forms.Button();
            this.DVLStatusButton = new System.Windows.Forms.Button();
            this.GetVarianceButton = new System.Windows.Forms.Button();
            this.ResetEKFButton = new System.Windows.Forms.Button();
            this.UtilityTerminalButton = new System.Windows.Forms.Button();
            this.ROVSlantRangeLabel = new System.Windows.Forms.Label();
            this.LastSyncLabelCaption = new System.Windows.Forms.Label();
            this.LastSyncLabel = new System.Windows.Forms.Label();
            this.ROVIMUStatusLabelCaption = new System.Windows.Forms.Label();
            this.ROVIMUStatusLabel = new System.Windows.Forms.Label();
            this.DVLBottomLockQuickLookTextbox = new System.Windows.Forms.Label();
            this.DVLAltitudeQuicklookTextbox = new System.Windows.Forms.Label();
            this.DVLGPSStatusQuicklookLabel = new System.Windows.Forms.Label();
            this.DVLIMUStatusLabelCaption = new System.Windows.Forms.Label();
            this.DVLIMUStatusLabel = new System.Windows.Forms.Label();
            this.DVLDiveButton = new System.Windows.Forms.Button();
            this.LoggingCheckbox = new System.Windows.Forms.CheckBox();
            this.SpecialLoggingCheckbox = new System.Windows.Forms.CheckBox();
            this.LoggingPath = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.LogMarkerTextbox = new System.Windows.Forms.TextBox();
            this.DownloadTrackerLabel = new System.Windows.Forms.Label();
            this.DownloadTrackerButton = new System.Windows.Forms.Button();
            this.ShowReadmeButton = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.GPSSerialConfigGroupBox10 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.GPSNoneRadio = new System.Windows.Forms.RadioButton();
            this.GPSSearchSerialRadio = new System.Windows.Forms.RadioButton();
            this.GPSUseSpecificRadio = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.GPSPortCombo = new System.Windows.Forms.ComboBox();
            this.GPSBaudCombo = new System.Windows.Forms.ComboBox();
            this.GPSConnectionLabelCaption = new System.Windows.Forms.Label();
            this.GPSConnectionLabel = new System.Windows.Forms.Label();
            this.GPSCommunicationLabelCaption = new System.Windows.Forms.Label();
            this.GPSCommunicationLabel = new System.Windows.Forms.Label();
            this.ComPortsLabel1 = new System.Windows.Forms.Label();
            this.GPSActiveComPortsLabel = new System.Windows.Forms.Label();
            this.GPSSPStatusLabel = new System.Windows.Forms.Label();
            this.GPSGPRMCWindowCheckbox = new System.Windows.Forms.CheckBox();
            this.GPSLastDataLabel = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.GPSStat1Label = new System.Windows.Forms.Label();
            this.GPSStat2Label = new System.Windows.Forms.Label();
            this.GPSStat3Label = new System.Windows.Forms.Label();
            this.GPSStat4Label = new System.Windows.Forms.Label();
            this.GPSStat5Label = new System.Windows.Forms.Label();
            this.GPSStat6Label = new System.Windows.Forms.Label();
            this.GPSStat7Label = new System.Windows.Forms.Label();
            this.GPSStat8Label = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.ROVSerialConfigGroupBox11 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ROVNoneRadio = new System.Windows.Forms.RadioButton();
            this.ROVSearchSerialRadio = new System.Windows.Forms.RadioButton();
            this.ROVUseSpecificRadio = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.ROVPortCombo = new System.Windows.Forms.ComboBox();
            this.ROVBaudCombo = new System.Windows.Forms.ComboBox();
            this.ROVConnectionLabelCaption = new System.Windows.Forms.Label();
            this.ROVConnectionLabel = new System.Windows.Forms.Label();
            this.ROVCommunicationLabelCaption = new System.Windows.Forms.Label();
            this.ROVCommunicationLabel = new System.Windows.Forms.Label();
            this.ComPortsLabel2 = new System.Windows.Forms.Label();
            this.ROVActiveComPortsLabel = new System.Windows.Forms.Label();
            this.ROVSerialPortStatusLabel = new System.Windows.Forms.Label();
            this.ROVCommandWindowCheckBox = new System.Windows.Forms.CheckBox();
            this.ROVUSRTHWindowCheckbox = new System.Windows.Forms.CheckBox();
            this.ROVLastDataLabel = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.ROVStat1Label = new System.Windows.Forms.Label();
            this.ROVStat2Label = new System.Windows.Forms.Label();
            this.ROVStat3Label = new System.Windows.Forms.Label();
            this.ROVStat4Label = new System.Windows.Forms.Label();
            this.ROVStat5Label = new System.Windows.Forms.Label();
            this.ROVStat6Label = new System.Windows.Forms.Label();
            this.ROVStat7Label = new System.Windows.Forms.Label();
            this.ROVStat8Label = new System.Windows.Forms.Label();
            this.ROVStat9Label = new System.Windows.Forms.Label();
            this.ROVStat10Label = new System.Windows.Forms.Label();
            this.ROVStat11Label = new System.Windows.Forms.Label();
            this.DVLTabMainLabel = new System.Windows.Forms.Label();
            this.DVLConnectionConfigGroupBox12 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.DVLNoneRadio = new System.Windows.Forms.RadioButton();
            this.DVLSearchSerialRadio = new System.Windows.Forms.RadioButton();
            this.DVLUseSpecificRadio = new System.Windows.Forms.RadioButton();
            this.DVLSearchEtherRadio = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.DVLPortCombo = new System.Windows.Forms.ComboBox();
            this.DVLBaudCombo = new System.Windows.Forms.ComboBox();
            this.DVLSubnetCheckbox = new System.Windows.Forms.CheckBox();
            this.DVLSubnetTextbox = new System.Windows.Forms.TextBox();
            this.DVLConnectionLabelCaption = new System.Windows.Forms.Label();
            this.DVLConnectionLabel = new System.Windows.Forms.Label();
            this.DVLCommunicationLabelCaption = new System.Windows.Forms.Label();
            this.DVLCommunicationLabel = new System.Windows.Forms.Label();
            this.ComPortsLabel3 = new System.Windows.Forms.Label();
            this.DVLActiveComPortsLabel = new System.Windows.Forms.Label();
            this.DVLSerialPortStatusLabel = new System.Windows.Forms.Label();
            this.ForceDVEXTButton = new System.Windows.Forms.Button();
            this.DVLCommandWindowCheckbox = new System.Windows.Forms.CheckBox();
            this.DVLDVEXTWindowCheckbox = new System.Windows.Forms.CheckBox();
            this.DVLDVPDLWindowCheckbox = new System.Windows.Forms.CheckBox();
            this.DVLDVKFABWindowCheckbox = new System.Windows.Forms.CheckBox();
            this.DVLLastDataLabel = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.DVLStat1Label = new System.Windows.Forms.Label();
            this.DVLStat2Label = new System.Windows.Forms.Label();
            this.DVLStat3Label = new System.Windows.Forms.Label();
            this.DVLStat4Label = new System.Windows.Forms.Label();
            this.DVLStat5Label = new System.Windows.Forms.Label();
            this.DVLStat6Label = new System.Windows.Forms.Label();
            this.DVLStat7Label = new System.Windows.Forms.Label();
            this.DVLStat8Label = new System.Windows.Forms.Label();
            this.DVLStat9Label = new System.Windows.Forms.Label();
            this.DVLStat10Label = new System.Windows.Forms.Label();
            this.DVLStat11Label = new System.Windows.Forms.Label();
            this.DVLIPAddressLabel = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.SelectPositionGroupBox7 = new System.Windows.Forms.GroupBox();
            this.OutputSourceCombinedCheckbox = new System.Windows.Forms.RadioButton();
            this.OutputSourceDVLCheckbox = new System.Windows.Forms.RadioButton();
            this.OutputSourceROVLCheckbox = new System.Windows.Forms.RadioButton();
            this.SelectPositionGroupBox4 = new System.Windows.Forms.GroupBox();
            this.OutputGPRMCCheckbox = new System.Windows.Forms.CheckBox();
            this.OutputGPGGACheckbox = new System.Windows.Forms.CheckBox();
            this.OutputGPHDTCheckbox = new System.Windows.Forms.CheckBox();
            this.OutputGPDBTCheckbox = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.MapTopsideCheckbox = new System.Windows.Forms.CheckBox();
            this.MapROVLRawCheckbox = new System.Windows.Forms.CheckBox();
            this.MapROVLFltCheckbox = new System.Windows.Forms.CheckBox();
            this.MapDVLDRCheckbox = new System.Windows.Forms.CheckBox();
            this.MapDVLGPSCheckbox = new System.Windows.Forms.CheckBox();
            this.OutputAddressGroupBox5 = new System.Windows.Forms.GroupBox();
            this.EthernetOutNoneRadioButton = new System.Windows.Forms.RadioButton();
            this.EthernetOutSpecificRadioButton = new System.Windows.Forms.RadioButton();
            this.OutOctet1Textbox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.OutOctet2Textbox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.OutOctet3Textbox = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.OutOctet4Textbox = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.OutPortTextbox = new System.Windows.Forms.TextBox();
            this.EtherOutStatusLabel = new System.Windows.Forms.Label();
            this.GPSRebroadcastGroupBox6 = new System.Windows.Forms.GroupBox();
            this.GPSEthernetOutNoneRadio = new System.Windows.Forms.RadioButton();
            this.GPSEthernetOutSpecificRadio = new System.Windows.Forms.RadioButton();
            this.GPSEtherOutTextbox1 = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.GPSEtherOutTextbox2 = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.GPSEtherOutTextbox3 = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.GPSEtherOutTextbox4 = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.GPSEtherPortTextbox = new System.Windows.Forms.TextBox();
            this.GPSOutTextBox = new System.Windows.Forms.Label();
            this.OutputOutcomeTextbox = new System.Windows.Forms.TextBox();
            this.ShowOutputWindowCheckbox = new System.Windows.Forms.CheckBox();
            this.SimCover = new System.Windows.Forms.PictureBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.SimFilePathTextbox = new System.Windows.Forms.TextBox();
            this.SimStepButton = new System.Windows.Forms.Button();
            this.SimRunFastButton = new System.Windows.Forms.Button();
            this.SimRewindButton = new System.Windows.Forms.Button();
            this.SimEndButton = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.SimStepNumberLabel = new System.Windows.Forms.Label();
            this.SimCountLabel = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.SimLinePrevLabel = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.SimLineNextLabel = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.BreakpointNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.BreakpointTextbox = new System.Windows.Forms.TextBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.SimTopsideGPSCheckbox = new System.Windows.Forms.CheckBox();
            this.SimROVLCheckbox = new System.Windows.Forms.CheckBox();
            this.SimDVLCheckbox = new System.Windows.Forms.CheckBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.SimFastRadioButton = new System.Windows.Forms.RadioButton();
            this.SimMedRadioButton = new System.Windows.Forms.RadioButton();
            this.SimRealtimeRadioButton = new System.Windows.Forms.RadioButton();
            this.GPSSerialPort = new System.IO.Ports.SerialPort(this.components);
            this.ROVSerialPort = new System.IO.Ports.SerialPort(this.components);
            this.DVLSerialPort = new System.IO.Ports.SerialPort(this.components);
            this.ScanPortsSerialPort = new System.IO.Ports.SerialPort(this.components);
            this.ForceDVEXTSerialPort = new System.IO.Ports.SerialPort(this.components);
            this.SimulationTick = new System.Windows.Forms.Timer(this.components);
            this.MainWinToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.TabControl.SuspendLayout();
            this.Dashboard.SuspendLayout();
            this.TopsideGPS.SuspendLayout();
            this.ROVLRx.SuspendLayout();
            this.DVL.SuspendLayout();
            this.Output.SuspendLayout();
            this.Simulation.SuspendLayout();
            this.GPSSerialConfigGroupBox10.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.ROVSerialConfigGroupBox11.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.DVLConnectionConfigGroupBox12.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SelectPositionGroupBox7.SuspendLayout();
            this.SelectPositionGroupBox4.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.OutputAddressGroupBox5.SuspendLayout();
            this.GPSRebroadcastGroupBox6.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SimCover)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BreakpointNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // TabControl
            // 
            this.TabControl.Controls.Add(this.Dashboard);
            this.TabControl.Controls.Add(this.TopsideGPS);
            this.TabControl.Controls.Add(this.ROVLRx);
            this.TabControl.Controls.Add(this.DVL);
            this.TabControl.Controls.Add(this.Output);
            this.TabControl.Controls.Add(this.Simulation);
            this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl.Location = new System.Drawing.Point(0, 0);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(760, 500);
            this.TabControl.TabIndex = 0;
            // 
            // Dashboard
            // 
            this.Dashboard.Controls.Add(this.GPSStatusButton);
            this.Dashboard.Controls.Add(this.ROVLStatusButton);
            this.Dashboard.Controls.Add(this.DVLStatusButton);
            this.Dashboard.Controls.Add(this.GetVarianceButton);
            this.Dashboard.Controls.Add(this.ResetEKFButton);
            this.Dashboard.Controls.Add(this.UtilityTerminalButton);
            this.Dashboard.Controls.Add(this.ROVSlantRangeLabel);
            this.Dashboard.Controls.Add(this.LastSyncLabelCaption);
            this.Dashboard.Controls.Add(this.LastSyncLabel);
            this.Dashboard.Controls.Add(this.ROVIMUStatusLabelCaption);
            this.Dashboard.Controls.Add(this.ROVIMUStatusLabel);
            this.Dashboard.Controls.Add(this.DVLBottomLockQuickLookTextbox);
            this.Dashboard.Controls.Add(this.DVLAltitudeQuicklookTextbox);
            this.Dashboard.Controls.Add(this.DVLGPSStatusQuicklookLabel);
            this.Dashboard.Controls.Add(this.DVLIMUStatusLabelCaption);
            this.Dashboard.Controls.Add(this.DVLIMUStatusLabel);
            this.Dashboard.Controls.Add(this.DVLDiveButton);
            this.Dashboard.Controls.Add(this.LoggingCheckbox);
            this.Dashboard.Controls.Add(this.SpecialLoggingCheckbox);
            this.Dashboard.Controls.Add(this.LoggingPath);
            this.Dashboard.Controls.Add(this.label22);
            this.Dashboard.Controls.Add(this.LogMarkerTextbox);
            this.Dashboard.Controls.Add(this.DownloadTrackerLabel);
            this.Dashboard.Controls.Add(this.DownloadTrackerButton);
            this.Dashboard.Controls.Add(this.ShowReadmeButton);
            this.Dashboard.Location = new System.Drawing.Point(4, 22);
            this.Dashboard.Name = "Dashboard";
            this.Dashboard.Padding = new System.Windows.Forms.Padding(3);
            this.Dashboard.Size = new System.Drawing.Size(752, 474);
            this.Dashboard.TabIndex = 0;
            this.Dashboard.Text = "Dashboard";
            // 
            // GPSStatusButton
            // 
            this.GPSStatusButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GPSStatusButton.Location = new System.Drawing.Point(10, 10);
            this.GPSStatusButton.Name = "GPSStatusButton";
            this.GPSStatusButton.Size = new System.Drawing.Size(235, 60);
            this.GPSStatusButton.TabIndex = 0;
            this.GPSStatusButton.Text = "Topside GPS";
            this.GPSStatusButton.UseVisualStyleBackColor = true;
            this.GPSStatusButton.Click += new System.EventHandler(this.GPSStatusButton_Click);
            // 
            // ROVLStatusButton
            // 
            this.ROVLStatusButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ROVLStatusButton.Location = new System.Drawing.Point(255, 10);
            this.ROVLStatusButton.Name = "ROVLStatusButton";
            this.ROVLStatusButton.Size = new System.Drawing.Size(235, 60);
            this.ROVLStatusButton.TabIndex = 1;
            this.ROVLStatusButton.Text = "ROVL";
            this.ROVLStatusButton.UseVisualStyleBackColor = true;
            this.ROVLStatusButton.Click += new System.EventHandler(this.ROVStatusButton_Click);
            // 
            // DVLStatusButton
            // 
            this.DVLStatusButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DVLStatusButton.Location = new System.Drawing.Point(500, 10);
            this.DVLStatusButton.Name = "DVLStatusButton";
            this.DVLStatusButton.Size = new System.Drawing.Size(235, 60);
            this.DVLStatusButton.TabIndex = 2;
            this.DVLStatusButton.Text = "DVL";
            this.DVLStatusButton.UseVisualStyleBackColor = true;
            this.DVLStatusButton.Click += new System.EventHandler(this.DVLStatusButton_Click);
            // 
            // GetVarianceButton
            // 
            this.GetVarianceButton.Location = new System.Drawing.Point(10, 80);
            this.GetVarianceButton.Name = "GetVarianceButton";
            this.GetVarianceButton.Size = new System.Drawing.Size(115, 26);
            this.GetVarianceButton.TabIndex = 3;
            this.GetVarianceButton.Text = "Get variance";
            this.GetVarianceButton.UseVisualStyleBackColor = true;
            this.GetVarianceButton.Click += new System.EventHandler(this.GetVarianceButton_Click);
            // 
            // ResetEKFButton
            // 
            this.ResetEKFButton.Location = new System.Drawing.Point(130, 80);
            this.ResetEKFButton.Name = "ResetEKFButton";
            this.ResetEKFButton.Size = new System.Drawing.Size(115, 26);
            this.ResetEKFButton.TabIndex = 4;
            this.ResetEKFButton.Text = "Reset filter";
            this.ResetEKFButton.UseVisualStyleBackColor = true;
            this.ResetEKFButton.Click += new System.EventHandler(this.ResetEKFButton_Click);
            // 
            // UtilityTerminalButton
            // 
            this.UtilityTerminalButton.Location = new System.Drawing.Point(10, 112);
            this.UtilityTerminalButton.Name = "UtilityTerminalButton";
            this.UtilityTerminalButton.Size = new System.Drawing.Size(235, 26);
            this.UtilityTerminalButton.TabIndex = 5;
            this.UtilityTerminalButton.Text = "Utility terminal";
            this.UtilityTerminalButton.UseVisualStyleBackColor = true;
            this.UtilityTerminalButton.Click += new System.EventHandler(this.UtilityTerminalButton_Click);
            // 
            // ROVSlantRangeLabel
            // 
            this.ROVSlantRangeLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ROVSlantRangeLabel.Location = new System.Drawing.Point(255, 80);
            this.ROVSlantRangeLabel.Name = "ROVSlantRangeLabel";
            this.ROVSlantRangeLabel.Size = new System.Drawing.Size(235, 20);
            this.ROVSlantRangeLabel.TabIndex = 6;
            this.ROVSlantRangeLabel.Text = "";
            // 
            // LastSyncLabelCaption
            // 
            this.LastSyncLabelCaption.AutoSize = true;
            this.LastSyncLabelCaption.Location = new System.Drawing.Point(255, 108);
            this.LastSyncLabelCaption.Name = "LastSyncLabelCaption";
            this.LastSyncLabelCaption.Size = new System.Drawing.Size(56, 13);
            this.LastSyncLabelCaption.TabIndex = 7;
            this.LastSyncLabelCaption.Text = "Last sync:";
            // 
            // LastSyncLabel
            // 
            this.LastSyncLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LastSyncLabel.Location = new System.Drawing.Point(335, 106);
            this.LastSyncLabel.Name = "LastSyncLabel";
            this.LastSyncLabel.Size = new System.Drawing.Size(155, 18);
            this.LastSyncLabel.TabIndex = 8;
            this.LastSyncLabel.Text = "--";
            // 
            // ROVIMUStatusLabelCaption
            // 
            this.ROVIMUStatusLabelCaption.AutoSize = true;
            this.ROVIMUStatusLabelCaption.Location = new System.Drawing.Point(255, 132);
            this.ROVIMUStatusLabelCaption.Name = "ROVIMUStatusLabelCaption";
            this.ROVIMUStatusLabelCaption.Size = new System.Drawing.Size(57, 13);
            this.ROVIMUStatusLabelCaption.TabIndex = 9;
            this.ROVIMUStatusLabelCaption.Text = "ROVL IMU:";
            // 
            // ROVIMUStatusLabel
            // 
            this.ROVIMUStatusLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ROVIMUStatusLabel.Location = new System.Drawing.Point(335, 130);
            this.ROVIMUStatusLabel.Name = "ROVIMUStatusLabel";
            this.ROVIMUStatusLabel.Size = new System.Drawing.Size(155, 18);
            this.ROVIMUStatusLabel.TabIndex = 10;
            this.ROVIMUStatusLabel.Text = "- - - -";
            // 
            // DVLBottomLockQuickLookTextbox
            // 
            this.DVLBottomLockQuickLookTextbox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DVLBottomLockQuickLookTextbox.Location = new System.Drawing.Point(500, 80);
            this.DVLBottomLockQuickLookTextbox.Name = "DVLBottomLockQuickLookTextbox";
            this.DVLBottomLockQuickLookTextbox.Size = new System.Drawing.Size(235, 20);
            this.DVLBottomLockQuickLookTextbox.TabIndex = 11;
            this.DVLBottomLockQuickLookTextbox.Text = "";
            // 
            // DVLAltitudeQuicklookTextbox
            // 
            this.DVLAltitudeQuicklookTextbox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DVLAltitudeQuicklookTextbox.Location = new System.Drawing.Point(500, 104);
            this.DVLAltitudeQuicklookTextbox.Name = "DVLAltitudeQuicklookTextbox";
            this.DVLAltitudeQuicklookTextbox.Size = new System.Drawing.Size(235, 20);
            this.DVLAltitudeQuicklookTextbox.TabIndex = 12;
            this.DVLAltitudeQuicklookTextbox.Text = "";
            // 
            // DVLGPSStatusQuicklookLabel
            // 
            this.DVLGPSStatusQuicklookLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DVLGPSStatusQuicklookLabel.Location = new System.Drawing.Point(500, 128);
            this.DVLGPSStatusQuicklookLabel.Name = "DVLGPSStatusQuicklookLabel";
            this.DVLGPSStatusQuicklookLabel.Size = new System.Drawing.Size(235, 20);
            this.DVLGPSStatusQuicklookLabel.TabIndex = 13;
            this.DVLGPSStatusQuicklookLabel.Text = "";
            // 
            // DVLIMUStatusLabelCaption
            // 
            this.DVLIMUStatusLabelCaption.AutoSize = true;
            this.DVLIMUStatusLabelCaption.Location = new System.Drawing.Point(500, 156);
            this.DVLIMUStatusLabelCaption.Name = "DVLIMUStatusLabelCaption";
            this.DVLIMUStatusLabelCaption.Size = new System.Drawing.Size(52, 13);
            this.DVLIMUStatusLabelCaption.TabIndex = 14;
            this.DVLIMUStatusLabelCaption.Text = "DVL IMU:";
            // 
            // DVLIMUStatusLabel
            // 
            this.DVLIMUStatusLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DVLIMUStatusLabel.Location = new System.Drawing.Point(580, 154);
            this.DVLIMUStatusLabel.Name = "DVLIMUStatusLabel";
            this.DVLIMUStatusLabel.Size = new System.Drawing.Size(155, 18);
            this.DVLIMUStatusLabel.TabIndex = 15;
            this.DVLIMUStatusLabel.Text = "- - - -";
            // 
            // DVLDiveButton
            // 
            this.DVLDiveButton.Location = new System.Drawing.Point(500, 178);
            this.DVLDiveButton.Name = "DVLDiveButton";
            this.DVLDiveButton.Size = new System.Drawing.Size(235, 26);
            this.DVLDiveButton.TabIndex = 16;
            this.DVLDiveButton.Text = "Dive (suppress ROV GPS briefly)";
            this.DVLDiveButton.UseVisualStyleBackColor = true;
            this.DVLDiveButton.Visible = false;
            this.DVLDiveButton.Click += new System.EventHandler(this.DVLDiveButton_Click);
            // 
            // LoggingCheckbox
            // 
            this.LoggingCheckbox.AutoSize = true;
            this.LoggingCheckbox.Location = new System.Drawing.Point(10, 220);
            this.LoggingCheckbox.Name = "LoggingCheckbox";
            this.LoggingCheckbox.Size = new System.Drawing.Size(101, 17);
            this.LoggingCheckbox.TabIndex = 17;
            this.LoggingCheckbox.Text = "Session logging";
            this.LoggingCheckbox.UseVisualStyleBackColor = true;
            // 
            // SpecialLoggingCheckbox
            // 
            this.SpecialLoggingCheckbox.AutoSize = true;
            this.SpecialLoggingCheckbox.Location = new System.Drawing.Point(150, 220);
            this.SpecialLoggingCheckbox.Name = "SpecialLoggingCheckbox";
            this.SpecialLoggingCheckbox.Size = new System.Drawing.Size(164, 17);
            this.SpecialLoggingCheckbox.TabIndex = 18;
            this.SpecialLoggingCheckbox.Text = "Log only ROVL GNSS payloads";
            this.SpecialLoggingCheckbox.UseVisualStyleBackColor = true;
            // 
            // LoggingPath
            // 
            this.LoggingPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LoggingPath.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LoggingPath.Location = new System.Drawing.Point(10, 244);
            this.LoggingPath.Name = "LoggingPath";
            this.LoggingPath.Size = new System.Drawing.Size(725, 20);
            this.LoggingPath.TabIndex = 19;
            this.LoggingPath.Text = "(not logging)";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(10, 273);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(65, 13);
            this.label22.TabIndex = 20;
            this.label22.Text = "Log marker:";
            // 
            // LogMarkerTextbox
            // 
            this.LogMarkerTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LogMarkerTextbox.Location = new System.Drawing.Point(90, 270);
            this.LogMarkerTextbox.Name = "LogMarkerTextbox";
            this.LogMarkerTextbox.Size = new System.Drawing.Size(645, 20);
            this.LogMarkerTextbox.TabIndex = 21;
            this.LogMarkerTextbox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LogMarkerTextbox_KeyDown);
            // 
            // DownloadTrackerLabel
            // 
            this.DownloadTrackerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DownloadTrackerLabel.Location = new System.Drawing.Point(10, 316);
            this.DownloadTrackerLabel.Name = "DownloadTrackerLabel";
            this.DownloadTrackerLabel.Size = new System.Drawing.Size(480, 20);
            this.DownloadTrackerLabel.TabIndex = 22;
            this.DownloadTrackerLabel.Text = "A newer version of IxvoLin is available";
            // 
            // DownloadTrackerButton
            // 
            this.DownloadTrackerButton.Location = new System.Drawing.Point(500, 312);
            this.DownloadTrackerButton.Name = "DownloadTrackerButton";
            this.DownloadTrackerButton.Size = new System.Drawing.Size(115, 26);
            this.DownloadTrackerButton.TabIndex = 23;
            this.DownloadTrackerButton.Text = "Download";
            this.DownloadTrackerButton.UseVisualStyleBackColor = true;
            this.DownloadTrackerButton.Click += new System.EventHandler(this.DownloadTrackerButton_Click);
            // 
            // ShowReadmeButton
            // 
            this.ShowReadmeButton.Location = new System.Drawing.Point(620, 312);
            this.ShowReadmeButton.Name = "ShowReadmeButton";
            this.ShowReadmeButton.Size = new System.Drawing.Size(115, 26);
            this.ShowReadmeButton.TabIndex = 24;
            this.ShowReadmeButton.Text = "Readme";
            this.ShowReadmeButton.UseVisualStyleBackColor = true;
            this.ShowReadmeButton.Click += new System.EventHandler(this.ShowReadmeButton_Click);
            // 
            // TopsideGPS
            // 
            this.TopsideGPS.Controls.Add(this.label32);
            this.TopsideGPS.Controls.Add(this.GPSSerialConfigGroupBox10);
            this.TopsideGPS.Controls.Add(this.GPSConnectionLabelCaption);
            this.TopsideGPS.Controls.Add(this.GPSConnectionLabel);
            this.TopsideGPS.Controls.Add(this.GPSCommunicationLabelCaption);
            this.TopsideGPS.Controls.Add(this.GPSCommunicationLabel);
            this.TopsideGPS.Controls.Add(this.ComPortsLabel1);
            this.TopsideGPS.Controls.Add(this.GPSActiveComPortsLabel);
            this.TopsideGPS.Controls.Add(this.GPSSPStatusLabel);
            this.TopsideGPS.Controls.Add(this.GPSGPRMCWindowCheckbox);
            this.TopsideGPS.Controls.Add(this.GPSLastDataLabel);
            this.TopsideGPS.Controls.Add(this.label35);
            this.TopsideGPS.Controls.Add(this.GPSStat1Label);
            this.TopsideGPS.Controls.Add(this.GPSStat2Label);
            this.TopsideGPS.Controls.Add(this.GPSStat3Label);
            this.TopsideGPS.Controls.Add(this.GPSStat4Label);
            this.TopsideGPS.Controls.Add(this.GPSStat5Label);
            this.TopsideGPS.Controls.Add(this.GPSStat6Label);
            this.TopsideGPS.Controls.Add(this.GPSStat7Label);
            this.TopsideGPS.Controls.Add(this.GPSStat8Label);
            this.TopsideGPS.Location = new System.Drawing.Point(4, 22);
            this.TopsideGPS.Name = "TopsideGPS";
            this.TopsideGPS.Padding = new System.Windows.Forms.Padding(3);
            this.TopsideGPS.Size = new System.Drawing.Size(752, 474);
            this.TopsideGPS.TabIndex = 1;
            this.TopsideGPS.Text = "Topside GPS";
            // 
            // label32
            // 
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(10, 8);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(300, 20);
            this.label32.TabIndex = 0;
            this.label32.Text = "Topside GPS";
            // 
            // GPSSerialConfigGroupBox10
            // 
            this.GPSSerialConfigGroupBox10.Controls.Add(this.groupBox3);
            this.GPSSerialConfigGroupBox10.Controls.Add(this.label1);
            this.GPSSerialConfigGroupBox10.Controls.Add(this.GPSPortCombo);
            this.GPSSerialConfigGroupBox10.Controls.Add(this.GPSBaudCombo);
            this.GPSSerialConfigGroupBox10.Location = new System.Drawing.Point(10, 35);
            this.GPSSerialConfigGroupBox10.Name = "GPSSerialConfigGroupBox10";
            this.GPSSerialConfigGroupBox10.Size = new System.Drawing.Size(360, 130);
            this.GPSSerialConfigGroupBox10.TabIndex = 1;
            this.GPSSerialConfigGroupBox10.TabStop = false;
            this.GPSSerialConfigGroupBox10.Text = "Serial configuration";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.GPSNoneRadio);
            this.groupBox3.Controls.Add(this.GPSSearchSerialRadio);
            this.groupBox3.Controls.Add(this.GPSUseSpecificRadio);
            this.groupBox3.Location = new System.Drawing.Point(8, 18);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(172, 100);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Connection";
            // 
            // GPSNoneRadio
            // 
            this.GPSNoneRadio.AutoSize = true;
            this.GPSNoneRadio.Location = new System.Drawing.Point(8, 18);
            this.GPSNoneRadio.Name = "GPSNoneRadio";
            this.GPSNoneRadio.Size = new System.Drawing.Size(160, 17);
            this.GPSNoneRadio.TabIndex = 0;
            this.GPSNoneRadio.Text = "Not attached";
            this.GPSNoneRadio.UseVisualStyleBackColor = true;
            this.GPSNoneRadio.CheckedChanged += new System.EventHandler(this.GPSNoneRadio_CheckedChanged);
            // 
            // GPSSearchSerialRadio
            // 
            this.GPSSearchSerialRadio.AutoSize = true;
            this.GPSSearchSerialRadio.Checked = true;
            this.GPSSearchSerialRadio.Location = new System.Drawing.Point(8, 42);
            this.GPSSearchSerialRadio.Name = "GPSSearchSerialRadio";
            this.GPSSearchSerialRadio.Size = new System.Drawing.Size(160, 17);
            this.GPSSearchSerialRadio.TabIndex = 1;
            this.GPSSearchSerialRadio.TabStop = true;
            this.GPSSearchSerialRadio.Text = "Search serial ports";
            this.GPSSearchSerialRadio.UseVisualStyleBackColor = true;
            this.GPSSearchSerialRadio.CheckedChanged += new System.EventHandler(this.GPSSearchSerialRadio_CheckedChanged);
            // 
            // GPSUseSpecificRadio
            // 
            this.GPSUseSpecificRadio.AutoSize = true;
            this.GPSUseSpecificRadio.Location = new System.Drawing.Point(8, 66);
            this.GPSUseSpecificRadio.Name = "GPSUseSpecificRadio";
            this.GPSUseSpecificRadio.Size = new System.Drawing.Size(160, 17);
            this.GPSUseSpecificRadio.TabIndex = 2;
            this.GPSUseSpecificRadio.Text = "Use this port and baud";
            this.GPSUseSpecificRadio.UseVisualStyleBackColor = true;
            this.GPSUseSpecificRadio.CheckedChanged += new System.EventHandler(this.GPSUseSpecificRadio_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(190, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Port / baud:";
            // 
            // GPSPortCombo
            // 
            this.GPSPortCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GPSPortCombo.FormattingEnabled = true;
            this.GPSPortCombo.Location = new System.Drawing.Point(190, 40);
            this.GPSPortCombo.Name = "GPSPortCombo";
            this.GPSPortCombo.Size = new System.Drawing.Size(160, 21);
            this.GPSPortCombo.TabIndex = 2;
            this.GPSPortCombo.DropDown += new System.EventHandler(this.GPSPortCombo_DropDown);
            this.GPSPortCombo.SelectedIndexChanged += new System.EventHandler(this.GPSPortCombo_SelectedIndexChanged);
            // 
            // GPSBaudCombo
            // 
            this.GPSBaudCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GPSBaudCombo.FormattingEnabled = true;
            this.GPSBaudCombo.Location = new System.Drawing.Point(190, 68);
            this.GPSBaudCombo.Name = "GPSBaudCombo";
            this.GPSBaudCombo.Size = new System.Drawing.Size(160, 21);
            this.GPSBaudCombo.TabIndex = 3;
            this.GPSBaudCombo.SelectedIndexChanged += new System.EventHandler(this.GPSBaudCombo_SelectedIndexChanged);
            // 
            // GPSConnectionLabelCaption
            // 
            this.GPSConnectionLabelCaption.AutoSize = true;
            this.GPSConnectionLabelCaption.Location = new System.Drawing.Point(390, 40);
            this.GPSConnectionLabelCaption.Name = "GPSConnectionLabelCaption";
            this.GPSConnectionLabelCaption.Size = new System.Drawing.Size(64, 13);
            this.GPSConnectionLabelCaption.TabIndex = 2;
            this.GPSConnectionLabelCaption.Text = "Connection:";
            // 
            // GPSConnectionLabel
            // 
            this.GPSConnectionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GPSConnectionLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.GPSConnectionLabel.Location = new System.Drawing.Point(485, 38);
            this.GPSConnectionLabel.Name = "GPSConnectionLabel";
            this.GPSConnectionLabel.Size = new System.Drawing.Size(255, 18);
            this.GPSConnectionLabel.TabIndex = 3;
            this.GPSConnectionLabel.Text = "";
            // 
            // GPSCommunicationLabelCaption
            // 
            this.GPSCommunicationLabelCaption.AutoSize = true;
            this.GPSCommunicationLabelCaption.Location = new System.Drawing.Point(390, 62);
            this.GPSCommunicationLabelCaption.Name = "GPSCommunicationLabelCaption";
            this.GPSCommunicationLabelCaption.Size = new System.Drawing.Size(82, 13);
            this.GPSCommunicationLabelCaption.TabIndex = 4;
            this.GPSCommunicationLabelCaption.Text = "Communication:";
            // 
            // GPSCommunicationLabel
            // 
            this.GPSCommunicationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GPSCommunicationLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.GPSCommunicationLabel.Location = new System.Drawing.Point(485, 60);
            this.GPSCommunicationLabel.Name = "GPSCommunicationLabel";
            this.GPSCommunicationLabel.Size = new System.Drawing.Size(255, 18);
            this.GPSCommunicationLabel.TabIndex = 5;
            this.GPSCommunicationLabel.Text = "";
            // 
            // ComPortsLabel1
            // 
            this.ComPortsLabel1.AutoSize = true;
            this.ComPortsLabel1.Location = new System.Drawing.Point(390, 84);
            this.ComPortsLabel1.Name = "ComPortsLabel1";
            this.ComPortsLabel1.Size = new System.Drawing.Size(94, 13);
            this.ComPortsLabel1.TabIndex = 6;
            this.ComPortsLabel1.Text = "Active COM ports:";
            // 
            // GPSActiveComPortsLabel
            // 
            this.GPSActiveComPortsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GPSActiveComPortsLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.GPSActiveComPortsLabel.Location = new System.Drawing.Point(485, 82);
            this.GPSActiveComPortsLabel.Name = "GPSActiveComPortsLabel";
            this.GPSActiveComPortsLabel.Size = new System.Drawing.Size(255, 18);
            this.GPSActiveComPortsLabel.TabIndex = 7;
            this.GPSActiveComPortsLabel.Text = "-----";
            // 
            // GPSSPStatusLabel
            // 
            this.GPSSPStatusLabel.Location = new System.Drawing.Point(390, 106);
            this.GPSSPStatusLabel.Name = "GPSSPStatusLabel";
            this.GPSSPStatusLabel.Size = new System.Drawing.Size(350, 18);
            this.GPSSPStatusLabel.TabIndex = 8;
            this.GPSSPStatusLabel.Text = "Com port is not ready";
            // 
            // GPSGPRMCWindowCheckbox
            // 
            this.GPSGPRMCWindowCheckbox.AutoSize = true;
            this.GPSGPRMCWindowCheckbox.Location = new System.Drawing.Point(390, 130);
            this.GPSGPRMCWindowCheckbox.Name = "GPSGPRMCWindowCheckbox";
            this.GPSGPRMCWindowCheckbox.Size = new System.Drawing.Size(150, 17);
            this.GPSGPRMCWindowCheckbox.TabIndex = 9;
            this.GPSGPRMCWindowCheckbox.Text = "Show GPRMC window";
            this.GPSGPRMCWindowCheckbox.UseVisualStyleBackColor = true;
            this.GPSGPRMCWindowCheckbox.CheckedChanged += new System.EventHandler(this.GPSGPRMCCheckbox_CheckedChanged);
            // 
            // GPSLastDataLabel
            // 
            this.GPSLastDataLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GPSLastDataLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.GPSLastDataLabel.Location = new System.Drawing.Point(10, 175);
            this.GPSLastDataLabel.Name = "GPSLastDataLabel";
            this.GPSLastDataLabel.Size = new System.Drawing.Size(730, 20);
            this.GPSLastDataLabel.TabIndex = 10;
            this.GPSLastDataLabel.Text = "";
            // 
            // label35
            // 
            this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.Location = new System.Drawing.Point(10, 205);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(300, 15);
            this.label35.TabIndex = 11;
            this.label35.Text = "Topside GPS status";
            // 
            // GPSStat1Label
            // 
            this.GPSStat1Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GPSStat1Label.Location = new System.Drawing.Point(10, 225);
            this.GPSStat1Label.Name = "GPSStat1Label";
            this.GPSStat1Label.Size = new System.Drawing.Size(730, 16);
            this.GPSStat1Label.TabIndex = 12;
            this.GPSStat1Label.Text = "";
            // 
            // GPSStat2Label
            // 
            this.GPSStat2Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GPSStat2Label.Location = new System.Drawing.Point(10, 243);
            this.GPSStat2Label.Name = "GPSStat2Label";
            this.GPSStat2Label.Size = new System.Drawing.Size(730, 16);
            this.GPSStat2Label.TabIndex = 13;
            this.GPSStat2Label.Text = "";
            // 
            // GPSStat3Label
            // 
            this.GPSStat3Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GPSStat3Label.Location = new System.Drawing.Point(10, 261);
            this.GPSStat3Label.Name = "GPSStat3Label";
            this.GPSStat3Label.Size = new System.Drawing.Size(730, 16);
            this.GPSStat3Label.TabIndex = 14;
            this.GPSStat3Label.Text = "";
            // 
            // GPSStat4Label
            // 
            this.GPSStat4Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GPSStat4Label.Location = new System.Drawing.Point(10, 279);
            this.GPSStat4Label.Name = "GPSStat4Label";
            this.GPSStat4Label.Size = new System.Drawing.Size(730, 16);
            this.GPSStat4Label.TabIndex = 15;
            this.GPSStat4Label.Text = "";
            // 
            // GPSStat5Label
            // 
            this.GPSStat5Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GPSStat5Label.Location = new System.Drawing.Point(10, 297);
            this.GPSStat5Label.Name = "GPSStat5Label";
            this.GPSStat5Label.Size = new System.Drawing.Size(730, 16);
            this.GPSStat5Label.TabIndex = 16;
            this.GPSStat5Label.Text = "";
            // 
            // GPSStat6Label
            // 
            this.GPSStat6Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GPSStat6Label.Location = new System.Drawing.Point(10, 315);
            this.GPSStat6Label.Name = "GPSStat6Label";
            this.GPSStat6Label.Size = new System.Drawing.Size(730, 16);
            this.GPSStat6Label.TabIndex = 17;
            this.GPSStat6Label.Text = "";
            // 
            // GPSStat7Label
            // 
            this.GPSStat7Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GPSStat7Label.Location = new System.Drawing.Point(10, 333);
            this.GPSStat7Label.Name = "GPSStat7Label";
            this.GPSStat7Label.Size = new System.Drawing.Size(730, 16);
            this.GPSStat7Label.TabIndex = 18;
            this.GPSStat7Label.Text = "";
            // 
            // GPSStat8Label
            // 
            this.GPSStat8Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GPSStat8Label.Location = new System.Drawing.Point(10, 351);
            this.GPSStat8Label.Name = "GPSStat8Label";
            this.GPSStat8Label.Size = new System.Drawing.Size(730, 16);
            this.GPSStat8Label.TabIndex = 19;
            this.GPSStat8Label.Text = "";
            // 
            // ROVLRx
            // 
            this.ROVLRx.Controls.Add(this.label10);
            this.ROVLRx.Controls.Add(this.ROVSerialConfigGroupBox11);
            this.ROVLRx.Controls.Add(this.ROVConnectionLabelCaption);
            this.ROVLRx.Controls.Add(this.ROVConnectionLabel);
            this.ROVLRx.Controls.Add(this.ROVCommunicationLabelCaption);
            this.ROVLRx.Controls.Add(this.ROVCommunicationLabel);
            this.ROVLRx.Controls.Add(this.ComPortsLabel2);
            this.ROVLRx.Controls.Add(this.ROVActiveComPortsLabel);
            this.ROVLRx.Controls.Add(this.ROVSerialPortStatusLabel);
            this.ROVLRx.Controls.Add(this.ROVCommandWindowCheckBox);
            this.ROVLRx.Controls.Add(this.ROVUSRTHWindowCheckbox);
            this.ROVLRx.Controls.Add(this.ROVLastDataLabel);
            this.ROVLRx.Controls.Add(this.label37);
            this.ROVLRx.Controls.Add(this.ROVStat1Label);
            this.ROVLRx.Controls.Add(this.ROVStat2Label);
            this.ROVLRx.Controls.Add(this.ROVStat3Label);
            this.ROVLRx.Controls.Add(this.ROVStat4Label);
            this.ROVLRx.Controls.Add(this.ROVStat5Label);
            this.ROVLRx.Controls.Add(this.ROVStat6Label);
            this.ROVLRx.Controls.Add(this.ROVStat7Label);
            this.ROVLRx.Controls.Add(this.ROVStat8Label);
            this.ROVLRx.Controls.Add(this.ROVStat9Label);
            this.ROVLRx.Controls.Add(this.ROVStat10Label);
            this.ROVLRx.Controls.Add(this.ROVStat11Label);
            this.ROVLRx.Location = new System.Drawing.Point(4, 22);
            this.ROVLRx.Name = "ROVLRx";
            this.ROVLRx.Padding = new System.Windows.Forms.Padding(3);
            this.ROVLRx.Size = new System.Drawing.Size(752, 474);
            this.ROVLRx.TabIndex = 2;
            this.ROVLRx.Text = "ROVL Rx";
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(10, 8);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(300, 20);
            this.label10.TabIndex = 0;
            this.label10.Text = "ROVL Receiver";
            // 
            // ROVSerialConfigGroupBox11
            // 
            this.ROVSerialConfigGroupBox11.Controls.Add(this.groupBox2);
            this.ROVSerialConfigGroupBox11.Controls.Add(this.label8);
            this.ROVSerialConfigGroupBox11.Controls.Add(this.ROVPortCombo);
            this.ROVSerialConfigGroupBox11.Controls.Add(this.ROVBaudCombo);
            this.ROVSerialConfigGroupBox11.Location = new System.Drawing.Point(10, 35);
            this.ROVSerialConfigGroupBox11.Name = "ROVSerialConfigGroupBox11";
            this.ROVSerialConfigGroupBox11.Size = new System.Drawing.Size(360, 130);
            this.ROVSerialConfigGroupBox11.TabIndex = 1;
            this.ROVSerialConfigGroupBox11.TabStop = false;
            this.ROVSerialConfigGroupBox11.Text = "Serial configuration";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ROVNoneRadio);
            this.groupBox2.Controls.Add(this.ROVSearchSerialRadio);
            this.groupBox2.Controls.Add(this.ROVUseSpecificRadio);
            this.groupBox2.Location = new System.Drawing.Point(8, 18);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(172, 100);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Connection";
            // 
            // ROVNoneRadio
            // 
            this.ROVNoneRadio.AutoSize = true;
            this.ROVNoneRadio.Location = new System.Drawing.Point(8, 18);
            this.ROVNoneRadio.Name = "ROVNoneRadio";
            this.ROVNoneRadio.Size = new System.Drawing.Size(160, 17);
            this.ROVNoneRadio.TabIndex = 0;
            this.ROVNoneRadio.Text = "Not attached";
            this.ROVNoneRadio.UseVisualStyleBackColor = true;
            this.ROVNoneRadio.CheckedChanged += new System.EventHandler(this.ROVNoneRadio_CheckedChanged);
            // 
            // ROVSearchSerialRadio
            // 
            this.ROVSearchSerialRadio.AutoSize = true;
            this.ROVSearchSerialRadio.Checked = true;
            this.ROVSearchSerialRadio.Location = new System.Drawing.Point(8, 42);
            this.ROVSearchSerialRadio.Name = "ROVSearchSerialRadio";
            this.ROVSearchSerialRadio.Size = new System.Drawing.Size(160, 17);
            this.ROVSearchSerialRadio.TabIndex = 1;
            this.ROVSearchSerialRadio.TabStop = true;
            this.ROVSearchSerialRadio.Text = "Search serial ports";
            this.ROVSearchSerialRadio.UseVisualStyleBackColor = true;
            this.ROVSearchSerialRadio.CheckedChanged += new System.EventHandler(this.ROVSearchSerialRadio_CheckedChanged);
            // 
            // ROVUseSpecificRadio
            // 
            this.ROVUseSpecificRadio.AutoSize = true;
            this.ROVUseSpecificRadio.Location = new System.Drawing.Point(8, 66);
            this.ROVUseSpecificRadio.Name = "ROVUseSpecificRadio";
            this.ROVUseSpecificRadio.Size = new System.Drawing.Size(160, 17);
            this.ROVUseSpecificRadio.TabIndex = 2;
            this.ROVUseSpecificRadio.Text = "Use this port and baud";
            this.ROVUseSpecificRadio.UseVisualStyleBackColor = true;
            this.ROVUseSpecificRadio.CheckedChanged += new System.EventHandler(this.ROVUseSpecificRadio_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(190, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(66, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Port / baud:";
            // 
            // ROVPortCombo
            // 
            this.ROVPortCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ROVPortCombo.FormattingEnabled = true;
            this.ROVPortCombo.Location = new System.Drawing.Point(190, 40);
            this.ROVPortCombo.Name = "ROVPortCombo";
            this.ROVPortCombo.Size = new System.Drawing.Size(160, 21);
            this.ROVPortCombo.TabIndex = 2;
            this.ROVPortCombo.DropDown += new System.EventHandler(this.ROVPortCombo_DropDown);
            this.ROVPortCombo.SelectedIndexChanged += new System.EventHandler(this.ROVPortCombo_SelectedIndexChanged);
            // 
            // ROVBaudCombo
            // 
            this.ROVBaudCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ROVBaudCombo.FormattingEnabled = true;
            this.ROVBaudCombo.Location = new System.Drawing.Point(190, 68);
            this.ROVBaudCombo.Name = "ROVBaudCombo";
            this.ROVBaudCombo.Size = new System.Drawing.Size(160, 21);
            this.ROVBaudCombo.TabIndex = 3;
            this.ROVBaudCombo.SelectedIndexChanged += new System.EventHandler(this.ROVBaudCombo_SelectedIndexChanged);
            // 
            // ROVConnectionLabelCaption
            // 
            this.ROVConnectionLabelCaption.AutoSize = true;
            this.ROVConnectionLabelCaption.Location = new System.Drawing.Point(390, 40);
            this.ROVConnectionLabelCaption.Name = "ROVConnectionLabelCaption";
            this.ROVConnectionLabelCaption.Size = new System.Drawing.Size(64, 13);
            this.ROVConnectionLabelCaption.TabIndex = 2;
            this.ROVConnectionLabelCaption.Text = "Connection:";
            // 
            // ROVConnectionLabel
            // 
            this.ROVConnectionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ROVConnectionLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ROVConnectionLabel.Location = new System.Drawing.Point(485, 38);
            this.ROVConnectionLabel.Name = "ROVConnectionLabel";
            this.ROVConnectionLabel.Size = new System.Drawing.Size(255, 18);
            this.ROVConnectionLabel.TabIndex = 3;
            this.ROVConnectionLabel.Text = "";
            // 
            // ROVCommunicationLabelCaption
            // 
            this.ROVCommunicationLabelCaption.AutoSize = true;
            this.ROVCommunicationLabelCaption.Location = new System.Drawing.Point(390, 62);
            this.ROVCommunicationLabelCaption.Name = "ROVCommunicationLabelCaption";
            this.ROVCommunicationLabelCaption.Size = new System.Drawing.Size(82, 13);
            this.ROVCommunicationLabelCaption.TabIndex = 4;
            this.ROVCommunicationLabelCaption.Text = "Communication:";
            // 
            // ROVCommunicationLabel
            // 
            this.ROVCommunicationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ROVCommunicationLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ROVCommunicationLabel.Location = new System.Drawing.Point(485, 60);
            this.ROVCommunicationLabel.Name = "ROVCommunicationLabel";
            this.ROVCommunicationLabel.Size = new System.Drawing.Size(255, 18);
            this.ROVCommunicationLabel.TabIndex = 5;
            this.ROVCommunicationLabel.Text = "";
            // 
            // ComPortsLabel2
            // 
            this.ComPortsLabel2.AutoSize = true;
            this.ComPortsLabel2.Location = new System.Drawing.Point(390, 84);
            this.ComPortsLabel2.Name = "ComPortsLabel2";
            this.ComPortsLabel2.Size = new System.Drawing.Size(94, 13);
            this.ComPortsLabel2.TabIndex = 6;
            this.ComPortsLabel2.Text = "Active COM ports:";
            // 
            // ROVActiveComPortsLabel
            // 
            this.ROVActiveComPortsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ROVActiveComPortsLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ROVActiveComPortsLabel.Location = new System.Drawing.Point(485, 82);
            this.ROVActiveComPortsLabel.Name = "ROVActiveComPortsLabel";
            this.ROVActiveComPortsLabel.Size = new System.Drawing.Size(255, 18);
            this.ROVActiveComPortsLabel.TabIndex = 7;
            this.ROVActiveComPortsLabel.Text = "-----";
            // 
            // ROVSerialPortStatusLabel
            // 
            this.ROVSerialPortStatusLabel.Location = new System.Drawing.Point(390, 106);
            this.ROVSerialPortStatusLabel.Name = "ROVSerialPortStatusLabel";
            this.ROVSerialPortStatusLabel.Size = new System.Drawing.Size(350, 18);
            this.ROVSerialPortStatusLabel.TabIndex = 8;
            this.ROVSerialPortStatusLabel.Text = "Com port is not ready";
            // 
            // ROVCommandWindowCheckBox
            // 
            this.ROVCommandWindowCheckBox.AutoSize = true;
            this.ROVCommandWindowCheckBox.Location = new System.Drawing.Point(390, 130);
            this.ROVCommandWindowCheckBox.Name = "ROVCommandWindowCheckBox";
            this.ROVCommandWindowCheckBox.Size = new System.Drawing.Size(150, 17);
            this.ROVCommandWindowCheckBox.TabIndex = 9;
            this.ROVCommandWindowCheckBox.Text = "Show ROVL command window";
            this.ROVCommandWindowCheckBox.UseVisualStyleBackColor = true;
            this.ROVCommandWindowCheckBox.CheckedChanged += new System.EventHandler(this.ROVCommandCheckBox_CheckedChanged);
            // 
            // ROVUSRTHWindowCheckbox
            // 
            this.ROVUSRTHWindowCheckbox.AutoSize = true;
            this.ROVUSRTHWindowCheckbox.Location = new System.Drawing.Point(390, 152);
            this.ROVUSRTHWindowCheckbox.Name = "ROVUSRTHWindowCheckbox";
            this.ROVUSRTHWindowCheckbox.Size = new System.Drawing.Size(150, 17);
            this.ROVUSRTHWindowCheckbox.TabIndex = 10;
            this.ROVUSRTHWindowCheckbox.Text = "Show USRTH window";
            this.ROVUSRTHWindowCheckbox.UseVisualStyleBackColor = true;
            this.ROVUSRTHWindowCheckbox.CheckedChanged += new System.EventHandler(this.ROVUSRTHCheckbox_CheckedChanged);
            // 
            // ROVLastDataLabel
            // 
            this.ROVLastDataLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ROVLastDataLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ROVLastDataLabel.Location = new System.Drawing.Point(10, 175);
            this.ROVLastDataLabel.Name = "ROVLastDataLabel";
            this.ROVLastDataLabel.Size = new System.Drawing.Size(730, 20);
            this.ROVLastDataLabel.TabIndex = 11;
            this.ROVLastDataLabel.Text = "";
            // 
            // label37
            // 
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.Location = new System.Drawing.Point(10, 205);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(300, 15);
            this.label37.TabIndex = 12;
            this.label37.Text = "ROVL status";
            // 
            // ROVStat1Label
            // 
            this.ROVStat1Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ROVStat1Label.Location = new System.Drawing.Point(10, 225);
            this.ROVStat1Label.Name = "ROVStat1Label";
            this.ROVStat1Label.Size = new System.Drawing.Size(730, 16);
            this.ROVStat1Label.TabIndex = 13;
            this.ROVStat1Label.Text = "";
            // 
            // ROVStat2Label
            // 
            this.ROVStat2Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ROVStat2Label.Location = new System.Drawing.Point(10, 243);
            this.ROVStat2Label.Name = "ROVStat2Label";
            this.ROVStat2Label.Size = new System.Drawing.Size(730, 16);
            this.ROVStat2Label.TabIndex = 14;
            this.ROVStat2Label.Text = "";
            // 
            // ROVStat3Label
            // 
            this.ROVStat3Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ROVStat3Label.Location = new System.Drawing.Point(10, 261);
            this.ROVStat3Label.Name = "ROVStat3Label";
            this.ROVStat3Label.Size = new System.Drawing.Size(730, 16);
            this.ROVStat3Label.TabIndex = 15;
            this.ROVStat3Label.Text = "";
            // 
            // ROVStat4Label
            // 
            this.ROVStat4Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ROVStat4Label.Location = new System.Drawing.Point(10, 279);
            this.ROVStat4Label.Name = "ROVStat4Label";
            this.ROVStat4Label.Size = new System.Drawing.Size(730, 16);
            this.ROVStat4Label.TabIndex = 16;
            this.ROVStat4Label.Text = "";
            // 
            // ROVStat5Label
            // 
            this.ROVStat5Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ROVStat5Label.Location = new System.Drawing.Point(10, 297);
            this.ROVStat5Label.Name = "ROVStat5Label";
            this.ROVStat5Label.Size = new System.Drawing.Size(730, 16);
            this.ROVStat5Label.TabIndex = 17;
            this.ROVStat5Label.Text = "";
            // 
            // ROVStat6Label
            // 
            this.ROVStat6Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ROVStat6Label.Location = new System.Drawing.Point(10, 315);
            this.ROVStat6Label.Name = "ROVStat6Label";
            this.ROVStat6Label.Size = new System.Drawing.Size(730, 16);
            this.ROVStat6Label.TabIndex = 18;
            this.ROVStat6Label.Text = "";
            // 
            // ROVStat7Label
            // 
            this.ROVStat7Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ROVStat7Label.Location = new System.Drawing.Point(10, 333);
            this.ROVStat7Label.Name = "ROVStat7Label";
            this.ROVStat7Label.Size = new System.Drawing.Size(730, 16);
            this.ROVStat7Label.TabIndex = 19;
            this.ROVStat7Label.Text = "";
            // 
            // ROVStat8Label
            // 
            this.ROVStat8Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ROVStat8Label.Location = new System.Drawing.Point(10, 351);
            this.ROVStat8Label.Name = "ROVStat8Label";
            this.ROVStat8Label.Size = new System.Drawing.Size(730, 16);
            this.ROVStat8Label.TabIndex = 20;
            this.ROVStat8Label.Text = "";
            // 
            // ROVStat9Label
            // 
            this.ROVStat9Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ROVStat9Label.Location = new System.Drawing.Point(10, 369);
            this.ROVStat9Label.Name = "ROVStat9Label";
            this.ROVStat9Label.Size = new System.Drawing.Size(730, 16);
            this.ROVStat9Label.TabIndex = 21;
            this.ROVStat9Label.Text = "";
            // 
            // ROVStat10Label
            // 
            this.ROVStat10Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ROVStat10Label.Location = new System.Drawing.Point(10, 387);
            this.ROVStat10Label.Name = "ROVStat10Label";
            this.ROVStat10Label.Size = new System.Drawing.Size(730, 16);
            this.ROVStat10Label.TabIndex = 22;
            this.ROVStat10Label.Text = "";
            // 
            // ROVStat11Label
            // 
            this.ROVStat11Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ROVStat11Label.Location = new System.Drawing.Point(10, 405);
            this.ROVStat11Label.Name = "ROVStat11Label";
            this.ROVStat11Label.Size = new System.Drawing.Size(730, 16);
            this.ROVStat11Label.TabIndex = 23;
            this.ROVStat11Label.Text = "";
            // 
            // DVL
            // 
            this.DVL.Controls.Add(this.DVLTabMainLabel);
            this.DVL.Controls.Add(this.DVLConnectionConfigGroupBox12);
            this.DVL.Controls.Add(this.DVLConnectionLabelCaption);
            this.DVL.Controls.Add(this.DVLConnectionLabel);
            this.DVL.Controls.Add(this.DVLCommunicationLabelCaption);
            this.DVL.Controls.Add(this.DVLCommunicationLabel);
            this.DVL.Controls.Add(this.ComPortsLabel3);
            this.DVL.Controls.Add(this.DVLActiveComPortsLabel);
            this.DVL.Controls.Add(this.DVLSerialPortStatusLabel);
            this.DVL.Controls.Add(this.ForceDVEXTButton);
            this.DVL.Controls.Add(this.DVLCommandWindowCheckbox);
            this.DVL.Controls.Add(this.DVLDVEXTWindowCheckbox);
            this.DVL.Controls.Add(this.DVLDVPDLWindowCheckbox);
            this.DVL.Controls.Add(this.DVLDVKFABWindowCheckbox);
            this.DVL.Controls.Add(this.DVLLastDataLabel);
            this.DVL.Controls.Add(this.label38);
            this.DVL.Controls.Add(this.DVLStat1Label);
            this.DVL.Controls.Add(this.DVLStat2Label);
            this.DVL.Controls.Add(this.DVLStat3Label);
            this.DVL.Controls.Add(this.DVLStat4Label);
            this.DVL.Controls.Add(this.DVLStat5Label);
            this.DVL.Controls.Add(this.DVLStat6Label);
            this.DVL.Controls.Add(this.DVLStat7Label);
            this.DVL.Controls.Add(this.DVLStat8Label);
            this.DVL.Controls.Add(this.DVLStat9Label);
            this.DVL.Controls.Add(this.DVLStat10Label);
            this.DVL.Controls.Add(this.DVLStat11Label);
            this.DVL.Controls.Add(this.DVLIPAddressLabel);
            this.DVL.Location = new System.Drawing.Point(4, 22);
            this.DVL.Name = "DVL";
            this.DVL.Padding = new System.Windows.Forms.Padding(3);
            this.DVL.Size = new System.Drawing.Size(752, 474);
            this.DVL.TabIndex = 3;
            this.DVL.Text = "DVL";
            // 
            // DVLTabMainLabel
            // 
            this.DVLTabMainLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DVLTabMainLabel.Location = new System.Drawing.Point(10, 8);
            this.DVLTabMainLabel.Name = "DVLTabMainLabel";
            this.DVLTabMainLabel.Size = new System.Drawing.Size(300, 20);
            this.DVLTabMainLabel.TabIndex = 0;
            this.DVLTabMainLabel.Text = "DVL";
            // 
            // DVLConnectionConfigGroupBox12
            // 
            this.DVLConnectionConfigGroupBox12.Controls.Add(this.groupBox1);
            this.DVLConnectionConfigGroupBox12.Controls.Add(this.label9);
            this.DVLConnectionConfigGroupBox12.Controls.Add(this.DVLPortCombo);
            this.DVLConnectionConfigGroupBox12.Controls.Add(this.DVLBaudCombo);
            this.DVLConnectionConfigGroupBox12.Controls.Add(this.DVLSubnetCheckbox);
            this.DVLConnectionConfigGroupBox12.Controls.Add(this.DVLSubnetTextbox);
            this.DVLConnectionConfigGroupBox12.Location = new System.Drawing.Point(10, 35);
            this.DVLConnectionConfigGroupBox12.Name = "DVLConnectionConfigGroupBox12";
            this.DVLConnectionConfigGroupBox12.Size = new System.Drawing.Size(360, 150);
            this.DVLConnectionConfigGroupBox12.TabIndex = 1;
            this.DVLConnectionConfigGroupBox12.TabStop = false;
            this.DVLConnectionConfigGroupBox12.Text = "Serial / Ethernet configuration";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.DVLNoneRadio);
            this.groupBox1.Controls.Add(this.DVLSearchSerialRadio);
            this.groupBox1.Controls.Add(this.DVLUseSpecificRadio);
            this.groupBox1.Controls.Add(this.DVLSearchEtherRadio);
            this.groupBox1.Location = new System.Drawing.Point(8, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(172, 122);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Connection";
            // 
            // DVLNoneRadio
            // 
            this.DVLNoneRadio.AutoSize = true;
            this.DVLNoneRadio.Location = new System.Drawing.Point(8, 18);
            this.DVLNoneRadio.Name = "DVLNoneRadio";
            this.DVLNoneRadio.Size = new System.Drawing.Size(160, 17);
            this.DVLNoneRadio.TabIndex = 0;
            this.DVLNoneRadio.Text = "Not attached";
            this.DVLNoneRadio.UseVisualStyleBackColor = true;
            this.DVLNoneRadio.CheckedChanged += new System.EventHandler(this.DVLNoneRadio_CheckedChanged);
            // 
            // DVLSearchSerialRadio
            // 
            this.DVLSearchSerialRadio.AutoSize = true;
            this.DVLSearchSerialRadio.Checked = true;
            this.DVLSearchSerialRadio.Location = new System.Drawing.Point(8, 42);
            this.DVLSearchSerialRadio.Name = "DVLSearchSerialRadio";
            this.DVLSearchSerialRadio.Size = new System.Drawing.Size(160, 17);
            this.DVLSearchSerialRadio.TabIndex = 1;
            this.DVLSearchSerialRadio.TabStop = true;
            this.DVLSearchSerialRadio.Text = "Search serial ports";
            this.DVLSearchSerialRadio.UseVisualStyleBackColor = true;
            this.DVLSearchSerialRadio.CheckedChanged += new System.EventHandler(this.DVLSearchSerialRadio_CheckedChanged);
            // 
            // DVLUseSpecificRadio
            // 
            this.DVLUseSpecificRadio.AutoSize = true;
            this.DVLUseSpecificRadio.Location = new System.Drawing.Point(8, 66);
            this.DVLUseSpecificRadio.Name = "DVLUseSpecificRadio";
            this.DVLUseSpecificRadio.Size = new System.Drawing.Size(160, 17);
            this.DVLUseSpecificRadio.TabIndex = 2;
            this.DVLUseSpecificRadio.Text = "Use this port and baud";
            this.DVLUseSpecificRadio.UseVisualStyleBackColor = true;
            this.DVLUseSpecificRadio.CheckedChanged += new System.EventHandler(this.DVLUseSpecificRadio_CheckedChanged);
            // 
            // DVLSearchEtherRadio
            // 
            this.DVLSearchEtherRadio.AutoSize = true;
            this.DVLSearchEtherRadio.Location = new System.Drawing.Point(8, 90);
            this.DVLSearchEtherRadio.Name = "DVLSearchEtherRadio";
            this.DVLSearchEtherRadio.Size = new System.Drawing.Size(160, 17);
            this.DVLSearchEtherRadio.TabIndex = 3;
            this.DVLSearchEtherRadio.Text = "Search Ethernet";
            this.DVLSearchEtherRadio.UseVisualStyleBackColor = true;
            this.DVLSearchEtherRadio.CheckedChanged += new System.EventHandler(this.DVLSearchEtherRadio_CheckedChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(190, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "Port / baud:";
            // 
            // DVLPortCombo
            // 
            this.DVLPortCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DVLPortCombo.FormattingEnabled = true;
            this.DVLPortCombo.Location = new System.Drawing.Point(190, 40);
            this.DVLPortCombo.Name = "DVLPortCombo";
            this.DVLPortCombo.Size = new System.Drawing.Size(160, 21);
            this.DVLPortCombo.TabIndex = 2;
            this.DVLPortCombo.DropDown += new System.EventHandler(this.DVLPortCombo_DropDown);
            this.DVLPortCombo.SelectedIndexChanged += new System.EventHandler(this.DVLPortCombo_SelectedIndexChanged);
            // 
            // DVLBaudCombo
            // 
            this.DVLBaudCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DVLBaudCombo.FormattingEnabled = true;
            this.DVLBaudCombo.Location = new System.Drawing.Point(190, 68);
            this.DVLBaudCombo.Name = "DVLBaudCombo";
            this.DVLBaudCombo.Size = new System.Drawing.Size(160, 21);
            this.DVLBaudCombo.TabIndex = 3;
            this.DVLBaudCombo.SelectedIndexChanged += new System.EventHandler(this.DVLBaudCombo_SelectedIndexChanged);
            // 
            // DVLSubnetCheckbox
            // 
            this.DVLSubnetCheckbox.AutoSize = true;
            this.DVLSubnetCheckbox.Location = new System.Drawing.Point(190, 100);
            this.DVLSubnetCheckbox.Name = "DVLSubnetCheckbox";
            this.DVLSubnetCheckbox.Size = new System.Drawing.Size(99, 17);
            this.DVLSubnetCheckbox.TabIndex = 4;
            this.DVLSubnetCheckbox.Text = "Only subnet:";
            this.DVLSubnetCheckbox.UseVisualStyleBackColor = true;
            this.DVLSubnetCheckbox.CheckedChanged += new System.EventHandler(this.PersistedControl_Changed);
            // 
            // DVLSubnetTextbox
            // 
            this.DVLSubnetTextbox.Location = new System.Drawing.Point(290, 98);
            this.DVLSubnetTextbox.Name = "DVLSubnetTextbox";
            this.DVLSubnetTextbox.Size = new System.Drawing.Size(60, 20);
            this.DVLSubnetTextbox.TabIndex = 5;
            this.DVLSubnetTextbox.Text = "192.168.2";
            this.DVLSubnetTextbox.TextChanged += new System.EventHandler(this.PersistedControl_Changed);
            // 
            // DVLConnectionLabelCaption
            // 
            this.DVLConnectionLabelCaption.AutoSize = true;
            this.DVLConnectionLabelCaption.Location = new System.Drawing.Point(390, 40);
            this.DVLConnectionLabelCaption.Name = "DVLConnectionLabelCaption";
            this.DVLConnectionLabelCaption.Size = new System.Drawing.Size(64, 13);
            this.DVLConnectionLabelCaption.TabIndex = 2;
            this.DVLConnectionLabelCaption.Text = "Connection:";
            // 
            // DVLConnectionLabel
            // 
            this.DVLConnectionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DVLConnectionLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DVLConnectionLabel.Location = new System.Drawing.Point(485, 38);
            this.DVLConnectionLabel.Name = "DVLConnectionLabel";
            this.DVLConnectionLabel.Size = new System.Drawing.Size(255, 18);
            this.DVLConnectionLabel.TabIndex = 3;
            this.DVLConnectionLabel.Text = "";
            // 
            // DVLCommunicationLabelCaption
            // 
            this.DVLCommunicationLabelCaption.AutoSize = true;
            this.DVLCommunicationLabelCaption.Location = new System.Drawing.Point(390, 62);
            this.DVLCommunicationLabelCaption.Name = "DVLCommunicationLabelCaption";
            this.DVLCommunicationLabelCaption.Size = new System.Drawing.Size(82, 13);
            this.DVLCommunicationLabelCaption.TabIndex = 4;
            this.DVLCommunicationLabelCaption.Text = "Communication:";
            // 
            // DVLCommunicationLabel
            // 
            this.DVLCommunicationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DVLCommunicationLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DVLCommunicationLabel.Location = new System.Drawing.Point(485, 60);
            this.DVLCommunicationLabel.Name = "DVLCommunicationLabel";
            this.DVLCommunicationLabel.Size = new System.Drawing.Size(255, 18);
            this.DVLCommunicationLabel.TabIndex = 5;
            this.DVLCommunicationLabel.Text = "";
            // 
            // ComPortsLabel3
            // 
            this.ComPortsLabel3.AutoSize = true;
            this.ComPortsLabel3.Location = new System.Drawing.Point(390, 84);
            this.ComPortsLabel3.Name = "ComPortsLabel3";
            this.ComPortsLabel3.Size = new System.Drawing.Size(94, 13);
            this.ComPortsLabel3.TabIndex = 6;
            this.ComPortsLabel3.Text = "Active COM ports:";
            // 
            // DVLActiveComPortsLabel
            // 
            this.DVLActiveComPortsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DVLActiveComPortsLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DVLActiveComPortsLabel.Location = new System.Drawing.Point(485, 82);
            this.DVLActiveComPortsLabel.Name = "DVLActiveComPortsLabel";
            this.DVLActiveComPortsLabel.Size = new System.Drawing.Size(255, 18);
            this.DVLActiveComPortsLabel.TabIndex = 7;
            this.DVLActiveComPortsLabel.Text = "-----";
            // 
            // DVLSerialPortStatusLabel
            // 
            this.DVLSerialPortStatusLabel.Location = new System.Drawing.Point(390, 106);
            this.DVLSerialPortStatusLabel.Name = "DVLSerialPortStatusLabel";
            this.DVLSerialPortStatusLabel.Size = new System.Drawing.Size(350, 18);
            this.DVLSerialPortStatusLabel.TabIndex = 8;
            this.DVLSerialPortStatusLabel.Text = "Com port is not ready";
            // 
            // ForceDVEXTButton
            // 
            this.ForceDVEXTButton.Location = new System.Drawing.Point(390, 130);
            this.ForceDVEXTButton.Name = "ForceDVEXTButton";
            this.ForceDVEXTButton.Size = new System.Drawing.Size(130, 23);
            this.ForceDVEXTButton.TabIndex = 9;
            this.ForceDVEXTButton.Text = "Force DVEXT";
            this.ForceDVEXTButton.UseVisualStyleBackColor = true;
            this.ForceDVEXTButton.Click += new System.EventHandler(this.ForceDVEXTButton_Click);
            // 
            // DVLCommandWindowCheckbox
            // 
            this.DVLCommandWindowCheckbox.AutoSize = true;
            this.DVLCommandWindowCheckbox.Location = new System.Drawing.Point(390, 156);
            this.DVLCommandWindowCheckbox.Name = "DVLCommandWindowCheckbox";
            this.DVLCommandWindowCheckbox.Size = new System.Drawing.Size(150, 17);
            this.DVLCommandWindowCheckbox.TabIndex = 10;
            this.DVLCommandWindowCheckbox.Text = "Show DVL command window";
            this.DVLCommandWindowCheckbox.UseVisualStyleBackColor = true;
            this.DVLCommandWindowCheckbox.CheckedChanged += new System.EventHandler(this.DVLCommandCheckbox_CheckedChanged);
            // 
            // DVLDVEXTWindowCheckbox
            // 
            this.DVLDVEXTWindowCheckbox.AutoSize = true;
            this.DVLDVEXTWindowCheckbox.Location = new System.Drawing.Point(565, 156);
            this.DVLDVEXTWindowCheckbox.Name = "DVLDVEXTWindowCheckbox";
            this.DVLDVEXTWindowCheckbox.Size = new System.Drawing.Size(150, 17);
            this.DVLDVEXTWindowCheckbox.TabIndex = 11;
            this.DVLDVEXTWindowCheckbox.Text = "Show DVEXT window";
            this.DVLDVEXTWindowCheckbox.UseVisualStyleBackColor = true;
            this.DVLDVEXTWindowCheckbox.CheckedChanged += new System.EventHandler(this.DVLDVEXTCheckbox_CheckedChanged);
            // 
            // DVLDVPDLWindowCheckbox
            // 
            this.DVLDVPDLWindowCheckbox.AutoSize = true;
            this.DVLDVPDLWindowCheckbox.Location = new System.Drawing.Point(390, 178);
            this.DVLDVPDLWindowCheckbox.Name = "DVLDVPDLWindowCheckbox";
            this.DVLDVPDLWindowCheckbox.Size = new System.Drawing.Size(150, 17);
            this.DVLDVPDLWindowCheckbox.TabIndex = 12;
            this.DVLDVPDLWindowCheckbox.Text = "Show DVPDL window";
            this.DVLDVPDLWindowCheckbox.UseVisualStyleBackColor = true;
            this.DVLDVPDLWindowCheckbox.CheckedChanged += new System.EventHandler(this.DVLDVPDLWindowCheckbox_CheckedChanged);
            // 
            // DVLDVKFABWindowCheckbox
            // 
            this.DVLDVKFABWindowCheckbox.AutoSize = true;
            this.DVLDVKFABWindowCheckbox.Location = new System.Drawing.Point(565, 178);
            this.DVLDVKFABWindowCheckbox.Name = "DVLDVKFABWindowCheckbox";
            this.DVLDVKFABWindowCheckbox.Size = new System.Drawing.Size(150, 17);
            this.DVLDVKFABWindowCheckbox.TabIndex = 13;
            this.DVLDVKFABWindowCheckbox.Text = "Show DVKFA/B window";
            this.DVLDVKFABWindowCheckbox.UseVisualStyleBackColor = true;
            this.DVLDVKFABWindowCheckbox.CheckedChanged += new System.EventHandler(this.DVLDVKFABWindowCheckbox_CheckedChanged);
            // 
            // DVLLastDataLabel
            // 
            this.DVLLastDataLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DVLLastDataLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DVLLastDataLabel.Location = new System.Drawing.Point(10, 195);
            this.DVLLastDataLabel.Name = "DVLLastDataLabel";
            this.DVLLastDataLabel.Size = new System.Drawing.Size(730, 20);
            this.DVLLastDataLabel.TabIndex = 14;
            this.DVLLastDataLabel.Text = "";
            // 
            // label38
            // 
            this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.Location = new System.Drawing.Point(10, 225);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(300, 15);
            this.label38.TabIndex = 15;
            this.label38.Text = "DVL status";
            // 
            // DVLStat1Label
            // 
            this.DVLStat1Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DVLStat1Label.Location = new System.Drawing.Point(10, 245);
            this.DVLStat1Label.Name = "DVLStat1Label";
            this.DVLStat1Label.Size = new System.Drawing.Size(730, 16);
            this.DVLStat1Label.TabIndex = 16;
            this.DVLStat1Label.Text = "";
            // 
            // DVLStat2Label
            // 
            this.DVLStat2Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DVLStat2Label.Location = new System.Drawing.Point(10, 263);
            this.DVLStat2Label.Name = "DVLStat2Label";
            this.DVLStat2Label.Size = new System.Drawing.Size(730, 16);
            this.DVLStat2Label.TabIndex = 17;
            this.DVLStat2Label.Text = "";
            // 
            // DVLStat3Label
            // 
            this.DVLStat3Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DVLStat3Label.Location = new System.Drawing.Point(10, 281);
            this.DVLStat3Label.Name = "DVLStat3Label";
            this.DVLStat3Label.Size = new System.Drawing.Size(730, 16);
            this.DVLStat3Label.TabIndex = 18;
            this.DVLStat3Label.Text = "";
            // 
            // DVLStat4Label
            // 
            this.DVLStat4Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DVLStat4Label.Location = new System.Drawing.Point(10, 299);
            this.DVLStat4Label.Name = "DVLStat4Label";
            this.DVLStat4Label.Size = new System.Drawing.Size(730, 16);
            this.DVLStat4Label.TabIndex = 19;
            this.DVLStat4Label.Text = "";
            // 
            // DVLStat5Label
            // 
            this.DVLStat5Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DVLStat5Label.Location = new System.Drawing.Point(10, 317);
            this.DVLStat5Label.Name = "DVLStat5Label";
            this.DVLStat5Label.Size = new System.Drawing.Size(730, 16);
            this.DVLStat5Label.TabIndex = 20;
            this.DVLStat5Label.Text = "";
            // 
            // DVLStat6Label
            // 
            this.DVLStat6Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DVLStat6Label.Location = new System.Drawing.Point(10, 335);
            this.DVLStat6Label.Name = "DVLStat6Label";
            this.DVLStat6Label.Size = new System.Drawing.Size(730, 16);
            this.DVLStat6Label.TabIndex = 21;
            this.DVLStat6Label.Text = "";
            // 
            // DVLStat7Label
            // 
            this.DVLStat7Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DVLStat7Label.Location = new System.Drawing.Point(10, 353);
            this.DVLStat7Label.Name = "DVLStat7Label";
            this.DVLStat7Label.Size = new System.Drawing.Size(730, 16);
            this.DVLStat7Label.TabIndex = 22;
            this.DVLStat7Label.Text = "";
            // 
            // DVLStat8Label
            // 
            this.DVLStat8Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DVLStat8Label.Location = new System.Drawing.Point(10, 371);
            this.DVLStat8Label.Name = "DVLStat8Label";
            this.DVLStat8Label.Size = new System.Drawing.Size(730, 16);
            this.DVLStat8Label.TabIndex = 23;
            this.DVLStat8Label.Text = "";
            // 
            // DVLStat9Label
            // 
            this.DVLStat9Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DVLStat9Label.Location = new System.Drawing.Point(10, 389);
            this.DVLStat9Label.Name = "DVLStat9Label";
            this.DVLStat9Label.Size = new System.Drawing.Size(730, 16);
            this.DVLStat9Label.TabIndex = 24;
            this.DVLStat9Label.Text = "";
            // 
            // DVLStat10Label
            // 
            this.DVLStat10Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DVLStat10Label.Location = new System.Drawing.Point(10, 407);
            this.DVLStat10Label.Name = "DVLStat10Label";
            this.DVLStat10Label.Size = new System.Drawing.Size(730, 16);
            this.DVLStat10Label.TabIndex = 25;
            this.DVLStat10Label.Text = "";
            // 
            // DVLStat11Label
            // 
            this.DVLStat11Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DVLStat11Label.Location = new System.Drawing.Point(10, 425);
            this.DVLStat11Label.Name = "DVLStat11Label";
            this.DVLStat11Label.Size = new System.Drawing.Size(730, 16);
            this.DVLStat11Label.TabIndex = 26;
            this.DVLStat11Label.Text = "";
            // 
            // DVLIPAddressLabel
            // 
            this.DVLIPAddressLabel.AutoSize = false;
            this.DVLIPAddressLabel.Location = new System.Drawing.Point(320, 12);
            this.DVLIPAddressLabel.Name = "DVLIPAddressLabel";
            this.DVLIPAddressLabel.Size = new System.Drawing.Size(300, 13);
            this.DVLIPAddressLabel.TabIndex = 27;
            this.DVLIPAddressLabel.Text = "";
            // 
            // Output
            // 
            this.Output.Controls.Add(this.label29);
            this.Output.Controls.Add(this.SelectPositionGroupBox7);
            this.Output.Controls.Add(this.SelectPositionGroupBox4);
            this.Output.Controls.Add(this.groupBox8);
            this.Output.Controls.Add(this.OutputAddressGroupBox5);
            this.Output.Controls.Add(this.GPSRebroadcastGroupBox6);
            this.Output.Controls.Add(this.OutputOutcomeTextbox);
            this.Output.Controls.Add(this.ShowOutputWindowCheckbox);
            this.Output.Location = new System.Drawing.Point(4, 22);
            this.Output.Name = "Output";
            this.Output.Padding = new System.Windows.Forms.Padding(3);
            this.Output.Size = new System.Drawing.Size(752, 474);
            this.Output.TabIndex = 4;
            this.Output.Text = "Output";
            // 
            // label29
            // 
            this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.Location = new System.Drawing.Point(10, 8);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(300, 20);
            this.label29.TabIndex = 0;
            this.label29.Text = "ROV position output";
            // 
            // SelectPositionGroupBox7
            // 
            this.SelectPositionGroupBox7.Controls.Add(this.OutputSourceCombinedCheckbox);
            this.SelectPositionGroupBox7.Controls.Add(this.OutputSourceDVLCheckbox);
            this.SelectPositionGroupBox7.Controls.Add(this.OutputSourceROVLCheckbox);
            this.SelectPositionGroupBox7.Location = new System.Drawing.Point(10, 35);
            this.SelectPositionGroupBox7.Name = "SelectPositionGroupBox7";
            this.SelectPositionGroupBox7.Size = new System.Drawing.Size(230, 110);
            this.SelectPositionGroupBox7.TabIndex = 1;
            this.SelectPositionGroupBox7.TabStop = false;
            this.SelectPositionGroupBox7.Text = "Position source";
            // 
            // OutputSourceCombinedCheckbox
            // 
            this.OutputSourceCombinedCheckbox.AutoSize = true;
            this.OutputSourceCombinedCheckbox.Checked = true;
            this.OutputSourceCombinedCheckbox.Location = new System.Drawing.Point(10, 20);
            this.OutputSourceCombinedCheckbox.Name = "OutputSourceCombinedCheckbox";
            this.OutputSourceCombinedCheckbox.Size = new System.Drawing.Size(190, 17);
            this.OutputSourceCombinedCheckbox.TabIndex = 0;
            this.OutputSourceCombinedCheckbox.TabStop = true;
            this.OutputSourceCombinedCheckbox.Text = "Combined (DVL and ROVL filter)";
            this.OutputSourceCombinedCheckbox.UseVisualStyleBackColor = true;
            // 
            // OutputSourceDVLCheckbox
            // 
            this.OutputSourceDVLCheckbox.AutoSize = true;
            this.OutputSourceDVLCheckbox.Location = new System.Drawing.Point(10, 44);
            this.OutputSourceDVLCheckbox.Name = "OutputSourceDVLCheckbox";
            this.OutputSourceDVLCheckbox.Size = new System.Drawing.Size(190, 17);
            this.OutputSourceDVLCheckbox.TabIndex = 1;
            this.OutputSourceDVLCheckbox.Text = "DVL";
            this.OutputSourceDVLCheckbox.UseVisualStyleBackColor = true;
            // 
            // OutputSourceROVLCheckbox
            // 
            this.OutputSourceROVLCheckbox.AutoSize = true;
            this.OutputSourceROVLCheckbox.Location = new System.Drawing.Point(10, 68);
            this.OutputSourceROVLCheckbox.Name = "OutputSourceROVLCheckbox";
            this.OutputSourceROVLCheckbox.Size = new System.Drawing.Size(190, 17);
            this.OutputSourceROVLCheckbox.TabIndex = 2;
            this.OutputSourceROVLCheckbox.Text = "ROVL";
            this.OutputSourceROVLCheckbox.UseVisualStyleBackColor = true;
            // 
            // SelectPositionGroupBox4
            // 
            this.SelectPositionGroupBox4.Controls.Add(this.OutputGPRMCCheckbox);
            this.SelectPositionGroupBox4.Controls.Add(this.OutputGPGGACheckbox);
            this.SelectPositionGroupBox4.Controls.Add(this.OutputGPHDTCheckbox);
            this.SelectPositionGroupBox4.Controls.Add(this.OutputGPDBTCheckbox);
            this.SelectPositionGroupBox4.Location = new System.Drawing.Point(250, 35);
            this.SelectPositionGroupBox4.Name = "SelectPositionGroupBox4";
            this.SelectPositionGroupBox4.Size = new System.Drawing.Size(170, 110);
            this.SelectPositionGroupBox4.TabIndex = 2;
            this.SelectPositionGroupBox4.TabStop = false;
            this.SelectPositionGroupBox4.Text = "Output sentences";
            // 
            // OutputGPRMCCheckbox
            // 
            this.OutputGPRMCCheckbox.AutoSize = true;
            this.OutputGPRMCCheckbox.Checked = true;
            this.OutputGPRMCCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.OutputGPRMCCheckbox.Location = new System.Drawing.Point(10, 20);
            this.OutputGPRMCCheckbox.Name = "OutputGPRMCCheckbox";
            this.OutputGPRMCCheckbox.Size = new System.Drawing.Size(70, 17);
            this.OutputGPRMCCheckbox.TabIndex = 0;
            this.OutputGPRMCCheckbox.Text = "$GPRMC";
            this.OutputGPRMCCheckbox.UseVisualStyleBackColor = true;
            this.OutputGPRMCCheckbox.CheckedChanged += new System.EventHandler(this.PersistedControl_Changed);
            // 
            // OutputGPGGACheckbox
            // 
            this.OutputGPGGACheckbox.AutoSize = true;
            this.OutputGPGGACheckbox.Location = new System.Drawing.Point(10, 42);
            this.OutputGPGGACheckbox.Name = "OutputGPGGACheckbox";
            this.OutputGPGGACheckbox.Size = new System.Drawing.Size(70, 17);
            this.OutputGPGGACheckbox.TabIndex = 1;
            this.OutputGPGGACheckbox.Text = "$GPGGA";
            this.OutputGPGGACheckbox.UseVisualStyleBackColor = true;
            this.OutputGPGGACheckbox.CheckedChanged += new System.EventHandler(this.PersistedControl_Changed);
            // 
            // OutputGPHDTCheckbox
            // 
            this.OutputGPHDTCheckbox.AutoSize = true;
            this.OutputGPHDTCheckbox.Location = new System.Drawing.Point(10, 64);
            this.OutputGPHDTCheckbox.Name = "OutputGPHDTCheckbox";
            this.OutputGPHDTCheckbox.Size = new System.Drawing.Size(70, 17);
            this.OutputGPHDTCheckbox.TabIndex = 2;
            this.OutputGPHDTCheckbox.Text = "$GPHDT";
            this.OutputGPHDTCheckbox.UseVisualStyleBackColor = true;
            this.OutputGPHDTCheckbox.CheckedChanged += new System.EventHandler(this.PersistedControl_Changed);
            // 
            // OutputGPDBTCheckbox
            // 
            this.OutputGPDBTCheckbox.AutoSize = true;
            this.OutputGPDBTCheckbox.Location = new System.Drawing.Point(10, 86);
            this.OutputGPDBTCheckbox.Name = "OutputGPDBTCheckbox";
            this.OutputGPDBTCheckbox.Size = new System.Drawing.Size(70, 17);
            this.OutputGPDBTCheckbox.TabIndex = 3;
            this.OutputGPDBTCheckbox.Text = "$GPDBT";
            this.OutputGPDBTCheckbox.UseVisualStyleBackColor = true;
            this.OutputGPDBTCheckbox.CheckedChanged += new System.EventHandler(this.PersistedControl_Changed);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.MapTopsideCheckbox);
            this.groupBox8.Controls.Add(this.MapROVLRawCheckbox);
            this.groupBox8.Controls.Add(this.MapROVLFltCheckbox);
            this.groupBox8.Controls.Add(this.MapDVLDRCheckbox);
            this.groupBox8.Controls.Add(this.MapDVLGPSCheckbox);
            this.groupBox8.Location = new System.Drawing.Point(430, 35);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(310, 110);
            this.groupBox8.TabIndex = 3;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Send to map";
            // 
            // MapTopsideCheckbox
            // 
            this.MapTopsideCheckbox.AutoSize = true;
            this.MapTopsideCheckbox.Checked = true;
            this.MapTopsideCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MapTopsideCheckbox.Location = new System.Drawing.Point(10, 20);
            this.MapTopsideCheckbox.Name = "MapTopsideCheckbox";
            this.MapTopsideCheckbox.Size = new System.Drawing.Size(130, 17);
            this.MapTopsideCheckbox.TabIndex = 0;
            this.MapTopsideCheckbox.Text = "Topside GPS";
            this.MapTopsideCheckbox.UseVisualStyleBackColor = true;
            this.MapTopsideCheckbox.CheckedChanged += new System.EventHandler(this.PersistedControl_Changed);
            // 
            // MapROVLRawCheckbox
            // 
            this.MapROVLRawCheckbox.AutoSize = true;
            this.MapROVLRawCheckbox.Location = new System.Drawing.Point(10, 42);
            this.MapROVLRawCheckbox.Name = "MapROVLRawCheckbox";
            this.MapROVLRawCheckbox.Size = new System.Drawing.Size(130, 17);
            this.MapROVLRawCheckbox.TabIndex = 1;
            this.MapROVLRawCheckbox.Text = "ROVL raw";
            this.MapROVLRawCheckbox.UseVisualStyleBackColor = true;
            this.MapROVLRawCheckbox.CheckedChanged += new System.EventHandler(this.PersistedControl_Changed);
            // 
            // MapROVLFltCheckbox
            // 
            this.MapROVLFltCheckbox.AutoSize = true;
            this.MapROVLFltCheckbox.Checked = true;
            this.MapROVLFltCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MapROVLFltCheckbox.Location = new System.Drawing.Point(10, 64);
            this.MapROVLFltCheckbox.Name = "MapROVLFltCheckbox";
            this.MapROVLFltCheckbox.Size = new System.Drawing.Size(130, 17);
            this.MapROVLFltCheckbox.TabIndex = 2;
            this.MapROVLFltCheckbox.Text = "ROVL filtered";
            this.MapROVLFltCheckbox.UseVisualStyleBackColor = true;
            this.MapROVLFltCheckbox.CheckedChanged += new System.EventHandler(this.PersistedControl_Changed);
            // 
            // MapDVLDRCheckbox
            // 
            this.MapDVLDRCheckbox.AutoSize = true;
            this.MapDVLDRCheckbox.Checked = true;
            this.MapDVLDRCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MapDVLDRCheckbox.Location = new System.Drawing.Point(160, 20);
            this.MapDVLDRCheckbox.Name = "MapDVLDRCheckbox";
            this.MapDVLDRCheckbox.Size = new System.Drawing.Size(140, 17);
            this.MapDVLDRCheckbox.TabIndex = 3;
            this.MapDVLDRCheckbox.Text = "DVL dead reckoning";
            this.MapDVLDRCheckbox.UseVisualStyleBackColor = true;
            this.MapDVLDRCheckbox.CheckedChanged += new System.EventHandler(this.PersistedControl_Changed);
            // 
            // MapDVLGPSCheckbox
            // 
            this.MapDVLGPSCheckbox.AutoSize = true;
            this.MapDVLGPSCheckbox.Checked = true;
            this.MapDVLGPSCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MapDVLGPSCheckbox.Location = new System.Drawing.Point(160, 42);
            this.MapDVLGPSCheckbox.Name = "MapDVLGPSCheckbox";
            this.MapDVLGPSCheckbox.Size = new System.Drawing.Size(140, 17);
            this.MapDVLGPSCheckbox.TabIndex = 4;
            this.MapDVLGPSCheckbox.Text = "DVL GPS";
            this.MapDVLGPSCheckbox.UseVisualStyleBackColor = true;
            this.MapDVLGPSCheckbox.CheckedChanged += new System.EventHandler(this.PersistedControl_Changed);
            // 
            // OutputAddressGroupBox5
            // 
            this.OutputAddressGroupBox5.Controls.Add(this.EthernetOutNoneRadioButton);
            this.OutputAddressGroupBox5.Controls.Add(this.EthernetOutSpecificRadioButton);
            this.OutputAddressGroupBox5.Controls.Add(this.OutOctet1Textbox);
            this.OutputAddressGroupBox5.Controls.Add(this.label11);
            this.OutputAddressGroupBox5.Controls.Add(this.OutOctet2Textbox);
            this.OutputAddressGroupBox5.Controls.Add(this.label12);
            this.OutputAddressGroupBox5.Controls.Add(this.OutOctet3Textbox);
            this.OutputAddressGroupBox5.Controls.Add(this.label13);
            this.OutputAddressGroupBox5.Controls.Add(this.OutOctet4Textbox);
            this.OutputAddressGroupBox5.Controls.Add(this.label14);
            this.OutputAddressGroupBox5.Controls.Add(this.OutPortTextbox);
            this.OutputAddressGroupBox5.Controls.Add(this.EtherOutStatusLabel);
            this.OutputAddressGroupBox5.Location = new System.Drawing.Point(10, 155);
            this.OutputAddressGroupBox5.Name = "OutputAddressGroupBox5";
            this.OutputAddressGroupBox5.Size = new System.Drawing.Size(340, 110);
            this.OutputAddressGroupBox5.TabIndex = 4;
            this.OutputAddressGroupBox5.TabStop = false;
            this.OutputAddressGroupBox5.Text = "Ethernet output";
            // 
            // EthernetOutNoneRadioButton
            // 
            this.EthernetOutNoneRadioButton.AutoSize = true;
            this.EthernetOutNoneRadioButton.Checked = true;
            this.EthernetOutNoneRadioButton.Location = new System.Drawing.Point(10, 20);
            this.EthernetOutNoneRadioButton.Name = "EthernetOutNoneRadioButton";
            this.EthernetOutNoneRadioButton.Size = new System.Drawing.Size(60, 17);
            this.EthernetOutNoneRadioButton.TabIndex = 0;
            this.EthernetOutNoneRadioButton.TabStop = true;
            this.EthernetOutNoneRadioButton.Text = "None";
            this.EthernetOutNoneRadioButton.UseVisualStyleBackColor = true;
            this.EthernetOutNoneRadioButton.CheckedChanged += new System.EventHandler(this.EthernetOutRadioButton_CheckedChanged);
            // 
            // EthernetOutSpecificRadioButton
            // 
            this.EthernetOutSpecificRadioButton.AutoSize = true;
            this.EthernetOutSpecificRadioButton.Location = new System.Drawing.Point(10, 45);
            this.EthernetOutSpecificRadioButton.Name = "EthernetOutSpecificRadioButton";
            this.EthernetOutSpecificRadioButton.Size = new System.Drawing.Size(70, 17);
            this.EthernetOutSpecificRadioButton.TabIndex = 1;
            this.EthernetOutSpecificRadioButton.Text = "Send to";
            this.EthernetOutSpecificRadioButton.UseVisualStyleBackColor = true;
            this.EthernetOutSpecificRadioButton.CheckedChanged += new System.EventHandler(this.EthernetSpecificRadioButton_CheckedChanged);
            // 
            // OutOctet1Textbox
            // 
            this.OutOctet1Textbox.Location = new System.Drawing.Point(90, 44);
            this.OutOctet1Textbox.Name = "OutOctet1Textbox";
            this.OutOctet1Textbox.Size = new System.Drawing.Size(32, 20);
            this.OutOctet1Textbox.TabIndex = 2;
            this.OutOctet1Textbox.TextChanged += new System.EventHandler(this.OctetTextbox_TextChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(122, 47);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(10, 13);
            this.label11.TabIndex = 3;
            this.label11.Text = ".";
            // 
            // OutOctet2Textbox
            // 
            this.OutOctet2Textbox.Location = new System.Drawing.Point(132, 44);
            this.OutOctet2Textbox.Name = "OutOctet2Textbox";
            this.OutOctet2Textbox.Size = new System.Drawing.Size(32, 20);
            this.OutOctet2Textbox.TabIndex = 4;
            this.OutOctet2Textbox.TextChanged += new System.EventHandler(this.OctetTextbox_TextChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(164, 47);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(10, 13);
            this.label12.TabIndex = 5;
            this.label12.Text = ".";
            // 
            // OutOctet3Textbox
            // 
            this.OutOctet3Textbox.Location = new System.Drawing.Point(174, 44);
            this.OutOctet3Textbox.Name = "OutOctet3Textbox";
            this.OutOctet3Textbox.Size = new System.Drawing.Size(32, 20);
            this.OutOctet3Textbox.TabIndex = 6;
            this.OutOctet3Textbox.TextChanged += new System.EventHandler(this.OctetTextbox_TextChanged);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(206, 47);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(10, 13);
            this.label13.TabIndex = 7;
            this.label13.Text = ".";
            // 
            // OutOctet4Textbox
            // 
            this.OutOctet4Textbox.Location = new System.Drawing.Point(216, 44);
            this.OutOctet4Textbox.Name = "OutOctet4Textbox";
            this.OutOctet4Textbox.Size = new System.Drawing.Size(32, 20);
            this.OutOctet4Textbox.TabIndex = 8;
            this.OutOctet4Textbox.TextChanged += new System.EventHandler(this.OctetTextbox_TextChanged);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(248, 47);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(10, 13);
            this.label14.TabIndex = 9;
            this.label14.Text = ":";
            // 
            // OutPortTextbox
            // 
            this.OutPortTextbox.Location = new System.Drawing.Point(258, 44);
            this.OutPortTextbox.Name = "OutPortTextbox";
            this.OutPortTextbox.Size = new System.Drawing.Size(50, 20);
            this.OutPortTextbox.TabIndex = 10;
            this.OutPortTextbox.TextChanged += new System.EventHandler(this.OutPortTextbox_TextChanged);
            // 
            // EtherOutStatusLabel
            // 
            this.EtherOutStatusLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.EtherOutStatusLabel.Location = new System.Drawing.Point(10, 74);
            this.EtherOutStatusLabel.Name = "EtherOutStatusLabel";
            this.EtherOutStatusLabel.Size = new System.Drawing.Size(320, 28);
            this.EtherOutStatusLabel.TabIndex = 11;
            this.EtherOutStatusLabel.Text = "";
            // 
            // GPSRebroadcastGroupBox6
            // 
            this.GPSRebroadcastGroupBox6.Controls.Add(this.GPSEthernetOutNoneRadio);
            this.GPSRebroadcastGroupBox6.Controls.Add(this.GPSEthernetOutSpecificRadio);
            this.GPSRebroadcastGroupBox6.Controls.Add(this.GPSEtherOutTextbox1);
            this.GPSRebroadcastGroupBox6.Controls.Add(this.label25);
            this.GPSRebroadcastGroupBox6.Controls.Add(this.GPSEtherOutTextbox2);
            this.GPSRebroadcastGroupBox6.Controls.Add(this.label26);
            this.GPSRebroadcastGroupBox6.Controls.Add(this.GPSEtherOutTextbox3);
            this.GPSRebroadcastGroupBox6.Controls.Add(this.label27);
            this.GPSRebroadcastGroupBox6.Controls.Add(this.GPSEtherOutTextbox4);
            this.GPSRebroadcastGroupBox6.Controls.Add(this.label28);
            this.GPSRebroadcastGroupBox6.Controls.Add(this.GPSEtherPortTextbox);
            this.GPSRebroadcastGroupBox6.Controls.Add(this.GPSOutTextBox);
            this.GPSRebroadcastGroupBox6.Location = new System.Drawing.Point(360, 155);
            this.GPSRebroadcastGroupBox6.Name = "GPSRebroadcastGroupBox6";
            this.GPSRebroadcastGroupBox6.Size = new System.Drawing.Size(340, 110);
            this.GPSRebroadcastGroupBox6.TabIndex = 5;
            this.GPSRebroadcastGroupBox6.TabStop = false;
            this.GPSRebroadcastGroupBox6.Text = "Topside GPS rebroadcast";
            // 
            // GPSEthernetOutNoneRadio
            // 
            this.GPSEthernetOutNoneRadio.AutoSize = true;
            this.GPSEthernetOutNoneRadio.Checked = true;
            this.GPSEthernetOutNoneRadio.Location = new System.Drawing.Point(10, 20);
            this.GPSEthernetOutNoneRadio.Name = "GPSEthernetOutNoneRadio";
            this.GPSEthernetOutNoneRadio.Size = new System.Drawing.Size(60, 17);
            this.GPSEthernetOutNoneRadio.TabIndex = 0;
            this.GPSEthernetOutNoneRadio.TabStop = true;
            this.GPSEthernetOutNoneRadio.Text = "None";
            this.GPSEthernetOutNoneRadio.UseVisualStyleBackColor = true;
            this.GPSEthernetOutNoneRadio.CheckedChanged += new System.EventHandler(this.SerialOutNoneRadioButton_CheckedChanged);
            // 
            // GPSEthernetOutSpecificRadio
            // 
            this.GPSEthernetOutSpecificRadio.AutoSize = true;
            this.GPSEthernetOutSpecificRadio.Location = new System.Drawing.Point(10, 45);
            this.GPSEthernetOutSpecificRadio.Name = "GPSEthernetOutSpecificRadio";
            this.GPSEthernetOutSpecificRadio.Size = new System.Drawing.Size(70, 17);
            this.GPSEthernetOutSpecificRadio.TabIndex = 1;
            this.GPSEthernetOutSpecificRadio.Text = "Send to";
            this.GPSEthernetOutSpecificRadio.UseVisualStyleBackColor = true;
            this.GPSEthernetOutSpecificRadio.CheckedChanged += new System.EventHandler(this.SerialOutSpecificRadioButton_CheckedChanged);
            // 
            // GPSEtherOutTextbox1
            // 
            this.GPSEtherOutTextbox1.Location = new System.Drawing.Point(90, 44);
            this.GPSEtherOutTextbox1.Name = "GPSEtherOutTextbox1";
            this.GPSEtherOutTextbox1.Size = new System.Drawing.Size(32, 20);
            this.GPSEtherOutTextbox1.TabIndex = 2;
            this.GPSEtherOutTextbox1.TextChanged += new System.EventHandler(this.OctetTextbox_TextChanged);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(122, 47);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(10, 13);
            this.label25.TabIndex = 3;
            this.label25.Text = ".";
            // 
            // GPSEtherOutTextbox2
            // 
            this.GPSEtherOutTextbox2.Location = new System.Drawing.Point(132, 44);
            this.GPSEtherOutTextbox2.Name = "GPSEtherOutTextbox2";
            this.GPSEtherOutTextbox2.Size = new System.Drawing.Size(32, 20);
            this.GPSEtherOutTextbox2.TabIndex = 4;
            this.GPSEtherOutTextbox2.TextChanged += new System.EventHandler(this.OctetTextbox_TextChanged);
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(164, 47);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(10, 13);
            this.label26.TabIndex = 5;
            this.label26.Text = ".";
            // 
            // GPSEtherOutTextbox3
            // 
            this.GPSEtherOutTextbox3.Location = new System.Drawing.Point(174, 44);
            this.GPSEtherOutTextbox3.Name = "GPSEtherOutTextbox3";
            this.GPSEtherOutTextbox3.Size = new System.Drawing.Size(32, 20);
            this.GPSEtherOutTextbox3.TabIndex = 6;
            this.GPSEtherOutTextbox3.TextChanged += new System.EventHandler(this.OctetTextbox_TextChanged);
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(206, 47);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(10, 13);
            this.label27.TabIndex = 7;
            this.label27.Text = ".";
            // 
            // GPSEtherOutTextbox4
            // 
            this.GPSEtherOutTextbox4.Location = new System.Drawing.Point(216, 44);
            this.GPSEtherOutTextbox4.Name = "GPSEtherOutTextbox4";
            this.GPSEtherOutTextbox4.Size = new System.Drawing.Size(32, 20);
            this.GPSEtherOutTextbox4.TabIndex = 8;
            this.GPSEtherOutTextbox4.TextChanged += new System.EventHandler(this.OctetTextbox_TextChanged);
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(248, 47);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(10, 13);
            this.label28.TabIndex = 9;
            this.label28.Text = ":";
            // 
            // GPSEtherPortTextbox
            // 
            this.GPSEtherPortTextbox.Location = new System.Drawing.Point(258, 44);
            this.GPSEtherPortTextbox.Name = "GPSEtherPortTextbox";
            this.GPSEtherPortTextbox.Size = new System.Drawing.Size(50, 20);
            this.GPSEtherPortTextbox.TabIndex = 10;
            this.GPSEtherPortTextbox.TextChanged += new System.EventHandler(this.OutPortTextbox_TextChanged);
            // 
            // GPSOutTextBox
            // 
            this.GPSOutTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.GPSOutTextBox.Location = new System.Drawing.Point(10, 74);
            this.GPSOutTextBox.Name = "GPSOutTextBox";
            this.GPSOutTextBox.Size = new System.Drawing.Size(320, 28);
            this.GPSOutTextBox.TabIndex = 11;
            this.GPSOutTextBox.Text = "";
            // 
            // OutputOutcomeTextbox
            // 
            this.OutputOutcomeTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.OutputOutcomeTextbox.Multiline = true;
            this.OutputOutcomeTextbox.ReadOnly = true;
            this.OutputOutcomeTextbox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.OutputOutcomeTextbox.Location = new System.Drawing.Point(10, 275);
            this.OutputOutcomeTextbox.Name = "OutputOutcomeTextbox";
            this.OutputOutcomeTextbox.Size = new System.Drawing.Size(730, 100);
            this.OutputOutcomeTextbox.TabIndex = 6;
            // 
            // ShowOutputWindowCheckbox
            // 
            this.ShowOutputWindowCheckbox.AutoSize = true;
            this.ShowOutputWindowCheckbox.Location = new System.Drawing.Point(10, 385);
            this.ShowOutputWindowCheckbox.Name = "ShowOutputWindowCheckbox";
            this.ShowOutputWindowCheckbox.Size = new System.Drawing.Size(130, 17);
            this.ShowOutputWindowCheckbox.TabIndex = 7;
            this.ShowOutputWindowCheckbox.Text = "Show output window";
            this.ShowOutputWindowCheckbox.UseVisualStyleBackColor = true;
            this.ShowOutputWindowCheckbox.CheckedChanged += new System.EventHandler(this.ShowOutputCheckbox_CheckedChanged);
            // 
            // Simulation
            // 
            this.Simulation.Controls.Add(this.SimCover);
            this.Simulation.Controls.Add(this.label31);
            this.Simulation.Controls.Add(this.label17);
            this.Simulation.Controls.Add(this.SimFilePathTextbox);
            this.Simulation.Controls.Add(this.SimStepButton);
            this.Simulation.Controls.Add(this.SimRunFastButton);
            this.Simulation.Controls.Add(this.SimRewindButton);
            this.Simulation.Controls.Add(this.SimEndButton);
            this.Simulation.Controls.Add(this.label24);
            this.Simulation.Controls.Add(this.SimStepNumberLabel);
            this.Simulation.Controls.Add(this.SimCountLabel);
            this.Simulation.Controls.Add(this.label18);
            this.Simulation.Controls.Add(this.SimLinePrevLabel);
            this.Simulation.Controls.Add(this.label19);
            this.Simulation.Controls.Add(this.SimLineNextLabel);
            this.Simulation.Controls.Add(this.label20);
            this.Simulation.Controls.Add(this.BreakpointNumericUpDown);
            this.Simulation.Controls.Add(this.label21);
            this.Simulation.Controls.Add(this.BreakpointTextbox);
            this.Simulation.Controls.Add(this.groupBox9);
            this.Simulation.Controls.Add(this.groupBox14);
            this.Simulation.Location = new System.Drawing.Point(4, 22);
            this.Simulation.Name = "Simulation";
            this.Simulation.Padding = new System.Windows.Forms.Padding(3);
            this.Simulation.Size = new System.Drawing.Size(752, 474);
            this.Simulation.TabIndex = 5;
            this.Simulation.Text = "Simulation";
            // 
            // SimCover
            // 
            this.SimCover.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SimCover.Location = new System.Drawing.Point(0, 32);
            this.SimCover.Name = "SimCover";
            this.SimCover.Size = new System.Drawing.Size(752, 442);
            this.SimCover.TabIndex = 0;
            this.SimCover.TabStop = false;
            // 
            // label31
            // 
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(10, 8);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(600, 20);
            this.label31.TabIndex = 1;
            this.label31.Text = "Log replay (drop a .csv log file on this window)";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(10, 43);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(55, 13);
            this.label17.TabIndex = 2;
            this.label17.Text = "Replay file:";
            // 
            // SimFilePathTextbox
            // 
            this.SimFilePathTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SimFilePathTextbox.ReadOnly = true;
            this.SimFilePathTextbox.Location = new System.Drawing.Point(90, 40);
            this.SimFilePathTextbox.Name = "SimFilePathTextbox";
            this.SimFilePathTextbox.Size = new System.Drawing.Size(650, 20);
            this.SimFilePathTextbox.TabIndex = 3;
            // 
            // SimStepButton
            // 
            this.SimStepButton.Location = new System.Drawing.Point(10, 70);
            this.SimStepButton.Name = "SimStepButton";
            this.SimStepButton.Size = new System.Drawing.Size(80, 26);
            this.SimStepButton.TabIndex = 4;
            this.SimStepButton.Text = "Step";
            this.SimStepButton.UseVisualStyleBackColor = true;
            this.SimStepButton.Click += new System.EventHandler(this.SimStepButton_Click);
            // 
            // SimRunFastButton
            // 
            this.SimRunFastButton.Location = new System.Drawing.Point(100, 70);
            this.SimRunFastButton.Name = "SimRunFastButton";
            this.SimRunFastButton.Size = new System.Drawing.Size(80, 26);
            this.SimRunFastButton.TabIndex = 5;
            this.SimRunFastButton.Text = "Run";
            this.SimRunFastButton.UseVisualStyleBackColor = true;
            this.SimRunFastButton.Click += new System.EventHandler(this.SimRunFastButton_Click);
            // 
            // SimRewindButton
            // 
            this.SimRewindButton.Location = new System.Drawing.Point(190, 70);
            this.SimRewindButton.Name = "SimRewindButton";
            this.SimRewindButton.Size = new System.Drawing.Size(80, 26);
            this.SimRewindButton.TabIndex = 6;
            this.SimRewindButton.Text = "Rewind";
            this.SimRewindButton.UseVisualStyleBackColor = true;
            this.SimRewindButton.Click += new System.EventHandler(this.SimRewindButton_Click);
            // 
            // SimEndButton
            // 
            this.SimEndButton.Location = new System.Drawing.Point(280, 70);
            this.SimEndButton.Name = "SimEndButton";
            this.SimEndButton.Size = new System.Drawing.Size(80, 26);
            this.SimEndButton.TabIndex = 7;
            this.SimEndButton.Text = "End";
            this.SimEndButton.UseVisualStyleBackColor = true;
            this.SimEndButton.Click += new System.EventHandler(this.SimEndButton_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(380, 76);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(32, 13);
            this.label24.TabIndex = 8;
            this.label24.Text = "Step:";
            // 
            // SimStepNumberLabel
            // 
            this.SimStepNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SimStepNumberLabel.Location = new System.Drawing.Point(420, 74);
            this.SimStepNumberLabel.Name = "SimStepNumberLabel";
            this.SimStepNumberLabel.Size = new System.Drawing.Size(80, 18);
            this.SimStepNumberLabel.TabIndex = 9;
            this.SimStepNumberLabel.Text = "";
            // 
            // SimCountLabel
            // 
            this.SimCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SimCountLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SimCountLabel.Location = new System.Drawing.Point(520, 74);
            this.SimCountLabel.Name = "SimCountLabel";
            this.SimCountLabel.Size = new System.Drawing.Size(220, 18);
            this.SimCountLabel.TabIndex = 10;
            this.SimCountLabel.Text = "";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(10, 112);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(51, 13);
            this.label18.TabIndex = 11;
            this.label18.Text = "Previous:";
            // 
            // SimLinePrevLabel
            // 
            this.SimLinePrevLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SimLinePrevLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SimLinePrevLabel.Location = new System.Drawing.Point(90, 108);
            this.SimLinePrevLabel.Name = "SimLinePrevLabel";
            this.SimLinePrevLabel.Size = new System.Drawing.Size(650, 36);
            this.SimLinePrevLabel.TabIndex = 12;
            this.SimLinePrevLabel.Text = "";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(10, 156);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(32, 13);
            this.label19.TabIndex = 13;
            this.label19.Text = "Next:";
            // 
            // SimLineNextLabel
            // 
            this.SimLineNextLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SimLineNextLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SimLineNextLabel.Location = new System.Drawing.Point(90, 152);
            this.SimLineNextLabel.Name = "SimLineNextLabel";
            this.SimLineNextLabel.Size = new System.Drawing.Size(650, 36);
            this.SimLineNextLabel.TabIndex = 14;
            this.SimLineNextLabel.Text = "";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(10, 203);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(76, 13);
            this.label20.TabIndex = 15;
            this.label20.Text = "Break at step:";
            // 
            // BreakpointNumericUpDown
            // 
            this.BreakpointNumericUpDown.Location = new System.Drawing.Point(110, 200);
            this.BreakpointNumericUpDown.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.BreakpointNumericUpDown.Name = "BreakpointNumericUpDown";
            this.BreakpointNumericUpDown.Size = new System.Drawing.Size(100, 20);
            this.BreakpointNumericUpDown.TabIndex = 16;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(230, 203);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(78, 13);
            this.label21.TabIndex = 17;
            this.label21.Text = "Break on text:";
            // 
            // BreakpointTextbox
            // 
            this.BreakpointTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.BreakpointTextbox.Location = new System.Drawing.Point(320, 200);
            this.BreakpointTextbox.Name = "BreakpointTextbox";
            this.BreakpointTextbox.Size = new System.Drawing.Size(420, 20);
            this.BreakpointTextbox.TabIndex = 18;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.SimTopsideGPSCheckbox);
            this.groupBox9.Controls.Add(this.SimROVLCheckbox);
            this.groupBox9.Controls.Add(this.SimDVLCheckbox);
            this.groupBox9.Location = new System.Drawing.Point(10, 235);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(250, 100);
            this.groupBox9.TabIndex = 19;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Replay sources";
            // 
            // SimTopsideGPSCheckbox
            // 
            this.SimTopsideGPSCheckbox.AutoSize = true;
            this.SimTopsideGPSCheckbox.Checked = true;
            this.SimTopsideGPSCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SimTopsideGPSCheckbox.Location = new System.Drawing.Point(10, 20);
            this.SimTopsideGPSCheckbox.Name = "SimTopsideGPSCheckbox";
            this.SimTopsideGPSCheckbox.Size = new System.Drawing.Size(90, 17);
            this.SimTopsideGPSCheckbox.TabIndex = 0;
            this.SimTopsideGPSCheckbox.Text = "Topside GPS";
            this.SimTopsideGPSCheckbox.UseVisualStyleBackColor = true;
            // 
            // SimROVLCheckbox
            // 
            this.SimROVLCheckbox.AutoSize = true;
            this.SimROVLCheckbox.Checked = true;
            this.SimROVLCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SimROVLCheckbox.Location = new System.Drawing.Point(10, 44);
            this.SimROVLCheckbox.Name = "SimROVLCheckbox";
            this.SimROVLCheckbox.Size = new System.Drawing.Size(55, 17);
            this.SimROVLCheckbox.TabIndex = 1;
            this.SimROVLCheckbox.Text = "ROVL";
            this.SimROVLCheckbox.UseVisualStyleBackColor = true;
            // 
            // SimDVLCheckbox
            // 
            this.SimDVLCheckbox.AutoSize = true;
            this.SimDVLCheckbox.Checked = true;
            this.SimDVLCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SimDVLCheckbox.Location = new System.Drawing.Point(10, 68);
            this.SimDVLCheckbox.Name = "SimDVLCheckbox";
            this.SimDVLCheckbox.Size = new System.Drawing.Size(48, 17);
            this.SimDVLCheckbox.TabIndex = 2;
            this.SimDVLCheckbox.Text = "DVL";
            this.SimDVLCheckbox.UseVisualStyleBackColor = true;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.SimFastRadioButton);
            this.groupBox14.Controls.Add(this.SimMedRadioButton);
            this.groupBox14.Controls.Add(this.SimRealtimeRadioButton);
            this.groupBox14.Location = new System.Drawing.Point(280, 235);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(200, 100);
            this.groupBox14.TabIndex = 20;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Replay speed";
            // 
            // SimFastRadioButton
            // 
            this.SimFastRadioButton.AutoSize = true;
            this.SimFastRadioButton.Location = new System.Drawing.Point(10, 20);
            this.SimFastRadioButton.Name = "SimFastRadioButton";
            this.SimFastRadioButton.Size = new System.Drawing.Size(45, 17);
            this.SimFastRadioButton.TabIndex = 0;
            this.SimFastRadioButton.Text = "Fast";
            this.SimFastRadioButton.UseVisualStyleBackColor = true;
            // 
            // SimMedRadioButton
            // 
            this.SimMedRadioButton.AutoSize = true;
            this.SimMedRadioButton.Location = new System.Drawing.Point(10, 44);
            this.SimMedRadioButton.Name = "SimMedRadioButton";
            this.SimMedRadioButton.Size = new System.Drawing.Size(62, 17);
            this.SimMedRadioButton.TabIndex = 1;
            this.SimMedRadioButton.Text = "Medium";
            this.SimMedRadioButton.UseVisualStyleBackColor = true;
            // 
            // SimRealtimeRadioButton
            // 
            this.SimRealtimeRadioButton.AutoSize = true;
            this.SimRealtimeRadioButton.Checked = true;
            this.SimRealtimeRadioButton.Location = new System.Drawing.Point(10, 68);
            this.SimRealtimeRadioButton.Name = "SimRealtimeRadioButton";
            this.SimRealtimeRadioButton.Size = new System.Drawing.Size(71, 17);
            this.SimRealtimeRadioButton.TabIndex = 2;
            this.SimRealtimeRadioButton.TabStop = true;
            this.SimRealtimeRadioButton.Text = "Real time";
            this.SimRealtimeRadioButton.UseVisualStyleBackColor = true;
            // 
            // SimulationTick
            // 
            this.SimulationTick.Tick += new System.EventHandler(this.SimulationTick_Tick);
            // 
            // TrackerWindow
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 500);
            this.Controls.Add(this.TabControl);
            this.Name = "TrackerWindow";
            this.Text = "IxvoLin";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TrackerWindow_FormClosing);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.TrackerWindow_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.TrackerWindow_DragEnter);
            this.LocationChanged += new System.EventHandler(this.PersistedControl_Changed);
            this.Resize += new System.EventHandler(this.TrackerWindow_Resize);
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.GPSRebroadcastGroupBox6.ResumeLayout(false);
            this.GPSRebroadcastGroupBox6.PerformLayout();
            this.OutputAddressGroupBox5.ResumeLayout(false);
            this.OutputAddressGroupBox5.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.SelectPositionGroupBox4.ResumeLayout(false);
            this.SelectPositionGroupBox4.PerformLayout();
            this.SelectPositionGroupBox7.ResumeLayout(false);
            this.SelectPositionGroupBox7.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.DVLConnectionConfigGroupBox12.ResumeLayout(false);
            this.DVLConnectionConfigGroupBox12.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ROVSerialConfigGroupBox11.ResumeLayout(false);
            this.ROVSerialConfigGroupBox11.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.GPSSerialConfigGroupBox10.ResumeLayout(false);
            this.GPSSerialConfigGroupBox10.PerformLayout();
            this.Simulation.ResumeLayout(false);
            this.Simulation.PerformLayout();
            this.Output.ResumeLayout(false);
            this.Output.PerformLayout();
            this.DVL.ResumeLayout(false);
            this.DVL.PerformLayout();
            this.ROVLRx.ResumeLayout(false);
            this.ROVLRx.PerformLayout();
            this.TopsideGPS.ResumeLayout(false);
            this.TopsideGPS.PerformLayout();
            this.Dashboard.ResumeLayout(false);
            this.Dashboard.PerformLayout();
            this.TabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SimCover)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BreakpointNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        private void MakeTrackerDownloadInvisible()
        {
            DownloadTrackerButton.Visible = false;
            DownloadTrackerLabel.Visible = false;
            ShowReadmeButton.Visible = false;
        }

        public void MakeTrackerDownloadVisible()
        {
            DownloadTrackerButton.Visible = true;
            DownloadTrackerLabel.Visible = true;
            ShowReadmeButton.Visible = true;
        }

        /// <summary>
        /// false: SimCover lies over the replay controls and the Simulation tab shows no title.
        /// true: SimCover goes behind the replay controls, which are then usable, and the tab is
        /// titled. SimCover stays visible either way so its anchors keep it sized with the page.
        /// </summary>
        private void SimulationControlsVisible(bool visible)
        {
            if (visible)
            {
                SimCover.SendToBack();
                Simulation.Text = "Simulation";
            }
            else
            {
                SimCover.BringToFront();
                Simulation.Text = "";
            }
        }
    }
}
