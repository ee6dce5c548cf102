/*
 * Sets up a Windows Forms window titled "DVL/DPH Command Window" and holds its state: firmware
 * images and install progress, uplink and downlink transfer buffers, position origin and GPS
 * values, CSV replay progress, and the designer-style control fields. The constructor has to call
 * InitializeComponent first, because each later step uses the controls it builds. After that it
 * sets the caption, keeps the owning TrackerWindow, routes form-level drag-and-drop to the two
 * drag handlers, and gives the buttons, labels, text boxes and group boxes their hover text
 * through one shared ToolTip. Nothing in the constructor talks to the device; it only prepares the
 * window.
 */
namespace IxvoLin {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.IO.Ports;
    using System.Linq;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;


    public partial class DVLCommandWindow : Form {
        /// <summary>
        /// The owning TrackerWindow. Because the field is readonly, the constructor is the only
        /// place it can be set. The null initializer is replaced there by whatever the caller
        /// passes, and the argument is not checked, so a null Parent stays null.
        /// </summary>
        private readonly TrackerWindow parent = null;
        /// <summary>
        /// Both revision strings are public and start as "" rather than null, so code reading them
        /// before any value arrives gets an empty string it can compare or display without a null
        /// check.
        /// </summary>
        public string master_firmware_revision = "";
        public string channel_firmware_revision = "";
        /// <summary>
        /// Readonly bounds 0x08000000 and 0x080FFFFF. Taken as an inclusive range, they span
        /// 0x100000 bytes, which is 1,048,576, and they cannot change once the window is
        /// constructed.
        /// </summary>
        private readonly int memory_base = 0x08000000;
        private readonly int memory_end = 0x080FFFFF;
        private MotorController m;
        /// <summary>
        /// Both flags start false for each new window; the constructor does not change them.
        /// </summary>
        private bool OnlyMaster = false;
        private bool OnlyChannels = false;
        /// <summary>
        /// Public firmware images that stay null until something assigns them, so any code that
        /// reads their length or contents has to allow for null first.
        /// </summary>
        public byte[] master_firmware = null;
        public byte[] channel_firmware = null;
        /// <summary>
        /// Both progress flags start false for each new window instance, so a new window begins
        /// with neither step marked as seen.
        /// </summary>
        private bool sawMasterProcessorFinishBoot = false;
        private bool sawChannelProcessorFirmwareFinish = false;
        /// <summary>
        /// Both timeout counters start at zero when the window is created.
        /// </summary>
        private int firmware_timeout = 0;
        /// <summary>
        /// Public and false at creation, so other classes can read whether an install is under way
        /// on this window.
        /// </summary>
        public bool InstallingFirmware = false;
        private int download_timeout_count = 0;
        /// <summary>
        /// Both counters start at 1, not 0, so their first use sees 1 unless something resets them
        /// first.
        /// </summary>
        private int mavlink_sequence = 1;
        private int reset_counter = 1;
        /// <summary>
        /// Field initializers run before the constructor body, so this records the moment the
        /// window object is created, just before InitializeComponent builds the controls.
        /// </summary>
        private DateTime started = DateTime.Now;
        /// <summary>
        /// No initializer, so the array is null until assigned. The downlink_sent_pointer field
        /// starts at 0, the first index of such an array once it exists.
        /// </summary>
        private byte[] downlink_data;
        private int downlink_sent_pointer = 0;
        /// <summary>
        /// Origin latitude and longitude both start at 0.0, so until they are set the origin reads
        /// as the point 0, 0.
        /// </summary>
        private double origin_lat = 0.0;
        private double origin_lon = 0.0;
        /// <summary>
        /// A plain mutable double rather than a const or readonly field, so the starting value
        /// 111318.84502145034 can be replaced at run time.
        /// </summary>
        private double lat_m_p_d = 111318.84502145034;
        /// <summary>
        /// GPS latitude and longitude both start at 0.0. A read before any update gives 0, 0 rather
        /// than an error or NaN.
        /// </summary>
        private double GPSLat = 0.0;
        private double GPSLon = 0.0;
        /// <summary>
        /// Wait in ms after a non-volatile write before the settings are read again.
        /// </summary>
        private const int NVWriteWaitTime = 4000;
        /// <summary>
        /// A const float. At this size a float steps by 4, and 40074000 is a multiple of 4 (4 ×
        /// 10018500), so the value is stored exactly. Mixing it with double values promotes it to
        /// double.
        /// </summary>
        private const float COE_meters = 40074000;
        /// <summary>
        /// Uplink state starts idle: collecting is false, and the expected, accumulated and column
        /// counts are all zero.
        /// </summary>
        private bool uplink_collecting = false;
        private int uplink_expecting = 0;
        private int uplink_accumulated = 0;
        private int uplink_columns = 0;
        /// <summary>
        /// Allocated once per window at 32 * 8192 = 262,144 bytes, and the size never grows. Any
        /// write index such as uplink_accumulated has to stay below 262,144, or the array access
        /// throws IndexOutOfRangeException.
        /// </summary>
        private byte[] uplink_accumulator = new byte[32 * 8192];
        /// <summary>
        /// Starts as "" rather than null, so string operations on it work before a path is chosen.
        /// </summary>
        public string StorePath = "";
        /// <summary>
        /// These uplink description strings have no initializer, so each is null until assigned.
        /// </summary>
        private string uplink_data_series;
        private string y_axis_title;
        private string uplink_data_title;
        private string uplink_data_typeis;
        /// <summary>
        /// readonly fixes only the list reference. The list starts empty, and ChartDVL entries can
        /// still be added to it or removed from it.
        /// </summary>
        private readonly List<ChartDVL> chart_list = new List<ChartDVL>();
        /// <summary>
        /// The CSV reader starts null, with the record count at 0 and the paused flag false, so a
        /// new window has no replay open.
        /// </summary>
        private System.IO.TextReader DVLCSVfile = null;
        private int DVLCSVRecordCount = 0;
        private bool DVLCSVPaused = false;
        /// <summary>
        /// Designer-style control fields. The constructor passes many of them to SetToolTip right
        /// after InitializeComponent, so those controls need to exist by the time that call
        /// returns.
        /// </summary>
        private Button RefreshSettingButton;
        private TextBox InputWindow;
        private TextBox OutputWindow;
        private Button SendDiscoverButton;
        private Label CommandResultLabel;
        private Label label5;
        private Label CommandResultLabelCaption;
        private TextBox StaticIPoctet4;
        private TextBox StaticIPoctet3;
        private TextBox StaticIPoctet2;
        private TextBox StaticIPoctet1;
        private Label label13;
        private Label label12;
        private Label label11;
        private TextBox FallbackIPoctet4;
        private TextBox FallbackIPoctet3;
        private TextBox FallbackIPoctet2;
        private TextBox FallbackIPoctet1;
        private Label label4;
        private Label label6;
        private Label label7;
        private TextBox HostIPPort;
        private TextBox HostIPoctet4;
        private TextBox HostIPoctet3;
        private TextBox HostIPoctet2;
        private TextBox HostIPoctet1;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label15;
        private Button SetStaticAddressButton;
        private Button SetFallbackAddressButton;
        private Button SetHostAddressButton;
        private Button SetMagDeclinationButton;
        private TextBox MagDeclinationTextbox;
        private Button SetDVLPositionButton;
        private Button GrabIMUCalButton;
        private Button UnicastToMeButton;
        private Button RebootDVLButton;
        private Button ResetIMUButton;
        private GroupBox NonvolSettingsGroupBox;
        private GroupBox DVLCommandsGroupBox;
        private TextBox DVLPositionTextbox;
        private Label SendFreeformLabel;
        private Label SendDVEXTLabel;
        private Label SendGPRMCLabel;
        private Button ToggleFreeformButton;
        private Button ToggleDVEXTButton;
        private Button ToggleGPRMCButton;
        private Button CheckFirmwareButton;
        private GroupBox InstallFirmware;
        private Label DownloadCount;
        /// <summary>
        /// System.Windows.Forms.Timer, like RefreshTimer, FirmwareTimer and GPSLocationTimer below,
        /// raises Tick on the UI thread, so its handlers can update controls without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer Watchdog;
        private Button BrickedRecoveryButton;
        private Label RetweetIMULabel;
        private Label RetweetGPSLabel;
        private Button toggleRetweetIMUbutton;
        private Button toggleRetweetGPSbutton;
        private Label GPSRetweetedLabel;
        private Label IMURetweetedLabel;
        private GroupBox RetweetDisplayGroupBox4;
        private TextBox VelocityAdjustmentTextbox;
        private TextBox SpeedOfSoundTextbox;
        private Button SetVelocityAdjustmentButton;
        private Button SetSpeedOfSoundButton;
        private Button ChartKillButton;
        private CheckBox ChartCheckbox;
        private CheckBox TruncCheckbox;
        private CheckBox FileCheckbox;
        private TextBox PingLengthTextbox;
        private TextBox CaptureLengthTextbox;
        private TextBox MinimumRangeTextbox;
        private TextBox PeriodTextbox;
        private TextBox DSRateTextbox;
        private TextBox HurdleTextbox;
        private TextBox AffinityTextbox;
        private Label label3;
        private Label label14;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label20;
        private Label MostRecentManualModeCommandLabel;
        private Label label22;
        private Label label23;
        private Label label24;
        private Label label25;
        private Button button1;
        private Button button2;
        private Label label21;
        private TextBox BlankingTextbox;
        private Label label26;
        private Label label27;
        private Label UploadCount;
        private Label label28;
        private Label label29;
        private Label label30;
        private Label label31;
        private TextBox RWeightTextbox;
        private TextBox QWeightTextbox;
        private Label label32;
        private Label label33;
        private Button PauseButton;
        private Button ResumeButton;
        private Label SuggestedBlankingLabel;
        private Label SendDVPDLlabel;
        private Button ToggleDVPDLButton;
        private ProgressBar downloadBar;
        private TextBox SensorHeadingTextbox;
        private TextBox SensorPitchTextbox;
        private TextBox SensorRollTextbox;
        private Button SetSensorOrientationButton;
        /// <summary>
        /// The one ToolTip used by every SetToolTip call in the constructor. Each call links text
        /// to a single control, and a second call on the same control replaces that control's text
        /// instead of adding to it.
        /// </summary>
        private ToolTip DVLCommandWindowtoolTip;
        private System.Windows.Forms.Timer RefreshTimer;
        private System.Windows.Forms.Timer FirmwareTimer;
        private Label InstallingLabel;
        private Label SendDVKFBLabel;
        private Button ToggleDVKFBButton;
        private Label SendDVKFALabel;
        private Button ToggleDVKFAButton;
        /// <summary>
        /// Public, like ModelLabel further down, so code outside this class can read or change the
        /// checkbox directly.
        /// </summary>
        public CheckBox SendDVLHeartbeatsCheckBox;
        private Button button3;
        private Button button4;
        private Button button5;
        private Button button6;
        private Button button7;
        private Button button8;
        private Button button9;
        private Button button10;
        private Label label35;
        private Label label37;
        private Label label38;
        private TextBox APHSigmaLimitTextbox;
        private TextBox APHCaptureLengthBox;
        private TextBox APHPingLengthBox;
        private Label label41;
        private Label label42;
        private Label label43;
        private Button APHSendModeButton;
        private Label APHManualModeMessageLabel;
        private GroupBox groupBox1;
        private Button SetMavlinkIPAddressButton;
        private TextBox mavIPport;
        private TextBox mavIPoctet4;
        private TextBox mavIPoctet3;
        private TextBox mavIPoctet2;
        private TextBox mavIPoctet1;
        private Label label34;
        private Label labelxx;
        private Label label44;
        private Label label45;
        private Label SendDVKFCLabel;
        private Button ToggleDVKFCButton;
        private Label label39;
        private TextBox APHVmodeTextbox;
        private Label label2;
        private TextBox APHSysModeTextbox;
        private Label SendMavlinkDistanceLabel;
        private Button ToggleMAVlinkDistanceButton;
        private Button DVLSimPauseButton;
        private Button DVLSimResumeButton;
        private Label DVLSimCountLabel;
        private Button DVLSimEndButton;
        private Label SendDVPDXLabel;
        private Button ToggleDVPDXButton;
        public Label ModelLabel;
        private Button ToggleMavlinkAutoOriginButton;
        private Label MavlinkAutoOriginLabel;
        private CheckBox SendPosToMAVlinkCheckbox;
        private CheckBox UseGPSforPositionCheckbox;
        private System.Windows.Forms.Timer GPSLocationTimer;
        private Button TogglePoolModeButton;
        private Label PoolModeLabel;
        private GroupBox groupBox2;
        private IContainer components = null;

