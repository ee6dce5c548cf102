/*
 * Drives a DVL command window over a loopback UDP socket that stands in for the device, without
 * running the tracker's constructor. It checks the parsing of settings reports, the saving of
 * dataset uplinks under the tracker's store folder, chunked downlinks with their watchdog, posting
 * positions to a MAVLink REST server, sending GPS fixes, and the two-stage firmware load. The
 * window's private fields, controls and handlers are reached by reflection, and timer handlers are
 * called directly so that each step runs in a known order. Every test gets a fresh window, socket
 * and temp folder from the constructor, and Dispose removes them all.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace IxvoLin.Tests
{
    // The DVL command window on a tracker whose DVL is "on Ethernet" at a loopback UDP socket
    // (the device side of the test); the tracker is not constructed, so no watcher threads run.
    public class DVLCommandWindowTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        readonly TrackerWindow tracker;
        readonly DVLCommandWindow w;
        /// <summary>
        /// Bound to loopback port 0 so the system picks a free port, which the constructor copies
        /// into the tracker as the DVL's port; what the window sends arrives here.
        /// </summary>
        readonly UdpClient device = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        /// <summary>
        /// A GUID makes the folder unique to each test instance, so files left by one test never
        /// show up in another's StoredFiles.
        /// </summary>
        readonly string store = Path.Combine(Path.GetTempPath(), "dvlcw-" + Guid.NewGuid().ToString("N"));

        public DVLCommandWindowTests()
        {
            // GetUninitializedObject skips the constructor, so only the fields set below have
            // values; suppressing the finalizer keeps the Form from being finalized in this
            // half-built state.
            tracker = (TrackerWindow)FormatterServices.GetUninitializedObject(typeof(TrackerWindow));
            GC.SuppressFinalize(tracker);
            tracker.DVLSearchEtherRadio = new RadioButton { Checked = true };
            Set(tracker, "DVLIPAddress", IPAddress.Loopback);
            Set(tracker, "DVLIPPort", ((IPEndPoint)device.Client.LocalEndPoint).Port);
            // A fresh unbound UDP socket; Dispose closes it again.
            Set(tracker, "DataSocket", new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp));
            Directory.CreateDirectory(store);
            tracker.StorePath = store;
            // A missing datagram then fails the test with a SocketException after two seconds
            // instead of hanging.
            device.Client.ReceiveTimeout = 2000;
            w = new DVLCommandWindow(tracker);
        }

        public void Dispose()
        {
            w.Dispose();
            tracker.DVLSearchEtherRadio.Dispose();
            ((Socket)Get(tracker, "DataSocket")).Close();
            device.Close();
            // The files named "folder\name" sit beside the folder rather than in it, so the
            // recursive delete below would not reach them.
            foreach (string f in StoredFiles()) File.Delete(f);
            Directory.Delete(store, true);
        }

        /// <summary>
        /// Both helpers look fields up with public and non-public instance flags, so a misspelled
        /// name fails with a null reference rather than silently.
        /// </summary>
        static void Set(object o, string name, object v) { o.GetType().GetField(name, Any).SetValue(o, v); }
        static object Get(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }
        T C<T>(string name) { return (T)Get(w, name); }
        object Call(string name, params object[] args) { return typeof(DVLCommandWindow).GetMethod(name, Any).Invoke(w, args); }
        /// <summary>
        /// Handlers take (sender, EventArgs), so a null sender is enough to simulate one tick or
        /// click.
        /// </summary>
        void Tick(string handler) { Call(handler, null, EventArgs.Empty); }
        byte[] Receive() { IPEndPoint from = null; return device.Receive(ref from); }
        string ReceiveText() { return Encoding.ASCII.GetString(Receive()); }
        /// <summary>
        /// The text form and the raw bytes are both passed, so a binary payload that does not
        /// survive UTF-8 decoding still reaches the window unchanged.
        /// </summary>
        void FromDevice(byte[] datagram) { w.Update(Encoding.UTF8.GetString(datagram), datagram); }

        [Fact]
        public void SettingsReportFillsTheSettingsPanel()
        {
            // Parameters may hold spaces, colons and semicolon lists, and an unrecognised one,
            // Bogus=1, is expected to be reported rather than to stop the report.
            w.Update("$DVNVM,Model=DVL-75,Host IP address=10.1.2.3:27000,Speed of sound=1480,Sensor Orientation=1;-2;3,DVEXT messages=ON,Bogus=1,*00");
            Assert.Equal("Model is DVL-75", C<Label>("ModelLabel").Text);
            Assert.Equal(new[] { "10", "1", "2", "3", "27000" },
                new[] { "HostIPoctet1", "HostIPoctet2", "HostIPoctet3", "HostIPoctet4", "HostIPPort" }.Select(n => C<TextBox>(n).Text).ToArray());
            Assert.Equal("1480", C<TextBox>("SpeedOfSoundTextbox").Text);
            Assert.Equal(new[] { "1", "-2", "3" }, new[] { "SensorRollTextbox", "SensorPitchTextbox", "SensorHeadingTextbox" }.Select(n => C<TextBox>(n).Text).ToArray());
            Assert.Equal("ON", C<Label>("SendDVEXTLabel").Text);
            Assert.Contains("Unknown NVM parameter: Bogus=1", C<TextBox>("OutputWindow").Text);
        }

        // Make_file writes StorePath + @"\" + name: a file in the folder, or (Mono without
        // MONO_IOMAP) a file named "folder\name" beside it.
        string[] StoredFiles()
        {
            // Hits from the parent folder are kept only when their name starts with the store path
            // followed by a backslash.
            return Directory.GetFiles(store).Concat(Directory.GetFiles(Path.GetDirectoryName(store)).Where(f => f.StartsWith(store + "\\"))).ToArray();
        }

        static byte[] Packet(string header, byte[] payload) { return Encoding.ASCII.GetBytes(header).Concat(payload).ToArray(); }

        // Dataset of two INT16 columns a = {1, 2}, b = {-3, 4}, column-major: over Ethernet as two
        // BINARY DATA datagrams out of order, over serial as Intel HEX records at 0x08000000.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DatasetUplinkIsSavedUnderTrackerStorePath(bool intelHex)
        {
            // The four values laid out column-major: bytes 0 to 3 are column a and bytes 4 to 7
            // are column b, 8 bytes in all, matching the 8 in the BEGIN line.
            byte[] data = new short[] { 1, 2, -3, 4 }.SelectMany(v => BitConverter.GetBytes(v)).ToArray();
            C<CheckBox>("FileCheckbox").Checked = true;
            w.Update("BINARY BEGIN DATASET,run 1,INT16,2,8");
            w.Update("BINARY Y-AXIS,counts");
            w.Update("BINARY SERIES NAMES,a,b");
            if (intelHex)
            {
                // An Intel HEX extended linear address record (type 04) sets the upper 16 address
                // bits to 0x0800 for the data records that follow.
                w.Update(":020000040800F2");
                w.Update(":04000400FDFF0400F8"); // b at 0x08000004
                w.Update(":0400000001000200F9"); // a at 0x08000000
                w.Update(":020000040810E2");
                w.Update(":0400000011111111B8"); // 0x08100000 is past memory_end: ignored
                w.Update(":00000001FF");
            }
            else
            {
                // The second half is sent first at offset 4, so the saved file matches only if
                // each datagram is placed by its offset rather than by arrival order.
                FromDevice(Packet("BINARY DATA,4,4:", data.Skip(4).ToArray()));
                FromDevice(Packet("BINARY DATA,0,4:", data.Take(4).ToArray()));
            }
            w.Update("BINARY-END");
            string[] files = StoredFiles();
            Assert.Single(files);
            Assert.EndsWith("run 1000.bin", files[0]);
            Assert.Equal(data, File.ReadAllBytes(files[0]));
            Assert.Equal(2, C<int>("uplink_columns"));
            Assert.Equal("INT16", C<string>("uplink_data_typeis"));
        }

        // The device side of a downlink: answers each command/chunk with BINARY-HANDSHAKE until
        // DOWNLINK-END; returns the announcement and the image put together from the chunks.
        string RunDownlink(out byte[] image, out int chunks)
        {
            // The first datagram after the trigger is the text announcement; the loop then plays
            // the device's side.
            string announcement = ReceiveText();
            var got = new List<byte>();
            chunks = 0;
            while (true)
            {
                // Each handshake carries the number of bytes received so far, starting at 0, and
                // is followed by exactly one datagram back.
                w.Update("BINARY-HANDSHAKE " + got.Count);
                byte[] p = Receive();
                // Only up to the first 40 bytes are decoded, which is enough for the header; the
                // end marker must make up the whole datagram.
                string head = Encoding.ASCII.GetString(p, 0, Math.Min(p.Length, 40));
                if (head == "DOWNLINK-END\n") break;
                int colon = Array.IndexOf(p, (byte)':');
                // The chunk header is "BINARY-CHUNK offset,length:" followed by the payload, so
                // t[0] is the offset and t[1] the length.
                string[] t = head.Substring("BINARY-CHUNK ".Length, colon - "BINARY-CHUNK ".Length).Split(',');
                // The offset must equal the bytes already received and the length must equal the
                // payload actually carried, so gaps, overlaps and short chunks all fail.
                Assert.Equal(got.Count, int.Parse(t[0]));
                Assert.Equal(p.Length - colon - 1, int.Parse(t[1]));
                got.AddRange(p.Skip(colon + 1));
                chunks++;
            }
            image = got.ToArray();
            return announcement;
        }

        [Fact]
        public void DroppedBinGoesDownInChunksToTheEnd()
        {
            // 2500 bytes with a non-repeating pattern, which the test expects to go down in
            // exactly three chunks.
            byte[] file = Enumerable.Range(0, 2500).Select(i => (byte)(i * 7)).ToArray();
            string path = Path.Combine(store, "image.bin");
            File.WriteAllBytes(path, file);
            Call("DownlinkBinaryFile", path);
            byte[] image;
            int chunks;
            Assert.Equal("DOWNLINK-BINARY 2500\n", RunDownlink(out image, out chunks));
            Assert.Equal(file, image);
            Assert.Equal(3, chunks);
            Assert.Equal(2500, C<ProgressBar>("downloadBar").Value);
            Assert.Equal("Download complete", C<Label>("DownloadCount").Text);
        }

        [Fact]
        public void StalledDownlinkIsEndedByWatchdog()
        {
            string path = Path.Combine(store, "image.bin");
            File.WriteAllBytes(path, new byte[10]);
            Call("DownlinkBinaryFile", path);
            ReceiveText();
            // Ten ticks with no handshake leave the downlink pending; the eleventh ends it.
            for (int i = 0; i < 10; i++) Tick("Watchdog_Tick");
            Assert.NotNull(Get(w, "downlink_data"));
            Tick("Watchdog_Tick");
            Assert.Equal("Download timed out", C<Label>("DownloadCount").Text);
            // A handshake after the timeout must draw no further chunk, so the short receive
            // timeout below raises SocketException.
            w.Update("BINARY-HANDSHAKE 0");
            device.Client.ReceiveTimeout = 300;
            Assert.Throws<SocketException>(() => Receive());
        }

        // Set Position with "to MAVlink" checked posts SET_GPS_GLOBAL_ORIGIN to a loopback REST
        // server; a bad position posts nothing and says so.
        [Theory]
        [InlineData("-45.5, 93.5", -455000000L, 935000000L)]
        [InlineData("45 30.0 S, 93 30.0 E", -455000000L, 935000000L)]
        [InlineData("45 30 36 N, 93 30 36.0 W", 455100000L, -935100000L)]
        [InlineData("45 30 N; 93 W", 0L, 0L)]
        public void SetPositionPostsGlobalOriginToMavlinkRest(string position, long latE7, long lonE7)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task<string> server = Task.Run(() =>
            {
                using (TcpClient c = listener.AcceptTcpClient())
                {
                    var s = c.GetStream();
                    string req = "";
                    var buf = new byte[4096];
                    while (!req.Contains("}}")) req += Encoding.ASCII.GetString(buf, 0, s.Read(buf, 0, buf.Length));
                    byte[] ok = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                    s.Write(ok, 0, ok.Length);
                    return req;
                }
            });
            string[] octets = { "127", "0", "0", "1" };
            for (int i = 0; i < 4; i++) C<TextBox>("mavIPoctet" + (i + 1)).Text = octets[i];
            C<TextBox>("mavIPport").Text = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            C<CheckBox>("SendPosToMAVlinkCheckbox").Checked = true;
            C<TextBox>("DVLPositionTextbox").Text = position;
            Call("SetDVLPositionButton_Click", null, EventArgs.Empty);
            // In the failing case no connection is made, so stopping the listener ends the pending
            // accept, and the server task is never awaited.
            listener.Stop();
            if (latE7 == 0)
            {
                Assert.StartsWith("Cannot parse position", C<Label>("CommandResultLabel").Text);
                // The sequence counter stays at 1 when nothing is posted; a successful post uses
                // sequence 1 and leaves the counter at 2.
                Assert.Equal(1, C<int>("mavlink_sequence"));
                return;
            }
            string request = server.Result;
            Assert.StartsWith("POST /mavlink HTTP/1.1", request);
            Assert.Contains("{\"header\":{\"system_id\":255,\"component_id\":0,\"sequence\":1},\"message\":{\"type\":\"SET_GPS_GLOBAL_ORIGIN\",\"latitude\":" + latE7 + ",\"longitude\":" + lonE7 + ",", request);
            // The stored origin must equal the posted E7 value divided by 1e7, to six decimal
            // places.
            Assert.Equal(latE7 / 1e7, C<double>("origin_lat"), 6);
            Assert.Contains(": 200 OK", C<Label>("CommandResultLabel").Text);
            Assert.Equal(2, C<int>("mavlink_sequence"));
        }

        [Fact]
        public void TopsideGpsFixIsSentAsDvlPosition()
        {
            w.SetGPSPosition(45.5, -93.25);
            // This first tick happens before UseGPSforPositionCheckbox is checked.
            Tick("GPSLocationTimer_Tick");
            C<CheckBox>("UseGPSforPositionCheckbox").Checked = true;
            Tick("GPSLocationTimer_Tick");
            // The fix is sent as a text command with seven decimal places.
            Assert.Equal("SET-POSITION 45.5000000, -93.2500000\n", ReceiveText());
        }

        // Master goes down first and the channel image only after the master's boot line; a null
        // image is skipped; at the end the install flag is cleared and the buttons are back.
        [Theory]
        [InlineData(true, true)]
        [InlineData(false, true)]
        [InlineData(true, false)]
        public void FirmwareLoadSendsMasterThenChannel(bool master, bool channel)
        {
            // A null image marks a stage to skip; with no master the channel downlink starts
            // straight away.
            w.master_firmware = master ? new byte[] { 1, 2, 3 } : null;
            w.channel_firmware = channel ? new byte[] { 9, 8 } : null;
            w.TriggerFirmwareLoad();
            Assert.True(w.InstallingFirmware);
            Assert.False(C<Button>("CheckFirmwareButton").Enabled);
            var sent = new List<string>();
            byte[] image;
            int chunks;
            if (master)
            {
                sent.Add(RunDownlink(out image, out chunks));
                Assert.Equal(w.master_firmware, image);
                // After the master image, a timer tick moves the load to stage 1, where it waits
                // for the master's boot line before the channel image is sent.
                Tick("FirmwareTimer_Tick");
                Assert.Equal(1, C<int>("firmware_stage"));
                w.Update("$DVTXT,master processor boot complete*00");
                Tick("FirmwareTimer_Tick");
            }
            if (channel)
            {
                sent.Add(RunDownlink(out image, out chunks));
                Assert.Equal(new byte[] { 9, 8 }, image);
                // The channel's completion line and a tick finish the load, which clears the
                // install flag and re-enables the buttons checked below.
                w.Update("$DVTXT,channel processor firmware complete*00");
                Tick("FirmwareTimer_Tick");
            }
            var expected = new List<string>();
            if (master) expected.Add("DOWNLINK-FIRMWARE MASTER 3\n");
            if (channel) expected.Add("DOWNLINK-FIRMWARE CHANNEL 2\n");
            Assert.Equal(expected, sent);
            Assert.False(w.InstallingFirmware);
            Assert.True(C<Button>("CheckFirmwareButton").Enabled && C<Button>("BrickedRecoveryButton").Enabled);
            Assert.Null(w.master_firmware);
        }
    }
}
