/*
 * Splits each $DVEXT text message into fields and writes them to a fixed two-column grid of
 * caption and value labels, adding plain-language notes for bottom lock and GPS status. The
 * constructor stores the owning TrackerWindow and attaches tooltips. Update is then called once
 * per message and keeps a running count. Moving the window asks the owner to save persistence.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxvoLin
{
    /// <summary>
    /// Decodes and displays the most recent $DVEXT message from the DVL, one label per field.
    /// </summary>
    public class DVEXTWindow : Form
    {
        /// <summary>
        /// The connected DVL type, written by the DVL command window when it learns the model
        /// ("" until then). The main window reads it for its status text.
        /// </summary>
        public string i_am = "";

        /// <summary>
        /// Set in the constructor and needed by the move handler to save persistence.
        /// </summary>
        TrackerWindow parent = null;
        /// <summary>
        /// Advanced only after every field has been written, so a short or failing message leaves
        /// the displayed count unchanged.
        /// </summary>
        int message_count = 0;

        /// <summary>
        /// Indexes into the array made by splitting a message on ',' and '*'. Element 0 is the tag.
        /// Fields with no stated meaning are shown by number.
        /// </summary>
        public const int BOTTOM_LOCK = 1;
        public const int GPS_STATUS = 2;
        public const int IMU_STATUS = 3;
        public const int FIELD_4 = 4;
        public const int FIELD_5 = 5;
        public const int HEADING = 6;
        public const int FIELD_7 = 7;
        public const int FIELD_8 = 8;
        public const int ALTITUDE = 9;
        public const int VELOCITY_NORTH = 10;
        public const int VELOCITY_EAST = 11;
        public const int LONGITUDE = 12;
        public const int LATITUDE = 13;
        public const int ELAPSED_TIME = 14;
        public const int FURTHER_FIELDS = 15;

        private System.ComponentModel.IContainer components = null;
        private Label BottomLockCaption;
        private Label BottomLockLabel;
        private Label GPSStatusCaption;
        private Label GPSStatusLabel;
        private Label IMUStatusCaption;
        private Label IMUStatusLabel;
        private Label Field4Caption;
        private Label Field4Label;
        private Label Field5Caption;
        private Label Field5Label;
        private Label HeadingCaption;
        private Label HeadingLabel;
        private Label Field7Caption;
        private Label Field7Label;
        private Label Field8Caption;
        private Label Field8Label;
        private Label AltitudeCaption;
        private Label AltitudeLabel;
        private Label VelocityNorthCaption;
        private Label VelocityNorthLabel;
        private Label VelocityEastCaption;
        private Label VelocityEastLabel;
        private Label LongitudeCaption;
        private Label LongitudeLabel;
        private Label LatitudeCaption;
        private Label LatitudeLabel;
        private Label ElapsedTimeCaption;
        private Label ElapsedTimeLabel;
        private Label FurtherFieldsCaption;
        private Label FurtherFieldsLabel;
        private Label MessageCountCaption;
        private Label MessageCountLabel;
        private ToolTip DVEXTToolTip;

        public DVEXTWindow(TrackerWindow Parent)
        {
            InitializeComponent();
            parent = Parent;

            DVEXTToolTip.SetToolTip(BottomLockLabel, "T when the DVL has bottom lock.");
            DVEXTToolTip.SetToolTip(GPSStatusLabel, "GPS of the DVL: A = has fix, V = present without fix,\nanything else = no GPS.");
            DVEXTToolTip.SetToolTip(FurtherFieldsLabel, "The fields after the elapsed time, as sent, separated by commas.");
        }

        /// <summary>
        /// Fields are written to labels one at a time, so a message that is too short updates the
        /// labels before the missing field and then stops silently.
        /// </summary>
        public void Update(string s)
        {
            // The title is set before Split, so a null s still updates the title and then lands in
            // the empty catch with no label changed.
            try
            {
                // Rebuilt on every message so that a model learned after the window opened shows
                // up once i_am is non-empty.
                Text = i_am == "" ? "DVEXT Window" : "DVEXT Window (" + i_am + ")";
                // Splitting on both ',' and '*' makes the checksum a separate last element, so
                // indexes up to ELAPSED_TIME match the comma fields; for example, "$DVEXT,T,A"
                // gives ss[0] = "$DVEXT", ss[1] = "T" and ss[2] = "A".
                string[] ss = s.Split(new char[] { ',', '*' });

                // Only an exact "T" counts as locked; "t", "F" or an empty field all show "(not
                // locked)".
                BottomLockLabel.Text = ss[BOTTOM_LOCK] + (ss[BOTTOM_LOCK] == "T" ? " (locked)" : " (not locked)");
                // "A" and "V" are replaced by fixed text. Any other value, including an empty one,
                // is kept and followed by "(no GPS)".
                if (ss[GPS_STATUS] == "A")
                    GPSStatusLabel.Text = "A (has fix)";
                else if (ss[GPS_STATUS] == "V")
                    GPSStatusLabel.Text = "V (no fix)";
                else
                    GPSStatusLabel.Text = ss[GPS_STATUS] + " (no GPS)";
                IMUStatusLabel.Text = ss[IMU_STATUS];
                Field4Label.Text = ss[FIELD_4];
                Field5Label.Text = ss[FIELD_5];
                HeadingLabel.Text = ss[HEADING];
                Field7Label.Text = ss[FIELD_7];
                Field8Label.Text = ss[FIELD_8];
                AltitudeLabel.Text = ss[ALTITUDE];
                VelocityNorthLabel.Text = ss[VELOCITY_NORTH];
                VelocityEastLabel.Text = ss[VELOCITY_EAST];
                LongitudeLabel.Text = ss[LONGITUDE];
                LatitudeLabel.Text = ss[LATITUDE];
                ElapsedTimeLabel.Text = ss[ELAPSED_TIME];

                // The checksum after '*' is left out of the further fields.
                string[] data = s.Split('*')[0].Split(',');
                // Example: with 17 comma fields before '*' (indexes 0 to 16), the label shows
                // fields 15 and 16 joined by a comma. With 15 fields or fewer, it shows "--".
                FurtherFieldsLabel.Text = data.Length > FURTHER_FIELDS ? String.Join(",", data, FURTHER_FIELDS, data.Length - FURTHER_FIELDS) : "--";
                // Post-increment, so the first message displays 0.
                MessageCountLabel.Text = (message_count++).ToString();
            }
            catch { }
        }

        /// <summary>
        /// Every move persists settings through the parent, so dragging triggers many saves.
        /// </summary>
        private void DVEXTWindow_LocationChanged(object sender, EventArgs e)
        {
            parent.SavePersistence();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the ToolTip created with it, so disposing the container also
            // disposes the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static void SetupLabel(Label label, string name, int x, int y, int width, int tabIndex, string text)
        {
            label.AutoSize = false;
            label.Location = new Point(x, y);
            label.Name = name;
            label.Size = new Size(width, 17);
            label.TabIndex = tabIndex;
            label.Text = text;
        }

        /// <summary>
        /// Rows are 20 pixels apart starting at y = 12, with captions at x = 12 and values at x =
        /// 170. SetupLabel turns AutoSize off so each label keeps its fixed size. The
        /// further-fields label is then made 51 pixels high to hold several lines, which is why the
        /// message count row sits at y = 352.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.BottomLockCaption = new Label();
            this.BottomLockLabel = new Label();
            this.GPSStatusCaption = new Label();
            this.GPSStatusLabel = new Label();
            this.IMUStatusCaption = new Label();
            this.IMUStatusLabel = new Label();
            this.Field4Caption = new Label();
            this.Field4Label = new Label();
            this.Field5Caption = new Label();
            this.Field5Label = new Label();
            this.HeadingCaption = new Label();
            this.HeadingLabel = new Label();
            this.Field7Caption = new Label();
            this.Field7Label = new Label();
            this.Field8Caption = new Label();
            this.Field8Label = new Label();
            this.AltitudeCaption = new Label();
            this.AltitudeLabel = new Label();
            this.VelocityNorthCaption = new Label();
            this.VelocityNorthLabel = new Label();
            this.VelocityEastCaption = new Label();
            this.VelocityEastLabel = new Label();
            this.LongitudeCaption = new Label();
            this.LongitudeLabel = new Label();
            this.LatitudeCaption = new Label();
            this.LatitudeLabel = new Label();
            this.ElapsedTimeCaption = new Label();
            this.ElapsedTimeLabel = new Label();
            this.FurtherFieldsCaption = new Label();
            this.FurtherFieldsLabel = new Label();
            this.MessageCountCaption = new Label();
            this.MessageCountLabel = new Label();
            this.DVEXTToolTip = new ToolTip(this.components);
            this.SuspendLayout();

            SetupLabel(this.BottomLockCaption, "BottomLockCaption", 12, 12, 150, 0, "1 Bottom lock");
            SetupLabel(this.BottomLockLabel, "BottomLockLabel", 170, 12, 180, 1, "--");
            SetupLabel(this.GPSStatusCaption, "GPSStatusCaption", 12, 32, 150, 2, "2 GPS status");
            SetupLabel(this.GPSStatusLabel, "GPSStatusLabel", 170, 32, 180, 3, "--");
            SetupLabel(this.IMUStatusCaption, "IMUStatusCaption", 12, 52, 150, 4, "3 IMU status");
            SetupLabel(this.IMUStatusLabel, "IMUStatusLabel", 170, 52, 180, 5, "--");
            SetupLabel(this.Field4Caption, "Field4Caption", 12, 72, 150, 6, "Field 4");
            SetupLabel(this.Field4Label, "Field4Label", 170, 72, 180, 7, "--");
            SetupLabel(this.Field5Caption, "Field5Caption", 12, 92, 150, 8, "Field 5");
            SetupLabel(this.Field5Label, "Field5Label", 170, 92, 180, 9, "--");
            SetupLabel(this.HeadingCaption, "HeadingCaption", 12, 112, 150, 10, "6 Heading");
            SetupLabel(this.HeadingLabel, "HeadingLabel", 170, 112, 180, 11, "--");
            SetupLabel(this.Field7Caption, "Field7Caption", 12, 132, 150, 12, "Field 7");
            SetupLabel(this.Field7Label, "Field7Label", 170, 132, 180, 13, "--");
            SetupLabel(this.Field8Caption, "Field8Caption", 12, 152, 150, 14, "Field 8");
            SetupLabel(this.Field8Label, "Field8Label", 170, 152, 180, 15, "--");
            SetupLabel(this.AltitudeCaption, "AltitudeCaption", 12, 172, 150, 16, "9 Altitude");
            SetupLabel(this.AltitudeLabel, "AltitudeLabel", 170, 172, 180, 17, "--");
            SetupLabel(this.VelocityNorthCaption, "VelocityNorthCaption", 12, 192, 150, 18, "10 Velocity north");
            SetupLabel(this.VelocityNorthLabel, "VelocityNorthLabel", 170, 192, 180, 19, "--");
            SetupLabel(this.VelocityEastCaption, "VelocityEastCaption", 12, 212, 150, 20, "11 Velocity east");
            SetupLabel(this.VelocityEastLabel, "VelocityEastLabel", 170, 212, 180, 21, "--");
            SetupLabel(this.LongitudeCaption, "LongitudeCaption", 12, 232, 150, 22, "12 Longitude");
            SetupLabel(this.LongitudeLabel, "LongitudeLabel", 170, 232, 180, 23, "--");
            SetupLabel(this.LatitudeCaption, "LatitudeCaption", 12, 252, 150, 24, "13 Latitude");
            SetupLabel(this.LatitudeLabel, "LatitudeLabel", 170, 252, 180, 25, "--");
            SetupLabel(this.ElapsedTimeCaption, "ElapsedTimeCaption", 12, 272, 150, 26, "14 Elapsed time");
            SetupLabel(this.ElapsedTimeLabel, "ElapsedTimeLabel", 170, 272, 180, 27, "--");
            SetupLabel(this.FurtherFieldsCaption, "FurtherFieldsCaption", 12, 292, 150, 28, "Fields 15 on");
            SetupLabel(this.FurtherFieldsLabel, "FurtherFieldsLabel", 170, 292, 180, 29, "--");
            this.FurtherFieldsLabel.Size = new Size(180, 51);
            SetupLabel(this.MessageCountCaption, "MessageCountCaption", 12, 352, 150, 30, "Message Count");
            SetupLabel(this.MessageCountLabel, "MessageCountLabel", 170, 352, 180, 31, "--");
            // 
            // DVEXTToolTip
            // 
            this.DVEXTToolTip.AutoPopDelay = 15000;
            this.DVEXTToolTip.InitialDelay = 500;
            this.DVEXTToolTip.ReshowDelay = 100;
            // 
            // DVEXTWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(364, 381);
            this.ControlBox = false;
            this.Controls.Add(this.MessageCountLabel);
            this.Controls.Add(this.MessageCountCaption);
            this.Controls.Add(this.FurtherFieldsLabel);
            this.Controls.Add(this.FurtherFieldsCaption);
            this.Controls.Add(this.ElapsedTimeLabel);
            this.Controls.Add(this.ElapsedTimeCaption);
            this.Controls.Add(this.LatitudeLabel);
            this.Controls.Add(this.LatitudeCaption);
            this.Controls.Add(this.LongitudeLabel);
            this.Controls.Add(this.LongitudeCaption);
            this.Controls.Add(this.VelocityEastLabel);
            this.Controls.Add(this.VelocityEastCaption);
            this.Controls.Add(this.VelocityNorthLabel);
            this.Controls.Add(this.VelocityNorthCaption);
            this.Controls.Add(this.AltitudeLabel);
            this.Controls.Add(this.AltitudeCaption);
            this.Controls.Add(this.Field8Label);
            this.Controls.Add(this.Field8Caption);
            this.Controls.Add(this.Field7Label);
            this.Controls.Add(this.Field7Caption);
            this.Controls.Add(this.HeadingLabel);
            this.Controls.Add(this.HeadingCaption);
            this.Controls.Add(this.Field5Label);
            this.Controls.Add(this.Field5Caption);
            this.Controls.Add(this.Field4Label);
            this.Controls.Add(this.Field4Caption);
            this.Controls.Add(this.IMUStatusLabel);
            this.Controls.Add(this.IMUStatusCaption);
            this.Controls.Add(this.GPSStatusLabel);
            this.Controls.Add(this.GPSStatusCaption);
            this.Controls.Add(this.BottomLockLabel);
            this.Controls.Add(this.BottomLockCaption);
            this.MaximumSize = new Size(380, 420);
            this.MinimumSize = new Size(380, 420);
            this.Name = "DVEXTWindow";
            this.Text = "DVEXT Window";
            this.LocationChanged += new EventHandler(this.DVEXTWindow_LocationChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
