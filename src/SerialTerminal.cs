/*
 * Owns its own SerialPort and a 100 ms UI timer. OpenButton_Click toggles the port closed, or
 * opens it with the chosen name and baud rate, and the timer runs only while the port is open.
 * Each tick drains whatever bytes have arrived into the received box. A read failure closes the
 * port through the same toggle, and closing the form stops the timer and closes the port.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace IxvoLin
{
    /// <summary>
    /// A very simple serial terminal: pick a port and baud rate, open it, see what arrives and
    /// send a line with ENTER. Each click of the main window's terminal button opens another.
    /// </summary>
    public class SerialTerminal : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private ComboBox PortCombo;
        private Label label2;
        private ComboBox BaudCombo;
        private Button OpenButton;
        private TextBox ReceivedTextbox;
        private TextBox SendTextbox;
        private SerialPort TerminalSerialPort;
        private Timer ReadTimer;

        public SerialTerminal()
        {
            InitializeComponent();
            BaudCombo.Items.AddRange(new object[] { "4800", "9600", "38400", "115200", "921600" });
            // Index 3 selects 115200 from the list added just above.
            BaudCombo.SelectedIndex = 3;
            PortCombo_DropDown(this, EventArgs.Empty);
        }

        private void PortCombo_DropDown(object sender, EventArgs e)
        {
            PortCombo.Items.Clear();
            PortCombo.Items.AddRange(SerialPort.GetPortNames());
            // Selects the first port whenever none is selected, so the combo shows a port whenever
            // any exist.
            if (PortCombo.Items.Count > 0 && PortCombo.SelectedIndex < 0)
                PortCombo.SelectedIndex = 0;
        }

        private void OpenButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (TerminalSerialPort.IsOpen)
                {
                    ReadTimer.Enabled = false;
                    TerminalSerialPort.Close();
                }
                else
                {
                    TerminalSerialPort.PortName = PortCombo.Text;
                    TerminalSerialPort.BaudRate = int.Parse(BaudCombo.Text);
                    TerminalSerialPort.Open();
                    ReadTimer.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ReceivedTextbox.AppendText("~" + ex.Message + "~\r\n");
            }
            // The button text and the title are set from IsOpen after the try block, so they match
            // the port's real state even when opening or closing threw.
            OpenButton.Text = TerminalSerialPort.IsOpen ? "Close" : "Open";
            Text = "Serial Terminal" + (TerminalSerialPort.IsOpen ? " " + TerminalSerialPort.PortName : "");
        }

        private void ReadTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (TerminalSerialPort.BytesToRead > 0)
                    ReceivedTextbox.AppendText(TerminalSerialPort.ReadExisting().Replace("\r\n", "\n").Replace("\n", "\r\n"));
            }
            catch (Exception ex)
            {
                ReceivedTextbox.AppendText("~" + ex.Message + "~\r\n");
                // Reuses the toggle, which picks its branch from IsOpen, so a port that is still
                // open is closed and the timer is stopped.
                OpenButton_Click(sender, e);
            }
        }

        private void SendTextbox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            e.SuppressKeyPress = true;
            try
            {
                // The box is cleared only after the write succeeds, so a line that failed to send
                // stays in the box to try again.
                TerminalSerialPort.WriteLine(SendTextbox.Text);
                SendTextbox.Clear();
            }
            catch (Exception ex)
            {
                ReceivedTextbox.AppendText("~" + ex.Message + "~\r\n");
            }
        }

        private void SerialTerminal_FormClosed(object sender, FormClosedEventArgs e)
        {
            ReadTimer.Enabled = false;
            TerminalSerialPort.Close();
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
            this.label1 = new System.Windows.Forms.Label();
            this.PortCombo = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.BaudCombo = new System.Windows.Forms.ComboBox();
            this.OpenButton = new System.Windows.Forms.Button();
            this.ReceivedTextbox = new System.Windows.Forms.TextBox();
            this.SendTextbox = new System.Windows.Forms.TextBox();
            this.TerminalSerialPort = new System.IO.Ports.SerialPort(this.components);
            this.ReadTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Port:";
            // 
            // PortCombo
            // 
            this.PortCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PortCombo.Location = new System.Drawing.Point(47, 12);
            this.PortCombo.Name = "PortCombo";
            this.PortCombo.Size = new System.Drawing.Size(130, 21);
            this.PortCombo.TabIndex = 1;
            this.PortCombo.DropDown += new System.EventHandler(this.PortCombo_DropDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(190, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Baud:";
            // 
            // BaudCombo
            // 
            this.BaudCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BaudCombo.Location = new System.Drawing.Point(231, 12);
            this.BaudCombo.Name = "BaudCombo";
            this.BaudCombo.Size = new System.Drawing.Size(90, 21);
            this.BaudCombo.TabIndex = 3;
            // 
            // OpenButton
            // 
            this.OpenButton.Location = new System.Drawing.Point(335, 10);
            this.OpenButton.Name = "OpenButton";
            this.OpenButton.Size = new System.Drawing.Size(75, 23);
            this.OpenButton.TabIndex = 4;
            this.OpenButton.Text = "Open";
            this.OpenButton.UseVisualStyleBackColor = true;
            this.OpenButton.Click += new System.EventHandler(this.OpenButton_Click);
            // 
            // ReceivedTextbox
            // 
            this.ReceivedTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ReceivedTextbox.Font = new System.Drawing.Font("Courier New", 9F);
            this.ReceivedTextbox.Location = new System.Drawing.Point(12, 42);
            this.ReceivedTextbox.Multiline = true;
            this.ReceivedTextbox.Name = "ReceivedTextbox";
            this.ReceivedTextbox.ReadOnly = true;
            this.ReceivedTextbox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.ReceivedTextbox.Size = new System.Drawing.Size(496, 290);
            this.ReceivedTextbox.TabIndex = 5;
            this.ReceivedTextbox.WordWrap = false;
            // 
            // SendTextbox
            // 
            this.SendTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SendTextbox.Font = new System.Drawing.Font("Courier New", 9F);
            this.SendTextbox.Location = new System.Drawing.Point(12, 340);
            this.SendTextbox.Name = "SendTextbox";
            this.SendTextbox.Size = new System.Drawing.Size(496, 21);
            this.SendTextbox.TabIndex = 6;
            this.SendTextbox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SendTextbox_KeyDown);
            // 
            // ReadTimer
            // 
            this.ReadTimer.Interval = 100;
            this.ReadTimer.Tick += new System.EventHandler(this.ReadTimer_Tick);
            // 
            // SerialTerminal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 372);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PortCombo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.BaudCombo);
            this.Controls.Add(this.OpenButton);
            this.Controls.Add(this.ReceivedTextbox);
            this.Controls.Add(this.SendTextbox);
            this.Name = "SerialTerminal";
            this.Text = "Serial Terminal";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SerialTerminal_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
