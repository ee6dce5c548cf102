/*
 * Shows live inertial samples from the device and computes offset calibrations for its gyro,
 * magnetometer and accelerometer. Update parses each "$USIMU" message and redraws on a fresh
 * bitmap. It derives an orientation quaternion from magnetometer and accelerometer, then hands the
 * sample to ProcessGyro, ProcessMag and ProcessAcc. Each of these acts only while its own enabled
 * flag is set, and each Calc button handler sets just one of those flags. The gyro offset is the
 * negated mean of 300 samples. The magnetometer and accelerometer offsets are the negated center
 * of a least-squares sphere fit, which also updates the shared SphereRadius and MagSphereScale.
 * Offsets affect the display at once but reach the device only when a Commit handler sends YGYR,
 * YMAG or YACC through the parent window; YON and YOFF bracket the window's lifetime.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using MathNet.Numerics;
using System.Runtime;
using System.Numerics;
using Quaternion = System.Numerics.Quaternion;

namespace IxvoLin
{
    public partial class CIMUCalibrator : Form
    {
        /// <summary>
        /// Projection origin shared by DrawCube, DrawSphere and DrawAccelAxes. EraseImage
        /// recomputes it on every message, so it follows any change in picture box size.
        /// </summary>
        Point center;
        // Integration ignores time factor so scale is added to Gyr
        private const float GyrScale = 1.0f;        // radians

        // Gyro data collection control

        private const int GyroCalCount = 300;   // number of samples for gyro cal calculations 300=3s

        // Sphere data collection
        private const int SphereCalCount = 1000;    // Sphere of points for cal calculation
        /// <summary>
        /// A magnetometer reading is kept only when it lies more than this far, in raw sensor
        /// units, from the last kept point. Holding the device still therefore adds nothing to the
        /// sphere.
        /// </summary>
        private const float MinMagDist = 50.0f;     // distance between capture points

        // Gravity data collection control
        private const int AccBoxcarSize = 20;      // Average of 20 samples of acceleration

        // Adjustable parameters. You can change these at any time.
        static float half_edge = 100.0f;          // half the xyz with of the displayed cube

        // Hardware wired into the window
        private PictureBox pict;
        private Button CalcGyroButton;
        private ToolTip CIMUCalibratorToolTip;
        private Button CommitGyroButton;
        private Button CommitMagButton;
        private Button CloseButton;
        private Label GyrCalInfoLabel;
        private Button CalcMagButton;
        private Label MagCalInfoLabel;
        private Button CalcAccelButton;
        private Button CommitAccelButton;
        private Label AccCalInfoLabel;
        private Label OrientationLabel;
        private Button CancelCalculationButton;
        private Button EnoughPointsButton;

        float Radians(float degrees) { return degrees * (float)Math.PI / 180.0f; }

        /// <summary>
        /// Every outgoing device command goes through its SendROV. The constructor uses it
        /// immediately, so it must not be null.
        /// </summary>
        readonly ROVCommandWindow parent = null;
        /// <summary>
        /// Its CIMUCalibratorWindow reference is cleared when this form closes.
        /// </summary>
        readonly TrackerWindow tracker;
        /// <summary>
        /// Six gravity targets for the accelerometer pass. satisfied marks a target already
        /// captured, and axis_aligned asks DrawAccelAxes for the orange highlight for one frame.
        /// DrawAccelAxes places each bar from the letter and sign in position_name, so the names
        /// must keep the form sign-then-axis.
        /// </summary>
        StablePosition[] stablePositions = {
           new StablePosition("+Z", new Vector3( 0.0f,  0.0f,  1.0f), false, false),
           new StablePosition("-Z", new Vector3( 0.0f,  0.0f, -1.0f), false, false),
           new StablePosition("-Y", new Vector3( 1.0f,  0.0f,  0.0f), false, false),
           new StablePosition("+Y", new Vector3(-1.0f,  0.0f,  0.0f), false, false),
           new StablePosition("-X", new Vector3( 0.0f,  1.0f,  0.0f), false, false),
           new StablePosition("+X", new Vector3( 0.0f, -1.0f,  0.0f), false, false) };

        /// <summary>
        /// Perspective settings for ViewPoint. A point at depth z is scaled by
        /// window_dist/(z+center_z_offset), so at z=0 it is drawn at 200/400 = half size.
        /// </summary>
        float window_dist = 200;
        float center_z_offset = 400;
        /// <summary>
        /// Both are replaced by EraseImage on every message. Every drawing method draws through g,
        /// so drawing must happen after EraseImage within the same update.
        /// </summary>
        Bitmap pictImage = null;
        Graphics g = null;

        //--------------------Offsets to apply to raw sensor data--------------------
        Vector3 AccOffset = new Vector3(0, 0, 0);
        /// <summary>
        /// Added to raw gyro rates before integration. CalculateGyroCal sets it to the negated mean
        /// so that a still device integrates to about zero.
        /// </summary>
        Vector3 GyrOffset = new Vector3(0, 0, 0);
        /// <summary>
        /// Running per-axis sum of corrected rate times delta_t, which DrawCube uses as yaw, pitch
        /// and roll. Each new gyro calculation resets it to zero.
        /// </summary>
        Vector3 GyrPosition = new Vector3(0, 0, 0);
        /// <summary>
        /// Added to raw magnetometer readings for orientation and display. It is the negated fitted
        /// sphere center, so corrected readings sit around the origin.
        /// </summary>
        Vector3 MagOffset = new Vector3(0, 0, 0);

        // Gyro variables
        private List<Vector3> GyroCalPoints = new List<Vector3>();
        /// <summary>
        /// GyroCalCalculated keeps the mean from being recomputed on every message once 300 samples
        /// are held. GyroCalCommitted only changes the label text and the Commit button state.
        /// </summary>
        private bool GyroCalEnabled = false;
        private bool GyroCalCommitted = false;
        private bool GyroCalCalculated = false;

        // Magnetometer variables
        private List<Vector3> MagSphere = new List<Vector3>();
        /// <summary>
        /// Overwritten by every BestFitSphere call with 80% of half the picture width divided by
        /// the fitted radius. The sphere therefore fills the view whatever the scale of the
        /// readings.
        /// </summary>
        private float MagSphereScale = 0.01f;       // Display purposes
        private Vector3 LastMag = new Vector3(0, 0, 0);
        /// <summary>
        /// Radius from the latest BestFitSphere call. It is read by DiscardOutliers and the mag
        /// label, and an accelerometer fit overwrites it as well.
        /// </summary>
        private float SphereRadius = 1.0f;
        private bool MagCalEnabled = false;
        private bool MagCalCommitted = false;
        private bool MagCalCalculated = false;
        /// <summary>
        /// Cleared once the magnetometer set is complete, so no further points are added after the
        /// calculation.
        /// </summary>
        private bool MagCalCollecting = false;

        // Accelerometer variables
        private List<Vector3> AccSphere = new List<Vector3>();
        /// <summary>
        /// Sliding window of the most recent AccBoxcarSize samples. The stability checks run only
        /// while it is full.
        /// </summary>
        private List<AccRecord> AccBoxcar = new List<AccRecord>();
        private bool AccCalEnabled = false;
        private bool AccelCalCommitted = false;

        /// <summary>
        /// Pairs an acceleration with the gyro vector from the same message. Update passes the raw
        /// gyro reading, so gyro_pos holds rates, not an integrated position.
        /// </summary>
        class AccRecord
        {
            public Vector3 acc;
            public Vector3 gyro_pos;
            public AccRecord(Vector3 acc, Vector3 gyr) { this.acc = acc; this.gyro_pos = gyr; }
        };

        class StablePosition
        {
          public string position_name;
          public Vector3 position;
          public bool satisfied;
          public bool axis_aligned;
          public StablePosition(string position_name, Vector3 position, bool satisfied, bool axis_aligned)
          { this.position_name = position_name; this.position = position; this.satisfied = satisfied; this.axis_aligned = axis_aligned;  }
        }

        /// <summary>
        /// Plane through the origin. DistanceToPoint is a true distance only for a unit normal, and
        /// BodyOrientation normalizes the vector before building the plane.
        /// </summary>
        class Plane
        {
            private Vector3 _normal;
            public Plane(Vector3 n) { _normal = n; }

            float Dot(Vector3 a, Vector3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }
            public float DistanceToPoint(Vector3 P) { return Dot(_normal, P); }
            /// <summary>
            /// Removes the component of P along the normal. For example, normal (0,0,1) and
            /// P=(0.6,0,0.8) give (0.6,0,0).
            /// </summary>
            public Vector3 NearestPoint(Vector3 P) { return P - DistanceToPoint(P) * _normal; }
        };

        // Display cube
        Vector3[] cube = {
          new Vector3(-half_edge, -half_edge,  half_edge), new Vector3(half_edge, -half_edge, half_edge),
          new Vector3(half_edge,  half_edge,  half_edge), new Vector3(-half_edge,  half_edge, half_edge),
          new Vector3(-half_edge, -half_edge,  half_edge), new Vector3(-half_edge, -half_edge, -half_edge),
          new Vector3(half_edge, -half_edge, -half_edge), new Vector3(half_edge,  half_edge, -half_edge),
          new Vector3(-half_edge, half_edge, -half_edge), new Vector3(-half_edge, -half_edge, -half_edge),
          new Vector3(half_edge, -half_edge, -half_edge), new Vector3(half_edge, -half_edge, half_edge),
          new Vector3(half_edge, half_edge, half_edge), new Vector3(half_edge, half_edge, -half_edge),
          new Vector3(-half_edge, half_edge, -half_edge), new Vector3(-half_edge, half_edge,  half_edge)};

        /// <summary>
        /// Recomputed from magnetometer and accelerometer on every message. DrawSphere uses it to
        /// turn the point cloud as the device turns.
        /// </summary>
        Quaternion orientation = new Quaternion();
        /// <summary>
        /// Each of these is put on the picture box when its calibration starts. SetUpTooltips
        /// installs DefaultTooltip at construction.
        /// </summary>
        string GyroCalTooltip = "The red cube shows the integration of the\ngyros. After gyro calibration this cube should be\nsteady if the device is steady. If the cube is moving\nAFTER the CALIBRATION CALCULATION you need to re-calculate\nthe gyro calibration.";
        string MagCalTooltip = "The lines show the magnetometer sphere projected onto a flat\nsurface. The goal is to rotate the device to fill in the sphere\naround the origin. Rotate the device randomly in all axes until the\nsphere seems complete and it stops shifting as you move the device.\n";
        string AccelCalTooltip = "The axes show the six principal gravity axes. The goal is to move\nthe device to align the device axes with gravity axes. The device\nneeds to be held stable for about a second at each axis.\nThe red lines show the device signal at each device axis. To align\nthe device axis with a world axis, move the device until one axis signal\nis at maximum and the other two are at minumum. When you are close\nenough, the world axis background will turn orange. You then need to\nhold the device steady for about one second while remaining aligned.\nWhen you have satisfied this, the world axis backgraound will turn green.\n\nIf a world axis is shown in gray, that means it still needs to be\ncompleted. When all six axes are completed, you will be able to\ncommit the data.";
        string DefaultTooltip = "This window is for visualization of the CIMU calibration\nprocess. CIMU = Compact Inertial Masurement Unit system.\n\nYou can calibrate just the gyros, just the magnetometers,\njust the accels, or any combination including none.\n\nYou need to have a stable platform to calibrate the gyros\nor accelerometers. These seldom need calibration. See manual\n\nMagnetometers need to be calibrated when moving to a\ndifferent geographic area than the last calibration, or when\nyou change any fixed soft iron or ferrous objects that are\nclose to the receiver/transceiver. See manual.\n\nRemember calculated calibration data does not take effect until\ncommitted.";

        /// <summary>
        /// Sends YON before the form is built, and shows the form itself, so callers need not call
        /// Show.
        /// </summary>
        public CIMUCalibrator(ROVCommandWindow Parent, TrackerWindow Tracker)
        {
            parent = Parent;
            tracker = Tracker;
            parent.SendROV("YON");      // Turn on CIMU messages
            // Must come before EraseImage, which sizes its bitmap from pict and reads CloseButton.
            InitializeComponent();
            EraseImage();
            SetUpTooltips();
            Show();
        }

        /// <summary>
        /// Raised however the form closes, including by CloseButton, so YOFF is always sent once
        /// the form is closed.
        /// </summary>
        private void CIMUCalibrator_FormClosed(object sender, FormClosedEventArgs e)
        {
            parent.SendROV("YOFF");     // Turn off CIMU messages
            tracker.CIMUCalibratorWindow = null;
        }

        /// <summary>
        /// Called from ROVCommandWindow.cs when there is a log event.
        /// </summary>
        public void Update(string s)
        {
            // Fields after the tag are delta_t, then acceleration, magnetometer and gyro, each as
            // X, Y, Z. Splitting on '*' as well keeps any text after it out of the gyro Z field.
            string[] split_string = s.Split(new Char[] { ',', '*' });
            // Other messages return before erasing, so the last picture stays on screen.
            if (split_string[0] != "$USIMU") return;

            // Every accepted message starts a blank picture. Only the active calibration draws on
            // it afterwards, so with none running the view stays empty.
            EraseImage();

            Vector3 acc, mag, gyr;
            float delta_t = 0.0f;
            // A short or unparsable message throws here (IndexOutOfRange or FormatException), and
            // the whole sample is dropped. No offset or collection list changes. The numbers use
            // a '.' decimal point whatever the current culture.
            try
            {
                delta_t = float.Parse(split_string[1], CultureInfo.InvariantCulture);
                acc.X = float.Parse(split_string[2], CultureInfo.InvariantCulture);
                acc.Y = float.Parse(split_string[3], CultureInfo.InvariantCulture);
                acc.Z = float.Parse(split_string[4], CultureInfo.InvariantCulture);
                mag.X = float.Parse(split_string[5], CultureInfo.InvariantCulture);
                mag.Y = float.Parse(split_string[6], CultureInfo.InvariantCulture);
                mag.Z = float.Parse(split_string[7], CultureInfo.InvariantCulture);
                gyr.X = float.Parse(split_string[8], CultureInfo.InvariantCulture);
                gyr.Y = float.Parse(split_string[9], CultureInfo.InvariantCulture);
                gyr.Z = float.Parse(split_string[10], CultureInfo.InvariantCulture);
            }
            catch (Exception ex) { ex.ToString(); return; }

            // Must precede ProcessMag, which draws the sphere rotated by this orientation.
            orientation = BodyOrientation(mag, acc);
            ProcessGyro(gyr, delta_t);
            ProcessMag(mag);
            ProcessAcc(acc, gyr);
        }

        /// <summary>
        /// Normalizes the offset-corrected acceleration and uses it as the vertical axis. It
        /// projects the normalized field onto the plane perpendicular to that axis and renormalizes
        /// it as the horizontal field axis. The cross product of the two gives the third axis,
        /// completing an orthonormal basis that QuaternionFromBasisVectors turns into a rotation.
        /// </summary>
        Quaternion BodyOrientation(Vector3 mag, Vector3 acc)
        {
            Vector3 acc_cal = acc + AccOffset;
            acc_cal = acc_cal / acc_cal.Length();

            Vector3 mag_cal = mag + MagOffset;
            mag_cal = mag_cal / mag_cal.Length();

            Plane horizontal_plane = new Plane(acc_cal);
            mag_cal = horizontal_plane.NearestPoint(mag_cal);
            mag_cal = mag_cal / mag_cal.Length();

            Vector3 Eastward = Vector3.Cross(mag_cal, acc_cal);
            Eastward = Eastward / Eastward.Length();

            // The basis vectors become the rows of the rotation matrix in the order Eastward,
            // field, vertical.
            var q = QuaternionFromBasisVectors(Eastward, mag_cal, acc_cal);
            q *= Quaternion.CreateFromYawPitchRoll(0, Radians(180), 0);     // Make sure upward Y axis is positve acc.Z
            return q;
        }

        /// <summary>
        /// Process a gyro sample
        /// </summary>
        /// <param name="gyr">Raw sample xyz radians per second</param>
        /// <param name="delta_t">Milliseconds since last sample</param>
        void ProcessGyro(Vector3 gyr, float delta_t)
        {
            // Nothing, not even the cube, is drawn unless a gyro calibration is running.
            if (GyroCalEnabled)
            {
                // Collect enough points for calculation
                if (GyroCalPoints.Count < GyroCalCount)
                    GyroCalPoints.Add(gyr);

                // Check for enough points
                if (GyroCalPoints.Count >= GyroCalCount)
                {
                    // Enough has been collected, or been calculated 
                    CalcGyroButton.Enabled = true;      // Allow restart
                    // Re-enabled on every message once the sample set is full, so the other
                    // calibrations can be started again.
                    CalcMagButton.Enabled = true;
                    CalcAccelButton.Enabled = true;
                    // The mean is computed only once per collection, and the label then shows the
                    // same offset on every later message.
                    if (GyroCalCalculated == false)
                    {
                        CalculateGyroCal();
                        GyroCalCalculated = true;
                    }
                    // After CommitGyroButton_Click sets the flag, the next message switches the
                    // label and disables Commit. GyroCalEnabled stays true, so this branch keeps
                    // running.
                    if (GyroCalCommitted == false)
                    {
                        GyrCalInfoLabel.Text = string.Format("Gyro cal calculated\n({0:#.####}, {1:#.####}, {2:#.####})",
                            GyrOffset.X, GyrOffset.Y, GyrOffset.Z);
                        CommitGyroButton.Enabled = true;
                    }
                    else
                    {
                        GyrCalInfoLabel.Text = string.Format("Gyro cal committed\n({0:#.####}, {1:#.####}, {2:#.####})",
                            GyrOffset.X, GyrOffset.Y, GyrOffset.Z);
                        CommitGyroButton.Enabled = false;
                    }
                }
                else
                {
                    GyrCalInfoLabel.Text = string.Format("Collecting {0} of {1}", GyroCalPoints.Count, GyroCalCount);
                }

                // Integrate gyro to show spinning cube and watch it not move after calibration
                GyrPosition.X += (gyr.X + GyrOffset.X) * delta_t;
                GyrPosition.Y += (gyr.Y + GyrOffset.Y) * delta_t;
                GyrPosition.Z += (gyr.Z + GyrOffset.Z) * delta_t;
                // Until an offset is calculated, GyrOffset keeps its previous value (zero at
                // start), so the cube drifts with the raw bias.
                DrawCube(GyrPosition * GyrScale);
            }
        }

        void ProcessMag(Vector3 mag)
        {
            // There are four states.
            // 1. Not cal not committed, not enabled
            // 2. Not cal not committed, enabled, not collecting
            // 3. Not cal not committed, enabled, collecting, calculated
            // 4. Cal committed

            if (MagCalEnabled)
            {
                // While collecting, the list is held at SphereCalCount by dropping the oldest
                // point before any add.
                if (!MagCalCalculated)
                {
                    if (MagSphere.Count >= SphereCalCount)
                        MagSphere.RemoveAt(0);      // least recent first

                    // Distance gate: with the last kept point at (100,0,0), a reading at
                    // (130,40,0) is exactly 50 away. That is not more than MinMagDist, so it is
                    // skipped.
                    if (MagCalCollecting && Distance(mag, LastMag) > MinMagDist)
                    {
                        MagSphere.Add(mag);
                        LastMag = mag;
                        // A sphere fit has four unknowns. The running fit starts at six points and
                        // gives the live offset the operator watches settle.
                        if (MagSphere.Count > 5)
                        {
                            MagOffset = BestFitSphere(MagSphere) * -1f;
                        }
                    }
                }
                // Triggers as soon as 999 points are held. From then on MagCalCalculated blocks
                // both further collection and another run of this block.
                if (!MagCalCalculated && MagSphere.Count >= (SphereCalCount-1))
                {
                    // Enough has been collected 
                    DiscardOutliers(MagSphere, limit: 0.3f);
                    MagOffset = BestFitSphere(MagSphere) * -1f;
                    CommitMagButton.Enabled = true;
                    CancelCalculationButton.Enabled = false;

                    CalcMagButton.Enabled = true;      // Allow restart
                    CalcAccelButton.Enabled = true;
                    CalcGyroButton.Enabled = true;
                    MagCalCalculated = true;
                    MagCalCollecting = false;
                }
                // The sphere is drawn from two points up. Its radial line goes to the newest
                // point.
                if (MagSphere.Count > 1)
                {
                    DrawSphere(orientation, MagSphere[MagSphere.Count - 1]);
                    if(MagCalCommitted==false && MagCalCalculated==false)
                        MagCalInfoLabel.Text = string.Format("{4} of {5},\n R={3:####}, O=({0:####}, {1:####}, {2:####})",
                            MagOffset.X, MagOffset.Y, MagOffset.Z, SphereRadius, MagSphere.Count+2, SphereCalCount);
                    else if (MagCalCommitted == false && MagCalCalculated==true) MagCalInfoLabel.Text = string.Format("Mag Cal Calc Completed\n R={3:####}, O=({0:####}, {1:####}, {2:####})",
                            MagOffset.X, MagOffset.Y, MagOffset.Z, SphereRadius, MagSphere.Count+2, SphereCalCount);
                    else if (MagCalCommitted == true) MagCalInfoLabel.Text = string.Format("Mag Cal Committed" );
                    else MagCalInfoLabel.Text = "Huh?";
                }
            }
        }

        /// <summary>
        /// Captures each of the six stable positions from a full, steady window. Once all six are
        /// captured, it fits a sphere to every captured sample to get AccOffset.
        /// </summary>
        void ProcessAcc(Vector3 acc, Vector3 gyr)
        {
            // There are four states.
            // 1. Not cal not committed, not enabled
            // 2. Not cal not committed, enabled, <no points>
            // 3. Not cal not committed, enabled, data collection, calculated
            // 4. Cal committed

            if (AccCalEnabled==false)
                return;


            AccRecord accRecord = new AccRecord(acc, gyr);

            // Debounce acceleration and gyro
            if (AccBoxcar.Count >= AccBoxcarSize)
            {
                // After the first 20 messages, each message drops the oldest record and adds the
                // newest, so the window always spans the latest 20 samples.
                AccBoxcar.RemoveAt(0);      // Remove oldest
                AccBoxcar.Add(accRecord);
            } else
                AccBoxcar.Add(accRecord);


            // True on every message from the twentieth on, so the checks and drawing below run
            // once per message after that.
            if(AccBoxcar.Count==AccBoxcarSize)
            {
                // check for gyro stability using gyro delta position from first sample
                Vector3 gyro_position = AccBoxcar[0].gyro_pos; // Reference position
                // Largest distance of any window record's gyro vector from the first record's.
                // Since these are raw rates, a value under 0.03 means the rate stayed nearly
                // constant over 20 samples.
                float gyro_position_offset = 0;
                for (int i = 1; i < AccBoxcar.Count; i++)
                {

                    Vector3 g_p = AccBoxcar[i].gyro_pos;
                    float dif = (gyro_position - g_p).Length();
                    gyro_position_offset = Math.Max(dif, gyro_position_offset);
                }
                // Check for excess rotation
                bool gyro_still = gyro_position_offset < 0.03f;

                // Check for excess acceleration
                bool motion_free = false;
                // Forget about the 60Hz motor noise, it's hardly anything and we are sampling so fast I don't know the noise profile
                float accel_val = acc.Length();
                // Judged on the newest sample only: it is set when one axis carries nearly all of
                // the magnitude. For (0,0,1000), 1000*1.001=1001 > 1000, so it is set. For
                // (50,0,1000) the length is about 1001.25, so it is not.
                if (Math.Abs(acc.X) * 1.001 > accel_val) motion_free = true;
                if (Math.Abs(acc.Y) * 1.001 > accel_val) motion_free = true;
                if (Math.Abs(acc.Z) * 1.001 > accel_val) motion_free = true;

                // Find nearest stable position
                float dpos_closest = 0;
                int index_closest = -1;
                for (int i = 0; i < stablePositions.Count(); i++)
                {
                    float dpos = (acc - stablePositions[i].position).Length();
                    if(dpos>dpos_closest)
                    {
                        dpos_closest = dpos;
                        index_closest = i;
                    }
                }

                // Compose label for status text
                string remain = "";
                string done = "";
                // Lists captured and remaining names for the label. axis_aligned is cleared for
                // every position here, so orange lasts only for the frame in which it is set
                // below.
                foreach (var s in stablePositions)
                {
                    if (s.satisfied == false) remain = remain + s.position_name + " ";
                    else done = done + s.position_name + " ";
                    s.axis_aligned = false;     // Disable notion of axis aligned next frame
                }

                // Every later branch replaces this text except the one that captures a position in
                // this frame.
                AccCalInfoLabel.Text = stablePositions[index_closest].position_name;
                // Check for completion
                if (remain=="")
                {
                    // We have enough points
                    AccOffset = BestFitSphere(AccSphere) * -1f;     // There should be points in every direction...
                    // Once all six are captured, AccOffset is refitted from AccSphere on every
                    // full window until a new Calc or Cancel clears AccCalEnabled. Each refit also
                    // overwrites SphereRadius and MagSphereScale.
                    string t = "Accel cal calculated";
                    if(AccelCalCommitted)
                        t = "Accel cal committed";
                    else
                        CommitAccelButton.Enabled = true;

                    AccCalInfoLabel.Text = string.Format("{3}\n({0:0.##}, {1:0.##}, {2:0.##})", AccOffset.X, AccOffset.Y, AccOffset.Z, t);
                }
                else
                {
                    // If we are approaching we change color
                    if (stablePositions[index_closest].satisfied || !motion_free)
                        AccCalInfoLabel.Text = "Seeking axes: "+remain+ "\nAlready have axes "+done;
                    else if(motion_free && !gyro_still)
                    {
                        // Marks the position orange for this frame only, because the loop above
                        // clears axis_aligned on the next full window.
                        AccCalInfoLabel.Text = "Approaching "+ stablePositions[index_closest].position_name + " axis\nbut not yet stable";
                        stablePositions[index_closest].axis_aligned = motion_free;  // Show as orange
                    }
                    else if(motion_free & gyro_still)
                    {
                        // This is good, add these values to the sphere
                        stablePositions[index_closest].satisfied = true;
                        // The whole window is added, so each captured position contributes 20
                        // samples and all six give 120 points for the fit.
                        foreach (AccRecord ar in AccBoxcar)
                            AccSphere.Add(ar.acc);
                    }
                }

                // Bar colors show progress: gray still needed, orange approaching, green captured.
                DrawAccelAxes(acc, center, stablePositions);    // Colors show progress
            }
        }

        #region Rotation Utilities

        /// <summary>
        /// Return the roll inn Euler space
        /// </summary>
        float Roll(Quaternion q)
        {
            // Standard roll about X from the quaternion, using atan2 of the two matrix terms so
            // the result covers the full range -pi to pi.
            float Yy = 2 * (q.W * q.X + q.Y * q.Z);
            float Xx = 1 - 2 * (q.X * q.X + q.Y * q.Y);
            return (float)Math.Atan2(Yy, Xx);
        }

        /// <summary>
        /// Return the Pitch in Euler space
        /// </summary>
        float Pitch(Quaternion q)
        {
            float pi = (float)Math.PI;

            // Rounding can push the value just past ±1. It is clamped to ±pi/2, with the same sign
            // as the Asin branch, so Asin is never given an out-of-domain argument and never
            // returns NaN.
            float sinp = 2 * (q.W * q.Y - q.Z * q.X);
            if (Math.Abs(sinp) >= 1) return sinp < 0 ? pi / 2 : pi / -2;
            return -(float)Math.Asin(sinp);
        }

        /// <summary>
        /// Return the Yaw in Euler space
        /// </summary>
        float Yaw(Quaternion Q)
        {
            float W = Q.W;
            float X = Q.X;
            float Y = Q.Y;
            float Z = Q.Z;
            float S;
            // Heading terms of the standard yaw formula. Atan2 keeps the quadrant, so the result
            // spans -pi to pi.
            S = 2.0f * (W * Z + X * Y);
            float T = 1.0f - 2.0f * (Y * Y + Z * Z);
            return (float)Math.Atan2(S, T);
        }

        /// <summary>
        /// Converts a rotation matrix whose rows are the three axes into a quaternion. It branches
        /// on the largest of W, X, Y or Z so the square root argument stays well above zero and the
        /// divisions stay stable.
        /// </summary>
        Quaternion QuaternionFromBasisVectors(Vector3 x_axis, Vector3 y_axis, Vector3 z_axis)
        {
            Quaternion q;
            q = new Quaternion();

            float m00 = x_axis.X;
            float m01 = x_axis.Y;
            float m02 = x_axis.Z;
            float m10 = y_axis.X;
            float m11 = y_axis.Y;
            float m12 = y_axis.Z;
            float m20 = z_axis.X;
            float m21 = z_axis.Y;
            float m22 = z_axis.Z;


            float trace = (m00 + m11) + m22;
            // Example: identity axes give trace 3, so s=2, W=1 and X=Y=Z=0.
            if (trace > 0f)
            {
                float s = (float)Math.Sqrt(trace + 1f);
                q.W = s * 0.5f;
                s = 0.5f / s;
                q.X = (m12 - m21) * s;
                q.Y = (m20 - m02) * s;
                q.Z = (m01 - m10) * s;
            }
            else if ((m00 > m11) && (m00 > m22))
            {
                // Reached when m00 is the largest diagonal term, so X is the largest component and
                // is computed from the root. The others come from sums and differences of
                // off-diagonal terms.
                float s = (float)Math.Sqrt(((1f + m00) - m11) - m22);
                float invS = 0.5f / s;
                q.X = 0.5f * s;
                q.Y = (m01 + m10) * invS;
                q.Z = (m02 + m20) * invS;
                q.W = (m12 - m21) * invS;
            }
            else if (m11 > m22)
            {
                float s = (float)Math.Sqrt(((1f + m11) - m00) - m22);
                float invS = 0.5f / s;
                q.X = (m10 + m01) * invS;
                q.Y = 0.5f * s;
                q.Z = (m21 + m12) * invS;
                q.W = (m20 - m02) * invS;
            }
            else
            {
                float s = (float)Math.Sqrt(((1f + m22) - m00) - m11);
                float invS = 0.5f / s;
                q.X = (m20 + m02) * invS;
                q.Y = (m21 + m12) * invS;
                q.Z = 0.5f * s;
                q.W = (m01 - m10) * invS;
            }
            return q;
        }

        #endregion

        #region Drawing Utilities
        /// <summary>
        /// Draws S centered in a box-sized square whose center lands on p. The rotation is applied
        /// first, then the translation is appended, so the box is rotated about the origin and then
        /// moved into place.
        /// </summary>
        void CenterText(Graphics g, Font font, Brush brush, Point p, string S, float angle, int box = 199)
        {
            int size_width = box;
            int size_height = box;

            // Paint on the bitmap
            Rectangle rect = new Rectangle(0, 0, size_width, size_height);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            g.RotateTransform(angle);

            // Only 0, 90 and -90 degrees are handled, and any other angle throws. With angle 0,
            // box 199 and p=(400,300), the box's top-left is (301,201), because 199/2 is 99 in
            // integer arithmetic.
            if (angle == 90)
                g.TranslateTransform(p.X - size_width / 2 + size_width, p.Y - size_height / 2, System.Drawing.Drawing2D.MatrixOrder.Append);
            else if (angle == -90)
                g.TranslateTransform((p.X - size_width / 2), (p.Y - size_height / 2 + size_height), System.Drawing.Drawing2D.MatrixOrder.Append);
            else if (angle == 0)
                g.TranslateTransform((p.X - size_width / 2), (p.Y - size_height / 2), System.Drawing.Drawing2D.MatrixOrder.Append);
            else throw new Exception("Unimplemented angle in CenterText");

            g.DrawString(S, font, brush, rect, format);
            // Undoes the rotation and translation so later drawing on the shared g is unaffected.
            g.ResetTransform();
            format.Dispose();
        }

        void DrawAccelAxes(Vector3 acc, Point scr_center, StablePosition []stablePositions)
        {
            // A bar of full length represents 1 g. With the picture at 776 pixels high, center.Y
            // is 388-50=338, so one_g is 152.
            int one_g = (int)(scr_center.Y*0.45f);
            int delt = 100;
            int span = 150;
             Pen pen = new Pen(Color.LightGray, 12);
            Pen pen2 = new Pen(Color.Green, 12);
            Pen pen3 = new Pen(Color.Orange, 18);
            Pen pen4 = new Pen(Color.Red, 6);
            Pen pen5 = new Pen(Color.Gray, 1);

            // Y axis is inverted to make things less confusing when server is verual

            foreach (var s in stablePositions)
            {
                int shift_x = 0;        // Centered
                int shift_y = 1;        // Assume positive
                // Pen priority: green for a captured position wins over orange for an aligned one,
                // and gray is used otherwise.
                Pen p = pen;
                if (s.axis_aligned)
                    p = pen3;
                if (s.position_name.Contains("X")) shift_x = -delt;     // Left of center
                if (s.position_name.Contains("Z")) shift_x = delt;      // Right of center
                if (s.satisfied) p = pen2;                              // Green if satysfied
                if (s.position_name.Contains("-")) shift_y = -1;        // Negative axes point down
                g.DrawLine(p, new Point(scr_center.X + shift_x, scr_center.Y),
                              new Point(scr_center.X + shift_x, scr_center.Y - one_g * shift_y));
                
            }

            // Adding a char header to the CenterText function looks messy, just do six steps
            Font fnt = new Font(FontFamily.GenericSansSerif, 14);
            SolidBrush brush = new SolidBrush(Color.Blue);
            // Labels sit AccBoxcarSize, that is 20 pixels, beyond each bar's tip, with X on the
            // left, Y in the middle and Z on the right.
            CenterText(g, fnt, brush, new Point(scr_center.X - delt, scr_center.Y + one_g+ AccBoxcarSize), "-X", 0, 199);
            CenterText(g, fnt, brush, new Point(scr_center.X - delt, scr_center.Y - one_g - AccBoxcarSize), "+X", 0, 199);
            CenterText(g, fnt, brush, new Point(scr_center.X, scr_center.Y + one_g + AccBoxcarSize), "-Y", 0, 199);
            CenterText(g, fnt, brush, new Point(scr_center.X, scr_center.Y - one_g - AccBoxcarSize), "+Y", 0, 199);
            CenterText(g, fnt, brush, new Point(scr_center.X + delt, scr_center.Y + one_g + AccBoxcarSize), "-Z", 0, 199);
            CenterText(g, fnt, brush, new Point(scr_center.X + delt, scr_center.Y - one_g - AccBoxcarSize), "+Z", 0, 199);

            // Normalized so each red bar shows the share of gravity on one axis, scaled to one_g.
            acc /= acc.Length();

            // Negative Z could be a problem. If Magnetometer data is OK we don't need Mag values from Acc
            g.DrawLine(pen5, new Point(scr_center.X - span, scr_center.Y), new Point(scr_center.X + span, scr_center.Y));

            // The left bar shows acc.Y and the middle bar acc.X. The right bar shows acc.Z with
            // the opposite sign, so positive Z extends downward.
            g.DrawLine(pen4, new Point(scr_center.X - delt, scr_center.Y), new Point(scr_center.X - delt, (int)(scr_center.Y - acc.Y * one_g)));
            g.DrawLine(pen4, new Point(scr_center.X, scr_center.Y), new Point(scr_center.X, (int)(scr_center.Y - acc.X * one_g)));
            g.DrawLine(pen4, new Point(scr_center.X + delt, scr_center.Y), new Point(scr_center.X + delt, (int)(scr_center.Y + acc.Z * one_g)));
            pen.Dispose(); pen2.Dispose(); pen3.Dispose(); pen4.Dispose(); pen5.Dispose(); fnt.Dispose(); brush.Dispose();
        }

        /// <summary>
        /// Runs three passes. Each pass refits the sphere and removes points whose distance from
        /// the center differs from the radius by more than limit as a fraction, then halves limit.
        /// From 0.3 the passes use 0.3, 0.15 and 0.075.
        /// </summary>
        void DiscardOutliers(List<Vector3> Sphere, float limit = 0.1f)
        {
            // iterate 3 times
            for (int iter = 0; iter < 3; iter++)
            {
                // center and radius of sphere
                Vector3 r = BestFitSphere(Sphere);
                // Read after the fit because BestFitSphere stores the radius in SphereRadius
                // rather than returning it.
                float best_R = SphereRadius;

                int i = 0;
                while (i < Sphere.Count)
                {
                    // Example: with radius 500, a point 640 from the center has error 0.28. It
                    // survives the first pass at 0.3 but is removed in the second at 0.15.
                    Vector3 c = Sphere[i] - r;
                    float rr = c.Length();
                    float err = Math.Abs(rr - best_R) / best_R;
                    if (err > limit)
                    {
                        Sphere.RemoveAt(i);
                    }
                    else i++;
                }
                // The index advances only when a point is kept, so removal never skips the next
                // point.
                limit *= 0.5f;
            }
        }

        /// <summary>
        /// Averages the raw samples, so any previous offset does not bias the new one.
        /// </summary>
        void CalculateGyroCal()
        {
            float sumx = 0, sumy = 0, sumz = 0;
            for (int i = 0; i < GyroCalPoints.Count; i++)
            {
                sumx += GyroCalPoints[i].X;
                sumy += GyroCalPoints[i].Y;
                sumz += GyroCalPoints[i].Z;
            }
            // Negated so adding it to a raw rate cancels the bias. A mean rate of 0.02 gives an
            // offset of -0.02.
            GyrOffset.X = -sumx / GyroCalPoints.Count;
            GyrOffset.Y = -sumy / GyroCalPoints.Count;
            GyrOffset.Z = -sumz / GyroCalPoints.Count;

            // Restarts the cube at rest so any remaining drift after calibration is easy to see.
            GyrPosition = new Vector3(0, 0, 0);
        }

        /// <summary>
        /// Draw the spinning cube for gyro visualization
        /// </summary>
        void DrawCube(Vector3 rotation)
        {
            Pen red = new Pen(Color.Red, 1);

            // The X, Y and Z sums are used as yaw, pitch and roll. The 16 cube vertices form one
            // connected path, which DrawPolygon3D draws as lines.
            var quat = Quaternion.CreateFromYawPitchRoll(rotation.X, rotation.Y, rotation.Z);
            Vector3[] new_cube = new Vector3[cube.Length];
            for (int i = 0; i < cube.Length; i++)
                new_cube[i] = Vector3.Transform(cube[i], quat);
            DrawPolygon3D(g, center, new_cube, window_dist, center_z_offset, red);
            red.Dispose();
        }

        /// <summary>
        /// Each stored point is offset-corrected, rotated by the current orientation, scaled by
        /// MagSphereScale and projected.
        /// </summary>
        void DrawSphere(Quaternion rotation, Vector3 radial)
        {
            Pen dark = new Pen(Color.DarkGray, 3);
            Pen light = new Pen(Color.LightGray, 4);
            Pen blue = new Pen(Color.Blue, 1);

            // Multiplying by the identity rotation from zero angles leaves the orientation
            // unchanged.
            var quat = rotation * Quaternion.CreateFromYawPitchRoll(0, 0, 0);
            for (int i = 0; i < MagSphere.Count; i++)
            {
                Vector3 t = Vector3.Transform(MagSphere[i] + MagOffset, quat) * MagSphereScale;

                Point p = ViewPoint(t, center, window_dist, center_z_offset);
                p.X -= 3;
                p.Y -= 3;
                // Points with positive or zero depth use the darker pen, which gives a cue for the
                // front and back of the sphere.
                Pen pen = t.Z >= 0 ? dark : light;

                Rectangle rect = new Rectangle(p, new Size(5, 5));
                g.DrawEllipse(pen, rect);
            }

            // The radial line to the newest reading is shown only while points are still being
            // collected.
            if (MagCalCalculated==false)
                g.DrawLine(blue, ViewPoint(new Vector3(), center, window_dist, center_z_offset),
                             ViewPoint(Vector3.Transform(radial + MagOffset, quat) * MagSphereScale, center, window_dist, center_z_offset));
            dark.Dispose(); light.Dispose(); blue.Dispose();
        }

        /// <summary>
        /// Allocates a new bitmap sized to the picture box for every message and disposes the
        /// previous bitmap and its Graphics. center sits a button height above the middle to leave
        /// room for the controls.
        /// </summary>
        void EraseImage()
        {
            System.GC.Collect();
            g?.Dispose();
            // pict.Image is pointed at the new bitmap before the old one is disposed, so the
            // control never holds a disposed image.
            Bitmap old = pictImage;
            pictImage = new Bitmap(pict.Width, pict.Height);
            g = Graphics.FromImage(pictImage);
            g.Clear(CloseButton.BackColor);
            center = new Point(pictImage.Width / 2, pictImage.Height / 2 - CloseButton.Height);
            pict.Image = pictImage;
            old?.Dispose();
        }

        /// <summary>
        /// Simple perspective. Example: p=(100,50,0) with dist 200 and offset 400 gives scale 0.5,
        /// so the point lands at center plus (50,25).
        /// </summary>
        Point ViewPoint(Vector3 p, Point center, float dist, float z_offset)
        {
            float z = p.Z;
            float x = p.X;
            float y = p.Y;

            float scale = dist / (z + z_offset);
            Point P = new Point((int)(x * scale) + center.X, (int)(y * scale) + center.Y);

            return P;
        }

        /// <summary>
        /// Draws an open polyline through the points in order, and does nothing with fewer than
        /// two.
        /// </summary>
        void DrawPolygon3D(Graphics gc, Point center, Vector3[] points, float distance, float z_offset, Pen pen)
        {
            if (points.Length < 2) return;
            Point last = ViewPoint(points[0], center, distance, z_offset);
            for (int i = 1; i < points.Length; i++)
            {
                Point now = ViewPoint(points[i], center, distance, z_offset);
                gc.DrawLine(pen, last, now);
                last = now;
            }
        }
        #endregion

        #region Button Handlers
        /// <summary>
        /// Closing raises FormClosed, which sends YOFF and detaches the window from the tracker.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CommitMagButton_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Do you want to commit magnetometer calibration data?\nThis cannot be undone.",
                 "Commit Magnetometer Calibration", MessageBoxButtons.OKCancel);
            if (result == DialogResult.Cancel)
                return;

            // InvariantCulture keeps '.' as the decimal point whatever the PC's regional settings.
            parent.SendROV(string.Format(CultureInfo.InvariantCulture, "YMAG {0}, {1}, {2}", MagOffset.X, MagOffset.Y, MagOffset.Z));
            MagCalInfoLabel.Text = "Magnetometer Calibration\nSent";
            // Collection stays off after the calculation, so ProcessMag keeps drawing the kept
            // sphere but adds no points.
            MagCalCalculated = false;       // So we can do more if we want
            MagCalCommitted = true;
            CommitMagButton.Enabled = false;
        }

        private void CommitGyroButton_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Do you want to commit gyro calibration data?\nThis cannot be undone.",
                 "Commit Gyro Calibration", MessageBoxButtons.OKCancel);
            if (result == DialogResult.Cancel)
                return;

            // ProcessGyro reads this flag on the next message to switch the label and disable
            // Commit.
            GyroCalCommitted = true;
            parent.SendROV(string.Format(CultureInfo.InvariantCulture, "YGYR {0}, {1}, {2}", GyrOffset.X, GyrOffset.Y, GyrOffset.Z));
        }

        /// <summary>
        /// All Calc buttons stay disabled until ProcessGyro re-enables them after 300 samples, or
        /// until Cancel.
        /// </summary>
        private void CalGyroButton_Click(object sender, EventArgs e)
        {
            // Stop all data collection 
            CalcAccelButton.Enabled = false;
            CalcMagButton.Enabled = false;
            CalcGyroButton.Enabled = false;
            CommitAccelButton.Enabled = false;
            CommitGyroButton.Enabled = false;
            CommitAccelButton.Enabled = false;
            CancelCalculationButton.Enabled = true;


            // Start gyro only data collection
            GyroCalEnabled = true;
            MagCalEnabled = false;
            MagCalCollecting = false;
            AccCalEnabled = false;
            // Clearing the points and both flags makes ProcessGyro collect anew and compute a
            // fresh mean.
            GyroCalPoints.Clear();
            GyroCalCommitted = false;
            GyroCalCalculated = false;
            
            CIMUCalibratorToolTip.SetToolTip(pict, GyroCalTooltip);
        }

        /// <summary>
        /// MagOffset keeps its previous value until the running fit replaces it at six points, so
        /// orientation and the sphere use the old offset meanwhile.
        /// </summary>
        private void CalcMagCalButton_Click(object sender, EventArgs e)
        {
            // Stop all data collection
            CalcAccelButton.Enabled = false;
            CalcMagButton.Enabled = false;
            CalcGyroButton.Enabled = false;
            CommitAccelButton.Enabled = false;
            CommitGyroButton.Enabled = false;
            CommitAccelButton.Enabled = false;
            CancelCalculationButton.Enabled = true;

            // Start mag only data collection
            GyroCalEnabled = false;
            MagCalEnabled = true;
            MagCalCollecting = true;
            AccCalEnabled = false;
            // Starts an empty set. The 999-point completion and the capture-first distance gate
            // both count from here.
            MagSphere.Clear();
            MagCalCommitted = false;
            MagCalCalculated = false;
            MagCalInfoLabel.Text = "Waiting for motion\nto start";

            CIMUCalibratorToolTip.SetToolTip(pict, MagCalTooltip);
        }

        /// <summary>
        /// AccOffset keeps its previous value while positions are collected. ProcessAcc never
        /// re-enables the Calc buttons, so only Commit or Cancel brings them back.
        /// </summary>
        private void CalcAccelButton_Click(object sender, EventArgs e)
        {
            // Stop all data collection
            CalcAccelButton.Enabled = false;
            CalcMagButton.Enabled = false;
            CalcGyroButton.Enabled = false;
            CommitAccelButton.Enabled = false;
            CommitGyroButton.Enabled = false;
            CommitAccelButton.Enabled = false;
            CancelCalculationButton.Enabled = true;

            // Start gravity only data collection
            GyroCalEnabled = false;
            MagCalEnabled = false;
            MagCalCollecting = false;
            AccCalEnabled = true;
            // Both lists are cleared and every stable position starts unsatisfied again.
            foreach (var s in stablePositions) { s.satisfied = false; s.axis_aligned = false; }
            // The boxcar is cleared too, so the first checks wait for 20 new samples.
            AccSphere.Clear();
            AccBoxcar.Clear();
            AccelCalCommitted = false;

            CIMUCalibratorToolTip.SetToolTip(pict, AccelCalTooltip);
        }

        /// <summary>
        /// After confirmation, sends the current AccOffset and re-enables the Calc buttons, which
        /// ProcessAcc does not do itself.
        /// </summary>
        private void CommitAccelButton_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Do you want to commit accelerometer calibration data?\nThis cannot be undone.",
                 "Commit Accelerometer Calibration", MessageBoxButtons.OKCancel);
            if (result == DialogResult.Cancel)
                return;

            // Stop all data collection
            CommitAccelButton.Enabled = false;

            AccelCalCommitted = true;
            // AccCalEnabled stays true, so ProcessAcc keeps refitting and now labels the result as
            // committed.
            CalcAccelButton.Enabled = true;
            CalcMagButton.Enabled = true;
            CalcGyroButton.Enabled = true;
            parent.SendROV(string.Format(CultureInfo.InvariantCulture, "YACC {0}, {1}, {2}", AccOffset.X, AccOffset.Y, AccOffset.Z));
        }

        /// <summary>
        /// Stops every collection but keeps the offsets already computed, which still feed
        /// orientation and the display. Only the active calibration's label is changed, and the
        /// picture box tooltip is not restored.
        /// </summary>
        private void CancelCalculationButton_Click(object sender, EventArgs e)
        {
            if (MagCalEnabled)
                MagCalInfoLabel.Text = "Calculation canceled";
            if (AccCalEnabled)
                AccCalInfoLabel.Text = "Calculation canceled";
            if (GyroCalEnabled) 
                GyrCalInfoLabel.Text = "Calculation canceled";


            CalcAccelButton.Enabled = true;
            CalcMagButton.Enabled = true;
            CalcGyroButton.Enabled = true;
            CommitAccelButton.Enabled = false;
            CommitGyroButton.Enabled = false;
            CommitAccelButton.Enabled = false;
            CancelCalculationButton.Enabled = false;
            GyroCalEnabled = false;
            MagCalEnabled = false;
            MagCalCollecting = false;
            AccCalEnabled = false;
        }

        private void EnoughPointsButton_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Math Utilities
        /// <summary>
        /// Least-squares sphere fit made linear by writing |p|^2 = 2c·p + d, where d = r^2 - |c|^2.
        /// Solves for c and d, then recovers the radius. Example: points on a sphere of radius 5
        /// centered at (10,0,0) give B=(10,0,0,-75), so r^2 = 100 - 75 = 25.
        /// </summary>
        Vector3 BestFitSphere(List<Vector3> Values)
        {
            try
            {
                int n = Values.Count;

                // One row per point: twice each coordinate plus a constant 1 for d.
                var M = MathNet.Numerics.LinearAlgebra.Matrix<float>.Build.Dense(n, 4);
                var v = MathNet.Numerics.LinearAlgebra.Vector<float>.Build.Dense(n);

                for (int i = 0; i < n; i++)
                {
                    M[i, 0] = Values[i].X * 2;
                    M[i, 1] = Values[i].Y * 2;
                    M[i, 2] = Values[i].Z * 2;
                    M[i, 3] = 1;

                    v[i] = Values[i].X * Values[i].X + Values[i].Y * Values[i].Y + Values[i].Z * Values[i].Z;
                }
                // Solves the normal equations for the four unknowns: center X, Y, Z and d.
                var B = MathNet.Numerics.LinearRegression.MultipleRegression.NormalEquations(M, v);
                // |c|^2 + d gives r^2 back from the linear form.
                float radius_squared = B[0] * B[0] + B[1] * B[1] + B[2] * B[2] + B[3];
                SphereRadius = (float)Math.Sqrt(radius_squared);

                // Integer halving comes first: a width of 813 gives 406, then 324.8 pixels for the
                // fitted radius on screen.
                float halfscreen = pict.Size.Width / 2 * 0.8f;
                MagSphereScale = halfscreen / SphereRadius;


                Vector3 sphere_center = new Vector3(B[0], B[1], B[2]);

                return sphere_center;

            }
            catch (Exception ex) { ex.ToString(); }

            // On any exception the zero vector is returned, and SphereRadius and MagSphereScale
            // keep their previous values.
            return new Vector3(0, 0, 0);
        }

        /// <summary>
        /// Straight-line distance between two readings, used by the magnetometer spacing gate.
        /// </summary>
        float Distance(Vector3 p1, Vector3 p2)
        {
            return (float)Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y) + (p1.Z - p2.Z) * (p1.Z - p2.Z));
        }
        #endregion

        /// <summary>
        /// Called once from the constructor. The Calc handlers later replace only the picture box
        /// tooltip.
        /// </summary>
        private void SetUpTooltips()
        {
            CIMUCalibratorToolTip.SetToolTip(pict, DefaultTooltip);
            CIMUCalibratorToolTip.SetToolTip(CalcGyroButton, "This starts a data collection and calculation process.\nBefore clicking this button ensure the device is firmly\nin a fixed position and leave alone while data is\ncollected. Boats are usually not stable enough.\nIt is much better to not calibrate the gyros than to\ncalibrate them when the device is moving even slightly.\n\nClicking this does not commit the calibration result to\nthe device.");
            CIMUCalibratorToolTip.SetToolTip(CalcMagButton, "This starts a data collection and calculation process.\nBefore clicking this button be ready to move the device\naround in space. Slow rotations around the long axis in\nall six world axes are good, followed by random movements.\nThe 'Commit Gyro Cal' button lights up when data collection\nis completed.\n\nClicking this does not commit the calibration result to\nthe device.");
            CIMUCalibratorToolTip.SetToolTip(CommitGyroButton, "When a gyro calibration is calculated, clicking this button\nwill send the results to the device. You cannot undo this\naction.\n\nIt is much better to not calibrate the gyros than to\ncalibrate them when the device is moving even slightly.");
            CIMUCalibratorToolTip.SetToolTip(CommitMagButton, "Clicking this button will send the magnetic offset\ncalculation results to the device.\nYou cannot undo this action.");
            CIMUCalibratorToolTip.SetToolTip(CloseButton, "Clicking this button will close the window.\nAny uncommitted data will be discarded.");
            CIMUCalibratorToolTip.SetToolTip(CalcAccelButton, "This starts a data collection and calculation process.\nBefore clicking this button ensure you have a location\nwhere you can place the device in fixed positions aligned\nwith gravity. Boats are usually not stable enough.\nYou won't be able to complete the data collection if\nyou can't hold the device in a stable position.\n\nClicking this does not commit the calibration result to\nthe device.");
            CIMUCalibratorToolTip.SetToolTip(CommitAccelButton, "Clicking this button will send the accelerometer\noffset calculation results to the device.\nYou cannot undo this action.");
            CIMUCalibratorToolTip.SetToolTip(CancelCalculationButton, "Clicking this button will cancel data collection\nfor the calibration calculation.");
            CIMUCalibratorToolTip.SetToolTip(EnoughPointsButton, "Click this if you think you have enough points\nfor a good calibration calculation");
        }
    }
}
