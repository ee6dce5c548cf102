/*
 * Formats the tracker's position, depth and heading as NMEA sentences, sends them over UDP, and
 * finds and talks to a DVL on the network; it also writes a CSV log, sends map updates and starts
 * file replay from drag and drop. TryOutput picks a position source and checks validity, builds
 * each sentence with an Assemble method that ends in NMEAChecksum, then sends, displays and logs
 * it through WriteLog. Every UDP send and receive goes through the shared DataSocket, which
 * DVLBroadcastDiscovery closes and rebuilds on the next local address that NextInterface hands
 * out. DVLProcessEthernet polls for datagrams and triggers discovery. DVLProcessDiscoveryReply
 * then sets DVLIPAddress and DVLIPPort, which DVLSendEthernet needs before it can send anything.
 */
using System;
using System.Numerics;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text;
using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.LinearAlgebra;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using System.Web.Script.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Globalization;

namespace IxvoLin
{
    public partial class TrackerWindow : Form
    {
		/// <summary>
		/// Checks the logging checkbox on every call. While it is checked, the file opens lazily
		/// and each message is written as a line: a quoted yyyy/MM/dd date, a quoted HH:mm:ss.fff
		/// local time, an empty field, then the message. Unchecking closes and drops the writer, so
		/// re-enabling logging opens a fresh file through OpenLogFile.
		/// </summary>
		public void WriteLog(string s)
		{
            if (LoggingCheckbox.Checked == true)
			{
                // If OpenLogFile fails, file stays null, so the write below throws and is handled
                // by the catch.
                if (file == null) OpenLogFile();
                try
                {
                    DateTime now = DateTime.Now;
                    string prepend = "\"" + now.Year.ToString("0000") + "/" + now.Month.ToString("00") + "/" + now.Day.ToString("00") + "\"," +
                                "\"" + now.Hour.ToString("00") + ":" + now.Minute.ToString("00") + ":" + now.Second.ToString("00") + "." + now.Millisecond.ToString("000") + "\",," ;
                    // Trailing CR/LF is stripped because WriteLine adds its own line end. The NMEA
                    // sentences built here end in "\r\n", and without this they would leave blank
                    // lines in the CSV.
                    s = s.TrimEnd(new char[] { '\r', '\n' });
                    // In special mode, only lines carrying that exact prefix are written. The
                    // prefix is removed and no timestamp columns are added, so the file holds just
                    // those payloads.
                    if (SpecialLoggingCheckbox.Checked == false) file.WriteLine(prepend + s);
                    else
                    {
                        if (s.StartsWith("(ROVL)ROVL GNSS: ")) file.WriteLine(s.Substring("(ROVL)ROVL GNSS: ".Length));
                    }
                }
                catch (Exception e)
                {
                    // The flag stops the error dialog from reappearing on every later failed
                    // write.
                    if (notified_log_file_write_failure == false)
                    {
                        LoggingPath.Text = "Error logging";
                        NotificationWindow.ShowWindow("Failed trying to write to the log file.\r\n\r\nError was:\r\n" + e.ToString(), "Error Writing to Log", 0, null, false);
                        notified_log_file_write_failure = true;
                    }
                }
			}
			else
			{
                // Closing here releases the file handle as soon as logging is turned off.
                if (file != null)
                {
                    file.Close();
                    file.Dispose();
                    file = null;
                }
                LoggingPath.Text = "(not logging)";
            }
		}

        private void OpenLogFile()
        {
            // Takes the directory from StorePath, and a file name built from the local date, hour
            // and minute.
            DateTime now = DateTime.Now;
            // Names go down to the minute with FileMode.Append, so reopening within the same
            // minute adds to that file.
            string filename = StorePath + "\\Tracker-log " + now.Year.ToString() + "-" + now.Month.ToString("00") + "-" + now.Day.ToString("00") + " " + now.Hour.ToString("00") + "-" + now.Minute.ToString("00") + ".csv";
            try
            {
                FileStream fs = new FileStream(filename, FileMode.Append);
                file = new StreamWriter(fs);
                LoggingPath.Text = filename;
                MainWinToolTips.SetToolTip(LoggingPath, filename);
                // With AutoFlush on, each logged line reaches the file straight away instead of
                // waiting in the writer's buffer.
                file.AutoFlush = true;
            }
            catch (Exception e)
            {
                // On failure, file stays null and the dialog is shown only once, guarded by its
                // own flag.
                if (notified_file_open_failure == false)
                {
                    LoggingPath.Text = "Error logging";
                    NotificationWindow.ShowWindow("Failed trying to openlog file.\r\n\r\nFilename is:\r\n" + filename  + "\r\n\r\nError was:\r\n" + e.ToString(), "Error Opening Log", 0, null, false);
                    notified_file_open_failure = true;
                }
            }
        }

