/*
 * Tests TrackerWindow through reflection on its private members. The static TW helper first points
 * settings storage, the broadcast address and the update check at a temporary directory and
 * loopback, then opens, pokes and closes windows. The tests cover settings saved by one window and
 * restored by the next, NMEA sentence assembly on a window built without its constructor, the
 * variance listing and EKF reset, the EKF alone, the acoustic range gate, and log markers with a
 * DIVE command to a loopback DVL. Every test that opens a window closes it in finally through
 * TW.Close, so its threads, socket and helper forms cannot reach a later test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;
using EKF = IxvoLin.TrackerWindow.EKF;

namespace IxvoLin.Tests
{
    /// <summary>
    /// Reaches TrackerWindow's private members and opens/closes windows whose settings live in a
    /// temporary directory, never in the user's own settings file.
    /// </summary>
    static class TW
    {
        /// <summary>
        /// Instance members only; the static fields in the constructor below are looked up with
        /// their own flags.
        /// </summary>
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// The GUID in "N" form gives each test run its own directory, so files left by another run
        /// are never counted.
        /// </summary>
        public static readonly string Temp = Path.Combine(Path.GetTempPath(), "ixvolin-b-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The static constructor runs before any TW member is first used, so every window made
        /// through Open already sees these overrides.
        /// </summary>
        static TW()
        {
            // LocalApplicationData follows XDG_DATA_HOME under Mono; left set so no later window
            // in this test run writes the real settings. Map datums and discovery stay on loopback.
            Directory.CreateDirectory(Temp);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Temp, "share"));
            // An address the caller has already put in the environment is kept.
            if (Environment.GetEnvironmentVariable("IXVOLIN_BROADCAST_ADDRESS") == null)
                Environment.SetEnvironmentVariable("IXVOLIN_BROADCAST_ADDRESS", "127.0.0.1");
            // The field is replaced only while it still holds IPAddress.Broadcast, so a value set
            // elsewhere stays.
            FieldInfo broadcast = typeof(TrackerWindow).GetField("BroadcastAddress");
            if (IPAddress.Broadcast.Equals(broadcast.GetValue(null)))
                broadcast.SetValue(null, IPAddress.Loopback);
            // The start-up update check asks a closed loopback port instead of the web repository.
            FieldInfo repo = typeof(AutoFirmwareWindow).GetField("RepoName", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            // Only a value starting with "https:" is swapped, so a second pass leaves the loopback
            // URL as it is.
            if (((string)repo.GetValue(null)).StartsWith("https:"))
                repo.SetValue(null, "http://127.0.0.1:1/contents");
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field surfaces as a
        /// NullReferenceException here.
        /// </summary>
        public static object Get(object o, string name) { return o.GetType().GetField(name, All).GetValue(o); }
        public static T Get<T>(object o, string name) { return (T)Get(o, name); }
        public static void Set(object o, string name, object value) { o.GetType().GetField(name, All).SetValue(o, value); }
        /// <summary>
        /// GetMethod by name alone throws AmbiguousMatchException if the name is overloaded.
        /// </summary>
        public static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, All).Invoke(o, args); }
        /// <summary>
        /// Invokes an event handler the way WinForms would, with the object itself as sender and
        /// EventArgs.Empty.
        /// </summary>
        public static void Click(object o, string handler) { Call(o, handler, o, EventArgs.Empty); }

        public static TrackerWindow Open()
        {
            return new TrackerWindow();
        }

        /// <summary>
        /// Closes a window the way the program does (its FormClosing handler), then waits for its threads
        /// and lets go of its socket and helper windows, so no later test meets them.
        /// </summary>
        public static void Close(TrackerWindow w)
        {
            // The settings test depends on this call: its values are expected in the settings file
            // only after Close has run.
            Call(w, "TrackerWindow_FormClosing", w, new FormClosingEventArgs(CloseReason.UserClosing, false));
            // Each thread gets up to 5 s to end, so one close can take up to 20 s; a thread field
            // left null is skipped.
            foreach (string t in new[] { "GPSSerialWatcherThread", "ROVSerialWatcherThread", "DVLSerialWatcherThread", "ScanComPortsThread" })
                Get<System.Threading.Thread>(w, t)?.Join(5000);
            Get<Socket>(w, "DataSocket").Close();
            // Each listed helper form is disposed on its own, before the main window itself.
            foreach (string f in new[] { "rovcmdWindow", "dvlcmdWindow", "dvkfabWindow", "dvextWindow", "dvpdlWindow", "gprmcWindow", "outputReflectionWindow", "usrthWindow" })
                Get<Form>(w, f).Dispose();
            w.Dispose();
        }

        /// <summary>Runs act, closes the message box it opens and returns the box's text.</summary>
        public static string MessageBoxText(Action act)
        {
            // Stays null when act opens no message box.
            string text = null;
            // A WinForms timer ticks on this thread's message loop, which the modal box pumps, so
            // the tick finds the box within about 50 ms.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The list is copied first because closing a form changes
                    // Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            // The box's type and its text field are found by name, not through a
                            // public API.
                            text = (string)f.GetType().GetField("msgbox_text", All).GetValue(f);
                            f.Close();
                        }
                };
                timer.Start();
                act();
            }
            return text;
        }

        /// <summary>True when the NMEA sentence ends in *hh CRLF with hh the XOR after '$'.</summary>
        /// <summary>Runs act with this thread's and new threads' culture set to name (decimal comma in "de-DE").</summary>
        public static void InCulture(string name, Action act)
        {
            // Both the current thread and DefaultThreadCurrentCulture are set, so threads started
            // inside act take the culture too.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.DefaultThreadCurrentCulture = new System.Globalization.CultureInfo(name);
            try { act(); }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                // The default is reset to null rather than to its earlier value.
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = null;
            }
        }

        /// <summary>
        /// Expects '$' at index 0 and a '*' somewhere; without a '*', star is -1 and Substring
        /// throws. Example: "$GPHDT,,*4F\r\n" XORs "GPHDT,," to 0x4F, written as upper-case hex.
        /// </summary>
        public static bool ChecksumOk(string s)
        {
            int star = s.IndexOf('*');
            byte x = 0;
            for (int i = 1; i < star; i++) x ^= (byte)s[i];
            return s.Substring(star) == "*" + x.ToString("X2") + "\r\n";
        }
    }

    public class TrackerTests
    {
        [Fact]
        public void SettingsWrittenByOneWindowAreRestoredByTheNext()
        {
            // Removes settings files left by earlier tests in this run, so the first window starts
            // from defaults and Assert.Single below counts only this test's file.
            foreach (string f in Directory.GetFiles(TW.Temp, "*IxvoLinSettings", SearchOption.AllDirectories))
                File.Delete(f);
            TrackerWindow w = TW.Open();
            try
            {
                // One control of each kind is changed (radio, check box, text box), plus a helper
                // form's position and the main window's.
                TW.Get<RadioButton>(w, "ROVNoneRadio").Checked = true;
                TW.Get<CheckBox>(w, "OutputGPGGACheckbox").Checked = true;
                TW.Get<TextBox>(w, "DVLSubnetTextbox").Text = "10.77.0";
                TW.Get<Form>(w, "dvpdlWindow").Location = new Point(123, 77);
                TW.Get<TextBox>(w, "OutOctet1Textbox").Text = "127";
                w.Location = new Point(140, 90);
                // No port chosen: the lines after the port's are written all the same.
                TW.Get<ComboBox>(w, "ROVPortCombo").SelectedIndex = -1;
            }
            finally { TW.Close(w); }
            // Mono without MONO_IOMAP keeps the backslashes in the name: <data home>\SymeMex\IxvoLinSettings.
            Assert.Single(Directory.GetFiles(TW.Temp, "*IxvoLinSettings", SearchOption.AllDirectories));

            // The second window reads at construction the file written by the first window's
            // close.
            w = TW.Open();
            try
            {
                Assert.True(TW.Get<RadioButton>(w, "ROVNoneRadio").Checked);
                Assert.True(TW.Get<CheckBox>(w, "OutputGPGGACheckbox").Checked);
                Assert.Equal("10.77.0", TW.Get<TextBox>(w, "DVLSubnetTextbox").Text);
                Assert.Equal(new Point(123, 77), TW.Get<Form>(w, "dvpdlWindow").Location);
                Assert.Equal("127", TW.Get<TextBox>(w, "OutOctet1Textbox").Text);
                Assert.Equal(new Point(140, 90), w.Location);
            }
            finally { TW.Close(w); }
        }

        [Fact]
        public void NmeaSentencesCarryTheirFieldsAndChecksum()
        {
            // With a decimal comma culture too, the fields keep their decimal points.
            TW.InCulture("de-DE", NmeaSentences);
        }

        void NmeaSentences()
        {
            // GetUninitializedObject skips the constructor, so no controls, threads or socket
            // exist and no Close is needed.
            var w = (TrackerWindow)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(TrackerWindow));
            // 48.1173° is 48° plus 0.1173·60 = 7.038 min, giving 4807.0380 N; -11.5° becomes 11°
            // 30 min, giving 01130.0000 W.
            string rmc = (string)TW.Call(w, "AssembleGPRMC", true, 48.1173, -11.5, true, 9.7, true, 90.0);
            Assert.Matches(@"^\$GPRMC,\d{6},A,4807\.0380,N,01130\.0000,W,9\.7,90\.0,\d{6},,,\*[0-9A-F]{2}\r\n$", rmc);
            Assert.StartsWith("$GPRMC,", (string)TW.Call(w, "AssembleGPRMC", false, 0.0, 0.0, false, 0.0, false, 0.0));
            // With the valid flags false, the status is V and the position, speed and course
            // fields are empty.
            Assert.Contains(",V,,,,,,,", (string)TW.Call(w, "AssembleGPRMC", false, 0.0, 0.0, false, 0.0, false, 0.0));
            // -33.5° gives 3330.0000 S and 151.25° gives 15115.0000 E.
            string gga = (string)TW.Call(w, "AssembleGPGGA", true, -33.5, 151.25);
            Assert.Matches(@"^\$GPGGA,\d{6},3330\.0000,S,15115\.0000,E,6,00,01,0,M,0,M,,\*[0-9A-F]{2}\r\n$", gga);
            // A depth of 10 m appears as 32.8 feet and 5.5 fathoms.
            Assert.StartsWith("$GPDBT,32.8,f,10.0,M,5.5,F*", (string)TW.Call(w, "AssembleGPDBT", true, 10.0));
            // An invalid heading leaves the field empty, and the checksum of "GPHDT,," is 4F.
            Assert.Equal("$GPHDT,,*4F\r\n", (string)TW.Call(w, "AssembleGPHDT", false, 0.0));
            foreach (string s in new[] { rmc, gga, (string)TW.Call(w, "AssembleGPDBT", false, 0.0), (string)TW.Call(w, "AssembleGPHDT", true, 123.4) })
                Assert.True(TW.ChecksumOk(s), s);
        }

        [Fact]
        public void VarianceButtonListsEverySeriesAndResetRestartsTheFilter()
        {
            TrackerWindow w = TW.Open();
            try
            {
                var vn = (TrackerWindow.Variance)TW.Get(w, "Vn");
                // Vn gets three samples; the other series listed below stay empty.
                vn.Add(1); vn.Add(3); vn.Add(4);
                string text = TW.MessageBoxText(() => TW.Click(w, "GetVarianceButton_Click"));
                // The text must use the same G6 formatting, under the current culture, as 5/3.
                Assert.Contains("Vn StoS " + (5.0 / 3).ToString("G6"), text);
                var measured = new TrackerWindow.Variance(TrackerWindow.Variance.VarianceType.MEASURED_ERROR);
                measured.Add(1); measured.Add(3);
                // A MEASURED_ERROR series with samples 1 and 3 is expected to give exactly 5.
                Assert.Equal(5, measured.VarianceEstimate());
                // Series without samples must still be listed, showing 0.
                foreach (string name in new[] { "Ve", "ROVvarNGPS", "ROVvarEGPS", "ROVvarNROVL", "ROVvarEROVL", "UVn", "UVe", "UVu", "SL" })
                    Assert.Contains(name + " StoS 0", text);

                var ekf = (EKF)TW.Get(w, "ekf");
                ekf.Set_x(EKF.State.ROVNorthing, 500);
                ekf.Set_x(EKF.State.TopsideEasting, -7);
                // The reset puts the state back to fixed values, whatever was stored before: ROV
                // northing 10 and topside easting 0.
                TW.Click(w, "ResetEKFButton_Click");
                Assert.Equal(10, ekf.Get_x(EKF.State.ROVNorthing));
                Assert.Equal(0, ekf.Get_x(EKF.State.TopsideEasting));
            }
            finally { TW.Close(w); }
        }

        [Fact]
        public void EkfMovesTheRovToWhereTheAcousticFixPutsItAndKeepsTheTopsideOnItsGps()
        {
            // Topside GPS at (20 N, -10 E); the ROV 30 m north, 40 m east and 20 m below it.
            double gn = 20, ge = -10, n = 30, e = 40, u = -20, r = Math.Sqrt(n * n + e * e + u * u);
            var ekf = new EKF();
            for (int k = 0; k < 200; k++)
            {
                // Every observation is first marked untrusted, so only those set below weigh in on
                // this step.
                foreach (EKF.Obs o in Enum.GetValues(typeof(EKF.Obs)))
                    ekf.Set_mmt_variance(o, TrackerWindow.MeasurementVarianceUntrusted);
                ekf.Set_z(EKF.Obs.TopsideGPSNorthing, gn);
                ekf.Set_z(EKF.Obs.TopsideGPSEasting, ge);
                ekf.Set_z(EKF.Obs.TopsideGPSUp, 0);
                ekf.Set_mmt_variance(EKF.Obs.TopsideGPSNorthing, TrackerWindow.MeasurementVarianceGPSMeters);
                ekf.Set_mmt_variance(EKF.Obs.TopsideGPSEasting, TrackerWindow.MeasurementVarianceGPSMeters);
                // Topside up is given zero variance, pinning it at 0.
                ekf.Set_mmt_variance(EKF.Obs.TopsideGPSUp, 0);
                ekf.Set_z(EKF.Obs.ROVLUnitVectorNorth, n / r);
                ekf.Set_z(EKF.Obs.ROVLUnitVectorEast, e / r);
                ekf.Set_z(EKF.Obs.ROVLUnitVectorUp, u / r);
                ekf.Set_z(EKF.Obs.ROVLSlantRange, r);
                ekf.Set_mmt_variance(EKF.Obs.ROVLUnitVectorNorth, 0.0001);
                ekf.Set_mmt_variance(EKF.Obs.ROVLUnitVectorEast, 0.0001);
                ekf.Set_mmt_variance(EKF.Obs.ROVLUnitVectorUp, 0.0001);
                ekf.Set_mmt_variance(EKF.Obs.ROVLSlantRange, 1);
                // 200 one-second steps with unchanged measurements let the filter settle.
                ekf.Step(1);
            }
            Assert.InRange(ekf.Get_x(EKF.State.TopsideNorthing) - gn, -0.01, 0.01);
            Assert.InRange(ekf.Get_x(EKF.State.TopsideEasting) - ge, -0.01, 0.01);
            // Expected ROV position is 50 m north and 30 m east (topside plus offset), to within
            // 1.5 m; up is within 2 m of -20 m.
            Assert.InRange(ekf.Get_x(EKF.State.ROVNorthing) - gn - n, -1.5, 1.5);
            Assert.InRange(ekf.Get_x(EKF.State.ROVEasting) - ge - e, -1.5, 1.5);
            Assert.InRange(ekf.Get_x(EKF.State.ROVUp) - u, -2, 2);
        }

        [Fact]
        public void AcousticFixOutsideTheGateIsBlanked()
        {
            TrackerWindow w = TW.Open();
            try
            {
                ((ROVCommandWindow)TW.Get(w, "rovcmdWindow")).ChannelARadioButton.Checked = true;
                // Builds an otherwise identical fix in which only the slant range field changes.
                Func<string, string> fix = range => "$USRTH,0,0,0," + range + ",0,0,0,0,0,0,0,0,F,F,5,0,A,3,-2*00";
                // Five consistent 10 m fixes are needed before the position counts as valid.
                for (int i = 0; i < 5; i++) TW.Call(w, "UnpackUSRTH", fix("10.00"), "A");
                Assert.True(TW.Get<bool>(w, "ROVPositionValid"));
                // A sudden jump to 200 m falls outside the gate, so the position becomes invalid
                // and the label reports blanking.
                TW.Call(w, "UnpackUSRTH", fix("200.00"), "A");
                Assert.False(TW.Get<bool>(w, "ROVPositionValid"));
                Assert.Equal("Filter is blanking", TW.Get<Label>(w, "ROVSlantRangeLabel").Text);
            }
            finally { TW.Close(w); }
        }

        [Fact]
        public void LogMarkerGoesIntoTheLogAsCttxtAndDiveIsSentToTheDvl()
        {
            TrackerWindow w = TW.Open();
            // Port 0 lets the OS pick a free loopback port, and the socket is disposed after the
            // window's finally has run.
            using (var dvl = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            try
            {
                w.StorePath = Directory.CreateDirectory(Path.Combine(TW.Temp, "logs")).FullName;
                TW.Get<CheckBox>(w, "LoggingCheckbox").Checked = true;
                var box = TW.Get<TextBox>(w, "LogMarkerTextbox");
                box.Text = "net in water";
                // Pressing Enter in the marker box is what writes the marker.
                TW.Call(w, "LogMarkerTextbox_KeyDown", box, new KeyEventArgs(Keys.Enter));
                TW.Get<CheckBox>(w, "LoggingCheckbox").Checked = false;
                // Written after logging is switched off, this line must not reach the file; the
                // regex below allows only the marker line.
                TW.Call(w, "WriteLog", "(TRK)closing");
                // Single() also requires that exactly one log file was created.
                string log = File.ReadAllText(Directory.GetFiles(TW.Temp, "*Tracker-log*.csv", SearchOption.AllDirectories).Single()).TrimEnd();
                Assert.Matches(@"^""\d{4}/\d\d/\d\d"",""\d\d:\d\d:\d\d\.\d{3}"",,\(TRK\)\$CTTXT,net in water\*[0-9A-F]{2}$", log);
                // TrimEnd stripped the line end, so CRLF is added back before the checksum is
                // checked.
                Assert.True(TW.ChecksumOk(log.Substring(log.IndexOf('$')) + "\r\n"));

                // A DVL known on Ethernet (here a loopback socket) gets the DIVE command.
                TW.Set(w, "DVLIPAddress", IPAddress.Loopback);
                TW.Set(w, "DVLIPPort", ((IPEndPoint)dvl.Client.LocalEndPoint).Port);
                TW.Set(w, "DVLDiscovered", true);
                TW.Set(w, "last_message", DateTime.Now);
                TW.Get<RadioButton>(w, "DVLSearchEtherRadio").Checked = true;
                TW.Click(w, "DVLDiveButton_Click");
                // Receive throws a SocketException if nothing arrives within 3 s.
                dvl.Client.ReceiveTimeout = 3000;
                IPEndPoint from = null;
                string got;
                // Heartbeat datagrams may come first and are skipped; the first other message must
                // be DIVE.
                do got = Encoding.UTF8.GetString(dvl.Receive(ref from)); while (got.StartsWith("HEARTBEAT"));
                Assert.Equal("DIVE", got);
            }
            finally { TW.Close(w); }
        }
    }
}
