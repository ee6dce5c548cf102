/*
 * Takes one NMEA text line at a time through Update, splits it on commas and the asterisk, and
 * writes each RMC field to its own label, reformatting the time and date on the way. Any other
 * sentence only replaces the other-sentence text. The index constants map positions in the split
 * array to labels, and a running counter counts every call, RMC or not. The form is laid out in
 * code by InitializeComponent using a shared label helper. Every position change is passed to the
 * owning tracker window to be saved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxvoLin
{
    /// <summary>
    /// Decodes and displays the most recent $GPRMC/$GNRMC sentence. Other sentences it is given
    /// are shown as text. Used for the topside GPS and, as a second instance, for the "Output
    /// Reflection" of the sentences the program sends.
    /// </summary>
    public class GPRMCWindow : Form
    {
        /// <summary>
        /// Set in the constructor and needed by the move handler to save persistence.
        /// </summary>
        TrackerWindow parent = null;
        /// <summary>
        /// Never reset; it counts every sentence passed to Update, whether or not it is an RMC
        /// sentence.
        /// </summary>
        int message_count = 0;

        /// <summary>
        /// Indexes into the array made by splitting a sentence on ',' and '*'. Element 0 is the
        /// tag; the element after '*' is the checksum.
        /// </summary>
        public const int UTC_TIME = 1;
        public const int STATUS = 2;
        public const int LATITUDE = 3;
        public const int LATITUDE_HEMISPHERE = 4;
        public const int LONGITUDE = 5;
        public const int LONGITUDE_HEMISPHERE = 6;
        public const int SPEED_KNOTS = 7;
        public const int COURSE = 8;
        public const int DATE = 9;
        public const int MAGNETIC_VARIATION = 10;
        public const int MAGNETIC_VARIATION_DIRECTION = 11;

        private System.ComponentModel.IContainer components = null;
        private Label SentenceCaption;
        private Label SentenceLabel;
        private Label TimeCaption;
        private Label TimeLabel;
        private Label StatusCaption;
        private Label StatusLabel;
        private Label LatitudeCaption;
        private Label LatitudeLabel;
        private Label LongitudeCaption;
        private Label LongitudeLabel;
        private Label SpeedCaption;
        private Label SpeedLabel;
        private Label CourseCaption;
        private Label CourseLabel;
        private Label DateCaption;
        private Label DateLabel;
        private Label MagVarCaption;
        private Label MagVarLabel;
        private Label ChecksumCaption;
        private Label ChecksumLabel;
        private Label MessageCountCaption;
        private Label MessageCountLabel;
        private Label OtherSentenceCaption;
        private Label OtherSentenceLabel;
        private ToolTip GPRMCToolTip;

        public GPRMCWindow(TrackerWindow Parent)
        {
            InitializeComponent();
            parent = Parent;

            GPRMCToolTip.SetToolTip(StatusLabel, "A = valid fix, V = warning (no valid fix).");
            GPRMCToolTip.SetToolTip(OtherSentenceLabel, "The most recent sentence that is not an RMC sentence, as received.");
        }

        /// <summary>
        /// An RMC sentence is written to the labels one field at a time, so a sentence that is too
        /// short updates the labels before the missing field and then stops silently. Any other
        /// sentence is shown as text.
        /// </summary>
        public void Update(string s)
        {
            try
            {
                // Sentences sent by the program end in CRLF.
                s = s.Trim();
                // Post-increment, so the label shows the count before this sentence: the first
                // sentence displays 0 and the tenth displays 9.
                MessageCountLabel.Text = (message_count++).ToString();
                // Splitting on '*' as well makes the checksum the last element whatever the field
                // count. Empty fields stay as empty strings, so the positions of later fields
                // never shift.
                string[] ss = s.Split(new char[] { ',', '*' });
                if ((ss[0] != "$GPRMC") && (ss[0] != "$GNRMC"))
                {
                    OtherSentenceLabel.Text = s;
                    return;
                }
                SentenceLabel.Text = ss[0];
                string t = ss[UTC_TIME];
                // A time such as "123519.00" becomes "12:35:19.00", because everything after the
                // seconds digits is kept as is. A field shorter than 6 characters, including an
                // empty one, shows "--".
                TimeLabel.Text = t.Length >= 6 ? t.Substring(0, 2) + ":" + t.Substring(2, 2) + ":" + t.Substring(4) : "--";
                // Any status other than "A", including an empty field, is shown followed by "(not
                // valid)".
                if (ss[STATUS] == "A")
                    StatusLabel.Text = "A (valid)";
                else
                    StatusLabel.Text = ss[STATUS] + " (not valid)";
                LatitudeLabel.Text = ss[LATITUDE] + " " + ss[LATITUDE_HEMISPHERE];
                LongitudeLabel.Text = ss[LONGITUDE] + " " + ss[LONGITUDE_HEMISPHERE];
                SpeedLabel.Text = ss[SPEED_KNOTS];
                CourseLabel.Text = ss[COURSE];
                string d = ss[DATE];
                // The date must be exactly 6 characters, ddmmyy; for example "230394" becomes
                // "23/03/94". Anything else shows "--".
                DateLabel.Text = d.Length == 6 ? d.Substring(0, 2) + "/" + d.Substring(2, 2) + "/" + d.Substring(4, 2) : "--";
                MagVarLabel.Text = ss[MAGNETIC_VARIATION] + " " + ss[MAGNETIC_VARIATION_DIRECTION];
                // The checksum is read only when the sentence contains a '*'; without one, the
                // last element would be a data field.
                ChecksumLabel.Text = s.Contains("*") ? ss[ss.Length - 1] : "--";
            }
            catch { }
        }

        /// <summary>
        /// Every move persists settings through the parent, so dragging triggers many saves.
        /// </summary>
        private void GPRMCWindow_LocationChanged(object sender, EventArgs e)
        {
            parent.SavePersistence();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoSize is turned off so the given width holds, and every label gets the same height of
        /// 17. The other-sentence label is resized after this call.
        /// </summary>
        private static void SetupLabel(Label label, string name, int x, int y, int width, int tabIndex, string text)
        {
            label.AutoSize = false;
            label.Location = new Point(x, y);
            label.Name = name;
            label.Size = new Size(width, 17);
            label.TabIndex = tabIndex;
            label.Text = text;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SentenceCaption = new Label();
            this.SentenceLabel = new Label();
            this.TimeCaption = new Label();
            this.TimeLabel = new Label();
            this.StatusCaption = new Label();
            this.StatusLabel = new Label();
            this.LatitudeCaption = new Label();
            this.LatitudeLabel = new Label();
            this.LongitudeCaption = new Label();
            this.LongitudeLabel = new Label();
            this.SpeedCaption = new Label();
            this.SpeedLabel = new Label();
            this.CourseCaption = new Label();
            this.CourseLabel = new Label();
            this.DateCaption = new Label();
            this.DateLabel = new Label();
            this.MagVarCaption = new Label();
            this.MagVarLabel = new Label();
            this.ChecksumCaption = new Label();
            this.ChecksumLabel = new Label();
            this.MessageCountCaption = new Label();
            this.MessageCountLabel = new Label();
            this.OtherSentenceCaption = new Label();
            this.OtherSentenceLabel = new Label();
            this.GPRMCToolTip = new ToolTip(this.components);
            this.SuspendLayout();

            SetupLabel(this.SentenceCaption, "SentenceCaption", 12, 12, 140, 0, "Sentence");
            SetupLabel(this.SentenceLabel, "SentenceLabel", 160, 12, 190, 1, "--");
            SetupLabel(this.TimeCaption, "TimeCaption", 12, 32, 140, 2, "UTC time (hh:mm:ss)");
            SetupLabel(this.TimeLabel, "TimeLabel", 160, 32, 190, 3, "--");
            SetupLabel(this.StatusCaption, "StatusCaption", 12, 52, 140, 4, "Status");
            SetupLabel(this.StatusLabel, "StatusLabel", 160, 52, 190, 5, "--");
            SetupLabel(this.LatitudeCaption, "LatitudeCaption", 12, 72, 140, 6, "Latitude (ddmm.mm)");
            SetupLabel(this.LatitudeLabel, "LatitudeLabel", 160, 72, 190, 7, "--");
            SetupLabel(this.LongitudeCaption, "LongitudeCaption", 12, 92, 140, 8, "Longitude (dddmm.mm)");
            SetupLabel(this.LongitudeLabel, "LongitudeLabel", 160, 92, 190, 9, "--");
            SetupLabel(this.SpeedCaption, "SpeedCaption", 12, 112, 140, 10, "Speed (knots)");
            SetupLabel(this.SpeedLabel, "SpeedLabel", 160, 112, 190, 11, "--");
            SetupLabel(this.CourseCaption, "CourseCaption", 12, 132, 140, 12, "Course (degrees)");
            SetupLabel(this.CourseLabel, "CourseLabel", 160, 132, 190, 13, "--");
            SetupLabel(this.DateCaption, "DateCaption", 12, 152, 140, 14, "Date (dd/mm/yy)");
            SetupLabel(this.DateLabel, "DateLabel", 160, 152, 190, 15, "--");
            SetupLabel(this.MagVarCaption, "MagVarCaption", 12, 172, 140, 16, "Magnetic variation");
            SetupLabel(this.MagVarLabel, "MagVarLabel", 160, 172, 190, 17, "--");
            SetupLabel(this.ChecksumCaption, "ChecksumCaption", 12, 192, 140, 18, "Checksum");
            SetupLabel(this.ChecksumLabel, "ChecksumLabel", 160, 192, 190, 19, "--");
            SetupLabel(this.MessageCountCaption, "MessageCountCaption", 12, 212, 140, 20, "Message Count");
            SetupLabel(this.MessageCountLabel, "MessageCountLabel", 160, 212, 190, 21, "--");
            SetupLabel(this.OtherSentenceCaption, "OtherSentenceCaption", 12, 240, 140, 22, "Other sentence");
            SetupLabel(this.OtherSentenceLabel, "OtherSentenceLabel", 12, 258, 340, 23, "--");
            this.OtherSentenceLabel.Size = new Size(340, 45);
            // 
            // GPRMCToolTip
            // 
            this.GPRMCToolTip.AutoPopDelay = 15000;
            this.GPRMCToolTip.InitialDelay = 500;
            this.GPRMCToolTip.ReshowDelay = 100;
            // 
            // GPRMCWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(364, 311);
            this.ControlBox = false;
            this.Controls.Add(this.OtherSentenceLabel);
            this.Controls.Add(this.OtherSentenceCaption);
            this.Controls.Add(this.MessageCountLabel);
            this.Controls.Add(this.MessageCountCaption);
            this.Controls.Add(this.ChecksumLabel);
            this.Controls.Add(this.ChecksumCaption);
            this.Controls.Add(this.MagVarLabel);
            this.Controls.Add(this.MagVarCaption);
            this.Controls.Add(this.DateLabel);
            this.Controls.Add(this.DateCaption);
            this.Controls.Add(this.CourseLabel);
            this.Controls.Add(this.CourseCaption);
            this.Controls.Add(this.SpeedLabel);
            this.Controls.Add(this.SpeedCaption);
            this.Controls.Add(this.LongitudeLabel);
            this.Controls.Add(this.LongitudeCaption);
            this.Controls.Add(this.LatitudeLabel);
            this.Controls.Add(this.LatitudeCaption);
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.StatusCaption);
            this.Controls.Add(this.TimeLabel);
            this.Controls.Add(this.TimeCaption);
            this.Controls.Add(this.SentenceLabel);
            this.Controls.Add(this.SentenceCaption);
            this.MaximumSize = new Size(380, 350);
            this.MinimumSize = new Size(380, 350);
            this.Name = "GPRMCWindow";
            this.Text = "GPRMC Window";
            this.LocationChanged += new EventHandler(this.GPRMCWindow_LocationChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
