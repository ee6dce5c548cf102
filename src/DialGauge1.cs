/*
 * A square Windows Forms dial gauge that renders its whole face into an off-screen bitmap and
 * shows it through a child picture box. DrawDial is the single renderer. It runs on every paint,
 * on each Value change and after clicks. It maps Value, Setpoint and the peak value from the
 * Min_value..Max_value range onto the MinAngle..MaxAngle arc, then layers the face, ticks, labels,
 * readout, shadows, needles and bezel in that order. The peak marker's clear button is a panel:
 * processClearButton sets its bounds and paints its look into the same bitmap, and the picture box
 * mouse handlers hit-test against those bounds to reset the peak.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace IxvoLin
{
    public class DialGauge1 : UserControl
    {
        /// <summary>
        /// ResizeRedraw makes any resize invalidate the whole control, so OnPaint rebuilds the
        /// bitmap at the new size.
        /// </summary>
        public DialGauge1()
        {
            InitializeComponent();
            this.ResizeRedraw = true;

        }

        #region Gauge_properties


        /// <summary>
        /// The frame that DrawDial renders into and hands to dialPicturebox; it is kept between
        /// draws and replaced only when its size no longer matches the control's.
        /// </summary>
        private Image dialImage = null;
        /// <summary>
        /// A fully transparent color used to wipe the bitmap before each frame, so nothing from the
        /// previous frame remains.
        /// </summary>
        private Color Transparent = Color.FromArgb(0, 0, 0, 0);
        /// <summary>
        /// Black at alpha 40. Every shadow (needle, hub, peak marker, setpoint line and clear
        /// button) is this color drawn shifted by shadow_offset.
        /// </summary>
        private Color shadow = Color.FromArgb(40, 0, 0, 0);
        private Color setpoint_needle = Color.LightBlue;
        /// <summary>
        /// Recomputed by each DrawDial from the dial size (3 * radius/50, which is 6 px at 251x251)
        /// and reused by processClearButton, which runs later in the same draw.
        /// </summary>
        private int shadow_offset = 0;

        /// <summary>
        /// Angles are in degrees, with 0 pointing straight up and positive turning clockwise,
        /// because DrawDial takes x from Sin and y from -Cos. The defaults give a 300-degree sweep.
        /// </summary>
        private float minAngle = -150;
        public float MinAngle
        {
            get { return minAngle; }
            set { minAngle = value; }
        }

        private float maxAngle = 150;
        public float MaxAngle
        {
            get { return maxAngle; }
            set { maxAngle = value; }
        }

        private Size maximumSize = new Size(701, 701);
        public override Size MaximumSize
        {
            get { return maximumSize; }
            set { maximumSize = value; }
        }

        private Size minimumSize = new Size(201, 201);
        public override Size MinimumSize
        {
            get { return minimumSize; }
            set { minimumSize = value; }
        }

        /// <summary>
        /// Min_value..Max_value is mapped linearly onto MinAngle..MaxAngle, and their difference is
        /// a divisor in DrawDial. Equal values make that float division give infinity or NaN rather
        /// than throw.
        /// </summary>
        private float min_value = 0;
        public float Min_value
        {
            get { return min_value; }
            set { min_value = value; }
        }

        private float max_value = 1000;
        public float Max_value
        {
            get { return max_value; }
            set { max_value = value; }
        }

        //Current value
        private float value = 0;
        public float Value
        {
            get { return value; }
            set
            {
                this.value = value;
                // Here value is the setter's parameter, not the field, so the peak only ratchets
                // upward. It comes back down only through Legend, PeakFollower or the clear
                // button.
                if (max_follower < value) max_follower = value;
                // Renders synchronously and swaps the picture box image, without going through
                // Invalidate or OnPaint.
                DrawDial();
            }
        }

        /// <summary>
        /// Readout background thresholds, compared against Value with strict greater-than in
        /// DrawDial. A change takes effect at the next redraw.
        /// </summary>
        private float red_trigger = 500;
        public float Red_trigger
        {
            get { return red_trigger; }
            set
            {
                red_trigger = value;
            }
        }

        private float yellow_trigger = 200;
        public float Yellow_trigger
        {
            get { return yellow_trigger; }
            set
            {
                yellow_trigger = value;
            }
        }

        //Setpoint indicator
        private float setpoint = 0;
        public float Setpoint
        {
            get { return setpoint; }
            set
            {
                setpoint = value;
                // Refresh paints immediately and OnPaint calls DrawDial, so the setpoint line
                // moves at once.
                this.Refresh();

            }
        }


        private bool showSetpoint = false;
        public bool ShowSetpoint
        {
            get { return showSetpoint; }
            set {
                showSetpoint = value;

                // Only enabling repaints here; turning the setpoint off shows at the next redraw.
                if (ShowSetpoint)
                    this.Refresh();
            }
        }

        /// <summary>
        /// These count intervals, not marks, because the arc is divided by them. 10 major intervals
        /// give 11 major ticks and labels, and 100 minor intervals give 101 minor ticks.
        /// </summary>
        private int major_ticks = 10;
        public int MajorTicks
        {
            get { return major_ticks; }
            set
            {
                major_ticks = value;
            }
        }

        private int minor_ticks = 100;
        public int MinorTicks
        {
            get { return minor_ticks; }
            set
            {
                minor_ticks = value;
            }
        }

        private string legend = "UNDEFINED";
        public string Legend
        {
            get { return legend; }
            set
            {
                legend = value;
                // Renaming the gauge restarts the peak follower from zero.
                max_follower = 0;
            }
        }

        /// <summary>
        /// Text reads and writes Legend, so setting Text also relabels the dial and clears the
        /// peak.
        /// </summary>
        public override string Text
        {
            get { return Legend; }
            set
            {
                Legend = value;
            }
        }

        /// <summary>
        /// A .NET numeric format string used for both the tick labels and the digital readout; "0"
        /// rounds to whole numbers.
        /// </summary>
        private string digitalFormat = "0";
        public string DigitalFormat
        {
            get { return digitalFormat; }
            set
            {
                digitalFormat = value;
            }
        }

        private bool peakFollower = false;
        public bool PeakFollower
        {
            get { return peakFollower; }
            set
            {
                peakFollower = value;
                // Switching the follower on or off restarts the peak at the current reading.
                // Nothing is redrawn until the next Value change or paint.
                max_follower = Value;
            }
        }

        /// <summary>
        /// True between a press on the clear button and the next mouse release. While it is set,
        /// processClearButton draws the pressed look.
        /// </summary>
        bool peakMouseDown = false;
        /// <summary>
        /// The highest Value seen since the last reset, in value units; it is drawn as the blue
        /// wedge when PeakFollower is on.
        /// </summary>
        float max_follower = 0;
        /// <summary>
        /// Overwritten with opaque white at the start of each DrawDial.
        /// </summary>
        Color backColor = Color.White;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region gauge_funcs

        /// <summary>
        /// Degree-based wrappers. DrawDial uses x = Sin(angle) and y = -Cos(angle), which puts 0
        /// degrees at 12 o'clock on a screen whose y grows downward.
        /// </summary>
        float Sin(float value)
        {
            return (float)Math.Sin((value / 180.0) * Math.PI);
        }

        float Cos(float value)
        {
            return (float)Math.Cos((value / 180.0) * Math.PI);
        }

        #endregion

        /// <summary>
        /// Rebuilds the whole frame in painter's order, so later elements cover earlier ones, and
        /// the bezel is drawn last over the rim. Every size is a fraction of the control width, so
        /// the layout scales. The numbers traced below are for the default 251x251.
        /// </summary>
        void DrawDial()
        {
            // The bitmap is made again whenever the control's size has changed since the last draw.
            if (dialImage == null || dialImage.Size != this.Size) dialImage = new Bitmap(this.Width, this.Height);

            Graphics g = Graphics.FromImage(dialImage);

            g.Clear(Transparent);

            backColor = Color.FromArgb(255, 255, 255, 255);
            Color digi_backcolor = Color.FromArgb(255, 244, 244, 244);
            // Later tests win. At Value 600 with the defaults (yellow 200, red 500) both tests
            // pass and the box ends red. At exactly 500 the box is yellow, because the tests are
            // strict.
            if (Value > yellow_trigger)
            {
                digi_backcolor = Color.Yellow;
            }
            if (Value > Red_trigger)
            {
                digi_backcolor = Color.Red;
            }


            // The +1 offsets and the -3 margin are chosen for the odd, square sizes that
            // AdjustSize produces. Only Width sets the radius.
            int cx = (Width / 2) + 1;    // center x
            int cy = (Height / 2) + 1;   // center y
            int radius = (Width / 2) - 3;  // radius
            // At 251x251: cx = cy = 126, radius = 122 and pen_size = 12.
            int pen_size = radius / 10;


            int outer_radius = radius;
            g.DrawEllipse(new Pen(Color.FromArgb(255, 48, 48, 48), pen_size), (cx - outer_radius) + (pen_size / 2), (cy - outer_radius) + (pen_size / 2), (outer_radius * 2) - pen_size, (outer_radius * 2) - pen_size);
            // Everything inside the outer ring works from this reduced radius, which is 110 at the
            // default size.
            radius -= pen_size;

            // The width of the thin rings (2 px at the default size). It also sets shadow_offset
            // and the ring gaps below.
            int inner_radius1 = radius / 50;
            g.FillEllipse(new SolidBrush(backColor), new Rectangle(cx - radius, cy - radius, radius * 2, radius * 2));



            // диапазон значений
            float range = maxAngle - minAngle;

            shadow_offset = inner_radius1 * 3;

            int gray_radius = radius;

            // Starting from 110: border1 = 110 and border2 = 108, white_radius = 108, and radius
            // becomes 102 for the tick circle.
            int border1 = radius;
            radius -= inner_radius1;

            int border2 = radius;
            radius -= inner_radius1;

            int white_radius = radius + 2;

            radius -= inner_radius1 * 2;

            // At the default size, tick_size is 5 and major ticks are 15 long. The tick and needle
            // circle is 102, the peak marker tip circle is 93 and the needle tip is 92 from
            // center.
            int tick_size = radius / 20;

            int tick_size_major = tick_size * 3;

            int needle_start_radius = radius;

            int needle_end_radius = radius;

            int big_gap_inside = radius - (tick_size) * 2 + 1;

            int big_gap_inside_reduced = radius - (tick_size) * 2;

            // The label circle sits inside the major ticks plus a gap: 102 - 15 - 10 = 77, giving
            // font size 9. After the half-font pull-in the radius is 73. That value also sizes the
            // readout box and the hub, and places the clear button.
            radius = radius - tick_size_major - tick_size * 2;
            int font_radius = radius;
            int font_size = font_radius / 8;
            Font LabelFont = new Font(FontFamily.GenericSansSerif, font_size);
            radius -= font_size / 2;
            Font DigitalFont = new Font(FontFamily.GenericSansSerif, font_size * 1.5f);
            Font smallfont = new Font(FontFamily.GenericSansSerif, 6f);
            int NeedleBasePointsRadius = radius;

            // vertexSize is 3 at the default size. The needle outline that follows points straight
            // up around the origin. It has a 4 px wide tip at -big_gap_inside_reduced and a tail
            // ±vertexSize wide at 6 * vertexSize behind the hub. Its last point repeats the first
            // to close the shape.
            int vertexSize = NeedleBasePointsRadius / 20;

            //ПОСТРОЕНИЕ ГЕОМЕТРИИ
            Point[] NeedleBasePoints = { new Point(-2, -big_gap_inside_reduced), new Point(-vertexSize, vertexSize * 6), new Point(vertexSize, vertexSize * 6), new Point(2, -big_gap_inside_reduced), new Point(-2, -big_gap_inside_reduced) };


            // Значение с внутренним смещением
            float dvalue = (this.Value - Min_value) / (Max_value - Min_value);
            // A linear map from value to angle. With the defaults, Value 500 gives fraction 0.5,
            // and -150 + 300 * 0.5 = 0 degrees, straight up. Value 250 gives -75.
            dvalue = minAngle + range * dvalue;

            // Значение с внутренним смещением
            float sp_value = (this.Setpoint - Min_value) / (Max_value - Min_value);
            // The setpoint uses the same map, but the limiting below applies only to the main
            // needle.
            sp_value = minAngle + range * sp_value;

            // ограничение значения диапазоном
            if (dvalue > maxAngle + 10) dvalue = maxAngle + 10;
            // The main needle is capped at 10 degrees beyond either end. Value 2000 maps to 450
            // degrees and is drawn at 160.
            if (dvalue < minAngle - 10) dvalue = minAngle - 10;

            //подготовка к повороту
            float temp_sin = this.Sin(0 + dvalue);
            float temp_cos = this.Cos(0 + dvalue);

            // The end of the setpoint line, on the tick circle. y uses -Cos because screen y grows
            // downward.
            Point SP_needle_end = new Point(cx + (int)((Sin(sp_value) * needle_end_radius)), cy + (int)((Cos(sp_value) * -needle_end_radius)));

            //центрирование вершин

            for (int i = 0; i < NeedleBasePoints.Count(); i++)
            {
                // Rotates each outline point by dvalue about the origin, then moves it to the
                // center plus the shadow offset. The first fill therefore draws the needle's
                // shadow, and the later loop subtracts the offset for the needle itself.
                float OldX = NeedleBasePoints[i].X;
                float OldY = NeedleBasePoints[i].Y;
                NeedleBasePoints[i].X = (int)(temp_cos * OldX - temp_sin * OldY) + cx + shadow_offset; //RX = X * cos(Angle) - Y * sin(Angle)
                NeedleBasePoints[i].Y = (int)(temp_cos * OldY + temp_sin * OldX) + cy + shadow_offset; //RY = Y * cos(Angle) + X * sin(Angle)
            }

            // The peak marker is a 9-point wedge. Its first and last points are the tip on the 93
            // px circle at the peak angle. The 7 middle points lie on the white_radius arc at the
            // peak angle -3 to +3 degrees (i - midpoint, with midpoint 4), so the wedge points
            // inward from the rim.
            Point[] Arrow_follower = new Point[9];
            float peak_angle = (max_follower - Min_value) / (Max_value - Min_value);
            peak_angle = minAngle + range * peak_angle;

            Arrow_follower[0].X =
            Arrow_follower[Arrow_follower.Count() - 1].X = (int)(Sin(peak_angle) * big_gap_inside) + cx + shadow_offset;
            Arrow_follower[0].Y =
            Arrow_follower[Arrow_follower.Count() - 1].Y = (int)(Cos(peak_angle) * -big_gap_inside) + cy + shadow_offset;
            int midpoint = Arrow_follower.Count() / 2;
            for (int i = 1; i < Arrow_follower.Count() - 1; ++i)
            {
                Arrow_follower[i].X = (int)(Sin(peak_angle + i - midpoint) * white_radius) + cx + shadow_offset;
                Arrow_follower[i].Y = (int)(Cos(peak_angle + i - midpoint) * -white_radius) + cy + shadow_offset;
            }
            // A soft shadow ring at the face edge, drawn before the ticks so they sit on top of
            // it.
            g.DrawEllipse(new Pen(shadow, inner_radius1 * 4), (cx - gray_radius) + shadow_offset, (cy - gray_radius) + shadow_offset, (gray_radius * 2) - shadow_offset, (gray_radius * 2) - shadow_offset);

            // The +0.1 tolerance lets the loop still reach MaxAngle. 100 steps of 3 degrees from
            // -150 can add up to slightly more than 150, and without the tolerance the last tick
            // would be dropped.
            for (float i = minAngle; i <= maxAngle + 0.1; i += range / MinorTicks)
            {
                float x_sin = Sin(i);
                float y_cos = Cos(i);

                float outdent_x = cx + x_sin * needle_start_radius;
                float indent_x = cx + x_sin * (needle_start_radius - tick_size);

                float outdent_y = cy - y_cos * needle_start_radius;
                float indent_y = cy - y_cos * (needle_start_radius - tick_size);

                g.DrawLine(Pens.Black, outdent_x, outdent_y, indent_x, indent_y);


            }
            // Major ticks use 30-degree steps at the default settings and are 15 px long and 4 px
            // wide. They are drawn over the minor ticks at the same angles.
            for (float i = minAngle; i <= maxAngle + 0.1; i += range / MajorTicks)
            {
                float x_sin = Sin(i);
                float y_cos = Cos(i);

                float outdent_x = cx + x_sin * needle_end_radius;
                float indent_x = cx + x_sin * (needle_end_radius - tick_size_major);

                float outdent_y = cy - y_cos * needle_end_radius;
                float indent_y = cy - y_cos * (needle_end_radius - tick_size_major);

                using (Pen major = new Pen(Color.Black, 4)) g.DrawLine(major, outdent_x, outdent_y, indent_x, indent_y); //outer
            }

            //подписываем деления шкалы
            float value_span = Max_value - Min_value;
            int label_index = 0;
            // Labels share the same angular step as the major ticks, and label_index counts the steps.
            // With the defaults, step 3 sits at -60 degrees and reads 0 + 3 * 100 = 300.
            for (float j = minAngle; j <= maxAngle + 0.001; j += range / (MajorTicks))
            {
                float tsin = Sin(j);
                float tcos = Cos(j);
                float x = cx + tsin * radius;
                float y = cy - tcos * radius;

                // The label value comes from the step index rather than the angle, so float drift
                // in j does not change the text. The extra |Min_value|/1000 term adds 0.5 to every
                // label when Min_value is -500 and nothing when it is 0.
                float numeral = Min_value + label_index * (value_span / MajorTicks) + Math.Abs(Min_value / 1000);

                // Labels stay upright (angle 0) and are centered on the point in a 199 px box.
                CenterText(g, LabelFont, Brushes.Black, new Point((int)x, (int)y), numeral.ToString(digitalFormat), 0);
                label_index++;
            }

            // Kept for processClearButton, which places the button this far below the center.
            int needle_center_radius = radius;

            // The readout box is as wide as the label radius and 2.25 font sizes tall. It is
            // centered horizontally, about a third of the radius above center, where the value
            // text is drawn.
            float text_brick_height = font_size * 2.25f;
            g.FillRectangle(new SolidBrush(digi_backcolor), cx - radius / 2,
                (cy - radius / 3 - (text_brick_height / 2) - 2),
                radius,
                text_brick_height);
            g.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(255, 24, 24, 24)), 1), cx - radius / 2,
                (cy - radius / 3 - (text_brick_height / 2) - 2),
                radius,
                text_brick_height);

            // The value text and the legend get a box as wide as the control, so long strings are
            // not clipped to the 199 px default. The three small fixed lines below the legend are
            // 9 px apart.
            CenterText(g, DigitalFont, new SolidBrush(Color.FromArgb(255, 32, 32, 32)), new Point(cx, (cy - (radius / 3))), Value.ToString(digitalFormat), 0, Width);
            CenterText(g, DigitalFont, Brushes.Black, new Point(cx, (cy + (radius / 3))), Legend, 0, Width);
            CenterText(g, smallfont, Brushes.Blue, new Point(cx, (cy + (radius / 2))), "IxvoLin Industries", 0, Width);
            CenterText(g, smallfont, Brushes.Blue, new Point(cx, (cy + (radius / 2)) + 9), "(C) 2020", 0, Width);
            CenterText(g, smallfont, Brushes.Blue, new Point(cx, (cy + (radius / 2)) + 18), "All Rights Reserved", 0, Width);

            //Needle shadow
            g.FillPolygon(new SolidBrush(shadow), NeedleBasePoints);
            

            if (ShowSetpoint)
                g.DrawLine(new Pen(shadow, 4), new Point(cx + shadow_offset, cy + shadow_offset / 2), new Point(SP_needle_end.X + shadow_offset, SP_needle_end.Y + shadow_offset / 2));

            if (peakFollower)
                g.FillPolygon(new SolidBrush(shadow), Arrow_follower);


            // The hub is a shadow disc, then a gray ring (setpoint-colored when the setpoint is
            // shown), then a black core. At the default size these are 24 px and 18 px across.
            g.FillEllipse(new SolidBrush(shadow), cx - vertexSize * 3 - 3 + shadow_offset, cy - vertexSize * 3 - 3 + shadow_offset, (vertexSize * 6 + 6), (vertexSize * 6 + 6));


            g.FillEllipse(new SolidBrush(Color.Gray), cx - vertexSize * 3 - 3, cy - vertexSize * 3 - 3, vertexSize * 6 + 6, vertexSize * 6 + 6);

            if (ShowSetpoint)
            {
                g.DrawLine(new Pen(setpoint_needle, 4), new Point(cx, cy), SP_needle_end);
                g.FillEllipse(new SolidBrush(setpoint_needle), cx - vertexSize * 3 - 3, cy - vertexSize * 3 - 3, vertexSize * 6 + 6, vertexSize * 6 + 6);
            }
            else
            {
                g.FillEllipse(new SolidBrush(Color.Gray), cx - vertexSize * 3 - 3, cy - vertexSize * 3 - 3, vertexSize * 6 + 6, vertexSize * 6 + 6);
            }



            g.FillEllipse(new SolidBrush(Color.Black), cx - vertexSize * 3, cy - vertexSize * 3, vertexSize * 6, vertexSize * 6);

            Color NeedleColor = Color.Crimson;
            if (backColor == Color.Red)
                NeedleColor = Color.Black;

            // Removes the shadow offset added during rotation, so the needle lands on the true
            // center above its shadow.
            for (int i = 0; i < NeedleBasePoints.Count(); i++)
            {
                NeedleBasePoints[i].X -= shadow_offset;
                NeedleBasePoints[i].Y -= shadow_offset;
            }

            g.FillPolygon(new SolidBrush(NeedleColor), NeedleBasePoints);

            if (peakFollower)
            {
                for (int i = 0; i < Arrow_follower.Count(); i++)
                {
                    Arrow_follower[i].X -= shadow_offset;
                    Arrow_follower[i].Y -= shadow_offset;
                }
                g.FillPolygon(new SolidBrush(Color.FromArgb(255, 32, 32, 240)), Arrow_follower);
                // The button painting opens its own Graphics on dialImage while g is still open.
                // It draws over the needle area and under the bezel that follows.
                processClearButton(cx, cy, needle_center_radius);
            }
            else
            {
                // When the follower is off, the panel is hidden and no button is painted into the
                // frame.
                myClearButton.Visible = false;
            }

            //рамка вокруг прибора
            g.DrawEllipse(new Pen(Color.FromArgb(255, 160, 160, 160), inner_radius1 + 1), cx - border1, cy - border1, border1 * 2, border1 * 2);

            // A second thin ring, darker and 2 px inside the first at the default size.
            g.DrawEllipse(new Pen(Color.FromArgb(255, 96, 96, 96), inner_radius1 + 1), cx - border2, cy - border2, border2 * 2, border2 * 2);

            int grp = 48;
            // The bezel is redrawn over the first ring with a blue tint, then shaded by nine pairs
            // of arcs.
            g.DrawEllipse(new Pen(Color.FromArgb(255, grp, grp, grp + 32), pen_size), (cx - outer_radius) + (pen_size / 2), (cy - outer_radius) + (pen_size / 2), (outer_radius * 2) - pen_size, (outer_radius * 2) - pen_size);
            // Nine passes, j = 90 down to 10. Each pass lightens the gray by 15 (63 up to 183) and
            // narrows the arc to 2 * j degrees around a fixed center angle, so the lightest,
            // shortest arc lies on top at that angle. GDI+ angles run clockwise from 3 o'clock, so
            // the outer arcs center on -135 (upper left) and the inner ones on 45 (lower right).
            for (float j = 90; j >= 10; j -= 10)
            {
                grp += 15;
                Pen pn = new Pen(Color.FromArgb(255, grp, grp, grp + 32), pen_size / 2);
                g.DrawArc(pn,

                    (cx - outer_radius) + pen_size / 4,
                    (cy - outer_radius) + pen_size / 4,
                       (outer_radius * 2) - pen_size / 2,
                          (outer_radius * 2) - pen_size / 2,
                         -135 - j, j * 2);

                g.DrawArc(pn, cx - outer_radius + pen_size * 0.75f, cy - outer_radius + pen_size * 0.75f, outer_radius * 2 - pen_size * 1.5f, outer_radius * 2 - pen_size * 1.5f, 45 - j, j * 2);
                pn.Dispose();
            }
            // The fonts and g are disposed, but the bitmap is kept because the picture box now
            // displays it.
            LabelFont.Dispose(); DigitalFont.Dispose(); smallfont.Dispose(); g.Dispose();
            dialPicturebox.Image = dialImage;
        } //END OF DRAW

        /// <summary>
        /// Lays S out centered in a box-by-box square at the origin, then translates the square so
        /// its center lands on p. For ±90 degrees the translation accounts for the rotated square.
        /// Any angle other than 0, 90 or -90 throws. ResetTransform at the end clears every
        /// transform on g, including any the caller set.
        /// </summary>
        private void CenterText(Graphics g, Font font, Brush brush, Point p, string S, float angle, int box = 199)
        {
            int w = box;
            int h = box;
            Rectangle r = new Rectangle(0, 0, w, h);
            StringFormat drawFormat = new StringFormat();
            drawFormat.Alignment = StringAlignment.Center;
            drawFormat.LineAlignment = StringAlignment.Center;

            // Rotation is applied first and the translation appended, so the square turns about
            // the origin before it is moved.
            g.RotateTransform(angle);
            if (angle == 90.0f)
                g.TranslateTransform(p.X - w / 2 + h, p.Y - h / 2, MatrixOrder.Append);
            else if (angle == -90.0f)
                g.TranslateTransform(p.X - w / 2, p.Y - h / 2 + w, MatrixOrder.Append);
            else if (angle == 0.0f)
                g.TranslateTransform(p.X - w / 2, p.Y - h / 2, MatrixOrder.Append);
            else
                throw new Exception("Unimplemented angle in CenterText");
            g.DrawString(S, font, brush, r, drawFormat);
            g.ResetTransform();
        }

        /// <summary>
        /// The picture box sits at 0,0, so its mouse coordinates match the control coordinates used
        /// for the panel's Left and Top. The strict comparisons leave the button's edges outside
        /// the hit area.
        /// </summary>
        private void dialPicturebox_MouseDown(object sender, MouseEventArgs e)
        {
            int mx = e.Location.X;
            int my = e.Location.Y;
            if (mx > myClearButton.Left && mx < myClearButton.Left + myClearButton.Width
                && my > myClearButton.Top && my < myClearButton.Top + myClearButton.Height)
            {
                peakMouseDown = true;

                // Here value is the field, so the peak restarts at the current reading, and the
                // redraw shows the pressed button.
                max_follower = value;
                peakMouseDown = true;
                DrawDial();
            }
        }

        private void dialPicturebox_MouseUp(object sender, MouseEventArgs e)
        {
            // Any release, even outside the button, clears the pressed state and redraws.
            peakMouseDown = false;
            DrawDial();
        }

        /// <summary>
        /// Sizes the panel to a square one-seventh of the width and centers it below the hub; at
        /// the default size that is 35 px, at left 108 and top 191. It then paints a raised or
        /// pressed button labeled CLR into dialImage. SendToBack keeps the picture box in front of
        /// the panel.
        /// </summary>
        void processClearButton(int cx, int cy, int clearbutton_radius)
        {
            myClearButton.Width = Width / 7;
            myClearButton.Height = Width / 7;
            myClearButton.SendToBack();

            myClearButton.Top = cy + clearbutton_radius - (myClearButton.Height / 4);
            myClearButton.Left = cx - (myClearButton.Width / 2) - 1;


            Graphics g = Graphics.FromImage(dialImage);
            // The raised look uses the full shadow offset and a face 4 px smaller than the panel.
            // A light highlight label sits 1 px down-right and the dark label 1 px up-left. The
            // highlight is skipped at widths of 350 or less. The label font scales with height (10
            // pt at 251).
            if (!peakMouseDown)
            {
                g.FillEllipse(new SolidBrush(shadow), 1 + myClearButton.Left + shadow_offset, 1 + myClearButton.Top + shadow_offset, myClearButton.Width - 4, myClearButton.Height - 4);

                g.FillEllipse(new SolidBrush(Color.FromArgb(255, 80, 80, 80)), 1 + myClearButton.Left, 1 + myClearButton.Top, myClearButton.Width - 4, myClearButton.Height - 4);

                g.DrawEllipse(new Pen(Color.FromArgb(255, 32, 32, 32), 4), 3 + myClearButton.Left, 3 + myClearButton.Top, myClearButton.Width - 7, myClearButton.Height - 7);

                if (Width > 350)
                    CenterText(g, new Font(FontFamily.GenericSansSerif, Height / 25), new SolidBrush(Color.FromArgb(255, 160, 160, 192)),
                    new Point(myClearButton.Width / 2 + 1 + myClearButton.Left, myClearButton.Height / 2 + 1 + myClearButton.Top - 0), "CLR", 0, 199);

                CenterText(g, new Font(FontFamily.GenericSansSerif, Height / 25), new SolidBrush(Color.Black),
                new Point(myClearButton.Width / 2 - 1 + myClearButton.Left, myClearButton.Height / 2 - 1 + myClearButton.Top - 0), "CLR", 0, 199);

            }
            else
            {
                // The pressed look shrinks the shadow to three quarters and moves the face and
                // ring 1 px inward. Both labels shift down-right, so the button looks pushed in.
                g.FillEllipse(new SolidBrush(shadow), 1 + myClearButton.Left + (shadow_offset * 0.75f), 1 + myClearButton.Top + (shadow_offset * 0.75f), myClearButton.Width - 4, myClearButton.Height - 4);

                g.FillEllipse(new SolidBrush(Color.FromArgb(255, 80, 80, 80)), 2 + myClearButton.Left, 2 + myClearButton.Top, myClearButton.Width - 2, myClearButton.Height - 2);
                g.DrawEllipse(new Pen(Color.FromArgb(255, 0, 0, 0), 4), 4 + myClearButton.Left, 4 + myClearButton.Top, myClearButton.Width - 7, myClearButton.Height - 7);
                CenterText(g, new Font(FontFamily.GenericSansSerif, Height / 25), new SolidBrush(Color.FromArgb(255, 160, 160, 192)),
                    new Point(myClearButton.Width / 2 + 2 + myClearButton.Left, myClearButton.Height / 2 + 2 + myClearButton.Top), "CLR", 0, 199);

                CenterText(g, new Font(FontFamily.GenericSansSerif, Height / 25), new SolidBrush(Color.Black),
                    new Point(myClearButton.Width / 2 + myClearButton.Left, myClearButton.Height / 2 + myClearButton.Top), "CLR", 0, 199);
            }
            g.Dispose();
        }

        private void GaugeControl_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Every paint rebuilds the frame and reassigns the picture box image. The control itself
        /// draws nothing beyond the base painting.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawDial();
        }

        /// <summary>
        /// Squares the control to its shorter side, then makes the side odd by dropping one pixel.
        /// For example, 300x260 becomes 260x260 and then 259x259.
        /// </summary>
        private void AdjustSize()
        {
            if (Height > Width)
            {
                Height = Width;
            }
            if (Width > Height)
            {
                Width = Height;
            }
            if ((Height & 0x01) == 0x00)
            {
                Width--;
                Height--;
            }
        }

        /// <summary>
        /// The parameters hide the Width and Height properties. this.Size takes the requested size
        /// before AdjustSize trims it, and the picture box is then stretched over the final square.
        /// </summary>
        public void ResizeGauge(int Width, int Height)
        {
            this.Size = new Size(Width, Height);
            AdjustSize();
            dialPicturebox.Left = 0;
            dialPicturebox.Top = 0;
            dialPicturebox.Width = this.Width;
            dialPicturebox.Height = this.Height;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary>
        /// The picture box is anchored on all four sides, so it follows later size changes too. Its
        /// mouse events drive the clear button.
        /// </summary>
        private void InitializeComponent()
        {
            this.dialPicturebox = new System.Windows.Forms.PictureBox();
            this.myClearButton = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dialPicturebox)).BeginInit();
            this.SuspendLayout();
            // 
            // dialPicturebox
            // 
            this.dialPicturebox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dialPicturebox.Location = new System.Drawing.Point(0, 0);
            this.dialPicturebox.Name = "dialPicturebox";
            this.dialPicturebox.Size = new System.Drawing.Size(251, 251);
            this.dialPicturebox.TabIndex = 0;
            this.dialPicturebox.TabStop = false;
            this.dialPicturebox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dialPicturebox_MouseDown);
            this.dialPicturebox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dialPicturebox_MouseUp);
            // 
            // myClearButton
            // 
            this.myClearButton.Location = new System.Drawing.Point(111, 182);
            this.myClearButton.Name = "myClearButton";
            this.myClearButton.Size = new System.Drawing.Size(51, 49);
            this.myClearButton.TabIndex = 1;
            // 
            // DialGauge1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.myClearButton);
            this.Controls.Add(this.dialPicturebox);
            this.MaximumSize = new System.Drawing.Size(701, 701);
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Name = "DialGauge1";
            this.Size = new System.Drawing.Size(251, 251);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GaugeControl_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.dialPicturebox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Displays the bitmap that DrawDial renders. Its mouse events reset the peak follower.
        /// </summary>
        private System.Windows.Forms.PictureBox dialPicturebox;
        /// <summary>
        /// A panel whose bounds give the clear button's position and hit area; its look is painted
        /// into the bitmap.
        /// </summary>
        private System.Windows.Forms.Panel myClearButton;
    }
}
