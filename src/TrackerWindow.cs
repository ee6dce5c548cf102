/*
 * Turns messages from the DVL into shared state, screen updates, map points and Kalman filter
 * steps for the tracker window, and builds the DVL status panel from that state. ProcessDVLMessage
 * sorts each incoming string by its prefix. $DVEXT sentences go to UnpackDVEXT, which fills the
 * DVL fields (locks, heading, velocities, position, altitude) and then calls StepKalman("dvl").
 * ProcessDVLMessage then derives connection, position validity and speed from those same fields.
 * DoDVLStatusButton reads the same fields to explain the DVL state in eleven status lines, and
 * InvokeDVLStatusButton lets worker threads queue that refresh onto the UI thread.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;

namespace IxvoLin
{
    public partial class TrackerWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Measurement noise variances for the filter, each in the squared units of its
		/// measurement. A smaller value makes an update follow that measurement more closely. The
		/// untrusted value, 1e10, is large enough that a Kalman gain gives such a measurement
		/// almost no weight.
		/// </summary>
		public const double MeasurementVarianceTrusted = 0.0;
		public const double MeasurementVarianceUntrusted = 10000000000.0;
		public const double MeasurementVarianceDeltaTime = 0.0;
		public const double MeasurementVarianceGPSMeters = 0.02;
		public const double MeasurementVarianceDVLGPSMeters = 0.2;
		public const double MeasurementVarianceDVLHorizontalVelocity = 0.01;
		public const double MeasurementVarianceROVLHorizontal = 0.0001;
		public const double MeasurementVarianceROVLElevation = 0.0001;
		public const double MeasurementVarianceROVLSlantRange = 1;
		public const double RangeToRangeMaxDelta = 2.0; // max delta between ROV slant range measurements

		/// <summary>
		/// Both names begin with a backslash, so they can be appended directly to a base folder
		/// path to form the settings location.
		/// </summary>
		private const string settingsdir = "\\SymeMex";
		private const string settingsfile = "\\IxvoLinSettings";

        private TextReader readme;

		/// <summary>
		/// Thread to scan for COM port changes
		/// </summary>
		System.Threading.Thread ScanComPortsThread;

		/// <summary>
		/// Thread that receives data from the ROV
		/// </summary>
		System.Threading.Thread ROVSerialWatcherThread;

		/// <summary>
		/// Thread that receives data from the GPS
		/// </summary>
		System.Threading.Thread GPSSerialWatcherThread;


		/// <summary>
		/// Thread that receives data from the DVL
		/// </summary>
		System.Threading.Thread DVLSerialWatcherThread;

		public Color LabelDefaultBackground;		// default background color for controls, used for resetting



		EKF ekf;		// main extended Kalman Filter object
		Variance Vn;	// variance of North position of ROV - used to tune filter
		Variance Ve;	// variance of East position of ROV - used to tune filter
		Variance ROVvarNGPS;	// variance of North position of ROV GPS - used to tune filter
		Variance ROVvarEGPS;	// variance of East position of ROV GPS - used to tune filter
		Variance ROVvarNROVL;	// variance of North position of ROV ROVL - used to tune filter
		Variance ROVvarEROVL;	// variance of East position of ROV ROVL - used to tune filter
		Variance UVn;	// variance of North velocity of ROV - used to tune filter
		Variance UVe;	// variance of East velocity of ROV - used to tune filter
		Variance UVu;	// variance of Up velocity of ROV - used to tune filter
		Variance SL;	// variance of slant range - used to tune filter


		/// <summary>
		/// Use this to step into the UI thread from a worker thread.
		/// </summary>
		private readonly SynchronizationContext UIThreadSynchronizationContext;


		IPEndPoint myDataEndpoint;
		Socket DataSocket;
		EndPoint dataRemoteTXEndpoint;


		IPAddress DVLIPAddress;

		private const double mps_per_knot = 0.514444;											// conversion constant
		/// <summary>
		/// These are static, so the offset state is shared by every TrackerWindow instance rather
		/// than held per window.
		/// </summary>
		static bool LLOffsetFound = false;		// set to true once we have an offset going
		static double LLOffsetLon = 0;			// in case we need to use a modified position on the surface
		static double LLOffsetLat = 0;

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton DVLUseSpecificRadio;
		private System.Windows.Forms.RadioButton DVLSearchSerialRadio;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton ROVNoneRadio;
		private System.Windows.Forms.RadioButton ROVUseSpecificRadio;
		private System.Windows.Forms.RadioButton ROVSearchSerialRadio;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton GPSNoneRadio;
		private System.Windows.Forms.RadioButton GPSUseSpecificRadio;
		private System.Windows.Forms.RadioButton GPSSearchSerialRadio;
		private System.Windows.Forms.RadioButton DVLNoneRadio;
		private System.Windows.Forms.ComboBox GPSBaudCombo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox GPSPortCombo;
		private System.Windows.Forms.Label DVLCommunicationLabelCaption;
		private System.Windows.Forms.Label GPSConnectionLabelCaption;
		private System.Windows.Forms.Label ROVCommunicationLabelCaption;
		private System.Windows.Forms.Label ROVConnectionLabelCaption;
		private System.Windows.Forms.Label GPSCommunicationLabelCaption;
		private System.Windows.Forms.Label DVLConnectionLabelCaption;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox ROVBaudCombo;
		private System.Windows.Forms.Label label8;
		public System.Windows.Forms.ComboBox ROVPortCombo;
		private System.Windows.Forms.Label DVLCommunicationLabel;
		private System.Windows.Forms.Label DVLConnectionLabel;
		private System.Windows.Forms.Label ROVCommunicationLabel;
		private System.Windows.Forms.Label ROVConnectionLabel;
		private System.Windows.Forms.Label GPSCommunicationLabel;
		private System.Windows.Forms.Label GPSConnectionLabel;
		private System.IO.Ports.SerialPort ForceDVEXTSerialPort;
		private System.IO.Ports.SerialPort GPSSerialPort;
		private System.Windows.Forms.Label ROVLastDataLabel;
		private System.Windows.Forms.Label DVLLastDataLabel;
		private System.Windows.Forms.Label GPSLastDataLabel;
		private System.Windows.Forms.Button ForceDVEXTButton;
		private System.Windows.Forms.CheckBox DVLCommandWindowCheckbox;
		private System.Windows.Forms.CheckBox DVLDVEXTWindowCheckbox;
		private System.Windows.Forms.CheckBox ROVCommandWindowCheckBox;
		private System.Windows.Forms.CheckBox ROVUSRTHWindowCheckbox;
		private System.Windows.Forms.CheckBox GPSGPRMCWindowCheckbox;

		private System.Windows.Forms.GroupBox OutputAddressGroupBox5;
		private System.Windows.Forms.RadioButton EthernetOutSpecificRadioButton;
		private System.Windows.Forms.RadioButton EthernetOutNoneRadioButton;

		private System.Windows.Forms.Label EtherOutStatusLabel;
		private System.Windows.Forms.TextBox OutPortTextbox;
		private System.Windows.Forms.TextBox OutOctet4Textbox;
		private System.Windows.Forms.TextBox OutOctet3Textbox;
		private System.Windows.Forms.TextBox OutOctet2Textbox;
		private System.Windows.Forms.TextBox OutOctet1Textbox;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label11;

		private System.Windows.Forms.GroupBox SelectPositionGroupBox7;
		private System.Windows.Forms.RadioButton OutputSourceROVLCheckbox;
		private System.Windows.Forms.RadioButton OutputSourceDVLCheckbox;
		private System.Windows.Forms.RadioButton OutputSourceCombinedCheckbox;
		private System.Windows.Forms.TextBox OutputOutcomeTextbox;
		private System.Windows.Forms.CheckBox ShowOutputWindowCheckbox;
		private System.Windows.Forms.Label ROVIMUStatusLabelCaption;
		private System.Windows.Forms.Label DVLIMUStatusLabelCaption;
		private System.Windows.Forms.Label DVLIMUStatusLabel;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.TextBox SimFilePathTextbox;
		private System.Windows.Forms.CheckBox MapDVLGPSCheckbox;
		private System.Windows.Forms.CheckBox MapDVLDRCheckbox;
		private System.Windows.Forms.CheckBox MapROVLFltCheckbox;
		private System.Windows.Forms.CheckBox MapROVLRawCheckbox;
		private System.Windows.Forms.CheckBox MapTopsideCheckbox;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Button SimStepButton;
		private System.Windows.Forms.Label SimLinePrevLabel;
		private System.Windows.Forms.Label SimLineNextLabel;
		private System.Windows.Forms.Label SimCountLabel;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Button SimRunFastButton;
		private System.Windows.Forms.Button SimRewindButton;
		private System.Windows.Forms.Button SimEndButton;
		private System.Windows.Forms.Label SimStepNumberLabel;
		private System.Windows.Forms.Timer SimulationTick;
		private System.Windows.Forms.NumericUpDown BreakpointNumericUpDown;
		private System.Windows.Forms.TextBox BreakpointTextbox;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Button DVLStatusButton;
		private System.Windows.Forms.Button ROVLStatusButton;
		private System.Windows.Forms.Button GPSStatusButton;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Button GetVarianceButton;
		private System.Windows.Forms.Button ResetEKFButton;
		private System.Windows.Forms.Label DVLBottomLockQuickLookTextbox;
		private System.Windows.Forms.Label DVLAltitudeQuicklookTextbox;
		private System.Windows.Forms.GroupBox GPSSerialConfigGroupBox10;
		private System.Windows.Forms.GroupBox ROVSerialConfigGroupBox11;
		private System.Windows.Forms.GroupBox DVLConnectionConfigGroupBox12;
		private System.Windows.Forms.Label DVLGPSStatusQuicklookLabel;
		private System.Windows.Forms.Label ROVSlantRangeLabel;
		private System.Windows.Forms.CheckBox SimDVLCheckbox;
		private System.Windows.Forms.CheckBox SimROVLCheckbox;
		private System.Windows.Forms.CheckBox SimTopsideGPSCheckbox;
		private System.Windows.Forms.Label label24;
		private System.IO.Ports.SerialPort ScanPortsSerialPort;
		private System.Windows.Forms.GroupBox groupBox14;
		private System.Windows.Forms.RadioButton SimFastRadioButton;
		private System.Windows.Forms.RadioButton SimMedRadioButton;
		private System.Windows.Forms.RadioButton SimRealtimeRadioButton;
		public System.IO.Ports.SerialPort ROVSerialPort;
		public System.IO.Ports.SerialPort DVLSerialPort;
		private System.Windows.Forms.Button DVLDiveButton;
		private System.Windows.Forms.GroupBox GPSRebroadcastGroupBox6;
		private System.Windows.Forms.Label GPSOutTextBox;
		private System.Windows.Forms.TextBox GPSEtherPortTextbox;
		private System.Windows.Forms.TextBox GPSEtherOutTextbox4;
		private System.Windows.Forms.TextBox GPSEtherOutTextbox3;
		private System.Windows.Forms.TextBox GPSEtherOutTextbox2;
		private System.Windows.Forms.TextBox GPSEtherOutTextbox1;
		private System.Windows.Forms.RadioButton GPSEthernetOutSpecificRadio;
		private System.Windows.Forms.RadioButton GPSEthernetOutNoneRadio;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.CheckBox OutputGPGGACheckbox;
		private System.Windows.Forms.CheckBox OutputGPHDTCheckbox;
		private System.Windows.Forms.CheckBox OutputGPDBTCheckbox;
		private System.Windows.Forms.TabControl TabControl;
		private System.Windows.Forms.TabPage Dashboard;
		private System.Windows.Forms.CheckBox LoggingCheckbox;
		private System.Windows.Forms.Label LoggingPath;
		private System.Windows.Forms.TabPage TopsideGPS;
		private System.Windows.Forms.TabPage ROVLRx;
		private System.Windows.Forms.TabPage DVL;
		private System.Windows.Forms.TabPage Output;
		private System.Windows.Forms.TabPage Simulation;
		private System.Windows.Forms.PictureBox SimCover;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label DVLTabMainLabel;
		private System.Windows.Forms.Label label31;

		/// <summary>
		/// Parses a comma-separated $DVEXT sentence by fixed field position. Items 1 and 2 hold the
		/// bottom-lock and GPS status flags, 6 holds heading, 9 altitude, 10 and 11 north and east
		/// velocity, 12 longitude, 13 latitude and 14 elapsed time. A missing field or a
		/// non-numeric value throws, and the catch only logs it. In that case the remaining steps,
		/// including the filter step, are skipped, but any fields assigned before the failure keep
		/// their new values.
		/// </summary>
		private void UnpackDVEXT(string s)
		{
			try
			{
				// Splitting on '*' as well as ',' puts the trailing checksum in its own item, so
				// the last data field parses as a plain number. Item 0 is the "$DVEXT" tag itself.
				String[] items = s.Split(new char[] { ',', '*' });
				DVLDVLLocked = items[1] == "T";
				// "A" means a GPS is present with a fix and "V" means present without one. Any
				// other value counts as absent, so DVLGPSLocked can only be true when
				// DVLGPSPresent is also true.
				DVLGPSPresent = items[2] == "A" || items[2] == "V";
				DVLGPSLocked = items[2] == "A";
				DVLHeading = double.Parse(items[6], CultureInfo.InvariantCulture);
				DVLVelocityNorth = double.Parse(items[10], CultureInfo.InvariantCulture);
				DVLVelocityEast = double.Parse(items[11], CultureInfo.InvariantCulture);
				// Longitude comes before latitude in the sentence, but PointLL takes latitude
				// first, so the two are parsed into named locals before being swapped into place.
				double lon = double.Parse(items[12], CultureInfo.InvariantCulture);
				double lat = double.Parse(items[13], CultureInfo.InvariantCulture);
				DVLGPSpos = new PointNE(new PointLL(lat, lon));
				DVLElapsedTime = double.Parse(items[14], CultureInfo.InvariantCulture);
				DVLAltitude = double.Parse(items[9], CultureInfo.InvariantCulture);
				// This is built from the same lat/lon as DVLGPSpos, so after every sentence the
				// two positions are equal. The lock flags decide which meaning a consumer should
				// give that position.
				DVLDeadReckoningPosition = new PointNE(new PointLL(lat, lon));
				// A dead-reckoning point is plotted only while the DVL has bottom lock and no GPS
				// fix. A GPS point is plotted only while the GPS has a fix, so a single sentence
				// never produces both.
				if (MapDVLDRCheckbox.Checked)
					if (DVLDVLLocked && !DVLGPSLocked)
						SendDatumToMap("DVL-DR", lat, lon, DVLHeading, MapColorDVLLock);
				if (MapDVLGPSCheckbox.Checked)
					if (DVLGPSLocked)
						SendDatumToMap("DVL-GPS", lat, lon, DVLHeading, MapColorDVLNoLock);

				// The quick-look label distinguishes three states: fix, present without fix, and
				// not present.
				if (DVLGPSPresent)
				{
					if (DVLGPSLocked)
					{
						DVLGPSStatusQuicklookLabel.Text = "DVL GPS has fix";
						DVLGPSStatusQuicklookLabel.BackColor = ColorOK;
					}
					else
					{
						DVLGPSStatusQuicklookLabel.Text = "DVL GPS no fix or fix suppressed";
						DVLGPSStatusQuicklookLabel.BackColor = ColorWarning;
					}
					// The dive button appears only while the DVL's GPS has a fix, and it is hidden
					// whenever no GPS is reported.
					DVLDiveButton.Visible = DVLGPSLocked;
				}
				else
				{
					DVLGPSStatusQuicklookLabel.Text = "DVL GPS not present";
					DVLGPSStatusQuicklookLabel.BackColor = DefaultBackColor;
					DVLDiveButton.Visible = false;
				}
				if (DVLDVLLocked)
				{

					DVLAltitudeQuicklookTextbox.Text = "Altitude: " + items[9] + "m";
					DVLBottomLockQuickLookTextbox.Text = "Bottom Locked";
					// This parses the same field as DVLAltitude. The thresholds are strict, so 2.5
					// m shows OK, 1.5 m and exactly 2.0 m show a warning, and 1.0 m or less shows
					// an error.
					double dvlaltitude = double.Parse(items[9], CultureInfo.InvariantCulture);
					if (dvlaltitude > 2.0)
						DVLBottomLockQuickLookTextbox.BackColor = ColorOK;
					else if (dvlaltitude > 1.0)
						DVLBottomLockQuickLookTextbox.BackColor = ColorWarning;
					else
						DVLBottomLockQuickLookTextbox.BackColor = ColorError;
				}
				else
				{
					// Without bottom lock the altitude text is cleared, so a stale reading is not
					// left on screen.
					DVLAltitudeQuicklookTextbox.Text = "";
					DVLBottomLockQuickLookTextbox.Text = "No Bottom Lock";
					DVLBottomLockQuickLookTextbox.BackColor = ColorWarning;
				}
				// The filter step runs last so that it sees every field set above. It is reached
				// only when nothing earlier in the method threw.
				StepKalman("dvl");
			}
			catch
			{
				// The exception is swallowed here, so a malformed sentence never reaches the
				// caller. ProcessDVLMessage therefore carries on to its own steps.
				WriteLog("(DVL)Exception processing $DVEXT");
			}
		}

		/// <summary>
		/// Dispatches one DVL message by its leading text. The raw datagram is used only when the
		/// message is unrecognised and is passed on to the command window. Because the method
		/// writes to WinForms controls directly, it must run on the UI thread. Any exception in the
		/// dispatch or the derived values below is logged with the message text.
		/// </summary>
		private void ProcessDVLMessage(string s, byte[] datagram)
		{
			try
			{
				// These are the discovery-reply prefixes, with both '-' and '_' spellings accepted
				// for some identities. Matching any of them hands the reply to the discovery
				// handler instead of the command window.
				if ((s.StartsWith("SONAR DVL")) || (s.StartsWith("SONAR DPH")) ||
					(s.StartsWith("DVL-75")) || (s.StartsWith("DVL_50")) || (s.StartsWith("DVL-50")) ||
					(s.StartsWith("DPH_75")) || (s.StartsWith("DPH-75")))
				{
					DVLProcessDiscoveryReply(s);
				}
				else if (s.StartsWith("Mivevik Sounder S-500"))
				{ }
				else if (s.StartsWith("$DVEXT"))
				{
					// After UnpackDVEXT returns, the sentence is split a second time to read item
					// 3 for the IMU status label. On a sentence too short to have item 3, that
					// index throws and the outer catch logs it.
					DVLLastDataLabel.Text = s;
					dvextWindow.Update(s);
					UnpackDVEXT(s);
					String[] items = s.Split(new char[] { ',', '*' });
					DVLIMUStatusLabel.Text = items[3];
				}
				else if (s.StartsWith("$DVPD"))
				{
					DVLLastDataLabel.Text = s;
					dvpdlWindow.Update(s);
				}
				else if (s.StartsWith("$DVKF"))
				{
					DVLLastDataLabel.Text = s;
					dvkfabWindow.UpdateASCII(s);
				}
				else if(s.StartsWith("$GPRMC"))
				{ }
				else if(s.StartsWith("$DVUPD"))
				{ }
				else if(s.StartsWith("$KFSTT"))
				{ }
				else
					dvlcmdWindow.Update(s, datagram);

				// check for disconnected
				if (s.StartsWith("~disconnected~"))
				{
					DVLConnected = false;
					DVLIMUStatusLabel.Text = "";
					DVLGPSStatusQuicklookLabel.Text = "";
					DVLAltitudeQuicklookTextbox.Text = "";
					DVLBottomLockQuickLookTextbox.Text = "";
				}
				else
					DVLConnected = true;

				// This uses the lock flags from the most recent $DVEXT sentence, even when the
				// current message is of another type. A connected DVL with neither bottom lock nor
				// a GPS fix has no valid position.
				DVLPositionValid = DVLConnected && (DVLDVLLocked || DVLGPSLocked);
				// The factor 1.94384 converts metres per second to knots. For example, velocities
				// of 3 m/s north and 4 m/s east give 5 m/s, which is 9.7192 knots. Speed is
				// recomputed on every message from the last parsed velocities.
				DVLSpeed = Math.Sqrt((DVLVelocityNorth * DVLVelocityNorth) + (DVLVelocityEast * DVLVelocityEast)) * 1.94384;
			}
			catch
			{
				// The exception is logged with the full message text and otherwise ignored, so one
				// bad message does not stop the processing of later ones.
				WriteLog("(EXC)" + s);
			}
		}

		private System.Windows.Forms.GroupBox SelectPositionGroupBox4;
		private System.Windows.Forms.CheckBox OutputGPRMCCheckbox;
		private System.Windows.Forms.Label ComPortsLabel1;
		private System.Windows.Forms.Label GPSActiveComPortsLabel;
		private System.Windows.Forms.Label ComPortsLabel2;
		private System.Windows.Forms.Label ROVActiveComPortsLabel;
		private System.Windows.Forms.Label ComPortsLabel3;
		private System.Windows.Forms.Label DVLActiveComPortsLabel;
		private System.Windows.Forms.Label GPSStat7Label;
		private System.Windows.Forms.Label GPSStat6Label;
		private System.Windows.Forms.Label GPSStat5Label;
		private System.Windows.Forms.Label GPSStat4Label;
		private System.Windows.Forms.Label GPSStat3Label;
		private System.Windows.Forms.Label GPSStat2Label;
		private System.Windows.Forms.Label GPSStat1Label;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label GPSStat8Label;
		private System.Windows.Forms.Label ROVStat11Label;
		private System.Windows.Forms.Label ROVStat10Label;
		private System.Windows.Forms.Label ROVStat9Label;
		private System.Windows.Forms.Label ROVStat8Label;
		private System.Windows.Forms.Label ROVStat7Label;
		private System.Windows.Forms.Label ROVStat6Label;
		private System.Windows.Forms.Label ROVStat5Label;
		private System.Windows.Forms.Label ROVStat4Label;
		private System.Windows.Forms.Label ROVStat3Label;
		private System.Windows.Forms.Label ROVStat2Label;
		private System.Windows.Forms.Label ROVStat1Label;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label DVLStat11Label;
		private System.Windows.Forms.Label DVLStat10Label;
		private System.Windows.Forms.Label DVLStat9Label;
		private System.Windows.Forms.Label DVLStat8Label;
		private System.Windows.Forms.Label DVLStat7Label;
		private System.Windows.Forms.Label DVLStat6Label;
		private System.Windows.Forms.Label DVLStat5Label;
		private System.Windows.Forms.Label DVLStat4Label;
		private System.Windows.Forms.Label DVLStat3Label;
		private System.Windows.Forms.Label DVLStat2Label;
		private System.Windows.Forms.Label DVLStat1Label;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.CheckBox SpecialLoggingCheckbox;
		public System.Windows.Forms.Label LastSyncLabel;
		private System.Windows.Forms.Label LastSyncLabelCaption;
		private System.Windows.Forms.Label GPSSPStatusLabel;
		private System.Windows.Forms.Label ROVSerialPortStatusLabel;
		private System.Windows.Forms.Label DVLSerialPortStatusLabel;
		public System.Windows.Forms.RadioButton DVLSearchEtherRadio;
		public System.Windows.Forms.ComboBox DVLBaudCombo;
		public System.Windows.Forms.ComboBox DVLPortCombo;
		public System.Windows.Forms.Label ROVIMUStatusLabel;
		private System.Windows.Forms.CheckBox DVLDVPDLWindowCheckbox;
		private System.Windows.Forms.Label DVLIPAddressLabel;
		private System.Windows.Forms.ToolTip MainWinToolTips;
		private System.Windows.Forms.Button DownloadTrackerButton;
		private System.Windows.Forms.Label DownloadTrackerLabel;
		private System.Windows.Forms.Button ShowReadmeButton;
		private System.Windows.Forms.CheckBox DVLDVKFABWindowCheckbox;
		private System.Windows.Forms.TextBox LogMarkerTextbox;
		private System.Windows.Forms.Button UtilityTerminalButton;
		private System.Windows.Forms.TextBox DVLSubnetTextbox;
		public System.Windows.Forms.CheckBox DVLSubnetCheckbox;



		private void DVLStatusButton_Click(object sender, EventArgs e)
		{
			// Clicking the status button only switches to the DVL tab. The tab's contents are
			// filled in by DoDVLStatusButton.
			TabControl.SelectedTab = DVL;
		}

		/// <summary>
		/// Worker threads call this instead of DoDVLStatusButton, because controls may only be
		/// touched on the UI thread. Post queues the refresh and returns without waiting for it to
		/// finish. The EventArgs.Empty state object is not read by the lambda.
		/// </summary>
		private void InvokeDVLStatusButton()
		{
			UIThreadSynchronizationContext.Post(new SendOrPostCallback(o =>
			{
				DoDVLStatusButton();
			}), EventArgs.Empty);
		}

		/// <summary>
		/// The port line is refreshed on every call. The eleven status lines and the button color
		/// are refreshed at most once per second.
		/// </summary>
		private void DoDVLStatusButton()
		{
			if (DVLSerialPort.IsOpen && !DVLSearchEtherRadio.Checked)
				DVLSerialPortStatusLabel.Text = "Com port " + DVLSerialPort.PortName + " is ready";
			else if (!DVLSearchEtherRadio.Checked)
				DVLSerialPortStatusLabel.Text = "Com port is not ready";
			else
				DVLSerialPortStatusLabel.Text = "Using Ethernet interface";

			// statusMessagesUpdateTime holds the earliest time the next full refresh may run. For
			// example, a refresh at 10:00:00.000 sets it to 10:00:01.000. A call at 10:00:00.600
			// then updates only the port label and returns.
			DateTime now = DateTime.Now;
			if (now < statusMessagesUpdateTime)
				return;
			statusMessagesUpdateTime = DateTime.Now.AddMilliseconds(1000);

			// All eleven lines are cleared and reset to the default color first. Otherwise text or
			// colors from a branch chosen earlier would remain on lines the current branch leaves
			// unset.
			DVLStat1Label.Text = "";
			DVLStat2Label.Text = "";
			DVLStat3Label.Text = "";
			DVLStat4Label.Text = "";
			DVLStat5Label.Text = "";
			DVLStat6Label.Text = "";
			DVLStat7Label.Text = "";
			DVLStat8Label.Text = "";
			DVLStat9Label.Text = "";
			DVLStat10Label.Text = "";
			DVLStat11Label.Text = "";
			DVLStat1Label.BackColor = DefaultBackColor;
			DVLStat2Label.BackColor = DefaultBackColor;
			DVLStat3Label.BackColor = DefaultBackColor;
			DVLStat4Label.BackColor = DefaultBackColor;
			DVLStat5Label.BackColor = DefaultBackColor;
			DVLStat6Label.BackColor = DefaultBackColor;
			DVLStat7Label.BackColor = DefaultBackColor;
			DVLStat8Label.BackColor = DefaultBackColor;
			DVLStat9Label.BackColor = DefaultBackColor;
			DVLStat10Label.BackColor = DefaultBackColor;
			DVLStat11Label.BackColor = DefaultBackColor;
			// There are four cases, checked in order: interface disabled (gray), serial enabled
			// but no DVL heard, Ethernet selected but no DVL heard, and DVL present.
			if (DVLNoneRadio.Checked)
			{
				DVLStat1Label.Text = "The DVL serial interface is disabled";
				DVLStat1Label.BackColor = ColorWarning;
				DVLStat2Label.Text = "(check port selection radio buttons)";
				DVLStatusButton.BackColor = Color.Gray;
			}
			else if (!DVLPresent && !DVLSearchEtherRadio.Checked)
			{
				DVLStatusButton.BackColor = ColorError;
				DVLStat1Label.Text = "The DVL serial interface is enabled";
				DVLStat2Label.Text = "We are not communicating with the DVL";
				DVLStat2Label.BackColor = ColorError;
				DVLStat3Label.Text = "Possible issues:";
				DVLStat4Label.Text = " - The correct COM port/baud rate has not been set or found";
				DVLStat5Label.Text = " - The DVL is not sending $DVEXT messages (try clicking the";
				DVLStat6Label.Text = "    \"FORCE DVEXT\" button on the panel above)";
				DVLStat7Label.Text = " - The DVL was/is unplugged";
				DVLStat8Label.Text = " - We are still waiting for communications to start";
				DVLStat9Label.Text = " - Other system problem like hardware failure (this is rare)";
			}
			else if (!DVLPresent)
			{
				DVLStatusButton.BackColor = ColorError;
				DVLStat1Label.Text = "The DVL Ethernet interface is enabled";
				DVLStat2Label.Text = "We are not communicating with the DVL";
				DVLStat3Label.Text = "Possible issues:";
				DVLStat2Label.BackColor = ColorError;
				DVLStat4Label.Text = " - The Ethernet is not properly configured";
				DVLStat5Label.Text = " - One or more Ethernet addresses are set incorrectly";
				DVLStat6Label.Text = " - The firewall on this PC is blocking messages";
				DVLStat7Label.Text = " - The DVL was/is unplugged";
				DVLStat8Label.Text = " - We are still waiting for communications to start";
				DVLStat9Label.Text = " - Other system problem like hardware failure (this is rare)";
			}
			else
			{
				DVLStatusButton.BackColor = ColorError;
				DVLStat1Label.Text = "The DVL Ethernet interface is enabled";
				DVLStat2Label.Text = "We are receiving messages from the DVL";
				DVLStat3Label.Text = "Other status items:";

				// With a DVL present, the button color ends as OK unless the bottom-lock or GPS
				// checks below lower it to a warning.
				DVLStatusButton.BackColor = ColorOK;
				// Detailed lock and GPS lines appear only for the one identity string checked
				// here. An empty identity means discovery has not answered yet, and any other
				// identity gets a note that it may not send output messages.
				if (dvextWindow.i_am != "DVL-75")
				{
					if (dvextWindow.i_am == "")
						DVLStat4Label.Text = "The connected DVL type has not been discovered yet";
					else
					{
						DVLStat4Label.Text = "The connected DVL type is " + dvextWindow.i_am;
						DVLStat5Label.Text = "This type of DVL may not be sending output";
						DVLStat6Label.Text = "messages so the interface may time out even";
						DVLStat7Label.Text = "if the DVL is nominally functional.";
					}
				}
				else
				{
					// A missing bottom lock turns both the line and the button to a warning color.
					if (!DVLDVLLocked)
					{
						DVLStat4Label.Text = " - The DVL does not currently have a bottom lock.";
						DVLStat4Label.BackColor = ColorWarning;
						DVLStatusButton.BackColor = ColorWarning;
					}
					else
					{
						DVLStat4Label.Text = " - The DVL has a bottom lock.";
					}
					// Three GPS states are shown: not detected with no color, fix in OK color, and
					// present without fix or with the fix suppressed. The last takes two lines and
					// also sets the button to a warning color.
					if (!DVLGPSPresent)
					{
						DVLStat5Label.Text = " - The DVL is not detecting a connected ROV GPS";
					}
					else if (DVLGPSLocked)
					{
						DVLStat5Label.Text = " - The ROV GPS is connected and has a satellite fix";
						DVLStat5Label.BackColor = ColorOK;
					}
					else
					{
						DVLStat5Label.Text = " - The ROV GPS is connected and does not presently have";
						DVLStat6Label.Text = "   a satellite fix or the fix is suppressed for diving";
						DVLStat5Label.BackColor = ColorWarning;
						DVLStat6Label.BackColor = ColorWarning;
						DVLStatusButton.BackColor = ColorWarning;
					}
				}
			}
		}
    }
}