        /// <summary>
        /// Rate-limits output to one pass per 250 ms, except during simulation, which runs every
        /// call. In each pass it picks one position source and then emits each enabled sentence
        /// type. Latitude 100, which lies outside ±90, means "no position", and a negative speed or
        /// heading means "no value". The Assemble methods turn these markers into blank NMEA
        /// fields.
        /// </summary>
        private void TryOutput()
        {
            // During replay the time check is skipped, so every replay step can produce output.
            if (SimulationInProgress == false && (DateTime.Now - LastOutputSent).TotalMilliseconds < 250) return;
            LastOutputSent = DateTime.Now;

            if (SimulationInProgress == false && DVLPresent == false && ROVPresent == false)
            {
                OutputOutcomeTextbox.Text = "Output attempt outcome:\r\nNeither the DVL nor the ROV is currently present (i.e., neither is attached, powered, AND communicating)";
                OutputOutcomeTextbox.BackColor = ColorError;
            }
            else if (EthernetOutNoneRadioButton.Checked == true)
            {
                OutputOutcomeTextbox.Text = "Output attempt outcome:\r\nNo output destination is selected. You must select Ethernet or Serial Configuration(s) for output to happen.\r\n\r\nWhen in doubt, try the BlueROV Ethernet address of 192.168.2.2:27000 or broadcast address 255.255.255.255:27000";
                OutputOutcomeTextbox.BackColor = ColorError;
            }
            else
            {
                // Both arguments are 100, so p1.Lat is 100 whatever the constructor's order. This
                // marker stays in place unless a branch below finds a valid position.
                TrackerWindow.PointLL p1 = new PointLL(100, 100);
                double heading = -1; double speed = -1;

                if (OutputSourceCombinedCheckbox.Checked == true)
                {
                    // Converts the filter's ROV northing and easting into latitude and longitude.
                    // Speed is sent as 0. The heading comes from the DVL only while it is present
                    // or a simulation runs; otherwise it stays -1 and is left blank.
                    p1 = new PointLL(new PointNE(ekf.Get_x(TrackerWindow.EKF.State.ROVNorthing), ekf.Get_x(TrackerWindow.EKF.State.ROVEasting)));
                    if (DVLPresent | SimulationInProgress) heading = DVLHeading; else heading = -1;
                    speed = 0;
                    OutputOutcomeTextbox.Text = "Output attempt outcome:\r\nSending combined output";
                    OutputOutcomeTextbox.BackColor = ColorOK;
                }
                else if (OutputSourceDVLCheckbox.Checked == true)
                {
                    // When the DVL position is invalid, p1, speed and heading keep their markers,
                    // so the $GPRMC sentence carries status V and empty fields.
                    if (DVLPositionValid == false)
                    {
                        OutputOutcomeTextbox.Text = "Output attempt outcome:\r\nDVL Position is not currently valid, trying blank $GPRMC message";
                        OutputOutcomeTextbox.BackColor = ColorWarning;
                    }
                    else
                    {
                        OutputOutcomeTextbox.Text = "Output attempt outcome:\r\nSending DVL Position";
                        PointLL converted_point = new PointLL(DVLGPSpos);
                        OutputOutcomeTextbox.BackColor = ColorOK;
                        p1 = converted_point;
                        // DVLSpeed is already in knots, the unit $GPRMC carries.
                        speed = DVLSpeed;
                        heading = DVLHeading;
                    }
                }
                else if (OutputSourceROVLCheckbox.Checked == true)
                {
                    // This text is always replaced by one of the two branches below. Only the
                    // position is taken from ROVL; speed and heading stay -1 and go out blank.
                    OutputOutcomeTextbox.Text = "Output attempt outcome:\r\nROV Position is not currently valid, trying blank $GPRMC message";
                    OutputOutcomeTextbox.BackColor = ColorWarning;
                    PointLL converted_point = new PointLL(ROVLROVPosNE);
                    if (ROVPositionValid == true) p1 = converted_point;
                    if (ROVPositionValid == true)
                    {
                        OutputOutcomeTextbox.Text = "Output attempt outcome:\r\nSending ROVL position in $GPRMC message";
                        OutputOutcomeTextbox.BackColor = ColorOK;
                    }
                    else
                    {
                        OutputOutcomeTextbox.Text = "Output attempt outcome:\r\nROVL position is not currently valid, trying blank $GPRMC message";
                        OutputOutcomeTextbox.BackColor = ColorWarning;
                    }
                }

                // Validity flags come from the markers. For example, heading -1 gives track_valid
                // false and an empty track field. Only $GPRMC is passed to the output reflection
                // window.
                if (OutputGPRMCCheckbox.Checked == true)
                {
                    string sendmessage = AssembleGPRMC(p1.Lat != 100, p1.Lat, p1.Lon,
                        speed >= 0, speed, heading >= 0, heading);
                    // The sentence goes onto the network only when the specific-address option is
                    // chosen. Otherwise it is still shown and logged.
                    if (EthernetOutSpecificRadioButton.Checked == true) SendOutputViaEthernet(sendmessage);
                    outputReflectionWindow.Update(sendmessage);
                    EtherOutStatusLabel.Text = sendmessage;
                    WriteLog("(TRK)" + sendmessage);
                }

                if (OutputGPDBTCheckbox.Checked == true)
                {
                    // Sent only while the DVL is both locked and present, so the validity argument
                    // passed below is always true here. Otherwise nothing is sent and the checkbox
                    // turns the warning colour.
                    if (DVLDVLLocked == true && DVLPresent == true)
                    {
                        OutputGPDBTCheckbox.BackColor = ColorOK;
                        string sendmessage = AssembleGPDBT(DVLDVLLocked && DVLPresent, DVLAltitude);
                        if (EthernetOutSpecificRadioButton.Checked == true) SendOutputViaEthernet(sendmessage);
                        EtherOutStatusLabel.Text = sendmessage;
                        WriteLog("(TRK)" + sendmessage);
                    }
                    else
                    {
                        OutputGPDBTCheckbox.BackColor = ColorWarning;
                    }
                }
                else OutputGPDBTCheckbox.BackColor = DefaultBackColor;

                if (OutputGPHDTCheckbox.Checked == true)
                {
                    // Needs only DVL presence, not lock. Without it, nothing is sent and the
                    // checkbox shows the warning colour.
                    if (DVLPresent == true)
                    {
                        OutputGPHDTCheckbox.BackColor = ColorOK;
                        string sendmessage = AssembleGPHDT(DVLPresent, DVLHeading);
                        if (EthernetOutSpecificRadioButton.Checked == true) SendOutputViaEthernet(sendmessage);
                        EtherOutStatusLabel.Text = sendmessage;
                        WriteLog("(TRK)" + sendmessage);
                    }
                    else
                    {
                        OutputGPHDTCheckbox.BackColor = ColorWarning;
                    }
                }
                else OutputGPHDTCheckbox.BackColor = DefaultBackColor;

                if (OutputGPGGACheckbox.Checked == true)
                {
                    // Unlike $GPDBT and $GPHDT, this sentence is sent even without a position,
                    // with empty position fields and fix quality 0.
                    string sendmessage = AssembleGPGGA(p1.Lat != 100, p1.Lat, p1.Lon);
                    if (EthernetOutSpecificRadioButton.Checked == true) SendOutputViaEthernet(sendmessage);
                    EtherOutStatusLabel.Text = sendmessage;
                    WriteLog("(TRK)" + sendmessage);
                }

                // The map gets the ROV point only when there is a real position and either the DVL
                // is connected or PlotROVID is off. The no-lock colour is used when a DVL is
                // present, or a simulation runs, but has no lock.
                if (p1.Lat != 100 && (DVLConnected || PlotROVID == false))
                {
                    string color = MapColorROVDVLLock;
                    if ((DVLPresent || SimulationInProgress) && DVLDVLLocked == false) color = MapColorROVDVLNoLock;
                    SendDatumToMap("ROV", p1.Lat, p1.Lon, heading, color);
                }

            }
        }
    
