using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Net;
using System.Net.Http;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Web;
using System.Web.Script.Serialization;
using System.IO;
using System.Threading;

namespace IxvoLin
{
    public class RovlDvl75FirmwareWindow : Form
    {
        private static readonly string RepoPrefix = Environment.GetEnvironmentVariable("IXVOLIN_FIRMWARE_API_PREFIX") ?? "https://api.github.com/repos/SymeMex/AutoFirmware/";
        private static readonly string RepoRawPrefix = Environment.GetEnvironmentVariable("IXVOLIN_FIRMWARE_RAW_PREFIX") ?? "https://raw.githubusercontent.com/SymeMex/AutoFirmware/master/";
        public static readonly string RepoName = RepoPrefix + "contents";

        private const string UnknownVersion = "(Unknown)";
        public string FirmwareDirectory = "";
        public bool RepoContacted = false;
        private bool GitDirectoryDecoded = false;

        public readonly HttpClient httpClient = new HttpClient();

        public void CheckForFirmwareUpdates()
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            httpClient.DefaultRequestHeaders.UserAgent.Add(new System.Net.Http.Headers.ProductInfoHeaderValue("IxvoLin", "1"));

            try
            {
                var responseTask = httpClient.GetStringAsync(RepoName);
                FirmwareDirectory = responseTask.Result;
            }
            catch (Exception e) {
                e.ToString(); // Stop complaints
            }
            RepoContacted = true;

            var TheSerializer = new JavaScriptSerializer();
            git_directory = TheSerializer.Deserialize<List<GITCLASS>>(FirmwareDirectory);

            DecodeGithubDirectory();

            string file;

            file = NewestFile("IxvoLin");
            if (DateGreaterThan(GetSegment(file,DateRegex),MyParent.TrackerDate))
            {
                MyParent.TrackerRevisionName = file;
                MyParent.TrackerRevisionPath = RepoRawPrefix;
                MyParent.TrackerReadmeName = NewestFile("TrackerReadme");
                MyParent.MakeTrackerDownloadVisible();
            }
        }

        private readonly TrackerWindow MyParent = null;

