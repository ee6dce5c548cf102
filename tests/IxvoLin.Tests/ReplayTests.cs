/*
 * Replays a session log through the main window. WriteLog writes the log in the logger's line
 * format, and Drop hands its path to the window's private drag-and-drop handler. The window then
 * steps through the log, runs to a text breakpoint and to a step-number breakpoint, rewinds, runs
 * to the end and ends. Along the way the test checks the labels, the filter's ROV estimate and the
 * sentences that arrive on a loopback UDP socket. Run drives fast replay by pumping messages until
 * the SimulationTick timer stops. A second test covers refused file types and a locked log that
 * must not break the next drop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;
using EKF = IxvoLin.TrackerWindow.EKF;

namespace IxvoLin.Tests
{
    public class ReplayTests
    {
        static void Drop(TrackerWindow w, string path)
        {
            // The data object carries a single FileDrop path, so the handler runs without any real
            // drag.
            var data = new DataObject(DataFormats.FileDrop, new[] { path });
            TW.Call(w, "TrackerWindow_DragDrop", w, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        /// <summary>
        /// Replay stops at a breakpoint or at the end of the file by disabling SimulationTick. If
        /// the timer is still enabled after 20 s of pumping, the test fails.
        /// </summary>
        static void Run(TrackerWindow w)
        {
            TW.Click(w, "SimRunFastButton_Click");
            var tick = TW.Get<Timer>(w, "SimulationTick");
            var sw = Stopwatch.StartNew();
            while (tick.Enabled && sw.ElapsedMilliseconds < 20000)
                Application.DoEvents();
            Assert.False(tick.Enabled, "replay run did not stop");
        }

        static string Text(TrackerWindow w, string control) { return TW.Get<Control>(w, control).Text; }

        /// <summary>A session log as WriteLog writes it: a topside fix, then an ROV 30 m north,
        /// 40 m east and 20 m below it, a log marker, a DVL sentence and a map line.</summary>
        static List<string> WriteLog(string path, string channel)
        {
            var lines = new List<string>();
            DateTime t = new DateTime(2026, 12, 14, 10, 0, 0);
            // Each line is a quoted date, a quoted time with milliseconds, an empty field and then
            // the tagged message. t moves on 100 ms per line.
            Action<string> add = m => { lines.Add("\"" + t.ToString("yyyy/MM/dd") + "\",\"" + t.ToString("HH:mm:ss.fff") + "\",," + m); t = t.AddMilliseconds(100); };
            // The log has 20 GPS lines (every tenth pass), 200 ROVL lines, 200 TRK lines and 3
            // closing lines, 423 in all.
            for (int i = 0; i < 200; i++)
            {
                if (i % 10 == 0)
                    add("(GPS)$GPRMC,100000,A,4807.0380,N,01131.0000,E,0.0,0.0,141226,,*6A");
                // The channel field is filled with the channel that the live command window has
                // selected, which the test reads before writing the log.
                add("(ROVL)$USRTH,53.13,53.13,-21.80,53.8516,53.130102,53.130102,-21.801409,0,0,0,10.0,40,1,0,5,3333," + channel + ",0*00");
                add("(TRK)$GPRMC,100000,A,4807.0000,N,01131.0000,E,0.0,0.0,141226,,*00");
            }
            add("(TRK)$CTTXT,net in water*00");
            // In DVEXT order, 3.0 is the north velocity and 4.0 the east velocity.
            add("(DVL)$DVEXT,T,V,3333,0,0,90.0,0,0,5.00,3.0,4.0,11.5167,48.1173,0.2*00");
            add("(MAP)MAP-UPDATE,ROV,48.1,11.5,0,RED");
            File.WriteAllLines(path, lines);
            return lines;
        }

        [Fact]
        public void DroppedLogStepsRunsToBreakpointsRewindsAndEnds()
        {
            TrackerWindow w = TW.Open();
            using (var output = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            try
            {
                string channel = w.rovcmdWindow.ChannelARadioButton.Checked ? "A" : "B";
                List<string> log = WriteLog(Path.Combine(TW.Temp, "session.csv"), channel);
                // Selecting search for the ROV first gives the end-of-replay restore a setting
                // that differs from None.
                TW.Get<RadioButton>(w, "ROVSearchSerialRadio").Checked = true;
                string[] radios = { "GPSNoneRadio", "GPSSearchSerialRadio", "GPSUseSpecificRadio", "ROVNoneRadio", "ROVSearchSerialRadio", "ROVUseSpecificRadio", "DVLNoneRadio", "DVLSearchSerialRadio", "DVLUseSpecificRadio", "DVLSearchEtherRadio" };
                // This is a snapshot of every device radio. Dropping a log switches all three
                // devices to None, and ending the replay must bring this snapshot back.
                bool[] live = radios.Select(r => TW.Get<RadioButton>(w, r).Checked).ToArray();

                Drop(w, Path.Combine(TW.Temp, "session.csv"));
                Assert.Contains(log.Count.ToString(), Text(w, "SimCountLabel"));
                Assert.True(TW.Get<RadioButton>(w, "GPSNoneRadio").Checked && TW.Get<RadioButton>(w, "ROVNoneRadio").Checked && TW.Get<RadioButton>(w, "DVLNoneRadio").Checked);
                Assert.Equal("Simulation", TW.Get<TabPage>(w, "Simulation").Text);
                Assert.Equal(log[0], Text(w, "SimLineNextLabel"));

                // Output goes to a loopback socket; DVL lines are left out at first.
                TW.Get<RadioButton>(w, "EthernetOutSpecificRadioButton").Checked = true;
                TW.Get<TextBox>(w, "OutOctet1Textbox").Text = "127";
                TW.Get<TextBox>(w, "OutOctet2Textbox").Text = "0";
                TW.Get<TextBox>(w, "OutOctet3Textbox").Text = "0";
                TW.Get<TextBox>(w, "OutOctet4Textbox").Text = "1";
                // The socket was bound to port 0, so the system chose a free port, and that port
                // is read back here.
                TW.Get<TextBox>(w, "OutPortTextbox").Text = ((IPEndPoint)output.Client.LocalEndPoint).Port.ToString();
                TW.Get<RadioButton>(w, "OutputSourceCombinedCheckbox").Checked = true;
                TW.Get<CheckBox>(w, "OutputGPRMCCheckbox").Checked = true;
                // Only RMC stays ticked, so the first datagram received is an RMC. With SimDVL
                // off, DVL lines are skipped.
                foreach (string c in new[] { "OutputGPGGACheckbox", "OutputGPDBTCheckbox", "OutputGPHDTCheckbox", "SimDVLCheckbox" })
                    TW.Get<CheckBox>(w, c).Checked = false;
                TW.Get<CheckBox>(w, "SimROVLCheckbox").Checked = true;
                TW.Get<CheckBox>(w, "SimTopsideGPSCheckbox").Checked = true;
                TW.Get<RadioButton>(w, "SimFastRadioButton").Checked = true;

                // One step replays the first line, a topside GPS line, so the label holds it from
                // '$' onwards. The step counter is 1-based and names the next line, so it now
                // reads 2.
                TW.Click(w, "SimStepButton_Click");
                Assert.Equal(log[0].Substring(log[0].IndexOf('$')), Text(w, "GPSLastDataLabel"));
                Assert.Equal("2", Text(w, "SimStepNumberLabel"));
                Assert.Equal(log[0], Text(w, "SimLinePrevLabel"));

                // Run to the line holding the breakpoint text: the filter has followed the ROV.
                TW.Get<TextBox>(w, "BreakpointTextbox").Text = "net in water";
                Run(w);
                // FindIndex is zero-based, so adding 1 gives the marker's step number. The run
                // stops with the marker as the next line, before replaying it.
                int marker = log.FindIndex(l => l.Contains("net in water")) + 1;
                Assert.Equal(marker.ToString(), Text(w, "SimStepNumberLabel"));
                Assert.Equal(log[marker - 1], Text(w, "SimLineNextLabel"));
                var ekf = (EKF)TW.Get(w, "ekf");
                object fix = TW.Get(w, "ROVLROVPosNE");
                // After 200 ROVL fixes, the filter's ROV position must lie within 3 m of the last
                // fix on each axis.
                Assert.InRange(ekf.Get_x(EKF.State.ROVNorthing) - (double)TW.Get(fix, "Northing"), -3, 3);
                Assert.InRange(ekf.Get_x(EKF.State.ROVEasting) - (double)TW.Get(fix, "Easting"), -3, 3);
                // With a 2 s receive timeout, missing output throws a SocketException instead of
                // blocking the test.
                output.Client.ReceiveTimeout = 2000;
                IPEndPoint from = null;
                string sent = Encoding.UTF8.GetString(output.Receive(ref from));
                Assert.StartsWith("$GPRMC,", sent);
                Assert.True(TW.ChecksumOk(sent), sent);

                // A step-number breakpoint on the last line; the DVL line before it is skipped.
                TW.Get<TextBox>(w, "BreakpointTextbox").Text = "";
                // The breakpoint is the last step (the MAP line). The DVL line before it is
                // replayed while SimDVL is still off, so it never reaches the DVL label.
                TW.Get<NumericUpDown>(w, "BreakpointNumericUpDown").Value = log.Count;
                Run(w);
                Assert.Equal(log.Count.ToString(), Text(w, "SimStepNumberLabel"));
                Assert.DoesNotContain("$DVEXT", Text(w, "DVLLastDataLabel"));

                TW.Click(w, "SimRewindButton_Click");
                Assert.Equal("1", Text(w, "SimStepNumberLabel"));
                // After a rewind the counter is back at 1 and the filter's ROV northing is reset,
                // so it is compared exactly.
                Assert.Equal(10, ekf.Get_x(EKF.State.ROVNorthing));

                // Again with the DVL as output source: north 3, east 4 m/s goes out as 9.7 knots.
                TW.Get<CheckBox>(w, "SimDVLCheckbox").Checked = true;
                TW.Get<RadioButton>(w, "OutputSourceDVLCheckbox").Checked = true;
                // With the text breakpoint empty and the step breakpoint at 0, the run goes on to
                // the end of the file.
                TW.Get<NumericUpDown>(w, "BreakpointNumericUpDown").Value = 0;
                while (output.Available > 0) output.Receive(ref from);
                Run(w);
                Assert.Equal("(end of file)", Text(w, "SimLineNextLabel"));
                Assert.StartsWith("$DVEXT", Text(w, "DVLLastDataLabel"));
                while (output.Available > 0) sent = Encoding.UTF8.GetString(output.Receive(ref from));
                // Field 7 of an RMC is speed over ground in knots. The DVL velocity is √(3² + 4²)
                // = 5 m/s, and 5 × 1.944 ≈ 9.72 knots, shown as "9.7".
                Assert.Equal("9.7", sent.Split(',')[7]);

                // Ending the replay clears the simulation flag, blanks the tab title and restores
                // the device radios from the snapshot.
                TW.Click(w, "SimEndButton_Click");
                Assert.False((bool)TW.Get(w, "SimulationInProgress"));
                Assert.Equal("", TW.Get<TabPage>(w, "Simulation").Text);
                Assert.Equal(live, radios.Select(r => TW.Get<RadioButton>(w, r).Checked).ToArray());
            }
            finally { TW.Close(w); }
        }

        [Fact]
        public void OtherFilesAreRefusedAndAFailedOpenLeavesTheNextDropWorking()
        {
            TrackerWindow w = TW.Open();
            try
            {
                // A file that is not a log is refused with a message, and no replay starts.
                Assert.Equal("I don't know what to do with this kind of file...", TW.MessageBoxText(() => Drop(w, Path.Combine(TW.Temp, "notes.txt"))));

                string path = Path.Combine(TW.Temp, "locked.csv");
                WriteLog(path, "A");
                // FileShare.None holds the file exclusively, so the window's open fails. The
                // failure must leave SimulationInProgress false.
                using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    Assert.StartsWith("Failed opening dropped file", TW.MessageBoxText(() => Drop(w, path)));
                Assert.False((bool)TW.Get(w, "SimulationInProgress"));

                // The lock is released when the using block ends, so the same path now opens and
                // starts at step 1.
                Drop(w, path);
                Assert.True((bool)TW.Get(w, "SimulationInProgress"));
                Assert.Equal("1", Text(w, "SimStepNumberLabel"));
                TW.Click(w, "SimEndButton_Click");
            }
            finally { TW.Close(w); }
        }
    }
}