        /// <summary>
        /// Checks only that the fields are not blank. OctetTextbox_TextChanged clears any octet
        /// outside 0–255, so non-blank text here has already passed that range check. The port text
        /// is parsed inside the try, so a bad port ends in the error branch.
        /// </summary>
        private void SendOutputViaEthernet(string message)
        {
            if (OutOctet1Textbox.Text == "" || OutOctet2Textbox.Text == "" || OutOctet3Textbox.Text == "" || OutOctet4Textbox.Text == "")
            {
                OutputOutcomeTextbox.Text = "Output attempt outcome:\r\nIP address for Ethernet is not valid. Each of the four octets must be between 0 and 255 inclusive, and none of them may be blank. The port value must be non-blank and between 0 and 65535 inclusive. Port zero usually doesn't work.";
                OutputOutcomeTextbox.BackColor = ColorError;
            }
            else
            {
                byte[] ip = new byte[4];
                ip[0] = byte.Parse(OutOctet1Textbox.Text);
                ip[1] = byte.Parse(OutOctet2Textbox.Text);
                ip[2] = byte.Parse(OutOctet3Textbox.Text);
                ip[3] = byte.Parse(OutOctet4Textbox.Text);
                IPAddress ip_address = new IPAddress(ip);
                try
                {
                    byte[] buffer = UTF8Encoding.UTF8.GetBytes(message);
                    EndPoint serverEndPoint = new IPEndPoint(ip_address, int.Parse(OutPortTextbox.Text));

                    // Broadcast is turned on each time because DVLBroadcastDiscovery can replace
                    // DataSocket between calls, and the user may pick a broadcast address such as
                    // 255.255.255.255.
                    DataSocket.EnableBroadcast = true;
                    DataSocket.SendTo(buffer, serverEndPoint);
                    // Appends rather than replaces. The box keeps the source outcome that
                    // TryOutput wrote and adds each sentence sent in the same pass.
                    OutputOutcomeTextbox.Text += message;
                    OutputOutcomeTextbox.BackColor = ColorOK;
                }
                catch (Exception e)
                {
                    // The unreachable-network case is found by searching the exception text, so it
                    // can show a more specific hint.
                    if (e.ToString().ToLower().Contains("unreachable network"))
                    {
                        OutputOutcomeTextbox.Text = "Output attempt outcome:\r\nEthernet transmit attempt failed. You have specified a network address that the PC thinks can't be reached. You need to figure out the address of the device you are trying to send to, and make sure it is on the same network this PC is on.";
                        OutputOutcomeTextbox.BackColor = ColorError;
                    }
                    else
                    {
                        OutputOutcomeTextbox.Text = "Output attempt outcome:\r\nEthernet transmit attempt failed. The error reported is " + e.ToString();
                        OutputOutcomeTextbox.BackColor = ColorError;
                    }
                }
            }
        }

        /// <summary>
        /// Sends a GPS sentence to the address in the GPS output fields. Parsing is inside the try,
        /// so a blank or bad octet or port shows "Failed:" with the error text instead of throwing.
        /// Both the text and the colour of GPSOutTextBox are set through InvokeLabel.
        /// </summary>
        private void SendGPSViaEthernet(string message)
        {
            try
            {
                byte[] ip = new byte[4];
                ip[0] = byte.Parse(GPSEtherOutTextbox1.Text);
                ip[1] = byte.Parse(GPSEtherOutTextbox2.Text);
                ip[2] = byte.Parse(GPSEtherOutTextbox3.Text);
                ip[3] = byte.Parse(GPSEtherOutTextbox4.Text);
                IPAddress ip_address = new IPAddress(ip);
                byte[] buffer = UTF8Encoding.UTF8.GetBytes(message);
                EndPoint serverEndPoint = new IPEndPoint(ip_address, int.Parse(GPSEtherPortTextbox.Text));

                DataSocket.EnableBroadcast = true;
                DataSocket.SendTo(buffer, serverEndPoint);
                InvokeLabel(GPSOutTextBox, message);
                InvokeLabel(GPSOutTextBox, LabelDefaultBackground);
            }
            catch (Exception e)
            {
                InvokeLabel(GPSOutTextBox, "Failed: " + e.ToString());
                InvokeLabel(GPSOutTextBox, ColorError);
            }
        }

