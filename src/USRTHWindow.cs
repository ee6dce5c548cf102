/*
 * Shows one USRTH status message at a time in a fixed-size window with no control box. Update
 * splits the message on commas and asterisks, picks fields by the index constants, and copies them
 * into labels built by InitializeComponent. How many fields arrive decides which groups get
 * filled, so shorter messages leave the autosync, channel and ID fields at their defaults or
 * hidden. Some values, such as IMU status and time since last sync, are also pushed to the main
 * window through the parent reference. Update also sets the enabled state of a calibrator button
 * on another window that the parent owns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IxvoLin
{
    /// <summary>
    /// This class creates the user interface for the ROVL compass and depth display function.
    /// </summary>
    public partial class USRTHWindow : Form
    {
        /// <summary>
        /// Message counter shown in CountLabel. Only an Update call that gets past the gain and
        /// angle fields advances it.
        /// </summary>
        private int count = 0;
        /// <summary>
        /// Main window passed to the constructor. It supplies the IMU tooltip text, the calibrator
        /// button, the mirrored labels and persistence saving.
        /// </summary>
        private TrackerWindow parent;

        /// <summary>
        /// Positions in the array that Update gets by splitting the message. Index 0 is the text
        /// before the first comma and is never read.
        /// </summary>
        public const int APPARENT_AZIMUTH = 1;
        public const int APPARENT_BEARING_COMPASS = 2;
        public const int APPARENT_ELEVATION = 3;
        public const int SLANT_RANGE = 4;
        public const int TRUE_AZIMUTH = 5;
        public const int TRUE_BEARING_COMPASS = 6;
        public const int TRUE_ELEVATION = 7;
        public const int ROLL = 8;
        public const int PITCH = 9;
        public const int YAW = 10;
        public const int COMPASS_HEADING = 11;
        /// <summary>
        /// Gain, index 12, is the highest field Update reads without a length check, so a message
        /// needs at least 13 elements.
        /// </summary>
        public const int GAIN = 12;
        /// <summary>
        /// Update compares this field and GNSS_CONNECTED with "T" exactly. Any other text,
        /// including "t" or empty, counts as not set.
        /// </summary>
        public const int V4_HARDWARE = 13;
        public const int GNSS_CONNECTED = 14;
        /// <summary>
        /// Integer seconds since the last sync. The value -1 means no sync yet.
        /// </summary>
        public const int LAST_SYNC = 15;
        public const int IMU_STATUS = 16;
        public const int OPERATING_CHANNEL = 17;
        /// <summary>
        /// Also used as a field count: at least 18 elements enables the autosync block. It holds an
        /// integer where -2 and -1 are error codes.
        /// </summary>
        public const int DEVICE_ID = 18;
        /// <summary>
        /// Also used as a field count: at least 19 elements lets the channel (index 17) be shown.
        /// Reading this field itself needs 20 or more.
        /// </summary>
        public const int ID_REQUESTED = 19;
        

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Parent">The main window of CRT</param>
        public USRTHWindow(TrackerWindow Parent)
        {
            // Controls and USRTHToolTip exist only after this call, so every SetToolTip below must
            // come after it.
            InitializeComponent();
            // Must be set before the IMU tooltip lines, which read text from the parent. A null
            // parent throws a NullReferenceException there.
            parent = Parent;

            // Tooltips are set on both the value label and its caption, so hovering over either
            // one shows the same text. The designer keeps them up for 15 seconds.
            USRTHToolTip.SetToolTip(this.groupBox6, "This panel shows the configuration and status of Autosync, if installed." );

            USRTHToolTip.SetToolTip(this.HardwareRevLabelCaption, "Indicates if the hardware revision is high enough to support autosync. If you\npurchased autosync, the hardware rev is high enough. This is mostly useful\nfor Driftline Acoustics tech support.");
            USRTHToolTip.SetToolTip(this.HardwareRevLabel, "Indicates if the hardware revision is high enough to support autosync. If you\npurchased autosync, the hardware rev is high enough. This is mostly useful\nfor Driftline Acoustics tech support."); 
            
            USRTHToolTip.SetToolTip(this.GNSSLabel, "Indicates if the GNSS option is installed in this receiver. If you orderedautosync, the GNSS option is installed. This is mostly useful\nfor Driftline Acoustics tech support.");
            USRTHToolTip.SetToolTip(this.GNSSLabelCaption, "Indicates if the GNSS option is installed in this receiver. If you orderedautosync, the GNSS option is installed. This is mostly useful\nfor Driftline Acoustics tech support.");
            
            USRTHToolTip.SetToolTip(this.AutosyncEnabledLabel, "Indicates if autosync is enabled. If you did not purchase hardware with the\nautosync option, then you can never enable autosync. If you do have autosync\nand this says 'no', then you probably turned off autosync. Cycle the the power\nto re-enable autosync.");
            USRTHToolTip.SetToolTip(this.AutosyncEnabledLabelCaption, "Indicates if autosync is enabled. If you did not purchase hardware with the\nautosync option, then you can never enable autosync. If you do have autosync\nand this says 'no', then you probably turned off autosync. Cycle the the power\nto re-enable autosync.");

            USRTHToolTip.SetToolTip(this.GainLabel, "This shows the system gain as set by the automatic gain control AGC. It is\nmostly usedful for Driftline Acoustics Tech Support.");
            USRTHToolTip.SetToolTip(this.GainLabelCaption, "This shows the system gain as set by the automatic gain control AGC. It is\nmostly usedful for Driftline Acoustics Tech Support.");
            USRTHToolTip.SetToolTip(this.SystemGainGroupBox5, "This shows the system gain as set by the automatic gain control AGC. It is\nmostly usedful for Driftline Acoustics Tech Support.");

            // The IMU status tooltip text comes from the main window, so both windows show the
            // same wording.
            USRTHToolTip.SetToolTip(this.IMUStatusLabel, parent.ROVLIMUStatusTooltipText);
            USRTHToolTip.SetToolTip(this.IMUStatusLabelCaption, parent.ROVLIMUStatusTooltipText);

            USRTHToolTip.SetToolTip(this.ChannelLabel, "This shows the current operating channel of the ROVL. If not an autosync\nmodel, the channel listed here is irrelevant (non-autosunc units cannot\noperate on channels). If this is an autosync unit, be sure the receiver\nis on the same channel as the transmitter. This is a complex concept so\ncheck the user manual if you are not sure how to check or set channels.");
            USRTHToolTip.SetToolTip(this.ChannelLabelCaption, "This shows the current operating channel of the ROVL. If not an autosync\nmodel, the channel listed here is irrelevant (non-autosunc units cannot\noperate on channels). If this is an autosync unit, be sure the receiver\nis on the same channel as the transmitter. This is a complex concept so\ncheck the user manual if you are not sure how to check or set channels.");

            USRTHToolTip.SetToolTip(this.LastSyncLabelCaption, "This shows the elapsed time in minutes:seconds since a\n" +
                "distance sync, either explicit or implied, was done. The\n" +
                "longer this time, the more error in estimated slant range.\n" +
                "Implied syncs are done when autosync units are surfaced and\n" +
                "allowed to acquire the GPS satellites, OR when a Mk III poll/\n" +
                "response cycle completes. For non-autosync Mk II units, you need\n" +
                "to use the 'D' command to periodically sync. See the manual.");

            USRTHToolTip.SetToolTip(this.LastSyncLabel, "This shows the elapsed time in minutes:seconds since a\n" +
                "distance sync, either explicit or implied, was done. The\n" +
                "longer this time, the more error in estimated slant range.\n" +
                "Implied syncs are done when autosync units are surfaced and\n" +
                "allowed to acquire the GPS satellites, OR when a Mk III poll/\n" +
                "response cycle completes. For non-autosync Mk II units, you need\n" +
                "to use the 'D' command to periodically sync. See the manual.");


            USRTHToolTip.SetToolTip(this.CountLabel, "This is just a running count of USRTH messages received.\nIt's more or less a pacifier.");
            USRTHToolTip.SetToolTip(this.CountLabelCaption, "This is just a running count of USRTH messages received.\nIt's more or less a pacifier.");

            USRTHToolTip.SetToolTip(DeviceIDLabel, "This field shows the ID recovered from the transmitter or\n" +
                "transceiver detected in the most recent poll cycle. If\n" +
                "no ID was attached to the ping, this will read 'no id found'.\n" +
                "If an ID was detected but could not be decoded, this\n" +
                "field will read 'garbled'. If no return ping of any\n" +
                "kind was detected, this will read '(no ping)'");

            USRTHToolTip.SetToolTip(DeviceIDCaption, "This field shows the ID recovered from the transmitter or\n" +
                "transceiver detected in the most recent poll cycle. If\n" +
                "no ID was attached to the ping, this will read 'no id found'.\n" +
                "If an ID was detected but could not be decoded, this\n" +
                "field will read 'garbled'. If no return ping of any\n" +
                "kind was detected, this will read '(no ping)'");

            USRTHToolTip.SetToolTip(IDRequestedLabel, "This field shows the ID requested from the transmitter or\n" +
                "transceiver in the most recent poll cycle. If\n" +
                "no ID was requested, this will read '(n/a)'.\n");
            USRTHToolTip.SetToolTip(IDRequestedCaption, "This field shows the ID requested from the transmitter or\n" +
                "transceiver in the most recent poll cycle. If\n" +
                "no ID was requested, this will read '(n/a)'.\n");

        }

        /// <summary>
        /// Updates the form with new information from the program. 
        /// </summary>
        /// <param name="s">The input string in the standard USRTH format</param>
        /// <param name="active_channel">The active operating channel</param>
        public void Update(string s, string active_channel)
        {
            // Any exception, such as a missing field, a non-numeric sync time or a null message,
            // is swallowed here. Labels set before the failing line keep their new values, and
            // later ones keep their old values.
            try
            {
                // Checked on the raw string before any field is indexed, so the button state is
                // updated even for a message too short for the reads below. The match is
                // case-sensitive and can occur anywhere in the text.
                if (s.Contains("CIMU")) parent.rovcmdWindow.CIMUCalibratorButton.Enabled = true; 
                else parent.rovcmdWindow.CIMUCalibratorButton.Enabled = false;

                // Split the incoming string into its components
                string[] substrings = s.Split(',', '*');
                
                // In Early ROVL 'firmware', the subrstrings array was too small to include operating channel, error this out if it's < 17 (zero based)
                if (substrings.Count() >= ID_REQUESTED)
                {
                    // Successfully parsed, display the values
                    ChannelLabel.Text = substrings[OPERATING_CHANNEL];
                }

                // Parsed ID value, or the error code -2 (none attached) or -1 (garbled).
                int id_or_id_error_code;
                // Split treats '*' as a separator too, so text after an asterisk becomes one more
                // element and counts toward these thresholds. Twenty elements guarantee index 18
                // (DEVICE_ID).
                if (substrings.Count() >= 20)
                {
                    // We have newer firmware that supports showing IDs
                    DeviceIDCaption.Visible = true;
                    // The ID captions and labels start hidden in the designer and appear only once
                    // a long enough message arrives.
                    IDRequestedCaption.Visible = true;
                    DeviceIDLabel.Visible = true;
                    IDRequestedLabel.Visible = true;

                    // TryParse accepts a leading minus sign, so the error codes -2 and -1 parse
                    // like any other ID.
                    id_or_id_error_code = 0;
                    // An empty slant range is checked first, so it shows "(no ping)" whatever the
                    // ID field holds. For example, an empty range with ID "-2" still reads "(no
                    // ping)".
                    if (int.TryParse(substrings[DEVICE_ID], out id_or_id_error_code))
                    {
                        // Successfully parsed, display the values
                        if (substrings[SLANT_RANGE] == "")
                            DeviceIDLabel.Text = "(no ping)";
                        else if (id_or_id_error_code == -2)
                            DeviceIDLabel.Text = "no ID found";
                        else if (id_or_id_error_code == -1)
                            DeviceIDLabel.Text = "ID garbled";
                        else
                            DeviceIDLabel.Text = substrings[DEVICE_ID];
                    }
                    else
                    {
                        // Reached when the ID field is empty or not an integer.
                        DeviceIDLabel.Text = "Prg Error";
                    }
                }
                else
                {
                    // Hide IDs - we have older firmware that doesn't support IDs
                    DeviceIDCaption.Visible = false;
                    // Hiding rather than clearing means the last ID text comes back if a longer
                    // message arrives later.
                    IDRequestedCaption.Visible = false;
                    DeviceIDLabel.Visible = false;
                    IDRequestedLabel.Visible = false;
                }

                // Index 19 needs 21 elements. With exactly 20, the requested-ID label is visible
                // but keeps whatever text it had before.
                if (substrings.Count() >= 21)
                {
                    id_or_id_error_code = 0;
                    // Only -2 is mapped to "(n/a)". Any other integer, including -1, is shown as
                    // received.
                    if (int.TryParse(substrings[ID_REQUESTED], out id_or_id_error_code))
                    {
                        // Successfully parsed, display the values
                        if (id_or_id_error_code == -2)
                            IDRequestedLabel.Text = "(n/a)";
                        else
                            IDRequestedLabel.Text = substrings[ID_REQUESTED];
                    }
                    else
                    {
                        // Set when the requested-ID field is empty or not an integer.
                        IDRequestedLabel.Text = "Prg Error";
                    }
                }

                // First unguarded read. With fewer than 13 elements this throws, and the catch
                // ends the update before the angles and the count change.
                GainLabel.Text = substrings[GAIN];

                // Field text is copied as received, with no parsing or rounding, so the sender
                // sets the number format. The apparent azimuth goes to the "Math Angles" group and
                // the apparent compass bearing to the "Compass Angles" group.
                AppBearingMathLabel.Text = substrings[APPARENT_AZIMUTH];
                AppElevationLabel.Text = substrings[APPARENT_ELEVATION];
                SlantRangeLabel.Text = substrings[SLANT_RANGE];
                AppBearingCompassLabel.Text = substrings[APPARENT_BEARING_COMPASS];

                // The true values follow the same split: the azimuth goes to the math group, and
                // the compass bearing and elevation go to the compass group.
                TrueBearingMathLabel.Text = substrings[TRUE_AZIMUTH];
                TrueElevationLabel.Text = substrings[TRUE_ELEVATION];
                TrueBearingCompassLabel.Text = substrings[TRUE_BEARING_COMPASS];

                // Pitch, roll, yaw and the compass heading all go to the "Receiver Angles" group.
                PitchLabel.Text = substrings[PITCH];
                RollLabel.Text = substrings[ROLL];
                YawLabel.Text = substrings[YAW];

                CompassHeadingLabel.Text = substrings[COMPASS_HEADING];

                // Post-increment: the first message shows 0, the second 1, and so on.
                CountLabel.Text = (count++).ToString();

                // The IMU status is passed to the main window only when the message has one, so a
                // message of older firmware still reaches the default resets that follow.
                if (substrings.Count() > IMU_STATUS) parent.InvokeLabel(parent.ROVIMUStatusLabel, substrings[IMU_STATUS]);

                // Defaults are written on every message, so autosync, IMU and channel fields fall
                // back to these values whenever a later, shorter message arrives. The trailing
                // space in "NO " matches the designer text.
                HardwareRevLabel.Text = "N";
                GNSSLabel.Text = "--";
                IMUStatusLabel.Text = "----";
                ChannelLabel.Text = "--";
                LastSyncLabel.Text = "--";
                AutosyncEnabledLabel.Text = "NO ";

                // At least 18 elements guarantee indices 13 to 17 exist.
                if (substrings.Count() >= DEVICE_ID)
                {
                    // We are dealing with the Mk III hardware (autosync), so show the status of the autosync subsystem.
                    HardwareRevLabel.Text = substrings[V4_HARDWARE] == "T" ? "Y" : "N";
                    GNSSLabel.Text = substrings[GNSS_CONNECTED] == "T" ? "Y" : "N";
                    // "YES" only when both flags are "T". For example, hardware "T" with GNSS "F"
                    // gives "Y", "N" and "NO ".
                    AutosyncEnabledLabel.Text = ((substrings[V4_HARDWARE] == "T") && (substrings[GNSS_CONNECTED] == "T")) ? "YES" : "NO ";

                    // int.Parse throws on empty or non-numeric text. The catch then skips the
                    // rest, so the IMU status stays "----" and the channel stays "--".
                    int last_sync = int.Parse(substrings[LAST_SYNC]);

                    if (last_sync != -1)
                    {
                        // Whole minutes, then seconds padded to two digits. For example, 125 gives
                        // 2 and 5, shown as "2:05".
                        int imins = last_sync / 60;
                        string stime = imins.ToString() + ":";
                        int isecs = last_sync % 60;
                        stime = stime + isecs.ToString("00");
                        LastSyncLabel.Text = stime;
                        // The same text is mirrored to the main window's sync label so both
                        // displays agree.
                        parent.InvokeLabel(parent.LastSyncLabel, stime);
                    }
                    else
                    {
                        // -1 is the only value treated as not yet synced. Every other integer is
                        // formatted as minutes and seconds.
                        LastSyncLabel.Text = "Waiting for sync";
                        parent.InvokeLabel(parent.LastSyncLabel, "Waiting for sync");
                    }

                    // Show extra fields added to V4 ROVL.H for time sync and IMU status


                    IMUStatusLabel.Text = substrings[IMU_STATUS];
                }

                // Sets the channel again because the default block above reset it to "--" after
                // the earlier assignment.
                if (substrings.Count() >= ID_REQUESTED)
                {
                    // Successfully parsed, display the values
                    ChannelLabel.Text = substrings[OPERATING_CHANNEL];
                }



            }
            catch
            {
            }
        }

        /// <summary>
        /// Update the USRTH window location in the INI file when window moved.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void USRTHWindow_LocationChanged(object sender, EventArgs e)
        {
            // Current location of the USRTH window in the INI.
            parent.SavePersistence();
        }

        /// <summary>
        /// InitializeComponent subscribes this to the form's MouseEnter event. The body is empty,
        /// so the pointer entering the form triggers nothing.
        /// </summary>
        private void USRTHWindow_MouseEnter(object sender, EventArgs e)
        {
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the ToolTip, which was created with this container, so disposing it
            // releases the tooltip too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called whether or not disposing is true, so the base Form always runs its own
            // cleanup.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.AppBearingCompassLabel = new System.Windows.Forms.Label();
            this.YawLabel = new System.Windows.Forms.Label();
            this.TrueBearingMathLabel = new System.Windows.Forms.Label();
            this.CompassHeadingLabel = new System.Windows.Forms.Label();
            this.AppBearingMathLabel = new System.Windows.Forms.Label();
            this.AppElevationLabel = new System.Windows.Forms.Label();
            this.SlantRangeLabel = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.TrueBearingCompassLabel = new System.Windows.Forms.Label();
            this.RollLabel = new System.Windows.Forms.Label();
            this.PitchLabel = new System.Windows.Forms.Label();
            this.GainLabel = new System.Windows.Forms.Label();
            this.GainLabelCaption = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.TrueElevationLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.Label98 = new System.Windows.Forms.Label();
            this.label99 = new System.Windows.Forms.Label();
            this.SystemGainGroupBox5 = new System.Windows.Forms.GroupBox();
            this.CountLabelCaption = new System.Windows.Forms.Label();
            this.CountLabel = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.AutosyncEnabledLabel = new System.Windows.Forms.Label();
            this.AutosyncEnabledLabelCaption = new System.Windows.Forms.Label();
            this.GNSSLabel = new System.Windows.Forms.Label();
            this.HardwareRevLabel = new System.Windows.Forms.Label();
            this.GNSSLabelCaption = new System.Windows.Forms.Label();
            this.HardwareRevLabelCaption = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.ChannelLabel = new System.Windows.Forms.Label();
            this.IMUStatusLabel = new System.Windows.Forms.Label();
            this.ChannelLabelCaption = new System.Windows.Forms.Label();
            this.LastSyncLabel = new System.Windows.Forms.Label();
            this.LastSyncLabelCaption = new System.Windows.Forms.Label();
            this.IMUStatusLabelCaption = new System.Windows.Forms.Label();
            this.USRTHToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.DeviceIDCaption = new System.Windows.Forms.Label();
            this.DeviceIDLabel = new System.Windows.Forms.Label();
            this.IDRequestedLabel = new System.Windows.Forms.Label();
            this.IDRequestedCaption = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SystemGainGroupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(5, 102);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(32, 13);
            this.label11.TabIndex = 44;
            this.label11.Text = "Yaw°";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(5, 54);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 13);
            this.label10.TabIndex = 43;
            this.label10.Text = "Pitch°";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 79);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 13);
            this.label9.TabIndex = 42;
            this.label9.Text = "Roll°";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(5, 54);
            this.label27.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(72, 13);
            this.label27.TabIndex = 110;
            this.label27.Text = "True Bearing°";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(5, 28);
            this.label24.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(97, 13);
            this.label24.TabIndex = 109;
            this.label24.Text = "Compass Heading°";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(5, 28);
            this.label25.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(93, 13);
            this.label25.TabIndex = 108;
            this.label25.Text = "Apparent Bearing°";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 79);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Apparent Elevation°";
            // 
            // AppBearingCompassLabel
            // 
            this.AppBearingCompassLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AppBearingCompassLabel.Location = new System.Drawing.Point(100, 26);
            this.AppBearingCompassLabel.Name = "AppBearingCompassLabel";
            this.AppBearingCompassLabel.Size = new System.Drawing.Size(60, 20);
            this.AppBearingCompassLabel.TabIndex = 120;
            this.AppBearingCompassLabel.Text = "--";
            this.AppBearingCompassLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // YawLabel
            // 
            this.YawLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.YawLabel.Location = new System.Drawing.Point(98, 101);
            this.YawLabel.Name = "YawLabel";
            this.YawLabel.Size = new System.Drawing.Size(60, 20);
            this.YawLabel.TabIndex = 122;
            this.YawLabel.Text = "--";
            this.YawLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // TrueBearingMathLabel
            // 
            this.TrueBearingMathLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TrueBearingMathLabel.Location = new System.Drawing.Point(101, 47);
            this.TrueBearingMathLabel.Name = "TrueBearingMathLabel";
            this.TrueBearingMathLabel.Size = new System.Drawing.Size(60, 20);
            this.TrueBearingMathLabel.TabIndex = 124;
            this.TrueBearingMathLabel.Text = "--";
            this.TrueBearingMathLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // CompassHeadingLabel
            // 
            this.CompassHeadingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CompassHeadingLabel.Location = new System.Drawing.Point(98, 27);
            this.CompassHeadingLabel.Name = "CompassHeadingLabel";
            this.CompassHeadingLabel.Size = new System.Drawing.Size(60, 20);
            this.CompassHeadingLabel.TabIndex = 126;
            this.CompassHeadingLabel.Text = "--";
            this.CompassHeadingLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // AppBearingMathLabel
            // 
            this.AppBearingMathLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AppBearingMathLabel.Location = new System.Drawing.Point(101, 22);
            this.AppBearingMathLabel.Name = "AppBearingMathLabel";
            this.AppBearingMathLabel.Size = new System.Drawing.Size(60, 20);
            this.AppBearingMathLabel.TabIndex = 128;
            this.AppBearingMathLabel.Text = "--";
            this.AppBearingMathLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // AppElevationLabel
            // 
            this.AppElevationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AppElevationLabel.Location = new System.Drawing.Point(100, 76);
            this.AppElevationLabel.Name = "AppElevationLabel";
            this.AppElevationLabel.Size = new System.Drawing.Size(60, 20);
            this.AppElevationLabel.TabIndex = 130;
            this.AppElevationLabel.Text = "--";
            this.AppElevationLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // SlantRangeLabel
            // 
            this.SlantRangeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SlantRangeLabel.Location = new System.Drawing.Point(86, 22);
            this.SlantRangeLabel.Name = "SlantRangeLabel";
            this.SlantRangeLabel.Size = new System.Drawing.Size(70, 20);
            this.SlantRangeLabel.TabIndex = 132;
            this.SlantRangeLabel.Text = "--";
            this.SlantRangeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(5, 26);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(66, 13);
            this.label34.TabIndex = 131;
            this.label34.Text = "Slant Range";
            // 
            // TrueBearingCompassLabel
            // 
            this.TrueBearingCompassLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TrueBearingCompassLabel.Location = new System.Drawing.Point(100, 51);
            this.TrueBearingCompassLabel.Name = "TrueBearingCompassLabel";
            this.TrueBearingCompassLabel.Size = new System.Drawing.Size(60, 20);
            this.TrueBearingCompassLabel.TabIndex = 136;
            this.TrueBearingCompassLabel.Text = "--";
            this.TrueBearingCompassLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // RollLabel
            // 
            this.RollLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RollLabel.Location = new System.Drawing.Point(98, 76);
            this.RollLabel.Name = "RollLabel";
            this.RollLabel.Size = new System.Drawing.Size(60, 20);
            this.RollLabel.TabIndex = 138;
            this.RollLabel.Text = "--";
            this.RollLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // PitchLabel
            // 
            this.PitchLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PitchLabel.Location = new System.Drawing.Point(98, 52);
            this.PitchLabel.Name = "PitchLabel";
            this.PitchLabel.Size = new System.Drawing.Size(60, 20);
            this.PitchLabel.TabIndex = 140;
            this.PitchLabel.Text = "--";
            this.PitchLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // GainLabel
            // 
            this.GainLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GainLabel.Location = new System.Drawing.Point(98, 25);
            this.GainLabel.Name = "GainLabel";
            this.GainLabel.Size = new System.Drawing.Size(60, 20);
            this.GainLabel.TabIndex = 142;
            this.GainLabel.Text = "--";
            this.GainLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // GainLabelCaption
            // 
            this.GainLabelCaption.AutoSize = true;
            this.GainLabelCaption.Location = new System.Drawing.Point(6, 29);
            this.GainLabelCaption.Name = "GainLabelCaption";
            this.GainLabelCaption.Size = new System.Drawing.Size(45, 13);
            this.GainLabelCaption.TabIndex = 141;
            this.GainLabelCaption.Text = "Gain dB";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.TrueElevationLabel);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.AppBearingCompassLabel);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.TrueBearingCompassLabel);
            this.groupBox1.Controls.Add(this.AppElevationLabel);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(164, 137);
            this.groupBox1.TabIndex = 143;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Compass Angles to ROV";
            // 
            // TrueElevationLabel
            // 
            this.TrueElevationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TrueElevationLabel.Location = new System.Drawing.Point(100, 101);
            this.TrueElevationLabel.Name = "TrueElevationLabel";
            this.TrueElevationLabel.Size = new System.Drawing.Size(60, 20);
            this.TrueElevationLabel.TabIndex = 138;
            this.TrueElevationLabel.Text = "--";
            this.TrueElevationLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 105);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 137;
            this.label1.Text = "True Elevation°";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.CompassHeadingLabel);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.PitchLabel);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.RollLabel);
            this.groupBox2.Controls.Add(this.YawLabel);
            this.groupBox2.Location = new System.Drawing.Point(191, 77);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(164, 149);
            this.groupBox2.TabIndex = 144;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Receiver Angles";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label34);
            this.groupBox3.Controls.Add(this.SlantRangeLabel);
            this.groupBox3.Location = new System.Drawing.Point(12, 239);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(164, 56);
            this.groupBox3.TabIndex = 145;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Range to ROV";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.Label98);
            this.groupBox4.Controls.Add(this.label99);
            this.groupBox4.Controls.Add(this.AppBearingMathLabel);
            this.groupBox4.Controls.Add(this.TrueBearingMathLabel);
            this.groupBox4.Location = new System.Drawing.Point(12, 155);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(164, 78);
            this.groupBox4.TabIndex = 146;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Math Angles to ROV";
            // 
            // Label98
            // 
            this.Label98.AutoSize = true;
            this.Label98.Location = new System.Drawing.Point(5, 50);
            this.Label98.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label98.Name = "Label98";
            this.Label98.Size = new System.Drawing.Size(72, 13);
            this.Label98.TabIndex = 147;
            this.Label98.Text = "True Bearing°";
            // 
            // label99
            // 
            this.label99.AutoSize = true;
            this.label99.Location = new System.Drawing.Point(5, 24);
            this.label99.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(69, 13);
            this.label99.TabIndex = 109;
            this.label99.Text = "App Bearing°";
            // 
            // SystemGainGroupBox5
            // 
            this.SystemGainGroupBox5.Controls.Add(this.GainLabelCaption);
            this.SystemGainGroupBox5.Controls.Add(this.GainLabel);
            this.SystemGainGroupBox5.Location = new System.Drawing.Point(191, 12);
            this.SystemGainGroupBox5.Name = "SystemGainGroupBox5";
            this.SystemGainGroupBox5.Size = new System.Drawing.Size(164, 59);
            this.SystemGainGroupBox5.TabIndex = 147;
            this.SystemGainGroupBox5.TabStop = false;
            this.SystemGainGroupBox5.Text = "System Gain";
            // 
            // CountLabelCaption
            // 
            this.CountLabelCaption.AutoSize = true;
            this.CountLabelCaption.Location = new System.Drawing.Point(194, 375);
            this.CountLabelCaption.Name = "CountLabelCaption";
            this.CountLabelCaption.Size = new System.Drawing.Size(81, 13);
            this.CountLabelCaption.TabIndex = 148;
            this.CountLabelCaption.Text = "Message Count";
            // 
            // CountLabel
            // 
            this.CountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CountLabel.Location = new System.Drawing.Point(279, 370);
            this.CountLabel.Name = "CountLabel";
            this.CountLabel.Size = new System.Drawing.Size(70, 20);
            this.CountLabel.TabIndex = 149;
            this.CountLabel.Text = "--";
            this.CountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.AutosyncEnabledLabel);
            this.groupBox6.Controls.Add(this.AutosyncEnabledLabelCaption);
            this.groupBox6.Controls.Add(this.GNSSLabel);
            this.groupBox6.Controls.Add(this.HardwareRevLabel);
            this.groupBox6.Controls.Add(this.GNSSLabelCaption);
            this.groupBox6.Controls.Add(this.HardwareRevLabelCaption);
            this.groupBox6.Location = new System.Drawing.Point(12, 301);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(164, 87);
            this.groupBox6.TabIndex = 150;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Autosync";
            // 
            // AutosyncEnabledLabel
            // 
            this.AutosyncEnabledLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AutosyncEnabledLabel.Location = new System.Drawing.Point(104, 55);
            this.AutosyncEnabledLabel.Name = "AutosyncEnabledLabel";
            this.AutosyncEnabledLabel.Size = new System.Drawing.Size(52, 20);
            this.AutosyncEnabledLabel.TabIndex = 137;
            this.AutosyncEnabledLabel.Text = "NO ";
            this.AutosyncEnabledLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // AutosyncEnabledLabelCaption
            // 
            this.AutosyncEnabledLabelCaption.AutoSize = true;
            this.AutosyncEnabledLabelCaption.Location = new System.Drawing.Point(6, 60);
            this.AutosyncEnabledLabelCaption.Name = "AutosyncEnabledLabelCaption";
            this.AutosyncEnabledLabelCaption.Size = new System.Drawing.Size(93, 13);
            this.AutosyncEnabledLabelCaption.TabIndex = 136;
            this.AutosyncEnabledLabelCaption.Text = "Autosync Enabled";
            // 
            // GNSSLabel
            // 
            this.GNSSLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GNSSLabel.Location = new System.Drawing.Point(128, 33);
            this.GNSSLabel.Name = "GNSSLabel";
            this.GNSSLabel.Size = new System.Drawing.Size(28, 20);
            this.GNSSLabel.TabIndex = 135;
            this.GNSSLabel.Text = "--";
            this.GNSSLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // HardwareRevLabel
            // 
            this.HardwareRevLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HardwareRevLabel.Location = new System.Drawing.Point(128, 11);
            this.HardwareRevLabel.Name = "HardwareRevLabel";
            this.HardwareRevLabel.Size = new System.Drawing.Size(28, 20);
            this.HardwareRevLabel.TabIndex = 133;
            this.HardwareRevLabel.Text = "--";
            this.HardwareRevLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // GNSSLabelCaption
            // 
            this.GNSSLabelCaption.AutoSize = true;
            this.GNSSLabelCaption.Location = new System.Drawing.Point(6, 38);
            this.GNSSLabelCaption.Name = "GNSSLabelCaption";
            this.GNSSLabelCaption.Size = new System.Drawing.Size(79, 13);
            this.GNSSLabelCaption.TabIndex = 134;
            this.GNSSLabelCaption.Text = "GNSS Installed";
            // 
            // HardwareRevLabelCaption
            // 
            this.HardwareRevLabelCaption.AutoSize = true;
            this.HardwareRevLabelCaption.Location = new System.Drawing.Point(5, 16);
            this.HardwareRevLabelCaption.Name = "HardwareRevLabelCaption";
            this.HardwareRevLabelCaption.Size = new System.Drawing.Size(117, 13);
            this.HardwareRevLabelCaption.TabIndex = 133;
            this.HardwareRevLabelCaption.Text = "CPU Rev High Enough";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.ChannelLabel);
            this.groupBox7.Controls.Add(this.IMUStatusLabel);
            this.groupBox7.Controls.Add(this.ChannelLabelCaption);
            this.groupBox7.Controls.Add(this.LastSyncLabel);
            this.groupBox7.Controls.Add(this.LastSyncLabelCaption);
            this.groupBox7.Controls.Add(this.IMUStatusLabelCaption);
            this.groupBox7.Location = new System.Drawing.Point(191, 238);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(164, 127);
            this.groupBox7.TabIndex = 151;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Miscellaneous";
            // 
            // ChannelLabel
            // 
            this.ChannelLabel.AutoSize = true;
            this.ChannelLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChannelLabel.Location = new System.Drawing.Point(137, 40);
            this.ChannelLabel.Name = "ChannelLabel";
            this.ChannelLabel.Size = new System.Drawing.Size(21, 20);
            this.ChannelLabel.TabIndex = 1;
            this.ChannelLabel.Text = "--";
            this.ChannelLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // IMUStatusLabel
            // 
            this.IMUStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IMUStatusLabel.Location = new System.Drawing.Point(72, 18);
            this.IMUStatusLabel.Name = "IMUStatusLabel";
            this.IMUStatusLabel.Size = new System.Drawing.Size(86, 18);
            this.IMUStatusLabel.TabIndex = 138;
            this.IMUStatusLabel.Text = "--";
            this.IMUStatusLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ChannelLabelCaption
            // 
            this.ChannelLabelCaption.AutoSize = true;
            this.ChannelLabelCaption.Location = new System.Drawing.Point(6, 44);
            this.ChannelLabelCaption.Name = "ChannelLabelCaption";
            this.ChannelLabelCaption.Size = new System.Drawing.Size(95, 13);
            this.ChannelLabelCaption.TabIndex = 0;
            this.ChannelLabelCaption.Text = "Operating Channel";
            // 
            // LastSyncLabel
            // 
            this.LastSyncLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LastSyncLabel.Location = new System.Drawing.Point(9, 98);
            this.LastSyncLabel.Name = "LastSyncLabel";
            this.LastSyncLabel.Size = new System.Drawing.Size(149, 20);
            this.LastSyncLabel.TabIndex = 137;
            this.LastSyncLabel.Text = "--";
            this.LastSyncLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LastSyncLabelCaption
            // 
            this.LastSyncLabelCaption.AutoSize = true;
            this.LastSyncLabelCaption.Location = new System.Drawing.Point(5, 80);
            this.LastSyncLabelCaption.Name = "LastSyncLabelCaption";
            this.LastSyncLabelCaption.Size = new System.Drawing.Size(113, 13);
            this.LastSyncLabelCaption.TabIndex = 135;
            this.LastSyncLabelCaption.Text = "Time Since Last Sync:";
            // 
            // IMUStatusLabelCaption
            // 
            this.IMUStatusLabelCaption.AutoSize = true;
            this.IMUStatusLabelCaption.Location = new System.Drawing.Point(6, 20);
            this.IMUStatusLabelCaption.Name = "IMUStatusLabelCaption";
            this.IMUStatusLabelCaption.Size = new System.Drawing.Size(60, 13);
            this.IMUStatusLabelCaption.TabIndex = 136;
            this.IMUStatusLabelCaption.Text = "IMU Status";
            // 
            // USRTHToolTip
            // 
            this.USRTHToolTip.AutoPopDelay = 15000;
            this.USRTHToolTip.InitialDelay = 500;
            this.USRTHToolTip.ReshowDelay = 100;
            // 
            // DeviceIDCaption
            // 
            this.DeviceIDCaption.AutoSize = true;
            this.DeviceIDCaption.Location = new System.Drawing.Point(18, 399);
            this.DeviceIDCaption.Name = "DeviceIDCaption";
            this.DeviceIDCaption.Size = new System.Drawing.Size(62, 13);
            this.DeviceIDCaption.TabIndex = 154;
            this.DeviceIDCaption.Text = "ID received";
            this.DeviceIDCaption.Visible = false;
            // 
            // DeviceIDLabel
            // 
            this.DeviceIDLabel.AutoSize = true;
            this.DeviceIDLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeviceIDLabel.Location = new System.Drawing.Point(80, 396);
            this.DeviceIDLabel.Name = "DeviceIDLabel";
            this.DeviceIDLabel.Size = new System.Drawing.Size(21, 20);
            this.DeviceIDLabel.TabIndex = 155;
            this.DeviceIDLabel.Text = "--";
            this.DeviceIDLabel.Visible = false;
            // 
            // IDRequestedLabel
            // 
            this.IDRequestedLabel.AutoSize = true;
            this.IDRequestedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IDRequestedLabel.Location = new System.Drawing.Point(264, 396);
            this.IDRequestedLabel.Name = "IDRequestedLabel";
            this.IDRequestedLabel.Size = new System.Drawing.Size(21, 20);
            this.IDRequestedLabel.TabIndex = 157;
            this.IDRequestedLabel.Text = "--";
            this.IDRequestedLabel.Visible = false;
            // 
            // IDRequestedCaption
            // 
            this.IDRequestedCaption.AutoSize = true;
            this.IDRequestedCaption.Location = new System.Drawing.Point(194, 399);
            this.IDRequestedCaption.Name = "IDRequestedCaption";
            this.IDRequestedCaption.Size = new System.Drawing.Size(68, 13);
            this.IDRequestedCaption.TabIndex = 156;
            this.IDRequestedCaption.Text = "ID requested";
            this.IDRequestedCaption.Visible = false;
            // 
            // USRTHWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 429);
            this.ControlBox = false;
            this.Controls.Add(this.IDRequestedLabel);
            this.Controls.Add(this.IDRequestedCaption);
            this.Controls.Add(this.DeviceIDLabel);
            this.Controls.Add(this.DeviceIDCaption);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.CountLabel);
            this.Controls.Add(this.CountLabelCaption);
            this.Controls.Add(this.SystemGainGroupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MaximumSize = new System.Drawing.Size(390, 468);
            this.MinimumSize = new System.Drawing.Size(390, 468);
            this.Name = "USRTHWindow";
            this.Text = "USRTH Window";
            this.LocationChanged += new System.EventHandler(this.USRTHWindow_LocationChanged);
            this.MouseEnter += new System.EventHandler(this.USRTHWindow_MouseEnter);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.SystemGainGroupBox5.ResumeLayout(false);
            this.SystemGainGroupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Container created at the start of InitializeComponent. It owns USRTHToolTip and is
        /// disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label AppBearingCompassLabel;
        private System.Windows.Forms.Label YawLabel;
        private System.Windows.Forms.Label TrueBearingMathLabel;
        private System.Windows.Forms.Label CompassHeadingLabel;
        private System.Windows.Forms.Label AppBearingMathLabel;
        private System.Windows.Forms.Label AppElevationLabel;
        private System.Windows.Forms.Label SlantRangeLabel;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label TrueBearingCompassLabel;
        private System.Windows.Forms.Label RollLabel;
        private System.Windows.Forms.Label PitchLabel;
        private System.Windows.Forms.Label GainLabel;
        private System.Windows.Forms.Label GainLabelCaption;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label Label98;
        private System.Windows.Forms.Label label99;
        private System.Windows.Forms.GroupBox SystemGainGroupBox5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label TrueElevationLabel;
        private System.Windows.Forms.Label CountLabelCaption;
        private System.Windows.Forms.Label CountLabel;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label GNSSLabel;
        private System.Windows.Forms.Label HardwareRevLabel;
        private System.Windows.Forms.Label GNSSLabelCaption;
        private System.Windows.Forms.Label HardwareRevLabelCaption;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label IMUStatusLabel;
        private System.Windows.Forms.Label LastSyncLabel;
        private System.Windows.Forms.Label IMUStatusLabelCaption;
        private System.Windows.Forms.Label LastSyncLabelCaption;
        /// <summary>
        /// Unlike most value labels it auto-sizes, so longer channel text widens it instead of
        /// being clipped.
        /// </summary>
        private System.Windows.Forms.Label ChannelLabel;
        private System.Windows.Forms.Label ChannelLabelCaption;
        private System.Windows.Forms.Label AutosyncEnabledLabel;
        private System.Windows.Forms.Label AutosyncEnabledLabelCaption;
        /// <summary>
        /// AutoPopDelay is 15000 ms, InitialDelay 500 ms and ReshowDelay 100 ms, which gives the
        /// multi-line texts time to be read.
        /// </summary>
        private System.Windows.Forms.ToolTip USRTHToolTip;
        /// <summary>
        /// This caption, DeviceIDLabel and the two ID-requested controls start with Visible false.
        /// Update shows or hides all four together based on the field count.
        /// </summary>
        private System.Windows.Forms.Label DeviceIDCaption;
        private System.Windows.Forms.Label DeviceIDLabel;
        private System.Windows.Forms.Label IDRequestedLabel;
        private System.Windows.Forms.Label IDRequestedCaption;
        #endregion
    }
}
