/*
 * Tests the helper windows by building each one directly, with a null parent or a main window that
 * was never constructed, and feeding it sentence strings. Each test then reads the window's
 * private labels through reflection. Shown and Call reach non-public fields and handlers by name,
 * and ParentWithClosedROVPort supplies the parent that the command window needs. The cases cover
 * full sentences, sentences too short to fill every field, a binary datagram posted from a worker
 * thread and drained by pumping messages, the handoff of the calibrator window to its parent, and
 * the curves and disposal of a chart.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace IxvoLin.Tests
{
    public class HelperWindowTests
    {
        /// <summary>
        /// GetField returns null for a name that does not exist, and the cast then throws, so a
        /// renamed control makes the test fail instead of reading the wrong text.
        /// </summary>
        static string Shown(Form f, string name)
        {
            return ((Control)f.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text;
        }

        /// <summary>
        /// An exception thrown inside the handler reaches the test wrapped in a
        /// TargetInvocationException. A name with more than one overload makes GetMethod throw an
        /// AmbiguousMatchException.
        /// </summary>
        static void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>A main window whose ROV serial port exists but is not open; its constructor
        /// (devices, web) is not run.</summary>
        static TrackerWindow ParentWithClosedROVPort()
        {
            // No constructor runs, so every field of the window is null, false or zero. Only what
            // this method assigns is usable afterwards.
            var parent = (TrackerWindow)FormatterServices.GetUninitializedObject(typeof(TrackerWindow));
            // Without this, the finalizer would later run over a form whose fields no constructor
            // ever set.
            GC.SuppressFinalize(parent);
            // The port is created but never opened, so any command sent through this parent finds
            // the port closed.
            parent.ROVSerialPort = new SerialPort("/dev/ttyS99");
            return parent;
        }

        [Fact]
        public void DVEXTWindowShowsEachFieldAndSurvivesAShortSentence()
        {
            // A null parent must be enough for this window to decode and show sentences.
            using (var w = new DVEXTWindow(null))
            {
                // i_am goes into the window title, as the title assertion below checks.
                w.i_am = "DVL-75";
                // Fields are counted from $DVEXT as 0: field 1 (T) is bottom lock, 2 (A) is GPS
                // status, 6 is heading 123.4, 9 is altitude 12.5, 11 is east velocity -0.20, 12
                // and 13 are longitude and latitude, and 14 is elapsed time. Fields 15 and 16 are
                // joined as "X,Y", with the "*5A" checksum cut off the last one.
                w.Update("$DVEXT,T,A,OK,4,5,123.4,7,8,12.5,0.10,-0.20,-122.1,47.6,100.5,X,Y*5A");
                Assert.Equal("T (locked)", Shown(w, "BottomLockLabel"));
                Assert.Equal("A (has fix)", Shown(w, "GPSStatusLabel"));
                Assert.Equal("5", Shown(w, "Field5Label"));
                Assert.Equal("123.4", Shown(w, "HeadingLabel"));
                Assert.Equal("12.5", Shown(w, "AltitudeLabel"));
                Assert.Equal("-0.20", Shown(w, "VelocityEastLabel"));
                Assert.Equal("-122.1", Shown(w, "LongitudeLabel"));
                Assert.Equal("47.6", Shown(w, "LatitudeLabel"));
                Assert.Equal("100.5", Shown(w, "ElapsedTimeLabel"));
                Assert.Equal("X,Y", Shown(w, "FurtherFieldsLabel"));
                Assert.Equal("DVEXT Window (DVL-75)", w.Text);

                // Too short: the fields present are shown, the rest keep their values.
                w.Update("$DVEXT,F,V");
                // Only fields 1 and 2 exist in the short sentence, so only the bottom-lock and GPS
                // labels change.
                Assert.Equal("F (not locked)", Shown(w, "BottomLockLabel"));
                Assert.Equal("V (no fix)", Shown(w, "GPSStatusLabel"));
                Assert.Equal("123.4", Shown(w, "HeadingLabel"));
                Assert.Equal("0", Shown(w, "MessageCountLabel"));
            }
        }

        [Fact]
        public void GPRMCWindowDecodesRMCShowsOtherSentencesAndSurvivesAShortOne()
        {
            using (var w = new GPRMCWindow(null))
            {
                // The time 123519.00 is cut into pairs as "12:35:19.00" and the date 230394
                // becomes "23/03/94". Each position is joined with its hemisphere letter. The
                // checksum is taken after '*' with the trailing CR LF dropped, giving "6A". The
                // $GN talker is decoded just like $GP.
                w.Update("$GNRMC,123519.00,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W*6A\r\n");
                Assert.Equal("$GNRMC", Shown(w, "SentenceLabel"));
                Assert.Equal("12:35:19.00", Shown(w, "TimeLabel"));
                Assert.Equal("A (valid)", Shown(w, "StatusLabel"));
                Assert.Equal("4807.038 N", Shown(w, "LatitudeLabel"));
                Assert.Equal("01131.000 E", Shown(w, "LongitudeLabel"));
                Assert.Equal("022.4", Shown(w, "SpeedLabel"));
                Assert.Equal("084.4", Shown(w, "CourseLabel"));
                Assert.Equal("23/03/94", Shown(w, "DateLabel"));
                Assert.Equal("003.1 W", Shown(w, "MagVarLabel"));
                Assert.Equal("6A", Shown(w, "ChecksumLabel"));

                // A sentence that is not RMC goes only to OtherSentenceLabel, and the RMC labels
                // keep their last values.
                w.Update("$GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*47");
                Assert.StartsWith("$GPGGA,123519", Shown(w, "OtherSentenceLabel"));
                Assert.Equal("4807.038 N", Shown(w, "LatitudeLabel"));

                // A time field too short to split shows "--", and the status field, missing from
                // this sentence, keeps "A (valid)".
                w.Update("$GPRMC,1");
                Assert.Equal("--", Shown(w, "TimeLabel"));
                Assert.Equal("A (valid)", Shown(w, "StatusLabel"));
            }
        }

        [Fact]
        public void DVKFABWindowShowsFieldsAndTheBinaryDatagramPostedFromAnotherThread()
        {
            // Creating a WinForms control installs a Windows Forms synchronization context on the
            // test thread. Restoring the saved one in finally keeps later tests on this thread
            // from inheriting it.
            var previous = SynchronizationContext.Current;
            try
            {
                using (var w = new DVKFABWindow(null))
                {
                    // The fields after the sentence name are numbered from 1, and the checksum
                    // gets its own line.
                    w.UpdateASCII("$DVKFA,1.5,2.5*3C");
                    Assert.Equal(new[] { "1: 1.5", "2: 2.5", "checksum: 3C" }, Shown(w, "DVKFATextbox").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));

                    // The text line "$DVKFB,7*00" is 11 bytes, 13 with CR LF, and the three bytes
                    // after it bring the datagram to 16. That gives the "16 bytes, 3 after the
                    // text line" expected below.
                    byte[] datagram = Encoding.ASCII.GetBytes("$DVKFB,7*00\r\n").Concat(new byte[] { 0x01, 0xAB, 0xFF }).ToArray();
                    // The text of a binary datagram: only its first line is decoded.
                    w.UpdateASCII(Encoding.UTF8.GetString(datagram));
                    Assert.Equal(new[] { "1: 7", "checksum: 00" }, Shown(w, "DVKFBTextbox").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
                    // An unrecognised line must not throw, and it leaves the DVKFC box empty.
                    w.UpdateASCII("garbage");
                    Assert.Equal("", Shown(w, "DVKFCTextbox"));

                    // UpdateBinary is called off the UI thread, so the window has to post the
                    // update. The loop pumps messages for at most 200 × 10 ms = 2 s, until the hex
                    // box fills.
                    var watcher = new Thread(() => w.UpdateBinary(datagram));
                    watcher.Start();
                    watcher.Join();
                    for (int i = 0; i < 200 && Shown(w, "BinaryHexTextbox") == ""; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                    // Each byte after the text line is shown as two upper-case hex digits
                    // separated by spaces: 0x01, 0xAB, 0xFF becomes "01 AB FF".
                    Assert.Equal("01 AB FF", Shown(w, "BinaryHexTextbox").Trim());
                    Assert.Equal("16 bytes, 3 after the text line", Shown(w, "BinaryLengthLabel"));
                    Assert.Equal("$DVKFB,7*00", Shown(w, "BinaryHeaderLabel"));
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        [Fact]
        public void ROVCommandWindowSendsTypedLineShowsResultAndROVLLines()
        {
            using (var w = new ROVCommandWindow(ParentWithClosedROVPort()))
            {
                w.Update("~connected~");
                w.Update("I am a RECEIVER");
                // Each update is written as its own line. Splitting on CR and LF while dropping
                // empty entries ignores whichever line ending the window uses.
                Assert.Equal(new[] { "~connected~", "I am a RECEIVER" }, Shown(w, "OutputWindow").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));

                var input = (TextBox)typeof(ROVCommandWindow).GetField("InputWindow", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(w);
                input.Text = "?";
                // Pressing Return sends the typed "?" through the parent's closed port. The
                // failure shows in the result label, and the input box is cleared anyway.
                Call(w, "InputWindow_KeyDown", input, new KeyEventArgs(Keys.Return));
                Assert.Equal("Failed, port not open", Shown(w, "CommandResultLabel"));
                Assert.Equal("", input.Text);
                Assert.False(w.CIMUCalibratorButton.Enabled);
            }
        }

        [Fact]
        public void CIMUButtonOpensTheCalibratorWhereTheMainWindowFindsIt()
        {
            var parent = ParentWithClosedROVPort();
            using (var w = new ROVCommandWindow(parent))
            {
                // The click handler stores the new calibrator in the parent's CIMUCalibratorWindow
                // field, which the next assertion reads.
                Call(w, "CIMUCalibratorButton_Click", w.CIMUCalibratorButton, EventArgs.Empty);
                Assert.NotNull(parent.CIMUCalibratorWindow);
                // Under a comma-decimal culture the '.' numbers of $USIMU are still read: the gyro
                // cube turns by gyr.X * delta_t = 0.25 * 0.5.
                TW.InCulture("de-DE", () =>
                {
                    Call(parent.CIMUCalibratorWindow, "CalGyroButton_Click", null, EventArgs.Empty);
                    parent.CIMUCalibratorWindow.Update("$USIMU,0.5,0,0,1000,300,0,0,0.25,0,0");
                    object turned = TW.Get(parent.CIMUCalibratorWindow, "GyrPosition");
                    // The boxed float is compared exactly, and 0.125 is exact in binary, so no
                    // rounding tolerance is needed.
                    Assert.Equal(0.125f, turned.GetType().GetField("X").GetValue(turned));
                });
                // Closing the calibrator clears the parent's reference to it.
                parent.CIMUCalibratorWindow.Close();
                Assert.Null(parent.CIMUCalibratorWindow);
            }
        }

        [Fact]
        public void ChartDVLWithTwoSeriesHasTwoCurves()
        {
            // The 1e21 value checks that a very large sample reaches the curve unchanged.
            var data = new List<List<double>> { new List<double> { 1, 2, 3 }, new List<double> { -1, 0.5, 1e21 } };
            var chart = new ChartDVL(data, new List<string> { "beam 1", "beam 2" }, "Dataset (1)", "counts");
            try
            {
                // The constructor itself makes the chart visible; the test never calls Show.
                Assert.True(chart.Visible);
                // Single also asserts that the form holds exactly one graph control.
                GraphPane pane = chart.Controls.OfType<ZedGraphControl>().Single().GraphPane;
                Assert.Equal(new[] { "beam 1", "beam 2" }, pane.CurveList.Select(c => c.Label.Text).ToArray());
                Assert.Equal(1e21, pane.CurveList[1].Points[2].Y);
                Assert.Equal("Dataset (1)", pane.Title.Text);
                Assert.Equal("counts", pane.YAxis.Title.Text);
            }
            finally
            {
                // Disposing in finally closes the visible form even when an assertion fails.
                chart.Dispose();
            }
            Assert.True(chart.IsDisposed);
        }
    }
}