        /// <summary>
        /// Builds an RMC sentence from UTC time: hhmmss, then status A or V, position, speed,
        /// track, and ddmmyy. The trailing fields after the date are left empty. If the position is
        /// invalid, status V is followed by four empty fields, so the field count is the same
        /// either way.
        /// </summary>
        private string AssembleGPRMC(bool latlong_valid, double latitude, double longitude, bool speed_valid, double speed, bool track_valid, double track)
        {
            DateTime now = DateTime.Now.ToUniversalTime();
            string message = "$GPRMC,";

            message += now.Hour.ToString("00") + now.Minute.ToString("00") + now.Second.ToString("00") + ",";
            if (latlong_valid == true)
            {
                message += "A," + FormatLatLong(latitude, "S", "N", ",", "")
                           + "," + FormatLatLong(longitude, "W", "E", ",", "") + ",";
            }
            else message += "V,,,,,";
            // Uses one decimal with the invariant culture, so a decimal comma can never add a
            // field. For example, a speed of 2.37 is written as "2.4".
            if (speed_valid == true) message += speed.ToString("0.0", CultureInfo.InvariantCulture) + ","; else message += ",";
            if (track_valid == true) message += track.ToString("0.0", CultureInfo.InvariantCulture) + ","; else message += ",";

            // Gives a two-digit year by subtracting 2000 from the UTC year.
            message += now.Day.ToString("00") + now.Month.ToString("00") + (now.Year - 2000).ToString("00") + ",";
            message += ",,";
            // The checksum must be added last, because it covers every character already in the
            // string.
            message = NMEAChecksum(message);
            return message;
        }

        /// <summary>
        /// XORs every character after the leading '$' (the loop starts at index 1), then appends
        /// '*', two uppercase hex digits and CRLF. The input must not already contain '*' or a line
        /// end. Example: "$GPHDT,," goes G^P=0x17, ^H=0x5F, ^D=0x1B, ^T=0x4F, ^','=0x63, ^','=0x4F,
        /// giving "$GPHDT,,*4F\r\n".
        /// </summary>
        private string NMEAChecksum(string s)
        {
            byte check = 0;
            for (int i = 1; i < s.Count(); i++) check ^= (byte)s[i];
            s += "*" + check.ToString("X2") + "\r\n";
            return s;
        }

        /// <summary>
        /// Gives the depth in feet (×3.28084), metres and fathoms (×0.546807). The "#.0" format
        /// drops a leading zero, so 0.3 m is written ".3". Example: 10 m gives
        /// "$GPDBT,32.8,f,10.0,M,5.5,F" before the checksum. If invalid, all three values are left
        /// empty while the unit letters stay.
        /// </summary>
        private string AssembleGPDBT(bool depthvalid, double depthmeters)
        {
            string s = "";
            if (depthvalid == true) s = "$GPDBT," + (depthmeters * 3.28084).ToString("#.0", CultureInfo.InvariantCulture) + ",f," + depthmeters.ToString("#.0", CultureInfo.InvariantCulture) + ",M," + (depthmeters * 0.546807).ToString("#.0", CultureInfo.InvariantCulture) + ",F";
            else s = "$GPDBT,,f,,M,,F";
            s = NMEAChecksum(s);
            return s;
        }

        /// <summary>
        /// Writes the heading with one decimal and the T (true) marker. When the heading is
        /// invalid, both the value and the marker are empty.
        /// </summary>
        private string AssembleGPHDT(bool headingvalid, double heading)
        {
            string s;
            if (headingvalid == true) s = "$GPHDT," + heading.ToString("#.0", CultureInfo.InvariantCulture) + ",T";
            else s = "$GPHDT,,";
            s = NMEAChecksum(s);
            return s;
        }

        /// <summary>
        /// Builds a GGA sentence in UTC time. A valid position gets fix quality 6, which NMEA 0183
        /// uses for an estimated (dead-reckoning) fix. An invalid one gets four empty position
        /// fields and quality 0. The remaining fields are fixed: satellites "00", HDOP "01",
        /// altitude and geoid separation 0 M, and an empty differential age and station.
        /// </summary>
        private string AssembleGPGGA(bool latlong_valid, double latitude, double longitude)
        {
            DateTime now = DateTime.Now.ToUniversalTime();
            string message = "$GPGGA,";

            message += now.Hour.ToString("00") + now.Minute.ToString("00") + now.Second.ToString("00") + ",";
            if (latlong_valid == true)
            {
                message += FormatLatLong(latitude, "S", "N", ",", "")
                           + "," + FormatLatLong(longitude, "W", "E", ",", "") + ",";
            }
            else message += ",,,,";

            // quality
            if (latlong_valid == true) message += "6,";
            else message += "0,";
            message += "00,01,0,M,0,M,,";
            message = NMEAChecksum(message);
            return message;
        }

        /// <summary>
        /// Any sentence starting with "$G" or "$II" is shown in the GPS window and handed to
        /// UnpackGPRMC. Other text is ignored here.
        /// </summary>
        private void ProcessGPSMessage(string s)
		{
            if(s.StartsWith("$G") || s.StartsWith("$II"))
			{
                gprmcWindow.Update(s);
                UnpackGPRMC(s);
			}
		}

        private void ProcessROVMessage(string s)
        {
            // The connection flag follows each message: one containing the disconnect marker
            // clears it, and any other message sets it.
            if (s.Contains("~disconnected~")) ROVConnected = false; else ROVConnected = true;
            if (s.StartsWith("$USRTH"))
            {
                ROVLastDataLabel.Text = s;
                // The channel letter passed to the window and to the unpacker follows the A/B
                // radio button in the ROV command window.
                usrthWindow.Update(s, rovcmdWindow.ChannelARadioButton.Checked ? "A":"B");
                UnpackUSRTH(s, rovcmdWindow.ChannelARadioButton.Checked ? "A":"B");
            }
            else if (s.StartsWith("$USIMU"))
            {
                // $USIMU messages are dropped when no calibrator window exists. Any message type
                // not matched above goes to the ROV command window.
                if (CIMUCalibratorWindow != null) CIMUCalibratorWindow.Update(s);
            }
            else rovcmdWindow.Update(s);
        }

