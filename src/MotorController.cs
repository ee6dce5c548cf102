/*
 * Drives a remote motion controller over UDP and shows what it reports, and also provides a
 * self-dismissing notice window. Commands go out as UTF-8 text datagrams to
 * TrackerWindow.BroadcastAddress on port 60003. Replies arrive on port 60002 and are polled every
 * 125 ms by the form timer. Each reply is split into comma-separated KEY=value pairs that update
 * labels and the dial. Controls send their commands directly from change and click handlers.
 * NotificationWindow keeps modeless instances in a static list until they close, and it sizes and
 * centres itself around its labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Net;
using System.Net.Sockets;

using System.Timers;

namespace IxvoLin
{
    public class MotorController : System.Windows.Forms.Form
    {
        Socket SendingSocket;
        EndPoint SendingEndpoint = null;
        Socket ListeningSocket;
        EndPoint ListeningEndpoint = null;
        /// <summary>
        /// Receives one datagram per timer tick; it is decoded only up to the byte count that
        /// ReceiveFrom returns.
        /// </summary>
        byte[] UDPRxPacketBuffer = new byte[1600];
        /// <summary>
        /// Holds the last POSACT value as the raw text received, not parsed; it stays "" until the
        /// first report arrives.
        /// </summary>
        public String SlidePosition = "";
        /// <summary>
        /// When false, PositionUpDown changes send nothing; no other handler reads it.
        /// </summary>
        bool updown_enabled = true;
        /// <summary>
        /// Sends one datagram per call. Every exception is swallowed, so sends made after
        /// CloseItDown has closed the socket fail silently.
        /// </summary>
        void SendCommandToRemote(String command)
        {
            try
            {
                byte[] ByteData = System.Text.Encoding.UTF8.GetBytes(command);
                SendingSocket.SendTo(ByteData, SendingEndpoint);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }


        private Label remotePongRight;
        private Label remoteCmdAccel;
        private Label remoteCmdVel;
        private Label remoteCmdPos;
        private Label remotePongLeft;
        private Label label7;
        private NumericUpDown HighLimit;
        private NumericUpDown lowLimit;
        private Button StopButton;
        private Button PingButton;
        private Label PositionLabel;
        private Label label3;
        private NumericUpDown AccelUpDown;
        private Button HomeButton;
        private Label label2;
        private NumericUpDown SpeedUpDown;
        private Label label1;
        private NumericUpDown PositionUpDown;
        private Button CloseButton;
        private DialGauge1 positionDial;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;

        public MotorController()
        {
            // InitializeComponent runs first and enables timer1, but Forms timer ticks come only
            // from the message loop. So both sockets exist before the first tick.
            InitializeComponent(); 
            SendingEndpoint = new IPEndPoint(TrackerWindow.BroadcastAddress, 60003);
            ListeningEndpoint = new IPEndPoint(IPAddress.Any, 60002);

            SendingSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            try
            {
                SendingSocket.EnableBroadcast = true;
            }
            catch (Exception ex)
            {
                ex.ToString();
                MessageBox.Show("Error binding to servo sending socket, is there another instance running?");
                Application.Exit();
            }

            ListeningSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

            try
            {
                ListeningSocket.Bind(ListeningEndpoint);
                ListeningSocket.EnableBroadcast = true;
                // A 1 ms timeout keeps the UI-thread poll from blocking. When nothing has arrived,
                // ReceiveFrom throws and the tick handler returns.
                ListeningSocket.ReceiveTimeout = 1;
            }
            catch (Exception ex)
            {
                ex.ToString();
                MessageBox.Show("Error binding to servo listening socket, is there another instance?");
                Application.Exit();
            }
        }
        /// <summary>
        /// Reads at most one datagram per 125 ms tick, which is about 8 per second. Faster replies
        /// queue in the socket's receive buffer. ReceiveFrom also overwrites ListeningEndpoint with
        /// the sender's address.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            int rxByteCnt = 0;
            try
            {
                rxByteCnt = ListeningSocket.ReceiveFrom(UDPRxPacketBuffer, ref ListeningEndpoint);
            }
            catch (Exception ex)
            {
                ex.ToString();
                return;
            }
            // A zero-length datagram is ignored.
            if (rxByteCnt != 0)
            {
                String DataString = Encoding.UTF8.GetString(UDPRxPacketBuffer, 0, rxByteCnt);
                ProcessRemote(DataString);
            }
        }
        /// <summary>
        /// For example, "POSACT=1.25,POSCMD=1.3" sets the dial value to 1.25, SlidePosition to
        /// "1.25", and the setpoint to 1.3. A pair such as "HOME" or "A=B=C" does not split into
        /// exactly two parts and is skipped. Unknown keys are ignored. A value that fails to parse
        /// throws out of the loop, which drops the rest of that message.
        /// </summary>
        private void ProcessRemote(String remoteMessage)
        {
            try
            {
                String[] pairs = remoteMessage.Split(',');
                foreach (String pair in pairs)
                {
                    String[] key_value = pair.Split('=');
                    if (key_value.Count() != 2) continue;
                    // The MOVING value is shown in remoteCmdPos, not a position label.
                    if (key_value[0] == "MOVING")
                    {
                        this.remoteCmdPos.Text = key_value[1];
                    }
                    else if (key_value[0] == "POSACT")
                    {
                        positionDial.Value = float.Parse(key_value[1], CultureInfo.InvariantCulture);
                        this.SlidePosition = key_value[1];
                    }
                    else if (key_value[0] == "POSCMD")
                    {
                        positionDial.Setpoint = float.Parse(key_value[1], CultureInfo.InvariantCulture);
                        // The parsed float is formatted with the current culture, so the label can
                        // show a comma as the decimal separator even though the input used a
                        // point.
                        this.PositionLabel.Text = "Pos: " + float.Parse(key_value[1], CultureInfo.InvariantCulture);
                    }
                    else if (key_value[0] == "VELCMD")
                    {
                        this.remoteCmdVel.Text = key_value[1];
                    }
                    else if (key_value[0] == "ACCCMD")
                    {
                        this.remoteCmdAccel.Text = key_value[1];
                    }
                    else if (key_value[0] == "PONGL")
                    {
                        this.remotePongLeft.Text = key_value[1];
                    }
                    else if (key_value[0] == "PONGR")
                    {
                        this.remotePongRight.Text = key_value[1];
                    }
                }
            }
            catch { }

        }
        /// <summary>
        /// Hides the form and closes both sockets, each in its own try so that a failure on one
        /// still closes the other. timer1 keeps ticking, and its receive then throws and is caught.
        /// </summary>
        public void CloseItDown()
        {
            Visible = false;
            try
            {
                SendingSocket.Close();
            }
            catch { }
            try
            {
                ListeningSocket.Close();
            }
            catch { }
            
        }
        private void MotorController_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseItDown();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            CloseItDown();
        }

        private void PositionUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!updown_enabled) return;

            float positionF;
            // The current-culture parse of Text only gates the send. The value sent is Value,
            // formatted invariantly; for example, 1.234 becomes "POS=1.234".
            if (float.TryParse(PositionUpDown.Text, out positionF))
            {
                SendCommandToRemote("POS=" + PositionUpDown.Value.ToString(CultureInfo.InvariantCulture));
            }
        }

        private void SpeedUpDown_ValueChanged(object sender, EventArgs e)
        {
            SendCommandToRemote("VEL=" + SpeedUpDown.Value.ToString(CultureInfo.InvariantCulture));
        }

        private void AccelUpDown_ValueChanged(object sender, EventArgs e)
        {
            // AccelUpDown has no decimal places, so Value is a whole number such as 30 and gives
            // "ACC=30" with no separator.
            SendCommandToRemote("ACC=" + AccelUpDown.Value.ToString());
        }

        private void HomeButton_Click(object sender, EventArgs e)
        {
            SendCommandToRemote("HOME");
        }

        /// <summary>
        /// If the high limit is not above the low one, both are reset to 0.1 and 1.0. Then three
        /// datagrams go out in order: LLIM, HLIM, PONG.
        /// </summary>
        private void PingButtonClick(object sender, EventArgs e)
        {
            if (HighLimit.Value <= lowLimit.Value)
            {
                lowLimit.Value = 0.1m;
                HighLimit.Value = 1.0m;
            }
            SendCommandToRemote("LLIM=" + lowLimit.Value.ToString(CultureInfo.InvariantCulture));
            SendCommandToRemote("HLIM=" + HighLimit.Value.ToString(CultureInfo.InvariantCulture));
            SendCommandToRemote("PONG");

        }

        private void StopButton_Click(object sender, EventArgs e)
        {
            SendCommandToRemote("STOP");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.remotePongRight = new System.Windows.Forms.Label();
            this.remoteCmdAccel = new System.Windows.Forms.Label();
            this.remoteCmdVel = new System.Windows.Forms.Label();
            this.remoteCmdPos = new System.Windows.Forms.Label();
            this.remotePongLeft = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.HighLimit = new System.Windows.Forms.NumericUpDown();
            this.lowLimit = new System.Windows.Forms.NumericUpDown();
            this.StopButton = new System.Windows.Forms.Button();
            this.PingButton = new System.Windows.Forms.Button();
            this.PositionLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.AccelUpDown = new System.Windows.Forms.NumericUpDown();
            this.HomeButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.SpeedUpDown = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.PositionUpDown = new System.Windows.Forms.NumericUpDown();
            this.CloseButton = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.positionDial = new IxvoLin.DialGauge1();
            ((System.ComponentModel.ISupportInitialize)(this.HighLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AccelUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpeedUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PositionUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // remotePongRight
            // 
            this.remotePongRight.AutoSize = true;
            this.remotePongRight.Location = new System.Drawing.Point(69, 14);
            this.remotePongRight.Name = "remotePongRight";
            this.remotePongRight.Size = new System.Drawing.Size(16, 13);
            this.remotePongRight.TabIndex = 75;
            this.remotePongRight.Text = "---";
            // 
            // remoteCmdAccel
            // 
            this.remoteCmdAccel.AutoSize = true;
            this.remoteCmdAccel.Location = new System.Drawing.Point(38, 168);
            this.remoteCmdAccel.Name = "remoteCmdAccel";
            this.remoteCmdAccel.Size = new System.Drawing.Size(16, 13);
            this.remoteCmdAccel.TabIndex = 74;
            this.remoteCmdAccel.Text = "---";
            // 
            // remoteCmdVel
            // 
            this.remoteCmdVel.AutoSize = true;
            this.remoteCmdVel.Location = new System.Drawing.Point(38, 115);
            this.remoteCmdVel.Name = "remoteCmdVel";
            this.remoteCmdVel.Size = new System.Drawing.Size(16, 13);
            this.remoteCmdVel.TabIndex = 73;
            this.remoteCmdVel.Text = "---";
            // 
            // remoteCmdPos
            // 
            this.remoteCmdPos.AutoSize = true;
            this.remoteCmdPos.Location = new System.Drawing.Point(38, 65);
            this.remoteCmdPos.Name = "remoteCmdPos";
            this.remoteCmdPos.Size = new System.Drawing.Size(16, 13);
            this.remoteCmdPos.TabIndex = 72;
            this.remoteCmdPos.Text = "---";
            // 
            // remotePongLeft
            // 
            this.remotePongLeft.AutoSize = true;
            this.remotePongLeft.Location = new System.Drawing.Point(13, 14);
            this.remotePongLeft.Name = "remotePongLeft";
            this.remotePongLeft.Size = new System.Drawing.Size(16, 13);
            this.remotePongLeft.TabIndex = 71;
            this.remotePongLeft.Text = "---";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(147, 38);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 13);
            this.label7.TabIndex = 70;
            this.label7.Text = "Pong Limits";
            // 
            // HighLimit
            // 
            this.HighLimit.DecimalPlaces = 2;
            this.HighLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.HighLimit.Location = new System.Drawing.Point(179, 12);
            this.HighLimit.Maximum = new decimal(new int[] {
            225,
            0,
            0,
            131072});
            this.HighLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.HighLimit.Name = "HighLimit";
            this.HighLimit.Size = new System.Drawing.Size(47, 20);
            this.HighLimit.TabIndex = 69;
            this.HighLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.HighLimit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lowLimit
            // 
            this.lowLimit.DecimalPlaces = 2;
            this.lowLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.lowLimit.Location = new System.Drawing.Point(125, 12);
            this.lowLimit.Maximum = new decimal(new int[] {
            225,
            0,
            0,
            131072});
            this.lowLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.lowLimit.Name = "lowLimit";
            this.lowLimit.Size = new System.Drawing.Size(47, 20);
            this.lowLimit.TabIndex = 68;
            this.lowLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lowLimit.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // StopButton
            // 
            this.StopButton.Location = new System.Drawing.Point(211, 204);
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new System.Drawing.Size(81, 25);
            this.StopButton.TabIndex = 67;
            this.StopButton.Text = "Stop";
            this.StopButton.UseVisualStyleBackColor = true;
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // PingButton
            // 
            this.PingButton.Location = new System.Drawing.Point(124, 235);
            this.PingButton.Name = "PingButton";
            this.PingButton.Size = new System.Drawing.Size(81, 26);
            this.PingButton.TabIndex = 66;
            this.PingButton.Text = "Ping Pong";
            this.PingButton.UseVisualStyleBackColor = true;
            this.PingButton.Click += new System.EventHandler(this.PingButtonClick);
            // 
            // PositionLabel
            // 
            this.PositionLabel.AutoSize = true;
            this.PositionLabel.Location = new System.Drawing.Point(122, 86);
            this.PositionLabel.Name = "PositionLabel";
            this.PositionLabel.Size = new System.Drawing.Size(65, 13);
            this.PositionLabel.TabIndex = 65;
            this.PositionLabel.Text = "Pos: x.xxx m";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(197, 168);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 64;
            this.label3.Text = "Max Accel";
            // 
            // AccelUpDown
            // 
            this.AccelUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.AccelUpDown.Location = new System.Drawing.Point(125, 166);
            this.AccelUpDown.Maximum = new decimal(new int[] {
            2047,
            0,
            0,
            0});
            this.AccelUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.AccelUpDown.Name = "AccelUpDown";
            this.AccelUpDown.Size = new System.Drawing.Size(66, 20);
            this.AccelUpDown.TabIndex = 63;
            this.AccelUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AccelUpDown.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.AccelUpDown.ValueChanged += new System.EventHandler(this.AccelUpDown_ValueChanged);
            // 
            // HomeButton
            // 
            this.HomeButton.Location = new System.Drawing.Point(124, 204);
            this.HomeButton.Name = "HomeButton";
            this.HomeButton.Size = new System.Drawing.Size(81, 25);
            this.HomeButton.TabIndex = 62;
            this.HomeButton.Text = "Home";
            this.HomeButton.UseVisualStyleBackColor = true;
            this.HomeButton.Click += new System.EventHandler(this.HomeButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(194, 115);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 61;
            this.label2.Text = "Speed (m/s)";
            // 
            // SpeedUpDown
            // 
            this.SpeedUpDown.DecimalPlaces = 2;
            this.SpeedUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.SpeedUpDown.Location = new System.Drawing.Point(125, 113);
            this.SpeedUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.SpeedUpDown.Name = "SpeedUpDown";
            this.SpeedUpDown.Size = new System.Drawing.Size(66, 20);
            this.SpeedUpDown.TabIndex = 60;
            this.SpeedUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.SpeedUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SpeedUpDown.ValueChanged += new System.EventHandler(this.SpeedUpDown_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(197, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 59;
            this.label1.Text = "Position (meters)";
            // 
            // PositionUpDown
            // 
            this.PositionUpDown.DecimalPlaces = 3;
            this.PositionUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.PositionUpDown.Location = new System.Drawing.Point(125, 63);
            this.PositionUpDown.Maximum = new decimal(new int[] {
            235,
            0,
            0,
            131072});
            this.PositionUpDown.Name = "PositionUpDown";
            this.PositionUpDown.Size = new System.Drawing.Size(66, 20);
            this.PositionUpDown.TabIndex = 58;
            this.PositionUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.PositionUpDown.ValueChanged += new System.EventHandler(this.PositionUpDown_ValueChanged);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(211, 235);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(82, 25);
            this.CloseButton.TabIndex = 57;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 125;
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // positionDial
            // 
            this.positionDial.DigitalFormat = "0.00";
            this.positionDial.Legend = "METERS";
            this.positionDial.Location = new System.Drawing.Point(311, 14);
            this.positionDial.MajorTicks = 12;
            this.positionDial.Max_value = 2.4F;
            this.positionDial.MaxAngle = 150F;
            this.positionDial.MaximumSize = new System.Drawing.Size(701, 701);
            this.positionDial.Min_value = 0F;
            this.positionDial.MinAngle = -150F;
            this.positionDial.MinimumSize = new System.Drawing.Size(200, 200);
            this.positionDial.MinorTicks = 96;
            this.positionDial.Name = "positionDial";
            this.positionDial.PeakFollower = false;
            this.positionDial.Red_trigger = 2.2F;
            this.positionDial.Setpoint = 0F;
            this.positionDial.ShowSetpoint = true;
            this.positionDial.Size = new System.Drawing.Size(251, 251);
            this.positionDial.TabIndex = 76;
            this.positionDial.Value = 0F;
            this.positionDial.Yellow_trigger = 200F;
            // 
            // MotorController
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 291);
            this.Controls.Add(this.positionDial);
            this.Controls.Add(this.remotePongRight);
            this.Controls.Add(this.remoteCmdAccel);
            this.Controls.Add(this.remoteCmdVel);
            this.Controls.Add(this.remoteCmdPos);
            this.Controls.Add(this.remotePongLeft);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.HighLimit);
            this.Controls.Add(this.lowLimit);
            this.Controls.Add(this.StopButton);
            this.Controls.Add(this.PingButton);
            this.Controls.Add(this.PositionLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.AccelUpDown);
            this.Controls.Add(this.HomeButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.SpeedUpDown);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PositionUpDown);
            this.Controls.Add(this.CloseButton);
            this.Name = "MotorController";
            this.Text = "MotorController";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MotorController_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.HighLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AccelUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpeedUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PositionUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

    /// <summary>
    /// Modeless windows are held in the static list until FormClosed removes them.
    /// </summary>
    public class NotificationWindow : Form
    {
        private static List<NotificationWindow> windows = new List<NotificationWindow>();
        /// <summary>
        /// Static and shared by every window. Each ShowWindow call overwrites it, and OnShown reads
        /// whatever value is current at that time.
        /// </summary>
        private static Form owned_by = null;


        /// <summary>
        /// A TimeoutSec of 0 turns off the countdown and leaves only the Dismiss button.
        /// </summary>
        public static void ShowWindow(string Text, string Caption, int TimeoutSec = 15, Form owner = null, bool Modal = false)
        {
            owned_by = owner;
            Point loc;
            if (owned_by == null) loc = new Point(-1, -1);
            else loc = owned_by.Location;

            // With Modal set, the constructor blocks in ShowDialog, so the window has closed when
            // it returns and is disposed; a modeless one stays in the list until it closes.
            NotificationWindow window = new NotificationWindow(Text, Caption, loc, TimeoutSec, Modal);
            if (Modal) window.Dispose();
            else { windows.Add(window); window.FormClosed += (s, e) => windows.Remove(window); }
        }

        private Label TextLabel;
        private Button DismissButton;
        private Label DismissLabel;
        private System.Windows.Forms.Timer DismissTimer;
        private int time_out = 0;
        private System.ComponentModel.IContainer components = null;
        public NotificationWindow(string NoteText, string Caption, Point Loc, int Time_Out, bool modal)
        {
            InitializeComponent();
            this.Text = Caption;
            this.TextLabel.Text = NoteText;
            // With 15, the label shows 15 at once, and the ticks then show 14 down to 0. After the
            // 0 the count becomes -1, so the window closes on the 15th tick.
            if (Time_Out != 0)
            {
                time_out = Time_Out;
                DismissLabel.Text = this.TimeUntilDismiss();
                DismissTimer.Enabled = true;
            }
            else
            {
                DismissLabel.Visible = false;
                DismissButton.Text = "Dismiss";
                DismissTimer.Enabled = false;
            }
            // center_x is half the form width: the wider label's half plus 50 px margin. With
            // DismissLabel at 252 px, center_x is 176 and the form 352 px wide. Each control is
            // centred on that line.
            int center_x = DismissLabel.Size.Width/ 2 + 50;
            if (TextLabel.Size.Width > DismissLabel.Size.Width) center_x = TextLabel.Size.Width/2 + 50;

            TextLabel.Location = new Point(center_x-TextLabel.Size.Width/ 2, 25);
            DismissLabel.Location = new Point(center_x - DismissLabel.Size.Width / 2, TextLabel.Location.Y + TextLabel.Size.Height + 17);
            DismissButton.Location = new Point(center_x - DismissButton.Size.Width / 2, DismissLabel.Location.Y + 25);

            this.Size = new Size(center_x*2, DismissButton.Location.Y + 80);
            // The owner is set before showing, so OnShown counts this window among the owner's
            // OwnedForms.
            this.Owner = owned_by;
            this.BringToFront();
            // ShowDialog blocks here until the window closes, which is why ShowWindow disposes a
            // modal window right afterwards.
            if (modal) this.ShowDialog();
            else this.Show();
            this.BringToFront();
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Centres the window on the owner and shifts it by 38 px for each other form the owner
            // owns. With three owned forms, including this one, the offset is 76.
            if (owned_by != null && StartPosition == FormStartPosition.Manual)
            {
                // Cascades 38 px per other form the owner owns, so stacked notices don't hide
                // each other.
                int offset = (owned_by.OwnedForms.Length - 1)*38;
                Point loc = new Point(owned_by.Left + owned_by.Width / 2 - this.Width / 2+ offset, owned_by.Top + owned_by.Height / 2 - this.Height / 2+ offset);
                this.Location = loc;
            }
            this.BringToFront();
        }
        /// <summary>
        /// Returns the text for the current count and then decrements it. The label therefore
        /// always shows one more than time_out.
        /// </summary>
        private String TimeUntilDismiss()
        {
            this.BringToFront();
            String output = "This window will dismiss automatically in " + time_out.ToString() +" seconds";
            time_out--;
            return output;
        }
        private void DismissTimer_Tick(object sender, EventArgs e)
        {
            DismissLabel.Text = this.TimeUntilDismiss();
            // Closes once the text for 0 has been shown, because time_out then drops below zero.
            if (time_out < 0) Close();
        }


        private void DismissButton_Click(object sender, EventArgs e)
        {
            Close();

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TextLabel = new System.Windows.Forms.Label();
            this.DismissButton = new System.Windows.Forms.Button();
            this.DismissLabel = new System.Windows.Forms.Label();
            this.DismissTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // TextLabel
            // 
            this.TextLabel.AutoSize = true;
            this.TextLabel.Location = new System.Drawing.Point(129, 25);
            this.TextLabel.Name = "TextLabel";
            this.TextLabel.Size = new System.Drawing.Size(35, 13);
            this.TextLabel.TabIndex = 0;
            this.TextLabel.Text = "label1";
            // 
            // DismissButton
            // 
            this.DismissButton.Location = new System.Drawing.Point(102, 70);
            this.DismissButton.Name = "DismissButton";
            this.DismissButton.Size = new System.Drawing.Size(78, 26);
            this.DismissButton.TabIndex = 1;
            this.DismissButton.Text = "Dismiss Now";
            this.DismissButton.UseVisualStyleBackColor = true;
            this.DismissButton.Click += new System.EventHandler(this.DismissButton_Click);
            // 
            // DismissLabel
            // 
            this.DismissLabel.AutoSize = true;
            this.DismissLabel.Location = new System.Drawing.Point(30, 54);
            this.DismissLabel.Name = "DismissLabel";
            this.DismissLabel.Size = new System.Drawing.Size(252, 13);
            this.DismissLabel.TabIndex = 2;
            this.DismissLabel.Text = "This window will dismiss automatically in 15 seconds";
            // 
            // DismissTimer
            // 
            this.DismissTimer.Interval = 1000;
            this.DismissTimer.Tick += new System.EventHandler(this.DismissTimer_Tick);
            // 
            // NotificationWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 111);
            this.Controls.Add(this.DismissLabel);
            this.Controls.Add(this.DismissButton);
            this.Controls.Add(this.TextLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NotificationWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "NotificationWindow";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
