/*
 * Builds and tears down the tracker's main form, which tracks an ROV from three sources: an ROVL
 * unit, a DVL and a topside GPS. The fields hold each source's latest readings, port choices,
 * helper windows, logging, discovery and simulation state. The constructor fills the port and baud
 * lists, creates the helper windows and binds the shared UDP data socket. It then sets up the
 * estimator objects, starts the serial watcher and port scan threads, sets tooltips, runs a
 * firmware check and only then loads saved settings. On close, the handler raises a stop flag,
 * waits a second, then closes every serial port and the CIMU calibrator window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms.DataVisualization.Charting;
using System.Reflection;

namespace IxvoLin
{
	public partial class TrackerWindow : Form
	{
		/// <summary>
		/// Filled by the constructor from the assembly build number as year-month-day, with month
		/// and day zero-padded to two digits (month 3 becomes "03"), and shown in the title bar.
		/// </summary>
		public string TrackerDate = "";
		public string TrackerRevisionName = "";
		public string TrackerRevisionPath = "";
		public string TrackerReadmeName = "";

		/// <summary>
		/// Latest state reported by the DVL; these start false or zero, so nothing reads as locked
		/// or valid before a DVL message arrives.
		/// </summary>
		private bool DVLConnected = false;
		private bool DVLDVLLocked = false;
		private bool DVLGPSLocked = false;
		private bool DVLGPSPresent = false;
		private double DVLHeading = 0;
		private double DVLVelocityNorth = 0;
		private double DVLVelocityEast = 0;
		private double DVLAltitude = 0;
		private PointNE DVLGPSpos = new PointNE();
		private double DVLElapsedTime = 0;
		private bool DVLPositionValid = false;
		private double DVLSpeed = 0;
		/// <summary>
		/// Built with explicit zero coordinates, unlike the other PointNE fields, which use the
		/// parameterless constructor.
		/// </summary>
		private PointNE DVLDeadReckoningPosition = new PointNE(0, 0);

		private PointNE TopsideGPSPos = new PointNE();
		private double GPSSpeed = 0;
		private bool GPSFixValid = false;
		/// <summary>
		/// Starts at construction time, not DateTime.MinValue, so any age measured from it begins
		/// near zero rather than as a huge gap.
		/// </summary>
		private DateTime GPSLastGPRMCReceived = DateTime.Now;

		private int PreviousGPSDeterminedStatus = 0;

		private bool ROVPositionValid = false;
		private bool ROVPositionUpdated = false;
		/// <summary>
		/// Both blank flags start true, so slant range and heading count as unknown until the ROVL
		/// reports them.
		/// </summary>
		private bool ROVSlantRangeBlank = true;
		private bool ROVHeadingBlank = true;
		private double ROVSlantRange = 0.1;
		private double ROVHorizontalRange = 0;
		private double ROVTrueBearing = 0;
		private double ROVTrueElevation = 0;
		private PointNE ROVLROVPosNE = new PointNE();

		private DateTime statusMessagesUpdateTime = DateTime.Now;

		public bool PlotROVID = false;
		private int ROVLastSync = -1;
		private float debuglat = 0f;
		private float debuglon = 0f;
		private int previousROVDeterminedStatus = 0;
		/// <summary>
		/// Each history list is seeded with four default points, so it already holds four elements
		/// and indexes 0 through 3 can be read before any ROVL fix is stored.
		/// </summary>
		private List<PointNE> ROVLHistoryA = new List<PointNE>(new PointNE[] { new PointNE(), new PointNE(), new PointNE(), new PointNE() });
		private List<PointNE> ROVLHistoryB = new List<PointNE>(new PointNE[] { new PointNE(), new PointNE(), new PointNE(), new PointNE() });

		/// <summary>
		/// Public so other windows can reuse it; the constructor applies the same text to both the
		/// ROV IMU status caption and its value label.
		/// </summary>
		public string ROVLIMUStatusTooltipText = "This shows the current reported status of the ROVL IMU. This will\n" +
			"be four digits of 0..3. The meaning of the digits \n" +
			"from left to right:\n" +
			"   System overall calibration\n" +
			"   Gyro calibration\n" +
			"   Accelerometer calibration\n" +
			"   Magentometer calibration\n" +
			"Once 3333 is established, the calibration is usable even if the\n" +
			"number briefly drops below 3333.\n" +
			"If 'CIMU' is displayed the ROVL is using the\n" +
			"Harborline IMU and no per-mission calibration\n" +
			"is required.";

		/// <summary>
		/// False for the whole constructor and set true only as its last step, after
		/// LoadPersistence has applied the saved values.
		/// </summary>
		private bool settingsloaded = false;
		/// <summary>
		/// The only shutdown signal for the worker threads in this file; it is set solely by the
		/// form-closing handler, before the ports are closed.
		/// </summary>
		private bool kill_threads = false;

		// Auxiliary windows
		public DVEXTWindow dvextWindow = null;
		private DVPDLWindow dvpdlWindow = null;
		private GPRMCWindow gprmcWindow = null;
		/// <summary>
		/// A second GPRMCWindow instance, separate from gprmcWindow, so the ROV position output and
		/// the topside GPS sentence each get their own window.
		/// </summary>
		private GPRMCWindow outputReflectionWindow = null;
		public ROVCommandWindow rovcmdWindow = null;
		public DVLCommandWindow dvlcmdWindow = null;
		public DVKFABWindow dvkfabWindow = null;
		private USRTHWindow usrthWindow = null;
		public AutoFirmwareWindow autoFirmwareWindow = null;
		public CIMUCalibrator CIMUCalibratorWindow = null;

		// These get loaded from settings
		public string StorePath = "";
		/// <summary>
		/// Defaults used until LoadPersistence replaces them with saved values near the end of the
		/// constructor.
		/// </summary>
		public System.Drawing.Color ColorOK = System.Drawing.Color.LightGreen;
		public System.Drawing.Color ColorWarning = System.Drawing.Color.Yellow;
		public System.Drawing.Color ColorError = System.Drawing.Color.Pink;
		public string MapColorROVDVLLock = "RED";
		public string MapColorROVDVLNoLock = "YELLOW";
		public string MapColorROVLRaw = "BLACK";
		public string MapColorROVLFilter = "GRAY";
		public string MapColorDVLLock = "BLUE";
		public string MapColorDVLNoLock = "ORANGE";
		public string MapColorTopside = "GREEN";
		public string MapColorSecondary = "VIOLET";
		/// <summary>
		/// Remembered visibility of each helper window's checkbox; together with
		/// NeedToRestoreChildWindowVisibility they record which child windows should be shown
		/// again.
		/// </summary>
		private bool OutputWindowChecked = false;
		private bool GPRMCWindowChecked = false;
		private bool ROVCommandWindowChecked = false;
		private bool USRTHWindowChecked = false;
		private bool DVLCommandWindowChecked = false;
		private bool DVKFABWindowChecked = false;
		private bool DVPDLWindowChecked = false;
		private bool DVEXTWindowChecked = false;
		private bool NeedToRestoreChildWindowVisibility = false;

		/// <summary>
		/// Starts as an empty array rather than null, so code that walks it before the first scan
		/// sees zero ports instead of throwing.
		/// </summary>
		string[] portlist = new string[0];
		/// <summary>
		/// Typed object[] because ComboBox.Items.AddRange takes object[]; the constructor's
		/// SelectedIndex values point into this order: index 1 is "9600" and index 2 is "38400".
		/// </summary>
		object[] baudlist = new object[] { "4800", "9600", "38400", "115200", "921600" };
		/// <summary>
		/// Where broadcasts go (DVL discovery, map datums, motor controller): IXVOLIN_BROADCAST_ADDRESS, read once.
		/// </summary>
		public static readonly IPAddress BroadcastAddress = IPAddress.Parse(Environment.GetEnvironmentVariable("IXVOLIN_BROADCAST_ADDRESS") ?? "255.255.255.255");
		List<string> RequestedPorts = new List<string>();

		// Ports for the devices selected for connection (will be "---" if none selected or search selected)
		string ROVStaticPort = "---";
		string ROVStaticBaud = "115200";
		/// <summary>
		/// Starts true, so no disconnect notice is due before a device has ever connected; the GPS
		/// and DVL flags start the same way.
		/// </summary>
		bool ROVdisconnect_notified = true;
		bool ROVPresent = false;
		public bool ROVBootloaderHasSerialPort = false;

		string GPSStaticPort = "---";
		string GPSStaticBaud = "115200";
		bool GPSdisconnect_notified = true;
		bool GPSPresent = false;

		string DVLStaticPort = "---";
		string DVLStaticBaud = "---";
		bool DVLdisconnect_notified = true;
		public bool DVLBootloaderHasSerialPort = false;
		bool DVLPresent = false;

		// Used to avoid same port connected to two devices
		string GPSComPortOffered = "";
		string ROVComPortOffered = "";
		string DVLComPortOffered = "";
		string GPSBaudRateOffered = "";
		string ROVBaudRateOffered = "";
		string DVLBaudRateOffered = "";

		// These are the ports "taken" by the search mechanism. Note these
		// are not "valid" if there is no serial connection.
		string GPSComPortTaken = "";
		string ROVComPortTaken = "";
		string DVLComPortTaken = "";

		/// <summary>
		/// Initial and maximum count are both 1, so at most one thread holds it at a time; a second
		/// Release without a matching WaitOne throws SemaphoreFullException.
		/// </summary>
		Semaphore port_probing_semaphore = new Semaphore(1, 1);

		private Thread force_dvext = null;
		private StreamWriter file = null;
		private bool notified_file_open_failure = false;
		private bool notified_log_file_write_failure = false;
		private DateTime LastOutputSent = DateTime.Now;
		public bool ROVConnected = false;
		public bool DVLDiscovered = false;
		public bool DPHDiscovered = false;
		private DateTime DiscoveryThrottle = DateTime.Now;
		private DateTime last_message = DateTime.Now;
		private bool GPRMCWarned = false;
		private bool DVEXTWarned = false;
		private bool FreeformWarned = false;
		private int DVLIPPort = 0;
		private int last_IP = -1;
		private List<IPAddress> my_ips = new List<IPAddress>();
		private int discovery_counter = 1;
		private DateTime last_discovery = DateTime.Now;
		private StreamReader SimulationFile = null;
		private bool SimulationInProgress = false;
		private bool MapROVLRawCheckboxState = false;
		private bool MapDVLDRCheckboxState = true;
		private bool DVLGPSCheckboxState = true;
		private bool ROVLFltCheckboxState = true;
		private List<string> SimText = null;
		private List<DateTime> SimTimestamp = null;
		private int SimStepNumber = 1;
		/// <summary>
		/// A single HttpClient held for the form's lifetime and never reassigned.
		/// </summary>
		private readonly HttpClient CThttpClient = new HttpClient();
		private IContainer components = null;

		public TrackerWindow()
		{
			InitializeComponent();

			// The title date is computed from the build number: Build counts days added to
			// 1/1/2000, and the result is formatted year-month-day.
			Version ver = Assembly.GetExecutingAssembly().GetName().Version;
			string name = Application.ProductName;
			int build = ver.Build;
			DateTime dt = DateTime.Parse("1/1/2000").AddDays(build);
			TrackerDate = string.Format("{0}-{1}-{2}", dt.Year, dt.Month.ToString("00"), dt.Day.ToString("00"));
			Text = name + " " + TrackerDate;

			// Make these controls invisible so they
			// don't interfere with the taskbar.
			MakeTrackerDownloadInvisible();

			// SimCover is raised to the top of the z-order, and the Simulation tab keeps its page
			// but gets an empty caption.
			SimCover.BringToFront();
			TabControl.TabPages["Simulation"].Text = "";

			// SynchronizationContext.Current is per-thread, so it must be captured here on the UI
			// thread; read from a worker thread it would not be the form's context.
			UIThreadSynchronizationContext = SynchronizationContext.Current;

			// The GPS defaults to 9600 baud; ROV and DVL below default to 38400.
			GPSBaudCombo.Items.AddRange(baudlist);
			GPSBaudCombo.SelectedIndex = 1;
			// Setting SelectedIndex to 0 needs at least one entry after PopulateComPortComboBox;
			// on an empty combo box it throws ArgumentOutOfRangeException.
			PopulateComPortComboBox(GPSPortCombo);
			GPSPortCombo.SelectedIndex = 0;

			ROVBaudCombo.Items.AddRange(baudlist);
			ROVBaudCombo.SelectedIndex = 2;
			PopulateComPortComboBox(ROVPortCombo);
			ROVPortCombo.SelectedIndex = 0;

			DVLBaudCombo.Items.AddRange(baudlist);
			DVLBaudCombo.SelectedIndex = 2;
			PopulateComPortComboBox(DVLPortCombo);
			DVLPortCombo.SelectedIndex = 0;

			// Since we need to save pointers to other windows, we must create them here
			rovcmdWindow = new ROVCommandWindow(this);
			// Each helper window gets this form in its constructor, and all exist before
			// LoadPersistence runs, so saved visibility can be applied to them.
			dvlcmdWindow = new DVLCommandWindow(this);
			dvkfabWindow = new DVKFABWindow(this);
			dvextWindow = new DVEXTWindow(this);
			dvpdlWindow = new DVPDLWindow(this);
			gprmcWindow = new GPRMCWindow(this);
			outputReflectionWindow = new GPRMCWindow(this);
			usrthWindow = new USRTHWindow(this);

			// Force it to be invisible until we're ready
			dvextWindow.Visible = false;
			dvpdlWindow.Visible = false;
			gprmcWindow.Visible = false;
			rovcmdWindow.Visible = false;

			// Listens on UDP port 27000 on every local IPv4 interface.
			myDataEndpoint = new IPEndPoint(IPAddress.Any, 27000);
			DataSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			try
			{
				// To see broadcast destination packets EnableBroadcast must be set
				DataSocket.EnableBroadcast = true;
				// With loopback off, multicast packets this socket sends are not delivered back to
				// this host.
				DataSocket.MulticastLoopback = false;
				// Send waits at most 100 ms; Receive throws a SocketException after 1000 ms
				// without data, so a blocking reader wakes once a second even on a silent network.
				DataSocket.SendTimeout = 100;
				DataSocket.ReceiveBufferSize = 1048576;
				DataSocket.ReceiveTimeout = 1000;
				// ExclusiveAddressUse must be set before Bind; changing it on a bound socket
				// throws InvalidOperationException.
				DataSocket.ExclusiveAddressUse = false;
				// Bind fails if another process holds port 27000 exclusively, which lands in the
				// catch below.
				DataSocket.Bind(myDataEndpoint);
			}
			catch (Exception e)
			{
				// Shown while the constructor is still running, before the form itself is visible.
				MessageBoxEx.Show("Error binding to socket, is there another instance of " + "IxvoLin" + " or DVLConsole running?");
				e.ToString();
				// The message loop has not started yet, so Application.Exit would not end the
				// program here.
				Environment.Exit(1);
			}

			// Default store path if not filled in. Store path points to the directory on this computer where
			// firmware packages are stored
			if (StorePath == "") StorePath = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

			// Lets the form raise drag-and-drop events when files are dragged onto it.
			AllowDrop = true;

			// Don't show this until enough positions are received.
			SimulationControlsVisible(false);

			// Create objects used by EKF that need persistent state between instances
			ekf = new EKF();
			// Each Variance is built once here and kept for the form's lifetime, so its
			// sample-to-sample history builds up across updates instead of starting over.
			Vn = new Variance(Variance.VarianceType.SAMPLE_TO_SAMPLE);
			Ve = new Variance(Variance.VarianceType.SAMPLE_TO_SAMPLE);
			ROVvarNGPS = new Variance(Variance.VarianceType.SAMPLE_TO_SAMPLE);
			ROVvarEGPS = new Variance(Variance.VarianceType.SAMPLE_TO_SAMPLE);
			ROVvarNROVL = new Variance(Variance.VarianceType.SAMPLE_TO_SAMPLE);
			ROVvarEROVL = new Variance(Variance.VarianceType.SAMPLE_TO_SAMPLE);
			UVn = new Variance(Variance.VarianceType.SAMPLE_TO_SAMPLE);
			UVe = new Variance(Variance.VarianceType.SAMPLE_TO_SAMPLE);
			UVu = new Variance(Variance.VarianceType.SAMPLE_TO_SAMPLE);
			SL = new Variance(Variance.VarianceType.SAMPLE_TO_SAMPLE);

			// Save this for when we need to restore the color after shelving messages in the quicklook after
			// a lock has dropped out briefly
			LabelDefaultBackground = DVLConnectionLabel.BackColor;

			// Start USB port scan and message watcher threads
			GPSSerialWatcherThread = new Thread(GPSSerialWatcher);
			GPSSerialWatcherThread.Start();

			ROVSerialWatcherThread = new Thread(ROVSerialWatcher);
			// The ROV watcher alone runs above normal priority; the GPS, DVL and scan threads use
			// the default.
			ROVSerialWatcherThread.Priority = ThreadPriority.AboveNormal;
			ROVSerialWatcherThread.Start();

			DVLSerialWatcherThread = new Thread(DVLSerialWatcher);
			DVLSerialWatcherThread.Start();

			// All four threads start before LoadPersistence, so they run while settingsloaded is
			// still false and the fields still hold their defaults.
			ScanComPortsThread = new Thread(ScanComPorts);
			ScanComPortsThread.Start();

			// Set tooltips. Note the ststus messages are duped on two tab pages
			// so put them all here to make sure both copies have the same text.
			// Main Tracker screen
			MainWinToolTips.SetToolTip(LoggingCheckbox, "Checking this box turns on session logging. Session logging\n" +
				"is most useful for sending error reports to Harborline Instruments.\n" +
				"The log file will appear on your desktop. Unchecking the box\n" +
				"will stop the logging and close the log file. Each time you\n" +
				"check the box a new log file will be opened.");

			MainWinToolTips.SetToolTip(LogMarkerTextbox, "Put any text you like in this textbox. Every time you press\n" +
				"ENTER the text will be inserted in the log as a $CTTXT message.");
				
			MainWinToolTips.SetToolTip(GPSStatusButton, "This button shows quick status for the topside GPS.\n" +
				"When green, the topside GPS is connected and nominal.\n" +
				"When yellow, there is an error and the GPS may require\n" +
				"attention. When red, the GPS is not functioning. When gray,\n" +
				"the topside GPS is turned off on the GPS tab. Clicking\n" +
				"the button takes you to the GPS tab where more infomation\n" +
				"is available.");

			MainWinToolTips.SetToolTip(ROVLStatusButton, "This button shows quick status for the ROVL.\n" +
				"When green, the ROVL is connected and nominal.\n" +
				"When yellow, there is an error and the ROVL may require\n" +
				"attention. When red, the ROVL is not functioning. When gray,\n" +
				"the ROVL is turned off on the ROVL tab. Clicking\n" +
				"the button takes you to the ROVL tab where more infomation\n" +
				"is available.");

			MainWinToolTips.SetToolTip(DVLStatusButton, "This button shows quick status for the DVL.\n" +
				"When green, the DVL is connected and nominal.\n" +
				"When yellow, there is an error and the DVL may require\n" +
				"attention. When red, the DVL is not functioning. When gray,\n" +
				"the DVL is turned off on the DVL tab. Clicking\n" +
				"the button takes you to the DVL tab where more infomation\n" +
				"is available.");

			// One string is shared by the caption and the value label so both show identical text;
			// the same pattern repeats for the blocks below.
			string text = "This shows the elapsed time in minutes:seconds since a\n" +
						"distance sync was done. The longer this time, the more\n" +
						"error in estimated slant range.\n\n" +
						"Distance syncs are done when Mk II units are surfaced and\n"+
						"allowed to acquire the GPS satellites, OR when a Mk III poll/\n"+
						"response cycle completes.\n\n" +
						"(Deprecated) For Mk I and non-autosync Mk II units, you need\n" +
						"to use the 'D' command to periodically sync. See the manual.";
			MainWinToolTips.SetToolTip(LastSyncLabelCaption, text);
			MainWinToolTips.SetToolTip(LastSyncLabel, text);	

			MainWinToolTips.SetToolTip(ROVSlantRangeLabel, "This shows the current estimated slant range between the\n" +
				"transmitter and receiver. It is blank if there is no range\n" +
				"estimated, such as when the tranmitter and receiver are not\n"+
				"communicating.");

			MainWinToolTips.SetToolTip(DVLIMUStatusLabelCaption, "This shows the current reported status of the DVL IMU. If a baseline\n" +
				"IMU, this will be four digits of 0..3. The meaning of the digits \n" +
				"from left to right:\n" +
				"   System overall calibration\n" +
				"   Gyro calibration\n" +
				"   Accelerometer calibration\n" +
				"   Magentometer calibration\n" +
				"Once 3333 is established, the calibration is usable even if the\n" +
				"number briefly drops below 3333.\n\n" +
				"The enhanced IMU will show either OK or WAIT.");

			MainWinToolTips.SetToolTip(DVLIMUStatusLabel, "This shows the current reported status of the DVL IMU. If a baseline\n" +
				"IMU, this will be four digits of 0..3. The meaning of the digits \n" +
				"from left to right:\n" +
				"   System overall calibration\n" +
				"   Gyro calibration\n" +
				"   Accelerometer calibration\n" +
				"   Magentometer calibration\n" +
				"Once 3333 is established, the calibration is usable even if the\n" +
				"number briefly drops below 3333.\n\n" +
				"The enhanced IMU will show either OK or WAIT.");

			MainWinToolTips.SetToolTip(ROVIMUStatusLabelCaption, ROVLIMUStatusTooltipText);
			MainWinToolTips.SetToolTip(ROVIMUStatusLabel, ROVLIMUStatusTooltipText);

			MainWinToolTips.SetToolTip(DVLBottomLockQuickLookTextbox, "This shows the status of the DVL bottom lock. The DVL\n" +
				"can only achieve bottom lock if it is within range of\n"+
				"the seafloor.");

			MainWinToolTips.SetToolTip(DVLGPSStatusQuicklookLabel, "This provides a quick look at the status of a GPS connected\n" +
				"to the DVL and mounted on the ROV.");

			MainWinToolTips.SetToolTip(DVLAltitudeQuicklookTextbox, "This shows the estimated altitude of the ROV based on the\n" +
				"DVL sensor. It is only valid if the DVL has bottom lock.\n" +
				"This is not a sounding and may not reflect the actual\n" +
				"altitude due to how it is measured.");

			MainWinToolTips.SetToolTip(DVLDiveButton, "This is used with the DVL-75 if it has an associated ROV-mounted GPS\n" +
				"connected to it. This suppresses the GPS output briefly during the \n" +
				"transition from surfaced to submerged. The GPS may output erroneous\n" +
				"fixes during this transition. Click this button just befire submerging.");

			MainWinToolTips.SetToolTip(OutputOutcomeTextbox, "This shows the current output, if any, being sent out as ROV position.");

			MainWinToolTips.SetToolTip(GPSGPRMCWindowCheckbox, "This shows/hides a window that decodes and displays the most recent\n" +
				"GPRMC position sentence from the topside GPS.");

			text = "This area shows all the COM ports attached to this PC that are active,\n"+
				"whether or not they are connected to Harborline devices. These are all the\n" +
				"candidates for serially-connected devices.";
			MainWinToolTips.SetToolTip(ComPortsLabel1, text);
			MainWinToolTips.SetToolTip(ComPortsLabel2, text);
			MainWinToolTips.SetToolTip(ComPortsLabel3, text);

			text = "This panel configures rebroadcast of the topside GPS. Any sentence coming\n" +
				"from the topside GPS can be sent back out as a UDP message to the IP port\n" +
				"and address specified in this panel. You would do this if you have other\n" +
				"software and/or devices that are enabled to receive this kind of message\n";
			MainWinToolTips.SetToolTip(GPSRebroadcastGroupBox6, text);
			MainWinToolTips.SetToolTip(GPSEthernetOutNoneRadio, text);
			MainWinToolTips.SetToolTip(GPSEthernetOutSpecificRadio, text);
			MainWinToolTips.SetToolTip(GPSEtherOutTextbox1, text);
			MainWinToolTips.SetToolTip(GPSEtherOutTextbox2, text);
			MainWinToolTips.SetToolTip(GPSEtherOutTextbox3, text);
			MainWinToolTips.SetToolTip(GPSEtherOutTextbox4, text);
			MainWinToolTips.SetToolTip(GPSEtherPortTextbox, text);

			text = "This panel is used to configure a serial connection to a topside GPS attached\n"+
				"to this computer via serial port. If you do not have a topside GPS device, select the\n"+
				"'not attached' radio button. If you select the 'search' radio button, IxvoLin\n" +
				"will do its best to find the device among all the active but unclaimed serial ports.\n" +
				"If you know the serial port and baud rate assigned to the device, it is better to select\n" +
				"the port and baudrate.\n\n"+
				"In any case, if some other app is already using the device, IxvoLin\n" +
				"will not be able to find or connect to the device.";
			MainWinToolTips.SetToolTip(GPSSerialConfigGroupBox10, text);
			MainWinToolTips.SetToolTip(GPSNoneRadio, text);
			MainWinToolTips.SetToolTip(GPSSearchSerialRadio, text);
			MainWinToolTips.SetToolTip(GPSUseSpecificRadio, text);
			MainWinToolTips.SetToolTip(GPSPortCombo, text);
			MainWinToolTips.SetToolTip(GPSBaudCombo, text);

			// Defined once and reused for the GPS, DVL and ROV connection labels and captions, so
			// all three tabs show the same wording.
			string connectionText = "This shows the status of the physical connection to the\n" +
				"selected COM port. This does not imply a connection to\n" +
				"the GPS.";
			MainWinToolTips.SetToolTip(GPSConnectionLabel, connectionText);
			MainWinToolTips.SetToolTip(GPSConnectionLabelCaption, connectionText);

			// Shared in the same way by the communication labels of all three devices.
			string communicationText = "This shows the status of the connection to the device. If it says 'receiving\n" +
				"on serial' it means some traffic is coming in the selected port. If it\n"+
				"says 'timed out' it means no message has been received from the device for \n"+
				"over 1 second. Other status messages are also possible.";
			MainWinToolTips.SetToolTip(GPSCommunicationLabel, communicationText);
			MainWinToolTips.SetToolTip(GPSCommunicationLabelCaption, communicationText);

			MainWinToolTips.SetToolTip(ROVCommandWindowCheckBox, "This shows/hides a window that displays the most recent ROVL system configuration\n" +
				"and information. It also contains configuration and firmware-loading aids.");

			MainWinToolTips.SetToolTip(ROVUSRTHWindowCheckbox, "This shows/hides a window that decodes and displays the most recent\n" +
				"USRTH message from the ROVL.\n\n" +
				"This window is primarily of interest to technical users and/or developers\n" +
				"who are integrating the ROVL with other software.");

			text = "This panel is used to configure a serial connection to a DVL attached\n" +
				"to this computer via serial port or Ethernet. If you do not have a DVL,\n" +
				"select the 'not attached' radio button. If you select the 'search serial'\n" +
				"radio button, IxvoLin will do its best to find the device among \n" +
				"all the active but unclaimed serial ports. If you know the serial port \n" +
				"and baud rate assigned to the device, it is better to select\n" +
				"the port and baudrate.\n\n" +
				"In any case, if some other app is already using the device, IxvoLin\n" +
				"will not be able to find or connect to the device.";
			MainWinToolTips.SetToolTip(DVLConnectionConfigGroupBox12, text);
			MainWinToolTips.SetToolTip(DVLNoneRadio, text);
			MainWinToolTips.SetToolTip(DVLSearchSerialRadio, text);
			MainWinToolTips.SetToolTip(DVLUseSpecificRadio, text);
			MainWinToolTips.SetToolTip(DVLPortCombo, text);
			MainWinToolTips.SetToolTip(DVLBaudCombo, text);

			MainWinToolTips.SetToolTip(DVLConnectionLabel, connectionText);
			MainWinToolTips.SetToolTip(DVLConnectionLabelCaption, connectionText);

			MainWinToolTips.SetToolTip(DVLCommunicationLabel, communicationText);
			MainWinToolTips.SetToolTip(DVLCommunicationLabelCaption, communicationText);

			text = "This panel is used to configure a serial connection to an ROVL Rx attached\n" +
				"to this computer via serial port or Ethernet. If you do not have an ROVL,\n" +
				"select the 'not attached' radio button. If you select the 'search serial'\n" +
				"radio button, IxvoLin will do its best to find the device among \n" +
				"all the active but unclaimed serial ports. If you know the serial port \n" +
				"and baud rate assigned to the device, it is better to select\n" +
				"the port and baudrate.\n\n" +
				"In any case, if some other app is already using the device, IxvoLin\n" +
				"will not be able to find or connect to the device.";
			MainWinToolTips.SetToolTip(ROVSerialConfigGroupBox11, text);
			MainWinToolTips.SetToolTip(ROVNoneRadio, text);
			MainWinToolTips.SetToolTip(ROVSearchSerialRadio, text);
			MainWinToolTips.SetToolTip(ROVUseSpecificRadio, text);
			MainWinToolTips.SetToolTip(ROVPortCombo, text);
			MainWinToolTips.SetToolTip(ROVBaudCombo, text);

			MainWinToolTips.SetToolTip(ROVConnectionLabel, connectionText);
			MainWinToolTips.SetToolTip(ROVConnectionLabelCaption, connectionText);

			MainWinToolTips.SetToolTip(ROVCommunicationLabel, communicationText);
			MainWinToolTips.SetToolTip(ROVCommunicationLabelCaption, communicationText);

			MainWinToolTips.SetToolTip(DVLDVEXTWindowCheckbox,"This shows/hides a window that decodes and displays the most recent\n" +
				"DVEXT message from the DVL. The DVL will send this message only if the\n" +
				"message is enabled in the DVL (see the DVL command window for a simple\n" +
				"way to turn this message on and off). The DVEXT message contains nearly\n" +
				"all of the DVL measured and computed values.\n\n" +
				"This window is primarily of interest to technical users and/or developers\n" +
				"who are integrating the DVL with other software.");

			MainWinToolTips.SetToolTip(DVLCommandWindowCheckbox, "This shows/hides a window that displays the most recent DVL system configuration\n" +
				"and information. It also contains configuration and firmware-loading aids.");
			
			MainWinToolTips.SetToolTip(DVLDVPDLWindowCheckbox, "This shows/hides a window that decodes and displays the most recent\n" +
				"DVPDL or DVPDX message from the DVL. The DVL will send this message only if the\n" +
				"message is enabled in the DVL (see the DVL command window for a simple\n" +
				"way to turn this message on and off). The DVPDL message contains information\n" +
				"primarily used to implement ROV position hold functionality.\n\n" +
				"This window is primarily of interest to technical users and/or developers\n" +
				"who are integrating the DVL with other software.");

			MainWinToolTips.SetToolTip(ForceDVEXTButton, "This button causes IxvoLin to send a message to every active COM port\n" +
				"to cause all DVL-75s, if connected to that port, to enable the DVEXT message.\n" +
				"This is a last-resort action to get the DVL-75 working when you are setting\n" +
				"it up for the (likely) first time. Clicking this can confuse other devices\n" +
				"attached to this PC's serial ports as they will not know what to do with this\n" +
				"command.\n\n" +
				"Note that DVL-75 is shipped with the DVEXT message disabled as it simplifies\n" +
				"connection by non-technical users to QGroundControl and other software not aware\n" +
				"of Harborline Instruments' devices. The DVEXT message drives most of IxvoLin's\n" +
				"DVL functionality so it needs to be turned on if using IxvoLin.");

			MainWinToolTips.SetToolTip(ShowOutputWindowCheckbox, "This shows/hides a window that decodes and displays the most recent\n" +
				"position GPRMC output message telling where the ROV is estimated to be.\n\n" +
				"This window is primarily of interest to technical users and/or developers\n" +
				"who are integrating the DVL with other software.");

			text = "This panel selects the source of the ROV estimated position used for\n" +
				"the IxvoLin position output message. Only one can be selected.\n" +
				"If both an ROVL and DVL are availble, the combined format is best.\n" +
				"ROVL output can be used as-is or filtered for less jitter.";
			MainWinToolTips.SetToolTip(SelectPositionGroupBox7, text);

			MainWinToolTips.SetToolTip(SelectPositionGroupBox4, "This panel selects the types of messages you want to send out as estimated\n" +
				"position of the ROV. Any or all can be selected.");

			MainWinToolTips.SetToolTip(OutputGPRMCCheckbox, "GPRMC is a standard GPS message giving the ROV position. Most other software\n" +
				"can process this message for the ROV position.");
			
			MainWinToolTips.SetToolTip(OutputGPDBTCheckbox, "GPDBT is a non-standard GPS message recognized by a few other softwares.");

			MainWinToolTips.SetToolTip(OutputGPHDTCheckbox, "GPHDT is a non-standard GPS message recognized by a few other softwares.");

			MainWinToolTips.SetToolTip(OutputGPGGACheckbox, "GPGGA is a standard GPS message giving the ROV position. Some softwares\n" +
				"want this message rather than GPRMC for the ROV position.");

			MainWinToolTips.SetToolTip(OutputAddressGroupBox5, "This panel configures broadcast of the ROV position. The messages selected\n"+
				"above are all sent as UDP messages to the given IP address and port\n"+
				"specified in this panel. Any valid IP address including broadcast/multicast\n"+
				"addresses are allowed.");

			text = "If a newer version of IxvoLin is detected\n" +
				"on the web, this panel will be visible. Clicking the button will\n" +
				"facilitate a download of the file to the location of your choice.\n"+
				"Remember you need to run IxvoLin from the directory where\n"+
				"its MathNet.Numerics.dll file(s) are stored.";
			MainWinToolTips.SetToolTip(DownloadTrackerButton, text);
			MainWinToolTips.SetToolTip(DownloadTrackerLabel, text);

			MainWinToolTips.SetToolTip(ShowReadmeButton, "Shows the readme file associated with the newest firmware\n"+
				"file for this device, if it can be found. A web connection\n"+
				"is required for this to work properly.");

			MainWinToolTips.SetToolTip(UtilityTerminalButton, "This opens one or more very simple serial terminals that\n"+
				"can be used, for example, to talk to an ROVL transmitter or\n"+
				"transceiver.");

			// Applied to both the checkbox and its textbox, since the checkbox setting works on
			// the textbox contents.
			text = "When checked this forces IxvoLin to look for a\n" +
				"DVL only on Ethernet adapters whose IP address contains\n" +
				"the text in the textbox.\n\n" +
				"No discovery messages will be sent to other subnets, and\n"+
				"no UDP messages from other subnets will be accepted as\n" +
				"having come from a DVL.";
			MainWinToolTips.SetToolTip(DVLSubnetCheckbox, text);
			MainWinToolTips.SetToolTip(DVLSubnetTextbox, text);

			// Now check for firmware updates
			autoFirmwareWindow = new AutoFirmwareWindow(this);
			// The firmware check runs synchronously inside the constructor, so the form is not
			// shown until it returns.
			autoFirmwareWindow.CheckForFirmwareUpdates();
			// The window is closed and the field cleared right away, so autoFirmwareWindow is null
			// once construction finishes.
			autoFirmwareWindow.Close();
			autoFirmwareWindow = null;

			// The helper windows exist now, so the saved settings can be applied; saving starts here.
			LoadPersistence();
			settingsloaded = true;
		}

		private void TrackerWindow_FormClosing(object sender, FormClosingEventArgs e)
		{
		    // Hiding first removes the window from the screen during the one-second wait below.
		    Hide();
		    // Set before the pause and before any port is closed, so a thread that checks the flag
		    // has that second to stop before its port goes away.
		    kill_threads = true;
			// Blocks the UI thread for the whole second; closing continues only afterwards.
			Thread.Sleep(1000);
			// Each close has its own try block, so a null field or a failing port does not stop
			// the remaining ports from being closed.
			try
			{
				ROVSerialPort.Close();
			}
			catch { }
			try
			{
				DVLSerialPort.Close();
			}
			catch { }
			try
			{
				GPSSerialPort.Close();
			}
			catch { }
			try
			{
				ScanPortsSerialPort.Close();
			}
			catch { }
			try
			{
				ForceDVEXTSerialPort.Close();
			}
			catch { }
			try
			{
				// The calibrator window is created only on demand, so it is closed only when the
				// field is non-null.
				if (CIMUCalibratorWindow != null)
					CIMUCalibratorWindow.Close();
			}
			catch { }
		}
	}
}
