/*
 * Shows one comma-separated sentence at a time in a fixed-size form. Update splits the text,
 * copies fields 1 to 9 into labels, counts the message, and adds the six delta fields into running
 * sums shown in a column beside them. A first field of "$DVPDX" also fills mode, pitch, roll and
 * standoff from fields 10 to 13; any other first field resets those to "--". The sums carry across
 * calls until the reset button zeroes them. Each move of the window asks the owning TrackerWindow
 * to save its persistence.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace IxvoLin
{
    public class DVPDLWindow : Form
    {
        TrackerWindow parent = null;
        int message_count = 0;
        /// <summary>
        /// The six sums below are added to on each message whose deltas all parse, and are zeroed
        /// only by ResetIntegralButton_Click.
        /// </summary>
        float int_roll = 0;
        float int_pitch = 0;
        float int_yaw = 0;
        float int_x = 0;
        float int_y = 0;
        float int_z = 0;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label time_usec_label;
        private Label delta_time_usec_label;
        private Label label4;
        private Label angle_delta_roll_label;
        private Label label6;
        private Label angle_delta_pitch_label;
        private Label label8;
        private Label angle_delta_yaw_label;
        private Label label10;
        private Label position_delta_x_label;
        private Label label12;
        private Label position_delta_y_label;
        private Label label14;
        private Label position_delta_z_label;
        private Label label16;
        private Label confidence_label;
        private Label label18;
        private Label message_count_label;
        private Label label20;
        private Label pitch_label;
        private Label label3;
        private Label roll_label;
        private Label label7;
        private Label standoff_label;
        private Label label11;
        private Label mode_label;
        private Label label15;
        private Label IntegratedRollLabel;
        private Label IntegratedPitchLabel;
        private Label IntegratedYawLabel;
        private Label IntegratedXLabel;
        private Label IntegratedYLabel;
        private Label IntegratedZLabel;
        private ProgressBar ConfidenceBar;
        private Button ResetIntegralButton;
        private Label IntegralsLabel;
        private ToolTip DVPDXToolTip;

        public DVPDLWindow(TrackerWindow Parent)
        {
            InitializeComponent();
            parent = Parent;
        }

        public void Update(string s)
        {
            try
            {
                // Splitting on '*' as well as ',' puts whatever follows '*' in its own element, so
                // the last data field is parsed clean: "$DVPDL,1,2,3,4,5,6,7,8,50*XY" gives ss[9]
                // = "50" and ss[10] = "XY".
                string[] ss = s.Split(new char[] { ',', '*' });

                // If the message has fewer than ten fields, indexing throws and the outer catch
                // swallows it. Labels set before the failing index keep their new text, but the
                // count is not incremented.
                time_usec_label.Text = ss[1];
                delta_time_usec_label.Text = ss[2];
                angle_delta_roll_label.Text = ss[3];
                angle_delta_pitch_label.Text = ss[4];
                angle_delta_yaw_label.Text = ss[5];
                position_delta_x_label.Text = ss[6];
                position_delta_y_label.Text = ss[7];
                position_delta_z_label.Text = ss[8];
                confidence_label.Text = ss[9];
                // Pre-increment counts this message, so the first message displays 1.
                message_count_label.Text = (++message_count).ToString();

                // All six deltas are parsed (with a '.' decimal point, whatever the culture) before
                // any is added, so a bad field leaves every sum as it was; it also skips the bar.
                try
                {
                    // update integral
                    float[] d = new float[6];
                    // Worked example: roll deltas of 0.5 and then 0.25 leave int_roll at 0.75,
                    // shown as "0.75".
                    for (int i = 0; i < 6; i++) d[i] = float.Parse(ss[3 + i], CultureInfo.InvariantCulture);
                    int_roll += d[0];
                    int_pitch += d[1];
                    int_yaw += d[2];
                    int_x += d[3];
                    int_y += d[4];
                    int_z += d[5];

                    IntegratedRollLabel.Text = String.Format("{0:0.00}", int_roll);
                    IntegratedPitchLabel.Text = String.Format("{0:0.00}", int_pitch);
                    IntegratedYawLabel.Text = String.Format("{0:0.00}", int_yaw);
                    IntegratedXLabel.Text = String.Format("{0:0.00}", int_x);
                    IntegratedYLabel.Text = String.Format("{0:0.00}", int_y);
                    IntegratedZLabel.Text = String.Format("{0:0.00}", int_z);


                    // This runs after the sums are already updated. A confidence that is not an
                    // integer, or lies outside the bar's range (0 to 100 by default), throws here
                    // and is caught, so the bar keeps its old value.
                    ConfidenceBar.Value = int.Parse(ss[9]);
                }
                catch { }


                // This branch runs even when the inner block failed. A $DVPDX message with fewer
                // than fourteen fields throws partway through, so the title is left as it was.
                if (ss[0] == "$DVPDX")
                {
                    mode_label.Text = ss[10];
                    pitch_label.Text = ss[11];
                    roll_label.Text = ss[12];
                    standoff_label.Text = ss[13];
                    Text = "DVPDL/X Window showing $DVPDX";
                }
                else
                {
                    Text = "DVPDL/X Window showing $DVPDL";
                    mode_label.Text = "--";
                    pitch_label.Text = "--";
                    roll_label.Text = "--";
                    standoff_label.Text = "--";
                }

            }
            catch { }
        }

        private void WindowLocationChanged(object sender, EventArgs e)
        {
            // Fires on every location change, including each step of a drag.
            parent.SavePersistence();
        }

        private void DVPDLWindow_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Zeroes the stored sums and shows the zeroed integrals at once.
        /// </summary>
        private void ResetIntegralButton_Click(object sender, EventArgs e)
        {
            int_roll = 0;
            int_pitch = 0;
            int_yaw = 0;
            int_x = 0;
            int_y = 0;
            int_z = 0;
            // The chained assignment gives all six labels the same "0.00" string.
            IntegratedRollLabel.Text = IntegratedPitchLabel.Text = IntegratedYawLabel.Text = IntegratedXLabel.Text = IntegratedYLabel.Text = IntegratedZLabel.Text = String.Format("{0:0.00}", 0f);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so disposing it releases the tooltip too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A new Font is built on each call, so each label gets its own instance.
        /// </summary>
        private static Font LabelFont()
        {
            return new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        }

        /// <summary>
        /// With AutoSize on, the label resizes to fit its text, so width only sets a starting size.
        /// </summary>
        private static void SetupLabel(Label label, string name, int x, int y, int width, int tabIndex, string text)
        {
            label.AutoSize = true;
            label.Font = LabelFont();
            label.Location = new Point(x, y);
            label.Name = name;
            label.Size = new Size(width, 20);
            label.TabIndex = tabIndex;
            label.Text = text;
        }

        /// <summary>
        /// Equal minimum and maximum sizes fix the window's size, and ControlBox off removes its
        /// title-bar buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new Label();
            this.time_usec_label = new Label();
            this.delta_time_usec_label = new Label();
            this.label4 = new Label();
            this.angle_delta_roll_label = new Label();
            this.label6 = new Label();
            this.angle_delta_pitch_label = new Label();
            this.label8 = new Label();
            this.angle_delta_yaw_label = new Label();
            this.label10 = new Label();
            this.position_delta_x_label = new Label();
            this.label12 = new Label();
            this.position_delta_y_label = new Label();
            this.label14 = new Label();
            this.position_delta_z_label = new Label();
            this.label16 = new Label();
            this.confidence_label = new Label();
            this.label18 = new Label();
            this.message_count_label = new Label();
            this.label20 = new Label();
            this.pitch_label = new Label();
            this.label3 = new Label();
            this.roll_label = new Label();
            this.label7 = new Label();
            this.standoff_label = new Label();
            this.label11 = new Label();
            this.mode_label = new Label();
            this.label15 = new Label();
            this.IntegratedRollLabel = new Label();
            this.IntegratedPitchLabel = new Label();
            this.IntegratedYawLabel = new Label();
            this.IntegratedXLabel = new Label();
            this.IntegratedYLabel = new Label();
            this.IntegratedZLabel = new Label();
            this.ConfidenceBar = new ProgressBar();
            this.ResetIntegralButton = new Button();
            this.IntegralsLabel = new Label();
            this.DVPDXToolTip = new ToolTip(this.components);
            this.SuspendLayout();

            SetupLabel(this.label1, "label1", 23, 17, 82, 0, "time_usec");
            SetupLabel(this.time_usec_label, "time_usec_label", 177, 17, 19, 1, "--");
            SetupLabel(this.delta_time_usec_label, "delta_time_usec_label", 177, 37, 19, 3, "--");
            SetupLabel(this.label4, "label4", 23, 37, 126, 2, "delta_time_usec");
            SetupLabel(this.angle_delta_roll_label, "angle_delta_roll_label", 177, 71, 19, 5, "--");
            SetupLabel(this.label6, "label6", 23, 71, 116, 4, "angle_delta roll");
            SetupLabel(this.angle_delta_pitch_label, "angle_delta_pitch_label", 177, 91, 19, 7, "--");
            SetupLabel(this.label8, "label8", 23, 91, 130, 6, "angle_delta pitch");
            SetupLabel(this.angle_delta_yaw_label, "angle_delta_yaw_label", 177, 110, 19, 9, "--");
            SetupLabel(this.label10, "label10", 23, 110, 123, 8, "angle_delta yaw");
            SetupLabel(this.position_delta_x_label, "position_delta_x_label", 177, 144, 19, 11, "--");
            SetupLabel(this.label12, "label12", 23, 144, 119, 10, "position_delta x");
            SetupLabel(this.position_delta_y_label, "position_delta_y_label", 177, 164, 19, 13, "--");
            SetupLabel(this.label14, "label14", 23, 164, 119, 12, "position_delta y");
            SetupLabel(this.position_delta_z_label, "position_delta_z_label", 177, 184, 19, 15, "--");
            SetupLabel(this.label16, "label16", 23, 184, 120, 14, "position_delta z");
            SetupLabel(this.confidence_label, "confidence_label", 177, 219, 19, 17, "--");
            SetupLabel(this.label18, "label18", 23, 219, 87, 16, "confidence");
            SetupLabel(this.message_count_label, "message_count_label", 177, 364, 19, 19, "--");
            SetupLabel(this.label20, "label20", 23, 364, 121, 18, "Message Count");
            SetupLabel(this.pitch_label, "pitch_label", 177, 280, 19, 21, "--");
            SetupLabel(this.label3, "label3", 23, 280, 43, 20, "pitch");
            SetupLabel(this.roll_label, "roll_label", 177, 301, 19, 23, "--");
            SetupLabel(this.label7, "label7", 23, 301, 29, 22, "roll");
            SetupLabel(this.standoff_label, "standoff_label", 177, 331, 19, 25, "--");
            SetupLabel(this.label11, "label11", 23, 331, 68, 24, "standoff");
            SetupLabel(this.mode_label, "mode_label", 177, 250, 19, 27, "--");
            SetupLabel(this.label15, "label15", 23, 250, 49, 26, "mode");
            SetupLabel(this.IntegratedRollLabel, "IntegratedRollLabel", 280, 71, 40, 28, "0.00");
            SetupLabel(this.IntegratedPitchLabel, "IntegratedPitchLabel", 280, 91, 40, 29, "0.00");
            SetupLabel(this.IntegratedYawLabel, "IntegratedYawLabel", 280, 111, 40, 30, "0.00");
            SetupLabel(this.IntegratedXLabel, "IntegratedXLabel", 280, 144, 40, 31, "0.00");
            SetupLabel(this.IntegratedYLabel, "IntegratedYLabel", 280, 164, 40, 32, "0.00");
            SetupLabel(this.IntegratedZLabel, "IntegratedZLabel", 280, 184, 40, 33, "0.00");
            // 
            // ConfidenceBar
            // 
            this.ConfidenceBar.Location = new Point(215, 222);
            this.ConfidenceBar.Name = "ConfidenceBar";
            this.ConfidenceBar.Size = new Size(116, 13);
            this.ConfidenceBar.TabIndex = 34;
            // 
            // ResetIntegralButton
            // 
            this.ResetIntegralButton.Location = new Point(271, 347);
            this.ResetIntegralButton.Name = "ResetIntegralButton";
            this.ResetIntegralButton.Size = new Size(60, 37);
            this.ResetIntegralButton.TabIndex = 35;
            this.ResetIntegralButton.Text = "Reset Integrals";
            this.ResetIntegralButton.UseVisualStyleBackColor = true;
            this.ResetIntegralButton.Click += new EventHandler(this.ResetIntegralButton_Click);
            // 
            // IntegralsLabel
            // 
            this.IntegralsLabel.AutoSize = true;
            this.IntegralsLabel.Location = new Point(283, 55);
            this.IntegralsLabel.Name = "IntegralsLabel";
            this.IntegralsLabel.Size = new Size(47, 13);
            this.IntegralsLabel.TabIndex = 36;
            this.IntegralsLabel.Text = "Integrals";
            // 
            // DVPDLWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(364, 413);
            this.ControlBox = false;
            this.Controls.Add(this.IntegralsLabel);
            this.Controls.Add(this.ResetIntegralButton);
            this.Controls.Add(this.ConfidenceBar);
            this.Controls.Add(this.IntegratedZLabel);
            this.Controls.Add(this.IntegratedYLabel);
            this.Controls.Add(this.IntegratedXLabel);
            this.Controls.Add(this.IntegratedYawLabel);
            this.Controls.Add(this.IntegratedPitchLabel);
            this.Controls.Add(this.IntegratedRollLabel);
            this.Controls.Add(this.mode_label);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.standoff_label);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.roll_label);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.pitch_label);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.message_count_label);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.confidence_label);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.position_delta_z_label);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.position_delta_y_label);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.position_delta_x_label);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.angle_delta_yaw_label);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.angle_delta_pitch_label);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.angle_delta_roll_label);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.delta_time_usec_label);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.time_usec_label);
            this.Controls.Add(this.label1);
            this.MaximumSize = new Size(380, 452);
            this.MinimumSize = new Size(380, 452);
            this.Name = "DVPDLWindow";
            this.Text = "DVPDL Window";
            this.LocationChanged += new EventHandler(this.WindowLocationChanged);
            this.MouseEnter += new EventHandler(this.DVPDLWindow_MouseEnter);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