        public RovlDvl75FirmwareWindow(TrackerWindow myParent)
        {
            InitializeComponent();
            MyParent = myParent;
            CheckForFirmwareUpdates(); // Check after initialize, because initialize zaps it

            var autoFirmwareToolTipText = @"This panel is used to select the device type if the system
cannot determine device type automatically. The serial number
tag on your device will list its type. For ROVL devices you
also need to specify the Mark/Mk/Revision level, e.g., Mk III.";
            AutoFirmwareTooltip.SetToolTip(DeviceGroupBox, autoFirmwareToolTipText);
            AutoFirmwareTooltip.SetToolTip(ROVLRXRadioButton, autoFirmwareToolTipText);
            AutoFirmwareTooltip.SetToolTip(ROVLTXRadioButton, autoFirmwareToolTipText);
            AutoFirmwareTooltip.SetToolTip(DVLRadioButton, autoFirmwareToolTipText);

            var filenames = @"This panel shows the names of the files that will be loaded
into the device. If possible, these are pre-populated with the
latest revision from the web.
You can also browse the PC for firmware files. Once you browse
for a file, you can't revert to the web file without exiting and
restarting this process.";
            AutoFirmwareTooltip.SetToolTip(FirmwareGroupbox, filenames);
            AutoFirmwareTooltip.SetToolTip(BrowseFile1Button, filenames);
            AutoFirmwareTooltip.SetToolTip(BrowseFile2Button, filenames);

            var dates_revision = @"This panel shows the date of the installed firmware, if
the date can be automatically determined, and the date of
the firmware file you designated in the 'Firmware Files'
panel. Based on this information we will recommend if
you should install new firmware or not. You can override
the recommendation using the radio buttons, unless you are
recovering a bricked unit, in which case you need to install
all available firmware, including coprocessor firmware if
your device has a coprocessor.";
            AutoFirmwareTooltip.SetToolTip(MainRevisionGroup, dates_revision);
            AutoFirmwareTooltip.SetToolTip(Installed1DateLabel, dates_revision);
            AutoFirmwareTooltip.SetToolTip(File1DateLabel, dates_revision);
            AutoFirmwareTooltip.SetToolTip(File1ForceRadio, dates_revision);
            AutoFirmwareTooltip.SetToolTip(File1DenyRadio, dates_revision);
            AutoFirmwareTooltip.SetToolTip(CoRevisionGroup, dates_revision);
            AutoFirmwareTooltip.SetToolTip(Installed2DateLabel, dates_revision);
            AutoFirmwareTooltip.SetToolTip(File2DateLabel, dates_revision);
            AutoFirmwareTooltip.SetToolTip(File2ForceRadio, dates_revision);
            AutoFirmwareTooltip.SetToolTip(File2DenyRadio, dates_revision);

            AutoFirmwareTooltip.SetToolTip(CancelButtonX, @"Cancels the firmware operation if clicked before installation
begins. Once installation begins you should let the process
run to completion. Closes the firmware window after the install
is complete.");

            var progressBarToolTip = @"Shows the progress of a serial firmware installation.";
            AutoFirmwareTooltip.SetToolTip(downloadBar, progressBarToolTip);
            AutoFirmwareTooltip.SetToolTip(label2, progressBarToolTip);
            AutoFirmwareTooltip.SetToolTip(ProgressText, progressBarToolTip);

            AutoFirmwareTooltip.SetToolTip(OutputWindow, @"Shows a log of the firmware install progress as it progresses");


            AutoFirmwareTooltip.SetToolTip(ReadmeButton, @"Shows the readme file associated with the newest firmware
file for this device, if it can be found. A web connection
is required for this to work properly.");
        }

        private string deviceName = "";
        private string filename1 = "";
        private string filename2 = "";
        private string filepath1 = "";
        private string filepath2 = "";
        private bool file1browsed = false;
        private bool file2browsed = false;
        private bool firmwareSessionRunning = false;
        private bool bricked_mode = false;
        private string installed1version = UnknownVersion;
        private string installed2version = UnknownVersion;
        private bool has_coprocessor = false;
        private SerialPort comPort = null;
        private int portTimeout = 0;
        private bool can_start = false;
        private bool can_cancel = true;
        private bool burn_started = false;
        private bool burn_completed = false;
        private bool bricked_error = false;
        private bool noweb1 = false;
        private bool noweb2 = false;
        private bool install1 = false;
        private bool install2 = false;


        private void EntryProcessing()
        {
            Visible = true;
            firmwareSessionRunning = true;
            if (comPort != null) portTimeout = comPort.ReadTimeout;
        }

        private void ExitProcessing()
        {
            Visible = false;
            if (deviceName.ToUpper().StartsWith("ROVL")) MyParent.ROVBootloaderHasSerialPort = false;
            if (deviceName.ToUpper().StartsWith("DVL")) MyParent.DVLBootloaderHasSerialPort = false;
            if (firmwareSessionRunning && comPort != null) comPort.ReadTimeout = portTimeout;
            firmwareSessionRunning = false;
        }

        private void AutoFirmwareWindow_LocationChanged(object sender, EventArgs e)
        {
            MyParent.SavePersistence();
        }

        public void StartFirmwareSession(string DeviceName, string PortName, SerialPort ComPort, bool BrickedMode)
        {

            

            if (firmwareSessionRunning)
            {
                BringToFront();
                return;
            }

            if (!GitDirectoryDecoded) CheckForFirmwareUpdates();

            ProgressText.BackColor = Color.Yellow;
            ProgressText.Text = "";

            ROVLRXRadioButton.Checked = false;
            ROVLTXRadioButton.Checked = false;
            DVLRadioButton.Checked = false;
            MkIRadioButton.Checked = false;
            MkIIRadioButton.Checked = false;
            MkIIIRadioButton.Checked = false;
            filename1 = "";
            filename2 = "";
            installed1version = UnknownVersion;
            installed2version = UnknownVersion;
            file1browsed = false;
            file2browsed = false;
            FirmwareFile1Label.Text = "";
            FirmwareFile2Label.Text = "";
            can_start = false;
            burn_started = false;
            can_cancel = true;
            burn_completed = false;
            bricked_error = false;
            noweb1 = false;
            noweb2 = false;
            has_coprocessor = false;
            BeginButton.Enabled = true;

            if (PortName != "Ethernet" && ComPort == null)
            {
                NotificationWindow.ShowWindow("Program error, entered with null COM port", "Error", 0, this, true);
                return;
            }

            bricked_mode = BrickedMode;
            deviceName = DeviceName;
            comPort = ComPort;

            can_start = false;
            burn_started = false;
            burn_completed = false;

            if (PortName != "Ethernet" && !ComPort.IsOpen)
            {
                NotificationWindow.ShowWindow("The designated COM port for this device is not open. You \n"
                                              + "designate the COM port and baud rate on the ROVL or DVL tab\n"
                                              + "of the main window. You need to wait until the COM port\n"
                                              + "connection status shows the port has connected before\n"
                                              + "trying to load firmware.", "Error", 0, this, true);
                if (deviceName.StartsWith("DVL")) MyParent.dvlcmdWindow.ReEnableFirmwareButtons();
                ExitProcessing();
                return;
            }
            EntryProcessing();

            NotificationWindow.ShowWindow("We are delaying to make sure the device has had time to power up. If you are\n"
                                        + "certain the device has had enough time to power up, you can dismiss this message\n"
                                        + "immediately.", "Power-Up Delay", 3, this, true);

            Portlabel.Text = @"Using interface " + PortName; 
            if (ComPort!=null && PortName!="Ethernet") Portlabel.Text += @" @ " + ComPort.BaudRate + @" baud";


            int newest;

            if (!GitDirectoryDecoded)
            {
                DialogResult result1 = MessageBox.Show("Could not find the firmware directory on the web. \n\n" +
                    "Possible reasons: no web connection, or your firewall is blocking\n" +
                    "this program.\n\n" +
                    "To cancel firmware installation, click Cancel. If you want to\n" +
                    "try to find the file on your local machine, click OK.",
                    "No Firmware Found",
                    MessageBoxButtons.OKCancel);
                if (result1 == DialogResult.Cancel)
                {
                    Visible = false;
                    if (deviceName.StartsWith("DVL")) MyParent.dvlcmdWindow.ReEnableFirmwareButtons();
                    ExitProcessing();
                    return;
                }
                ProgresslogWriteLine("Cannot use web firmware files, you must browse for local firmware files.", true);
            }

            newest = NewestFirmware("ROVLTX", "1");
            if (newest >= 0) ProgresslogWriteLine("Newest ROVL TX Mk I is " + git_directory[newest].name, false); 
            newest = NewestFirmware("ROVLTX", "2");
            if (newest >= 0) ProgresslogWriteLine("Newest ROVL TX Mk II is " + git_directory[newest].name, false);
            newest = NewestFirmware("ROVLTX", "3");
            if (newest >= 0) ProgresslogWriteLine("Newest ROVL TX Mk III is " + git_directory[newest].name, false);
            newest = NewestFirmware("ROVLRX", "1");
            if (newest >= 0) ProgresslogWriteLine("Newest ROVL RX Mk I is " + git_directory[newest].name, false);
            newest = NewestFirmware("ROVLRX", "2");
            if (newest >= 0) ProgresslogWriteLine("Newest ROVL RX Mk II is " + git_directory[newest].name, false);
            newest = NewestFirmware("ROVLRX", "3");
            if (newest >= 0) ProgresslogWriteLine("Newest ROVL RX Mk III is " + git_directory[newest].name, false);
            newest = NewestFirmware("ROVLTP", "3");
            if (newest >= 0) ProgresslogWriteLine("Newest ROVL TP Mk III is " + git_directory[newest].name, false);
            newest = NewestFirmware("DVLMASTER", "");
            if (newest >= 0) ProgresslogWriteLine("Newest DVL Master is " + git_directory[newest].name, false);
            newest = NewestFirmware("DVLCHANNEL", "");
            if (newest >= 0) ProgresslogWriteLine("Newest DVL Channel is " + git_directory[newest].name, false);

            DetectDevice();


            UpdateUI();
        }

        #region Online_Firmware_Repo_Handler

        /// <summary> Parse output from the firmware GitHub repository </summary>
        class GITCLASS
        {
            public string name = "";
            public string path = "";
            public string sha = "";
            public string size = "";
            public string url = "";
            public string html_url = "";
            public string git_url = "";
            public string type = "";

            public bool isROVLRX = false;     // everything except master and channel
            public bool isROVLTX = false;     // everything except master and channel
            public bool isROVLTP = false;     // everything except master and channel
            public bool isMkI = false;        // everything except master and channel
            public bool isMkII = false;       // everything except master and channel
            public bool isMkIII = false;      // everything except master and channel
            public bool isDVLMaster = false;  // just dvl Master
            public bool isDVLChannel = false; // Just DVL Channel

            public string date = "";

            public string device = "";    // classify everything - one of (ROVL RX ROVL TX ROVL TP DVLMASTER DVLCHANNEL) all caps
            public string mark = "";      // classify everything - contains any of 1 2 or 3 for that
        }

        private const string MkIRegex = @"(?i)Mk[ -]?I\W";
        private const string MkIIRegex = @"(?i)Mk[ -]?II\W";
        private const string MkIIIRegex = @"(?i)Mk[ -]?III\W";
        private const string ROVLTXRegex = @"(?i)ROVL-TX";
        private const string ROVLRXRegex = @"(?i)ROVL-RX";
        private const string ROVLTPRegex = @"(?i)ROVL-TP";
        private const string DVLMasterRegex = @"(?i)DVL-Master";
        private const string DVLChannelRegex = @"(?i)DVL-Channel";
        private const string ROVLReadme = @"ROVLReadme";
        private const string DVLReadme = @"DVLReadme";
        private const string IDROVLRXMKIIIRegex = @"I am a TRANSCEIVER";
        private const string IDROVLRXMKIIRegex = @"I am a RECEIVER";
        private const string IDROVLTXMKIIITCRegex = @"TRANSCEIVER TX";
        private const string IDROVLTXMKIIITPRegex = @"TRANSPONDER TX";
        private const string IDROVLTXMKIIRegex = @"(?i)MK II TRANSMITTER";
        private const string IDROVLTPMKIIIRegex = @"(?i)Transponder Coprocessor";
        private const string DateRegex = @"\d\d\d\d-\d\d-\d\d";
        public const string CDateRegex = @"[a-zA-Z]{3}\s+\d{1,2}\s+\d{4}";

        /// <summary> class container to hold what we need from the firmware GitHub repository</summary>
        private List<GITCLASS> git_directory;



        private void DisableDeviceRadios()
        {
            ROVLRXRadioButton.Enabled = false;
            ROVLTXRadioButton.Enabled = false;
            DVLRadioButton.Enabled = false;
            MkIRadioButton.Enabled = false;
            MkIIRadioButton.Enabled = false;
            MkIIIRadioButton.Enabled = false;
        }

        private void EnableDeviceRadios()
        {
            ROVLRXRadioButton.Enabled = true;
            ROVLTXRadioButton.Enabled = true;
            DVLRadioButton.Enabled = true;
            MkIRadioButton.Enabled = true;
            MkIIRadioButton.Enabled = true;
            MkIIIRadioButton.Enabled = true;
        }

        /// <summary>Try to determine the device at the given comport
        /// if bricked mode, cant do that, so we figure it out from the passed-in deviceName, which will be "ROVL" or "DVL"
        /// In ROVL, then ask the user what the mode is</summary>
        private void DetectDevice()
        {
            if (bricked_mode)
            {
                // In bricked mode, we have no way to detect the device type, so set the installed version (which we are nuke and repaving) to unknown
                installed1version = UnknownVersion;
                installed2version = UnknownVersion;

                // If it came in as DVL, this is all that needs to be done
                if (deviceName.StartsWith("DVL"))
                {
                    DVLRadioButton.Checked = true;
                    DisableDeviceRadios();
                } else
                // Otherwise, it's a ROVL, and the user needs to tell us what it is
                {
                    EnableDeviceRadios();
                    NotificationWindow.ShowWindow("You have started in bricked device recovery mode. The device\n" +
                                                 "type cannot be automatically determined in this mode. Please\n" +
                                                 "select the device type (and revision/mark, if applicable) on\n" +
                                                 "the device radio button panels.\n\n" +
                                                 "The device serial number panel will state the name and revision/\n" +
                                                 "mark level. Mk I ROVL units have a '-1' after the device name.\n" +
                                                 "Examples are 'ROVL-RX-1' and 'ROVL-TX-1.'\n\n" +
                                                 "DVL-75 units do not have a mark level.", "Bricked Mode ID", 0, this, true);
                }

                // But since we can't detect what it IS, in bricked mode it wont have
                // to have BEEN bricked. Make sure it is not sending data before allowing firmware to load
                ProgresslogWriteLine("Checking receive input in bricked mode", false);
                comPort.DiscardInBuffer();
                if (WaitForLife(1500, 40))
                {
                    NotificationWindow.ShowWindow("You have started in bricked device recovery mode, but the device\n" +
                                                  "is sending data. The device is not bricked. Please exit the firmware\n" +
                                                  "panel and correct the issue. Try the user manual.", "Bricked Mode ID", 0, this, true);
                    bricked_error = true;
                }
            } else
            // Otherwise, we CAN autodetect what device it is
            {
                bricked_error = false;
                if (deviceName == "DVL")
                {
                    DVLRadioButton.Checked = true;
                    installed1version = NewestDate(" " + MyParent.dvlcmdWindow.master_firmware_revision + " ");
                    installed2version = NewestDate(" " + MyParent.dvlcmdWindow.channel_firmware_revision + " ");
                    DisableDeviceRadios();
                } else
                {
                    // The device is some kind of ROVL
                    comPort.DiscardInBuffer();
                    comPort.Write("?\n");
                    NotificationWindow.ShowWindow("Checking for device ID", "Device Autodetect", 2, this, true);
                    Application.DoEvents();
                    Thread.Sleep(200);
                    var mainProcessorID = comPort.ReadExisting();
                    if (mainProcessorID == "")
                    {
                        EnableDeviceRadios();
                        // the device did not respond to the ? ID request. This is unusual, as ROVLs are supposed to respond to commands when they are not pinging.
                        // This may be as simple as the wrong COM port selected, so don't set bricked mode; just cancel the firmware loader process.
                        NotificationWindow.ShowWindow("The device did not respond to a request for ID. This may be because\n" +
                                                      "you selected the wrong COM port or baud rate for this device (most\n" +
                                                      "likely), or the device may be damaged or have corrupted firmware\n" +
                                                      "(least likely)\n\n" +
                                                      "You should cancel/exit the firmware panel and determine the issue, because\n" +
                                                      "an attempt to load firmware is certain to fail.", "Device Detection Error", 0, this, true);
                        ProgresslogWriteLine("The main processor did not respond to a request for ID", true);
                    }
                    else
                    {
                        installed1version = NewestDate(mainProcessorID);
                        installed2version = NewestDate(mainProcessorID);
                        // Got response, so let's see what it says
                        if (IsSegment(mainProcessorID, IDROVLRXMKIIRegex))
                        {
                            // It says it is an ROVL receiver
                            ROVLRXRadioButton.Checked = true;
                            MkIIRadioButton.Checked = true;
                            EnableDeviceRadios();   // Ease configuration confusion in case a mifidentification happens.
                            DVLRadioButton.Enabled = false;
                            MkIIIRadioButton.Enabled = false;
                            ROVLTXRadioButton.Enabled = false;
                            ProgresslogWriteLine("Main processor is an ROVL Receiver Subsystem set to Mk II", true);
                            ProgresslogWriteLine("Double check to see if this is might be a Mk I Receiver", true);
                        } else
                            if (IsSegment(mainProcessorID, IDROVLTXMKIIRegex))
                            {
                                ROVLTXRadioButton.Checked = true;
                                MkIIRadioButton.Checked = true;
                                ProgresslogWriteLine("Main processor is an ROVL Transmitter Subsystem set to Mk II", true);
                                DisableDeviceRadios();
                        } else if (IsSegment(mainProcessorID, IDROVLRXMKIIIRegex))
                        {
                            ROVLRXRadioButton.Checked = true;
                            MkIIIRadioButton.Checked = true;
                            ProgresslogWriteLine("Main processor is an ROVL Receiver Subsystem set to Mk III", true);
                            DetectMkIIICoprocessor();
                            DisableDeviceRadios();
                        } else if (IsSegment(mainProcessorID, IDROVLTXMKIIITPRegex))
                        {
                            ROVLTXRadioButton.Checked = true;
                            MkIIIRadioButton.Checked = true;
                            DisableDeviceRadios();
                            ProgresslogWriteLine("Main processor is an ROVL Transmitter Subsystem set to Mk III", true);
                            DetectMkIIICoprocessor();
                        } else
                        // Something responded, but we can't tell what it is.
                        // Turn the radios back on, and tell the user to select one
                        {
                            ProgresslogWriteLine("Could not identify processor connected to serial port", true);
                            EnableDeviceRadios();
                            NotificationWindow.ShowWindow("Could not identify processor connected to serial port!\n\n" +
                                                          "You will need to manually set the device configuration on\n" +
                                                          "the radio buttons.", "Could not ID device", 0, this, true);
                        }
                    }
                } // end of non-bricked device autoID
            }
        }

        /// <summary> check for valid date (one or both must be) and return newer one </summary>
        private string NewestDate(string s)
        {
            var mc = Regex.Matches(s, CDateRegex);

            if (mc.Count == 0)
                return UnknownVersion; // No date - just assume older

            var best = "0000-00-00";
            foreach (Match m in mc)
            {
                bool res = DateTime.TryParse(m.Value, out var date);
                if (!res) // Then kill, it's not a valid date
                {
                    continue;
                }

                var dt = date.Year.ToString("0000") + "-" + date.Month.ToString("00") + "-" + date.Day.ToString("00");

                if (DateGreaterThan(dt, best))
                    best = dt;
            }
            return (best == "0000-00-00") ? UnknownVersion : best;
        }

        /// <summary> compare dates, only comparing as far down as common strings go, so you can compare one that has seconds to one that doesn't
        /// 1,1,1,1 unknown false
        /// 1,1,0,0 unknown true
        /// 0 1 1 1  true
        /// etc</summary>
        private bool DateGreaterThan(string s1, string s2)
        {
            if (s1 == UnknownVersion && s2 != UnknownVersion) return false;
            if (s1 != UnknownVersion && s2 == UnknownVersion) return true;
            if (s1 == UnknownVersion && s2 == UnknownVersion) return false;
            for (int n = 0; n < Math.Min(s1.Length, s2.Length); n++)
            {
                if (s1[n] > s2[n]) return true;
                if (s1[n] < s2[n]) return false;
            }
            return false;
        }

        /// <summary>Checks to see if MkIII main processor has a coprocessor
        /// and if so, says what it is.</summary>
        private void DetectMkIIICoprocessor()
        {
            // To detect the coprocessor, you send 6 characters with a pause before and after
            // Then the unit will either transition to slave mode, or echo your send.
            // After substantial testing, we found the main loop should run at a minimum about 50 ms 
            // (which is taken care of, and you have to add the loop delay and readline time, usually
            // not less than another 20 ms)
            // So these two wait timers must be beyond 70 ms, or you run a real risk of getting everything
            // back once when the +++ is echoed and OK is returned to get to slave mode
            //
            // Also, a command has to have at least three characters in order to allow it to ever be executed, or it just gets echoed
            NotificationWindow.ShowWindow("Checking for coprocessor ID", "Device Autodetect", 4, this, false);
            Application.DoEvents();
            comPort.ReadExisting();
            comPort.Write("---\n");
            Thread.Sleep(1000);
            Application.DoEvents();
            Thread.Sleep(100);          // Note we have to wait MORE than the main execution loop timeout, which is 25 and I measured main execution loop at about 50 (that's the main loop)
            comPort.Write("?\n");
            Thread.Sleep(100);
            comPort.ReadExisting();
            Application.DoEvents();
            comPort.Write("?\n");
            Thread.Sleep(1000);
            comPort.ReadExisting();
            comPort.Write("?\n");
            Thread.Sleep(1000);
            var coProcessorID = comPort.ReadExisting();
            Application.DoEvents();
            Thread.Sleep(1000);
            Application.DoEvents();
            comPort.Write("+++\n");      // tunnel off
            Application.DoEvents();
            Thread.Sleep(1000);
            Application.DoEvents();
            
            if (coProcessorID == "" || ( !IsSegment(coProcessorID, IDROVLTPMKIIIRegex) && ! (IsSegment(coProcessorID,IDROVLTXMKIIITCRegex)) ) )
            {
                NotificationWindow.ShowWindow("The device coprocessor did not respond to a request for ID.\n" +
                                              "This may be because you selected the wrong COM port or baud\n" +
                                                  "rate for this device (most likely), or you may have \n" +
                                                  "selected the wrong kind of device or have the device set\n" +
                                                  "to the wrong configuration (e.g., telling a Mk II ROVL that\n" +
                                                  "it is a Mk III), or the device may be damaged or have corrupted\n" +
                                                  "firmware (least likely).\n"+
                                                  "\n" +
                                                  "You should cancel/exit the firmware panel and resolve the issue\n" +
                                                  "because an attempt to load firmware is cetain to fail.", "Device Detection Error", 0, this, true);
                ProgresslogWriteLine("The coprocessor did not respond to a request for ID", true);
                installed2version = UnknownVersion;
                return;
            }

            installed2version = NewestDate(coProcessorID);
            if (IsSegment(coProcessorID, IDROVLTPMKIIIRegex)) 
                ProgresslogWriteLine("Coprocessor is an ROVL Transponder Subsystem", true);
            if (IsSegment(coProcessorID, IDROVLTXMKIIITCRegex))
                ProgresslogWriteLine("Coprocessor is an ROVL Transmitter Subsystem in slave mode", true);
        }


        /// <summary> unpack github class </summary>
        private void DecodeGithubDirectory()
        {
            if (git_directory != null)
            {
                foreach (var GITEntry in git_directory)
                {
                    if (!GITEntry.name.Contains("LICENSE"))
                    {
                        FilenameTextbox.Text += Environment.NewLine + GITEntry.name;
                    }

                    GITEntry.date = GetSegment(GITEntry.name, DateRegex);
                    GITEntry.isMkI = IsSegment(GITEntry.name, MkIRegex);
                    GITEntry.isMkII = IsSegment(GITEntry.name, MkIIRegex);
                    GITEntry.isMkIII = IsSegment(GITEntry.name, MkIIIRegex);
                    GITEntry.isROVLTX = IsSegment(GITEntry.name, ROVLTXRegex);
                    GITEntry.isROVLRX = IsSegment(GITEntry.name, ROVLRXRegex);
                    GITEntry.isROVLTP = IsSegment(GITEntry.name, ROVLTPRegex);
                    GITEntry.isDVLMaster = IsSegment(GITEntry.name, DVLMasterRegex);
                    GITEntry.isDVLChannel = IsSegment(GITEntry.name, DVLChannelRegex);

                    if (GITEntry.isROVLTX) GITEntry.device = "ROVLTX";
                    if (GITEntry.isROVLRX) GITEntry.device = "ROVLRX";
                    if (GITEntry.isROVLTP) GITEntry.device = "ROVLTP";
                    if (GITEntry.isDVLMaster) GITEntry.device = "DVLMASTER";
                    if (GITEntry.isDVLChannel) GITEntry.device = "DVLCHANNEL";
                    if (GITEntry.isMkI) GITEntry.mark = GITEntry.mark + "1";
                    if (GITEntry.isMkII) GITEntry.mark = GITEntry.mark + "2";
                    if (GITEntry.isMkIII) GITEntry.mark = GITEntry.mark + "3";
                }
                GitDirectoryDecoded = true;
                ProgresslogWriteLine("Firmware Website Contacted", true);
                FilenameTextbox.Select(FilenameTextbox.Text.Length - 2, 0);
                FilenameTextbox.ScrollToCaret();
            }
            else
            {
                GitDirectoryDecoded = false;
                ProgresslogWriteLine("Firmware Website Not Found", true);
            }
        }


        /// <summary> Add given string to the event log window 
        /// label_too causes it to also write the text to the progress label where long messages won't be seen
        /// so you can set that only for the important status event messages</summary>
        private void ProgresslogWriteLine(string s, bool label_too = false)    
        {
            OutputWindow.Text += Environment.NewLine + s + " ";

            if (label_too)
            {
                ProgressText.Text = s;
                ProgressText.Refresh();
            }

            if (OutputWindow.Text.Length > 6000) OutputWindow.Text = OutputWindow.Text.Substring(OutputWindow.Text.Length - 2000);  // prevent overrun
            OutputWindow.Select(OutputWindow.Text.Length, 0);   // scroll to caret
            OutputWindow.ScrollToCaret();
        }


        ///<summary> asks if regex matches part of given string </summary> <returns> true if yes</returns>
        private bool IsSegment(string arg, string exp)
        {
            var list = Regex.Matches(arg, exp);
            if (list.Count == 0)
                return false;
            if (list.Count > 0)
                return true;
            return false;
        }

        /// <summary> gets date from given string</summary> <returns> date if there is oneor empty string</returns>
        public string GetSegment(string arg, string exp)
        {
            var list = Regex.Matches(arg, exp);
            if (list.Count == 0)
                return "";
            if (list.Count == 1)
                return list[0].Value; // Count == 1 - use the only thing we have, because it must be right
            return "";
        }

        /// <summary> returns name of newest repository file with string 'pattern' in it</summary>
        private string NewestFile(string pattern)
        {
            var winner = "0000-00-00";
            var newest = -1;

            if (git_directory == null) return "";

            for (int ndx = 0; ndx < git_directory.Count; ndx++)
            {
                if (git_directory[ndx].name.ToUpper().Contains(pattern.ToUpper()))
                {
                    if (git_directory[ndx].date.CompareTo(winner) > 0)
                    {
                        winner = git_directory[ndx].date;
                        newest = ndx;
                    }
                }
            }
            return newest < 0 ? "" : git_directory[newest].name;
        }

        /// <summary> Gets index of newest firmware file of described type</summary>
        private int NewestFirmware(string device,string Mk)
        {
            var winner = "0000-00-00";
            var newest = -1;

            if (git_directory == null) return -1;

            for (int ndx = 0; ndx < git_directory.Count; ndx++)
            {
                if (git_directory[ndx].device == device)
                {
                    if (Mk != "") if (!git_directory[ndx].mark.Contains(Mk)) continue;
                    // so now this entry passes both tests. You may wonder why I skip (continue) and then
                    // do the test backwards from how I described but this saves one nested if level.
                    if (git_directory[ndx].date.CompareTo(winner) > 0)
                    {
                        winner = git_directory[ndx].date;
                        newest = ndx;
                    }
                }
            }
            return newest;
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            if (!can_cancel) return;
            if (deviceName.StartsWith("DVL")) MyParent.dvlcmdWindow.ReEnableFirmwareButtons();
            ExitProcessing();
        }

        private void DVLRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (DVLRadioButton.Checked) UpdateUI();
        }

        string Update_recommended(string installed, string proposed, RadioButton forceRadio, RadioButton DenyRadio)
        {
            if (installed == UnknownVersion)
            {
                forceRadio.Checked = true;
                return " (Recommend updating)";
            }
            if (DateGreaterThan(proposed, installed))
            {
                forceRadio.Checked = true;
                return " (Recommend updating)";
            }
            DenyRadio.Checked = true;
            return " (Recommend not updating)";
        }

        private void UpdateUI()
        {
            // This is the master control function for the whole firmware loading window display
            // It updates all the controls automatically based on radio button settings

            string Family = "?";
            string Mk = "?";

            if (MkIRadioButton.Checked) Mk = "1";
            if (MkIIRadioButton.Checked) Mk = "2";
            if (MkIIIRadioButton.Checked) Mk = "3";
            if (ROVLRXRadioButton.Checked) Family = "ROVLRX";
            if (ROVLTXRadioButton.Checked) Family = "ROVLTX";
            if (DVLRadioButton.Checked) Family = "DVL";

            has_coprocessor = DVLRadioButton.Checked || (RevisionGroupBox.Enabled && MkIIIRadioButton.Checked);

            int p;
            if (DVLRadioButton.Checked) p = NewestFirmware("DVLMASTER", ""); // no Mark on this one!
            else p = NewestFirmware(Family, Mk);

            if (file1browsed)
            {
                FirmwareFile1Label.Text = @"Main/Master: " + filepath1 + @"\" + filename1;
            } else
            if (p < 0)
            {
                filename1 = @"Nothing found on web or web not accessible";
                filepath1 = "";
                FirmwareFile1Label.Text = @"Main/Master: " + filename1;
                noweb1 = true;
            }
            else
            {
                filename1 = git_directory[p].name;
                filepath1 = RepoName;
                FirmwareFile1Label.Text = @"Main/Master: " + filename1;
                noweb1 = false;
            }
            AutoFirmwareTooltip.SetToolTip(FirmwareFile1Label, FirmwareFile1Label.Text);

            string Opposite = Family == "ROVLRX" ? "ROVLTX" : "ROVLTP";
            if (DVLRadioButton.Checked) p = NewestFirmware("DVLCHANNEL", ""); // no Mark on this one either
            else p = NewestFirmware(Opposite, Mk);
            if (file2browsed)
            {
                FirmwareFile2Label.Text = @"Coprocessor/Channel: " + filepath2 + @"\" + filename2;
            } else
            if (p < 0)
            {
                filename2 = @"Nothing found on web or web not accessible";
                filepath2 = "";
                FirmwareFile2Label.Text = @"Coprocessor/Channel: " + filename2;
                noweb2 = true;
            } else
            {
                filename2 = git_directory[p].name;
                filepath2 = RepoName;
                FirmwareFile2Label.Text = @"Coprocessor/Channel: " + filename2;
                noweb2 = false;
            }
            AutoFirmwareTooltip.SetToolTip(FirmwareFile2Label, FirmwareFile2Label.Text);


            FirmwareFile2Label.Visible = has_coprocessor;
            RevisionGroupBox.Visible = !DVLRadioButton.Checked;
            CoRevisionGroup.Visible = has_coprocessor;
            if (ROVLRXRadioButton.Checked)
            {
                BrowseFile1Button.Text = @"Browse ROVL-RX Firmware";
                BrowseFile2Button.Text = @"Browse ROVL-TX Firmware";
                BrowseFile1Button.Visible = true;
                BrowseFile2Button.Visible = has_coprocessor;
            } else
            if (ROVLTXRadioButton.Checked)
            {
                BrowseFile1Button.Text = @"Browse ROVL-TX Firmware";
                BrowseFile2Button.Text = @"Browse ROVL-TP Firmware";
                BrowseFile1Button.Visible = true;
                BrowseFile2Button.Visible = has_coprocessor;
            } else
            if (DVLRadioButton.Checked) {
                BrowseFile1Button.Text = @"Browse DVL Master Firmware";
                BrowseFile2Button.Text = @"Browse DVL Channel Firmware";
                BrowseFile1Button.Visible = true;
                BrowseFile2Button.Visible = true;
            } else
            {
                BrowseFile1Button.Visible = false;
                BrowseFile2Button.Visible = false;
            }

            Installed2DateLabel.Text = "";
            Installed1DateLabel.Text = @"Installed revision: " + installed1version + Update_recommended(installed1version, GetSegment(FirmwareFile1Label.Text,DateRegex), File1ForceRadio, File1DenyRadio);
            if (has_coprocessor) Installed2DateLabel.Text = @"Installed revision: " + installed2version + Update_recommended(installed2version, GetSegment(FirmwareFile2Label.Text, DateRegex), File2ForceRadio, File2DenyRadio);

            string file1Date = GetSegment(FirmwareFile1Label.Text, DateRegex);
            if (file1Date == "") file1Date = UnknownVersion;
            string file2Date = GetSegment(FirmwareFile2Label.Text, DateRegex);
            if (file2Date == "") file2Date = UnknownVersion;

            File1DateLabel.Text = @"Firmware file revision: " + file1Date;
            File2DateLabel.Text = @"Firmware file revision: " + file2Date;
            if (bricked_mode)
            {
                File1ForceRadio.Checked = true;
                File2ForceRadio.Checked = true;
                File1DenyRadio.Enabled = false;
                File2DenyRadio.Enabled = false;
            }
            else
            {
                File1DenyRadio.Enabled = true;
                File2DenyRadio.Enabled = true;
            }


            string reasons = "";
            if (bricked_error) reasons +=
                "You are in bricked recovery mode, but the device is sending data.\n";
            if ((noweb1 & !file1browsed)) reasons += 
                "You need to browse for a file for the main processor.\n";
            if ((noweb2 & !file2browsed) & CoRevisionGroup.Visible) reasons +=
                "You need to browse for a file for the coprocessor.\n";
            if (!ROVLTXRadioButton.Checked && !ROVLRXRadioButton.Checked && !DVLRadioButton.Checked) reasons +=
                "None of the device radio buttons are clicked\n";
            if (!DVLRadioButton.Checked && (!MkIRadioButton.Checked && !MkIIRadioButton.Checked && !MkIIIRadioButton.Checked)) reasons +=
                "None of the revision (mark) ROVL radio buttons are clicked\n";
            if (filename1 == "") reasons +=
                "There is no main processor firmware file selected\n";
            if (has_coprocessor && filename2 == "") reasons +=
                "There is no coprocessor firmware file selected\n";


            if (reasons != "")
            {
                can_start = false;
                AutoFirmwareTooltip.SetToolTip(BeginButton, "This button starts the firmware process going.\n" +
                                                            "You need to correct the following issue(s) before starting:\n" 
                                                            + reasons);
                BeginButton.BackColor = Color.Red;
            }
            else
            {
                can_start = true;
                BeginButton.BackColor = Color.LightGreen;
                AutoFirmwareTooltip.SetToolTip(BeginButton, @"This button starts the firmware process going.");
                BeginButton.Enabled = true;
            }
        }

        private void ROVLRXRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked) UpdateUI();
        }

        private void BrowseFile1Button_Click(object sender, EventArgs e)
        {
            var fd = new OpenFileDialog();
            fd.Title = BrowseFile1Button.Text;
            fd.InitialDirectory = @"c:\";
            fd.Filter = @"ELF files | *.elf";
            fd.RestoreDirectory = true;

            if (fd.ShowDialog() == DialogResult.OK) {
                filename1 = fd.FileName;
                filepath1 = "";
                file1browsed = true;
            }
            UpdateUI();
        }

        private void BrowseFile2Button_Click(object sender, EventArgs e)
        {
            var fd = new OpenFileDialog();
            fd.Title = BrowseFile2Button.Text;
            fd.InitialDirectory = @"c:\";
            fd.Filter = @"ELF files | *.elf";
            fd.RestoreDirectory = true;

            if (fd.ShowDialog() == DialogResult.OK) {
                filename2 = fd.FileName;
                filepath2 = "";
                file2browsed = true;
            }
            UpdateUI();
        }

        private bool Name_MatchOK()
        {
            // This whole function is an unholy nest of logic that is basically the result of reversing out the matrix.
            // Probably the file should just look like the DVL stuff. I don't have the heart to rewrite this straightforward logic
            // It works just fine.

            bool compatible = false;

            // All the good Mark I stuff here...
            if (ROVLRXRadioButton.Checked && MkIRadioButton.Checked && IsSegment(filename1, ROVLRXRegex) && IsSegment(filename1, MkIRegex)) compatible = true;
            if (ROVLRXRadioButton.Checked && MkIIRadioButton.Checked && IsSegment(filename1, ROVLRXRegex) && IsSegment(filename1, MkIIRegex)) compatible = true;
            if (ROVLRXRadioButton.Checked && MkIIIRadioButton.Checked && IsSegment(filename1, ROVLRXRegex) && IsSegment(filename1, MkIIIRegex)) compatible = true;
            if (ROVLTXRadioButton.Checked && MkIRadioButton.Checked && IsSegment(filename1, ROVLTXRegex) && IsSegment(filename1, MkIRegex)) compatible = true;
            if (ROVLTXRadioButton.Checked && MkIIRadioButton.Checked && IsSegment(filename1, ROVLTXRegex) && IsSegment(filename1, MkIIRegex)) compatible = true;
            if (ROVLTXRadioButton.Checked && MkIIIRadioButton.Checked && IsSegment(filename1, ROVLTXRegex) && IsSegment(filename1, MkIIIRegex)) compatible = true;

            // For Mark III we need to distinguish between transponder and transmitter
            if (compatible && MkIIIRadioButton.Checked)
            {
                if (!((ROVLTXRadioButton.Checked && IsSegment(filename2, ROVLTPRegex) ||
                     (ROVLRXRadioButton.Checked && IsSegment(filename2, ROVLTXRegex))))) compatible = false;
            }

            // DVL
            if (DVLRadioButton.Checked && IsSegment(filename2, DVLChannelRegex) && IsSegment(filename1, DVLMasterRegex))
                compatible = true;

            if (compatible)
            {
                ProgresslogWriteLine("Filenames are compatible", true);
                return true;
            }

            var dr = MessageBox.Show("The firmware file name(s) do not match the type of device selected.\n" +
                                     "Loading incorrect firmware into a device will brick it, and you will\n" +
                                     "need to go to a lot of trouble to un-brick it. If you think you know\n" +
                                     "best, click OK to load these files. Otherwise click CANCEL to stop\n" +
                                     "and correct the issue.\n" +
                                     "Also, the newest revision checking may work incorrectly if the names\n" +
                                     "don't match.", "File Name Mismatch", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.Cancel) return false;
            return true; // yes, user clicked OK for some reason
        }

        /// <summary> Waits for something to happen - while waiting program responds to messages
        ///     so you can move windows, and cancel the wait </summary>  <param name="timeoutMs"> times out after this</param>
        /// <param name="interval"> how long to wait per check, in ms, ~40 is default. Set to 500 or so for message boxes</param>
        /// <param name="early"> if you provide this for what you want to see, it returns as soon as you see it, otherwise it goes to timeout.
        /// set it to "" to ignore it (ignoring not the same as matching an empty string; blank string parameter means at least one character must arrive within the deferral period) </param>
        /// <returns> true if we got what we wanted, false if there was a timeout or we aborted it. CHECK THE RETURN VALUE </returns>
        private bool WaitForLife(int timeoutMs, int interval = 40, string early = "")
        {
            var stopAt = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < stopAt)
            {
                if (comPort.BytesToRead > 0)
                {
                    comPort.ReadTimeout = interval; // So we don't hang too long on a ReadLine, so we keep up with reality, because the "bytes to read" can be delayed
                    while (comPort.BytesToRead > 0 && DateTime.Now < stopAt)
                    {
                        try
                        {
                            var x = comPort.ReadLine();
                            ProgresslogWriteLine("DEV> " + x);
                            if (x.ToLower().Contains(early))
                                return true;
                        }
                        catch
                        {
                            // ignored
                        }
                    }

                    if (early == "") return true;

                    Thread.Sleep(100); // Random wait time, greater than count 2000 in ping, which keeps it from reporting. Not inherently horrible to catch extraneous output
                }
            }
            return false;
        }

        /// <summary> Reads a firmware image from the web repository or from a local file </summary>
        private bool GetBinaries(string filepath, string filename, out byte[] ELFbinary, string procname)
        {
            if (filepath.StartsWith("http"))
            {
                try
                {
                    var responseTask = httpClient.GetByteArrayAsync(RepoRawPrefix + filename);
                    ELFbinary = responseTask.Result;
                    return true;
                }
                catch (Exception e)
                {
                    e.ToString(); // stop stupid warning
                    NotificationWindow.ShowWindow($"Unexpected failure when trying to download {procname} firmware from web.", "Failed Downloading", 0, this, true);
                    burn_started = false;
                    can_cancel = true;
                    ProgresslogWriteLine($"Unexpected failure when trying to download {procname} firmware from web.");
                    ELFbinary = null;
                    return false;
                }
            }
            else
            {
                try
                {
                    var fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                    ELFbinary = new byte[fs.Length];
                    fs.Read(ELFbinary, 0, ELFbinary.Length);
                    fs.Close();
                    return true;
                }
                catch (Exception e)
                {
                    e.ToString(); // Silence stupid warning
                    NotificationWindow.ShowWindow($"Unexpected failure when trying to download {procname} firmware from file.", "Failed Downloading", 0, this, true);
                    burn_started = false;
                    can_cancel = true;
                    ProgresslogWriteLine($"Unexpected failure when trying to download {procname} firmware from file.");
                    ELFbinary = null;
                    return false;
                }
            }
        }

        private void BeginButton_Click(object sender, EventArgs e)
        {
            try
            {
                // This is the main firmware load execution code

                if (!can_start) return;
                if (burn_started || burn_completed) return;
                if (!Name_MatchOK()) return;

                install1 = File1ForceRadio.Checked;
                install2 = false;
                if (has_coprocessor && File2ForceRadio.Checked) install2 = true;
                if (!install1 && !install2)
                {
                    ProgresslogWriteLine("No files selected for downloading into device", true);
                    ProgresslogWriteLine("No firmware requested to download, cancel/done to exit.", true);
                    return;
                }

                ProgresslogWriteLine("Starting firmware load process", true);
                burn_started = true;
                can_cancel = false;
                BeginButton.Enabled = false;

                if (DVLRadioButton.Checked)
                {
                    DoDVLLoad();
                    return;
                }

                if (install1)
                {
                    ProgresslogWriteLine("Starting firmware write to main processor", true);
                    byte[] ELFbinary;
                    if (!GetBinaries(filepath1, filename1, out ELFbinary, "Main Processor")) return;

                    // Now the firmware is in an array, so look to doing the write
                    if (!bricked_mode)
                    {
                        ProgresslogWriteLine("Putting device into bootload mode", true);
                        comPort.Write("\nBOOT\n");
                        Thread.Sleep(1500);
                        comPort.DiscardInBuffer();
                    }

                    new SerialBootloader(MyParent.ROVSerialPort, "\nBOOT\n", ROVLRXRadioButton.Checked ? "ROVL-RX" : "ROVL-TX", true, OutputWindow, ProgressText, downloadBar, ELFbinary);
                    var good = OutputWindow.Text.Contains("Firmware was installed successfully!");
                    if (!good)
                    {
                        NotificationWindow.ShowWindow("Firmware download to main processor has failed.\n\n" +
                                                      "We recommend you examine the log window to determine the\n" +
                                                      "problem, close the firmware window, correct the problem,\n" +
                                                      "cycle power on the device, and try again.\n\n" +
                                                      "If you can't figure out the problem, get a screen capture to\n" +
                                                      "show to Ostrander Marine support.", "Download Failed", 0, this, true);
                        can_cancel = true;
                        return;
                    }
                    ProgresslogWriteLine("Waiting for main processor to reboot", true);
                    comPort.DiscardInBuffer();  // We don't need to data dump from the ping as it restarts. Don't want to see all that noise
                    var boot = WaitForLife(15000);
                    if (boot) ProgresslogWriteLine("Device is rebooted", false); else
                    {
                        ProgresslogWriteLine("Device may not have rebooted", false);
                        can_cancel = true;
                    }

                    Thread.Sleep(1000); // settle time

                    if (bricked_mode)
                    {
                        ProgresslogWriteLine("Checking for additional setup required", true);

                        // The new firmware reboots into receive only ping mode. Which is fine, as long as that is how you wanted it.
                        // There is nothing you can do about it unless you want another reboot - so handle commands here here.

                        if (ROVLRXRadioButton.Checked && MkIIRadioButton.Checked)
                        {
                            ProgresslogWriteLine("Setting receiver to channel A", true);
                            comPort.Write("IA\n"); // This might work
                            Thread.Sleep(3000);
                            ProgresslogWriteLine("Setting receiver to Mk II", true);
                            comPort.Write("@2\n");
                            Thread.Sleep(1000);
                            comPort.DiscardInBuffer();  // We don't need to data dump from the ping as it restarts. Don't want to see all that noise
                            WaitForLife(15000, 100);    // Wait until ping stops
                        }

                        if (ROVLRXRadioButton.Checked && MkIIIRadioButton.Checked)
                        {
                            ProgresslogWriteLine("Setting receiver to Mk III", true);
                            comPort.Write("@3\n");
                            Thread.Sleep(1000);
                            comPort.DiscardInBuffer();  // We don't need to data dump from the ping as it restarts. Don't want to see all that noise
                            WaitForLife(15000, 100);    // Wait until ping stops
                        }

                        if (ROVLTXRadioButton.Checked && MkIIRadioButton.Checked)
                        {
                            ProgresslogWriteLine("Setting transmitter to channel A", true);
                            comPort.Write("IA\n"); // This might work
                            Thread.Sleep(1000);
                            ProgresslogWriteLine("Setting transmitter to Mk II", true);
                            comPort.Write("@2\n");
                            Thread.Sleep(1000);
                            ProgresslogWriteLine("Turning off Device ID", true);
                            comPort.Write("LOFF\n"); // Device ID  simply can't be turned off when in revision III bricked mode
                                                     // It works at all other times. Don't know why. Hardware related.
                            Thread.Sleep(1000);
                            comPort.DiscardInBuffer();  // We don't need to data dump from the ping as it restarts. Don't want to see all that noise
                            WaitForLife(15000, 100);    // Wait until ping stops
                        }

                        if (ROVLTXRadioButton.Checked && MkIIIRadioButton.Checked)
                        {
                            ProgresslogWriteLine("Setting transmitter to Mk III", true);
                            comPort.Write("@3P\n"); // Transceiver
                            Thread.Sleep(1000);
                            comPort.DiscardInBuffer();  // We don't need to data dump from the ping as it restarts. Don't want to see all that noise
                            WaitForLife(11000, 100);    // Wait until ping stops
                        }

                        ProgresslogWriteLine("End additional setup", true);
                        can_cancel = true;
                    }
                }

                // Now on to the install of the coprocessor

                if (install2)
                {
                    byte[] ELFbinary2;
                    if (!GetBinaries(filepath2, filename2, out ELFbinary2, "Coprocessor")) return;

                    // Now the firmware is in an array, so look to doing the write
                    ProgresslogWriteLine("Starting firmware write to coprocessor", true);
                    Thread.Sleep(1000);
                    comPort.DiscardInBuffer();   // dump the uber data stream from the main processor pings
                    if (!bricked_mode)
                    {
                        ProgresslogWriteLine("Opening command tunnel to coprocessor", true);
                        comPort.Write("---\n"); // This allows you to get commands to the lower CPU (actually, to the Ethernet MCU, which relays them)
                        Thread.Sleep(1000);
                        ProgresslogWriteLine("Putting coprocessor into delayed bootload mode", true);
                        comPort.Write("?\n?\n");  // Just flush out the pipe
                        WaitForLife(1500, 500);
                        comPort.Write("BOOTD\n"); // This will allow the main processor to do this so that the coprocessor can be loaded, because the way of doing it without this delay doesn't work on ROVL.
                        Thread.Sleep(3000);
                        ProgresslogWriteLine("Closing command tunnel to coprocessor", true);
                        comPort.Write("+++\n"); // turn off the command mode, because you might not get to this point if the boot over the protocol doesn't get started, and you don't have to power cycle the ROVL
                                                // Probably you don't even need to do this!
                        Thread.Sleep(1000); // settle time
                        comPort.DiscardInBuffer();  // dump the uber data stream from the main processor pings
                    } // These steps are only needed if we are not invoking from bricked mode
                    ProgresslogWriteLine("Opening bootload protocol tunnel to coprocessor", true);
                    comPort.Write("===\n"); // this only has to be done ONCE! You don't have to redo it to send lots of blocks - so it should move out of the COB
                    Thread.Sleep(1000);
                    comPort.DiscardInBuffer();  // dump the uber data stream from the main processor pings

                    new SerialBootloader(MyParent.ROVSerialPort, "\nBOOT\n", "ROVL Coprocessor", true, OutputWindow, ProgressText, downloadBar, ELFbinary2);
                    var good = OutputWindow.Text.Contains("Firmware was installed successfully!");

                    ProgresslogWriteLine("Closing bootload protocol tunnel to coprocessor", true);
                    try { 
                        MyParent.ROVSerialPort.Parity = Parity.Even;
                        Thread.Sleep(1200);
                        MyParent.ROVSerialPort.Write("+++\n");    // End protocol
                        MyParent.ROVSerialPort.Parity = Parity.None;
                    }
                    catch {
                    }
                    Thread.Sleep(1000); // settle time

                    if (!good)
                    {
                        NotificationWindow.ShowWindow("Firmware download to main processor has failed.\n\n" +
                                                      "We recommend you examine the log window to determine the\n" +
                                                      "problem, close the firmware window, correct the problem,\n" +
                                                      "cycle power on the device, and try again.\n\n" +
                                                      "If you can't figure out the problem, get a screen capture to\n" +
                                                      "show to Ostrander Marine support.", "Download Failed", 0, this, true);
                        can_cancel = true;
                        return;
                    }

                    if (bricked_mode)
                    { // Now in regular mode it gets done by the main processor at boot
                        // However, I think there may be no way to enter sim mode unless you do this.
                        // What happens is +++ says SIM, and if you tell it to start coded fast, it says it's going to
                        // but the model never seems to boot
                        ProgresslogWriteLine("Checking for additional setup required", true);

                        if (ROVLRXRadioButton.Checked && MkIIIRadioButton.Checked)
                        {
                            ProgresslogWriteLine("Opening command tunnel to coprocessor", true);
                            comPort.Write("---\n"); // This allows you to get commands to the lower CPU (actually, to the Ethernet MCU, which relays them)
                            Thread.Sleep(1000); 
                            ProgresslogWriteLine("Setting coprocessor to Mk III", true);
                            comPort.Write("?\n?\n");  // Just flush out the pipe
                            WaitForLife(1500, 500);
                            comPort.Write("@3C\n");
                            Thread.Sleep(6000);
                            ProgresslogWriteLine("Closing command tunnel to coprocessor", true);
                            comPort.Write("+++\n"); // turn off the command mode, because you might not get to this point if the boot over the protocol doesn't get started, and you don't have to power cycle the ROVL
                            Thread.Sleep(1000); // settle time
                            comPort.DiscardInBuffer();  // dump the uber data stream from the main processor pings
                        }

                        ProgresslogWriteLine("End additional setup", true);
                        can_cancel = true;
                    }
                }

                if (bricked_mode && install1)
                {
                    // Yet more workaround. For some reason you can't turn off Device ID while in bricked mode
                    // but you can in regular mode. So this will turn it off after bricked mode install.
                    // If you turn it off via the command line, the var in ROM gets updated, and there is no longer
                    // the weirdness that causes in the main loop.
                    if (ROVLRXRadioButton.Checked && MkIIIRadioButton.Checked)
                    {
                        ProgresslogWriteLine("Turning off Device ID", true);
                        comPort.Write("LOFF\n");
                        Thread.Sleep(1000);
                        comPort.DiscardInBuffer();  // We don't need to data dump from the ping as it restarts. Don't want to see all that noise
                        WaitForLife(15000, 100);    // Wait until ping stops
                    }

                }

                ProgresslogWriteLine("Process complete, you should cancel/end the firmware loader now.", true);
                can_cancel = true;
            }
            catch (System.InvalidOperationException)
            {
                NotificationWindow.ShowWindow("There is a problem with the COM port, did you unplug it?\n\n" +
                                                "Unfortunately, there is not much that can be done to\n" +
                                                "fix this. Dismiss this notification, cancel the firmware\n" +
                                                "window, and resolve the COM port problem.", "Invalid Operation", 0, this, true);
                can_cancel = true;

                return;
            }
        }


        /// <summary> Like BeginButton but for the DVL version </summary>
        private void DoDVLLoad()
        {
            byte[] masterELF;
            if (!GetBinaries(filepath1, filename1, out masterELF, "DVL-Master")) return;

            byte[] channelELF;
            if (!GetBinaries(filepath2, filename2, out channelELF, "DVL-Channel")) return;

            if (bricked_mode)
            {
                // In non-bricked mode, these steps are done by the master processor
                // In brick mode, do master here, but channel happens in DVL main panel
                ProgresslogWriteLine("Starting firmware write to DVL main processor", true);

                comPort.DiscardInBuffer();  // Flush out the ping stream, as the box will restart
                new SerialBootloader(MyParent.DVLSerialPort, "\nBOOT\n", "DVL-Master", true, OutputWindow, ProgressText, downloadBar, masterELF);
                var good = OutputWindow.Text.Contains("Firmware was installed successfully!");
                if (!good)
                {
                    NotificationWindow.ShowWindow("Firmware download to main processor has failed.\n\n" +
                                           "We recommend you examine the log window to determine the\n" +
                                           "problem, close the firmware window, correct the problem,\n" +
                                           "cycle power on the device, and try again.\n\n" +
                                           "If you can't figure out the problem, get a screen capture to\n" +
                                           "show to Ostrander Marine support.", "Download Failed", 0, this, true);
                    can_cancel = true;
                    return;
                }
                ProgresslogWriteLine("Waiting for master processor to reboot", true);
                comPort.DiscardInBuffer();  // We don't need to data dump from the ping as it restarts. Don't want to see all that noise
                var boot = WaitForLife(120000, 100, "master processor boot complete"); // stop when this message appears, give it 2 minutes to get there
                if (boot) ProgresslogWriteLine("Device is rebooted", true); else
                {
                    ProgresslogWriteLine("Device may not have rebooted", true);
                    can_cancel = true;
                }

                // End of steps done by the main processor

                ProgresslogWriteLine("Checking for additional setup required", true);

                ProgresslogWriteLine("End additional setup", true);

                // we dont have a port open in bricked mode, so give it to the so far uninstantiated DVL Window
                MyParent.dvlcmdWindow.channel_firmware = channelELF; // Store the results for the DVL command window to use
                // Channel will be written by the DVL command window, which is up and ready
                NotificationWindow.ShowWindow("Firmware for the master processor has been installed.\n" +
                                               "The firmware installation will continue with the\n" +
                                               "channel processors in the main DVL Command Window. Wait for it to complete.", "Master Firmware Installed", 0, this, false);
            }
            else
            {
                // In non bricked mode, the main processor on the DVL leaks out its COM port, so we have to load the Channel processor
                // by the method of passing the firmware to the DVL command window

                // in non-bricked mode, leave the master at null to skip installing it - you cannot set one and not the other
                MyParent.dvlcmdWindow.channel_firmware = install2 ? channelELF : null; 
                MyParent.dvlcmdWindow.master_firmware = install1 ? masterELF : null; 
                NotificationWindow.ShowWindow("Firmware for the DVL processors is ready to install. The firmware\n" +
                                               "installation will continue in the main DVL Command Window. Wait \n" +
                                               "for it to complete.", "Firmware Ready to Install", 20, this, false);


            }
            can_cancel = true;
            Application.DoEvents();
            Thread.Sleep(1000);
            ExitProcessing();
            can_cancel = true;
            MyParent.dvlcmdWindow.TriggerFirmwareLoad(); // This takes care of loading the mag unit WITHIN the DVL command window, because that is the only one that leaks the COM port up to the upper layers
        }

        #endregion
      

        private void AutoFirmwareWindow_MouseEnter(object sender, EventArgs e)
        {
            Focus();
        }

        private TextReader readme;
        private void ReadmeButton_Click(object sender, EventArgs e)
        {
            string readmeKey;

            if (DVLRadioButton.Checked) readmeKey = DVLReadme; else readmeKey = ROVLReadme;

            var filename = NewestFile(readmeKey);
            if (filename != null)
            {
                try { 
                    var responseTask = httpClient.GetStringAsync(RepoRawPrefix + filename);
                    readme = new TextReader(readmeKey, responseTask.Result);
                }
                catch {
                    readme = new TextReader(readmeKey, "No readme file available -- do you have an internet connection?");
                }
            } else
            {
                readme = new TextReader(readmeKey, "No readme file available -- do you have an internet connection?");
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.FilenameTextbox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.AutoFirmwareTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.BeginButton = new System.Windows.Forms.Button();
            this.OutputWindow = new System.Windows.Forms.TextBox();
            this.DeviceGroupBox = new System.Windows.Forms.GroupBox();
            this.DVLRadioButton = new System.Windows.Forms.RadioButton();
            this.ROVLTXRadioButton = new System.Windows.Forms.RadioButton();
            this.ROVLRXRadioButton = new System.Windows.Forms.RadioButton();
            this.RevisionGroupBox = new System.Windows.Forms.GroupBox();
            this.MkIIIRadioButton = new System.Windows.Forms.RadioButton();
            this.MkIRadioButton = new System.Windows.Forms.RadioButton();
            this.MkIIRadioButton = new System.Windows.Forms.RadioButton();
            this.FirmwareGroupbox = new System.Windows.Forms.GroupBox();
            this.BrowseFile2Button = new System.Windows.Forms.Button();
            this.BrowseFile1Button = new System.Windows.Forms.Button();
            this.FirmwareFile2Label = new System.Windows.Forms.Label();
            this.FirmwareFile1Label = new System.Windows.Forms.Label();
            this.CancelButtonX = new System.Windows.Forms.Button();
            this.Portlabel = new System.Windows.Forms.Label();
            this.Installed1DateLabel = new System.Windows.Forms.Label();
            this.Installed2DateLabel = new System.Windows.Forms.Label();
            this.downloadBar = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.MainRevisionGroup = new System.Windows.Forms.GroupBox();
            this.File1DenyRadio = new System.Windows.Forms.RadioButton();
            this.File1ForceRadio = new System.Windows.Forms.RadioButton();
            this.File1DateLabel = new System.Windows.Forms.Label();
            this.CoRevisionGroup = new System.Windows.Forms.GroupBox();
            this.File2DenyRadio = new System.Windows.Forms.RadioButton();
            this.File2ForceRadio = new System.Windows.Forms.RadioButton();
            this.File2DateLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ProgressText = new System.Windows.Forms.Label();
            this.ReadmeButton = new System.Windows.Forms.Button();
            this.DeviceGroupBox.SuspendLayout();
            this.RevisionGroupBox.SuspendLayout();
            this.FirmwareGroupbox.SuspendLayout();
            this.MainRevisionGroup.SuspendLayout();
            this.CoRevisionGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // FilenameTextbox
            // 
            this.FilenameTextbox.Location = new System.Drawing.Point(383, 517);
            this.FilenameTextbox.Multiline = true;
            this.FilenameTextbox.Name = "FilenameTextbox";
            this.FilenameTextbox.ReadOnly = true;
            this.FilenameTextbox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.FilenameTextbox.Size = new System.Drawing.Size(381, 216);
            this.FilenameTextbox.TabIndex = 0;
            this.FilenameTextbox.Visible = false;
            this.FilenameTextbox.WordWrap = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(482, 489);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(221, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Files found in the firmware directory on Github";
            this.label1.Visible = false;
            // 
            // AutoFirmwareTooltip
            // 
            this.AutoFirmwareTooltip.AutoPopDelay = 15000;
            this.AutoFirmwareTooltip.InitialDelay = 500;
            this.AutoFirmwareTooltip.ReshowDelay = 100;
            // 
            // BeginButton
            // 
            this.BeginButton.Location = new System.Drawing.Point(10, 289);
            this.BeginButton.Name = "BeginButton";
            this.BeginButton.Size = new System.Drawing.Size(99, 28);
            this.BeginButton.TabIndex = 4;
            this.BeginButton.Text = "Begin";
            this.BeginButton.UseVisualStyleBackColor = true;
            this.BeginButton.Click += new System.EventHandler(this.BeginButton_Click);
            // 
            // OutputWindow
            // 
            this.OutputWindow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OutputWindow.Location = new System.Drawing.Point(10, 343);
            this.OutputWindow.Multiline = true;
            this.OutputWindow.Name = "OutputWindow";
            this.OutputWindow.ReadOnly = true;
            this.OutputWindow.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.OutputWindow.Size = new System.Drawing.Size(769, 141);
            this.OutputWindow.TabIndex = 5;
            // 
            // DeviceGroupBox
            // 
            this.DeviceGroupBox.Controls.Add(this.DVLRadioButton);
            this.DeviceGroupBox.Controls.Add(this.ROVLTXRadioButton);
            this.DeviceGroupBox.Controls.Add(this.ROVLRXRadioButton);
            this.DeviceGroupBox.Location = new System.Drawing.Point(10, 35);
            this.DeviceGroupBox.Name = "DeviceGroupBox";
            this.DeviceGroupBox.Size = new System.Drawing.Size(196, 86);
            this.DeviceGroupBox.TabIndex = 6;
            this.DeviceGroupBox.TabStop = false;
            this.DeviceGroupBox.Text = "Device Type";
            // 
            // DVLRadioButton
            // 
            this.DVLRadioButton.AutoSize = true;
            this.DVLRadioButton.Location = new System.Drawing.Point(6, 65);
            this.DVLRadioButton.Name = "DVLRadioButton";
            this.DVLRadioButton.Size = new System.Drawing.Size(46, 17);
            this.DVLRadioButton.TabIndex = 2;
            this.DVLRadioButton.TabStop = true;
            this.DVLRadioButton.Text = "DVL";
            this.DVLRadioButton.UseVisualStyleBackColor = true;
            this.DVLRadioButton.CheckedChanged += new System.EventHandler(this.DVLRadioButton_CheckedChanged);
            // 
            // ROVLTXRadioButton
            // 
            this.ROVLTXRadioButton.AutoSize = true;
            this.ROVLTXRadioButton.Location = new System.Drawing.Point(6, 42);
            this.ROVLTXRadioButton.Name = "ROVLTXRadioButton";
            this.ROVLTXRadioButton.Size = new System.Drawing.Size(184, 17);
            this.ROVLTXRadioButton.TabIndex = 1;
            this.ROVLTXRadioButton.TabStop = true;
            this.ROVLTXRadioButton.Text = "ROVL Transmitter or Transponder";
            this.ROVLTXRadioButton.UseVisualStyleBackColor = true;
            this.ROVLTXRadioButton.CheckedChanged += new System.EventHandler(this.ROVLRXRadioButton_CheckedChanged);
            // 
            // ROVLRXRadioButton
            // 
            this.ROVLRXRadioButton.AutoSize = true;
            this.ROVLRXRadioButton.Location = new System.Drawing.Point(6, 19);
            this.ROVLRXRadioButton.Name = "ROVLRXRadioButton";
            this.ROVLRXRadioButton.Size = new System.Drawing.Size(171, 17);
            this.ROVLRXRadioButton.TabIndex = 0;
            this.ROVLRXRadioButton.TabStop = true;
            this.ROVLRXRadioButton.Text = "ROVL Receiver or Transceiver";
            this.ROVLRXRadioButton.UseVisualStyleBackColor = true;
            this.ROVLRXRadioButton.CheckedChanged += new System.EventHandler(this.ROVLRXRadioButton_CheckedChanged);
            // 
            // RevisionGroupBox
            // 
            this.RevisionGroupBox.Controls.Add(this.MkIIIRadioButton);
            this.RevisionGroupBox.Controls.Add(this.MkIRadioButton);
            this.RevisionGroupBox.Controls.Add(this.MkIIRadioButton);
            this.RevisionGroupBox.Location = new System.Drawing.Point(212, 35);
            this.RevisionGroupBox.Name = "RevisionGroupBox";
            this.RevisionGroupBox.Size = new System.Drawing.Size(128, 86);
            this.RevisionGroupBox.TabIndex = 7;
            this.RevisionGroupBox.TabStop = false;
            this.RevisionGroupBox.Text = "Mark/Revision Level";
            // 
            // MkIIIRadioButton
            // 
            this.MkIIIRadioButton.AutoSize = true;
            this.MkIIIRadioButton.Location = new System.Drawing.Point(6, 65);
            this.MkIIIRadioButton.Name = "MkIIIRadioButton";
            this.MkIIIRadioButton.Size = new System.Drawing.Size(52, 17);
            this.MkIIIRadioButton.TabIndex = 3;
            this.MkIIIRadioButton.Text = "Mk III";
            this.MkIIIRadioButton.UseVisualStyleBackColor = true;
            this.MkIIIRadioButton.CheckedChanged += new System.EventHandler(this.ROVLRXRadioButton_CheckedChanged);
            // 
            // MkIRadioButton
            // 
            this.MkIRadioButton.AutoSize = true;
            this.MkIRadioButton.Location = new System.Drawing.Point(6, 19);
            this.MkIRadioButton.Name = "MkIRadioButton";
            this.MkIRadioButton.Size = new System.Drawing.Size(46, 17);
            this.MkIRadioButton.TabIndex = 2;
            this.MkIRadioButton.Text = "Mk I";
            this.MkIRadioButton.UseVisualStyleBackColor = true;
            this.MkIRadioButton.CheckedChanged += new System.EventHandler(this.ROVLRXRadioButton_CheckedChanged);
            // 
            // MkIIRadioButton
            // 
            this.MkIIRadioButton.AutoSize = true;
            this.MkIIRadioButton.Location = new System.Drawing.Point(6, 42);
            this.MkIIRadioButton.Name = "MkIIRadioButton";
            this.MkIIRadioButton.Size = new System.Drawing.Size(49, 17);
            this.MkIIRadioButton.TabIndex = 1;
            this.MkIIRadioButton.Text = "Mk II";
            this.MkIIRadioButton.UseVisualStyleBackColor = true;
            this.MkIIRadioButton.CheckedChanged += new System.EventHandler(this.ROVLRXRadioButton_CheckedChanged);
            // 
            // FirmwareGroupbox
            // 
            this.FirmwareGroupbox.Controls.Add(this.BrowseFile2Button);
            this.FirmwareGroupbox.Controls.Add(this.BrowseFile1Button);
            this.FirmwareGroupbox.Controls.Add(this.FirmwareFile2Label);
            this.FirmwareGroupbox.Controls.Add(this.FirmwareFile1Label);
            this.FirmwareGroupbox.Location = new System.Drawing.Point(351, 35);
            this.FirmwareGroupbox.Name = "FirmwareGroupbox";
            this.FirmwareGroupbox.Size = new System.Drawing.Size(437, 86);
            this.FirmwareGroupbox.TabIndex = 8;
            this.FirmwareGroupbox.TabStop = false;
            this.FirmwareGroupbox.Text = "Firmware Files";
            // 
            // BrowseFile2Button
            // 
            this.BrowseFile2Button.Location = new System.Drawing.Point(214, 59);
            this.BrowseFile2Button.Name = "BrowseFile2Button";
            this.BrowseFile2Button.Size = new System.Drawing.Size(199, 20);
            this.BrowseFile2Button.TabIndex = 11;
            this.BrowseFile2Button.Text = "Browse for ROVL-RX Firmware";
            this.BrowseFile2Button.UseVisualStyleBackColor = true;
            this.BrowseFile2Button.Click += new System.EventHandler(this.BrowseFile2Button_Click);
            // 
            // BrowseFile1Button
            // 
            this.BrowseFile1Button.Location = new System.Drawing.Point(9, 59);
            this.BrowseFile1Button.Name = "BrowseFile1Button";
            this.BrowseFile1Button.Size = new System.Drawing.Size(199, 20);
            this.BrowseFile1Button.TabIndex = 10;
            this.BrowseFile1Button.Text = "Browse for ROVL-RX Firmware";
            this.BrowseFile1Button.UseVisualStyleBackColor = true;
            this.BrowseFile1Button.Click += new System.EventHandler(this.BrowseFile1Button_Click);
            // 
            // FirmwareFile2Label
            // 
            this.FirmwareFile2Label.AutoSize = true;
            this.FirmwareFile2Label.Location = new System.Drawing.Point(6, 38);
            this.FirmwareFile2Label.Name = "FirmwareFile2Label";
            this.FirmwareFile2Label.Size = new System.Drawing.Size(16, 13);
            this.FirmwareFile2Label.TabIndex = 1;
            this.FirmwareFile2Label.Text = "---";
            // 
            // FirmwareFile1Label
            // 
            this.FirmwareFile1Label.AutoSize = true;
            this.FirmwareFile1Label.Location = new System.Drawing.Point(6, 16);
            this.FirmwareFile1Label.Name = "FirmwareFile1Label";
            this.FirmwareFile1Label.Size = new System.Drawing.Size(16, 13);
            this.FirmwareFile1Label.TabIndex = 0;
            this.FirmwareFile1Label.Text = "---";
            // 
            // CancelButtonX
            // 
            this.CancelButtonX.Location = new System.Drawing.Point(115, 289);
            this.CancelButtonX.Name = "CancelButtonX";
            this.CancelButtonX.Size = new System.Drawing.Size(99, 28);
            this.CancelButtonX.TabIndex = 9;
            this.CancelButtonX.Text = "Cancel/Done";
            this.CancelButtonX.UseVisualStyleBackColor = true;
            this.CancelButtonX.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // Portlabel
            // 
            this.Portlabel.AutoSize = true;
            this.Portlabel.Location = new System.Drawing.Point(18, 11);
            this.Portlabel.Name = "Portlabel";
            this.Portlabel.Size = new System.Drawing.Size(16, 13);
            this.Portlabel.TabIndex = 10;
            this.Portlabel.Text = "---";
            // 
            // Installed1DateLabel
            // 
            this.Installed1DateLabel.AutoSize = true;
            this.Installed1DateLabel.Location = new System.Drawing.Point(6, 16);
            this.Installed1DateLabel.Name = "Installed1DateLabel";
            this.Installed1DateLabel.Size = new System.Drawing.Size(16, 13);
            this.Installed1DateLabel.TabIndex = 11;
            this.Installed1DateLabel.Text = "---";
            // 
            // Installed2DateLabel
            // 
            this.Installed2DateLabel.AutoSize = true;
            this.Installed2DateLabel.Location = new System.Drawing.Point(6, 16);
            this.Installed2DateLabel.Name = "Installed2DateLabel";
            this.Installed2DateLabel.Size = new System.Drawing.Size(16, 13);
            this.Installed2DateLabel.TabIndex = 13;
            this.Installed2DateLabel.Text = "---";
            // 
            // downloadBar
            // 
            this.downloadBar.Location = new System.Drawing.Point(258, 305);
            this.downloadBar.Name = "downloadBar";
            this.downloadBar.Size = new System.Drawing.Size(165, 15);
            this.downloadBar.TabIndex = 91;
            this.downloadBar.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(255, 289);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 92;
            this.label2.Text = "Progress:";
            // 
            // MainRevisionGroup
            // 
            this.MainRevisionGroup.Controls.Add(this.File1DenyRadio);
            this.MainRevisionGroup.Controls.Add(this.File1ForceRadio);
            this.MainRevisionGroup.Controls.Add(this.File1DateLabel);
            this.MainRevisionGroup.Controls.Add(this.Installed1DateLabel);
            this.MainRevisionGroup.Location = new System.Drawing.Point(12, 136);
            this.MainRevisionGroup.Name = "MainRevisionGroup";
            this.MainRevisionGroup.Size = new System.Drawing.Size(370, 110);
            this.MainRevisionGroup.TabIndex = 93;
            this.MainRevisionGroup.TabStop = false;
            this.MainRevisionGroup.Text = "Revision Status for Main/Master Processor";
            // 
            // File1DenyRadio
            // 
            this.File1DenyRadio.AutoSize = true;
            this.File1DenyRadio.Location = new System.Drawing.Point(9, 83);
            this.File1DenyRadio.Name = "File1DenyRadio";
            this.File1DenyRadio.Size = new System.Drawing.Size(352, 17);
            this.File1DenyRadio.TabIndex = 14;
            this.File1DenyRadio.TabStop = true;
            this.File1DenyRadio.Text = "Don't install Main Processor (even if already installed firmware is older)";
            this.File1DenyRadio.UseVisualStyleBackColor = true;
            // 
            // File1ForceRadio
            // 
            this.File1ForceRadio.AutoSize = true;
            this.File1ForceRadio.Location = new System.Drawing.Point(9, 60);
            this.File1ForceRadio.Name = "File1ForceRadio";
            this.File1ForceRadio.Size = new System.Drawing.Size(331, 17);
            this.File1ForceRadio.TabIndex = 13;
            this.File1ForceRadio.TabStop = true;
            this.File1ForceRadio.Text = "Install Main Processor (even if already installed firmware is newer)";
            this.File1ForceRadio.UseVisualStyleBackColor = true;
            // 
            // File1DateLabel
            // 
            this.File1DateLabel.AutoSize = true;
            this.File1DateLabel.Location = new System.Drawing.Point(6, 35);
            this.File1DateLabel.Name = "File1DateLabel";
            this.File1DateLabel.Size = new System.Drawing.Size(16, 13);
            this.File1DateLabel.TabIndex = 12;
            this.File1DateLabel.Text = "---";
            // 
            // CoRevisionGroup
            // 
            this.CoRevisionGroup.Controls.Add(this.File2DenyRadio);
            this.CoRevisionGroup.Controls.Add(this.File2ForceRadio);
            this.CoRevisionGroup.Controls.Add(this.File2DateLabel);
            this.CoRevisionGroup.Controls.Add(this.Installed2DateLabel);
            this.CoRevisionGroup.Location = new System.Drawing.Point(388, 136);
            this.CoRevisionGroup.Name = "CoRevisionGroup";
            this.CoRevisionGroup.Size = new System.Drawing.Size(400, 110);
            this.CoRevisionGroup.TabIndex = 94;
            this.CoRevisionGroup.TabStop = false;
            this.CoRevisionGroup.Text = "Revision Status for Coprocessor/Channel Processor";
            // 
            // File2DenyRadio
            // 
            this.File2DenyRadio.AutoSize = true;
            this.File2DenyRadio.Location = new System.Drawing.Point(9, 83);
            this.File2DenyRadio.Name = "File2DenyRadio";
            this.File2DenyRadio.Size = new System.Drawing.Size(338, 17);
            this.File2DenyRadio.TabIndex = 16;
            this.File2DenyRadio.TabStop = true;
            this.File2DenyRadio.Text = "Don't install Coprocessor (even if already installed firmware is older)";
            this.File2DenyRadio.UseVisualStyleBackColor = true;
            // 
            // File2ForceRadio
            // 
            this.File2ForceRadio.AutoSize = true;
            this.File2ForceRadio.Location = new System.Drawing.Point(9, 60);
            this.File2ForceRadio.Name = "File2ForceRadio";
            this.File2ForceRadio.Size = new System.Drawing.Size(317, 17);
            this.File2ForceRadio.TabIndex = 15;
            this.File2ForceRadio.TabStop = true;
            this.File2ForceRadio.Text = "Install Coprocessor (even if already installed firmware is newer)";
            this.File2ForceRadio.UseVisualStyleBackColor = true;
            // 
            // File2DateLabel
            // 
            this.File2DateLabel.AutoSize = true;
            this.File2DateLabel.Location = new System.Drawing.Point(6, 35);
            this.File2DateLabel.Name = "File2DateLabel";
            this.File2DateLabel.Size = new System.Drawing.Size(16, 13);
            this.File2DateLabel.TabIndex = 14;
            this.File2DateLabel.Text = "---";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 327);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(111, 13);
            this.label5.TabIndex = 98;
            this.label5.Text = "Progress Log Window";
            // 
            // ProgressText
            // 
            this.ProgressText.BackColor = System.Drawing.Color.Yellow;
            this.ProgressText.Location = new System.Drawing.Point(306, 289);
            this.ProgressText.MaximumSize = new System.Drawing.Size(481, 13);
            this.ProgressText.Name = "ProgressText";
            this.ProgressText.Size = new System.Drawing.Size(458, 13);
            this.ProgressText.TabIndex = 99;
            this.ProgressText.Text = "===============================================================================";
            // 
            // ReadmeButton
            // 
            this.ReadmeButton.Location = new System.Drawing.Point(294, 253);
            this.ReadmeButton.Name = "ReadmeButton";
            this.ReadmeButton.Size = new System.Drawing.Size(183, 28);
            this.ReadmeButton.TabIndex = 100;
            this.ReadmeButton.Text = "View Readme / See What's New";
            this.ReadmeButton.UseVisualStyleBackColor = true;
            this.ReadmeButton.Click += new System.EventHandler(this.ReadmeButton_Click);
            // 
            // RovlDvl75FirmwareWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(793, 488);
            this.ControlBox = false;
            this.Controls.Add(this.ReadmeButton);
            this.Controls.Add(this.ProgressText);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.CoRevisionGroup);
            this.Controls.Add(this.MainRevisionGroup);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.downloadBar);
            this.Controls.Add(this.Portlabel);
            this.Controls.Add(this.CancelButtonX);
            this.Controls.Add(this.FirmwareGroupbox);
            this.Controls.Add(this.RevisionGroupBox);
            this.Controls.Add(this.DeviceGroupBox);
            this.Controls.Add(this.OutputWindow);
            this.Controls.Add(this.BeginButton);
            this.Controls.Add(this.FilenameTextbox);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(809, 527);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(809, 527);
            this.Name = "RovlDvl75FirmwareWindow";
            this.Text = "AutoFirmware";
            this.LocationChanged += new System.EventHandler(this.AutoFirmwareWindow_LocationChanged);
            this.MouseEnter += new System.EventHandler(this.AutoFirmwareWindow_MouseEnter);
            this.DeviceGroupBox.ResumeLayout(false);
            this.DeviceGroupBox.PerformLayout();
            this.RevisionGroupBox.ResumeLayout(false);
            this.RevisionGroupBox.PerformLayout();
            this.FirmwareGroupbox.ResumeLayout(false);
            this.FirmwareGroupbox.PerformLayout();
            this.MainRevisionGroup.ResumeLayout(false);
            this.MainRevisionGroup.PerformLayout();
            this.CoRevisionGroup.ResumeLayout(false);
            this.CoRevisionGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox FilenameTextbox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip AutoFirmwareTooltip;
        private System.Windows.Forms.Button BeginButton;
        private System.Windows.Forms.TextBox OutputWindow;
        private System.Windows.Forms.GroupBox DeviceGroupBox;
        private System.Windows.Forms.RadioButton DVLRadioButton;
        private System.Windows.Forms.RadioButton ROVLTXRadioButton;
        private System.Windows.Forms.RadioButton ROVLRXRadioButton;
        private System.Windows.Forms.GroupBox RevisionGroupBox;
        private System.Windows.Forms.RadioButton MkIIIRadioButton;
        private System.Windows.Forms.RadioButton MkIRadioButton;
        private System.Windows.Forms.RadioButton MkIIRadioButton;
        private System.Windows.Forms.GroupBox FirmwareGroupbox;
        private System.Windows.Forms.Label FirmwareFile2Label;
        private System.Windows.Forms.Label FirmwareFile1Label;
        private System.Windows.Forms.Button CancelButtonX;
        private System.Windows.Forms.Label Portlabel;
        private System.Windows.Forms.Button BrowseFile2Button;
        private System.Windows.Forms.Button BrowseFile1Button;
        private System.Windows.Forms.Label Installed1DateLabel;
        private System.Windows.Forms.Label Installed2DateLabel;
        public System.Windows.Forms.ProgressBar downloadBar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox MainRevisionGroup;
        private System.Windows.Forms.RadioButton File1DenyRadio;
        private System.Windows.Forms.RadioButton File1ForceRadio;
        private System.Windows.Forms.Label File1DateLabel;
        private System.Windows.Forms.GroupBox CoRevisionGroup;
        private System.Windows.Forms.RadioButton File2DenyRadio;
        private System.Windows.Forms.RadioButton File2ForceRadio;
        private System.Windows.Forms.Label File2DateLabel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label ProgressText;
        private System.Windows.Forms.Button ReadmeButton;

    }
}
