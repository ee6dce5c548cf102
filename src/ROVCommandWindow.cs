/*
 * Lets the user talk to the ROVL over the parent tracker window's serial port. Typed lines and the
 * distance sync button both go through SendROV, which shows the text the parent's write returns.
 * Incoming lines are appended by Update, which keeps the text box short. Channel changes and
 * window moves persist settings through the parent. The firmware buttons disable themselves, mark
 * the port as held by the bootloader and start a firmware window, which later calls
 * ReenableFirmwareButtons. Only one CIMU calibrator is open at a time, tracked through the
 * parent's reference.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxvoLin
{
    /// <summary>
    /// Shows the ROVL lines that are not $USRTH/$USIMU, sends typed commands to the ROVL, and holds
    /// the active channel, the CIMU calibrator and the ROVL firmware buttons.
    /// </summary>
    public class ROVCommandWindow : Form
    {
        /// <summary>
        /// Set in the constructor; commands, settings and firmware sessions all go through it.
        /// </summary>
        TrackerWindow parent = null;

        private System.ComponentModel.IContainer components = null;
        private TextBox OutputWindow;
        private Label InputCaption;
        private TextBox InputWindow;
        private Label CommandResultLabel;
        private Button DistanceSyncButton;
        private GroupBox ChannelGroupBox;
        /// <summary>
        /// Public, unlike most of this form's controls, so code outside the form can read or set
        /// the active channel.
        /// </summary>
        public RadioButton ChannelARadioButton;
        public RadioButton ChannelBRadioButton;
        /// <summary>
        /// Starts disabled in InitializeComponent; being public, it can be enabled from outside
        /// this form.
        /// </summary>
        public Button CIMUCalibratorButton;
        private GroupBox InstallFirmware;
        private Button CheckFirmwareButton;
        private Button BrickedRecoveryButton;
        private ToolTip ROVCommandWindowToolTip;

        public ROVCommandWindow(TrackerWindow Parent)
        {
            InitializeComponent();
            parent = Parent;

            ROVCommandWindowToolTip.SetToolTip(OutputWindow, "This area displays the messages from the ROVL other than the\n" +
                "USRTH and USIMU data messages, e.g. the replies to commands.");
            ROVCommandWindowToolTip.SetToolTip(InputWindow, "Type a command for the ROVL here and press Enter to send it.\n" +
                "For example '?' asks the ROVL to identify itself.");
            ROVCommandWindowToolTip.SetToolTip(DistanceSyncButton, "Sends the distance sync (D) command. Non-autosync Mk II units\n" +
                "need this periodically to keep the slant range accurate. See the manual.");
            ROVCommandWindowToolTip.SetToolTip(ChannelGroupBox, "The channel the ROVL receiver operates on. Only USRTH messages\n" +
                "of this channel are used for the ROV position.");
            ROVCommandWindowToolTip.SetToolTip(CIMUCalibratorButton, "Opens the CIMU calibrator. Enabled only when the ROVL reports a CIMU.");
            ROVCommandWindowToolTip.SetToolTip(CheckFirmwareButton, "This button starts a process for downloading new firmware.\n" +
                "This will check the web for update files for the ROVL, and if\n" +
                "the web is not accessible, will allow you to browse your PC for files.");
            ROVCommandWindowToolTip.SetToolTip(BrickedRecoveryButton, "This button is used when firmware has been corrupted and the device\n" +
                "needs to be un-bricked. You really can't wing this, you must look at the\n" +
                "manual for instructions on how to do this. The good news, this is quite\n" +
                "rare.");
        }

        /// <summary>
        /// Appends one ROVL line to the output window, including the "~connected~" and
        /// "~disconnected~" markers.
        /// </summary>
        public void Update(string s)
        {
            OutputWindow.AppendText(s + Environment.NewLine);
            // Keeps the box bounded: past 6000 characters only the last 2000 are kept.
            if (OutputWindow.Text.Length > 6000)
            {
                // For example, at 6010 characters the text is cut to its last 2000, which may
                // begin partway through a line. The caret is then moved to the end and scrolled
                // into view so the newest line stays visible.
                OutputWindow.Text = OutputWindow.Text.Substring(OutputWindow.Text.Length - 2000);
                OutputWindow.Select(OutputWindow.Text.Length, 0);
                OutputWindow.ScrollToCaret();
            }
        }

        /// <summary>
        /// Sends one command line to the ROVL serial port and shows the parent's reply text in the
        /// result label.
        /// </summary>
        public void SendROV(string s)
        {
            // The reply is not checked here; the label shows whatever string the parent returns,
            // replacing the previous one.
            CommandResultLabel.Text = parent.ROVWriteLine(s);
        }

        /// <summary>
        /// Enables the firmware buttons again once the firmware session has ended.
        /// </summary>
        public void ReenableFirmwareButtons()
        {
            CheckFirmwareButton.Enabled = true;
            BrickedRecoveryButton.Enabled = true;
        }

        private void InputWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;   // Stops 'ding' when pressing enter
                // The text is sent exactly as typed, even when it is empty. The box is then
                // cleared so the next command starts fresh.
                SendROV(InputWindow.Text);
                InputWindow.Text = "";
                e.Handled = true;
            }
        }

        private void DistanceSyncButton_Click(object sender, EventArgs e)
        {
            SendROV("D");
        }

        /// <summary>
        /// The active channel is persisted as ActiveROVLChannel.
        /// </summary>
        private void ChannelRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // A switch raises CheckedChanged on both buttons, once on the one losing its check and
            // once on the one gaining it. The Checked test keeps this to a single save per switch.
            if (((RadioButton)sender).Checked)
                parent.SavePersistence();
        }

        /// <summary>
        /// The calibrator clears parent.CIMUCalibratorWindow when it closes; while it is set, the
        /// $USIMU messages go to it.
        /// </summary>
        private void CIMUCalibratorButton_Click(object sender, EventArgs e)
        {
            // A second click brings the existing calibrator forward instead of creating another
            // one.
            if (parent.CIMUCalibratorWindow == null)
                parent.CIMUCalibratorWindow = new CIMUCalibrator(this, parent);
            else
                parent.CIMUCalibratorWindow.BringToFront();
        }

        private void CheckFirmwareButton_Click(object sender, EventArgs e)
        {
            StartROVLFirmwareSession(false);
        }

        private void BrickedRecoveryButton_Click(object sender, EventArgs e)
        {
            StartROVLFirmwareSession(true);
        }

        /// <summary>
        /// Hands the ROV serial port to a new firmware window. The ROV watcher thread stays off
        /// the port until the firmware window's exit clears ROVBootloaderHasSerialPort, and the
        /// firmware window calls ReenableFirmwareButtons when it is done.
        /// </summary>
        private void StartROVLFirmwareSession(bool bricked)
        {
            // Both buttons are disabled first so that a second session cannot start on the same
            // port while this one runs.
            CheckFirmwareButton.Enabled = false;
            BrickedRecoveryButton.Enabled = false;
            // The flag is set before the firmware window is created, so the watcher is already off
            // the port when the session starts using it.
            parent.ROVBootloaderHasSerialPort = true;
            parent.autoFirmwareWindow = new AutoFirmwareWindow(parent);
            // The bricked flag is passed through unchanged: false from the check button, true from
            // the recovery button.
            parent.autoFirmwareWindow.StartFirmwareSession("ROVL", parent.ROVSerialPort.PortName, parent.ROVSerialPort, bricked);
        }

        /// <summary>
        /// Every move persists settings through the parent, so dragging triggers many saves.
        /// </summary>
        private void ROVCommandWindow_LocationChanged(object sender, EventArgs e)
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.OutputWindow = new TextBox();
            this.InputCaption = new Label();
            this.InputWindow = new TextBox();
            this.CommandResultLabel = new Label();
            this.DistanceSyncButton = new Button();
            this.ChannelGroupBox = new GroupBox();
            this.ChannelARadioButton = new RadioButton();
            this.ChannelBRadioButton = new RadioButton();
            this.CIMUCalibratorButton = new Button();
            this.InstallFirmware = new GroupBox();
            this.CheckFirmwareButton = new Button();
            this.BrickedRecoveryButton = new Button();
            this.ROVCommandWindowToolTip = new ToolTip(this.components);
            this.ChannelGroupBox.SuspendLayout();
            this.InstallFirmware.SuspendLayout();
            this.SuspendLayout();
            // 
            // OutputWindow
            // 
            this.OutputWindow.Location = new Point(12, 12);
            this.OutputWindow.Multiline = true;
            this.OutputWindow.Name = "OutputWindow";
            this.OutputWindow.ReadOnly = true;
            this.OutputWindow.ScrollBars = ScrollBars.Vertical;
            this.OutputWindow.Size = new Size(456, 220);
            this.OutputWindow.TabIndex = 0;
            // 
            // InputCaption
            // 
            this.InputCaption.AutoSize = true;
            this.InputCaption.Location = new Point(12, 243);
            this.InputCaption.Name = "InputCaption";
            this.InputCaption.Size = new Size(54, 13);
            this.InputCaption.TabIndex = 1;
            this.InputCaption.Text = "Command";
            // 
            // InputWindow
            // 
            this.InputWindow.Location = new Point(72, 240);
            this.InputWindow.Name = "InputWindow";
            this.InputWindow.Size = new Size(256, 20);
            this.InputWindow.TabIndex = 2;
            this.InputWindow.KeyDown += new KeyEventHandler(this.InputWindow_KeyDown);
            // 
            // DistanceSyncButton
            // 
            this.DistanceSyncButton.Location = new Point(340, 238);
            this.DistanceSyncButton.Name = "DistanceSyncButton";
            this.DistanceSyncButton.Size = new Size(128, 23);
            this.DistanceSyncButton.TabIndex = 3;
            this.DistanceSyncButton.Text = "Distance Sync (D)";
            this.DistanceSyncButton.UseVisualStyleBackColor = true;
            this.DistanceSyncButton.Click += new EventHandler(this.DistanceSyncButton_Click);
            // 
            // CommandResultLabel
            // 
            this.CommandResultLabel.Location = new Point(12, 266);
            this.CommandResultLabel.Name = "CommandResultLabel";
            this.CommandResultLabel.Size = new Size(456, 17);
            this.CommandResultLabel.TabIndex = 4;
            this.CommandResultLabel.Text = "--";
            // 
            // ChannelGroupBox
            // 
            this.ChannelGroupBox.Controls.Add(this.ChannelBRadioButton);
            this.ChannelGroupBox.Controls.Add(this.ChannelARadioButton);
            this.ChannelGroupBox.Location = new Point(12, 290);
            this.ChannelGroupBox.Name = "ChannelGroupBox";
            this.ChannelGroupBox.Size = new Size(140, 70);
            this.ChannelGroupBox.TabIndex = 5;
            this.ChannelGroupBox.TabStop = false;
            this.ChannelGroupBox.Text = "Active ROVL Channel";
            // 
            // ChannelARadioButton
            // 
            this.ChannelARadioButton.AutoSize = true;
            this.ChannelARadioButton.Checked = true;
            this.ChannelARadioButton.Location = new Point(10, 20);
            this.ChannelARadioButton.Name = "ChannelARadioButton";
            this.ChannelARadioButton.Size = new Size(74, 17);
            this.ChannelARadioButton.TabIndex = 0;
            this.ChannelARadioButton.TabStop = true;
            this.ChannelARadioButton.Text = "Channel A";
            this.ChannelARadioButton.UseVisualStyleBackColor = true;
            this.ChannelARadioButton.CheckedChanged += new EventHandler(this.ChannelRadioButton_CheckedChanged);
            // 
            // ChannelBRadioButton
            // 
            this.ChannelBRadioButton.AutoSize = true;
            this.ChannelBRadioButton.Location = new Point(10, 43);
            this.ChannelBRadioButton.Name = "ChannelBRadioButton";
            this.ChannelBRadioButton.Size = new Size(74, 17);
            this.ChannelBRadioButton.TabIndex = 1;
            this.ChannelBRadioButton.Text = "Channel B";
            this.ChannelBRadioButton.UseVisualStyleBackColor = true;
            this.ChannelBRadioButton.CheckedChanged += new EventHandler(this.ChannelRadioButton_CheckedChanged);
            // 
            // CIMUCalibratorButton
            // 
            this.CIMUCalibratorButton.Enabled = false;
            this.CIMUCalibratorButton.Location = new Point(164, 300);
            this.CIMUCalibratorButton.Name = "CIMUCalibratorButton";
            this.CIMUCalibratorButton.Size = new Size(120, 50);
            this.CIMUCalibratorButton.TabIndex = 6;
            this.CIMUCalibratorButton.Text = "CIMU Calibrator";
            this.CIMUCalibratorButton.UseVisualStyleBackColor = true;
            this.CIMUCalibratorButton.Click += new EventHandler(this.CIMUCalibratorButton_Click);
            // 
            // InstallFirmware
            // 
            this.InstallFirmware.Controls.Add(this.BrickedRecoveryButton);
            this.InstallFirmware.Controls.Add(this.CheckFirmwareButton);
            this.InstallFirmware.Location = new Point(296, 290);
            this.InstallFirmware.Name = "InstallFirmware";
            this.InstallFirmware.Size = new Size(172, 70);
            this.InstallFirmware.TabIndex = 7;
            this.InstallFirmware.TabStop = false;
            this.InstallFirmware.Text = "Install Firmware";
            // 
            // CheckFirmwareButton
            // 
            this.CheckFirmwareButton.Location = new Point(8, 18);
            this.CheckFirmwareButton.Name = "CheckFirmwareButton";
            this.CheckFirmwareButton.Size = new Size(76, 44);
            this.CheckFirmwareButton.TabIndex = 0;
            this.CheckFirmwareButton.Text = "Check for Firmware";
            this.CheckFirmwareButton.UseVisualStyleBackColor = true;
            this.CheckFirmwareButton.Click += new EventHandler(this.CheckFirmwareButton_Click);
            // 
            // BrickedRecoveryButton
            // 
            this.BrickedRecoveryButton.Location = new Point(88, 18);
            this.BrickedRecoveryButton.Name = "BrickedRecoveryButton";
            this.BrickedRecoveryButton.Size = new Size(76, 44);
            this.BrickedRecoveryButton.TabIndex = 1;
            this.BrickedRecoveryButton.Text = "Bricked Recovery";
            this.BrickedRecoveryButton.UseVisualStyleBackColor = true;
            this.BrickedRecoveryButton.Click += new EventHandler(this.BrickedRecoveryButton_Click);
            // 
            // ROVCommandWindowToolTip
            // 
            this.ROVCommandWindowToolTip.AutoPopDelay = 15000;
            this.ROVCommandWindowToolTip.InitialDelay = 500;
            this.ROVCommandWindowToolTip.ReshowDelay = 100;
            // 
            // ROVCommandWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(480, 372);
            this.ControlBox = false;
            this.Controls.Add(this.InstallFirmware);
            this.Controls.Add(this.CIMUCalibratorButton);
            this.Controls.Add(this.ChannelGroupBox);
            this.Controls.Add(this.CommandResultLabel);
            this.Controls.Add(this.DistanceSyncButton);
            this.Controls.Add(this.InputWindow);
            this.Controls.Add(this.InputCaption);
            this.Controls.Add(this.OutputWindow);
            this.MaximumSize = new Size(496, 411);
            this.MinimumSize = new Size(496, 411);
            this.Name = "ROVCommandWindow";
            this.Text = "ROVL Command Window";
            this.LocationChanged += new EventHandler(this.ROVCommandWindow_LocationChanged);
            this.ChannelGroupBox.ResumeLayout(false);
            this.ChannelGroupBox.PerformLayout();
            this.InstallFirmware.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
