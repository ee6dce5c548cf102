/*
 * Runs the main window's serial device jobs against python3 scripts from the stubs directory,
 * which serve ptys linked under fixed device names. Device starts a script and waits for its
 * "ready" line. Open builds the window with the chosen device radios, and UseSpecific points a
 * device at a port and baud. Each check then polls labels with Until, which pumps messages while
 * it waits. Every line the scripts print is kept in said, so a test can check what a device
 * received. USR1 and USR2 change a script's behaviour during a test, and TERM stops it in Dispose.
 * okayer clicks OK on any message box so that no modal loop stalls a test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace IxvoLin.Tests
{
    /// <summary>
    /// The serial device jobs against the stand-ins of stubs/, started as python3 children on ptys linked
    /// as /dev/ttyUSB93..95. Needs root (the links) and the pty shim in the test host: .ci/run exports
    /// LD_PRELOAD=stubs/build/libptyshim.so and MONO_IOMAP=all.
    /// </summary>
    public class SerialJobsTests : IDisposable
    {
        const string GpsPort = "/dev/ttyUSB93", RovlPort = "/dev/ttyUSB94", DvlPort = "/dev/ttyUSB95";
        readonly List<Process> devices = new List<Process>();
        /// <summary>
        /// Lines are added from the process output thread and read from the test thread, so every
        /// access locks the list.
        /// </summary>
        readonly List<string> said = new List<string>();     // what the stand-ins printed
        /// <summary>
        /// Each test instance gets its own directory, so log and dataset files from one test never
        /// match another test's file patterns.
        /// </summary>
        readonly string dir = Path.Combine(TW.Temp, "e-" + Guid.NewGuid().ToString("N"));   // TW keeps settings out of $HOME
        /// <summary>
        /// A Forms timer ticks only while messages are pumped, which Until and the replay loops do.
        /// </summary>
        readonly System.Windows.Forms.Timer okayer = new System.Windows.Forms.Timer { Interval = 100 };
        TrackerWindow w;

        public SerialJobsTests()
        {
            Directory.CreateDirectory(dir);
            // Presses OK in any message box, also in one that a worker thread or a modal loop shows.
            okayer.Tick += (s, e) =>
            {
                // The forms are copied first because clicking OK closes a box, and the closing
                // would change OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.GetType().Name == "MessageBoxForm")
                        f.BeginInvoke((Action)(() => f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick()));
            };
            okayer.Start();
        }

        public void Dispose()
        {
            // The timer is disposed first so that it cannot tick while the window is closing.
            okayer.Dispose();
            if (w != null)
            {
                TW.Close(w);
            }
            foreach (Process p in devices)
            {
                // Each process is sent TERM and given up to 3 s to exit.
                Signal(p, "TERM");            // the stand-in removes its /dev link
                p.WaitForExit(3000);
            }
            // The recursive delete also removes logs and saved datasets that the window wrote into
            // dir.
            Directory.Delete(dir, true);
        }

        Process Device(string script, string link, string args = "")
        {
            // The process's own memory map is checked for the shim library. Without the shim, the
            // test fails with this message instead of waiting on a port that never works.
            Assert.True(File.ReadAllText("/proc/self/maps").Contains("libptyshim"), "run the tests with LD_PRELOAD=stubs/build/libptyshim.so");
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            // The search climbs parent directories from the test binaries until one holds a stubs
            // folder.
            while (!Directory.Exists(Path.Combine(stubs, "stubs")))
                stubs = Path.GetDirectoryName(stubs.TrimEnd('/'));
            // -u keeps Python's output unbuffered, so each line, and "ready" in particular,
            // arrives as soon as it is printed.
            var p = new Process { StartInfo = new ProcessStartInfo("python3", "-u " + Path.Combine(stubs, "stubs", script) + " " + link + " " + args) { UseShellExecute = false, RedirectStandardOutput = true } };
            var ready = new ManualResetEventSlim();
            p.OutputDataReceived += (s, e) =>
            {
                // A null Data marks the end of the output stream.
                if (e.Data == null) return;
                lock (said) said.Add(e.Data);
                if (e.Data.StartsWith("ready")) ready.Set();
            };
            p.Start();
            p.BeginOutputReadLine();
            // The process is registered before the wait, so Dispose terminates it even if it never
            // reports ready.
            devices.Add(p);
            Assert.True(ready.Wait(10000), script + " did not start");
            return p;
        }

        /// <summary>
        /// Process has no call that sends an arbitrary signal, so the kill command is run and
        /// awaited.
        /// </summary>
        static void Signal(Process p, string signal) { Process.Start("kill", "-" + signal + " " + p.Id).WaitForExit(); }

        /// <summary>
        /// All three device groups are set to None first, then the radios given. A radio listed
        /// later overrides the earlier choice in the same group. StorePath is set so that logs and
        /// saved files land in dir.
        /// </summary>
        void Open(params string[] radios)
        {
            w = TW.Open();
            w.StorePath = dir;
            foreach (string r in new[] { "GPSNoneRadio", "ROVNoneRadio", "DVLNoneRadio" }.Concat(radios))
                TW.Get<RadioButton>(w, r).Checked = true;
        }

        void UseSpecific(string device, string port, string baud)
        {
            var ports = TW.Get<ComboBox>(w, device + "PortCombo");
            // The drop-down handler fills the port list. A port that is not among the items cannot
            // be selected.
            TW.Call(w, device + "PortCombo_DropDown", ports, EventArgs.Empty);
            ports.SelectedItem = port;
            TW.Get<ComboBox>(w, device + "BaudCombo").SelectedItem = baud;
            // The UseSpecific radio is checked last, after the port and baud are already chosen.
            TW.Get<RadioButton>(w, device + "UseSpecificRadio").Checked = true;
        }

        Control C(string name) { return TW.Get<Control>(w, name); }
        string T(string name) { return C(name).Text; }
        static string T(object window, string name) { return TW.Get<Control>(window, name).Text; }
        /// <summary>
        /// This reads the control's own visibility flag. Visible would also be false whenever an
        /// ancestor, such as an unselected tab, is hidden.
        /// </summary>
        bool Shown(string name) { return (bool)typeof(Control).GetField("is_visible", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(C(name)); }

        /// <summary>
        /// The condition is polled every 20 ms with messages pumped in between. One last check
        /// after the deadline counts a condition that became true during the final sleep.
        /// </summary>
        static bool Until(Func<bool> done, int seconds)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(20))
            {
                Application.DoEvents();
                if (done()) return true;
            }
            return done();
        }

        static void Drain(UdpClient u, List<string> got)
        {
            var from = new IPEndPoint(IPAddress.Any, 0);
            while (u.Available > 0) got.Add(Encoding.ASCII.GetString(u.Receive(ref from)));
        }

        [Fact]
        public void GpsFoundBySearchThenSpecificPortWithFixAndNoFix()
        {
            Process gps = Device("gps.py", GpsPort);
            Open("GPSSearchSerialRadio");
            // Searching tries ports and baud rates in turn, so up to 60 s is allowed. The failure
            // message shows the connection label as it stood.
            Assert.True(Until(() => T("GPSConnectionLabel") == GpsPort + " / 9600 Open (Connected)" && T("GPSStat3Label") == "The GPS has a good fix", 60), T("GPSConnectionLabel"));
            Assert.Equal(w.ColorOK, C("GPSStatusButton").BackColor);
            Assert.True(Until(() => T(TW.Get(w, "gprmcWindow"), "StatusLabel") == "A (valid)", 3));

            // After USR1 the window must report a lost fix, colour the status warning and show "V"
            // in the RMC window.
            Signal(gps, "USR1");
            Assert.True(Until(() => T("GPSStat3Label") == "The GPS does not have a good fix", 5));
            Assert.Equal(w.ColorWarning, C("GPSStatusButton").BackColor);
            Assert.True(Until(() => T(TW.Get(w, "gprmcWindow"), "StatusLabel") == "V (not valid)", 3));

            // Switching from search to a specific port must reconnect at 9600 and report that
            // serial data is arriving.
            UseSpecific("GPS", GpsPort, "9600");
            Assert.True(Until(() => T("GPSConnectionLabel") == GpsPort + " / 9600 Open (Connected)" && T("GPSCommunicationLabel") == "Receiving on Serial", 10), T("GPSConnectionLabel"));
        }

        [Fact]
        public void RovlPositionValidAfterBlankingWithStatusLines()
        {
            Process rovl = Device("rovl.py", RovlPort);
            Open();
            UseSpecific("ROV", RovlPort, "115200");
            // The filter reports blanking first; only after that does a slant range appear.
            Assert.True(Until(() => T("ROVSlantRangeLabel") == "Filter is blanking", 15), T("ROVSlantRangeLabel"));
            Assert.True(Until(() => T("ROVSlantRangeLabel").StartsWith("Slant range: "), 15), T("ROVSlantRangeLabel"));
            // The same slant range text must appear in the USRTH window.
            Assert.Equal(T("ROVSlantRangeLabel").Substring("Slant range: ".Length), T(TW.Get(w, "usrthWindow"), "SlantRangeLabel"));
            // Without a topside fix the boat is at the origin, so the ROV lies at the reported true bearing.
            object rov = TW.Get(w, "ROVLROVPosNE");
            // Atan2(east, north) gives a bearing clockwise from north. IEEERemainder by 360 folds
            // 359.9 against -0.1 into -0.2 rather than 360. The difference is then compared to 6
            // decimals.
            double bearing = Math.Atan2(TW.Get<double>(rov, "Easting"), TW.Get<double>(rov, "Northing")) * 180 / Math.PI;
            Assert.Equal(0, Math.IEEERemainder(bearing - TW.Get<double>(w, "ROVTrueBearing"), 360), 6);
            Assert.True(Until(() => T("ROVStat3Label") == "Distance sync not completed", 3));

            // Writing "D" to the ROVL moves the status from the unfinished distance sync to
            // "working properly".
            w.ROVWriteLine("D");
            Assert.True(Until(() => T("ROVStat3Label") == "The ROVL seems to be working properly", 5), T("ROVStat3Label"));
            // After USR1 the window must report that no TX ping is seen.
            Signal(rovl, "USR1");
            Assert.True(Until(() => T("ROVSlantRangeLabel") == "Not seeing TX ping" && T("ROVStat3Label") == "We are not detecting the ROVL Transmitter", 5));
        }

        [Fact]
        public void ForceDvextStartsTheDvlThenQuickLooksFollowLockAndGps()
        {
            Device("gps.py", GpsPort);
            // The script starts with DVEXT output off, which makes the Force DVEXT button
            // necessary.
            Process dvl = Device("dvl_serial.py", DvlPort, "--dvext-off");
            Open();
            UseSpecific("GPS", GpsPort, "9600");
            Assert.True(Until(() => T("GPSStat3Label") == "The GPS has a good fix", 20));
            TW.Get<RadioButton>(w, "DVLSearchSerialRadio").Checked = true;
            // The button is visible while the DVL is being searched for.
            Assert.True(Shown("ForceDVEXTButton"));
            TW.Call(w, "ForceDVEXTButton_Click", null, EventArgs.Empty);
            // The DVL is found at 115200 and reports bottom lock, and the Force button is hidden
            // again.
            Assert.True(Until(() => T("DVLConnectionLabel") == DvlPort + " / 115200 Open (Connected)" && T("DVLBottomLockQuickLookTextbox") == "Bottom Locked", 60), T("DVLConnectionLabel"));
            Assert.False(Shown("ForceDVEXTButton"));
            // The altitude is read back from its text. For example, "Altitude: 1.5m" gives 1.5,
            // which lies between 1 and 2, so the expected colour is ColorWarning.
            double altitude = double.Parse(T("DVLAltitudeQuicklookTextbox").Replace("Altitude: ", "").Replace("m", ""));
            Assert.Equal(altitude > 2 ? w.ColorOK : altitude > 1 ? w.ColorWarning : w.ColorError, C("DVLBottomLockQuickLookTextbox").BackColor);
            Assert.Equal("DVL GPS has fix", T("DVLGPSStatusQuicklookLabel"));
            Assert.Equal("T (locked)", T(w.dvextWindow, "BottomLockLabel"));
            // The sweep left the GPS port, which the GPS watcher holds, at its 9600 baud.
            string last = T("GPSLastDataLabel");
            // The GPS label must change to a new $G sentence, which shows that the GPS port is
            // still being read after the DVL sweep.
            Assert.True(Until(() => T("GPSLastDataLabel") != last && T("GPSLastDataLabel").StartsWith("$G"), 5), T("GPSLastDataLabel"));

            // After USR1 and USR2 the quick looks must show no lock and no GPS fix, and the
            // altitude box goes blank.
            Signal(dvl, "USR1");
            Signal(dvl, "USR2");
            Assert.True(Until(() => T("DVLBottomLockQuickLookTextbox") == "No Bottom Lock" && T("DVLGPSStatusQuicklookLabel") == "DVL GPS no fix or fix suppressed", 5));
            Assert.Equal(w.ColorWarning, C("DVLGPSStatusQuicklookLabel").BackColor);
            Assert.Equal("", T("DVLAltitudeQuicklookTextbox"));
        }

        [Fact]
        public void PositionOutputFromEachSourceGoesOverUdp()
        {
            Device("rovl.py", RovlPort);
            Device("dvl_serial.py", DvlPort);
            using (var u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                Open("EthernetOutSpecificRadioButton");
                UseSpecific("ROV", RovlPort, "115200");
                UseSpecific("DVL", DvlPort, "115200");
                foreach (string c in new[] { "OutputGPRMCCheckbox", "OutputGPGGACheckbox", "OutputGPDBTCheckbox", "OutputGPHDTCheckbox" })
                    TW.Get<CheckBox>(w, c).Checked = true;
                string[] address = { "127", "0", "0", "1", ((IPEndPoint)u.Client.LocalEndPoint).Port.ToString() };
                string[] boxes = { "OutOctet1Textbox", "OutOctet2Textbox", "OutOctet3Textbox", "OutOctet4Textbox", "OutPortTextbox" };
                for (int i = 0; i < 5; i++) C(boxes[i]).Text = address[i];

                var sources = new Dictionary<string, string> {
                    { "OutputSourceROVLCheckbox", "Sending ROVL position in $GPRMC message" },
                    { "OutputSourceDVLCheckbox", "Sending DVL Position" },
                    { "OutputSourceCombinedCheckbox", "Sending combined output" } };
                foreach (var source in sources)
                {
                    TW.Get<RadioButton>(w, source.Key).Checked = true;
                    var got = new List<string>();
                    Assert.True(Until(() =>
                    {
                        Drain(u, got);
                        // Datagrams received while the outcome box does not yet name the current
                        // source are discarded. Only sentences sent after the switch count.
                        if (!T("OutputOutcomeTextbox").Contains(source.Value)) got.Clear();
                        // RMC field 2 must be "A" (valid). GGA field 6 is fix quality, and NMEA
                        // 0183 defines 6 as estimated, or dead reckoning.
                        return got.Any(s => s.StartsWith("$GPRMC,") && s.Split(',')[2] == "A") && got.Any(s => s.StartsWith("$GPGGA,") && s.Split(',')[6] == "6")
                            && got.Any(s => s.StartsWith("$GPDBT,")) && got.Any(s => s.StartsWith("$GPHDT,"));
                    }, 20), source.Key + ": " + T("OutputOutcomeTextbox"));
                }
                // After the source loop, the output reflection window must show the last sentence
                // type sent.
                Assert.Equal("$GPRMC", T(TW.Get(w, "outputReflectionWindow"), "SentenceLabel"));

                // Clearing one octet makes the address invalid, and the outcome box must say so.
                C("OutOctet2Textbox").Text = "";
                Assert.True(Until(() => T("OutputOutcomeTextbox").StartsWith("Output attempt outcome:\r\nIP address for Ethernet is not valid."), 5));
            }
        }

        [Fact]
        public void TopsideGpsIsRebroadcastOverUdp()
        {
            Device("gps.py", GpsPort);
            using (var u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                Open("GPSEthernetOutSpecificRadio");
                string[] address = { "127", "0", "0", "1", ((IPEndPoint)u.Client.LocalEndPoint).Port.ToString() };
                string[] boxes = { "GPSEtherOutTextbox1", "GPSEtherOutTextbox2", "GPSEtherOutTextbox3", "GPSEtherOutTextbox4", "GPSEtherPortTextbox" };
                for (int i = 0; i < 5; i++) C(boxes[i]).Text = address[i];
                UseSpecific("GPS", GpsPort, "9600");
                var got = new List<string>();
                Assert.True(Until(() => { Drain(u, got); return got.Any(s => s.StartsWith("$GPRMC,") && s.EndsWith("\r\n")) && got.Any(s => s.StartsWith("$GPGGA,")); }, 10));
                // Each datagram must hold exactly one sentence, with its CR as the second-to-last
                // character, followed by LF.
                Assert.All(got, s => Assert.Equal(s.Length - 2, s.IndexOf('\r')));
            }
        }

        [Fact]
        public void MapDatumsGoToTheBroadcastSetting()
        {
            // The broadcast address the window uses must differ from 255.255.255.255.
            Assert.NotEqual(IPAddress.Broadcast, TrackerWindow.BroadcastAddress);
            Device("gps.py", GpsPort);
            // A decimal comma culture changes neither the fix read nor the datum sent.
            TW.InCulture("de-DE", () =>
            {
                using (var u = new UdpClient())
                {
                    // ReuseAddress is set before Bind so this socket can share the port with
                    // another one already bound to it.
                    u.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    u.Client.Bind(new IPEndPoint(IPAddress.Any, 65001));
                    Open();
                    TW.Get<CheckBox>(w, "MapTopsideCheckbox").Checked = true;
                    UseSpecific("GPS", GpsPort, "9600");
                    var got = new List<string>();
                    // The pattern allows latitude 36.7 or 36.8 and longitude -121.899 or -121.900.
                    // It accepts '.' decimals only, so a number formatted with the comma of the
                    // de-DE culture would fail.
                    Assert.True(Until(() => { Drain(u, got); return got.Any(s => Regex.IsMatch(s, @"^MAP-UPDATE,TOPSIDE,36\.[78]\d*,-121\.(899|900)\d*,0,")); }, 10), string.Join("|", got));
                }
            });
        }

        [Fact]
        public void SessionLogAndSpecialLogging()
        {
            Device("rovl.py", RovlPort, "--mark 3");
            Open();
            // Until's result is ignored here. From any second of 40 or later it waits at most 20
            // s, until the minute rolls over.
            Until(() => DateTime.Now.Second < 40, 20);      // the file name goes to the minute; the test stays within one
            TW.Get<CheckBox>(w, "LoggingCheckbox").Checked = true;
            UseSpecific("ROV", RovlPort, "115200");
            Func<string[]> lines = () =>
            {
                // FileShare.ReadWrite lets the test read the log while the window still holds it
                // open for writing.
                using (var r = new StreamReader(new FileStream(T("LoggingPath"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    return r.ReadToEnd().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            };
            Assert.True(Until(() => File.Exists(T("LoggingPath")) && lines().Any(l => l.Contains("(ROVL)$USRTH")), 10), T("LoggingPath"));
            // Backslashes become '/' before GetFullPath, so a path with Windows separators still
            // has to start with dir.
            Assert.StartsWith(dir, Path.GetFullPath(T("LoggingPath").Replace('\\', '/')));
            Assert.Matches("^\"\\d{4}/\\d\\d/\\d\\d\",\"\\d\\d:\\d\\d:\\d\\d\\.\\d{3}\",,\\(ROVL\\)\\$USRTH,", lines().First(l => l.Contains("(ROVL)$USRTH")));

            // Unticking and reticking within the minute reopens the same file and adds to it.
            string path = T("LoggingPath"), first = lines()[0];
            TW.Get<CheckBox>(w, "LoggingCheckbox").Checked = false;
            Assert.True(Until(() => T("LoggingPath") == "(not logging)", 5));
            // The line count is taken after logging stops. Ticking the box again must reuse the
            // path, keep the first line and add lines after this count.
            int written = File.ReadAllLines(path).Length;
            TW.Get<CheckBox>(w, "LoggingCheckbox").Checked = true;
            Assert.True(Until(() => T("LoggingPath") == path && lines().Length > written, 10));
            Assert.Equal(first, lines()[0]);

            TW.Get<CheckBox>(w, "SpecialLoggingCheckbox").Checked = true;
            int before = lines().Length;
            // At least two lines must arrive after special logging starts, and every one of them
            // must be a $GPGGA.
            Assert.True(Until(() => lines().Skip(before).Count() >= 2, 5));
            Assert.All(lines().Skip(before), l => Assert.StartsWith("$GPGGA,", l));
        }

        [Fact]
        public void DvlOnSerialTakesADroppedBinAndUplinksDatasetsAsIntelHex()
        {
            Device("dvl_serial.py", DvlPort);
            Open("DVLSearchSerialRadio");
            Assert.True(Until(() => T("DVLConnectionLabel") == DvlPort + " / 115200 Open (Connected)" && T("DVLLastDataLabel").StartsWith("$DVEXT"), 60), T("DVLConnectionLabel"));
            DVLCommandWindow cw = w.dvlcmdWindow;
            // Seed 7 gives the same 3000 bytes on every run.
            byte[] image = new byte[3000];
            new Random(7).NextBytes(image);
            string bin = Path.Combine(dir, "image.bin");
            File.WriteAllBytes(bin, image);
            TW.Call(cw, "DVL_DragDrop", null, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { bin }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            // The window must report all 3000 bytes downlinked, with the same CRC32 that the test
            // computes over the image.
            Assert.True(Until(() => T(cw, "OutputWindow").Contains("Downlink complete: 3000 of 3000 bytes, CRC32 " + DVLEtherJobsTests.Crc32(image).ToString("X8")), 10), T(cw, "OutputWindow"));

            // Types a SEND-DATASET command and presses Return. It waits for both the script's "->
            // dataset <type>," line and the window's "Dataset ECHO<type>:" output, then returns
            // the script's line.
            Func<string, string> uplink = type =>
            {
                TW.Get<TextBox>(cw, "InputWindow").Text = "SEND-DATASET " + type;
                TW.Call(cw, "InputWindow_KeyDown", null, new KeyEventArgs(Keys.Return));
                string sent = null;
                Assert.True(Until(() => { lock (said) sent = said.LastOrDefault(l => l.StartsWith("-> dataset " + type + ",")); return sent != null && T(cw, "OutputWindow").Contains("Dataset ECHO" + type + ":"); }, 10), T(cw, "OutputWindow"));
                return sent;
            };
            TW.Get<CheckBox>(cw, "ChartCheckbox").Checked = true;
            Assert.StartsWith("-> dataset FLOAT, 2400 bytes", uplink("FLOAT"));
            // With ChartCheckbox ticked, the FLOAT dataset opens exactly one chart.
            Assert.Single(TW.Get<List<ChartDVL>>(cw, "chart_list"));
            Assert.Equal("Uplink 2400 of 2400", T(cw, "UploadCount"));
            // The charts are closed, and file saving replaces charting for the UINT16 dataset.
            TW.Call(cw, "ChartKillButton_Click", null, EventArgs.Empty);
            TW.Get<CheckBox>(cw, "ChartCheckbox").Checked = false;
            TW.Get<CheckBox>(cw, "FileCheckbox").Checked = true;
            string uint16 = uplink("UINT16");
            byte[] saved = File.ReadAllBytes(Assert.Single(Directory.GetFiles(dir, "ECHOUINT16*.bin")));
            // The CRC32 of the file the window saved must equal the one the script reported for
            // the bytes it sent.
            Assert.Equal("-> dataset UINT16, 1200 bytes, CRC32 " + DVLEtherJobsTests.Crc32(saved).ToString("X8"), uint16);
        }

        [Fact]
        public void ImuCalibrationCommitsOffsetsThatCancelTheBias()
        {
            Device("rovl.py", RovlPort, "--imu-hz 50");
            Open();
            UseSpecific("ROV", RovlPort, "115200");
            // The calibrator button becomes enabled once the ROVL is connected and sending.
            Assert.True(Until(() => w.rovcmdWindow.CIMUCalibratorButton.Enabled, 10));
            TW.Call(w.rovcmdWindow, "CIMUCalibratorButton_Click", null, EventArgs.Empty);
            CIMUCalibrator cal = w.CIMUCalibratorWindow;
            // Returns the script's latest "<word> offset stored, bias left ..." line, or null if
            // there is none.
            Func<string, string> left = word => { lock (said) return said.LastOrDefault(l => l.StartsWith(word + " offset stored, bias left ")); };
            // run takes the simulated motion, the calculate handler, the commit handler, a control
            // to watch, the done test and the allowed bias left after the commit.
            Action<string, string, string, string, Func<bool>, double> run = (motion, calc, commit, watched, done, tolerance) =>
            {
                // The calibrator draws every sample after a full GC, slower than the samples come in a test host with a
                // big heap; once a run is done the stream stops (or at the latest after 90 s), so the backlog drains.
                EventHandler stop = (s, e) => { if (done()) w.ROVWriteLine("YOFF"); };
                Control c = TW.Get<Control>(cal, watched);
                c.TextChanged += stop;
                c.EnabledChanged += stop;
                w.ROVWriteLine("SIM " + motion);
                w.ROVWriteLine("YON");
                TW.Call(cal, calc, null, EventArgs.Empty);
                // The fallback timer sends "YOFF" after 90 s. It is disposed as soon as Until
                // returns, so it never fires later.
                using (new System.Threading.Timer(o => w.ROVWriteLine("YOFF"), null, 90000, Timeout.Infinite))
                    Assert.True(Until(done, 90), calc);
                c.TextChanged -= stop;
                c.EnabledChanged -= stop;
                // "Commit" is six characters long, so Substring(6, 3) gives "Gyr", "Mag" or "Acc",
                // and word becomes "YGYR", "YMAG" or "YACC".
                string word = "Y" + commit.Substring(6, 3).ToUpper();
                // Earlier answers are removed, so left sees only the answer to this commit.
                lock (said) said.RemoveAll(l => l.StartsWith(word + " offset stored"));
                TW.Call(cal, commit, null, EventArgs.Empty);
                Assert.True(Until(() => left(word) != null, 5), word);
                // The text after "bias left " is split on commas, and every component must lie
                // within ±tolerance.
                foreach (string v in left(word).Split(new[] { "bias left " }, StringSplitOptions.None)[1].Split(','))
                    Assert.InRange(double.Parse(v), -tolerance, tolerance);
            };
            // The gyro bias must cancel to within 0.001. The magnetometer and accelerometer biases
            // are allowed 3.
            run("STILL", "CalGyroButton_Click", "CommitGyroButton_Click", "GyrCalInfoLabel", () => T(cal, "GyrCalInfoLabel").StartsWith("Gyro cal calculated"), 0.001);
            run("TUMBLE", "CalcMagCalButton_Click", "CommitMagButton_Click", "MagCalInfoLabel", () => T(cal, "MagCalInfoLabel").StartsWith("Mag Cal Calc Completed"), 3);
            run("SIXPOS", "CalcAccelButton_Click", "CommitAccelButton_Click", "CommitAccelButton", () => TW.Get<Button>(cal, "CommitAccelButton").Enabled, 3);
            // A second accel calculation collects the six positions again.
            run("SIXPOS", "CalcAccelButton_Click", "CommitAccelButton_Click", "CommitAccelButton", () => TW.Get<Button>(cal, "CommitAccelButton").Enabled, 3);
        }
    }
}