        /// <summary>
        /// Searches depth-first for the first directory whose path ends with target, matching by
        /// string suffix. It returns "" when nothing is found. With a starting count of 0 it
        /// descends at most 6 levels below root. It skips the shared and default profile folders,
        /// and any directory it cannot list.
        /// </summary>
        private string FindPath(string root, string target, int count)
        {
            if (count > 6) return "";
            if (root.EndsWith("All Users") || (root.EndsWith("Default")) || (root.EndsWith("Default User"))) return "";
            if (root.EndsWith(target)) return root;
            string[] dirs;
            try
            {
                dirs = Directory.GetDirectories(root);
            }
            catch
            {
                return "";
            }
            foreach (string dir in dirs)
            {
                string obj = FindPath(dir, target, count + 1);
                if (obj != "") return obj;
            }
            return "";
        }

        /// <summary>
        /// Returns one datagram as UTF-8 text, or "" with a null datagram when nothing arrived.
        /// Until a device is discovered, and unless firmware is being installed, it broadcasts
        /// discovery at most every 3 s. DVLBroadcastDiscovery adds its own 1 s limit.
        /// </summary>
        private string DVLProcessEthernet(out byte[] datagram)
        {
            string s;
            byte[] RecvBytes;
            if ((DVLDiscovered == false) && (DPHDiscovered == false) && dvlcmdWindow.InstallingFirmware == false)
            {
                if (DateTime.Now > DiscoveryThrottle.AddSeconds(3))
                {
                    DVLBroadcastDiscovery("Discovery");
                    DiscoveryThrottle = DateTime.Now;
                }
            }

            // Before discovery, datagrams that are exactly "$GPRMC" are thrown away and the next
            // one is read. Each read can wait up to the socket's receive timeout.
            while (true)
            {
                RecvBytes = DVLReceiveEthernet();
                if (RecvBytes != null) s = Encoding.UTF8.GetString(RecvBytes, 0, RecvBytes.Length); else s = "";
                if((DVLDiscovered == false) && (s == "$GPRMC")) continue; else break;
            }
            // With no data, silence of more than 3 s resets both discovery flags, which restarts
            // discovery on the next call. Silence of 2–3 s sends a heartbeat instead.
            if (s == "")
            {
                if (last_message.AddSeconds(3) < DateTime.Now)
                {
                    InvokeLabel(DVLCommunicationLabel, "Ethernet Timed Out");
                    InvokeLabel(DVLLastDataLabel, "--");
                    DVLDiscovered = false;
                    DPHDiscovered = false;
                }
                else if (last_message.AddSeconds(2) < DateTime.Now)
                {
                    DVLWriteLine("HEARTBEAT");
                }
            }
            else
            {
                InvokeLabel(DVLCommunicationLabel, "Receiving on Ethernet");
                last_message = DateTime.Now;
            }
            datagram = RecvBytes;
            return s;
        }

