/*
 * Exercises the tracker's DVL-over-Ethernet link, its command window, the GPS position path, the
 * data windows, file transfers and the motor controller end to end against python3 stub scripts,
 * reaching private fields and handlers through reflection. Stand starts a stub and copies every
 * line it prints into heard, which assertions search with Heard. The timer started in the
 * constructor answers each message box and keeps its caption in boxes. Until pumps the Windows
 * Forms message loop while it polls, so the tracker's timers and callbacks, the stubs' output and
 * the box answerer all progress on the test thread. Dispose closes the tracker, kills the stubs
 * and removes the temporary store.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace IxvoLin.Tests
{
    // The DVL-on-Ethernet jobs run against the stand-ins in stubs/ (python3). They need
    // what stubs/start.sh and .ci/run set up: a network namespace with the veth pair v0 10.77.0.1/24
    // <-> v1 10.77.0.2/24 and IXVOLIN_BROADCAST_ADDRESS=10.77.0.255 (discovery skips loopback).
    public class DVLEtherJobsTests : IDisposable
    {
        /// <summary>
        /// Instance members of any visibility, so the helpers below can reach the tracker's private
        /// controls, fields and event handlers.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        /// <summary>
        /// Resolved once per test class load; the stubs' working directory is found by searching
        /// upward from the test binaries.
        /// </summary>
        static readonly string Stubs = FindStubs();
        readonly List<Process> stands = new List<Process>();
        /// <summary>
        /// Every stdout line from every stub, in arrival order; it is written on the process output
        /// threads, so all access locks the list.
        /// </summary>
        readonly List<string> heard = new List<string>();
        /// <summary>
        /// Captions of answered message boxes in the order they appeared; tests compare this list
        /// exactly or search it.
        /// </summary>
        readonly List<string> boxes = new List<string>();
        /// <summary>
        /// Boxes already answered, so a box still closing on the next tick is not counted or
        /// answered twice.
        /// </summary>
        readonly List<Form> answered = new List<Form>();
        /// <summary>
        /// A Windows Forms timer ticks only while a message loop runs, that is inside Until,
        /// DoEvents or a modal box's own loop, which is exactly when a box can be open.
        /// </summary>
        readonly System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 100 };
        /// <summary>
        /// A fresh folder per test, so saved files from one test never count in another's file
        /// assertions.
        /// </summary>
        readonly string store = Path.Combine(Path.GetTempPath(), "dvlether-" + Guid.NewGuid().ToString("N"));
        TrackerWindow tw;
        DVLCommandWindow cw;
        Process dvl;

        public DVLEtherJobsTests()
        {
            // never broadcast to 255.255.255.255: these tests run only where the setting points at this machine
            if (Environment.GetEnvironmentVariable("IXVOLIN_BROADCAST_ADDRESS") == null)
                throw new InvalidOperationException("IXVOLIN_BROADCAST_ADDRESS is not set: run the tests as .ci/run does (namespace, veth pair)");
            Directory.CreateDirectory(store);
            // Every message box is answered OK; its caption is kept.
            answerer.Tick += (s, e) =>
            {
                // The open-forms collection changes while a box closes, so it is copied before
                // iterating.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.GetType().Name == "MessageBoxForm" && !answered.Contains(f))
                    {
                        answered.Add(f);
                        boxes.Add(f.Text);
                        // Setting DialogResult on a modal form ends its loop, so the tracker's
                        // Show call returns as if OK was pressed.
                        f.DialogResult = DialogResult.OK;
                    }
            };
            answerer.Start();
        }

        public void Dispose()
        {
            // The tracker is closed first so it stops reading sockets and writing files before the
            // stubs die and the store is deleted.
            if (tw != null) TW.Close(tw);
            answerer.Dispose();
            foreach (Process p in stands)
            {
                // A stub may have exited already; Kill then throws, and that is ignored.
                try { p.Kill(); } catch { }
                p.WaitForExit(3000);
            }
            Directory.Delete(store, true);
            // Stray files written beside the store, with the separator inside their names, are
            // removed as well.
            foreach (string f in Outside()) File.Delete(f);
        }

        // Make_file writes StorePath + @"\" + name: without MONO_IOMAP a file named "folder\name".
        string[] Outside() { return Directory.GetFiles(Path.GetDirectoryName(store)).Where(f => f.StartsWith(store + "\\")).ToArray(); }

        static string FindStubs()
        {
            // Walks from the binaries' folder toward the root and takes the first ancestor whose
            // stubs folder holds dvl_ether.py.
            for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "stubs", "dvl_ether.py"))) return Path.Combine(d.FullName, "stubs");
            throw new InvalidOperationException("stubs/ not found");
        }

        static void Set(object o, string name, object v) { o.GetType().GetField(name, Any).SetValue(o, v); }
        static object Get(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }
        static T F<T>(object o, string name) { return (T)Get(o, name); }
        static string L(object o, string name) { return F<Control>(o, name).Text; }
        static void Call(object o, string name, params object[] args) { o.GetType().GetMethod(name, Any).Invoke(o, args); }
        /// <summary>
        /// Event handlers are invoked with a null sender and empty arguments, just as the tracker's
        /// own code never inspects them.
        /// </summary>
        static void Click(object o, string handler) { Call(o, handler, null, EventArgs.Empty); }

        /// <summary>
        /// Polls done every 20 ms until it holds or ms elapse, and checks once more at the deadline
        /// so a condition met during the last sleep still counts; Until(() =&gt; false, n) serves
        /// as a sleep that keeps the UI alive.
        /// </summary>
        static bool Until(Func<bool> done, int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                // Without pumping, no tracker timer, Invoke callback or box answer would run on
                // this thread.
                Application.DoEvents();
                if (done()) return true;
                Thread.Sleep(20);
            }
            return done();
        }

        bool Heard(string s) { lock (heard) return heard.Any(h => h.Contains(s)); }

        // Starts a stand-in and waits for its first line.
        Process Stand(params string[] args)
        {
            // Each argument is quoted, and -u makes python unbuffered so the first line reaches
            // the reader at once.
            ProcessStartInfo si = new ProcessStartInfo("python3", "-u " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            { WorkingDirectory = Stubs, UseShellExecute = false, RedirectStandardOutput = true };
            Process p = Process.Start(si);
            stands.Add(p);
            int before;
            // The count is taken before reading starts, so the wait below sees only a line from
            // this stub (or any other new line).
            lock (heard) before = heard.Count;
            p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (heard) heard.Add(e.Data); };
            p.BeginOutputReadLine();
            // Five seconds for the first line; a stub that never prints fails the test here
            // instead of in a later assertion.
            Assert.True(Until(() => { lock (heard) return heard.Count > before; }, 5000), "stand-in did not start: " + args[0]);
            return p;
        }

        /// <summary>
        /// Sends the named signal through the kill command and waits for it to be delivered; the
        /// tests use USR1 to unplug and replug the stub's link.
        /// </summary>
        void Signal(Process p, string sig) { Process.Start("kill", "-" + sig + " " + p.Id).WaitForExit(); }

        // The tracker with its DVL radio on Ethernet, once it has discovered the stand-in.
        void Discovered(string model)
        {
            // The stub listens on the far end of the pair of network interfaces the class comment
            // describes.
            dvl = Stand("dvl_ether.py", "--model", model, "--ip", "10.77.0.2");
            tw = TW.Open();
            cw = tw.dvlcmdWindow;
            // StorePath is set before Ethernet is chosen, so any file the discovery starts goes
            // into this test's folder.
            tw.StorePath = store;
            tw.DVLSearchEtherRadio.Checked = true;
            // Discovery may take several broadcast rounds, hence 12 s; on failure the label text
            // is the message.
            Assert.True(Until(() => L(tw, "DVLConnectionLabel").EndsWith("Discovered"), 12000), L(tw, "DVLConnectionLabel"));
            // A DVL-75 is offered three settings by message box; the last reply, freeform on,
            // arrives at the stub only after the other two, so waiting for it means all offers are
            // settled.
            if (model == "DVL-75")
                Assert.True(Until(() => Heard("<- SEND-FREEFORM ON"), 5000), "offers not taken");
        }

        void Type(string command)
        {
            // The command text goes in first; the Return key handler reads it from the box and
            // sends it.
            F<TextBox>(cw, "InputWindow").Text = command;
            Call(cw, "InputWindow_KeyDown", null, new KeyEventArgs(Keys.Return));
        }

        [Fact]
        public void Dvl75IsDiscoveredWithThreeOffersAndHeartbeatsTimesOutAndIsFoundAgain()
        {
            Discovered("DVL-75");
            // For a DVL-75 the label names the stub's address and port followed by DVL Discovered.
            Assert.Equal("10.77.0.2:30303 DVL Discovered", L(tw, "DVLConnectionLabel"));
            Assert.Equal("DVL-75", L(tw, "DVLTabMainLabel"));
            // The three offer boxes in order; each answered OK, which sends the replies checked on
            // the next line (GPRMC off, DVEXT on).
            Assert.Equal(new[] { "DVL Sending $GPRMC Messages", "DVL Not Sending $DVEXT Messages", "DVL Not Sending Freeform Messages" }, boxes);
            Assert.True(Heard("<- SEND-GPRMC OFF") && Heard("<- SEND-DVEXT ON"));
            // $DVEXT flows now: IMU status and the status panel
            Assert.True(Until(() => L(tw, "DVLIMUStatusLabel") == "3333" && L(tw, "DVLStat2Label") == "We are receiving messages from the DVL", 5000));
            // paused, the DVL sends nothing but answers heartbeats, and the link holds
            Click(cw, "PauseButton_Click");
            // Heartbeats come from the tracker while the DVL is paused, since no data arrives to
            // keep the link alive.
            Assert.True(Until(() => Heard("-> HEARTBEAT"), 6000));
            // A further 1.5 s with the UI pumping shows the link label does not drop while only
            // heartbeats flow.
            Until(() => false, 1500);
            Assert.Equal("Receiving on Ethernet", L(tw, "DVLCommunicationLabel"));
            // unplugged it times out; plugged in again it is discovered again
            Signal(dvl, "USR1");
            // After the first USR1 the stub goes silent, and within 8 s the tracker declares the
            // Ethernet link timed out.
            Assert.True(Until(() => L(tw, "DVLCommunicationLabel") == "Ethernet Timed Out", 8000));
            Signal(dvl, "USR1");
            // The second USR1 restores the link; the label first shows a discovery round in
            // progress and then the stub found again.
            Assert.True(Until(() => L(tw, "DVLConnectionLabel").StartsWith("Discovery "), 5000));
            Assert.True(Until(() => L(tw, "DVLConnectionLabel") == "10.77.0.2:30303 DVL Discovered", 8000), L(tw, "DVLConnectionLabel"));
        }

        [Fact]
        public void Dvl50IsDiscoveredWithoutOffersAndTheCommandWindowIsSetForIt()
        {
            Discovered("DVL-50");
            // A DVL-50 is labelled together with the DPH-75 and gets no setting offers, so boxes
            // stays empty.
            Assert.Equal("10.77.0.2:30303 DVL-50/DPH-75 Discovered", L(tw, "DVLConnectionLabel"));
            Assert.Equal("DVL-50", L(tw, "DVLTabMainLabel"));
            Assert.Equal("DVL-50 Commands", L(cw, "DVLCommandsGroupBox"));
            // The command window enables the DVKFC toggle and disables the DVEXT toggle for this
            // model.
            Assert.True(F<Button>(cw, "ToggleDVKFCButton").Enabled && !F<Button>(cw, "ToggleDVEXTButton").Enabled);
            Assert.True(Until(() => L(cw, "ModelLabel") == "Model is DVL-50" && L(cw, "SendDVKFCLabel") == "ON", 3000));
            Assert.True(Until(() => L(tw, "DVLStat4Label") == "The connected DVL type is DVL-50", 3000));
            Assert.Empty(boxes);
        }

        [Fact]
        public void CommandWindowCommandsSettingsAddressesTogglesAndReboot()
        {
            Discovered("DVL-75");
            Type("reset-imu");
            // The result label reports the transport and the upper-cased command as sent.
            Assert.Equal("OK/Ethernet: RESET-IMU\n", L(cw, "CommandResultLabel"));
            Assert.True(Until(() => L(cw, "OutputWindow").Contains("IMU reset"), 3000));
            Click(cw, "RefreshSettingButton_Click");
            // Refreshing settings reads the model and speed of sound back from the stub, which
            // starts at 1484.
            Assert.True(Until(() => L(cw, "ModelLabel") == "Model is DVL-75" && L(cw, "SpeedOfSoundTextbox") == "1484", 3000));
            // the DVL sends to where the tracker's data socket is bound
            Assert.Equal(((Socket)Get(tw, "DataSocket")).LocalEndPoint.ToString(), L(cw, "HostIPoctet1") + "." + L(cw, "HostIPoctet2") + "." + L(cw, "HostIPoctet3") + "." + L(cw, "HostIPoctet4") + ":" + L(cw, "HostIPPort"));
            F<TextBox>(cw, "SpeedOfSoundTextbox").Text = "1500";
            Click(cw, "SetSpeedOfSoundButton_Click");
            // The new speed of sound is confirmed when a read-back writes 1500 into the box again.
            Assert.True(Until(() => L(cw, "SpeedOfSoundTextbox") == "1500", 3000));
            // a bad octet is wiped; the address is refused with the written message and not sent
            F<TextBox>(cw, "HostIPoctet4").Text = "300";
            // Assigning 300 to an octet triggers its validation, which clears the box at once.
            Assert.Equal("", L(cw, "HostIPoctet4"));
            Click(cw, "SetHostAddressButton_Click");
            // Setting the address with an empty octet shows a box captioned Bad IP Address, and
            // nothing reaches the stub.
            Assert.Contains("Bad IP Address", boxes);
            Assert.False(Heard("<- HOST-ADDRESS"));
            Click(cw, "ToggleDVKFAButton_Click");
            Assert.True(Until(() => L(cw, "SendDVKFALabel") == "ON", 3000));
            Click(cw, "RebootDVLButton_Click");
            // Rebooting asks through a box captioned Rebooting; the answered OK lets the reboot go
            // out, and the boot-complete line appears later in the output.
            Assert.Contains("Rebooting", boxes);
            Assert.True(Until(() => L(cw, "OutputWindow").Contains("Master processor boot complete"), 6000));
        }

        /// <summary>
        /// Builds an NMEA sentence: the checksum is the XOR of every character between $ and *, as
        /// two upper-case hex digits; for a body of A it is 0x41, giving $A*41.
        /// </summary>
        static string Nmea(string body) { return "$" + body + "*" + body.Aggregate(0, (c, ch) => c ^ ch).ToString("X2"); }

        [Fact]
        public void PositionIsSetOnTheDvlOnTheMavlinkServerAndFromTheTopsideGps()
        {
            Discovered("DVL-75");
            // A REST stub on loopback port 16040 that prints each MAVLink origin it receives.
            Stand("mavlink_rest.py", "--bind", "127.0.0.1", "--port", "16040");
            F<TextBox>(cw, "DVLPositionTextbox").Text = "45 30.0 N, 93 30.0 W";
            Click(cw, "SetDVLPositionButton_Click");
            // 45 30.0 N, 93 30.0 W is 45 + 30/60 = 45.5 and west becomes negative, -93.5.
            Assert.True(Until(() => Heard("-> Position set to 45.500000, -93.500000"), 3000));
            // the DVL's dead reckoning starts there
            Assert.True(Until(() => L(tw.dvextWindow, "LatitudeLabel").StartsWith("45.50"), 3000));
            string[] mav = { "127", "0", "0", "1", "16040" };
            // Fills four octet boxes and then the port box from mav, pointing the tracker at the
            // REST stub.
            for (int i = 0; i < 5; i++) F<TextBox>(cw, i < 4 ? "mavIPoctet" + (i + 1) : "mavIPport").Text = mav[i];
            F<CheckBox>(cw, "SendPosToMAVlinkCheckbox").Checked = true;
            Click(cw, "SetDVLPositionButton_Click");
            // With the checkbox on, the same button also posts the origin to the REST server,
            // which logs it as its first request, and the result label carries the HTTP 200.
            Assert.True(Until(() => Heard("SET_GPS_GLOBAL_ORIGIN seq 1: lat 45.5000000 lon -93.5000000"), 3000));
            Assert.Contains(": 200 ", L(cw, "CommandResultLabel"));
            F<CheckBox>(cw, "SendPosToMAVlinkCheckbox").Checked = false;
            F<CheckBox>(cw, "UseGPSforPositionCheckbox").Checked = true;
            // Feeds a GPS sentence straight into the tracker's message dispatcher as if it came
            // from the topside receiver; 4406.0000 N is 44 degrees 6 minutes = 44.1, and
            // 09312.0000 W is 93 degrees 12 minutes, so -93.2.
            Call(tw, "ProcessMessages", "(GPS)" + Nmea("GPRMC,120000.00,A,4406.0000,N,09312.0000,W,0.0,0.0,141226,,,A"), null);
            Assert.True(Until(() => Heard("-> Position set to 44.100000, -93.200000"), 8000));
            // A receiver with GGA alone (no RMC for over 2 s) gives the position too.
            Set(tw, "GPSLastGPRMCReceived", DateTime.MinValue);
            // GPSLastGPRMCReceived was set to the earliest time so the last RMC looks older than 2
            // s; the GGA then gives 4312 N = 43.2 and 09306 W = -93.1.
            Call(tw, "ProcessMessages", "(GPS)" + Nmea("GPGGA,120001.00,4312.0000,N,09306.0000,W,1,08,1.0,0.0,M,0.0,M,,"), null);
            Assert.True(Until(() => Heard("-> Position set to 43.200000, -93.100000"), 8000));
        }

        [Fact]
        public void DvextDvpdlAndDvkfabWindowsAreFedOverEthernet()
        {
            Discovered("DVL-75");
            Type("SEND-DVKFA ON");
            Type("SEND-DVKFB ON");
            // The labels may be empty before the first message, and prefixing "0" makes int.Parse
            // read an empty label as 0 and a count of 12 as 012.
            Assert.True(Until(() => L(tw.dvextWindow, "LatitudeLabel").StartsWith("44.97") && int.Parse("0" + L(tw.dvextWindow, "MessageCountLabel")) > 1, 3000));
            // The DVPDL window is reached through its private field, since no public member
            // exposes it.
            Assert.True(Until(() => int.Parse("0" + L(Get(tw, "dvpdlWindow"), "message_count_label")) > 1, 3000));
            // Under a comma-decimal culture the '.' deltas are still summed.
            var pdl = F<DVPDLWindow>(tw, "dvpdlWindow");
            // Resetting clears the sums so the labels show exactly this one message: 0.25 and 1.5
            // summed from zero are printed with the culture's comma, 0,25 and 1,50.
            TW.InCulture("de-DE", () =>
            {
                Click(pdl, "ResetIntegralButton_Click");
                pdl.Update("$DVPDL,100,50,0.25,0,0,1.5,0,0,80*00");
                Assert.Equal("0,25", L(pdl, "IntegratedRollLabel"));
                Assert.Equal("1,50", L(pdl, "IntegratedXLabel"));
            });
            // The DVKFA box starts with a numbered line, and the DVKFB label reports 32 bytes of
            // binary after the text line.
            Assert.True(Until(() => L(tw.dvkfabWindow, "DVKFATextbox").StartsWith("1: ") && L(tw.dvkfabWindow, "BinaryLengthLabel").EndsWith(" 32 after the text line"), 4000));
            Assert.StartsWith("$DVKFB,", L(tw.dvkfabWindow, "BinaryHeaderLabel"));
        }

        /// <summary>
        /// The standard reflected CRC-32, computed bit by bit: start from all ones, XOR in each
        /// byte, then for eight rounds shift right and XOR 0xEDB88320 when the bit shifted out was
        /// 1, and invert the result; the bytes of 123456789 give CBF43926.
        /// </summary>
        internal static uint Crc32(byte[] b)
        {
            uint c = 0xFFFFFFFF;
            foreach (byte x in b)
            {
                c ^= x;
                // -(int)(c & 1) is all ones when the low bit is set and zero otherwise, so the
                // polynomial is applied without a branch.
                for (int k = 0; k < 8; k++) c = (c >> 1) ^ (0xEDB88320 & (uint)-(int)(c & 1));
            }
            return ~c;
        }

        void Drop(string path)
        {
            // Calls the command window's drop handler with a file-drop data object holding one
            // path, as dragging that file onto the window would.
            Call(cw, "DVL_DragDrop", null, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        [Fact]
        public void DatasetUplinkToChartAndFileBinDownlinkAndCsvReplay()
        {
            Discovered("DVL-75");
            // Chart and file both on, so the dataset the DVL sends is both plotted and saved.
            F<CheckBox>(cw, "ChartCheckbox").Checked = true;
            F<CheckBox>(cw, "FileCheckbox").Checked = true;
            Type("SEND-DATASET");
            // One chart per dataset; on timeout the output window text explains what the DVL sent.
            Assert.True(Until(() => F<List<ChartDVL>>(cw, "chart_list").Count == 1, 4000), L(cw, "OutputWindow"));
            string[] saved = Directory.GetFiles(store).Concat(Outside()).ToArray();
            // The dataset is saved as exactly one file of 2400 bytes, found either in the store
            // or, with the separator in its name, beside it.
            Assert.Equal(2400, new FileInfo(Assert.Single(saved)).Length);
            Click(cw, "ChartKillButton_Click");

            byte[] image = new byte[3000];
            // A fixed seed makes the image, and so its CRC, the same on every run.
            new Random(7).NextBytes(image);
            File.WriteAllBytes(Path.Combine(store, "image.bin"), image);
            Drop(Path.Combine(store, "image.bin"));
            // The stub reports the byte count and the CRC32 of what it received, which must equal
            // the image's length and CRC.
            Assert.True(Until(() => Heard("-> Downlink complete: 3000 of 3000 bytes, CRC32 " + Crc32(image).ToString("X8")), 5000));

            string csv = Path.Combine(store, "replay.csv");
            // A replay row as the tracker logs it: date, time, an empty field, the tagged DVKFC
            // message and its values.
            string row = "\"2026/12/14\",\"20:00:00.000\",,(DVL)$DVKFC,1.000,5,0.40,0.10,0.00,20.0,45.0,1.0,0.5,10.0\r\n";
            // Two rows, a BREAKPOINT line, then a third row: replay stops at the breakpoint and,
            // once finished, three DVSIM records have gone out.
            File.WriteAllText(csv, row + row + "BREAKPOINT\r\n" + row);
            Drop(csv);
            // Dropping a CSV first pauses the DVL before any record is sent.
            Assert.True(Until(() => Heard("<- PAUSE"), 3000));
            Click(cw, "DVLSimResumeButton_Click");
            // After the first resume the second record goes out with five of its values, and the
            // count label shows BREAKPOINT while the replay waits.
            Assert.True(Until(() => Heard("$DVSIM record 2: 0.40,0.10,0.00,20.0,45.0") && L(cw, "DVLSimCountLabel") == "BREAKPOINT", 4000));
            Click(cw, "DVLSimResumeButton_Click");
            Assert.True(Until(() => L(cw, "OutputWindow").Contains("Sim download completed"), 4000));
            Click(cw, "DVLSimEndButton_Click");
            // Ending the replay resumes the DVL, which reports the three records it got.
            Assert.True(Until(() => Heard("-> Resumed after 3 DVSIM records"), 3000));
        }

        [Fact]
        public void MotorControllerMovesTheSlideHomesStopsAndPingPongs()
        {
            // The motor stub needs no network; the command window opens the motor controller when
            // servo is typed.
            Stand("motor.py");
            tw = TW.Open();
            cw = tw.dvlcmdWindow;
            Type("servo");
            MotorController m = F<MotorController>(cw, "m");
            try
            {
                // SlidePosition is text that may be empty; "0" in front parses an empty string as
                // 0 and 0.5 as 00.5, and the invariant culture keeps the '.' meaning a decimal
                // point.
                Func<double> pos = () => double.Parse("0" + m.SlidePosition, System.Globalization.CultureInfo.InvariantCulture);
                F<NumericUpDown>(m, "SpeedUpDown").Value = 1.0m;
                F<NumericUpDown>(m, "PositionUpDown").Value = 0.5m;
                // Setting the position box starts a move at the chosen speed; 6 s allows the slide
                // to reach 0.5.
                Assert.True(Until(() => pos() == 0.5, 6000), m.SlidePosition);
                Click(m, "HomeButton_Click");
                Assert.True(Until(() => pos() == 0.0, 6000), m.SlidePosition);
                F<NumericUpDown>(m, "lowLimit").Value = 0.2m;
                F<NumericUpDown>(m, "HighLimit").Value = 0.4m;
                Call(m, "PingButtonClick", null, EventArgs.Empty);
                // Ping-pong runs the slide between the two limits: the remote label shows the low
                // limit as 0.20 while the slide has reached the high one.
                Assert.True(Until(() => L(m, "remotePongLeft") == "0.20" && pos() > 0.39, 6000), m.SlidePosition);
                // Then it turns back toward the low limit.
                Assert.True(Until(() => pos() < 0.21, 6000), m.SlidePosition);
                Click(m, "StopButton_Click");
                // After Stop the commanded position reported by the device is 0.
                Assert.True(Until(() => L(m, "remoteCmdPos") == "0", 4000));
                string stopped = m.SlidePosition;
                Until(() => false, 600);
                // 600 ms later the reported position has not moved, so the slide really stopped.
                Assert.Equal(stopped, m.SlidePosition);

                // Under a comma-decimal culture the position goes out with a '.' and the '.'
                // report still moves the dial.
                var dial = F<DialGauge1>(m, "positionDial");
                // Inside this block the current culture uses a comma as decimal mark.
                TW.InCulture("de-DE", () =>
                {
                    F<NumericUpDown>(m, "PositionUpDown").Value = 1.0m;
                    Assert.True(Until(() => pos() == 1.0, 6000), m.SlidePosition);
                    // A device report line is handed straight to the controller's parser,
                    // bypassing the serial stub.
                    Call(m, "ProcessRemote", "POSACT=1.25,POSCMD=1.5");
                });
                // The dial values read back outside the culture block, as floats parsed from 1.25
                // and 1.5.
                Assert.Equal(1.25f, dial.Value);
                Assert.Equal(1.5f, dial.Setpoint);
                // ResizeGauge squares the gauge itself; the next draw fills the new size.
                dial.ResizeGauge(301, 320);
                // Asking for 301 by 320 leaves a 301 square, the smaller side, and the picture box
                // follows.
                Assert.Equal(new System.Drawing.Size(301, 301), dial.Size);
                Assert.Equal(dial.Size, F<PictureBox>(dial, "dialPicturebox").Size);
                // A reading below the scale stops the needle 10 degrees past its start (-150).
                dial.Value = -1.2f;
                // Setting Value redraws at once, so the image already has the new square size.
                var drawn = (System.Drawing.Bitmap)F<PictureBox>(dial, "dialPicturebox").Image;
                Assert.Equal(dial.Size, drawn.Size);
                double a = -160 * Math.PI / 180;
                // The needle is drawn in crimson from the centre 151,151; at -160 degrees and 60
                // pixels out, sin gives -20.5 and cos -56.4, truncated to the pixel 131,207.
                Assert.Equal(System.Drawing.Color.Crimson.ToArgb(), drawn.GetPixel(151 + (int)(60 * Math.Sin(a)), 151 - (int)(60 * Math.Cos(a))).ToArgb());
            }
            finally
            {
                // Always closes the controller's device link and disposes it, even when an
                // assertion failed.
                m.CloseItDown();
                m.Dispose();
            }
        }
    }
}