        /// <summary>
        /// The order matters here. InitializeComponent creates the controls, so the caption, event
        /// wiring and tooltips can only come after it. Setting Text afterwards overrides any
        /// caption the designer code gave the form. The Parent argument is stored as passed.
        /// </summary>
        public DVLCommandWindow(TrackerWindow Parent) {
            InitializeComponent();
            Text = "DVL/DPH Command Window";
            parent = Parent;
            // Form-level drag events go to DVL_DragDrop and DVL_DragEnter. WinForms raises them
            // only when the form's AllowDrop is true, which this constructor leaves as it is.
            // Subscribing here, once per window, keeps each handler from being attached twice.
            DragDrop += DVL_DragDrop;
            DragEnter += DVL_DragEnter;

            //
            // tooltips
            //

            string ToolTipSetDVLPosition = "Type a lat/long position in DD, DDM or DMS format into the text box\n" +
                "and click the button to set the DVL's initial position. This is\n" +
                "useful if you do not have a GPS attached to the DVL and you want\n" +
                "the DVL's ROV read-reckoning position reported in lat/long.\n\n" +
                "Example DM format: -45.5, 93.5 (sign sets N/S and E/W)\n" +
                "Example DM format: -45.5 N, 93.5 W\n" +
                "Example DDM format: 45 30.0 N, 93 30.0 W\n" +
                "Example DMS format: 45 30 01 N, 93 30 01 W (seconds can have decimal)\n\n" +
                "The DVL will send the position to ArduSub in a MAVLink Set Global Origin message.\n";
            // Hover text for the two position checkboxes. Only the text is set here; what checking
            // either box does is not decided in this constructor.
            string ToolTipSetMavlinkPosition = "If this is checked, IxvoLin will try to set the ArduSub MAVlink\n" +
            "position directly, without going through the DVl.";
            string ToolTipSetGPSPosition = "Checking this box will cause IxvoLin to use the GPS location directly.";
            // The position help string is built once and attached to both the button and its text
            // box, so hovering over either one shows the same list of accepted formats.
            DVLCommandWindowtoolTip.SetToolTip(SetDVLPositionButton, ToolTipSetDVLPosition);
            DVLCommandWindowtoolTip.SetToolTip(DVLPositionTextbox, ToolTipSetDVLPosition);
            DVLCommandWindowtoolTip.SetToolTip(SendPosToMAVlinkCheckbox, ToolTipSetMavlinkPosition);
            DVLCommandWindowtoolTip.SetToolTip(UseGPSforPositionCheckbox, ToolTipSetGPSPosition);

            // Help for the IMU calibration button. It is built from adjacent literals joined with
            // +, so line breaks appear only where a piece ends in \n.
            string ToolTipGrabIMUCal = "Click if you want to re-set the IMU calibration. The action will" +
                 "be deferred until the IMU status reads 3333 (baseline IMU) or is ignored\n" +
                "enhanced IMU). The current calibration is left alone until the new\n" +
                "calibration is acquired. You would want to do this only if you were\n" +
                "changing the mounting position of the DVL head or otherwise substantially\n" +
                "changing the magnetic environment near the DVL head. Not recommended to\n" +
                "try 'just to see if it helps'.";
            // The calibration text goes only on the button; the other controls need their own
            // SetToolTip calls.
            DVLCommandWindowtoolTip.SetToolTip(GrabIMUCalButton, ToolTipGrabIMUCal);
            // Unicast help is stored in a local because it is attached to UnicastToMeButton in the
            // next statement.
            string ToolTipUnicastToMeButton = "Tells the device to stop broadcasting its messages to a general audience\n" +
                "and only send to this PC. Useful if the broadcast is interfering\n" +
                "with other network operations or if your IT guys tells you to.";
            DVLCommandWindowtoolTip.SetToolTip(UnicastToMeButton, ToolTipUnicastToMeButton);
            // The reboot and IMU reset buttons get inline strings instead of locals, because each
            // text is attached to only one control.
            DVLCommandWindowtoolTip.SetToolTip(RebootDVLButton, "Reboots the system. Not generally necessary. Best to use only as directed\n" +
                "if you are on a call with Northwind tech support.");
            DVLCommandWindowtoolTip.SetToolTip(ResetIMUButton, "Reboots the IMU. Not generally necessary. Best to use only as directed\n" +
                "if you are on a call with Northwind tech support.");
            // Help for the discovery button, attached inline since no other control shares it.
            DVLCommandWindowtoolTip.SetToolTip(SendDiscoverButton, "Tells the PC to broadcast a discovery request over Ethernet.\n" +
                "Not generally necessary, and never helps if the device is connected\n" +
                "to the serial port. Not generally necessary.");
            // A tooltip set on a GroupBox shows when the pointer is over the box itself. Child
            // controls show only the text they were given, which is why the related buttons and
            // labels get separate calls.
            DVLCommandWindowtoolTip.SetToolTip(RetweetDisplayGroupBox4, "This panel shows any data being retweeted from the DVL's GPS or the IMU.\n" +
                "Retweets must be enabled before any data shows up here.");
            // The firmware panel gets a short summary, while its buttons and progress controls
            // below get their own, more detailed text.
            DVLCommandWindowtoolTip.SetToolTip(InstallFirmware, "This panel contains controls for installing firmware in the device.");
            // Help for the check-firmware button, which describes a choice between a web check and
            // browsing local files; the button's click action is not wired here.
            DVLCommandWindowtoolTip.SetToolTip(CheckFirmwareButton, "This button starts a process for downloading new firmware.\n" +
                "This will check the web for update files for the master (and channel\n" +
                "if appropriate) CPUs, and if the web is not accessible, will allow you\n" +
                "to browse your PC for files.");
            // The recovery button's hover text points to a separate procedure. Only the text is
            // set here, and no recovery step is started.
            DVLCommandWindowtoolTip.SetToolTip(BrickedRecoveryButton, "This button is used when firmware has been corrupted and the device\n" +
                "needs to be un-bricked. You really can't wing this, you must look at the\n" +
                "manual for instructions on how to do this. The good news, this is quite\n" +
                "rare.");
            // The installing label gets text warning the user not to interrupt an install, so
            // hovering it explains a long silent wait.
            DVLCommandWindowtoolTip.SetToolTip(InstallingLabel, "This indicates firmware downloading is in progress, even if you can't\n" +
                "see anything happening. Please leave everything along and don't cycle\n" +
                "power to the device. In total, this can take as long as four minutes.");
            // The count label and the progress bar receive the same inline string in two separate
            // calls, so both show the same hover text.
            DVLCommandWindowtoolTip.SetToolTip(DownloadCount, "This is a progress indicator for when firmware is being downloaded.");
            DVLCommandWindowtoolTip.SetToolTip(downloadBar, "This is a progress indicator for when firmware is being downloaded.");
            // The non-volatile settings group box gets an overview. The fields inside it get their
            // own help in the calls that follow.
            DVLCommandWindowtoolTip.SetToolTip(NonvolSettingsGroupBox, "This panel sets and displays the values the device keeps in non-volatile\n" +
                "memory. These are important configuration parameters that control how\n" +
                "the device operates. Values are updated when the device boots and when you\n" +
                "ask for a refresh. Generally, you should click 'refresh settings' each\n" +
                "time you look at these parameters.");
            // The host address help is attached to six controls: the button, the four octet boxes
            // and the port box. A ToolTip entry belongs to one control, so each one needs its own
            // call.
            string ToolTipSetHostAddress = "The host address is the address of the system where you want messages\n" +
                "sent. This can be a broadcast address, in which case all systems on the\n" +
                "network can monitor your device, or it can be a single or unicast address.\n" +
                "Click the button after entering the value.";

            DVLCommandWindowtoolTip.SetToolTip(SetHostAddressButton, ToolTipSetHostAddress);
            DVLCommandWindowtoolTip.SetToolTip(HostIPoctet1, ToolTipSetHostAddress);
            DVLCommandWindowtoolTip.SetToolTip(HostIPoctet2, ToolTipSetHostAddress);
            DVLCommandWindowtoolTip.SetToolTip(HostIPoctet3, ToolTipSetHostAddress);
            DVLCommandWindowtoolTip.SetToolTip(HostIPoctet4, ToolTipSetHostAddress);
            DVLCommandWindowtoolTip.SetToolTip(HostIPPort, ToolTipSetHostAddress);

            // The MAVlink address help follows the same pattern as the host address: one shared
            // string on the button, the four octet boxes and the port box, six calls in all.
            string TooltipSetMAVlinkIPAddress = "The MAVlink address is the address of the system where you want position\n" +
                "hold info sent. This cannot be a broadcast address. This should be the IP\n" +
                "address of the system running the MAVlink REST server for your ROV.\n" +
                "For a BlueOS ROV the default address is 192.168.2.2:6040.\n" +
                "Click the button after entering the value.";

            DVLCommandWindowtoolTip.SetToolTip(SetMavlinkIPAddressButton, TooltipSetMAVlinkIPAddress);
            DVLCommandWindowtoolTip.SetToolTip(mavIPoctet1, TooltipSetMAVlinkIPAddress);
            DVLCommandWindowtoolTip.SetToolTip(mavIPoctet2, TooltipSetMAVlinkIPAddress);
            DVLCommandWindowtoolTip.SetToolTip(mavIPoctet3, TooltipSetMAVlinkIPAddress);
            DVLCommandWindowtoolTip.SetToolTip(mavIPoctet4, TooltipSetMAVlinkIPAddress);
            DVLCommandWindowtoolTip.SetToolTip(mavIPport, TooltipSetMAVlinkIPAddress);

            // The static address help goes on five controls, the button and four octet boxes,
            // because the static address has no port field.
            string ToolTipSetStaticAddress = "Set a static IP address if you want to force the device to use a specific\n" +
                "IP address. If you want the device to ask for an address from a DHCP\n" +
                "server, leave the static address blank. Be sure you have a DHCP server\n" +
                "on the network you use when out on the water if you don't set a static\n" +
                "IP address. Click the button after entering the value.";
            DVLCommandWindowtoolTip.SetToolTip(SetStaticAddressButton, ToolTipSetStaticAddress);
            DVLCommandWindowtoolTip.SetToolTip(StaticIPoctet1, ToolTipSetStaticAddress);
            DVLCommandWindowtoolTip.SetToolTip(StaticIPoctet2, ToolTipSetStaticAddress);
            DVLCommandWindowtoolTip.SetToolTip(StaticIPoctet3, ToolTipSetStaticAddress);
            DVLCommandWindowtoolTip.SetToolTip(StaticIPoctet4, ToolTipSetStaticAddress);

            // The fallback address help also goes on five controls, the button and its four octet
            // boxes. Its first literals lack a trailing \n, so they run together on one displayed
            // line.
            string ToolTipSetFallbackAddress = "Set a fallback IP address if you leave the static IP address blank. The" +
                "fallback IP address will be used if the device asks for a DHCP-assigned" +
                "address and no DHCP server responds. Click the button after\n" +
                "entering the value.";
            DVLCommandWindowtoolTip.SetToolTip(SetFallbackAddressButton, ToolTipSetFallbackAddress);
            DVLCommandWindowtoolTip.SetToolTip(FallbackIPoctet1, ToolTipSetFallbackAddress);
            DVLCommandWindowtoolTip.SetToolTip(FallbackIPoctet2, ToolTipSetFallbackAddress);
            DVLCommandWindowtoolTip.SetToolTip(FallbackIPoctet3, ToolTipSetFallbackAddress);
            DVLCommandWindowtoolTip.SetToolTip(FallbackIPoctet4, ToolTipSetFallbackAddress);

            // The declination text is written out twice, once for the button and once for the text
            // box, rather than shared through a local. Editing one copy leaves the other
            // unchanged.
            DVLCommandWindowtoolTip.SetToolTip(SetMagDeclinationButton, "Set a magnetic declination angle to improve the north-finding of the IMU.\n" +
            "Magnetic declinations can be found on most charts, and there are websites\n" +
            "that can also provide the declination in your area. Click the button after\n" +
            "entering the value.\n\n" +
            "Declination is in degrees. By convention, declination is positive when magnetic\n" +
            "north is east of true north, and negative when it is to the west of true north.");
            DVLCommandWindowtoolTip.SetToolTip(MagDeclinationTextbox, "Set a magnetic declination angle to improve the north-finding of the IMU.\n" +
            "Magnetic declinations can be found on most charts, and there are websites\n" +
            "that can also provide the declination in your area. Click the button after\n" +
            "entering the value.\n\n" +
            "Declination is in degrees. By convention, declination is positive when magnetic\n" +
            "north is east of true north, and negative when it is to the west of true north.");

            // The orientation help goes on the button and on the three angle boxes. The boxes'
            // copies begin with "(Heading)", "(Pitch)" or "(Roll)", so hovering shows which angle
            // each box holds.
            DVLCommandWindowtoolTip.SetToolTip(SetSensorOrientationButton, "Set the sensor orientation if your DVL head is mounted other than +X forward and\n" +
            "+Z up. See the manual for how to compute. The values are entered roll, then pitch,\n" +
            "then heading. Click the button when the values are entered.");
            DVLCommandWindowtoolTip.SetToolTip(SensorHeadingTextbox, "(Heading) Set the sensor orientation if your DVL head is mounted other than +X forward and\n" +
            "+Z up. See the manual for how to compute. The values are entered roll, then pitch,\n" +
            "then heading. Click the button when the values are entered.");
            DVLCommandWindowtoolTip.SetToolTip(SensorPitchTextbox, "(Pitch) Set the sensor orientation if your DVL head is mounted other than +X forward and\n" +
            "+Z up. See the manual for how to compute. The values are entered roll, then pitch,\n" +
            "then heading. Click the button when the values are entered.");
            DVLCommandWindowtoolTip.SetToolTip(SensorRollTextbox, "(Roll) Set the sensor orientation if your DVL head is mounted other than +X forward and\n" +
            "+Z up. See the manual for how to compute. The values are entered roll, then pitch,\n" +
            "then heading. Click the button when the values are entered.");
            // The button and the text box each get their own speed-of-sound literal, so a change
            // to one string does not carry over to the other.
            DVLCommandWindowtoolTip.SetToolTip(SetSpeedOfSoundButton, "Enter the speed of sound in the waters you are operating in to improve the device's\n" +
            "ability to measure ROV velocity. Enter the value in meters per second and click the button.\n" +
            "1480 m/s is the default value.");
            DVLCommandWindowtoolTip.SetToolTip(SpeedOfSoundTextbox, "Enter the speed of sound in the waters you are operating in to improve the device's\n" +
            "ability to measure ROV velocity. Enter the value in meters per second and click the button.\n" +
            "1484 m/s is the default value.");
            // The velocity adjustment text is also written out twice, for the button and for the
            // text box, and the two copies have to be edited together to stay the same.
            DVLCommandWindowtoolTip.SetToolTip(SetVelocityAdjustmentButton, "You can enter a correction factor for velocity that will be used globally by the\n" +
            "device. This can be used to compenstate for your particular seafloor conditions or\n" +
            "other factors that affect velocity such as a non-zero pitch angle refrenced to\n" +
            "the seabed. For a DVL, changing this factor will also affects distances\n" +
            "computed during dead reckoning. Each velocity computed is multiplied by this factor.\n" +
            "A factor of 1.0 sets no change.");
            DVLCommandWindowtoolTip.SetToolTip(VelocityAdjustmentTextbox, "You can enter a correction factor for velocity that will be used globally by the\n" +
            "device. This can be used to compenstate for your particular seafloor conditions or\n" +
            "other factors that affect velocity such as a non-zero pitch angle refrenced to\n" +
            "the seabed. For a DVL, changing this factor will also affects distances\n" +
            "computed during dead reckoning. Each velocity computed is multiplied by this factor.\n" +
            "A factor of 1.0 sets no change.");
            // The GPRMC help is set on both the label and the toggle button, with slightly
            // different opening wording in each literal.
            DVLCommandWindowtoolTip.SetToolTip(SendGPRMCLabel, "This turns the GPRMC message on and off. The DVL sends GPRM to drive ROV position display\n" +
            "on softwares like QGroundControl that expect a GPS message for the location of the ROV.\n" +
            "The DVL can send GPRMC independently of IxvoLin. Note that you should not\n" +
            "configure the DVL to send GPRMC if IxvoLin is also present and sending GPRMC.");
            DVLCommandWindowtoolTip.SetToolTip(ToggleGPRMCButton, "This turns the DVL's GPRMC message on and off. The DVL sends GPRM to drive ROV position display\n" +
            "on softwares like QGroundControl that expect a GPS message for the location of the ROV.\n" +
            "The DVL can send GPRMC independently of IxvoLin. Note that you should not\n" +
            "configure the DVL to send GPRMC if IxvoLin is also present and sending GPRMC.");
            // The freeform message help goes on the status label and then, in a separate literal,
            // on the toggle button, so hovering either one explains the switch.
            DVLCommandWindowtoolTip.SetToolTip(SendFreeformLabel, "This turns the device's freeform messages on and off. You would turn them off if you are directly\n" +
            "talking to a software (i.e., not using IxvoLin as an intermediary) like QGroundConttrol\n" +
            "that is not aware of Northwind protocols, as freeform messages may confuse the software.\n" +
            "On the other hand, IxvoLin requires freeform messages to be turned on to support many\n" +
            "of its features.");
            DVLCommandWindowtoolTip.SetToolTip(ToggleFreeformButton, "This turns the device's freeform messages on and off. You would turn them off if you are directly\n" +
           "talking to a software (i.e., not using IxvoLin as an intermediary) like QGroundConttrol\n" +
           "that is not aware of Northwind protocols, as freeform messages may confuse the software.\n" +
           "On the other hand, IxvoLin requires freeform messages to be turned on to support many\n" +
           "of its features.");
            // The DVEXT help follows the same two-literal pattern as freeform: one copy on the
            // label and one on the toggle button.
            DVLCommandWindowtoolTip.SetToolTip(SendDVEXTLabel, "This turns the DVL's DVEXT message on and off. You would turn this off if you are directly\n" +
            "talking to a software (i.e., not using IxvoLin as an intermediary) like QGroundConttrol\n" +
            "that is not aware of Northwind protocols, as the DVEXT messages may confuse the software.\n" +
            "On the other hand, IxvoLin requires the DVEXT messages to be turned on to support many\n" +
            "of its features.");
            DVLCommandWindowtoolTip.SetToolTip(ToggleDVEXTButton, "This turns the DVL's DVEXT message on and off. You would turn this off if you are directly\n" +
            "talking to a software (i.e., not using IxvoLin as an intermediary) like QGroundConttrol\n" +
            "that is not aware of Northwind protocols, as the DVEXT messages may confuse the software.\n" +
            "On the other hand, IxvoLin requires the DVEXT messages to be turned on to support many\n" +
            "of its features.");
            // One shared string covers four controls: both toggle buttons and both status labels
            // for the DVPDL and DVPDX messages.
            string ToolTipDVPDMMessages = "This toggles sending the DVPDL/DVPDX messages. These are NMEA-formatted strings\n" +
                "sent to the main interface. These messages contain essentially the same data as\n" +
                "the similar MAVlink messages, but toggling this bujtton does NOT affect what is sent\n" +
                "to the MAVlink interface.";
            DVLCommandWindowtoolTip.SetToolTip(ToggleDVPDLButton, ToolTipDVPDMMessages);
            DVLCommandWindowtoolTip.SetToolTip(ToggleDVPDXButton, ToolTipDVPDMMessages);
            DVLCommandWindowtoolTip.SetToolTip(SendDVPDLlabel, ToolTipDVPDMMessages);
            DVLCommandWindowtoolTip.SetToolTip(SendDVPDXLabel, ToolTipDVPDMMessages);

            // The IMU retweet help goes on the label and the toggle button as two identical inline
            // literals.
            DVLCommandWindowtoolTip.SetToolTip(IMURetweetedLabel, "This turns the DVL's IMU retweet feature on and off. You would turn this on only if you are\n" +
                "writing your own software to use these messages. Otherwise, leave them off.");
            DVLCommandWindowtoolTip.SetToolTip(toggleRetweetIMUbutton, "This turns the DVL's IMU retweet feature on and off. You would turn this on only if you are\n" +
                "writing your own software to use these messages. Otherwise, leave them off.");

            // The GPS retweet help uses the same pattern, with identical literals on the label and
            // the toggle button.
            DVLCommandWindowtoolTip.SetToolTip(RetweetGPSLabel, "This turns the DVL's GPS retweet feature on and off. You would turn this on only if you are\n" +
                "trying to use the ROV-mounted GPS attached to the DVL as a network-connected GPS.\n" +
                "Otherwise, leave this off.");
            DVLCommandWindowtoolTip.SetToolTip(toggleRetweetGPSbutton, "This turns the DVL's GPS retweet feature on and off. You would turn this on only if you are\n" +
                "trying to use the ROV-mounted GPS attached to the DVL as a network-connected GPS.\n" +
                "Otherwise, leave this off.");

            // One Kalman filter string is attached to six controls, the DVKFA, DVKFB and DVKFC
            // toggle buttons and their three labels, so all six show the same text.
            string ToolTipToggleKF = "This toggles a user Kalman Filter raw data message on and off.";
            DVLCommandWindowtoolTip.SetToolTip(ToggleDVKFAButton, ToolTipToggleKF);
            DVLCommandWindowtoolTip.SetToolTip(ToggleDVKFBButton, ToolTipToggleKF);
            DVLCommandWindowtoolTip.SetToolTip(ToggleDVKFCButton, ToolTipToggleKF);
            DVLCommandWindowtoolTip.SetToolTip(SendDVKFALabel, ToolTipToggleKF);
            DVLCommandWindowtoolTip.SetToolTip(SendDVKFBLabel, ToolTipToggleKF);
            DVLCommandWindowtoolTip.SetToolTip(SendDVKFCLabel, ToolTipToggleKF);
            // The distance sensor help is shared by the toggle button and its label through one
            // local string.
            string ToolTipToggleMAVlinkDistance = "This toggles sending the DVL standoff as a vitual distance/sounder sensor.\n" +
                "This only works if the MAVlink interface is enabled and the ROV has\n" +
                "a MAVlink REST server running.";
            DVLCommandWindowtoolTip.SetToolTip(ToggleMAVlinkDistanceButton, ToolTipToggleMAVlinkDistance);
            DVLCommandWindowtoolTip.SetToolTip(SendMavlinkDistanceLabel, ToolTipToggleMAVlinkDistance);

            // The auto-origin help goes on the toggle button and its label. The text says that
            // turning this on blocks other ways of sending a global origin.
            string ToolTipToggleMAVlinOrigin = "This toggles automatically sending a GPS Global Origin message to the\n" +
                "MAVlink interface when the DVL first connects to the MAVlink REST\n" +
                "server. A GPS Global Origin, either manual or automatic, is\n" +
                "neccessary but not sufficient to enable the ArduSub dead reckoning\n" +
                "feature. If this is turned on you will not be able to send a global\n" +
                "origin by other means.";
            DVLCommandWindowtoolTip.SetToolTip(ToggleMavlinkAutoOriginButton, ToolTipToggleMAVlinOrigin);
            DVLCommandWindowtoolTip.SetToolTip(MavlinkAutoOriginLabel, ToolTipToggleMAVlinOrigin);

            //
            // Controls
            //

            DVLCommandWindowtoolTip.SetToolTip(RefreshSettingButton, "Use this to refresh the display of the non-volatile parameters stored in the device.");

            // The upload count and both command result labels get fixed support-session text; the
            // two result labels share the same string.
            DVLCommandWindowtoolTip.SetToolTip(UploadCount, "The uplink is used by Northwind during customer support sessions.");
            DVLCommandWindowtoolTip.SetToolTip(CommandResultLabel, "This display is used by Northwind during customer support sessions.");
            DVLCommandWindowtoolTip.SetToolTip(CommandResultLabelCaption, "This display is used by Northwind during customer support sessions.");
            // Hover text for the output box explains that some messages are left out of it, so an
            // incomplete-looking log is expected.
            DVLCommandWindowtoolTip.SetToolTip(OutputWindow, "This area displays freeform messages. Some messages are filtered out\n" +
                "for readability. This display is primarilty for feedback when installing\n" +
                "firmware and during initial system integration.");
            // The pause help mentions that a MAVlink connection drops and then reconnects; the
            // resume button below gets its own shorter text.
            DVLCommandWindowtoolTip.SetToolTip(PauseButton, "Temporarily turns off device cycling (stops pinging, data messages).\n" +
                "This is useful if the device interferes with other sonar devices or\n" +
                "if you don't need the device and want to save a little power." +
                "Note that any MAVlink connection will drop during the pause and will\n" +
                "automatically re-estabish when cycling resumes.");
            DVLCommandWindowtoolTip.SetToolTip(ResumeButton, "Resumes device cycling after being paused (restarts pinging, data messages).");
            // This is the last step of the constructor. It only sets hover text for the pool mode
            // button; the constructor sends no command to the device and reads no settings from
            // it.
            DVLCommandWindowtoolTip.SetToolTip(TogglePoolModeButton, "Set the DVL to run in Pool Mode, which can be useful for confined\n" +
                "spaces with lots of echos. Pool Mode does not work well in open water.");
        }
    }
}