        /// <summary>
        /// Parses a discovery reply. Model names are rewritten first so their hyphens are not
        /// treated as split points. The reply is then split on '.', ':', '-' and line breaks. The
        /// parser expects the IP octets at tokens 15–18, "Port" at token 20 and the port number at
        /// token 22. Replies with fewer than 23 tokens, or from outside the chosen subnet, are
        /// ignored, and so is everything during simulation.
        /// </summary>
        void DVLProcessDiscoveryReply(string converted)
        {
            if (SimulationInProgress) return;
            if(DVLSubnetCheckbox.Checked && !converted.Contains(DVLSubnetTextbox.Text)) return;
            converted = converted.Replace("DPH-75", "DPH_75");
            converted = converted.Replace("DPL-75", "SONAR DVL");
            converted = converted.Replace("DVL-50", "DVL_50");
            string name = "";
            if (converted.StartsWith("SONAR DPH")) name = "DPH-75";
            else if (converted.StartsWith("DVL_50")) name = "DVL-50";
            else if (converted.StartsWith("DPH_75")) name = "DPH-75";
            else if (converted.StartsWith("SONAR DVL")) name = "DVL-75";
            string[] arguments = converted.Split(new char[] { '.', ':', '-', '\r', '\n' });
            if (arguments.Length < 23) return;
            // When token 12 is "IP Address", every token from 12 on moves up one place, token 11
            // is copied into slot 12, and the last token is lost. This puts the address and port
            // at the fixed indexes used below.
            if (arguments[12] == "IP Address")
            {
                for (int i = arguments.Count() - 1; i > 11; i--) arguments[i] = arguments[i - 1];
            }
            // Endpoint parsing happens before any state changes, so a malformed reply leaves the
            // discovery flag and address as they were.
            if (name == "DVL-75" && arguments[20] == "Port")
            {
                // DVL-75
                if (!TryParseDiscoveredEndpoint(arguments, out IPAddress dvlAddress, out int dvlPort)) return;
                DVLDiscovered = true;
                InvokeLabel(DVLTabMainLabel, "DVL-75");
                InvokeLabel(DVLConnectionLabel, arguments[15] + "." + arguments[16] + "." + arguments[17] + "." + arguments[18] + ":" + arguments[22] + " DVL Discovered");
                DVLIPAddress = dvlAddress;
                DVLIPPort = dvlPort;
                dataRemoteTXEndpoint = new IPEndPoint(DVLIPAddress, DVLIPPort);
                DVLIPAddressLabel.Text = "IP Address = " + dataRemoteTXEndpoint.ToString();
                dvlcmdWindow.ReconfigureForDevice("DVL-75");

                // Token 0 holds '+'-separated flags. Flag 1 = "1" means the DVL sends $GPRMC, and
                // flags 2 and 3 = "0" mean $DVEXT and freeform output are off. Each prompt appears
                // at most once, guarded by its Warned flag, and changes the setting only if the
                // user presses OK.
                string[] args = arguments[0].Split(new char[] { '+' });
                if (args.Length > 1 && args[1] == "1" && GPRMCWarned == false)
                {
                    GPRMCWarned = true;
                    DialogResult dr = MessageBoxEx.Show("The DVL is currently configured to send $GPRMC\r\nmessages, which may conflict with the output\r\nof this program. Do you want me to turn them off?\r\n\r\nYou can turn them back on again using the\r\nDVL command window.", "DVL Sending $GPRMC Messages", MessageBoxButtons.OKCancel);
                    if (dr == DialogResult.OK) DVLSendEthernet("SEND-GPRMC OFF");
                }
                if (args.Length > 2 && args[2] == "0" && DVEXTWarned == false)
                {
                    DVEXTWarned = true;
                    DialogResult dr = MessageBoxEx.Show("The DVL is currently NOT configured to send $DVEXT\r\nmessages. We need those messages to use the DVL. Do you want me to turn them on?\r\n\r\nYou can turn them back off again using the\r\nDVL command window.", "DVL Not Sending $DVEXT Messages", MessageBoxButtons.OKCancel);
                    if (dr == DialogResult.OK) DVLSendEthernet("SEND-DVEXT ON");
                }
                if (args.Length > 3 && args[3] == "0" && FreeformWarned == false)
                {
                    FreeformWarned = true;
                    DialogResult dr = MessageBoxEx.Show("The DVL is currently NOT configured to send freeform\r\nmessages. Those messages are useful for debugging and\r\nother tasks. Do you want me to turn them on?\r\n\r\nYou can turn them back off again using the\r\nDVL command window.", "DVL Not Sending Freeform Messages", MessageBoxButtons.OKCancel);
                    if (dr == DialogResult.OK) DVLSendEthernet("SEND-FREEFORM ON");
                }
                return;
            }
            // DVL-50 and DPH-75 replies set DPHDiscovered instead of DVLDiscovered and skip the
            // output-setting prompts.
            if ((name == "SONAR DPH" || name == "DVL-50"  || name == "DPH-75") && arguments[20] == "Port")
            {
                // DVL-50 or DPH-75
                if (!TryParseDiscoveredEndpoint(arguments, out IPAddress dphAddress, out int dphPort)) return;
                DPHDiscovered = true;
                InvokeLabel(DVLTabMainLabel, name);
                InvokeLabel(DVLConnectionLabel, arguments[15] + "." + arguments[16] + "." + arguments[17] + "." + arguments[18] + ":" + arguments[22] + " DVL-50/DPH-75 Discovered");
                DVLIPAddress = dphAddress;
                DVLIPPort = dphPort;
                dataRemoteTXEndpoint = new IPEndPoint(DVLIPAddress, DVLIPPort);
                DVLIPAddressLabel.Text = "IP Address = " + dataRemoteTXEndpoint.ToString();
                dvlcmdWindow.ReconfigureForDevice(name);

                return;
            }
        }

        /// <summary>
        /// Reads the four octets from tokens 15–18 and the port from token 22. It fails if any
        /// value does not parse or the port is outside 0–65535. The caller must first make sure
        /// there are at least 23 tokens.
        /// </summary>
        private static bool TryParseDiscoveredEndpoint(string[] arguments, out IPAddress address, out int port)
        {
            address = null;
            port = 0;
            byte[] octets = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                if (!byte.TryParse(arguments[15 + i], out octets[i])) return false;
            }
            if (!int.TryParse(arguments[22], out port) || port < IPEndPoint.MinPort || port > IPEndPoint.MaxPort) return false;
            address = new IPAddress(octets);
            return true;
        }

        /// <summary>
        /// Reports the result as a status string rather than throwing. It refuses to send until
        /// discovery has set DVLIPAddress, and it rebuilds the endpoint from the current address
        /// and port on every call.
        /// </summary>
        string DVLSendEthernet(string s)
        {
            if (DVLIPAddress == null)
            {
                return "Failed, DVL not yet discovered";
            }
            try
            {
                byte[] out_buffer = UTF8Encoding.UTF8.GetBytes(s);
                dataRemoteTXEndpoint = new IPEndPoint(DVLIPAddress, DVLIPPort);
                DataSocket.SendTo(out_buffer, dataRemoteTXEndpoint);
                return ("OK/Ethernet: " + s);
            }
            catch (ArgumentNullException)
            {
                return "Failed, port not open";
            }
            catch (Exception)
            {
                return "Ethernet send failed: Probably: Windows can't send to the DVL's subnet";
            }
        }

