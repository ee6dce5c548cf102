/*
 * Runs the device command window: it enables controls for the chosen device model, routes each
 * incoming text line (with an optional datagram) to binary or hex upload handlers, status labels
 * or the output pane, and sends typed or button-driven commands through the parent. Settings are
 * shown by parsing `$DVNVM` lines into the form's fields. Every "set" or "toggle" handler sends
 * one command, blocks the UI thread for `NVWriteWaitTime`, then calls `RefreshNVM`. `RefreshNVM`
 * blanks the fields and sends "?"; the fields are filled again only when `$DVNVM` lines come back
 * through `Update`. Toggle handlers decide what to send from the ON/OFF text that
 * `UpdateNVMSettings` left in their labels.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IxvoLin
{
    public partial class DVLCommandWindow : Form
    {
        /// <summary>
        /// Records the device name on the parent's dvext window, then switches between two fixed
        /// control layouts: one for "DVL-75" and one shared by "DVL-50" and "DPH-75". Any other
        /// string leaves every control as it was, but the name is still recorded and the settings
        /// are still refreshed.
        /// </summary>
        public void ReconfigureForDevice(string device)
        {
            parent.dvextWindow.i_am = device;
            // The two branches set the same controls to opposite states. The exceptions are
            // `SetDVLPositionButton` and `DVLPositionTextbox`, which are on in both.
            if (device == "DVL-75")
            {
                this.Text = "DVLCommandWindow set for " + device;
                DVLCommandsGroupBox.Text = "DVL-75 Commands";

                SetDVLPositionButton.Enabled = true;
                DVLPositionTextbox.Visible = true;

                GrabIMUCalButton.Enabled = true;
                ResetIMUButton.Enabled = true;
                RetweetDisplayGroupBox4.Visible = true;

                SetMagDeclinationButton.Enabled = true;
                MagDeclinationTextbox.Visible = true;

                toggleRetweetGPSbutton.Enabled = true;
                toggleRetweetIMUbutton.Enabled = true;

                ToggleDVEXTButton.Enabled = true;
                ToggleDVKFAButton.Enabled = true;
                ToggleDVKFBButton.Enabled = true;
                ToggleDVKFCButton.Enabled = false;

                ToggleDVPDXButton.Enabled = false;

                ToggleGPRMCButton.Enabled = true;
                ToggleFreeformButton.Enabled = true;

                ToggleMavlinkAutoOriginButton.Enabled = false;
                TogglePoolModeButton.Enabled = false;
            }
            else if (device == "DVL-50" || device == "DPH-75")
            {
                this.Text = "DVLCommandWindow set for " + device;
                DVLCommandsGroupBox.Text = "DVL-50 Commands";

                SetDVLPositionButton.Enabled = true;
                DVLPositionTextbox.Visible = true;

                GrabIMUCalButton.Enabled = false;
                ResetIMUButton.Enabled = false;
                RetweetDisplayGroupBox4.Visible = false;

                SetMagDeclinationButton.Enabled = false;
                MagDeclinationTextbox.Visible = false;

                toggleRetweetGPSbutton.Enabled = false;
                toggleRetweetIMUbutton.Enabled = false;

                ToggleDVEXTButton.Enabled = false;
                ToggleDVKFAButton.Enabled = false;
                ToggleDVKFBButton.Enabled = false;
                ToggleDVKFCButton.Enabled = true;

                ToggleDVPDXButton.Enabled = true;

                ToggleGPRMCButton.Enabled = false;
                ToggleFreeformButton.Enabled = false;

                ToggleMavlinkAutoOriginButton.Enabled = true;
                TogglePoolModeButton.Enabled = true;
            }

            // Runs for every device string, including unrecognised ones. It clears all settings
            // fields and asks the device for its values again.
            RefreshNVM();
        }

        /// <summary>
        /// Appends one line to the output pane and scans it for boot-progress phrases. The scan is
        /// case-insensitive because each phrase is matched against the lowercased line.
        /// </summary>
        private void DVLCommandWindowWriteLine(string s)
        {
            if (s.StartsWith("$DVTXT,"))
            {
                // Strips the "$DVTXT," prefix and keeps only the text before the first '*'. For
                // example, "$DVTXT,hello*3A" becomes "hello": Substring(7, 15 - 7) gives
                // "hello*3A", and the split gives "hello".
                s = s.Substring("$DVTXT,".Count(), s.Count() - "$DVTXT,".Count());
                s = s.Split('*')[0];
            }

            // These flags are only ever set to true in this file. Both "master processor boot
            // complete" and "boot process complete" set the same master flag.
            if (s.ToLower().Contains("master processor boot complete"))
                sawMasterProcessorFinishBoot = true;
            if (s.ToLower().Contains("boot process complete"))
                sawMasterProcessorFinishBoot = true;
            if (s.ToLower().Contains("channel processor firmware complete"))
                sawChannelProcessorFirmwareFinish = true;

            OutputWindow.Text += s + Environment.NewLine;
            // Caps the pane size. Once the text passes 6000 characters, only the last 2000 are
            // kept. For example, 6010 characters shrink to characters 4010 onward, and that cut
            // may fall mid-line.
            if (OutputWindow.Text.Length > 6000)
                OutputWindow.Text = OutputWindow.Text.Substring(OutputWindow.Text.Length - 2000);

            //select end of line
            int i;
            // The search starts at Length-2 to skip the newline just appended. With the Windows
            // "\r\n" newline, that index is the '\r' of that newline, so the loop stops at once.
            // The caret then sits at the end of the last text line rather than on the empty line
            // after it.
            for (i = OutputWindow.Text.Length - 2; i >= 0; i--)
            {
                if (OutputWindow.Text[i] == Environment.NewLine[0])
                    break;
            }
            // Text shorter than two characters makes the loop start below zero; this clamp puts
            // the caret at the start instead.
            if (i < 0) i = 0;
            OutputWindow.Select(i, 0);
            OutputWindow.ScrollToCaret();
        }

        /// <summary>
        /// Routes one incoming line by its prefix. The order of the checks matters: the bare
        /// "BINARY" case must come after "BINARY-HANDSHAKE", "BINARY BEGIN DATASET", "BINARY-END",
        /// "BINARY Y-AXIS" and "BINARY SERIES NAMES," because those all start with "BINARY" too.
        /// Only lines that match no prefix reach the output pane.
        /// </summary>
        public void Update(string s, byte[] datagram = null)
        {
            bool didMakeOutputLine = false;

            // Splits on both ',' and ':'. Only the two binary-upload handlers use these tokens.
            string[] tokens = s.Split(new char[] { ',', ':' });

            if (s.StartsWith("BINARY-HANDSHAKE"))
            {
                // Shows whatever follows "BINARY-HANDSHAKE " (prefix plus one space) as the
                // download progress. The line therefore needs at least one character after the
                // prefix for Substring to succeed.
                DownloadCount.Text = "Downloading " + s.Substring("BINARY-HANDSHAKE ".Length);
                DownloadCount.BackColor = Color.Yellow;
                DownlinkNextBinaryPacket();
            }
            else if (s.StartsWith("BEGIN-BOOTLOAD"))
            {
                // Bootload announcements are dropped without being shown.
                return;
            }
            else if (s.StartsWith("BINARY BEGIN DATASET"))
            {
                didMakeOutputLine = BeginBinaryUplink(tokens);
            }
            else if (s.StartsWith("END-BINARY"))
            {
                // `datagram` defaults to null, so this relies on the caller passing the raw bytes
                // along with an "END-BINARY" line.
                parent.DVLSendBytesToDeviceEthernetOnly(datagram);
            }
            else if (s.StartsWith("BINARY-END"))
            {
                FinishBinaryUplink();
            }
            else if (s.StartsWith("BINARY Y-AXIS"))
            {
                // Takes the second comma-separated field as the chart's y-axis title. The line
                // needs at least one comma.
                y_axis_title = s.Split(',')[1];
            }
            else if (s.StartsWith("BINARY SERIES NAMES,"))
            {
                // Stores everything after the prefix, minus trailing '\n' characters, as the data
                // series names.
                uplink_data_series = s.Substring("BINARY SERIES NAMES,".Length);
                uplink_data_series = uplink_data_series.TrimEnd('\n');
            }
            else if (s.StartsWith("BINARY"))
            {
                didMakeOutputLine = ProcessBinaryUplinkPacket(s, datagram, didMakeOutputLine, tokens);
            }
            else if (s.StartsWith(":"))
            {
                // Lines starting with ':' have the Intel HEX record shape and go to the hex upload
                // handler.
                didMakeOutputLine = ProcessIntelHexUplinkPacket(s);
            }
            else if (s.StartsWith("DVLSIM-HANDSHAKE"))
            {
                SendNextCSVValue();
            }
            else if (s.StartsWith("GPS:$"))
            {
                // Retweeted GPS and IMU lines go to their own labels and are not written to the
                // output pane.
                GPSRetweetedLabel.Text = s;
            }
            else if (s.StartsWith("IMU:"))
            {
                IMURetweetedLabel.Text = s;
            }
            else if (s.StartsWith("~"))
            {
                // Lines starting with '~' are discarded without output.
                return;
            }
            else
            {
                if (s.StartsWith("$DVNVM"))
                {
                    // Splits the report into settings and skips the first token plus the last two.
                    // Example: "$DVNVM,A=1,B=2,*7F" yields the tokens $DVNVM, A=1, B=2, an empty
                    // token, and 7F. Count is 5, so i runs 1..2: both settings are read, while the
                    // empty token and the text after '*' are skipped.
                    string[] kv = s.Split(new char[] { ',', '*' });
                    for (int i = 1; i < kv.Count() - 2; i++)
                        UpdateNVMSettings(kv[i]);
                }
                // `$DVNVM` lines are both parsed and echoed to the output pane.
                DVLCommandWindowWriteLine(s);
            }
        }

        /// <summary>
        /// Applies one key=value setting to the form. The split on both '=' and ';' lets multi-part
        /// values, such as sensor orientation, arrive as `keyvalue[1]` through `keyvalue[3]`.
        /// </summary>
        private void UpdateNVMSettings(string s)
        {
            string[] keyvalue = s.Split(new char[] { '=', ';' });

            if (keyvalue[0] == "Model")
            {
                ModelLabel.Text = "Model is " + keyvalue[1];
            }
            else if (keyvalue[0] == "Static IP address")
            {
               // IP values come as dotted octets. The host and MAVlink entries also carry a
               // ":port" suffix, which goes into the fifth box.
               PopulateIPAddressField(keyvalue[1], StaticIPoctet1,StaticIPoctet2,StaticIPoctet3,StaticIPoctet4);
            }
            else if (keyvalue[0] == "Fallback IP address")
            {
                PopulateIPAddressField(keyvalue[1], FallbackIPoctet1, FallbackIPoctet2, FallbackIPoctet3, FallbackIPoctet4);
            }
            else if (keyvalue[0] == "Host IP address")
            {
               PopulateIPAddressField(keyvalue[1], HostIPoctet1,HostIPoctet2,HostIPoctet3,HostIPoctet4, HostIPPort);
            }
            else if (keyvalue[0] == "MAVlink IP address")
            {
               PopulateIPAddressField(keyvalue[1], mavIPoctet1, mavIPoctet2, mavIPoctet3, mavIPoctet4, mavIPport);
            }
            else if (keyvalue[0] == "GPRMC messages")
            {
                SendGPRMCLabel.Text = keyvalue[1];
            }
            else if (keyvalue[0] == "DVEXT messages")
            {
                SendDVEXTLabel.Text = keyvalue[1];
            }
            else if (keyvalue[0] == "DVKFA messages")
            {
                SendDVKFALabel.Text = keyvalue[1];
            }
            else if (keyvalue[0] == "DVKFB messages")
            {
                SendDVKFBLabel.Text = keyvalue[1];
            }
            else if (keyvalue[0] == "DVKFC messages")
            {
                SendDVKFCLabel.Text = keyvalue[1];
            }
            else if (keyvalue[0] == "Freeform messages")
            {
                SendFreeformLabel.Text = keyvalue[1];
            }
            else if (keyvalue[0] == "Magnetic declination")
            {
                MagDeclinationTextbox.Text = keyvalue[1];
            }
            else if (keyvalue[0] == "Heading offset")
            {
                // "Heading offset", "Coordinate frame", "Baud rate" and "MAVlink status" are
                // recognised but not shown. Returning here keeps them out of the unknown-parameter
                // message at the end.
                return;
            }
            else if (keyvalue[0] == "Retweet GPS")
            {
                RetweetGPSLabel.Text = keyvalue[1];
            }
            else if (keyvalue[0] == "Retweet IMU")
            {
                RetweetIMULabel.Text = keyvalue[1];
            }
            else if (keyvalue[0] == "Coordinate frame")
            {
                return;
            }
            else if (keyvalue[0] == "Baud rate")
            {
                return;
            }
            else if (keyvalue[0] == "Speed of sound")
            {
                SpeedOfSoundTextbox.Text = keyvalue[1];
            }
            else if (keyvalue[0] == "Velocity adjustment")
            {
                VelocityAdjustmentTextbox.Text = keyvalue[1];
            }
            else if (keyvalue[0] == "DVPDL messages")
            {
                SendDVPDLlabel.Text = keyvalue[1];
            }
            else if (keyvalue[0] == "DVPDX messages")
            {
                SendDVPDXLabel.Text = keyvalue[1];
            }
            else if (keyvalue[0] == "Sensor Orientation")
            {
                // The order is roll, pitch, heading. This matches the order
                // `SetSensorOrientationButton_Click` sends them in.
                SensorRollTextbox.Text = keyvalue[1];
                SensorPitchTextbox.Text = keyvalue[2];
                SensorHeadingTextbox.Text = keyvalue[3];
            }
            else if (keyvalue[0] == "Firmware")
            {
                InstallFirmware.Text = "Firmware (current version is " + keyvalue[1] + ")";
                // Keeps the master firmware revision in a field as well as showing it on the
                // install button.
                master_firmware_revision = keyvalue[1];
            }
            else if (keyvalue[0] == "DVL Channel")
            {
                //DVL-75 reports different keys
                channel_firmware_revision = keyvalue[1];
                // Sets the model label directly. Whichever of "Model" and "DVL Channel" comes
                // later in the report decides what the label finally shows.
                ModelLabel.Text = "Model is DVL-75";
            }
            else if ( keyvalue[0] == "Channel")
            {
                channel_firmware_revision = keyvalue[1];
            }
            else if (keyvalue[0] == "MAVlink send distance")
            {
                SendMavlinkDistanceLabel.Text = keyvalue[1];
            }
                    else if (keyvalue[0] == "MAVlink auto origin")
                    {
                        MavlinkAutoOriginLabel.Text = keyvalue[1];
                    }
                    else if (keyvalue[0] == "MAVlink status")
            {
                return;
            }
            else if (keyvalue[0] == "Pool Mode")
            {
                PoolModeLabel.Text = keyvalue[1];
            }
            else
            {
                // Passes the unknown key back through `Update`. The text starts with "Unknown", so
                // it falls to the default branch and is written to the output pane without being
                // parsed as `$DVNVM`.
                Update("Unknown NVM parameter: " + s);
            }                   
        }

        /// <summary>
        /// Splits "a.b.c.d" or "a.b.c.d:p" into the given boxes. Any failure is swallowed, so a
        /// value with too few parts fills the boxes before the missing part and leaves the rest
        /// unchanged.
        /// </summary>
        private void PopulateIPAddressField(string s, TextBox o1, TextBox o2, TextBox o3, TextBox o4, TextBox p1 = null)
        {
            try
            {
                string[] Octets = s.Split(new char[] { '.', ':' });
                o1.Text = Octets[0];
                o2.Text = Octets[1];
                o3.Text = Octets[2];
                o4.Text = Octets[3];
                if (p1 != null)
                    p1.Text = Octets[4];
            }
            catch
            { }
        }

        /// <summary>
        /// The "?" request goes out before the fields are blanked. Toggle labels are reset to "--",
        /// which `CheckRefresh` does not accept as a valid state until a report refills them.
        /// </summary>
        private void RefreshNVM()
        {
            SendDVL("?");
            HostIPoctet1.Text = "";
            HostIPoctet2.Text = "";
            HostIPoctet3.Text = "";
            HostIPoctet4.Text = "";
            HostIPPort.Text = "";

            mavIPoctet1.Text = "";
            mavIPoctet2.Text = "";
            mavIPoctet3.Text = "";
            mavIPoctet4.Text = "";
            mavIPport.Text = "";

            StaticIPoctet1.Text = "";
            StaticIPoctet2.Text = "";
            StaticIPoctet3.Text = "";
            StaticIPoctet4.Text = "";
            FallbackIPoctet1.Text = "";
            FallbackIPoctet2.Text = "";
            FallbackIPoctet3.Text = "";
            FallbackIPoctet4.Text = "";
            MagDeclinationTextbox.Text = "";

            SendDVEXTLabel.Text = "--";
            SendGPRMCLabel.Text = "--";
            SendFreeformLabel.Text = "--";

            RetweetGPSLabel.Text = "--";
            RetweetIMULabel.Text = "--";

            VelocityAdjustmentTextbox.Text = "--";
            SpeedOfSoundTextbox.Text = "--";

            SendDVPDLlabel.Text = "--";
            SendDVPDXLabel.Text = "--";

            SensorHeadingTextbox.Text = "";
            SensorRollTextbox.Text = "";
            SensorPitchTextbox.Text = "";

            SendDVKFALabel.Text = "--";
            SendDVKFBLabel.Text = "--";
            SendDVKFCLabel.Text = "--";

            // The model label is also cleared, so it shows a model only after a new report
            // includes "Model" or "DVL Channel".
            ModelLabel.Text = "Model undetermined (do refresh)";
            MavlinkAutoOriginLabel.Text = "--";
            SendMavlinkDistanceLabel.Text = "--";
            PoolModeLabel.Text = "--";
        }

        private void RefreshSettingButton_Click(object sender, EventArgs e)
        {
            RefreshNVM();
        }

        private void SendDiscoverButton_Click(object sender, EventArgs e)
        {
            // Discovery goes through the parent's broadcast rather than `SendDVL`, so
            // `CommandResultLabel` is not updated.
            parent.DVLBroadcastDiscovery("Discovery");
        }

        private void PauseButton_Click(object sender, EventArgs e)
        {
            SendDVL("PAUSE");
        }

        private void ResumeButton_Click(object sender, EventArgs e)
        {
            SendDVL("RESUME");
        }

        /// <summary>
        /// On Return, a few words typed in any letter case are handled locally: "EXPAND" enlarges
        /// the window, "COLLAPSE" does nothing, "SERVO" opens a motor controller, and "SETIP"
        /// broadcasts a fixed set-IP request. Anything else is uppercased and sent to the device.
        /// </summary>
        private void InputWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;   // Stops 'ding' when pressing enter
                if (InputWindow.Text.ToUpper() == "EXPAND")
                {
                    this.MaximumSize = new System.Drawing.Size(698, 818);
                    this.Size = this.MaximumSize;
                }
                else if (InputWindow.Text.ToUpper() == "COLLAPSE")
                {
                }
                else if (InputWindow.Text.ToUpper() == "SERVO")
                {
                    // Each "SERVO" creates a new window and overwrites the `m` field with it.
                    m = new MotorController();
                    m.Show();
                }
                else if ( InputWindow.Text.ToUpper() == "SETIP")
                {
                    // This is a broadcast through the parent, repeated four times, not a `SendDVL`
                    // command, so the result label is not touched.
                    parent.DVLBroadcastDiscovery("SET-IP-FOR-MAC-ADDRESS MAC:00-80-E1-29-05-22 IP:192.168.2.6");
                    parent.DVLBroadcastDiscovery("SET-IP-FOR-MAC-ADDRESS MAC:00-80-E1-29-05-22 IP:192.168.2.6");
                    parent.DVLBroadcastDiscovery("SET-IP-FOR-MAC-ADDRESS MAC:00-80-E1-29-05-22 IP:192.168.2.6");
                    parent.DVLBroadcastDiscovery("SET-IP-FOR-MAC-ADDRESS MAC:00-80-E1-29-05-22 IP:192.168.2.6");
                }
                else
                    SendDVL(InputWindow.Text.ToUpper());
                // The input box is cleared after every Return, including the local words.
                InputWindow.Text = "";
            }
            e.Handled = true;       
        }

        /// <summary>
        /// Appends "\n" to the command, sends it through the parent, shows the parent's returned
        /// string in `CommandResultLabel`, and returns that string.
        /// </summary>
        private string SendDVL(string s)
        {
            string r = parent.DVLWriteLine(s + "\n");
            CommandResultLabel.Text = r;
            return r;
        }

        /// <summary>
        /// Accepts only whole numbers from 0 to 255. Anything else, for example "256" or "x",
        /// blanks the box. An empty box is allowed so the user can clear it.
        /// </summary>
        private void OctetTextChanged(object sender, EventArgs e)
        {
            TextBox o = (TextBox)sender;
            if (o.Text == "")
                return;        //if user is clearing it, don't parse.
            int i;
            bool ok = int.TryParse(o.Text, out i);
            if (!ok || i < 0 || i > 255)
            {
                o.Text = "";
            }
        }

        /// <summary>
        /// "" and "-" are let through so a negative angle can be typed. Other text must parse as a
        /// float in -180..180 inclusive, so "-190" blanks the box.
        /// </summary>
        private void AngleTextChanged(object sender, EventArgs e)
        {
            TextBox o = (TextBox)sender;
            if (o.Text == "" || o.Text == "-")
                return;        //if user is clearing it, don't parse.
            if (o.Text == "-")
                o.Text = "0";
            float f;
            bool ok = float.TryParse(o.Text, out f);
            if (!ok || f < -180 || f > 180)
            {
                o.Text = "";
            }
        }

        private void SpeedOfSoundTextbox_TextChanged(object sender, EventArgs e)
        {
            TextBox o = (TextBox)sender;
            if (o.Text == "")
                return;        //if user is clearing it, don't parse.
            // A lone "-" is replaced with "0" here because the empty check above does not exempt
            // it. The accepted range is -1100..1950 inclusive.
            if (o.Text == "-")
                o.Text = "0";
            float f = 0;
            bool ok = float.TryParse(o.Text, out f);
            if (!ok || f < -1100 || f > 1950)
            {
                o.Text = "";
            }
        }

        private void VelocityAdjustmentTextbox_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A port must be a whole number from 0 to 65535; anything else blanks the box.
        /// </summary>
        private void HostIPPort_TextChanged(object sender, EventArgs e)
        {
            TextBox o = (TextBox)sender;
            if (o.Text == "")
                return;        //if user is clearing it, don't parse.
            int i;
            bool ok = int.TryParse(o.Text, out i);
            if (!ok || i < 0 || i > 65535)
            {
                o.Text = "";
            }
        }

        /// <summary>
        /// The position text is sent to the device as typed, with no check here. When the MAVlink
        /// checkbox is ticked, it goes to the MAVlink path instead.
        /// </summary>
        private void SetDVLPositionButton_Click(object sender, EventArgs e)
        {
            if (SendPosToMAVlinkCheckbox.Checked)
                SendPosToMAVlink();
            else
                SendDVL("SET-POSITION " + DVLPositionTextbox.Text);
        }

        private void GrabIMUCalButton_Click(object sender, EventArgs e)
        {
            SendDVL("GRAB-IMU-CAL");
            // `Sleep` runs on the UI thread, so the window does not respond during
            // `NVWriteWaitTime`; the wait cursor is the only sign of this. The refresh that
            // follows then rereads the stored settings.
            Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            Cursor.Current = Cursors.Default;
        }

        private void UnicastToMeButton_Click(object sender, EventArgs e)
        {
            SendDVL("UNICAST-TO-ME");
        }

        private void RebootDVLButton_Click(object sender, EventArgs e)
        {
            // A reboot is sent only after the user confirms with OK.
            DialogResult r = MessageBoxEx.Show(this, "Are you sure you want to reboot?", "Rebooting", MessageBoxButtons.OKCancel);
            if (r != DialogResult.OK)
                return;

            SendDVL("REBOOT");
        }

        private void ResetIMUButton_Click(object sender, EventArgs e)
        {
            SendDVL("RESET-IMU");
        }

        /// <summary>
        /// Checks only that each box parses as an integer; the 0..255 and port ranges are enforced
        /// by the TextChanged handlers. On failure it shows a message and returns false with
        /// `value` set to "". On success it joins the box texts as "a.b.c.d", adding ":p" when a
        /// port box is given.
        /// </summary>
        private bool AssembleIPAddress(out string value, TextBox o1, TextBox o2, TextBox o3, TextBox o4, TextBox p1 = null)
        {
            value = "";
            int i;
            if (!int.TryParse(o1.Text, out i) || !int.TryParse(o2.Text, out i) ||
                !int.TryParse(o3.Text, out i) || !int.TryParse(o4.Text, out i) || 
                (p1 != null && !int.TryParse(p1.Text,out i))            
                )
            {
                MessageBoxEx.Show(this, "The IP address is not complete or is invalid", "Bad IP Address");
                return false;
            }
            value = o1.Text + "." + o2.Text + "." + o3.Text + "." + o4.Text;
            if (p1 != null)
                value += ":" + p1.Text;
            return true;
        }

        private void SetHostAddressButton_Click(object sender, EventArgs e)
        {
            string s;
            if (AssembleIPAddress(out s, HostIPoctet1, HostIPoctet2, HostIPoctet3, HostIPoctet4, HostIPPort))
            {
                SendDVL("HOST-ADDRESS " + s);
            }
            // The wait and refresh run even when assembly failed. The boxes are then cleared and
            // refilled from the device's report, replacing the user's partial entry.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void SetMavlinkIPAddressButton_Click(object sender, EventArgs e)
        {
            string s;
            if (AssembleIPAddress(out s, 
                mavIPoctet1, mavIPoctet2, mavIPoctet3, mavIPoctet4, mavIPport))
            {
                SendDVL("MAVLINK-ADDRESS " + s);
            }
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void SetStaticAddressButton_Click(object sender, EventArgs e)
        {
            string s;
            if (AssembleIPAddress(out s, StaticIPoctet1, StaticIPoctet2, StaticIPoctet3, StaticIPoctet4))
            {
                SendDVL("IP-ADDRESS " + s);
            }
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void SetFallbackAddressButton_Click(object sender, EventArgs e)
        {
            string s;
            if (AssembleIPAddress(out s, FallbackIPoctet1, FallbackIPoctet2, FallbackIPoctet3, FallbackIPoctet4))
            {
                SendDVL("FALLBACK-ADDRESS " + s);
            }
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void SetMagDeclinationButton_Click(object sender, EventArgs e)
        {
            // The declination text is sent as typed, with no validation here.
            SendDVL("DECLINATION " + MagDeclinationTextbox.Text);
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;        }

        private void SetSensorOrientationButton_Click(object sender, EventArgs e)
        {
            // Sends roll, pitch and heading comma-separated, in the same order the NVM parser
            // reads them back.
            SendDVL("SET-SENSOR-ORIENTATION " + 
                SensorRollTextbox.Text + "," +
                SensorPitchTextbox.Text + "," +
                SensorHeadingTextbox.Text);
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void DVLCommandWindow_LocationChanged(object sender, EventArgs e)
        {
            // Moving the window asks the parent to save its persisted state.
            parent.SavePersistence();
        }

        private void SetSpeedOfSoundButton_Click(object sender, EventArgs e)
        {
            SendDVL("SET-SPEED-OF-SOUND " + SpeedOfSoundTextbox.Text);
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void SetVelocityAdjustmentButton_Click(object sender, EventArgs e)
        {
            SendDVL("SET-VELOCITY-ADJUSTMENT " + VelocityAdjustmentTextbox.Text);
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Returns true if the label already shows one of `valids`. Otherwise it requests a
        /// refresh, which first resets the label to "--", waits 500 ms, and pumps pending messages
        /// with `DoEvents`. The second check passes only if `Update` has refilled the label by
        /// then; if not, the caller does nothing.
        /// </summary>
        private bool CheckRefresh(Label lab, string[] valids)
        {
            foreach (var valid in valids)
                if (lab.Text == valid)
                    return true;
            //if didn't see the valid 
            RefreshNVM();
            System.Threading.Thread.Sleep(500);
            Application.DoEvents();
            foreach (var valid in valids)
                if (lab.Text == valid)
                    return true;
            return false;
        }

        private void ToggleGPRMCButton_Click(object sender, EventArgs e)
        {
            if (!CheckRefresh(SendGPRMCLabel, new string[] { "ON", "OFF" }))
                return;

            // Turning GPRMC on needs confirmation; turning it off does not.
            if (SendGPRMCLabel.Text == "OFF")
            {
                DialogResult r = MessageBoxEx.Show(this, "WARNING: turning on the DVL's GPRMC message may\r\n" +
                    "cause interference with this program!\r\n\r\n" +
                    "Are you sure you want to change this?", "Turning on GPRMC", MessageBoxButtons.OKCancel);
                if (r != DialogResult.OK)
                    return;
            }

            // Sends the opposite of the label's state. `CheckRefresh` has already ensured the
            // label reads "ON" or "OFF".
            SendDVL("SEND-GPRMC " + (SendGPRMCLabel.Text == "OFF" ? "ON" : "OFF"));
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void TogglePoolModeButton_Click(object sender, EventArgs e)
        {
            if (!CheckRefresh(PoolModeLabel, new string[] { "ON", "OFF" }))
                return;

            // Turning pool mode on needs confirmation; turning it off does not.
            if (PoolModeLabel.Text == "OFF")
            {
                DialogResult r = MessageBoxEx.Show(this, "WARNING: turning on Pool Mode may\r\n" +
                    "make the DVL work poorly in open water!\r\n\r\n" +
                    "Are you sure you want to change this?", "Turning on Pool Mode", MessageBoxButtons.OKCancel);
                if (r != DialogResult.OK)
                    return;
            }

            SendDVL("SET-POOL-MODE " + (PoolModeLabel.Text == "OFF" ? "ON" : "OFF"));
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }



        private void ToggleDVEXTButton_Click(object sender, EventArgs e)
        {
            if (!CheckRefresh(SendDVEXTLabel, new string[] { "ON", "OFF" }))
                return;
            // For DVEXT the warning is on switching off, the reverse of the GPRMC and pool-mode
            // toggles.
            if (SendDVEXTLabel.Text == "ON")
            {
                DialogResult r = MessageBoxEx.Show(this, "WARNING: turning off the DVL's DVEXT message may\r\n" +
                    "cause this program to work erratically!\r\n\r\n" +
                    "Are you sure you want to change this?", "Turning off DVEXT", MessageBoxButtons.OKCancel);
                if (r != DialogResult.OK)
                    return;
            }
            
            SendDVL("SEND-DVEXT " + (SendDVEXTLabel.Text == "OFF" ? "ON" : "OFF"));
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void ToggleDVPDLButton_Click(object sender, EventArgs e)
        {
            if (!CheckRefresh(SendDVPDLlabel, new string[] { "ON", "OFF" }))
                return;
            // This toggle and the ones below send no confirmation. Each still requires a verified
            // ON/OFF label first.
            SendDVL("SEND-DVPDL " + (SendDVPDLlabel.Text == "OFF" ? "ON" : "OFF"));
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void ToggleDVPDXButton_Click(object sender, EventArgs e)
        {
            if (!CheckRefresh(SendDVPDXLabel, new string[] { "ON", "OFF" }))
                return;
            SendDVL("SEND-DVPDX " + (SendDVPDXLabel.Text == "OFF" ? "ON" : "OFF"));
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void ToggleDVKFAButton_Click(object sender, EventArgs e)
        {
            if (!CheckRefresh(SendDVKFALabel, new string[] { "ON", "OFF" }))
                return;
            SendDVL("SEND-DVKFA " + (SendDVKFALabel.Text == "OFF" ? "ON" : "OFF"));
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void ToggleDVKFBButton_Click(object sender, EventArgs e)
        {
            if (!CheckRefresh(SendDVKFBLabel, new string[] { "ON", "OFF" }))
                return;
            SendDVL("SEND-DVKFB " + (SendDVKFBLabel.Text == "OFF" ? "ON" : "OFF"));
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void ToggleDVKFCButton_Click(object sender, EventArgs e)
        {
            if (!CheckRefresh(SendDVKFCLabel, new string[] { "ON", "OFF" }))
                return;
            SendDVL("SEND-DVKFC " + (SendDVKFCLabel.Text == "OFF" ? "ON" : "OFF"));
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void ToggleMAVlinkDistanceButton_Click(object sender, EventArgs e)
        {
            if (!CheckRefresh(SendMavlinkDistanceLabel, new string[] { "ON", "OFF" }))
                return;
            SendDVL("SEND-MAVLINK-DISTANCE " + (SendMavlinkDistanceLabel.Text == "OFF" ? "ON" : "OFF"));
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

                private void ToggleMavlinkAutoOriginButton_Click(object sender, EventArgs e)
                {
                    if (!CheckRefresh(MavlinkAutoOriginLabel, new string[] { "ON", "OFF" }))
                        return;
                    SendDVL("MAVLINK-AUTO-ORIGIN " + (MavlinkAutoOriginLabel.Text == "OFF" ? "ON" : "OFF"));
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    System.Threading.Thread.Sleep(NVWriteWaitTime);
                    RefreshNVM();
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }

                private void ToggleFreeformButton_Click(object sender, EventArgs e)
        {
            // Freeform and both retweet toggles skip `CheckRefresh`. Any label text other than
            // "ON", including the "--" left by a refresh, sends "ON".
            SendDVL("SEND-FREEFORM " + (SendFreeformLabel.Text == "ON" ? "OFF" : "ON"));
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void ToggleRetweetGPSbutton_Click(object sender, EventArgs e)
        {
            // Same rule as freeform: the RETWEET-GPS command sends "OFF" only when the label reads
            // exactly "ON".
            SendDVL("RETWEET-GPS " + (RetweetGPSLabel.Text == "ON" ? "OFF" : "ON"));
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void ToggleRetweetIMUbutton_Click(object sender, EventArgs e)
        {
            // Same rule: RETWEET-IMU is sent as "ON" unless the label reads exactly "ON".
            SendDVL("RETWEET-IMU " + (RetweetIMULabel.Text == "ON" ? "OFF" : "ON"));
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(NVWriteWaitTime);
            RefreshNVM();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
    }
}
