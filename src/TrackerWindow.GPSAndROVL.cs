/*
 * Parses NMEA position sentences from the topside GPS and $USRTH fixes from the ROVL receiver.
 * Each fix becomes a northing/easting point that is plotted on the map and fed to the Kalman
 * filter through StepKalman. GPS parsing sets TopsideGPSPos, and the ROVL parser uses that as the
 * origin for its bearing-and-range fixes, so each ROV position is built on the most recent GPS
 * sentence. Both parsers set flags such as GPSFixValid, ROVSlantRangeBlank and ROVLastSync. The
 * two status routines read those flags on the UI thread to choose a diagnostic message, and they
 * redraw their labels only when the chosen message changes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.Sockets;
using System.Numerics;
using System.Drawing;
using MathNet.Numerics.LinearAlgebra;
using System.Net.Http;
using System.Web.UI;
using System.Windows.Forms.DataVisualization.Charting;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using System.Net.NetworkInformation;
using MathNet.Numerics.LinearAlgebra.Double;
using static System.Collections.Specialized.BitVector32;
using MathNet.Numerics;
using System.Globalization;

namespace IxvoLin
{
    public partial class TrackerWindow : Form
    {
        /// <summary>
        /// Handles one NMEA line. An RMC sentence with status A, or a GGA sentence when no RMC has
        /// arrived for over 2 seconds, sets the topside position, passes it to the DVL window and
        /// the map, and then steps the filter. Any parse failure, including a line with too few
        /// fields, falls to the outer catch, which only logs the line.
        /// </summary>
        private void UnpackGPRMC(String s)
        {
            try
            {
                // The raw sentence is forwarded before any parsing, so it is sent even when it
                // later fails to parse. A serial line still holds its "\r" and a replayed one
                // does not, so the sentence is sent with exactly one CRLF.
                if (GPSEthernetOutSpecificRadio.Checked) SendGPSViaEthernet(s.TrimEnd('\r') + "\r\n");

                bool can_use = false;
                // Splitting on '*' as well puts the checksum in its own field, so the last data
                // field never carries a "*hh" suffix.
                string[] x = s.Split(new char[] { ',', '*' });
                GPSLastDataLabel.Text = s;

                // Both talker IDs are handled the same way, and x[0] keeps its leading '$'.
                if ((x[0] == "$GPRMC") || (x[0] == "$GNRMC"))
                {
                    // This time stamp is what the GGA branch checks, so GGA positions are used
                    // only while RMC sentences are absent.
                    GPSLastGPRMCReceived = DateTime.Now;
                    // RMC field 2 holds the status letter, and only "A" is accepted. Any other
                    // status clears GPSFixValid and leaves TopsideGPSPos at its previous value.
                    GPSFixValid = (x[2] == "A");
                    if (GPSFixValid)
                    {
                        // NMEA gives latitude as ddmm.mmmm. For example, 4807.038 splits into 48
                        // degrees and 7.038 minutes, which gives 48 + 7.038/60 ≈ 48.1173 decimal
                        // degrees.
                        double plat = double.Parse(x[3], CultureInfo.InvariantCulture);
                        double pplat = Math.Floor(plat / 100d);
                        double pplatmin = plat - (pplat * 100d);
                        double platdd = pplat + pplatmin / 60;
                        // A hemisphere other than "N" makes the value negative, and likewise a
                        // longitude hemisphere other than "E".
                        platdd = platdd * ((x[4] == "N") ? (1d) : (-1d));

                        double plon = double.Parse(x[5], CultureInfo.InvariantCulture);
                        double pplon = Math.Floor(plon / 100d);
                        double pplonmin = plon - (pplon * 100d);
                        double plondd = pplon + pplonmin / 60;
                        plondd = plondd * ((x[6] == "E") ? (1d) : (-1d));

                        TopsideGPSPos = new PointNE(new PointLL(platdd, plondd));

                        // Update kalman input
                        dvlcmdWindow.SetGPSPosition(platdd, plondd);

                        try
                        {
                            // The speed field is in knots. An empty or bad speed field throws only
                            // here and sets the speed to 0, so the position fix is still used.
                            GPSSpeed = double.Parse(x[7], CultureInfo.InvariantCulture) * mps_per_knot;
                        }
                        catch
                        {
                            GPSSpeed = 0d;
                        }

                        // Only a sentence that yields a position sets this flag, so the filter is
                        // stepped only for those sentences.
                        can_use = true;

                        if (MapTopsideCheckbox.Checked) SendDatumToMap("TOPSIDE", platdd, plondd, 0d, MapColorTopside);
                    }
                }
                else if ((x[0] == "$GPGGA") || (x[0] == "$IIGGA"))
                {
                    // GGA is a fallback. For example, if the last RMC arrived 1.5 s ago this
                    // sentence is ignored, and at 2.1 s it is used.
                    if ((DateTime.Now - GPSLastGPRMCReceived).TotalMilliseconds > 2.0 * 1000.0)
                    {
                        // A GGA fix-quality field of "0" means no fix, and any other value is
                        // taken as a fix.
                        GPSFixValid = (x[6] != "0");
                        if (GPSFixValid)
                        {
                            double plat = double.Parse(x[2], CultureInfo.InvariantCulture);
                            double pplat = Math.Floor(plat / 100d);
                            double pplatmin = plat - (pplat * 100d);
                            double platdd = pplat + pplatmin / 60;
                            platdd = platdd * ((x[3] == "N") ? (1d) : (-1d));

                            double plon = double.Parse(x[4], CultureInfo.InvariantCulture);
                            double pplon = Math.Floor(plon / 100d);
                            double pplonmin = plon - (pplon * 100d);
                            double plondd = pplon + pplonmin / 60;
                            plondd = plondd * ((x[5] == "E") ? (1d) : (-1d));

                            TopsideGPSPos = new PointNE(new PointLL(platdd, plondd));
                            dvlcmdWindow.SetGPSPosition(platdd, plondd);

                            // GGA carries no ground speed, so the speed is set to zero rather than
                            // kept from an older RMC.
                            GPSSpeed = 0d;

                            can_use = true;

                            if (MapTopsideCheckbox.Checked) SendDatumToMap("TOPSIDE", platdd, plondd, 0d, MapColorTopside);
                        }
                    }
                }

                // The filter steps at most once per sentence, and it does not step for rejected or
                // unrecognised sentences.
                if (can_use)
                    StepKalman("gps");
            }
            catch
            {
                // The whole line is logged with an (EXC) prefix, and no state is reset here.
                WriteLog("(EXC)" + s);
            }
        }

        private void GPSStatusButton_Click(object sender, EventArgs e)
        {
            TabControl.SelectedTab = TopsideGPS;
        }

        /// <summary>
        /// Posts the refresh to the UI synchronization context, so the labels are changed only on
        /// the UI thread. This call returns without waiting for the refresh.
        /// </summary>
        private void InvokeGPSStatusButton()
        {
            UIThreadSynchronizationContext.Post((o) => { DoGPSStatusButton(); }, EventArgs.Empty);
        }

        private void DoGPSStatusButton()
        {
            // The port label is refreshed on every call, before the early return below.
            if (GPSSerialPort.IsOpen) GPSSPStatusLabel.Text = "Com port " + GPSSerialPort.PortName + " is ready"; else GPSSPStatusLabel.Text = "Com port is not ready";

            // The status code is 1 when the interface is disabled, 2 when no GPS is present, 3
            // when there is no fix and 4 when the fix is good. The tests run in that order, so a
            // disabled interface takes priority over every other state.
            int det_stat = 0;
            if (GPSNoneRadio.Checked) det_stat = 1;
            else if (!GPSPresent) det_stat = 2;
            else
            {
                if (!GPSFixValid) det_stat = 3; else det_stat = 4;
            }

            // The eight labels are rebuilt only when the code changes, so a steady state causes no
            // redraw.
            if (det_stat == PreviousGPSDeterminedStatus) return;
            PreviousGPSDeterminedStatus = det_stat;

            // All eight lines are blanked first, so a shorter message leaves no text behind from a
            // longer one.
            GPSStat1Label.Text = "";
            GPSStat2Label.Text = "";
            GPSStat3Label.Text = "";
            GPSStat4Label.Text = "";
            GPSStat5Label.Text = "";
            GPSStat6Label.Text = "";
            GPSStat7Label.Text = "";
            GPSStat8Label.Text = "";

            GPSStat1Label.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            GPSStat2Label.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            GPSStat3Label.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            GPSStat4Label.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            GPSStat5Label.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            GPSStat6Label.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            GPSStat7Label.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            GPSStat8Label.BackColor = System.Windows.Forms.Control.DefaultBackColor;

            switch (det_stat)
            {
                case 1:
                    GPSStat1Label.Text = "The GPS serial interface is disabled";
                    GPSStat1Label.BackColor = ColorWarning;
                    GPSStat2Label.Text = "(check port selection radio buttons)";
                    GPSStatusButton.BackColor = Color.Gray;
                    break;

                case 2:
                    GPSStatusButton.BackColor = ColorError;
                    GPSStat1Label.Text = "The GPS serial interface is enabled";
                    GPSStat2Label.Text = "We are not communicating with the GPS";
                    GPSStat2Label.BackColor = ColorError;
                    GPSStat3Label.Text = "Possible issues:";
                    GPSStat4Label.Text = " - The correct COM port/baud rate not set or found yet";
                    GPSStat5Label.Text = " - The GPS was/is unplugged";
                    GPSStat6Label.Text = " - Still waiting for communications to start";
                    GPSStat7Label.Text = " - Other system problem like hardware failure (this is rare)";
                    break;

                case 3:
                    GPSStatusButton.BackColor = ColorWarning;
                    GPSStat1Label.Text = "The GPS serial interface is enabled";
                    GPSStat2Label.Text = "We are communicating with the GPS";
                    GPSStat3Label.Text = "The GPS does not have a good fix";
                    GPSStat3Label.BackColor = ColorWarning;
                    GPSStat4Label.Text = "Possible issues:";
                    GPSStat5Label.Text = " - The GPS Receiver antenna is obstructed";
                    GPSStat6Label.Text = " - The GPS Receiver is still acquiring a fix";
                    GPSStat7Label.Text = " - Sometimes you just need to wait a couple of minutes";
                    GPSStat8Label.Text = " - Other system problem like hardware failure (this is rare)";
                    break;

                case 4:
                    GPSStatusButton.BackColor = ColorOK;
                    GPSStat1Label.Text = "The GPS serial interface is enabled";
                    GPSStat2Label.Text = "We are communicating with the GPS";
                    GPSStat3Label.Text = "The GPS has a good fix";
                    break;
            }
        }

        /// <summary>
        /// Turns a $USRTH line into an ROV position by adding the horizontal offset from the slant
        /// range (x[4]), true bearing (x[6]) and elevation (x[7]) to TopsideGPSPos. A fix whose
        /// channel differs from active_channel is also drawn as a secondary marker. A non-negative
        /// number in x[19] switches the line to count-only handling, which plots a numbered marker
        /// and never steps the filter. Any other line is gated against the history average before
        /// StepKalman("rov") runs.
        /// </summary>
        private void UnpackUSRTH(String s, String active_channel)
        {
            bool count_only = false;

            try
            {
                string[] x = s.Split(new char[] { ',', '*' });

                // At least 21 fields are needed before x[19] is read.
                if (x.Count() >= 21)
                {
                    int count = 0;
                    // The count-only path is chosen for any count that parses and is 0 or more.
                    // Anything that does not parse leaves normal processing in place.
                    if (int.TryParse(x[19], out count))
                    {
                        if (count >= 0)
                            count_only = true;
                    }
                }

                // At least 19 fields are needed before the channel field x[17] is read.
                if (x.Count() >= 19)
                {
                    if (x[17] != active_channel)
                    {
                        if ((x[4] != "") && (x[6] != "") && (x[7] != ""))
                        {
                            double v_SR = double.Parse(x[4], CultureInfo.InvariantCulture);
                            // The slant range is clamped to a minimum of 0.1.
                            if (v_SR < 0.1) v_SR = 0.1;

                            double v_BG = double.Parse(x[6], CultureInfo.InvariantCulture);
                            double v_EL = double.Parse(x[7], CultureInfo.InvariantCulture);
                            // The horizontal range is the slant range times the cosine of the
                            // elevation. For example, a slant of 20 at 60° elevation gives a
                            // horizontal range of 10.
                            double range = v_SR * Math.Cos(v_EL * Math.PI / 180.0);

                            // The bearing is measured clockwise from north, so northing gains
                            // cos(bearing)·range and easting gains sin(bearing)·range. For
                            // example, a bearing of 90° at range 10 moves the point 10 east.
                            PointNE secondaryNE = new PointNE(TopsideGPSPos.Northing + Math.Cos(v_BG * Math.PI / 180.0) * range,
                                                             TopsideGPSPos.Easting + Math.Sin(v_BG * Math.PI / 180.0) * range);
                            PointLL secondaryLL = new PointLL(secondaryNE);

                            SendDatumToMap("SEC", secondaryLL.Lat, secondaryLL.Lon, -1, MapColorSecondary);
                        }
                    }
                }

                // With fewer than 18 fields the sync value is forced to 0. A non-numeric field
                // throws and goes to the catch.
                if (x.Count() >= 18)
                {
                    ROVLastSync = int.Parse(x[15]);
                }
                else
                {
                    ROVLastSync = 0;
                }

                // DoROVLStatusButton reads these flags. On a line with fewer than 12 fields the
                // x[11] read throws.
                ROVSlantRangeBlank = (x[4] == "");
                ROVHeadingBlank = (x[11] == "");

                // Without a range, bearing and elevation the fix is marked invalid. The method
                // returns before ROVPositionUpdated is set or the filter is stepped.
                if ((ROVSlantRangeBlank) || (x[6] == "") || (x[7] == ""))
                {
                    ROVSlantRangeLabel.Text = "Not seeing TX ping";
                    ROVSlantRangeLabel.BackColor = ColorError;

                    ROVPositionValid = false;

                    return;
                }

                ROVSlantRange = double.Parse(x[4], CultureInfo.InvariantCulture);
                if (ROVSlantRange < 0.1) ROVSlantRange = 0.1;
                ROVTrueBearing = double.Parse(x[6], CultureInfo.InvariantCulture);
                ROVTrueElevation = double.Parse(x[7], CultureInfo.InvariantCulture);
                ROVHorizontalRange = ROVSlantRange * Math.Cos(ROVTrueElevation * Math.PI / 180.0);
                // Converts the compass bearing to a math angle. Since sin(90° − B) = cos B, this
                // is the same offset as the secondary fix. For example, a bearing of 0 gives 90°,
                // which points due north.
                double rel_bearing = -ROVTrueBearing + 90.0;

                ROVLROVPosNE = new PointNE(TopsideGPSPos.Northing + Math.Sin(rel_bearing * Math.PI / 180.0) * ROVHorizontalRange,
                                           TopsideGPSPos.Easting + Math.Cos(rel_bearing * Math.PI / 180.0) * ROVHorizontalRange);

                if (!count_only)
                {
                    // Gating runs only for fixes on the channel selected in rovcmdWindow. On any
                    // other channel, ROVPositionValid keeps whatever value it had before.
                    String chanTest1 = rovcmdWindow.ChannelARadioButton.Checked ? "A" : "B";
                    if (x[17] == chanTest1)
                    {
                        // 2.0·Count/2 equals Count, so the gate radius grows with the history
                        // length. For example, 10 stored points give a radius of 10.
                        double radius = 2.0 * ROVLHistoryA.Count / 2;

                        double aNorth = ROVLROVPosNE.Northing;
                        double aEast = ROVLROVPosNE.Easting;
                        foreach (PointNE p in ROVLHistoryA)
                        {
                            aNorth += p.Northing;
                            aEast += p.Easting;
                        }
                        // The average includes the new fix itself, so the sum is divided by Count
                        // + 1.
                        double aNorthNE = aNorth / (ROVLHistoryA.Count + 1);
                        double aEastNE = aEast / (ROVLHistoryA.Count + 1);

                        PointNE avgPoint = new PointNE(aNorthNE, aEastNE);

                        // A fix outside the gate clears ROVPositionValid, so an outlier is not
                        // taken as valid.
                        ROVPositionValid = (Distance(ROVLROVPosNE, avgPoint) <= radius);

                        // Inserting at the front and removing the last entry keeps the list at a
                        // fixed length. An empty list stays empty, because its radius is 0 and its
                        // average equals the fix, so that fix passes.
                        ROVLHistoryA.Insert(0, ROVLROVPosNE);
                        ROVLHistoryA.RemoveAt(ROVLHistoryA.Count() - 1);
                    }
                }

                // This flag is set on both paths, and the count-only path clears it again further
                // down.
                ROVPositionUpdated = true;

                PointLL lROV = new PointLL(ROVLROVPosNE);
                // The flag is cleared on every line and set again only after a numbered marker has
                // been sent.
                PlotROVID = false;

                if (count_only)
                {
                    try
                    {
                        string ID = x[19];
                        int actualNumber = int.Parse(ID);
                        // The 16 entries repeat the same 8 colours. A number of 16 or more indexes
                        // past the end and throws, which the catch absorbs, so no marker is drawn
                        // and PlotROVID stays false.
                        var colors = new[] { "RED", "GREEN", "BLUE", "ORANGE", "VIOLET", "BROWN", "BLACK", "GRAY", "RED", "GREEN", "BLUE", "ORANGE", "VIOLET", "BROWN", "BLACK", "GRAY" };
                        // Only the numbered marker is shifted by debuglat and debuglon.
                        SendDatumToMap($"[{ID}]", lROV.Lat + debuglat, lROV.Lon + debuglon, 0, colors[actualNumber]);
                        PlotROVID = true;

                    }
                    catch (Exception e)
                    {
                        e.ToString();
                    }
                }
                else
                {
                    // The raw fix is drawn whenever its checkbox is ticked, but the filtered fix
                    // is drawn only after passing the gate.
                    if (MapROVLRawCheckbox.Checked) SendDatumToMap("ROVL-RAW", lROV.Lat, lROV.Lon, 0, MapColorROVLRaw);
                    if (ROVPositionValid)
                    {
                        if ((MapROVLFltCheckbox.Checked)) SendDatumToMap("ROVL-FLT", lROV.Lat, lROV.Lon, 0, MapColorROVLFilter);
                    }
                }

                if (ROVPositionValid)
                {
                    // The label shows the original field text, not the clamped value.
                    ROVSlantRangeLabel.Text = "Slant range: " + x[4];
                    ROVSlantRangeLabel.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                }
                else
                {
                    ROVSlantRangeLabel.Text = "Filter is blanking";
                    ROVSlantRangeLabel.BackColor = ColorWarning;
                }

                // Count-only lines clear both flags so the filter never sees them, and only normal
                // lines step the filter.
                if (count_only)
                {
                    ROVPositionValid = false;
                    ROVPositionUpdated = false;
                }
                else
                {
                    StepKalman("rov");
                }
            }
            catch (Exception ex)
            {
                ROVPositionValid = false;

                String exText = ex.ToString();
                // CR and LF are replaced with '~' so the whole stack trace fits on one log line.
                exText = exText.Replace('\r', '~');
                exText = exText.Replace('\n', '~');
                WriteLog("(ROV)Exception processing $USRTH: " + exText);
            }
        }

        private void ROVStatusButton_Click(object sender, EventArgs e)
        {
            TabControl.SelectedTab = ROVLRx;
        }

        private void InvokeROVStatusButton()
        {
            UIThreadSynchronizationContext.Post((o) => { DoROVLStatusButton(); }, EventArgs.Empty);
        }

        private void DoROVLStatusButton()
        {
            if (ROVSerialPort.IsOpen) ROVSerialPortStatusLabel.Text = "Com port " + ROVSerialPort.PortName + " is ready"; else ROVSerialPortStatusLabel.Text = "Com port is not ready";

            // The tests run in priority order. For example, a range of 350 with a blank heading
            // reports code 4, because the range test comes first.
            int det_stat = 0;
            if (ROVNoneRadio.Checked) det_stat = 1;
            else if (!ROVPresent) det_stat = 2;
            else
            {
                if (ROVSlantRangeBlank) det_stat = 3;
                else if (ROVSlantRange > 300.0) det_stat = 4;
                else if (ROVHeadingBlank) det_stat = 5;
                else if (ROVLastSync == -1) det_stat = 6;
                else if (ROVLastSync > 1 * 60 * 60) det_stat = 7;
                else
                    det_stat = 8;
            }

            // As with the GPS status, the labels are rebuilt only when the code changes.
            if (det_stat == previousROVDeterminedStatus) return;
            previousROVDeterminedStatus = det_stat;

            // All eleven lines are blanked first, so no text is left over from a longer message.
            ROVStat1Label.Text = "";
            ROVStat2Label.Text = "";
            ROVStat3Label.Text = "";
            ROVStat4Label.Text = "";
            ROVStat5Label.Text = "";
            ROVStat6Label.Text = "";
            ROVStat7Label.Text = "";
            ROVStat8Label.Text = "";
            ROVStat9Label.Text = "";
            ROVStat10Label.Text = "";
            ROVStat11Label.Text = "";

            ROVStat1Label.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            ROVStat2Label.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            ROVStat3Label.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            ROVStat4Label.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            ROVStat5Label.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            ROVStat6Label.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            ROVStat7Label.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            ROVStat8Label.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            ROVStat9Label.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            ROVStat10Label.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            ROVStat11Label.BackColor = System.Windows.Forms.Control.DefaultBackColor;

            switch (det_stat)
            {
                case 1:
                    ROVStat1Label.Text = "The ROVL serial interface is disabled";
                    ROVStat1Label.BackColor = ColorWarning;
                    ROVStat2Label.Text = "(check port selection radio buttons)";
                    ROVLStatusButton.BackColor = Color.Gray;
                    break;

                case 2:
                    ROVLStatusButton.BackColor = ColorError;
                    ROVStat1Label.Text = "The ROVL serial interface is enabled";
                    ROVStat2Label.Text = "We are not communicating with the ROVL Receiver";
                    ROVStat2Label.BackColor = ColorError;
                    ROVStat3Label.Text = "Possible issues:";
                    ROVStat4Label.Text = " - The correct COM port/baud rate not set or found";
                    ROVStat5Label.Text = " - The ROVL receiver was/is unplugged";
                    ROVStat6Label.Text = " - Still waiting for communications to start";
                    ROVStat7Label.Text = " - Other system problem like hardware failure (this is rare)";
                    break;

                case 3:
                    ROVLStatusButton.BackColor = ColorError;
                    ROVStat1Label.Text = "The ROVL serial interface is enabled";
                    ROVStat2Label.Text = "We are communicating with the ROVL Receiver";
                    ROVStat3Label.Text = "We are not detecting the ROVL Transmitter";
                    ROVStat3Label.BackColor = ColorError;
                    ROVStat4Label.Text = "Possible issues:";
                    ROVStat5Label.Text = " - The ROVL Transmitter is not powered";
                    ROVStat6Label.Text = " - The ROVL Transmitter and/or Receiver are not in the water";
                    ROVStat7Label.Text = " - No known distance sync command sent (non-autosync versions)";
                    ROVStat8Label.Text = " - No satellite lock on transmitter yet (autosync versions)";
                    ROVStat9Label.Text = " - Power was interrupted to the Transmitter (non-autosync versions)";
                    ROVStat10Label.Text = " - You may need to click the 'Hunt for Transmitter' button";
                    ROVStat11Label.Text = "   on the ROVL control window (non-autosync versions)";
                    break;

                case 4:
                    ROVLStatusButton.BackColor = ColorWarning;
                    ROVStat1Label.Text = "The ROVL serial interface is enabled";
                    ROVStat2Label.Text = "We are communicating with the ROVL Receiver";
                    ROVStat3Label.Text = "We are detecting the ROVL Transmitter";
                    ROVStat4Label.Text = "The ROVL slant range is suspicously high";
                    ROVStat4Label.BackColor = ColorWarning;
                    ROVStat5Label.Text = "Possible issues:";
                    ROVStat6Label.Text = " - Power may have been interrupted to the transmitter";
                    ROVStat7Label.Text = " - You may need to do the \"known distance\"";
                    ROVStat8Label.Text = " - sync again (non-autosync versions)";
                    break;

                case 5:
                    ROVLStatusButton.BackColor = ColorWarning;
                    ROVStat1Label.Text = "The ROVL serial interface is enabled";
                    ROVStat2Label.Text = "We are communicating with the ROVL Receiver";
                    ROVStat3Label.Text = "The ROVL IMU is not providing valid data";
                    ROVStat3Label.BackColor = ColorWarning;
                    ROVStat4Label.Text = "Possible issues:";
                    ROVStat5Label.Text = " - You may need to start or complete an IMU calibration";
                    ROVStat6Label.Text = " - There may be a hardware problem (this is rare)";
                    break;

                case 6:
                    ROVLStatusButton.BackColor = ColorWarning;
                    ROVStat1Label.Text = "The ROVL serial interface is enabled";
                    ROVStat2Label.Text = "We are communicating with the ROVL Receiver";
                    ROVStat3Label.Text = "Distance sync not completed";
                    ROVStat3Label.BackColor = ColorWarning;
                    ROVStat4Label.Text = "Possible issues:";
                    ROVStat5Label.Text = " - You have not yet done a distance sync (D) command (non-autosync)";
                    ROVStat6Label.Text = " - The autosync has not completed (autosync versions)";
                    ROVStat7Label.Text = "   Check satellite lock (autosync versions)";
                    break;

                case 7:
                    ROVLStatusButton.BackColor = ColorWarning;
                    ROVStat1Label.Text = "The ROVL serial interface is enabled";
                    ROVStat2Label.Text = "We are communicating with the ROVL Receiver";
                    ROVStat3Label.Text = "Distance sync may be stale";
                    ROVStat3Label.BackColor = ColorWarning;
                    ROVStat4Label.Text = "Possible issues:";
                    ROVStat5Label.Text = " - You have not yet done a distance sync (D) command (non-autosync)";
                    ROVStat6Label.Text = "   or autosync in the last hour";
                    break;

                case 8:
                    ROVLStatusButton.BackColor = ColorOK;
                    ROVStat1Label.Text = "The ROVL serial interface is enabled";
                    ROVStat2Label.Text = "We are communicating with the ROVL Receiver";
                    ROVStat3Label.Text = "The ROVL seems to be working properly";
                    break;
            }

        }
        /// <summary>
        /// Stores the first lat/lon pair where either magnitude exceeds
        /// MeasurementVarianceDVLHorizontalVelocity and lat is not exactly 100. Once LLOffsetFound
        /// is set, every later call returns at once. Because the fields are static, every
        /// TrackerWindow shares this one stored value.
        /// </summary>
        private static void SetLLOffset(double lat, double lon)
        {
            if (LLOffsetFound) return;

            if ((Math.Abs(lat) > MeasurementVarianceDVLHorizontalVelocity ||
                 Math.Abs(lon) > MeasurementVarianceDVLHorizontalVelocity) && !(lat == 100))
            {
                LLOffsetLat = lat;
                LLOffsetLon = lon;
                LLOffsetFound = true;
            }
        }

        /**
            <summary>Calculates the distance between two PointNE coordinates.</summary>
            */
        private double Distance(PointNE p1, PointNE p2)
        {
            // This is the straight-line distance in the northing/easting plane, and height is
            // ignored. UnpackUSRTH compares it with the gate radius.
            double north_delta = p1.Northing - p2.Northing;
            double east_delta = p1.Easting - p2.Easting;
            return Math.Sqrt(north_delta * north_delta + east_delta * east_delta);
        }


        /**
         <summary>Formats a Lat or Long coordinate with hemisphere sign</summary>
         */
        public string FormatLatLong(double deg, string neg, string pos, string separator = "", string degree_separator = " ") {
            // Degrees are padded to three digits, or to two when neg is "S" (a latitude). Minutes
            // are the fractional degrees times 60, with four decimals. For example, −48.1173 with
            // "S"/"N" and the default separators gives "48 07.0380S". Exactly 0 takes the neg
            // letter, because the test is deg > 0.
            string degree_fmt = "000";
            if (neg == "S") degree_fmt = "00";
            return Math.Truncate(Math.Abs(deg)).ToString(degree_fmt) + degree_separator + (((Math.Abs(deg) - Math.Floor(Math.Abs(deg))) * 60.0).ToString("00.0000", CultureInfo.InvariantCulture) + separator + ((deg > 0.0) ? (pos) : (neg)));
        }
    }
}