        /// <summary>
        /// Broadcasts "MAP-UPDATE,TAG,lat,lon,heading,COLOR" to UDP port 65001. For example, tag
        /// "rov" at 12.5, -3.25, heading 90, colour "red" gives "MAP-UPDATE,ROV,12.5,-3.25,90,RED".
        /// Send errors are swallowed, and only sends that succeed are logged.
        /// </summary>
        private void SendDatumToMap(string Tag, double latitude, double longitude, double heading, string color)
        {
            // Values are written with a '.' decimal point whatever the culture, so a decimal comma
            // never adds extra comma-separated fields.
            string s = "MAP-UPDATE," + Tag.ToUpper() + "," + latitude.ToString(CultureInfo.InvariantCulture) + "," + longitude.ToString(CultureInfo.InvariantCulture) + "," + heading.ToString(CultureInfo.InvariantCulture) + "," + color.ToUpper();
            IPAddress outAddress = BroadcastAddress;
            EndPoint outgoingEndpoint = new IPEndPoint(outAddress, 65001);

            try
            {
                byte[] out_buffer = UTF8Encoding.UTF8.GetBytes(s);
                DataSocket.SendTo(out_buffer, outgoingEndpoint);
                WriteLog("(MAP)" + s);
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        private byte[] DVLReceiveEthernet()
        {
            // 1472 bytes is the largest UDP payload that fits in a standard 1500-byte Ethernet
            // frame.
            byte[] RecvBuffer = new byte[1472];
            try
            {
                EndPoint epsender = new IPEndPoint(IPAddress.Any, 0);
                int i = DataSocket.ReceiveFrom(RecvBuffer, ref epsender);
                // With the subnet filter on, a datagram whose sender address text does not contain
                // the subnet text is treated as empty. A zero-length datagram also gives null.
                if (DVLSubnetCheckbox.Checked && !(epsender.ToString().Contains(DVLSubnetTextbox.Text))) i = 0;
                if (i != 0)
                {
                    byte[] trim = new byte[i];
                    Array.Copy(RecvBuffer, 0, trim, 0, i);
                    // Any datagram received while no DVL address is known triggers a discovery
                    // attempt, limited to one per second by DVLBroadcastDiscovery.
                    if (DVLIPAddress == null) DVLBroadcastDiscovery("Discovery");
                    return trim;
                }
                else return null;
            }
            catch (Exception e)
            {
                e.ToString();
                return null;
            }
        }

        /// <summary>
        /// Hands out local IPv4 addresses in turn, one per call, so each discovery uses a different
        /// adapter. last_IP = -1 means the list must be rebuilt. With addresses A and B: the first
        /// call rebuilds and returns A, the second returns B and sets -1, and the third rescans and
        /// returns A again. An empty list returns null and keeps -1, so every call rescans.
        /// </summary>
        IPAddress NextInterface()
        {
            if (last_IP == -1)
            {
                my_ips = new List<IPAddress>();
                // Loop through the network interfaces on the machine
                NetworkInterface[] allinterfaces = NetworkInterface.GetAllNetworkInterfaces();
                if (allinterfaces.Count() == 0) return null;
                foreach (NetworkInterface intf in allinterfaces)
                {
                    // we don't want anything that contains loopback or bluetooth, any interface that's not up,
                    // or doesn't support multicast at all
                    if (intf.Description.ToUpper().Contains("SOFTWARE LOOPBACK")) continue;
                    if (intf.Description.ToUpper().Contains("BLUETOOTH")) continue;
                    if (!(intf.OperationalStatus == OperationalStatus.Up)) continue;
                    if (!intf.SupportsMulticast) continue;

                    // Interested in adapters that support Ipv4; Get array of supported IP addresses:
                    UnicastIPAddressInformationCollection ipaddressinformation = intf.GetIPProperties().UnicastAddresses;
                    foreach (UnicastIPAddressInformation info in ipaddressinformation)
                    {
                        // The subnet filter compares the address text with the subnet text as a
                        // plain substring.
                        if (DVLSubnetCheckbox.Checked && !(info.Address.ToString().Contains(DVLSubnetTextbox.Text))) continue;
                        // Ipv6 without pv4, link local, multicast is useless for our purpose, and site local will be 
                        // stuck inside the transmitter/reciever or a local ADSL modem
                        if (info.Address.IsIPv6Teredo || info.Address.IsIPv6LinkLocal || info.Address.IsIPv6Multicast || info.Address.IsIPv6SiteLocal) continue;
                        // IPv4-mapping lets IPv4-mapped IPv6 entries join the list; any other IPv6
                        // address has no IPv4 form to bind.
                        if (info.Address.AddressFamily == AddressFamily.InterNetworkV6 && !info.Address.IsIPv4MappedToIPv6) continue;
                        my_ips.Add(info.Address.MapToIPv4());
                    }
                }
                // The cursor is set to 0 only after a full scan, so the first address is returned
                // next.
                last_IP = 0;
            }
            if (my_ips.Count() == 0)
            {
                last_IP = -1;
                return null;
            }
            IPAddress r = my_ips[last_IP];
            if (last_IP == my_ips.Count() - 1) last_IP = -1; else last_IP++;
            return r;
        }

        /// <summary>
        /// Limited to once per second. It rebinds DataSocket to the next local address on port
        /// 27000 and broadcasts whatkind to port 30303. Because every send and receive in this
        /// class uses DataSocket, they all move to this new socket. When no address is available,
        /// the old socket is kept.
        /// </summary>
        public void DVLBroadcastDiscovery(string whatkind)
        {
            if (DateTime.Now < last_discovery.AddMilliseconds(1000)) return;
            last_discovery = DateTime.Now;

            IPAddress interf = NextInterface();
            try
            {
                if (interf == null)
                {
                    InvokeLabel(DVLConnectionLabel, "No network adapters are up");
                    return;
                }
                // The old socket is closed first so port 27000 is free for the new bind.
                DataSocket.Close();

                myDataEndpoint = new IPEndPoint(interf, 27000);
                DataSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

                DataSocket.EnableBroadcast = true;
                DataSocket.MulticastLoopback = false;
                DataSocket.SendTimeout = 100;
                DataSocket.ReceiveBufferSize = 1048576;
                // This 1 s timeout sets how long each DVLReceiveEthernet call can block.
                DataSocket.ReceiveTimeout = 1000;
                DataSocket.ExclusiveAddressUse = false;
                DataSocket.Bind(myDataEndpoint);

                byte[] DVLBuffer = UTF8Encoding.UTF8.GetBytes(whatkind);
                EndPoint broadcastDataEndpoint = new IPEndPoint(BroadcastAddress, 30303);

                DataSocket.SendTo(DVLBuffer, broadcastDataEndpoint);
                InvokeLabel(DVLConnectionLabel, "Discovery " + (discovery_counter++).ToString() + " (" + interf.ToString() + ")");
            }
            catch (Exception e)
            {
                InvokeLabel(DVLConnectionLabel, "Discovery Request Failed!");
                InvokeLabel(DVLCommunicationLabel, e.ToString());
                // After a failure, the calling thread sleeps for a second before returning.
                Thread.Sleep(1000);
                return;
            }
        }

        private void ROVUSRTHCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            // Visibility follows ROVUSRTHWindowCheckbox, and the setting is saved.
            usrthWindow.Visible = ROVUSRTHWindowCheckbox.Checked;
            SavePersistence();
        }

        private void ShowOutputCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            outputReflectionWindow.Visible = ShowOutputWindowCheckbox.Checked;
            outputReflectionWindow.Text = "Output Reflection";
            SavePersistence();
        }

