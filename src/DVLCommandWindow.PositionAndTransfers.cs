using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace IxvoLin
{
    public partial class DVLCommandWindow
    {
        // Chunk size of a downlink packet: header plus payload stays below the 1472-byte UDP payload.
        private const int DownlinkChunkSize = 1024;
        // Upper 16 address bits set by the last Intel HEX extended linear address record.
        private int intel_hex_base = 0;
        // 0 = no firmware install, 1 = master image going down, 2 = channel image going down.
        private int firmware_stage = 0;

        /// <summary>
        /// Keeps the topside GPS fix. While UseGPSforPositionCheckbox is checked, GPSLocationTimer
        /// sends it on as the DVL position.
        /// </summary>
        public void SetGPSPosition(double lat, double lon)
        {
            GPSLat = lat;
            GPSLon = lon;
            GPSLocationTimer.Enabled = true;
        }

        /// <summary>
        /// GPSLocationTimer (Interval 5000): puts the last GPS fix into DVLPositionTextbox as
        /// "lat, lon" (DD) and sends it as the Set Position button does ("SET-POSITION lat, lon",
        /// or to the MAVlink REST server when SendPosToMAVlinkCheckbox is checked).
        /// </summary>
        private void GPSLocationTimer_Tick(object sender, EventArgs e)
        {
            if (!UseGPSforPositionCheckbox.Checked)
                return;
            DVLPositionTextbox.Text = GPSLat.ToString("0.0000000", CultureInfo.InvariantCulture) + ", " +
                GPSLon.ToString("0.0000000", CultureInfo.InvariantCulture);
            SetDVLPositionButton_Click(sender, e);
        }

        /// <summary>
        /// Sets the ArduSub global origin through the MAVlink REST server (mavlink2rest style).
        /// Wire format: HTTP POST to http://mavIPoctet1.2.3.4:mavIPport/mavlink with
        /// Content-Type application/json and the body (one line, integers in degrees * 1e7):
        /// {"header":{"system_id":255,"component_id":0,"sequence":N},
        ///  "message":{"type":"SET_GPS_GLOBAL_ORIGIN","latitude":LAT_E7,"longitude":LON_E7,
        ///  "altitude":0,"target_system":0,"time_usec":0}}
        /// N is mavlink_sequence, counting up by one per post. The HTTP status goes to
        /// CommandResultLabel; an unparsable position says so there and posts nothing.
        /// </summary>
        private void SendPosToMAVlink()
        {
            double lat, lon;
            if (!ParsePosition(DVLPositionTextbox.Text, out lat, out lon))
            {
                CommandResultLabel.Text = "Cannot parse position: " + DVLPositionTextbox.Text;
                return;
            }
            origin_lat = lat;
            origin_lon = lon;
            string url = "http://" + mavIPoctet1.Text + "." + mavIPoctet2.Text + "." + mavIPoctet3.Text + "." + mavIPoctet4.Text + ":" + mavIPport.Text + "/mavlink";
            string json = "{\"header\":{\"system_id\":255,\"component_id\":0,\"sequence\":" + (mavlink_sequence++).ToString(CultureInfo.InvariantCulture) + "}," +
                "\"message\":{\"type\":\"SET_GPS_GLOBAL_ORIGIN\",\"latitude\":" + ((long)Math.Round(origin_lat * 1e7)).ToString(CultureInfo.InvariantCulture) +
                ",\"longitude\":" + ((long)Math.Round(origin_lon * 1e7)).ToString(CultureInfo.InvariantCulture) +
                ",\"altitude\":0,\"target_system\":0,\"time_usec\":0}}";
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(5);
                    HttpResponseMessage r = Task.Run(() => client.PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json"))).Result;
                    CommandResultLabel.Text = "MAVlink origin " + lat.ToString(CultureInfo.InvariantCulture) + ", " + lon.ToString(CultureInfo.InvariantCulture) + ": " + (int)r.StatusCode + " " + r.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                CommandResultLabel.Text = "MAVlink REST server not reached at " + url + ": " + ex.GetBaseException().Message;
            }
        }

        /// <summary>
        /// "lat, lon" where each part is D, "D M" or "D M S" (decimals allowed in the last), with an
        /// optional N/S/E/W letter; a minus sign or S/W makes it negative.
        /// </summary>
        private bool ParsePosition(string text, out double lat, out double lon)
        {
            lat = 0;
            lon = 0;
            string[] parts = text.Split(',');
            if (parts.Length != 2)
                return false;
            double[] v = new double[2];
            for (int p = 0; p < 2; p++)
            {
                string part = parts[p].Trim().ToUpper();
                double sign = 1;
                if (part.EndsWith("N") || part.EndsWith("S") || part.EndsWith("E") || part.EndsWith("W"))
                {
                    if (part.EndsWith("S") || part.EndsWith("W")) sign = -1;
                    part = part.Substring(0, part.Length - 1).Trim();
                }
                if (part.StartsWith("-"))
                {
                    sign = -sign;
                    part = part.Substring(1);
                }
                string[] dms = part.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (dms.Length < 1 || dms.Length > 3)
                    return false;
                double scale = 1;
                for (int i = 0; i < dms.Length; i++)
                {
                    double d;
                    if (!double.TryParse(dms[i], NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                        return false;
                    v[p] += d / scale;
                    scale *= 60;
                }
                v[p] *= sign;
            }
            if (Math.Abs(v[0]) > 90 || Math.Abs(v[1]) > 180)
                return false;
            lat = v[0];
            lon = v[1];
            return true;
        }

        /// <summary>
        /// Dataset uplink, device to PC. Wire format (each line is one UDP datagram, or one serial
        /// line; no terminator needed, a trailing "\n" is tolerated):
        ///   BINARY BEGIN DATASET,title,type,columns,bytes    (type UINT16, INT16 or FLOAT; title
        ///                                                     has no ',' or ':')
        ///   BINARY Y-AXIS,y axis title
        ///   BINARY SERIES NAMES,name1,name2,...              (one name per column)
        ///   BINARY DATA,offset,count:&lt;count raw bytes&gt;        (see ProcessBinaryUplinkPacket)
        ///   BINARY-END
        /// Y-AXIS and SERIES NAMES must arrive before BINARY-END when a chart is wanted.
        /// </summary>
        private bool BeginBinaryUplink(string[] tokens)
        {
            uplink_data_title = tokens[1].Trim();
            uplink_data_typeis = tokens[2].Trim();
            uplink_columns = int.Parse(tokens[3]);
            uplink_expecting = int.Parse(tokens[4]);
            uplink_accumulated = 0;
            intel_hex_base = 0;
            uplink_collecting = true;
            UploadCount.Text = "Uplink 0 of " + uplink_expecting.ToString();
            DVLCommandWindowWriteLine("Receiving dataset " + uplink_data_title);
            return true;
        }

        /// <summary>
        /// One data datagram (Ethernet): the ASCII header "BINARY DATA,offset,count:" followed at
        /// once, in the same datagram, by count raw bytes (count at most 1024). The payload starts
        /// right after the first ':' of the datagram and goes to uplink_accumulator[offset].
        /// Values are little-endian and column-major: all values of column 0, then column 1, ...
        /// A BINARY line while no dataset is being collected is just shown.
        /// </summary>
        private bool ProcessBinaryUplinkPacket(string s, byte[] datagram, bool didMakeOutputLine, string[] tokens)
        {
            if (!uplink_collecting)
            {
                DVLCommandWindowWriteLine(s);
                return true;
            }
            int offset = int.Parse(tokens[1]);
            int count = int.Parse(tokens[2]);
            Array.Copy(datagram, Array.IndexOf(datagram, (byte)':') + 1, uplink_accumulator, offset, count);
            uplink_accumulated = Math.Max(uplink_accumulated, offset + count);
            UploadCount.Text = "Uplink " + uplink_accumulated.ToString() + " of " + uplink_expecting.ToString();
            return didMakeOutputLine;
        }

        /// <summary>
        /// "BINARY-END" ends the dataset: a chart (ChartCheckbox) and/or a file named
        /// title000.bin, title001.bin, ... under the tracker's StorePath (FileCheckbox).
        /// </summary>
        private void FinishBinaryUplink()
        {
            uplink_collecting = false;
            DVLCommandWindowWriteLine("Dataset " + uplink_data_title + ": " + uplink_accumulated.ToString() + " of " + uplink_expecting.ToString() + " bytes");
            if (ChartCheckbox.Checked)
                Make_chart(uplink_accumulator, uplink_accumulated, uplink_data_typeis, uplink_columns);
            if (FileCheckbox.Checked)
                Make_file(uplink_accumulator, uplink_accumulated, uplink_data_title);
        }

        /// <summary>
        /// Serial form of the dataset data: Intel HEX records ":LLAAAATT...CC" between the BINARY
        /// BEGIN DATASET and BINARY-END lines. Type 04 sets the upper address bits; a type 00 record
        /// whose bytes lie within memory_base..memory_end goes to uplink_accumulator at
        /// (address - memory_base), so the dataset starts at 0x08000000. Other types are ignored.
        /// </summary>
        private bool ProcessIntelHexUplinkPacket(string s)
        {
            int count = Convert.ToInt32(s.Substring(1, 2), 16);
            int address = Convert.ToInt32(s.Substring(3, 4), 16);
            int type = Convert.ToInt32(s.Substring(7, 2), 16);
            if (type == 4)
                intel_hex_base = Convert.ToInt32(s.Substring(9, 4), 16) << 16;
            else if (type == 0 && intel_hex_base + address >= memory_base && intel_hex_base + address + count - 1 <= memory_end)
            {
                int location = intel_hex_base + address - memory_base;
                for (int i = 0; i < count; i++)
                    uplink_accumulator[location + i] = Convert.ToByte(s.Substring(9 + 2 * i, 2), 16);
                uplink_accumulated = Math.Max(uplink_accumulated, location + count);
                UploadCount.Text = "Uplink " + uplink_accumulated.ToString() + " of " + uplink_expecting.ToString();
            }
            return false;
        }

        /// <summary>
        /// Downlink of a dropped .bin file, PC to device. Wire format:
        ///   PC sends the command "DOWNLINK-BINARY bytes\n" (firmware: "DOWNLINK-FIRMWARE MASTER
        ///   bytes\n" or "DOWNLINK-FIRMWARE CHANNEL bytes\n"), as every other command (SendDVL).
        ///   The device answers "BINARY-HANDSHAKE n" (n = bytes it has received so far, 0 first).
        ///   On each handshake the PC sends the next chunk (DownlinkNextBinaryPacket); after the
        ///   handshake that follows the last chunk it sends "DOWNLINK-END\n".
        /// </summary>
        private void DownlinkBinaryFile(string path)
        {
            DVLCommandWindowWriteLine("Downlinking " + path);
            StartDownlink(File.ReadAllBytes(path), "DOWNLINK-BINARY");
        }

        private void StartDownlink(byte[] data, string announcement)
        {
            downlink_data = data;
            downlink_sent_pointer = 0;
            download_timeout_count = 0;
            downloadBar.Maximum = data.Length;
            downloadBar.Value = 0;
            Watchdog.Start();
            SendDVL(announcement + " " + data.Length.ToString());
        }

        /// <summary>
        /// One chunk: ASCII header "BINARY-CHUNK offset,count:" followed at once by count raw bytes
        /// (count at most 1024), sent as one datagram to the DVL (Ethernet radio) or written to the
        /// DVL serial port. Offset is the chunk's place in the image.
        /// </summary>
        private void DownlinkNextBinaryPacket()
        {
            if (downlink_data == null)
                return;
            download_timeout_count = 0;
            if (downlink_sent_pointer >= downlink_data.Length)
            {
                SendDVL("DOWNLINK-END");
                downlink_data = null;
                Watchdog.Stop();
                DownloadCount.Text = "Download complete";
                DownloadCount.BackColor = Color.LightGreen;
                return;
            }
            int count = Math.Min(DownlinkChunkSize, downlink_data.Length - downlink_sent_pointer);
            byte[] header = Encoding.ASCII.GetBytes("BINARY-CHUNK " + downlink_sent_pointer.ToString() + "," + count.ToString() + ":");
            byte[] packet = new byte[header.Length + count];
            header.CopyTo(packet, 0);
            Array.Copy(downlink_data, downlink_sent_pointer, packet, header.Length, count);
            if (parent.DVLSearchEtherRadio.Checked)
                parent.DVLSendBytesToDeviceEthernetOnly(packet);
            else
                parent.DVLSendBytesToDeviceSerialOnly(packet);
            downlink_sent_pointer += count;
            downloadBar.Value = downlink_sent_pointer;
        }

        /// <summary>
        /// Watchdog (Interval 1000): a downlink with no handshake for 10 s is ended.
        /// </summary>
        private void Watchdog_Tick(object sender, EventArgs e)
        {
            if (downlink_data == null || ++download_timeout_count <= 10)
                return;
            downlink_data = null;
            Watchdog.Stop();
            DownloadCount.Text = "Download timed out";
            DownloadCount.BackColor = Color.Red;
            DVLCommandWindowWriteLine("Downlink timed out");
        }

        public void ReEnableFirmwareButtons()
        {
            CheckFirmwareButton.Enabled = true;
            BrickedRecoveryButton.Enabled = true;
        }

        /// <summary>
        /// Called by AutoFirmwareWindow once master_firmware/channel_firmware are set (null =
        /// skip). The master image goes down first ("DOWNLINK-FIRMWARE MASTER bytes"), then, after
        /// the device reports "master processor boot complete", the channel image
        /// ("DOWNLINK-FIRMWARE CHANNEL bytes") until "channel processor firmware complete".
        /// FirmwareTimer gives each image 240 s.
        /// </summary>
        public void TriggerFirmwareLoad()
        {
            InstallingFirmware = true;
            InstallingLabel.Visible = true;
            CheckFirmwareButton.Enabled = false;
            BrickedRecoveryButton.Enabled = false;
            firmware_stage = 0;
            NextFirmwareStage();
        }

        private void NextFirmwareStage()
        {
            firmware_timeout = 0;
            if (firmware_stage < 1 && master_firmware != null)
            {
                firmware_stage = 1;
                sawMasterProcessorFinishBoot = false;
                DVLCommandWindowWriteLine("Installing master processor firmware");
                StartDownlink(master_firmware, "DOWNLINK-FIRMWARE MASTER");
                FirmwareTimer.Start();
                return;
            }
            if (firmware_stage < 2 && channel_firmware != null)
            {
                firmware_stage = 2;
                sawChannelProcessorFirmwareFinish = false;
                DVLCommandWindowWriteLine("Installing channel processor firmware");
                StartDownlink(channel_firmware, "DOWNLINK-FIRMWARE CHANNEL");
                FirmwareTimer.Start();
                return;
            }
            FirmwareTimer.Stop();
            firmware_stage = 0;
            master_firmware = null;
            channel_firmware = null;
            InstallingFirmware = false;
            InstallingLabel.Visible = false;
            ReEnableFirmwareButtons();
        }

        /// <summary>
        /// FirmwareTimer (Interval 1000): moves on when the device reports the current image done.
        /// </summary>
        private void FirmwareTimer_Tick(object sender, EventArgs e)
        {
            if ((firmware_stage == 1 && sawMasterProcessorFinishBoot) || (firmware_stage == 2 && sawChannelProcessorFirmwareFinish))
                NextFirmwareStage();
            else if (++firmware_timeout > 240)
            {
                DVLCommandWindowWriteLine("Firmware install timed out");
                downlink_data = null;
                Watchdog.Stop();
                firmware_stage = 2;
                NextFirmwareStage();
            }
        }

        private void CheckFirmwareButton_Click(object sender, EventArgs e)
        {
            StartDVLFirmwareSession(false);
        }

        private void BrickedRecoveryButton_Click(object sender, EventArgs e)
        {
            StartDVLFirmwareSession(true);
        }

        /// <summary>
        /// A new AutoFirmwareWindow each time (its ExitProcessing closes it). Only bricked recovery
        /// takes the DVL serial port for the bootloader.
        /// </summary>
        private void StartDVLFirmwareSession(bool bricked)
        {
            CheckFirmwareButton.Enabled = false;
            BrickedRecoveryButton.Enabled = false;
            parent.DVLBootloaderHasSerialPort = bricked;
            parent.autoFirmwareWindow = new AutoFirmwareWindow(parent);
            parent.autoFirmwareWindow.StartFirmwareSession("DVL", parent.DVLSearchEtherRadio.Checked ? "Ethernet" : parent.DVLSerialPort.PortName, parent.DVLSerialPort, bricked);
        }
    }
}
