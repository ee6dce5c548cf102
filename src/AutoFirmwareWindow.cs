/*
 * Runs a firmware install session for ROVL and DVL-family devices on a serial port, using firmware
 * from a web repository listing or from files the operator browses to. At construction the
 * repository contents listing is fetched with the shared HttpClient, deserialized into GITCLASS
 * entries and tagged by device and mark from each file name; the same pass checks whether a newer
 * tracker program is published. StartFirmwareSession resets per-session state and asks the device
 * for its identity and installed firmware dates. UpdateUI then picks the newest matching files,
 * recommends installing or skipping each one, and decides whether Begin is allowed.
 * BeginButton_Click fetches the chosen images and drives the serial bootloader for the main
 * processor and then the coprocessor, or hands DVL images to the DVL command window. Cancel/Done
 * ends the session through ExitProcessing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Http;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace IxvoLin
{
    /// <summary>
    /// The constructor reads the parent's TrackerDate and may set its tracker fields, so the parent
    /// must be usable before this window is built. One instance serves repeated sessions:
    /// firmwareSessionRunning blocks overlapping sessions, and StartFirmwareSession resets the
    /// per-session fields each time.
    /// </summary>
    public class AutoFirmwareWindow : Form
    {
        /// <summary>
        /// Raw JSON text of the repository contents listing, which git_directory is deserialized
        /// from. A failed request leaves it unchanged.
        /// </summary>
        public string FirmwareDirectory = "";
        /// <summary>
        /// Set to true after every attempt to reach the repository, whether or not the request
        /// succeeded. It records that an attempt was made, not that the web answered.
        /// </summary>
        public bool RepoContacted = false;
        /// <summary>
        /// True only after a non-null listing has been tagged by DecodeGithubDirectory. When it is
        /// false, StartFirmwareSession retries the fetch and then offers local browsing instead.
        /// </summary>
        bool GitDirectoryDecoded = false;
        /// <summary>
        /// Shared by the directory fetch, the firmware downloads and the readme downloads. Every
        /// use blocks on the task's Result, so each request holds up the calling thread until it
        /// finishes or fails.
        /// </summary>
        public readonly HttpClient httpClient = new HttpClient();
        /// <summary>
        /// Base of the repository API, which an environment variable can override. GetBinaries
        /// treats a path as a web file only when it starts with "http", so an override must keep
        /// that prefix or web files will be read as local paths.
        /// </summary>
        static readonly string RepoPrefix = Environment.GetEnvironmentVariable("IXVOLIN_FIRMWARE_API_PREFIX") ?? @"https://api.github.com/repos/SymeMex/AutoFirmware/";
        /// <summary>
        /// Base for raw file downloads. Firmware images, readmes and the tracker download are all
        /// formed by appending a bare file name to it, so it must end with a separator.
        /// </summary>
        static readonly string RepoRawPrefix = Environment.GetEnvironmentVariable("IXVOLIN_FIRMWARE_RAW_PREFIX") ?? @"https://raw.githubusercontent.com/SymeMex/AutoFirmware/master/";
        /// <summary>
        /// Contents endpoint that lists the repository root. It is also stored in filepath1 and
        /// filepath2 to mark a file as coming from the web.
        /// </summary>
        public static readonly string RepoName = RepoPrefix + "contents";
        /// <summary>
        /// Sentinel for a date that could not be found. DateGreaterThan ranks it below every real
        /// date, and Update_recommended always recommends updating over an unknown installed date.
        /// </summary>
        const string UnknownVersion = "(Unknown)";
        /// <summary>
        /// Holds the most recently opened readme; each Readme click replaces it.
        /// </summary>
        TextReader readme;
        /// <summary>
        /// Parsed repository listing, tagged in place by DecodeGithubDirectory. It is null when the
        /// listing could not be fetched or parsed, and NewestFile and NewestFirmware then treat it
        /// as holding no files.
        /// </summary>
        private List<GITCLASS> git_directory;
        /// <summary>
        /// Case-insensitive mark patterns. Each one needs a non-word character after its last I, so
        /// "Mk I" does not match inside "Mk II" or "Mk III", and a mark at the very end of a string
        /// is not found. The space or hyphen between Mk and the numeral is optional.
        /// </summary>
        const string MkIRegex = @"(?i)Mk[ -]?I\W";
        const string MkIIRegex = @"(?i)Mk[ -]?II\W";
        const string MkIIIRegex = @"(?i)Mk[ -]?III\W";
        /// <summary>
        /// File-name patterns. DecodeGithubDirectory uses them to give each listing entry its
        /// device tag, and Name_MatchOK uses them to check web or browsed names against the
        /// selected device.
        /// </summary>
        const string ROVLTXRegex = @"(?i)ROVL-TX";
        const string ROVLRXRegex = @"(?i)ROVL-RX";
        const string ROVLTPRegex = @"(?i)ROVL-TP";
        const string DVLMasterRegex = @"(?i)DVL-Master";
        const string DVLChannelRegex = @"(?i)DVL-Channel";
        const string DPH75MasterRegex = @"(?i)DPH-75-Master";
        const string DPH75ChannelRegex = @"(?i)DPH-75-Channel";
        const string DVL50Regex = @"(?i)DVL-50-Master";
        /// <summary>
        /// Substrings passed to NewestFile to find the newest readme for the selected device
        /// family. The match is a case-insensitive Contains, not a regex.
        /// </summary>
        const string ROVLReadme = @"ROVLReadme";
        const string DVLReadme = @"DVLReadme";
        const string DPHReadme = @"DPH-75Readme";
        const string DVL50Readme = @"DVL-50Readme";
        /// <summary>
        /// Substrings searched for in the device's reply to "?" by DetectDevice. The first check in
        /// DetectDevice's if-chain that matches wins, so earlier checks take priority when a reply
        /// contains several of them.
        /// </summary>
        const string IDROVLRXMKIRegex = @"Hardware version is V3";
        const string IDROVLRXMKIIIRegex = @"I am a TRANSCEIVER";
        const string IDROVLRXMKIIRegex = @"I am a RECEIVER";
        /// <summary>
        /// Matched only in DetectMkIIICoprocessor, where it identifies a transmitter running as a
        /// slave coprocessor. The transponder pattern on the next line is matched against the main
        /// processor's reply instead.
        /// </summary>
        const string IDROVLTXMKIIITCRegex = @"TRANSCEIVER TX";
        const string IDROVLTXMKIIITPRegex = @"TRANSPONDER TX";
        const string IDROVLTXMKIIRegex = @"(?i)MK II TRANSMITTER";
        /// <summary>
        /// Also matched only against the reply collected from the coprocessor.
        /// </summary>
        const string IDROVLTPMKIIIRegex = @"(?i)Transponder Coprocessor";
        /// <summary>
        /// DVL-family identity patterns. DVLRadioButton_CheckedChanged also tests them against the
        /// DVL command window's model label to detect a switch between DVL-75 and DPH-75.
        /// </summary>
        const string IDDVL75Regex = @"(?i)DVL-75";
        const string IDDVL50Regex = @"(?i)DVL-50";
        const string IDDPH75Regex = @"(?i)DPH-75";
        /// <summary>
        /// Year-month-day date carried in firmware file names. Because every field is zero-padded
        /// and fixed-width, these strings order correctly under plain character comparison.
        /// </summary>
        const string DateRegex = @"\d\d\d\d-\d\d-\d\d";
        /// <summary>
        /// Device-style date: three letters, a day of one or two digits and a four-digit year.
        /// NewestDate converts matches of this form to year-month-day.
        /// </summary>
        public const string CDateRegex = @"[a-zA-Z]{3}\s+\d{1,2}\s+\d{4}";

        /// <summary>
        /// One entry of the repository contents listing. JavaScriptSerializer fills the first eight
        /// fields from JSON keys of the same name. The rest start false or empty and are derived
        /// from the file name in DecodeGithubDirectory.
        /// </summary>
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
            /// <summary>
            /// Per-pattern hits from the file name. Several can be true at once, but device keeps
            /// only the last tag assigned in DecodeGithubDirectory.
            /// </summary>
            public bool isROVLRX = false;
            public bool isROVLTX = false;
            public bool isROVLTP = false;
            public bool isMkI = false;
            public bool isMkII = false;
            public bool isMkIII = false;
            public bool isDVL75Master = false;
            public bool isDVL75Channel = false;
            public bool isDPH75Master = false;
            public bool isDPH75Channel = false;
            public bool isDVL50 = false;
            /// <summary>
            /// The single yyyy-mm-dd date in the name. It is empty when the name has no date or
            /// more than one, and NewestFirmware and NewestFile never choose such an entry.
            /// </summary>
            public string date = "";
            /// <summary>
            /// Device tag such as ROVLTX or DVLMASTER, compared for exact equality by
            /// NewestFirmware.
            /// </summary>
            public string device = "";
            /// <summary>
            /// Mark digits concatenated in order. For example, a name containing both "Mk II-" and
            /// "Mk III-" yields "23", so through Contains the file qualifies for either mark.
            /// </summary>
            public string mark = "";
        }

        //////////////////////////////////////////////////////////////////////////
        ///     Initialization code
        //////////////////////////////////////////////////////////////////////////
        readonly TrackerWindow MyParent = null;
        /// <summary>
        /// Device family string passed in by the caller. Its ROVL or DVL prefix decides which
        /// parent command window gets its buttons back and which bootloader flag ExitProcessing
        /// clears.
        /// </summary>
        string deviceName = "";
        /// <summary>
        /// For a web file, filename holds the bare repository name and filepath holds the RepoName
        /// URL. After browsing, filename holds the full local path and filepath is empty.
        /// GetBinaries relies on this split.
        /// </summary>
        string filename1 = "";
        string filename2 = "";
        string filepath1 = "";
        string filepath2 = "";
        /// <summary>
        /// Once set, UpdateUI keeps the browsed file instead of replacing it with the newest web
        /// file. Only a new session clears it.
        /// </summary>
        bool file1browsed = false;
        bool file2browsed = false;
        /// <summary>
        /// True between EntryProcessing and ExitProcessing. A second StartFirmwareSession while it
        /// is set only brings the window to the front.
        /// </summary>
        bool firmwareSessionRunning = false;
        /// <summary>
        /// Bricked mode skips automatic identification and the BOOT command. It forces both install
        /// radios on and adds per-mark setup commands after flashing.
        /// </summary>
        bool bricked_mode = false;
        /// <summary>
        /// Installed firmware dates, as yyyy-mm-dd or UnknownVersion. DetectDevice fills them and
        /// Update_recommended compares them with the file dates.
        /// </summary>
        string installed1version = UnknownVersion;
        string installed2version = UnknownVersion;
        /// <summary>
        /// Recomputed by UpdateUI. It is true for DVL-75 and DPH-75, and for Mk III while the
        /// revision group is enabled, and it decides whether the second file is shown, recommended
        /// and installed.
        /// </summary>
        bool has_coprocessor = false;
        /// <summary>
        /// The device's serial port, supplied by the caller. It may be null only for the Ethernet
        /// interface.
        /// </summary>
        SerialPort comPort = null;
        /// <summary>
        /// ReadTimeout saved at session start. WaitForLife lowers the port's ReadTimeout, and
        /// ExitProcessing puts this value back.
        /// </summary>
        int portTimeout = 0;

        /// <summary>
        /// InitializeComponent must run before CheckForFirmwareUpdates, because the update check
        /// writes to the file list and log controls. MyParent must be set first because the check
        /// reads tracker fields on the parent and may set them. The web fetch runs here, so
        /// constructing the window blocks until the request finishes or fails.
        /// </summary>
        public AutoFirmwareWindow(TrackerWindow myParent)
        {
            InitializeComponent();
            MyParent = myParent;
            CheckForFirmwareUpdates();
            // Take care of tooltips
            const string devicetext = "This panel is used to select the device type if the system\n" + "cannot determine device type automatically. The serial number\n" + "tag on your device will list its type. For ROVL devices you\n" + "also need to specify the Mark/Mk/Revision level, e.g., Mk III.";
            // Each help text is attached to a group box and to the controls inside it, so hovering
            // anywhere in a panel shows the panel's help.
            AutoFirmwareTooltip.SetToolTip(DeviceGroupBox, devicetext);
            AutoFirmwareTooltip.SetToolTip(ROVLRXRadioButton, devicetext);
            AutoFirmwareTooltip.SetToolTip(ROVLTXRadioButton, devicetext);
            AutoFirmwareTooltip.SetToolTip(DVL75RadioButton, devicetext);

            const string filestext = "This panel shows the names of the files that will be loaded\n" + "into the device. If possible, these are pre-populated with the\n" + "latest revision from the web.\n" +
                "You can also browse the PC for firmware files. Once you browse\n" + "for a file, you can't revert to the web file without exiting and\n" + "restarting this process.";
            AutoFirmwareTooltip.SetToolTip(FirmwareGroupbox, filestext);
            AutoFirmwareTooltip.SetToolTip(BrowseFile1Button, filestext);
            AutoFirmwareTooltip.SetToolTip(BrowseFile2Button, filestext);

            const string revisiontext = "This panel shows the date of the installed firmware, if\n" + "the date can be automatically determined, and the date of\n" + "the firmware file you designated in the 'Firmware Files'\n" + "panel. Based on this information we will recommend if\n" + "you should install new firmware or not. You can override\n" + "the recommendation using the radio buttons, unless you are\n" + "recovering a bricked unit, in which case you need to install\n" + "all available firmware, including coprocessor firmware if\n" + "your device has a coprocessor.";
            AutoFirmwareTooltip.SetToolTip(MainRevisionGroup, revisiontext);
            AutoFirmwareTooltip.SetToolTip(Installed1DateLabel, revisiontext);
            AutoFirmwareTooltip.SetToolTip(File1DateLabel, revisiontext);
            AutoFirmwareTooltip.SetToolTip(File1ForceRadio, revisiontext);
            AutoFirmwareTooltip.SetToolTip(File1DenyRadio, revisiontext);
            AutoFirmwareTooltip.SetToolTip(CoRevisionGroup, revisiontext);
            AutoFirmwareTooltip.SetToolTip(Installed2DateLabel, revisiontext);
            AutoFirmwareTooltip.SetToolTip(File2DateLabel, revisiontext);
            AutoFirmwareTooltip.SetToolTip(File2ForceRadio, revisiontext);
            AutoFirmwareTooltip.SetToolTip(File2DenyRadio, revisiontext);

            AutoFirmwareTooltip.SetToolTip(CancelButtonX, @"Cancels the firmware operation if clicked before installation" + "\n" +
                "begins. Once installation begins you should let the process\n" + "run to completion. Closes the firmware window after the install\n" + "is complete.");

            const string progresstext = @"Shows the progress of a serial firmware installation.";
            AutoFirmwareTooltip.SetToolTip(downloadBar, progresstext);
            AutoFirmwareTooltip.SetToolTip(label2, progresstext);
            AutoFirmwareTooltip.SetToolTip(ProgressText, progresstext);
            AutoFirmwareTooltip.SetToolTip(OutputWindow, "Shows a log of the firmware install progress as it progresses");
            AutoFirmwareTooltip.SetToolTip(ReadmeButton, @"Shows the readme file associated with the newest firmware" + "\n" + "file for this device, if it can be found. A web connection\n" + "is required for this to work properly.");
        }

        /// <summary>
        /// Called only after the port checks in StartFirmwareSession pass. It saves the port's
        /// ReadTimeout so ExitProcessing can restore it after WaitForLife has changed it.
        /// </summary>
        void EntryProcessing()
        {
            Visible = true;
            firmwareSessionRunning = true;
            if (comPort != null) portTimeout = comPort.ReadTimeout;
        }

        /// <summary>
        /// Every session exit ends here: early returns from StartFirmwareSession, Cancel/Done and
        /// the DVL hand-off. The port timeout is restored only when EntryProcessing ran, because
        /// portTimeout is stale otherwise. The form hides its control box, so this Close is how the
        /// window offers to close.
        /// </summary>
        void ExitProcessing()
        {
            // Clears the parent's flag for the bootloader of the matching device family.
            if (deviceName.ToUpper().StartsWith("ROVL")) MyParent.ROVBootloaderHasSerialPort = false;
            if (deviceName.ToUpper().StartsWith("DVL")) MyParent.DVLBootloaderHasSerialPort = false;
            if (firmwareSessionRunning && comPort != null) comPort.ReadTimeout = portTimeout;
            firmwareSessionRunning = false;
            Close();
        }

        private void AutoFirmwareWindow_LocationChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Begin is acted on only while UpdateUI has found no blocking issue.
        /// </summary>
        bool can_start = false;
        /// <summary>
        /// Cleared while a flash is under way, so Cancel/Done is ignored during that time. Each
        /// path that finishes or fails a flash sets it back to true.
        /// </summary>
        bool can_cancel = true;
        /// <summary>
        /// burn_started and burn_completed stop a second Begin click from starting another flash in
        /// the same session.
        /// </summary>
        bool burn_started = false;
        bool burn_completed = false;
        /// <summary>
        /// Set when bricked mode was chosen but the device is still sending data. UpdateUI then
        /// blocks Begin.
        /// </summary>
        bool bricked_error = false;
        /// <summary>
        /// noweb1 and noweb2 record that no web file matched the selection for the main processor
        /// or the second processor.
        /// </summary>
        bool noweb1 = false;
        bool noweb2 = false;
        /// <summary>
        /// Captured from the install radios when Begin is pressed, so radio changes after that do
        /// not alter a flash in progress. DoDVLLoad reads them too.
        /// </summary>
        bool install1 = false;
        bool install2 = false;

        /// <summary>
        /// Starts a session. DeviceName supplies the family prefix, a PortName of "Ethernet" allows
        /// a null ComPort, and BrickedMode skips identification. The order is: reset, validate the
        /// port, EntryProcessing, log the newest web files, DetectDevice, then UpdateUI.
        /// DetectDevice must come before UpdateUI because UpdateUI reads the radios and installed
        /// dates that DetectDevice sets.
        /// </summary>
        public void StartFirmwareSession(string DeviceName, string PortName, SerialPort ComPort, bool BrickedMode)
        {
            // A session already running only brings the window forward; no state is reset.
            if (firmwareSessionRunning)
            {
                BringToFront();
                return;
            }
            // Just in case this wasn't done correctly
            if (!GitDirectoryDecoded) CheckForFirmwareUpdates();
            // Per-session reset. Every radio is cleared so DetectDevice or the operator must
            // choose again, and both browse flags are dropped so web files are offered again.
            ProgressText.BackColor = Color.Yellow;
            ProgressText.Text = "";
            ROVLRXRadioButton.Checked = false;
            ROVLTXRadioButton.Checked = false;
            DVL75RadioButton.Checked = false;
            DVL50RadioButton.Checked = false;
            DPH75RadioButton.Checked = false;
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
            // Both checks use the ComPort argument. For anything but Ethernet the port must be
            // non-null and open, otherwise the session ends before EntryProcessing runs.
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
                NotificationWindow.ShowWindow("The designated COM port for this device is not open. You \n" + 
                    "designate the COM port and baud rate on the ROVL or DVL tab\n" + "of the main window. You need to wait until the COM port\n" + "connection status shows the port has connected before\n" + "trying to load firmware.", "Error", 0, this, true);
                // A failed start hands the firmware buttons back to the command window that
                // launched the session.
                if (deviceName.StartsWith("DVL")) MyParent.dvlcmdWindow.ReEnableFirmwareButtons();
                if (deviceName.StartsWith("ROVL")) MyParent.rovcmdWindow.ReenableFirmwareButtons();
                ExitProcessing();
                return;
            }
            EntryProcessing();
            Portlabel.Text = @"Using interface " + PortName;
            // The baud rate is shown only for a real serial port.
            if (ComPort != null && PortName != "Ethernet") Portlabel.Text += @" @ " + ComPort.BaudRate.ToString() + " baud";
            // The listing is still absent after the retry, so the operator must choose. Cancel
            // ends the session. OK continues with local files only: every NewestFirmware call
            // below returns -1, and UpdateUI marks both files as not found.
            if (!GitDirectoryDecoded)
            {
                DialogResult result = MessageBox.Show("Could not find the firmware directory on the web. \n\n" + "Possible reasons: no web connection, or your firewall is blocking\n" +
                    "this program.\n\n" + "To cancel firmware installation, click Cancel. If you want to\n" + "browse to find the file on your local machine, click OK.", "No Firmware Found", MessageBoxButtons.OKCancel);
                if (result == DialogResult.Cancel)
                {
                    Visible = false;
                    if (deviceName.StartsWith("DVL")) MyParent.dvlcmdWindow.ReEnableFirmwareButtons();
                    if (deviceName.StartsWith("ROVL")) MyParent.rovcmdWindow.ReenableFirmwareButtons();
                    ExitProcessing();
                    return;
                }
                ProgresslogWriteLine("Cannot use web firmware files, you must browse for local firmware files.", true);
            }
            int n;
            // Logs the newest web file for each device and mark. A mark argument is matched by
            // Contains on the entry's mark digits, and an empty mark accepts any entry of that
            // device.
            n = NewestFirmware("ROVLTX", "1");
            if (n >= 0) ProgresslogWriteLine(@"Newest ROVL TX Mk I is " + git_directory[n].name, false);
            n = NewestFirmware("ROVLTX", "2");
            if (n >= 0) ProgresslogWriteLine(@"Newest ROVL TX Mk II is " + git_directory[n].name, false);
            n = NewestFirmware("ROVLTX", "3");
            if (n >= 0) ProgresslogWriteLine(@"Newest ROVL TX Mk III is " + git_directory[n].name, false);
            n = NewestFirmware("ROVLRX", "1");
            if (n >= 0) ProgresslogWriteLine(@"Newest ROVL RX Mk I is " + git_directory[n].name, false);
            n = NewestFirmware("ROVLRX", "2");
            if (n >= 0) ProgresslogWriteLine(@"Newest ROVL RX Mk II is " + git_directory[n].name, false);
            n = NewestFirmware("ROVLRX", "3");
            if (n >= 0) ProgresslogWriteLine(@"Newest ROVL RX Mk III is " + git_directory[n].name, false);
            n = NewestFirmware("ROVLTP", "3");
            if (n >= 0) ProgresslogWriteLine(@"Newest ROVL TP Mk III is " + git_directory[n].name, false);
            n = NewestFirmware("DVLMASTER", "");
            if (n >= 0) ProgresslogWriteLine(@"Newest DVL Master is " + git_directory[n].name, false);
            n = NewestFirmware("DVLCHANNEL", "");
            if (n >= 0) ProgresslogWriteLine(@"Newest DVL Channel is " + git_directory[n].name, false);
            n = NewestFirmware("DPH75CHANNEL", "");
            if (n >= 0) ProgresslogWriteLine(@"Newest DPH Channel is " + git_directory[n].name, false);
            n = NewestFirmware("DPH75MASTER", "");
            if (n >= 0) ProgresslogWriteLine(@"Newest DPH Master is " + git_directory[n].name, false);
            n = NewestFirmware("DVL50", "");
            if (n >= 0) ProgresslogWriteLine(@"Newest DVL50 is " + git_directory[n].name, false);
            DetectDevice();
            UpdateUI();
        }

        /// <summary>
        /// Fetches and decodes the repository listing, then compares the newest tracker build with
        /// the parent's date. TLS 1.2 is selected process-wide before the request. A failed request
        /// is swallowed and leaves FirmwareDirectory unchanged; decoding then proceeds on that
        /// text, and DecodeGithubDirectory reports the site as not found when the result is null.
        /// </summary>
        public void CheckForFirmwareUpdates()
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // The GitHub API rejects requests that carry no User-Agent header, so one is added
            // before the fetch.
            httpClient.DefaultRequestHeaders.UserAgent.Add(new System.Net.Http.Headers.ProductInfoHeaderValue("IxvoLin", "1"));
            try
            {
                Task<string> result = httpClient.GetStringAsync(RepoName);
                // Result blocks until the request completes. A network failure surfaces here as an
                // exception and is caught below.
                FirmwareDirectory = result.Result;
            }
            catch (Exception Ex) { Ex.ToString(); }
            RepoContacted = true;
            JavaScriptSerializer ser = new JavaScriptSerializer();
            git_directory = ser.Deserialize<List<GITCLASS>>(FirmwareDirectory);
            DecodeGithubDirectory();

            // Now, see if the tracker is out of date
            string nf = NewestFile("IxvoLin");
            // NewestFile matches any listing name that contains the tracker's name,
            // case-insensitively, and GetSegment extracts that file's date. When no such file
            // exists, both name and date are empty; the character loop in DateGreaterThan then
            // runs zero times and returns false, so no download is offered.
            if (DateGreaterThan(GetSegment(nf, DateRegex), MyParent.TrackerDate))
            {
                // The parent receives the file name and the raw download base separately, plus the
                // name of the newest tracker readme.
                MyParent.TrackerRevisionName = nf;
                MyParent.TrackerRevisionPath = RepoRawPrefix;
                MyParent.TrackerReadmeName = NewestFile("TrackerReadme");
                MyParent.MakeTrackerDownloadVisible();
            }
        }

        // -----------------------------------------------------------------------------
        void DisableDeviceRadios()
        {
            // Locks the device and mark choices once identification is certain. Callers re-enable
            // particular buttons where a choice remains.
            ROVLRXRadioButton.Enabled = false;
            ROVLTXRadioButton.Enabled = false;
            DVL75RadioButton.Enabled = false;
            MkIRadioButton.Enabled = false;
            MkIIRadioButton.Enabled = false;
            MkIIIRadioButton.Enabled = false;
            DVL50RadioButton.Enabled = false;
            DPH75RadioButton.Enabled = false;
        }

        // -----------------------------------------------------------------------------
        void EnableDeviceRadios()
        {
            // Used when identification failed or was only partial, so the operator can choose by
            // hand.
            ROVLRXRadioButton.Enabled = true;
            ROVLTXRadioButton.Enabled = true;
            DVL75RadioButton.Enabled = true;
            MkIRadioButton.Enabled = true;
            MkIIRadioButton.Enabled = true;
            MkIIIRadioButton.Enabled = true;
            DVL50RadioButton.Enabled = true;
            DPH75RadioButton.Enabled = true;
        }

        // -----------------------------------------------------------------------------
        void DetectDevice()
        {
            // Bricked mode cannot ask the device for its ID, so both dates stay unknown and all
            // choices stay open. Instead the port is watched for 1.5 s. Any line received means
            // firmware is running and the unit is not bricked; that sets bricked_error, and
            // UpdateUI then blocks Begin.
            if (bricked_mode)
            {
                installed1version = UnknownVersion;
                installed2version = UnknownVersion;
                EnableDeviceRadios();
                NotificationWindow.ShowWindow("You have started in bricked device recovery mode. The device\n" + "type cannot be automatically determined in this mode. Please\n" +
                    "select the device type (and revision/mark, if applicable) on\n" + "the device radio button panels.\n\n" +
                    "The device serial number panel will state the name and revision/\n" + "mark level. Mk I ROVL units have a '-1' after the device name.\n" +
                    "Examples are 'ROVL-RX-1' and 'ROVL-TX-1.'\n\n" + "DVL-75 units do not have a mark level.", "Bricked Mode ID", 0, this, true);
                ProgresslogWriteLine("Checking receive input in bricked mode", false);
                // Old buffered data is dropped first, so only fresh output counts as a sign of
                // life.
                comPort.DiscardInBuffer();
                if (WaitForLife(1500, 40))
                {
                    NotificationWindow.ShowWindow("You have started in bricked device recovery mode, but the device\n" + "is sending data. The device is not bricked. Please exit the firmware\n" + "panel and correct the issue. Try the user manual.", "Bricked Mode ID", 0, this, true);
                    bricked_error = true;
                }
                return;
            }
            bricked_error = false;
            string s;
            // DVL identity and revisions come from values the DVL command window already holds,
            // not from a new query. This test is an exact match on "DVL", while other checks in
            // the class use StartsWith.
            if (deviceName == "DVL")
            {
                // Each revision string is wrapped in spaces and reduced by NewestDate to
                // yyyy-mm-dd, or to UnknownVersion when it holds no date.
                installed1version = NewestDate(" " + MyParent.dvlcmdWindow.master_firmware_revision + " ");
                installed2version = NewestDate(" " + MyParent.dvlcmdWindow.channel_firmware_revision + " ");
                s = MyParent.dvlcmdWindow.ModelLabel.Text;
            }
            else
            {
                Thread.Sleep(2200);     // the ROV watcher's last ReadLine (2100 ms time-out) would take the reply
                comPort.DiscardInBuffer();
                // Sends the ID query, then allows 200 ms plus the notification's message pump for
                // a reply before reading whatever has arrived. A slower reply is treated as no
                // reply.
                comPort.Write("?\n");
                NotificationWindow.ShowWindow("Checking for device ID", "Device Autodetect", 2, this, true);
                Application.DoEvents();
                Thread.Sleep(200);
                s = comPort.ReadExisting();
            }
            // Empty reply: all radios are enabled for a manual choice. The dates stay unknown, so
            // UpdateUI will recommend installing.
            if (s == "")
            {
                EnableDeviceRadios();
                NotificationWindow.ShowWindow("The device did not respond to a request for ID. This may be because\n" + "you selected the wrong COM port or baud rate for this device (most\n" + "likely), or the device may be damaged or have corrupted firmware\n" +
                    "(least likely)\n\n" + "You should cancel/exit the firmware panel and determine the issue, because\n" + "an attempt to load firmware is certain to fail.", "Device Detection Error", 0, this, true);
                ProgresslogWriteLine("The main processor did not respond to a request for ID", true);
            }
            else if (IsSegment(s, IDROVLRXMKIRegex))
            {
                installed1version = NewestDate(s);
                const string prompt = "Main processor is an ROVL Mk I Receiver (Hardware V3)";
                ROVLRXRadioButton.Checked = true;
                MkIRadioButton.Checked = true;
                EnableDeviceRadios();
                DVL75RadioButton.Enabled = false;
                MkIIIRadioButton.Enabled = false;
                ROVLTXRadioButton.Enabled = false;
                ProgresslogWriteLine(prompt, true);
            }
            else if (IsSegment(s, IDROVLRXMKIIRegex))
            {
                installed1version = NewestDate(s);
                const string prompt = "Main processor is an ROVL Receiver Subsystem set to Mk II";
                ROVLRXRadioButton.Checked = true;
                MkIIRadioButton.Checked = true;
                EnableDeviceRadios();
                DVL75RadioButton.Enabled = false;
                MkIIIRadioButton.Enabled = false;
                ROVLTXRadioButton.Enabled = false;
                ProgresslogWriteLine(prompt, true);
                ProgresslogWriteLine(@"Double check to see if this is might be a Mk I Receiver", true);
            }
            else if (IsSegment(s, IDROVLTXMKIIRegex))
            {
                // Mk II transmitter: fully locked, and no coprocessor query is made.
                installed1version = NewestDate(s);
                const string prompt = "Main processor is an ROVL Transmitter Subsystem set to Mk II";
                ROVLTXRadioButton.Checked = true;
                MkIIRadioButton.Checked = true;
                ProgresslogWriteLine(prompt, true);
                DisableDeviceRadios();
            }
            else if (IsSegment(s, IDROVLRXMKIIIRegex))
            {
                // Mk III receiver: the coprocessor is then queried through the tunnel to get its
                // firmware date into installed2version.
                installed1version = NewestDate(s);
                const string prompt = "Main processor is an ROVL Receiver Subsystem set to Mk III";
                ROVLRXRadioButton.Checked = true;
                MkIIIRadioButton.Checked = true;
                ProgresslogWriteLine(prompt, true);
                DetectMkIIICoprocessor();
                DisableDeviceRadios();
            }
            else if (IsSegment(s, IDROVLTXMKIIITPRegex))
            {
                // A transponder reply identifies a Mk III transmitter, and its coprocessor is
                // queried as well. Unlike the receiver branch, the radios are locked before the
                // query rather than after it.
                installed1version = NewestDate(s);
                const string prompt = "Main processor is an ROVL Transmitter Subsystem set to Mk III";
                ROVLTXRadioButton.Checked = true;
                MkIIIRadioButton.Checked = true;
                DisableDeviceRadios();
                ProgresslogWriteLine(prompt, true);
                DetectMkIIICoprocessor();
            }
            else if (IsSegment(s, IDDVL75Regex))
            {
                // DVL-75 and DPH-75 both stay enabled so the operator can switch between the two
                // firmware types, a switch that DVLRadioButton_CheckedChanged guards. The
                // installed dates for this family were already read from the command window above.
                DVL75RadioButton.Checked = true;
                DisableDeviceRadios();
                DVL75RadioButton.Enabled = true;
                DPH75RadioButton.Enabled = true;
                DVL75RadioButton.Checked = true;
                ProgresslogWriteLine("Main processor is a DVL-75 Master", true);
            }
            else if (IsSegment(s, IDDVL50Regex))
            {
                // DVL-50 locks all choices; no second processor is involved.
                DVL50RadioButton.Checked = true;
                DisableDeviceRadios();
                ProgresslogWriteLine("Main processor is a DVL-50 Master", true);
            }
            else if (IsSegment(s, IDDPH75Regex))
            {
                DPH75RadioButton.Checked = true;
                DisableDeviceRadios();
                DVL75RadioButton.Enabled = true;
                DPH75RadioButton.Enabled = true;
                DPH75RadioButton.Checked = true;
                ProgresslogWriteLine("Main processor is a DPH-75 Master", true);
            }
            else
            {
                // A reply arrived but matched nothing. Manual choice is required, and the
                // installed dates keep whatever was found above: unknown for ROVL, command-window
                // values for DVL.
                ProgresslogWriteLine("Could not identify processor", true);
                EnableDeviceRadios();
                NotificationWindow.ShowWindow("Could not identify processor connected!\n\n" + "You will need to manually set the device configuration on\n" + "the radio buttons.", "Could not ID device", 0, this, true);
            }
        }

        // -----------------------------------------------------------------------------
        string NewestDate(string s)
        {
            // Finds every device-style date in the text, converts each parseable one to
            // zero-padded yyyy-mm-dd and keeps the largest. For example, a match with month 3 and
            // day 5 becomes year-03-05. TryParse uses the current culture, and unparseable matches
            // are skipped. If none parse, the result is UnknownVersion rather than the all-zero
            // seed.
            MatchCollection mc = Regex.Matches(s, CDateRegex);
            if (mc.Count == 0) return UnknownVersion;
            string newest = "0000-00-00";
            foreach (Match m in mc)
            {
                bool result = DateTime.TryParse(m.Value, out DateTime dt);
                if (!result) continue;
                string s2 = dt.Year.ToString("0000") + "-" + dt.Month.ToString("00") + "-" + dt.Day.ToString("00");
                if (DateGreaterThan(s2, newest)) newest = s2;
            }
            return newest == "0000-00-00" ? UnknownVersion : newest;
        }

        // -----------------------------------------------------------------------------
        bool DateGreaterThan(string s1, string s2)
        {
            // Strict greater-than for yyyy-mm-dd strings. UnknownVersion loses to any real date,
            // and two unknowns count as equal. Otherwise characters are compared in order up to
            // the shorter length, which works because both sides are fixed-width and zero-padded.
            // For months "04" against "10", the first month character decides, '0' below '1'.
            // Equal strings, or one string being a prefix of the other, return false.
            if (s1 == UnknownVersion && s2 != UnknownVersion) return false;
            if (s1 != UnknownVersion && s2 == UnknownVersion) return true;
            if (s1 == UnknownVersion && s2 == UnknownVersion) return false;
            for (int i = 0; i < Math.Min(s1.Length, s2.Length); i++)
            {
                if (s1[i] > s2[i]) return true;
                if (s1[i] < s2[i]) return false;
            }
            return false;   // equal dates
        }

        // -----------------------------------------------------------------------------
        void DetectMkIIICoprocessor()
        {
            // Queries the coprocessor through the main processor's command tunnel, which "---"
            // opens and "+++" closes. The port is drained, then "?" is sent three times; only the
            // reply read a full second after the last one is kept, and the earlier replies are
            // discarded. The tunnel is closed before the reply is judged, so the main processor
            // returns to normal mode on either outcome.
            NotificationWindow.ShowWindow("Checking for coprocessor ID", "Device Autodetect", 4, this, false);
            Application.DoEvents();
            comPort.ReadExisting();

            comPort.Write("---\n");
            Thread.Sleep(1000);
            Application.DoEvents();
            Thread.Sleep(100);
            comPort.Write("?\n");
            Thread.Sleep(100);

            comPort.ReadExisting();
            Application.DoEvents();
            comPort.Write("?\n");
            Thread.Sleep(1000);
            comPort.ReadExisting();
            comPort.Write("?\n");
            Thread.Sleep(1000);
            string s = comPort.ReadExisting();
            Application.DoEvents();
            Thread.Sleep(1000);
            Application.DoEvents();
            comPort.Write("+++\n");
            Application.DoEvents();
            Thread.Sleep(1000);
            Application.DoEvents();

            // A reply counts only if it carries the transponder identity or the slave-transmitter
            // identity. Otherwise installed2version stays unknown, which makes UpdateUI recommend
            // installing the coprocessor.
            if (s == "" || (!IsSegment(s, IDROVLTPMKIIIRegex) && !IsSegment(s, IDROVLTXMKIIITCRegex)))
            {
                NotificationWindow.ShowWindow("The device coprocessor did not respond to a request for ID.\n" + "This may be because you selected the wrong COM port or baud\n" +
                    "rate for this device (most likely), or you may have \n" + "selected the wrong kind of device or have the device set\n" + "to the wrong configuration (e.g., telling a Mk III ROVL that\n" +
                    "it is a Mk II), or the device may be damaged or have corrupted\n" +
                    "firmware (least likely).\n\n" + "You should cancel/exit the firmware panel and resolve the issue\n" + "because an attempt to load firmware is likely to fail.", "Device Detection Error", 0, this, true);
                ProgresslogWriteLine("The coprocessor did not respond to a request for ID", true);
                installed2version = UnknownVersion;
                return;
            }
            installed2version = NewestDate(s);
            if (IsSegment(s, IDROVLTPMKIIIRegex)) ProgresslogWriteLine("Coprocessor is an ROVL Transponder Subsystem", true);
            if (IsSegment(s, IDROVLTXMKIIITCRegex)) ProgresslogWriteLine("Coprocessor is an ROVL Transmitter Subsystem in slave mode", true);
        }

        // -----------------------------------------------------------------------------
        private void DecodeGithubDirectory()
        {
            // Tags each listing entry from its name. Each later assignment to device overrides the
            // earlier ones, so a name that matches several device patterns keeps the last tag in
            // this order; mark digits accumulate instead. Every name except the license is
            // appended to the hidden file list box.
            if (git_directory != null)
            {
                foreach (GITCLASS s in git_directory)
                {
                    if (!s.name.Contains("LICENSE")) FilenameTextbox.Text += Environment.NewLine + s.name;
                    s.date = GetSegment(s.name, DateRegex);
                    s.isMkI = IsSegment(s.name, MkIRegex);
                    s.isMkII = IsSegment(s.name, MkIIRegex);
                    s.isMkIII = IsSegment(s.name, MkIIIRegex);
                    s.isROVLTX = IsSegment(s.name, ROVLTXRegex);
                    s.isROVLRX = IsSegment(s.name, ROVLRXRegex);
                    s.isROVLTP = IsSegment(s.name, ROVLTPRegex);
                    s.isDVL75Master = IsSegment(s.name, DVLMasterRegex);
                    s.isDVL75Channel = IsSegment(s.name, DVLChannelRegex);
                    s.isDPH75Master = IsSegment(s.name, DPH75MasterRegex);
                    s.isDPH75Channel = IsSegment(s.name, DPH75ChannelRegex);
                    s.isDVL50 = IsSegment(s.name, DVL50Regex);
                    if (s.isROVLTX) s.device = "ROVLTX";
                    if (s.isROVLRX) s.device = "ROVLRX";
                    if (s.isROVLTP) s.device = "ROVLTP";
                    if (s.isDVL75Master) s.device = "DVLMASTER";
                    if (s.isDVL75Channel) s.device = "DVLCHANNEL";
                    if (s.isDVL50) s.device = "DVL50";
                    if (s.isDPH75Channel) s.device = "DPH75CHANNEL";
                    if (s.isDPH75Master) s.device = "DPH75MASTER";
                    if (s.isMkI) s.mark = s.mark + "1";
                    if (s.isMkII) s.mark = s.mark + "2";
                    if (s.isMkIII) s.mark = s.mark + "3";
                }
                // Reached only with a non-null listing, so StartFirmwareSession's retry condition
                // depends on this flag alone.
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

        // -----------------------------------------------------------------------------
        private void ProgresslogWriteLine(string s, bool label_too = false)
        {
            // Appends a line to the log. When label_too is set, the line also goes to the status
            // label, which is refreshed at once because long blocking steps follow many of these
            // calls. A log over 6000 characters is cut to its last 2000; a 6100-character log
            // keeps characters 4100 onward. The bootloader success check reads this same text, so
            // trimming removes older lines from that check.
            OutputWindow.Text += Environment.NewLine + s + " ";
            if (label_too)
            {
                ProgressText.Text = s;
                ProgressText.Refresh();
            }
            if (OutputWindow.Text.Length > 6000) OutputWindow.Text = OutputWindow.Text.Substring(OutputWindow.Text.Length - 2000);
            int len = OutputWindow.Text.Length;
            OutputWindow.Select(len, 0);
            OutputWindow.ScrollToCaret();
        }

        // -----------------------------------------------------------------------------
        // Return true if we find the pattern in the arg
        bool IsSegment(string arg, string exp)
        {
            // Builds a new Regex on each call and reports whether the pattern occurs anywhere in
            // the text. Patterns with a (?i) prefix match case-insensitively; the others are
            // case-sensitive.
            MatchCollection mcs = new Regex(exp).Matches(arg);
            if (mcs.Count == 0) return false;
            if (mcs.Count > 0)
            {
                return true;
            }
            return false;
        }

        // THis returns the firmware version regex in the form yyyy-mm-dd
        // -----------------------------------------------------------------------------
        public string GetSegment(string arg, string exp)
        {
            // Returns the match only when there is exactly one. Zero or several matches give an
            // empty string, so a name carrying two dates has no usable date.
            MatchCollection mcs = new Regex(exp).Matches(arg);
            if (mcs.Count == 0) return "";
            if (mcs.Count == 1) return mcs[0].Value;
            return "";
        }

        // Returns the name of the file on the web with the matching pattern that has the newest date
        //------------------------------------------------------------------------------------
        string NewestFile(string pattern)
        {
            // Matches names by case-insensitive substring and keeps the entry whose date sorts
            // highest. The all-zero seed means an entry with an empty date never wins, because the
            // empty string sorts before any other string. With no winner the result is empty. On a
            // tie the earlier entry stays, since only a strictly greater date replaces it.
            string newest = "0000-00-00";
            int newer = -1;
            if (git_directory == null) return "";
            for (int i = 0; i < git_directory.Count; ++i)
            {
                if (git_directory[i].name.ToUpper().Contains(pattern.ToUpper()))
                {
                    if (git_directory[i].date.CompareTo(newest) > 0)
                    {
                        newest = git_directory[i].date;
                        newer = i;
                    }
                }
            }
            return newer < 0 ? "" : git_directory[newer].name;
        }

        // Returns index of the git directory list that has the newest firmware
        // matching the mark and device type
        // -----------------------------------------------------------------------------
        int NewestFirmware(string device, string Mk)
        {
            // Same selection as NewestFile, but keyed on the device tag and the mark digits, and
            // it returns an index into git_directory, or -1 when nothing qualifies or the listing
            // is absent. Example: for device ROVLRX and mark "3", an ROVLRX entry with mark "23"
            // qualifies and one with mark "2" is skipped. An empty mark skips the mark test.
            string newest = "0000-00-00";
            int newer = -1;
            if (git_directory == null) return -1;
            for (int i = 0; i < git_directory.Count; ++i)
            {
                if (git_directory[i].device == device)
                {
                    if (Mk != "" && !git_directory[i].mark.Contains(Mk)) continue;
                }
                else
                    continue;
                if (git_directory[i].date.CompareTo(newest) > 0)
                {
                    newest = git_directory[i].date;
                    newer = i;
                }
            }
            return newer;
        }

        // Handler for cancel. Remember this is also how a "done" with a successful
        // installation cleans up!
        // -----------------------------------------------------------------------------
        private void Cancel_Click(object sender, EventArgs e)
        {
            // While a flash is running, can_cancel is false and the click does nothing. Otherwise
            // the launching command window's firmware buttons are re-enabled before ExitProcessing
            // closes the window.
            if (!can_cancel) return;
            if (deviceName.StartsWith("DVL")) MyParent.dvlcmdWindow.ReEnableFirmwareButtons();
            if (deviceName.StartsWith("ROVL")) MyParent.rovcmdWindow.ReenableFirmwareButtons();
            ExitProcessing();
        }

        // Handler for device radio buttons
        // -----------------------------------------------------------------------------
        private void DVLRadioButton_CheckedChanged(object sender, EventArgs e)
        {   // Gotta watch out for changing the device firmware TYPE by changing
            // which device is checked, DVL-75 and DPH-75 firmware are different
            string prompt = @"WARNING: you may be attempting to switch a device currently" + "\n" +
                @"configured as " + (IsSegment(MyParent.dvlcmdWindow.ModelLabel.Text, IDDPH75Regex) ? "DPH-75" : "DVL-75") + @" to be a " +
                (IsSegment(MyParent.dvlcmdWindow.ModelLabel.Text, IDDVL75Regex) ? "DPH-75" : "DVL-75") + @". This " + "\n" +
                @"will change the operation of the device. DVL-75 and DPH-75" + "\n" +
                @"firmware are not interoperable. " + "\n\n" +
                @"DVL-75 supports an IMU and optional GPS and does internal " + "\n" +
                @"reckoning navigation as well as position hold support, and" + "\n" +
                @"also requires pre-mission IMU calibrations." + "\n\n" +
                @"DPH-75 is optimized for position hold, and does not support" + "\n" +
                @"IMU, GPS, or internal dead reckoning. It does not require any" + "\n" +
                @"pre-mission calibrations." + "\n\n" +
                @"Both support auto-connection to a MAVlink REST server, but many" + "\n" +
                @"other data messages are mutually incompatible." + "\n\n" +
                @"Click OK to enable the conversion, CANCEL to stay as" + "\n" +
                @"currently configured.";
            // Shared by the DVL-50, DVL-75 and DPH-75 buttons, so it runs for the button being
            // unchecked as well as the one being checked. A prompt appears only when the newly
            // checked button disagrees with the DVL command window's model label. OK rewrites that
            // label, so the following event finds no disagreement. Cancel re-checks the other
            // button, whose own event agrees with the label and so shows no prompt.
            if (DVL75RadioButton.Checked && IsSegment(MyParent.dvlcmdWindow.ModelLabel.Text, IDDPH75Regex))
            {
                DialogResult r = MessageBox.Show(prompt, @"Device Change", MessageBoxButtons.OKCancel);
                if (r == DialogResult.Cancel)
                    DPH75RadioButton.Checked = true;
                else
                    MyParent.dvlcmdWindow.ModelLabel.Text = "Model is DVL-75";
            }
            else if (DPH75RadioButton.Checked && IsSegment(MyParent.dvlcmdWindow.ModelLabel.Text, IDDVL75Regex))
            {
                DialogResult r = MessageBox.Show(prompt, @"Device Change", MessageBoxButtons.OKCancel);
                if (r == DialogResult.Cancel)
                    DVL75RadioButton.Checked = true;
                else
                    MyParent.dvlcmdWindow.ModelLabel.Text = "Model is DPH-75";
            }
            // UpdateUI runs on every change, including the unchecking event.
            UpdateUI();
        }

        // Determine if we are installing new firmware (if not channel mode) and snarl 
        // if it is not newer than what is installed
        // -----------------------------------------------------------------------------
        string Update_recommended(string installed, string proposed, RadioButton forceRadio, RadioButton DenyRadio)
        {
            // Returns the recommendation suffix for a revision label. Only when neither radio of
            // the pair is checked yet does it also check the matching radio, so an earlier choice
            // by the operator is never overwritten. An unknown installed date, or a file date
            // strictly newer than the installed one, recommends updating. An equal or older file
            // date, or an empty one, recommends not updating.
            bool doFlip = true;
            if (forceRadio.Checked || DenyRadio.Checked) doFlip = false;
            if (installed == UnknownVersion)
            {
                if (doFlip) forceRadio.Checked = true;
                return @" (Recommend updating)";
            }
            if (DateGreaterThan(proposed, installed))
            {
                if (doFlip) forceRadio.Checked = true;
                return @" (Recommend updating)";
            }
            if (doFlip) DenyRadio.Checked = true;
            return @" (Recommend not updating)";
        }

        // Main place we update the firmware UI to reflect changes wrought by the operator
        // -----------------------------------------------------------------------------
        void UpdateUI()
        {
            // Recomputes the whole panel from the radios and the session fields; every radio
            // handler and browse click calls it. Device and mark default to "?", which no listing
            // entry carries, so with nothing selected NewestFirmware finds nothing.
            string device = @"?", Mk = @"?";
            if (MkIRadioButton.Checked) { Mk = @"1"; }
            if (MkIIRadioButton.Checked) { Mk = @"2"; }
            if (MkIIIRadioButton.Checked) { Mk = @"3"; }
            if (ROVLRXRadioButton.Checked) { device = "ROVLRX"; }
            if (ROVLTXRadioButton.Checked) { device = "ROVLTX"; }
            if (DVL75RadioButton.Checked) { device = "DVL75"; }
            if (DVL50RadioButton.Checked) { device = "DVL50"; }
            if (DPH75RadioButton.Checked) { device = "DPH75"; }
            // RevisionGroupBox.Enabled is part of the Mk III test, so a Mk III mark implies a
            // coprocessor only while the revision group is enabled.
            has_coprocessor = DVL75RadioButton.Checked || DPH75RadioButton.Checked || (RevisionGroupBox.Enabled && MkIIIRadioButton.Checked);
            int i;

            // Main processor firmware files in git directory
            if (DVL75RadioButton.Checked)
                i = NewestFirmware("DVLMASTER", "");
            else if (DVL50RadioButton.Checked)
                i = NewestFirmware("DVL50", "");
            else if (DPH75RadioButton.Checked)
                i = NewestFirmware("DPH75MASTER", "");
            else
                i = NewestFirmware(device, Mk);

            if (file1browsed)   // Checked first, if operator has done browsing, leave the name alone
            {
                FirmwareFile1Label.Text = (@"Main/Master: " + filepath1 + @"\" + filename1);
            }
            else if (i < 0)
            {
                // No web match and no browsed file. The placeholder text doubles as a marker that
                // the status checks below compare against.
                filename1 = @"Nothing found on web or web not accessible or not browsed";
                filepath1 = "";
                FirmwareFile1Label.Text = (@"Main/Master: " + filename1);
                noweb1 = true;
            }
            else
            {
                filename1 = git_directory[i].name;
                filepath1 = RepoName;
                FirmwareFile1Label.Text = (@"Main/Master: " + filename1);
                noweb1 = false;
            }
            AutoFirmwareTooltip.SetToolTip(FirmwareFile1Label, FirmwareFile1Label.Text);
            // A receiver's second processor takes transmitter firmware, and a transmitter's takes
            // transponder firmware, both at the same mark. DVL-75 and DPH-75 use their channel
            // images instead.
            string subproc = device == "ROVLRX" ? @"ROVLTX" : @"ROVLTP";
            if (DVL75RadioButton.Checked)
                i = NewestFirmware("DVLCHANNEL", "");
            else if (DPH75RadioButton.Checked)
                i = NewestFirmware("DPH75CHANNEL", "");
            else
                i = NewestFirmware(subproc, Mk);

            if (file2browsed)   // Checked first, if operator has done browsing, leave the name alone
            {
                FirmwareFile2Label.Text = @"Coprocessor/Channel: " + filepath2 + @"\" + filename2;
            }
            else if (i < 0)
            {
                filename2 = @"Nothing found on web or web not accessible or not browsed";
                filepath2 = "";
                FirmwareFile2Label.Text = (@"Coprocessor/Channel: " + filename2);
                noweb2 = true;
            }
            else
            {
                filename2 = git_directory[i].name;
                filepath2 = RepoName;
                FirmwareFile2Label.Text = (@"Coprocessor/Channel: " + filename2);
                noweb2 = false;
            }
            AutoFirmwareTooltip.SetToolTip(FirmwareFile2Label, FirmwareFile2Label.Text);
            // The second-file controls are shown only when there is a coprocessor. The mark group
            // is hidden while DVL-75 is selected.
            FirmwareFile2Label.Visible = has_coprocessor;
            RevisionGroupBox.Visible = !DVL75RadioButton.Checked;
            CoRevisionGroup.Visible = has_coprocessor;

            // Update browse buttons and labels
            if (ROVLRXRadioButton.Checked)
            {
                BrowseFile1Button.Text = (@"Browse ROVL-RX Firmware");
                BrowseFile2Button.Text = (@"Browse ROVL-TX Firmware");
                BrowseFile1Button.Visible = true;
                BrowseFile2Button.Visible = has_coprocessor;
            }
            else if (ROVLTXRadioButton.Checked)
            {
                BrowseFile1Button.Text = (@"Browse ROVL-TX Firmware");
                BrowseFile2Button.Text = (@"Browse ROVL-TP Firmware");
                BrowseFile1Button.Visible = true;
                BrowseFile2Button.Visible = has_coprocessor;
            }
            else if (DVL75RadioButton.Checked)
            {
                BrowseFile1Button.Text = (@"Browse DVL Master Firmware");
                BrowseFile2Button.Text = (@"Browse DVL Channel Firmware");
                BrowseFile1Button.Visible = true;
                BrowseFile2Button.Visible = true;
            }
            else if (DPH75RadioButton.Checked)
            {
                BrowseFile1Button.Text = (@"Browse DPH-75 Master Firmware");
                BrowseFile2Button.Text = (@"Browse DPH-75 Channel Firmware");
                BrowseFile1Button.Visible = true;
                BrowseFile2Button.Visible = true;
            }
            else if (DVL50RadioButton.Checked)
            {
                BrowseFile1Button.Text = (@"Browse DVL-50 Firmware");
                BrowseFile2Button.Text = (@"n/a");
                BrowseFile1Button.Visible = true;
                BrowseFile2Button.Visible = false;
            }
            else
            {
                BrowseFile1Button.Visible = false;
                BrowseFile2Button.Visible = false;
            }

            // Update Sub-panel 5 to indicate what we recommend doing
            Installed2DateLabel.Text = "";
            // File dates are read back out of the label text with DateRegex. A browsed path that
            // contains a date in a folder name therefore counts, and a path with two dates gives
            // none.
            Installed1DateLabel.Text = "Installed revision: " + installed1version + Update_recommended(installed1version, GetSegment(FirmwareFile1Label.Text, DateRegex), File1ForceRadio, File1DenyRadio);
            // The second recommendation is computed only when there is a coprocessor, so its
            // radios are not set automatically otherwise.
            if (has_coprocessor) Installed2DateLabel.Text = "Installed revision: " + installed2version + Update_recommended(installed2version, GetSegment(FirmwareFile2Label.Text, DateRegex), File2ForceRadio, File2DenyRadio);
            string file1Date = GetSegment(FirmwareFile1Label.Text, DateRegex);
            if (file1Date == "") file1Date = UnknownVersion;
            string file2Date = GetSegment(FirmwareFile2Label.Text, DateRegex);
            if (file2Date == "") file2Date = UnknownVersion;
            File1DateLabel.Text = "Firmware file revision: " + file1Date;
            File2DateLabel.Text = "Firmware file revision: " + file2Date;

            // If we are in bricked mode, then you get to reflash no matter what, and we
            // make sure you are doing it
            if (bricked_mode)
            {
                // Bricked mode forces both installs and disables both skip radios, so the operator
                // cannot opt out. This overrides the recommendation just computed.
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

            // Now see if we are ready to start
            string status = @"";
            // Each failed check appends a reason. Any reason blocks Begin and is listed in the
            // Begin tooltip. The coprocessor file check uses CoRevisionGroup.Visible, which was
            // just set from has_coprocessor.
            if (bricked_error) status += "You are in bricked recovery mode, but the device is sending data.\n";
            if (noweb1 && !file1browsed && File1ForceRadio.Checked) status += "You need to browse for a file for the main processor.\n";
            if (noweb2 && !file2browsed && CoRevisionGroup.Visible && File2ForceRadio.Checked) status += "You need to browse for a file for the coprocessor.\n";
            if (!ROVLTXRadioButton.Checked && !ROVLRXRadioButton.Checked && !DVL75RadioButton.Checked && !DVL50RadioButton.Checked && !DPH75RadioButton.Checked) status += @"None of the device radio buttons are selected" +"\n";
            // The mark check is skipped for the DVL family, which has no mark selection.
            if (!DVL75RadioButton.Checked && !DVL50RadioButton.Checked && !DPH75RadioButton.Checked && !MkIRadioButton.Checked && !MkIIRadioButton.Checked && !MkIIIRadioButton.Checked) status += @"None of the revision (mark) ROVL radio buttons are selected" + "\n";
            if (filename1 == @"Nothing found on web or web not accessible or not browsed" && File1ForceRadio.Checked) status += @"There is no main processor firmware file selected" + "\n";
            if (has_coprocessor && filename2==@"Nothing found on web or web not accessible or not browsed" && File2ForceRadio.Checked) status += @"There is no coprocessor firmware file selected" + "\n";
            // Both skip radios checked leaves nothing to install.
            if (File1DenyRadio.Checked && File2DenyRadio.Checked) status += @"No processor is selected for installation" + "\n";

            if (status != "")
            {
                can_start = false;
                AutoFirmwareTooltip.SetToolTip(BeginButton, @"This button starts the firmware process going." + "\n" + @"You need to correct the following issue(s) before starting:" + "\n" + status);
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

        /// <summary>
        /// Shared by the ROVL device buttons and the three mark buttons. Acting only on the newly
        /// checked button avoids a second UpdateUI from the one being unchecked.
        /// </summary>
        private void ROVLRXRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked) UpdateUI();
        }

        /// <summary>
        /// A chosen file replaces the main processor image for the rest of the session. The full
        /// path goes into filename1 and filepath1 is emptied, which GetBinaries reads as a local
        /// file. Cancelling the dialog changes nothing but still refreshes the panel.
        /// </summary>
        private void BrowseFile1Button_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.Title = BrowseFile1Button.Text;
            fd.InitialDirectory = @"c:\";
            fd.Filter = @"ELF files | *.elf";
            fd.RestoreDirectory = true;
            if (fd.ShowDialog() == DialogResult.OK)
            {
                filename1 = fd.FileName;
                filepath1 = "";
                file1browsed = true;
            }
            UpdateUI();
        }

        /// <summary>
        /// Same as the main browse handler, for the coprocessor or channel image.
        /// </summary>
        private void BrowseFile2Button_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.Title = BrowseFile2Button.Text;
            fd.InitialDirectory = @"c:\";
            fd.Filter = @"ELF files | *.elf";
            fd.RestoreDirectory = true;
            if (fd.ShowDialog() == DialogResult.OK)
            {
                filename2 = fd.FileName;
                filepath2 = "";
                file2browsed = true;
            }
            UpdateUI();
        }

        bool Name_MatchOK()
        {
            // Checks the file names against the selected device before flashing. ROVL names must
            // carry the selected device and mark. DVL-75 and DPH-75 need matching master and
            // channel names; DVL-50 needs only a matching master name. On a mismatch the operator
            // may still continue by choosing OK.
            bool matchOK = false;
            if (ROVLRXRadioButton.Checked && MkIRadioButton.Checked && IsSegment(filename1, ROVLRXRegex) && IsSegment(filename1, MkIRegex)) matchOK = true;
            if (ROVLRXRadioButton.Checked && MkIIRadioButton.Checked && IsSegment(filename1, ROVLRXRegex) && IsSegment(filename1, MkIIRegex)) matchOK = true;
            if (ROVLRXRadioButton.Checked && MkIIIRadioButton.Checked && IsSegment(filename1, ROVLRXRegex) && IsSegment(filename1, MkIIIRegex)) matchOK = true;
            if (ROVLTXRadioButton.Checked && MkIRadioButton.Checked && IsSegment(filename1, ROVLTXRegex) && IsSegment(filename1, MkIRegex)) matchOK = true;
            if (ROVLTXRadioButton.Checked && MkIIRadioButton.Checked && IsSegment(filename1, ROVLTXRegex) && IsSegment(filename1, MkIIRegex)) matchOK = true;
            if (ROVLTXRadioButton.Checked && MkIIIRadioButton.Checked && IsSegment(filename1, ROVLTXRegex) && IsSegment(filename1, MkIIIRegex)) matchOK = true;
            // Mk III also requires the second name to be the coprocessor type: transponder for a
            // transmitter, transmitter for a receiver. This applies even when the coprocessor
            // install is switched off.
            if (matchOK && MkIIIRadioButton.Checked)
            {
                if ((ROVLTXRadioButton.Checked && !IsSegment(filename2, ROVLTPRegex)) || (ROVLRXRadioButton.Checked && !IsSegment(filename2, ROVLTXRegex))) matchOK = false;
            }
            if (DVL75RadioButton.Checked && IsSegment(filename2, DVLChannelRegex) && IsSegment(filename1, DVLMasterRegex)) matchOK = true;
            if (DVL50RadioButton.Checked && IsSegment(filename1, DVL50Regex)) matchOK = true;
            if (DPH75RadioButton.Checked && IsSegment(filename2, DPH75ChannelRegex) && IsSegment(filename1, DPH75MasterRegex)) matchOK = true;
            if (matchOK)
            {
                ProgresslogWriteLine(@"Filenames are compatible", true);
                return true;
            }
            DialogResult result = MessageBox.Show("The firmware file name(s) do not match the type of device selected.\n" +
                "Loading incorrect firmware into a device will brick it, and you will\n" + "need to go to a lot of trouble to un-brick it. If you think you know\n" + "best, click OK to load these files. Otherwise click CANCEL to stop\n" +
                "and correct the issue.\n" +
                "Also, the newest revision checking may work incorrectly if the names\n" +
                "don't match.", "File Name Mismatch", MessageBoxButtons.OKCancel);
            return result != DialogResult.Cancel;
        }

        // This sits in a loop waiting for life to come from the device. The loop exits
        // when either a timeout occurs in which case we return false or the device says 
        // something (ANY way 'early' arg is empty) or the early arg matches up before
        // the timeout occurs.
        // -----------------------------------------------------------------------------
        bool WaitForLife(int timeoutMs, int interval = 40, string early = "")
        {
            // Polls until the deadline. Once data arrives, the read timeout drops to interval so a
            // partial line times out quickly; those timeouts are swallowed and reading continues.
            // With an empty early string the first complete line returns true, since every string
            // contains the empty string. Otherwise only a line whose lowercase form contains early
            // returns true, so early must be given in lowercase. The read timeout is left changed,
            // and ExitProcessing restores it.
            DateTime EndTime = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < EndTime)
            {
                if (comPort.BytesToRead > 0)
                {
                    comPort.ReadTimeout = interval;
                    while (comPort.BytesToRead > 0 && DateTime.Now < EndTime)
                    {
                        try
                        {
                            string line = comPort.ReadLine();
                            ProgresslogWriteLine("DEV> " + line, false);
                            if (line.ToLower().Contains(early)) return true;
                        }
                        catch { }
                    }
                    // With no early text, any data received is enough to return true once the
                    // inner loop ends.
                    if (early == "") return true;
                    Thread.Sleep(100);
                }
            }
            return false;
        }

        // -----------------------------------------------------------------------------
        bool GetBinaries(string filepath, string filename, out byte[] ELFbinary, string procname)
        {
            // A filepath starting with "http" means a web file: the bare name is appended to the
            // raw download base and fetched, blocking until done. Any other filepath means
            // filename is a local path, read whole into memory. On failure the operator is told,
            // Cancel/Done is re-enabled, burn_started is cleared so Begin can be tried again, and
            // the out array is null.
            if (filepath.StartsWith("http"))
            {
                try
                {
                    Task<byte[]> responseTask = httpClient.GetByteArrayAsync(RepoRawPrefix + filename);
                    ELFbinary = responseTask.Result;
                    return true;
                }
                catch(Exception Ex) 
                {
                    Ex.ToString();
                    NotificationWindow.ShowWindow(string.Format("Unexpected failure when trying to download {0} firmware from web.", procname), "Failed Downloading", 0, this, true);
                    burn_started = false;
                    can_cancel = true;
                    ProgresslogWriteLine(string.Format("Unexpected failure when trying to download {0} firmware from web.", procname), false);
                    ELFbinary = null;
                    return false;
                }
            }
            try
            {
                // Reads the file in one call into a buffer sized to the file length.
                FileStream inputFile = new FileStream(filename, FileMode.Open, FileAccess.Read);
                ELFbinary = new byte[inputFile.Length];
                inputFile.Read(ELFbinary, 0, ELFbinary.Length);
                inputFile.Close();
                return true;
            }
            catch(Exception Ex)
            {
                Ex.ToString();
                NotificationWindow.ShowWindow(string.Format("Unexpected failure when trying to download {0} firmware from web.", procname), "Failed Downloading", 0, this, true);
                burn_started = false;
                can_cancel = true;
                ProgresslogWriteLine(string.Format("Unexpected failure when trying to download {0} firmware from web.", procname), false);
                ELFbinary = null;
                return false;
            }
        }

        // OK, break out the champaine, we are getting down to business. The magic will
        // take place in here when the begin button is clicked
        // -----------------------------------------------------------------------------
        private void BeginButton_Click(object sender, EventArgs e)
        {
            // Runs the whole flash on the UI thread, and each step blocks on sleeps or waits. An
            // InvalidOperationException, such as one the serial port throws, ends the flash with a
            // notification and re-enables Cancel/Done.
            try
            {
                // Begin proceeds only when UpdateUI has allowed starting, and a flash can start
                // only once per session.
                if (!can_start) return;
                if (burn_started || burn_completed) return;

                // This stops the process if the user configured the radio buttons and
                // didn't associate firmware with the wrong file name.s
                if (!Name_MatchOK()) return;

                // Ready to start for real! Get the flags so we can go offline
                install1 = File1ForceRadio.Checked;
                // The second install happens only when the selection has a coprocessor, even if
                // its install radio is checked.
                install2 = File2ForceRadio.Checked && has_coprocessor;
                if (!install1 && !install2)
                {
                    ProgresslogWriteLine("No files selected for downloading into device", true);
                    ProgresslogWriteLine(@"No firmware requested to download, cancel/done to exit.", true);
                    return;
                }

                ProgresslogWriteLine("Starting firmware load process", true);
                // From here Cancel/Done is locked. Each path below that ends the flash sets
                // can_cancel back to true, and the Begin button stays disabled.
                burn_started = true;
                can_cancel = false;
                BeginButton.Enabled = false;
                // For the DVL this is handed off to the DVL window, which handles all devices and channels
                if (DVL75RadioButton.Checked || DVL50RadioButton.Checked || DPH75RadioButton.Checked)
                {
                    // DVL-family devices go through DoDVLLoad, which closes this window and hands
                    // the images to the DVL command window.
                    DoDVLLoad();
                    return;
                }

                // Process the ROVL
                byte[] ELFbinary = null;
                // Given the way I unpack the array later, this defaulting is necessary
                bool getBinaryResult = false;
                // The main image must be fetched before BOOT is sent, so a failed download stops
                // the flash while the device is still running normally.
                if (install1)
                {
                    ProgresslogWriteLine("Starting firmware write to main processor", true);
                    // Get the ELF file out
                    if (!GetBinaries(filepath1, filename1, out byte[] ELFbinary1, "Main Processor")) return;
                    if (install2) getBinaryResult = GetBinaries(filepath2, filename2, out ELFbinary, "Coprocessor");

                    // Send serial port command to main processor to switch into bootload mode
                    // Note switching into bootload mode means not accepting any other serial
                    // commands until bootload mode is exited and the device reboots.
                    if (!bricked_mode)
                    {
                        ProgresslogWriteLine("Putting device into bootload mode", true);
                        // Outside bricked mode the device is told to enter its bootloader, given
                        // 1.5 s, and its output discarded. In bricked mode no BOOT command is
                        // sent.
                        comPort.Write("\nBOOT\n");
                        Thread.Sleep(1500);
                        comPort.DiscardInBuffer();
                    }

                    // Serial download process takes place here, it will block as long as
                    // the download takes place
                    string filenameKey = ROVLRXRadioButton.Checked ? "ROVL-RX" : "ROVL-TX";
                    // The bootloader object is not kept, and the outcome is read afterwards from
                    // the success message in the log. The parent's ROV serial port object is
                    // passed to it rather than comPort. The key string passed depends on whether
                    // receiver or transmitter is selected.
                    new SerialBootloader(MyParent.ROVSerialPort, "\nBOOT\n", filenameKey, true, OutputWindow, ProgressText, downloadBar, ELFbinary1);
                    bool goodResult = OutputWindow.Text.Contains("Firmware was installed successfully!");
                    if (!goodResult)
                    {
                        NotificationWindow.ShowWindow("Firmware download to main processor has failed.\n\n" + "We recommend you examine the log window to determine the\n" + "problem, close the firmware window, correct the problem,\n" + "cycle power on the device, and try again.\n\n" + "If you can't figure out the problem, get a screen capture to\n" + "show to Northwind support.", "Download Failed", 0, this, true);
                        can_cancel = true;
                        return;
                    }
                    ProgresslogWriteLine("Waiting for main processor to reboot", true);
                    comPort.DiscardInBuffer();
                    // Allows up to 15 s for any line from the rebooted main processor. Silence is
                    // logged but does not stop the flash.
                    bool gotReply = WaitForLife(15000);
                    if (gotReply) ProgresslogWriteLine("Device is rebooted", false); else { ProgresslogWriteLine("Device may not have rebooted", false);  can_cancel = true; }
                    Thread.Sleep(500);

                    // If this is a bricked unit recovery, the Mark level is not set, and Mk II
                    // requirements are different. Some of this causes the device reset
                    if (bricked_mode)
                    {
                        // Bricked Mk II receiver: set channel A, then mark II, then wait for the
                        // device to talk again after the mark change.
                        if (ROVLRXRadioButton.Checked && MkIIRadioButton.Checked)
                        {
                            ProgresslogWriteLine("Checking for additional setup required", true);
                            ProgresslogWriteLine(@"Setting receiver to channel A", true);
                            comPort.Write("IA\n");
                            Thread.Sleep(3000);
                            ProgresslogWriteLine(@"Setting receiver to Mk II", true);
                            comPort.Write("@2\n");
                            Thread.Sleep(1000);
                            comPort.DiscardInBuffer();
                            WaitForLife(15000, 100);
                        }
                        // Bricked Mk II transmitter: set channel A, then mark II, then turn device
                        // ID off, waiting for output after each change.
                        if (ROVLTXRadioButton.Checked && MkIIRadioButton.Checked)
                        {
                            ProgresslogWriteLine("Checking for additional setup required", true);
                            ProgresslogWriteLine(@"Setting transmitter to channel A", true);
                            comPort.Write("IA\n");
                            Thread.Sleep(1000);
                            ProgresslogWriteLine(@"Setting transmitter to Mk II", true);
                            comPort.Write("@2\n");
                            Thread.Sleep(1000);
                            comPort.DiscardInBuffer();
                            WaitForLife(15000, 100);
                            ProgresslogWriteLine("Turning off Device ID", true);
                            comPort.Write("LOFF\n");
                            Thread.Sleep(1000);
                            comPort.DiscardInBuffer();
                            WaitForLife(15000, 100);
                        }
                        can_cancel = true;
                    }
                }
                // Coprocessor flash. The image is fetched again here, replacing any copy fetched
                // in the main branch.
                if (install2)
                {
                    getBinaryResult = GetBinaries(filepath2, filename2, out ELFbinary, "Coprocessor");
                    if (!getBinaryResult) return;
                    ProgresslogWriteLine("Starting firmware write to coprocessor", true);
                    comPort.DiscardInBuffer();
                    // Outside bricked mode the coprocessor is put into delayed bootload through
                    // the command tunnel: open it with "---", wake the coprocessor with two "?"
                    // queries, send BOOTD, then close the tunnel with "+++".
                    if (!bricked_mode)
                    {
                        // Send serial port command to coprocessor to switch into delayed bootload mode
                        // Space is the breaker character; switch to code 6 for this section
                        ProgresslogWriteLine("Opening command tunnel to coprocessor", true);
                        comPort.Write("---\n");
                        Thread.Sleep(1000);
                        ProgresslogWriteLine("Putting coprocessor into delayed bootload mode", true);
                        comPort.Write("?\n?\n");
                        WaitForLife(1500, 500);
                        comPort.Write("BOOTD\n");
                        Thread.Sleep(3000);
                        ProgresslogWriteLine("Closing command tunnel to coprocessor", true);
                        comPort.Write("+++\n");
                        Thread.Sleep(1000);
                        comPort.DiscardInBuffer();
                    }
                    // Serial download process takes place here, it will block as long as
                    // the download takes place
                    // Need to reverse out of code 6 command/control mode here
                    ProgresslogWriteLine("Opening bootload protocol tunnel to coprocessor", true);
                    // Opens the bootload protocol tunnel so that bootloader traffic on the main
                    // processor's port reaches the coprocessor.
                    comPort.Write("===\n");
                    Thread.Sleep(200);
                    comPort.DiscardInBuffer();
                    // A note here: we end up using the Main Processor serial port not the Coprocessor, the
                    // serial page for this class of ROVL devices has the main port, the Tunnel command
                    // and the Transmitter Boot command to make this work
                    new SerialBootloader(MyParent.ROVSerialPort, "\nBOOT\n", "ROVL Coprocessor", true, OutputWindow, ProgressText, downloadBar, ELFbinary);
                    bool goodResult = OutputWindow.Text.Contains("Firmware was installed successfully!");
                    // Restore serial port to command/control mode
                    ProgresslogWriteLine("Closing bootload protocol tunnel to coprocessor", true);
                    try
                    {
                        // Closes the bootload tunnel: after a 1.2 s pause, "+++" is sent with even
                        // parity, then parity returns to none. Failures here are ignored so the
                        // result check below still runs.
                        MyParent.ROVSerialPort.Parity = Parity.Even;
                        Thread.Sleep(1200);
                        MyParent.ROVSerialPort.Write("+++\n");
                        MyParent.ROVSerialPort.Parity = Parity.None;
                    }
                    catch { }
                    Thread.Sleep(1000);
                    if (!goodResult)
                    {
                        NotificationWindow.ShowWindow("Firmware download to coprocessor has failed.\n\n" + "We recommend you examine the log window to determine the\n" + "problem, close the firmware window, correct the problem,\n" + "cycle power on the device, and try again.\n\n" + "If you can't figure out the problem, get a screen capture to\n" + "show to Northwind support.", "Download Failed", 0, this, true);
                        can_cancel = true;
                        return;
                    }
                    if (bricked_mode)
                    {
                        ProgresslogWriteLine("Checking for additional setup required", true);
                        // Bricked Mk III receiver. Through the command tunnel, wait for the
                        // coprocessor to boot, check the link and set the coprocessor to Mk III;
                        // then close the tunnel. On the main processor, set the IMU mode, the
                        // receiver mark and the poll mode.
                        if (ROVLRXRadioButton.Checked && MkIIIRadioButton.Checked)
                        {
                            ProgresslogWriteLine("Opening command tunnel to coprocessor", true);
                            comPort.Write("---\n");
                            ProgresslogWriteLine("Waiting for coprocessor to finish boot", true);
                            WaitForLife(12000, 500);
                            Thread.Sleep(1000);
                            comPort.DiscardInBuffer();
                            ProgresslogWriteLine("Checking connection", true);
                            comPort.Write("\n?\n");
                            WaitForLife(15000, 500);
                            Thread.Sleep(1000);
                            comPort.DiscardInBuffer();
                            ProgresslogWriteLine(@"Setting coprocessor to Mk III", true);
                            comPort.Write("\n@3C\n");
                            Thread.Sleep(2000);
                            WaitForLife(15000, 500);
                            ProgresslogWriteLine("Closing command tunnel to coprocessor", true);
                            comPort.Write("+++\n");
                            Thread.Sleep(1000);
                            comPort.DiscardInBuffer();
                            ProgresslogWriteLine(@"Setting IMU to NDOF", true);
                            comPort.Write("T NDOF\n");
                            Thread.Sleep(1000);
                            ProgresslogWriteLine(@"Setting receiver to Mk III", true);
                            comPort.Write("@3\n");
                            Thread.Sleep(1000);
                            comPort.DiscardInBuffer();
                            WaitForLife(15000, 100);
                            ProgresslogWriteLine("Setting receiver poll to no ID used", true);
                            comPort.Write("LOFF\n");
                            Thread.Sleep(1000);
                        }
                        // Bricked Mk III transmitter: set Mk III with the P suffix, then turn
                        // device ID off.
                        if (ROVLTXRadioButton.Checked && MkIIIRadioButton.Checked)
                        {
                            ProgresslogWriteLine(@"Setting transmitter to Mk III", true);
                            comPort.Write("@3P\n");
                            Thread.Sleep(1000);
                            comPort.DiscardInBuffer();
                            WaitForLife(11000, 100);
                            ProgresslogWriteLine("Turning off Device ID", true);
                            comPort.Write("LOFF\n");
                            Thread.Sleep(1000);
                            comPort.DiscardInBuffer();
                        }
                        ProgresslogWriteLine("End additional setup", true);
                        can_cancel = true;
                    }
                }
                // A bricked Mk III receiver whose main processor was flashed also has device ID
                // turned off. This runs even if the coprocessor step above already sent LOFF.
                if (bricked_mode && install1)
                {
                    if (ROVLRXRadioButton.Checked && MkIIIRadioButton.Checked)
                    {
                        ProgresslogWriteLine("Turning off Device ID", true);
                        comPort.Write("LOFF\n");
                        Thread.Sleep(1000);
                        comPort.DiscardInBuffer();
                        WaitForLife(15000, 100);
                    }
                }
                // Normal-mode Mk III transmitter with a new coprocessor image: "###" reboots the
                // main processor, and up to 15 s is allowed for output.
                if (!bricked_mode && ROVLTXRadioButton.Checked && MkIIIRadioButton.Checked && install2)
                {
                    ProgresslogWriteLine("Rebooting main processor", true);
                    comPort.Write("###\n");
                    Thread.Sleep(1000);
                    comPort.DiscardInBuffer();
                    WaitForLife(15000, 100);
                }
                ProgresslogWriteLine("Process complete, you should cancel/end the firmware loader now.", true);
                can_cancel = true;
                return;
            }
            catch (InvalidOperationException)
            {
                NotificationWindow.ShowWindow("There may be a problem with the COM port, did you unplug it?\n\n" + "Unfortunately, there is not much that can be done to\n" + "fix this. Dismiss this notification, cancel the firmware\n" + "window, and resolve the COM port problem.", "Invalid Operation", 0, this, true);
                can_cancel = true;
                return;
            }
        }

        // -----------------------------------------------------------------------------
        void DoDVLLoad()
        {
            // The way the DVL download process works, we handle the channel processors after the
            // master processor download completes, so for this part we are simply getting the
            // master firmware
            byte[] ELFbinary = null;
            // The master image is always fetched, even when only the channel image is selected for
            // install, and failure to get it ends the load. The channel image is fetched only when
            // install2 is set.
            if (!GetBinaries(filepath1, filename1, out ELFbinary, "DVL-Master")) return;
            byte[] ChannelBinary = null;
            if (install2) if (!GetBinaries(filepath2, filename2, out ChannelBinary, "DVL-Channel")) return;

            // Bricked DVL: the master is flashed here over the parent's DVL port, and up to 120 s
            // is allowed for the "master processor boot complete" line. The channel image, which
            // may be null, is left for the DVL command window. The master install radio is not
            // consulted, but bricked mode always forces it on in UpdateUI.
            if (bricked_mode)
            {
                ProgresslogWriteLine("Starting firmware write to DVL main processor", true);
                comPort.DiscardInBuffer();
                new SerialBootloader(MyParent.DVLSerialPort, "\nBOOT\n", "DVL-Master", true, OutputWindow, ProgressText, downloadBar, ELFbinary);
                bool goodResult = OutputWindow.Text.Contains("Firmware was installed successfully!");
                if (!goodResult)
                {
                    NotificationWindow.ShowWindow("Firmware download to main processor has failed.\n\n" + "We recommend you examine the log window to determine the\n" + "problem, close the firmware window, correct the problem,\n" + "cycle power on the device, and try again.\n\n" + "If you can't figure out the problem, get a screen capture to\n" + "show to Northwind support.", "Download Failed", 0, this, true);
                    can_cancel = true;
                    return;
                }
                ProgresslogWriteLine("Waiting for master processor to reboot", true);
                comPort.DiscardInBuffer();
                // 'master processor boot complete' will tell us right away if the main has finished
                // booting. Just in case, we have a generous timeout. When we get back we can start
                // the channels loading process automatically
                bool masterGotReply = WaitForLife(120000, 100, "master processor boot complete");
                if (masterGotReply)
                    ProgresslogWriteLine("Device is rebooted", true);
                else
                {
                    ProgresslogWriteLine("Device may not have rebooted", true);
                    can_cancel = true;
                }
                ProgresslogWriteLine("Checking for additional setup required", true);
                ProgresslogWriteLine("End additional setup", true);
                MyParent.dvlcmdWindow.channel_firmware = ChannelBinary;
                NotificationWindow.ShowWindow("Firmware for the master processor has been installed.\n" + "The firmware installation will continue with the\n" + "channel processors in the main DVL Command Window. Wait for it to complete.", "Master Firmware Installed", 0, this, false);
            }
            else    // not bricked mode, this simply sends commands to the main window and gets out of the way
            {
                // Normal DVL: the images go to the DVL command window according to the install
                // flags, with null meaning skip. The command window performs all the bootloading.
                MyParent.dvlcmdWindow.channel_firmware = install2 ? ChannelBinary : null;
                MyParent.dvlcmdWindow.master_firmware = install1 ? ELFbinary : null;
                NotificationWindow.ShowWindow("Firmware for the DVL processors is ready to install. The firmware\n" + "installation will continue in the main DVL Command Window. Wait \n" + "for it to complete.", "Firmware Ready to Install", 20, this, false);
            }
            // ExitProcessing closes the window and clears the parent's DVL bootloader flag before
            // TriggerFirmwareLoad, so the command window's load starts after this window has let
            // go.
            can_cancel = true;
            Application.DoEvents();
            Thread.Sleep(1000);
            ExitProcessing();
            can_cancel = true;
            MyParent.dvlcmdWindow.TriggerFirmwareLoad();
        }

        private void AutoFirmwareWindow_MouseEnter(object sender, EventArgs e)
        {
        }

        private void ReadmeButton_Click(object sender, EventArgs e)
        {
            // Picks the readme name for the selected family, using ROVL when no DVL-family button
            // is checked. It finds the newest listing entry containing that name and downloads it
            // from the raw base. Any download failure gives a fixed no-readme message instead, and
            // the result replaces the readme field.
            string TypeReadme;
            if (DVL75RadioButton.Checked) TypeReadme = DVLReadme;
            else if (DVL50RadioButton.Checked) TypeReadme = DVL50Readme;
            else if (DPH75RadioButton.Checked) TypeReadme = DPHReadme;
            else TypeReadme = ROVLReadme;
            string ReadmeSite = NewestFile(TypeReadme);
            if ((null != ReadmeSite))
            {
                try
                {
                    var responseTask = httpClient.GetStringAsync(RepoRawPrefix + ReadmeSite);
                    readme = new TextReader(TypeReadme, responseTask.Result);
                }
                catch
                {
                    readme = new TextReader(TypeReadme, "No readme file available -- do you have an internet connection?");
                }
            }
            else
            {
                readme = new TextReader(TypeReadme, "No readme file available -- do you have an internet connection?");
            }
        }

        /// <summary>
        /// Wired to both main processor radios and to the coprocessor install radio, so the status
        /// checks run again when the operator overrides a recommendation. It also runs for the
        /// radio being unchecked.
        /// </summary>
        private void File1ForceRadio_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        //////////////////////////////////////////////////////////////////////////
        ///     Form layout
        //////////////////////////////////////////////////////////////////////////
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Hidden list of every listing name except the license, filled by DecodeGithubDirectory.
        /// </summary>
        private TextBox FilenameTextbox;
        private Label label1;
        private ToolTip AutoFirmwareTooltip;
        private Button BeginButton;
        /// <summary>
        /// Scrolling log. Its text is also where the bootloader's success message is looked for.
        /// </summary>
        private TextBox OutputWindow;
        private GroupBox DeviceGroupBox;
        private RadioButton DVL75RadioButton;
        private RadioButton ROVLTXRadioButton;
        private RadioButton ROVLRXRadioButton;
        /// <summary>
        /// Its Enabled state feeds the Mk III coprocessor rule in UpdateUI.
        /// </summary>
        private GroupBox RevisionGroupBox;
        private RadioButton MkIIIRadioButton;
        private RadioButton MkIRadioButton;
        private RadioButton MkIIRadioButton;
        private GroupBox FirmwareGroupbox;
        private Label FirmwareFile2Label;
        private Label FirmwareFile1Label;
        private Button CancelButtonX;
        private Label Portlabel;
        private Button BrowseFile2Button;
        private Button BrowseFile1Button;
        private Label Installed1DateLabel;
        private Label Installed2DateLabel;
        /// <summary>
        /// Handed to SerialBootloader together with the log and the status label for progress
        /// display.
        /// </summary>
        public ProgressBar downloadBar;
        private Label label2;
        private GroupBox MainRevisionGroup;
        private RadioButton File1DenyRadio;
        private RadioButton File1ForceRadio;
        private Label File1DateLabel;
        private GroupBox CoRevisionGroup;
        private RadioButton File2DenyRadio;
        private RadioButton File2ForceRadio;
        private Label File2DateLabel;
        private Label label5;
        /// <summary>
        /// Yellow status line showing the latest log message marked for the label.
        /// </summary>
        private Label ProgressText;
        private Button ReadmeButton;
        private RadioButton DVL50RadioButton;
        private RadioButton DPH75RadioButton;

        /// <summary>
        /// Disposing the designer container also disposes the tooltip, which was created inside it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout and wires the handlers. The DVL-family buttons share one
        /// handler, the ROVL device buttons and the mark buttons share another, and the form has no
        /// control box, so Cancel/Done is the visible way to close it. Minimum and maximum size are
        /// equal, so the window cannot be resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.FilenameTextbox = new TextBox();
            this.label1 = new Label();
            this.AutoFirmwareTooltip = new ToolTip(this.components);
            this.BeginButton = new Button();
            this.OutputWindow = new TextBox();
            this.DeviceGroupBox = new GroupBox();
            this.DVL50RadioButton = new RadioButton();
            this.DPH75RadioButton = new RadioButton();
            this.DVL75RadioButton = new RadioButton();
            this.ROVLTXRadioButton = new RadioButton();
            this.ROVLRXRadioButton = new RadioButton();
            this.RevisionGroupBox = new GroupBox();
            this.MkIIIRadioButton = new RadioButton();
            this.MkIRadioButton = new RadioButton();
            this.MkIIRadioButton = new RadioButton();
            this.FirmwareGroupbox = new GroupBox();
            this.BrowseFile2Button = new Button();
            this.BrowseFile1Button = new Button();
            this.FirmwareFile2Label = new Label();
            this.FirmwareFile1Label = new Label();
            this.CancelButtonX = new Button();
            this.Portlabel = new Label();
            this.Installed1DateLabel = new Label();
            this.Installed2DateLabel = new Label();
            this.downloadBar = new ProgressBar();
            this.label2 = new Label();
            this.MainRevisionGroup = new GroupBox();
            this.File1DenyRadio = new RadioButton();
            this.File1ForceRadio = new RadioButton();
            this.File1DateLabel = new Label();
            this.CoRevisionGroup = new GroupBox();
            this.File2DenyRadio = new RadioButton();
            this.File2ForceRadio = new RadioButton();
            this.File2DateLabel = new Label();
            this.label5 = new Label();
            this.ProgressText = new Label();
            this.ReadmeButton = new Button();
            this.DeviceGroupBox.SuspendLayout();
            this.RevisionGroupBox.SuspendLayout();
            this.FirmwareGroupbox.SuspendLayout();
            this.MainRevisionGroup.SuspendLayout();
            this.CoRevisionGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // FilenameTextbox
            // 
            this.FilenameTextbox.Location = new Point(511, 636);
            this.FilenameTextbox.Margin = new Padding(4);
            this.FilenameTextbox.Multiline = true;
            this.FilenameTextbox.Name = "FilenameTextbox";
            this.FilenameTextbox.ReadOnly = true;
            this.FilenameTextbox.ScrollBars = ScrollBars.Both;
            this.FilenameTextbox.Size = new Size(507, 265);
            this.FilenameTextbox.TabIndex = 0;
            this.FilenameTextbox.Visible = false;
            this.FilenameTextbox.WordWrap = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(643, 602);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(273, 16);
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
            this.BeginButton.Location = new Point(10, 310);
            this.BeginButton.Margin = new Padding(4);
            this.BeginButton.Name = "BeginButton";
            this.BeginButton.Size = new Size(136, 34);
            this.BeginButton.TabIndex = 4;
            this.BeginButton.Text = "Begin";
            this.BeginButton.UseVisualStyleBackColor = true;
            this.BeginButton.Click += new EventHandler(this.BeginButton_Click);
            // 
            // OutputWindow
            // 
            this.OutputWindow.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.OutputWindow.Location = new Point(3, 352);
            this.OutputWindow.Margin = new Padding(4);
            this.OutputWindow.Multiline = true;
            this.OutputWindow.Name = "OutputWindow";
            this.OutputWindow.ReadOnly = true;
            this.OutputWindow.ScrollBars = ScrollBars.Both;
            this.OutputWindow.Size = new Size(1048, 243);
            this.OutputWindow.TabIndex = 5;
            // 
            // DeviceGroupBox
            // 
            this.DeviceGroupBox.Controls.Add(this.DVL50RadioButton);
            this.DeviceGroupBox.Controls.Add(this.DPH75RadioButton);
            this.DeviceGroupBox.Controls.Add(this.DVL75RadioButton);
            this.DeviceGroupBox.Controls.Add(this.ROVLTXRadioButton);
            this.DeviceGroupBox.Controls.Add(this.ROVLRXRadioButton);
            this.DeviceGroupBox.Location = new Point(10, 10);
            this.DeviceGroupBox.Margin = new Padding(4);
            this.DeviceGroupBox.Name = "DeviceGroupBox";
            this.DeviceGroupBox.Padding = new Padding(4);
            this.DeviceGroupBox.Size = new Size(261, 141);
            this.DeviceGroupBox.TabIndex = 6;
            this.DeviceGroupBox.TabStop = false;
            this.DeviceGroupBox.Text = "Device Type";
            // 
            // DVL50RadioButton
            // 
            this.DVL50RadioButton.AutoSize = true;
            this.DVL50RadioButton.Location = new Point(8, 108);
            this.DVL50RadioButton.Margin = new Padding(4);
            this.DVL50RadioButton.Name = "DVL50RadioButton";
            this.DVL50RadioButton.Size = new Size(72, 20);
            this.DVL50RadioButton.TabIndex = 4;
            this.DVL50RadioButton.TabStop = true;
            this.DVL50RadioButton.Text = "DVL-50";
            this.DVL50RadioButton.UseVisualStyleBackColor = true;
            this.DVL50RadioButton.CheckedChanged += new EventHandler(this.DVLRadioButton_CheckedChanged);
            // 
            // DPH75RadioButton
            // 
            this.DPH75RadioButton.AutoSize = true;
            this.DPH75RadioButton.Location = new Point(88, 80);
            this.DPH75RadioButton.Margin = new Padding(4);
            this.DPH75RadioButton.Name = "DPH75RadioButton";
            this.DPH75RadioButton.Size = new Size(75, 20);
            this.DPH75RadioButton.TabIndex = 3;
            this.DPH75RadioButton.TabStop = true;
            this.DPH75RadioButton.Text = "DPH-75";
            this.DPH75RadioButton.UseVisualStyleBackColor = true;
            this.DPH75RadioButton.CheckedChanged += new EventHandler(this.DVLRadioButton_CheckedChanged);
            // 
            // DVL75RadioButton
            // 
            this.DVL75RadioButton.AutoSize = true;
            this.DVL75RadioButton.Location = new Point(8, 80);
            this.DVL75RadioButton.Margin = new Padding(4);
            this.DVL75RadioButton.Name = "DVL75RadioButton";
            this.DVL75RadioButton.Size = new Size(72, 20);
            this.DVL75RadioButton.TabIndex = 2;
            this.DVL75RadioButton.TabStop = true;
            this.DVL75RadioButton.Text = "DVL-75";
            this.DVL75RadioButton.UseVisualStyleBackColor = true;
            this.DVL75RadioButton.CheckedChanged += new EventHandler(this.DVLRadioButton_CheckedChanged);
            // 
            // ROVLTXRadioButton
            // 
            this.ROVLTXRadioButton.AutoSize = true;
            this.ROVLTXRadioButton.Location = new Point(8, 52);
            this.ROVLTXRadioButton.Margin = new Padding(4);
            this.ROVLTXRadioButton.Name = "ROVLTXRadioButton";
            this.ROVLTXRadioButton.Size = new Size(230, 20);
            this.ROVLTXRadioButton.TabIndex = 1;
            this.ROVLTXRadioButton.TabStop = true;
            this.ROVLTXRadioButton.Text = "ROVL Transmitter or Transponder";
            this.ROVLTXRadioButton.UseVisualStyleBackColor = true;
            this.ROVLTXRadioButton.CheckedChanged += new EventHandler(this.ROVLRXRadioButton_CheckedChanged);
            // 
            // ROVLRXRadioButton
            // 
            this.ROVLRXRadioButton.AutoSize = true;
            this.ROVLRXRadioButton.Location = new Point(8, 23);
            this.ROVLRXRadioButton.Margin = new Padding(4);
            this.ROVLRXRadioButton.Name = "ROVLRXRadioButton";
            this.ROVLRXRadioButton.Size = new Size(212, 20);
            this.ROVLRXRadioButton.TabIndex = 0;
            this.ROVLRXRadioButton.TabStop = true;
            this.ROVLRXRadioButton.Text = "ROVL Receiver or Transceiver";
            this.ROVLRXRadioButton.UseVisualStyleBackColor = true;
            this.ROVLRXRadioButton.CheckedChanged += new EventHandler(this.ROVLRXRadioButton_CheckedChanged);
            // 
            // RevisionGroupBox
            // 
            this.RevisionGroupBox.Controls.Add(this.MkIIIRadioButton);
            this.RevisionGroupBox.Controls.Add(this.MkIRadioButton);
            this.RevisionGroupBox.Controls.Add(this.MkIIRadioButton);
            this.RevisionGroupBox.Location = new Point(280, 10);
            this.RevisionGroupBox.Margin = new Padding(4);
            this.RevisionGroupBox.Name = "RevisionGroupBox";
            this.RevisionGroupBox.Padding = new Padding(4);
            this.RevisionGroupBox.Size = new Size(171, 141);
            this.RevisionGroupBox.TabIndex = 7;
            this.RevisionGroupBox.TabStop = false;
            this.RevisionGroupBox.Text = "Mark/Revision Level";
            // 
            // MkIIIRadioButton
            // 
            this.MkIIIRadioButton.AutoSize = true;
            this.MkIIIRadioButton.Location = new Point(8, 80);
            this.MkIIIRadioButton.Margin = new Padding(4);
            this.MkIIIRadioButton.Name = "MkIIIRadioButton";
            this.MkIIIRadioButton.Size = new Size(58, 20);
            this.MkIIIRadioButton.TabIndex = 3;
            this.MkIIIRadioButton.Text = "Mk III";
            this.MkIIIRadioButton.UseVisualStyleBackColor = true;
            this.MkIIIRadioButton.CheckedChanged += new EventHandler(this.ROVLRXRadioButton_CheckedChanged);
            // 
            // MkIRadioButton
            // 
            this.MkIRadioButton.AutoSize = true;
            this.MkIRadioButton.Location = new Point(8, 23);
            this.MkIRadioButton.Margin = new Padding(4);
            this.MkIRadioButton.Name = "MkIRadioButton";
            this.MkIRadioButton.Size = new Size(52, 20);
            this.MkIRadioButton.TabIndex = 2;
            this.MkIRadioButton.Text = "Mk I";
            this.MkIRadioButton.UseVisualStyleBackColor = true;
            this.MkIRadioButton.CheckedChanged += new EventHandler(this.ROVLRXRadioButton_CheckedChanged);
            // 
            // MkIIRadioButton
            // 
            this.MkIIRadioButton.AutoSize = true;
            this.MkIIRadioButton.Location = new Point(8, 52);
            this.MkIIRadioButton.Margin = new Padding(4);
            this.MkIIRadioButton.Name = "MkIIRadioButton";
            this.MkIIRadioButton.Size = new Size(55, 20);
            this.MkIIRadioButton.TabIndex = 1;
            this.MkIIRadioButton.Text = "Mk II";
            this.MkIIRadioButton.UseVisualStyleBackColor = true;
            this.MkIIRadioButton.CheckedChanged += new EventHandler(this.ROVLRXRadioButton_CheckedChanged);
            // 
            // FirmwareGroupbox
            // 
            this.FirmwareGroupbox.Controls.Add(this.BrowseFile2Button);
            this.FirmwareGroupbox.Controls.Add(this.BrowseFile1Button);
            this.FirmwareGroupbox.Controls.Add(this.FirmwareFile2Label);
            this.FirmwareGroupbox.Controls.Add(this.FirmwareFile1Label);
            this.FirmwareGroupbox.Location = new Point(465, 10);
            this.FirmwareGroupbox.Margin = new Padding(4);
            this.FirmwareGroupbox.Name = "FirmwareGroupbox";
            this.FirmwareGroupbox.Padding = new Padding(4);
            this.FirmwareGroupbox.Size = new Size(583, 106);
            this.FirmwareGroupbox.TabIndex = 8;
            this.FirmwareGroupbox.TabStop = false;
            this.FirmwareGroupbox.Text = "Firmware Files";
            // 
            // BrowseFile2Button
            // 
            this.BrowseFile2Button.Location = new Point(285, 73);
            this.BrowseFile2Button.Margin = new Padding(4);
            this.BrowseFile2Button.Name = "BrowseFile2Button";
            this.BrowseFile2Button.Size = new Size(265, 25);
            this.BrowseFile2Button.TabIndex = 11;
            this.BrowseFile2Button.Text = "Browse for ROVL-RX Firmware";
            this.BrowseFile2Button.UseVisualStyleBackColor = true;
            this.BrowseFile2Button.Click += new EventHandler(this.BrowseFile2Button_Click);
            // 
            // BrowseFile1Button
            // 
            this.BrowseFile1Button.Location = new Point(12, 73);
            this.BrowseFile1Button.Margin = new Padding(4);
            this.BrowseFile1Button.Name = "BrowseFile1Button";
            this.BrowseFile1Button.Size = new Size(265, 25);
            this.BrowseFile1Button.TabIndex = 10;
            this.BrowseFile1Button.Text = "Browse for ROVL-RX Firmware";
            this.BrowseFile1Button.UseVisualStyleBackColor = true;
            this.BrowseFile1Button.Click += new EventHandler(this.BrowseFile1Button_Click);
            // 
            // FirmwareFile2Label
            // 
            this.FirmwareFile2Label.AutoSize = true;
            this.FirmwareFile2Label.Location = new Point(8, 47);
            this.FirmwareFile2Label.Margin = new Padding(4, 0, 4, 0);
            this.FirmwareFile2Label.Name = "FirmwareFile2Label";
            this.FirmwareFile2Label.Size = new Size(19, 16);
            this.FirmwareFile2Label.TabIndex = 1;
            this.FirmwareFile2Label.Text = "---";
            // 
            // FirmwareFile1Label
            // 
            this.FirmwareFile1Label.AutoSize = true;
            this.FirmwareFile1Label.Location = new Point(8, 20);
            this.FirmwareFile1Label.Margin = new Padding(4, 0, 4, 0);
            this.FirmwareFile1Label.Name = "FirmwareFile1Label";
            this.FirmwareFile1Label.Size = new Size(19, 16);
            this.FirmwareFile1Label.TabIndex = 0;
            this.FirmwareFile1Label.Text = "---";
            // 
            // CancelButtonX
            // 
            this.CancelButtonX.Location = new Point(150, 310);
            this.CancelButtonX.Margin = new Padding(4);
            this.CancelButtonX.Name = "CancelButtonX";
            this.CancelButtonX.Size = new Size(136, 34);
            this.CancelButtonX.TabIndex = 9;
            this.CancelButtonX.Text = "Cancel/Done";
            this.CancelButtonX.UseVisualStyleBackColor = true;
            this.CancelButtonX.Click += new EventHandler(this.Cancel_Click);
            // 
            // Portlabel
            // 
            this.Portlabel.AutoSize = true;
            this.Portlabel.Location = new Point(882, 326);
            this.Portlabel.Margin = new Padding(4, 0, 4, 0);
            this.Portlabel.Name = "Portlabel";
            this.Portlabel.Size = new Size(19, 16);
            this.Portlabel.TabIndex = 10;
            this.Portlabel.Text = "---";
            // 
            // Installed1DateLabel
            // 
            this.Installed1DateLabel.AutoSize = true;
            this.Installed1DateLabel.Location = new Point(8, 20);
            this.Installed1DateLabel.Margin = new Padding(4, 0, 4, 0);
            this.Installed1DateLabel.Name = "Installed1DateLabel";
            this.Installed1DateLabel.Size = new Size(19, 16);
            this.Installed1DateLabel.TabIndex = 11;
            this.Installed1DateLabel.Text = "---";
            // 
            // Installed2DateLabel
            // 
            this.Installed2DateLabel.AutoSize = true;
            this.Installed2DateLabel.Location = new Point(8, 20);
            this.Installed2DateLabel.Margin = new Padding(4, 0, 4, 0);
            this.Installed2DateLabel.Name = "Installed2DateLabel";
            this.Installed2DateLabel.Size = new Size(19, 16);
            this.Installed2DateLabel.TabIndex = 13;
            this.Installed2DateLabel.Text = "---";
            // 
            // downloadBar
            // 
            this.downloadBar.Location = new Point(529, 324);
            this.downloadBar.Margin = new Padding(4);
            this.downloadBar.Name = "downloadBar";
            this.downloadBar.Size = new Size(224, 18);
            this.downloadBar.TabIndex = 91;
            this.downloadBar.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(787, 326);
            this.label2.Name = "label2";
            this.label2.Size = new Size(65, 16);
            this.label2.TabIndex = 92;
            this.label2.Text = "Progress:";
            // 
            // MainRevisionGroup
            // 
            this.MainRevisionGroup.Controls.Add(this.File1DenyRadio);
            this.MainRevisionGroup.Controls.Add(this.File1ForceRadio);
            this.MainRevisionGroup.Controls.Add(this.File1DateLabel);
            this.MainRevisionGroup.Controls.Add(this.Installed1DateLabel);
            this.MainRevisionGroup.Location = new Point(10, 159);
            this.MainRevisionGroup.Margin = new Padding(4);
            this.MainRevisionGroup.Name = "MainRevisionGroup";
            this.MainRevisionGroup.Padding = new Padding(4);
            this.MainRevisionGroup.Size = new Size(493, 135);
            this.MainRevisionGroup.TabIndex = 93;
            this.MainRevisionGroup.TabStop = false;
            this.MainRevisionGroup.Text = "Revision Status for Main/Master Processor";
            // 
            // File1DenyRadio
            // 
            this.File1DenyRadio.AutoSize = true;
            this.File1DenyRadio.Location = new Point(12, 102);
            this.File1DenyRadio.Margin = new Padding(4);
            this.File1DenyRadio.Name = "File1DenyRadio";
            this.File1DenyRadio.Size = new Size(445, 20);
            this.File1DenyRadio.TabIndex = 14;
            this.File1DenyRadio.TabStop = true;
            this.File1DenyRadio.Text = "Don't install Main Processor (even if already installed firmware is older)";
            this.File1DenyRadio.UseVisualStyleBackColor = true;
            this.File1DenyRadio.CheckedChanged += new EventHandler(this.File1ForceRadio_CheckedChanged);
            // 
            // File1ForceRadio
            // 
            this.File1ForceRadio.AutoSize = true;
            this.File1ForceRadio.Location = new Point(12, 74);
            this.File1ForceRadio.Margin = new Padding(4);
            this.File1ForceRadio.Name = "File1ForceRadio";
            this.File1ForceRadio.Size = new Size(416, 20);
            this.File1ForceRadio.TabIndex = 13;
            this.File1ForceRadio.TabStop = true;
            this.File1ForceRadio.Text = "Install Main Processor (even if already installed firmware is newer)";
            this.File1ForceRadio.UseVisualStyleBackColor = true;
            this.File1ForceRadio.CheckedChanged += new EventHandler(this.File1ForceRadio_CheckedChanged);
            // 
            // File1DateLabel
            // 
            this.File1DateLabel.AutoSize = true;
            this.File1DateLabel.Location = new Point(8, 43);
            this.File1DateLabel.Margin = new Padding(4, 0, 4, 0);
            this.File1DateLabel.Name = "File1DateLabel";
            this.File1DateLabel.Size = new Size(19, 16);
            this.File1DateLabel.TabIndex = 12;
            this.File1DateLabel.Text = "---";
            // 
            // CoRevisionGroup
            // 
            this.CoRevisionGroup.Controls.Add(this.File2DenyRadio);
            this.CoRevisionGroup.Controls.Add(this.File2ForceRadio);
            this.CoRevisionGroup.Controls.Add(this.File2DateLabel);
            this.CoRevisionGroup.Controls.Add(this.Installed2DateLabel);
            this.CoRevisionGroup.Location = new Point(515, 159);
            this.CoRevisionGroup.Margin = new Padding(4);
            this.CoRevisionGroup.Name = "CoRevisionGroup";
            this.CoRevisionGroup.Padding = new Padding(4);
            this.CoRevisionGroup.Size = new Size(533, 135);
            this.CoRevisionGroup.TabIndex = 94;
            this.CoRevisionGroup.TabStop = false;
            this.CoRevisionGroup.Text = "Revision Status for Coprocessor/Channel Processor";
            // 
            // File2DenyRadio
            // 
            this.File2DenyRadio.AutoSize = true;
            this.File2DenyRadio.Location = new Point(12, 102);
            this.File2DenyRadio.Margin = new Padding(4);
            this.File2DenyRadio.Name = "File2DenyRadio";
            this.File2DenyRadio.Size = new Size(429, 20);
            this.File2DenyRadio.TabIndex = 16;
            this.File2DenyRadio.TabStop = true;
            this.File2DenyRadio.Text = "Don't install Coprocessor (even if already installed firmware is older)";
            this.File2DenyRadio.UseVisualStyleBackColor = true;
            this.File2DenyRadio.ClientSizeChanged += new EventHandler(this.File1ForceRadio_CheckedChanged);
            // 
            // File2ForceRadio
            // 
            this.File2ForceRadio.AutoSize = true;
            this.File2ForceRadio.Location = new Point(12, 74);
            this.File2ForceRadio.Margin = new Padding(4);
            this.File2ForceRadio.Name = "File2ForceRadio";
            this.File2ForceRadio.Size = new Size(400, 20);
            this.File2ForceRadio.TabIndex = 15;
            this.File2ForceRadio.TabStop = true;
            this.File2ForceRadio.Text = "Install Coprocessor (even if already installed firmware is newer)";
            this.File2ForceRadio.UseVisualStyleBackColor = true;
            this.File2ForceRadio.CheckedChanged += new EventHandler(this.File1ForceRadio_CheckedChanged);
            // 
            // File2DateLabel
            // 
            this.File2DateLabel.AutoSize = true;
            this.File2DateLabel.Location = new Point(8, 43);
            this.File2DateLabel.Margin = new Padding(4, 0, 4, 0);
            this.File2DateLabel.Name = "File2DateLabel";
            this.File2DateLabel.Size = new Size(19, 16);
            this.File2DateLabel.TabIndex = 14;
            this.File2DateLabel.Text = "---";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(859, 425);
            this.label5.Name = "label5";
            this.label5.Size = new Size(139, 16);
            this.label5.TabIndex = 98;
            this.label5.Text = "Progress Log Window";
            // 
            // ProgressText
            // 
            this.ProgressText.BackColor = Color.Yellow;
            this.ProgressText.Location = new Point(529, 303);
            this.ProgressText.Margin = new Padding(4, 0, 4, 0);
            this.ProgressText.MaximumSize = new Size(641, 16);
            this.ProgressText.Name = "ProgressText";
            this.ProgressText.Size = new Size(504, 16);
            this.ProgressText.TabIndex = 99;
            this.ProgressText.Text = "===============================================================================";
            // 
            // ReadmeButton
            // 
            this.ReadmeButton.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ReadmeButton.Location = new Point(294, 310);
            this.ReadmeButton.Margin = new Padding(4);
            this.ReadmeButton.Name = "ReadmeButton";
            this.ReadmeButton.Size = new Size(218, 34);
            this.ReadmeButton.TabIndex = 100;
            this.ReadmeButton.Text = "View Readme / See What's New";
            this.ReadmeButton.UseVisualStyleBackColor = true;
            this.ReadmeButton.Click += new EventHandler(this.ReadmeButton_Click);
            // 
            // AutoFirmwareWindow
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1055, 591);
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
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(1073, 638);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(1073, 638);
            this.Name = "AutoFirmwareWindow";
            this.Text = "AutoFirmware";
            this.LocationChanged += new EventHandler(this.AutoFirmwareWindow_LocationChanged);
            this.MouseEnter += new EventHandler(this.AutoFirmwareWindow_MouseEnter);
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

    }
}