        private void EthernetOutRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Each radio button in a group raises this event both when it turns on and when it
            // turns off. Saving only on the one that turned on avoids a second save.
            if ((sender as RadioButton).Checked == true) SavePersistence();
        }

        private void EthernetSpecificRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked == true) SavePersistence();
        }

        private void SerialOutNoneRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked == true) SavePersistence();
        }

        private void SerialOutSpecificRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked == true) SavePersistence();
        }

        /// <summary>
        /// Accepts a blank field or a whole number from 0 to 255, and clears anything else, such as
        /// "256" or "a". Setting Text to "" raises this handler again with blank text, which also
        /// saves, so an invalid entry is saved twice.
        /// </summary>
        private void OctetTextbox_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = (sender as TextBox);
            if (tb.Text == "")
            {
                SavePersistence();
                return;
            }
            bool success = int.TryParse(tb.Text, out int newnum);
            if (success && (newnum >= 0) && (newnum <= 255))
            {
                SavePersistence();
                return;
            }
            tb.Text = "";
            SavePersistence();
        }

        /// <summary>
        /// Same rule as the octet fields, with a range of 0 to 65535. Port 0 is accepted here too.
        /// </summary>
        private void OutPortTextbox_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = (sender as TextBox);
            if (tb.Text == "")
            {
                SavePersistence();
                return;
            }
            bool success = int.TryParse(tb.Text, out int newnum);
            if (success && (newnum >= 0) && (newnum <= 65535))
            {
            }
            else tb.Text = "";
            SavePersistence();
        }

        /// <summary>
        /// Each dropped file ending in .csv or .csv.url (case-insensitive) that exists starts a
        /// replay. InitializeSimulation refuses while one is running, so only the first of several
        /// such files loads. A .csv path that does not exist is skipped silently, and every other
        /// file type gets its own message.
        /// </summary>
        private void TrackerWindow_DragDrop(object sender, DragEventArgs e)
        {

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Extract the data from the DataObject-Container into a string list
                string[] FileList = (string[])e.Data.GetData(DataFormats.FileDrop);

                foreach (string filename in FileList)
                {
                    if(filename.EndsWith(".csv", StringComparison.CurrentCultureIgnoreCase) || filename.EndsWith(".csv.url", StringComparison.CurrentCultureIgnoreCase)) 
					{
                        if (File.Exists(filename))
                        {
                            InitializeSimulation(filename);
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("I don't know what to do with this kind of file...", "Dropped File", MessageBoxButtons.OK);
                    }
                }
            }
        }

        private void TrackerWindow_DragEnter(object sender, DragEventArgs e)
        {
            // Offering Copy for file drops is what allows TrackerWindow_DragDrop to run. Any other
            // data is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Starts a replay from a CSV file. The file is opened and loaded, the replay controls are
        /// shown, the first step is displayed, the live GPS, ROV and DVL inputs are set to none,
        /// the map checkboxes are restored from saved states, and the filter is reset.
        /// </summary>
        private void InitializeSimulation(string path)
        {
            if (SimulationInProgress) return;
            // Set before opening the file, so a second drop is refused even while loading. It is
            // cleared again if the open fails.
            SimulationInProgress = true;

            // The live settings are saved first, so ending the replay can load them back.
            SavePersistence();
            // Cleared for the replay and set back to true if the file cannot be opened.
            settingsloaded = false;

            try
            {
                // FileMode.Open throws if the file is missing, which ends in the message box
                // below.
                FileStream fs = new FileStream(path, FileMode.Open);
                SimulationFile = new StreamReader(fs);
                SimFilePathTextbox.Text = path;
            }
            catch (Exception e)
            {
                MessageBoxEx.Show("Failed opening dropped file: " + e.ToString(), "Can't Open File", MessageBoxButtons.OK);
                SimulationInProgress = false;
                settingsloaded = true;
                return;
            }

            LoadSimFile();
            // The reader is closed straight after LoadSimFile, so the replay must not read
            // SimulationFile again later.
            SimulationFile.Close();
            SimulationControlsVisible(true);
            ShowNextStep();

            GPSNoneRadio.Checked = true;
            // Setting every live input to none keeps live device data from mixing with the replay.
            ROVNoneRadio.Checked = true;
            DVLNoneRadio.Checked = true;

            MapROVLRawCheckbox.Checked = MapROVLRawCheckboxState;
            MapDVLDRCheckbox.Checked = MapDVLDRCheckboxState;
            MapDVLGPSCheckbox.Checked = DVLGPSCheckboxState;
            MapROVLFltCheckbox.Checked = ROVLFltCheckboxState;

            // The filter is reset last, after all inputs and display options are set for the
            // replay.
            ekf.Initialize();
        }
    }
}
