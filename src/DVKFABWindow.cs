/*
 * Shows the three $DVKF message types side by side, each as a numbered field list with its own
 * counter, and shows the binary tail of $DVKFB datagrams in hex. Text messages arrive through
 * UpdateASCII. Binary datagrams arrive through UpdateBinary on the watcher thread and are passed
 * to the UI thread captured at construction. Both paths swallow every parsing error, and moving
 * the window asks the owner to save persistence.
 */
using System;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace IxvoLin
{
    /// <summary>
    /// Displays the most recent $DVKFA, $DVKFB and $DVKFC messages from the DVL, field by field,
    /// and the binary part of the most recent $DVKFB datagram.
    /// </summary>
    public class DVKFABWindow : Form
    {
        /// <summary>
        /// Set in the constructor and needed by the move handler to save persistence.
        /// </summary>
        TrackerWindow parent = null;
        /// <summary>
        /// The UI thread's context, taken in the constructor. UpdateBinary is called on the DVL
        /// watcher thread and posts its work through it.
        /// </summary>
        SynchronizationContext UIContext = null;
        /// <summary>
        /// Each counter is shown post-incremented, so the first message of a kind displays 0, and a
        /// counter advances only after its message has been displayed.
        /// </summary>
        int kfa_count = 0;
        int kfb_count = 0;
        int kfc_count = 0;
        int binary_count = 0;

        private System.ComponentModel.IContainer components = null;
        private GroupBox ASCIIGroupBox;
        private Label DVKFACaption;
        private Label DVKFBCaption;
        private Label DVKFCCaption;
        private TextBox DVKFATextbox;
        private TextBox DVKFBTextbox;
        private TextBox DVKFCTextbox;
        private GroupBox BinaryGroupBox;
        private Label BinaryLengthCaption;
        private Label BinaryLengthLabel;
        private Label BinaryHeaderCaption;
        private Label BinaryHeaderLabel;
        private Label BinaryCountCaption;
        private Label BinaryCountLabel;
        private TextBox BinaryHexTextbox;
        private ToolTip DVKFABToolTip;

        public DVKFABWindow(TrackerWindow Parent)
        {
            InitializeComponent();
            parent = Parent;
            // Current is captured here, so the window has to be constructed on the UI thread for
            // the Post in UpdateBinary to reach that thread.
            UIContext = SynchronizationContext.Current;

            DVKFABToolTip.SetToolTip(BinaryHexTextbox, "The bytes of the most recent $DVKFB datagram after its text line\n(the text up to and including the first line feed), in hex.");
        }

        /// <summary>
        /// Shows the fields of a $DVKFA, $DVKFB or $DVKFC message, numbered from 1, in the box of
        /// its type. A $DVKFB datagram carries binary data after its text line; only the text line
        /// is decoded here.
        /// </summary>
        public void UpdateASCII(string s)
        {
            try
            {
                // Only the first line is decoded, so the binary bytes of a $DVKFB datagram after
                // the first CR or LF never reach the field split.
                string line = s.Split(new char[] { '\r', '\n' })[0];
                string[] parts = line.Split('*');
                string[] ss = parts[0].Split(',');
                StringBuilder text = new StringBuilder();
                // Numbering starts at 1 because index 0 is the tag; for example, "$DVKFA,5,7"
                // lists "1: 5" and "2: 7".
                for (int i = 1; i < ss.Length; i++)
                    text.Append(i.ToString() + ": " + ss[i] + Environment.NewLine);
                // Text between the first and second '*' is shown as the checksum; anything after a
                // second '*' is not shown.
                if (parts.Length > 1)
                    text.Append("checksum: " + parts[1] + Environment.NewLine);
                // A tag other than these three builds the text but changes nothing on screen.
                if (ss[0] == "$DVKFA")
                {
                    DVKFATextbox.Text = text.ToString();
                    DVKFACaption.Text = "$DVKFA (" + (kfa_count++).ToString() + ")";
                }
                else if (ss[0] == "$DVKFB")
                {
                    DVKFBTextbox.Text = text.ToString();
                    DVKFBCaption.Text = "$DVKFB (" + (kfb_count++).ToString() + ")";
                }
                else if (ss[0] == "$DVKFC")
                {
                    DVKFCTextbox.Text = text.ToString();
                    DVKFCCaption.Text = "$DVKFC (" + (kfc_count++).ToString() + ")";
                }
            }
            catch { }
        }

        /// <summary>
        /// Called on the DVL watcher thread with the whole datagram that starts with "$DVKFB";
        /// the display is done on the UI thread.
        /// </summary>
        public void UpdateBinary(byte[] datagram)
        {
            // Post queues ShowBinary and returns without waiting for the display.
            UIContext.Post(o => ShowBinary(datagram), null);
        }

        /// <summary>
        /// Shows the datagram length, its text line and the bytes after that line in hex, 16 to a
        /// row.
        /// </summary>
        private void ShowBinary(byte[] datagram)
        {
            try
            {
                // IndexOf gives -1 when no line feed exists, so header_length becomes 0 and every
                // byte is treated as binary; a line feed at index 40 gives header_length = 41.
                int header_length = Array.IndexOf(datagram, (byte)'\n') + 1;
                BinaryLengthLabel.Text = datagram.Length.ToString() + " bytes, " + (datagram.Length - header_length).ToString() + " after the text line";
                BinaryHeaderLabel.Text = header_length == 0 ? "(no line feed: all bytes shown)" : Encoding.ASCII.GetString(datagram, 0, header_length).Trim();
                StringBuilder hex = new StringBuilder();
                for (int i = header_length; i < datagram.Length; i++)
                {
                    hex.Append(datagram[i].ToString("X2"));
                    // Offsets count from the first binary byte, so rows break after every 16th
                    // binary byte whatever the text line length; with header_length = 41, the byte
                    // at i = 56 ends the first row.
                    hex.Append((i - header_length) % 16 == 15 ? Environment.NewLine : " ");
                }
                BinaryHexTextbox.Text = hex.ToString();
                BinaryCountLabel.Text = (binary_count++).ToString();
            }
            catch { }
        }

        /// <summary>
        /// Every move persists settings through the parent, so dragging triggers many saves.
        /// </summary>
        private void DVKFABWindow_LocationChanged(object sender, EventArgs e)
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
            this.ASCIIGroupBox = new GroupBox();
            this.DVKFACaption = new Label();
            this.DVKFBCaption = new Label();
            this.DVKFCCaption = new Label();
            this.DVKFATextbox = new TextBox();
            this.DVKFBTextbox = new TextBox();
            this.DVKFCTextbox = new TextBox();
            this.BinaryGroupBox = new GroupBox();
            this.BinaryLengthCaption = new Label();
            this.BinaryLengthLabel = new Label();
            this.BinaryHeaderCaption = new Label();
            this.BinaryHeaderLabel = new Label();
            this.BinaryCountCaption = new Label();
            this.BinaryCountLabel = new Label();
            this.BinaryHexTextbox = new TextBox();
            this.DVKFABToolTip = new ToolTip(this.components);
            this.ASCIIGroupBox.SuspendLayout();
            this.BinaryGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ASCIIGroupBox
            // 
            this.ASCIIGroupBox.Controls.Add(this.DVKFCTextbox);
            this.ASCIIGroupBox.Controls.Add(this.DVKFBTextbox);
            this.ASCIIGroupBox.Controls.Add(this.DVKFATextbox);
            this.ASCIIGroupBox.Controls.Add(this.DVKFCCaption);
            this.ASCIIGroupBox.Controls.Add(this.DVKFBCaption);
            this.ASCIIGroupBox.Controls.Add(this.DVKFACaption);
            this.ASCIIGroupBox.Location = new Point(12, 12);
            this.ASCIIGroupBox.Name = "ASCIIGroupBox";
            this.ASCIIGroupBox.Size = new Size(496, 230);
            this.ASCIIGroupBox.TabIndex = 0;
            this.ASCIIGroupBox.TabStop = false;
            this.ASCIIGroupBox.Text = "Messages (field number: value)";
            // 
            // DVKFACaption
            // 
            this.DVKFACaption.Location = new Point(8, 18);
            this.DVKFACaption.Name = "DVKFACaption";
            this.DVKFACaption.Size = new Size(150, 15);
            this.DVKFACaption.TabIndex = 0;
            this.DVKFACaption.Text = "$DVKFA";
            // 
            // DVKFBCaption
            // 
            this.DVKFBCaption.Location = new Point(170, 18);
            this.DVKFBCaption.Name = "DVKFBCaption";
            this.DVKFBCaption.Size = new Size(150, 15);
            this.DVKFBCaption.TabIndex = 1;
            this.DVKFBCaption.Text = "$DVKFB";
            // 
            // DVKFCCaption
            // 
            this.DVKFCCaption.Location = new Point(332, 18);
            this.DVKFCCaption.Name = "DVKFCCaption";
            this.DVKFCCaption.Size = new Size(150, 15);
            this.DVKFCCaption.TabIndex = 2;
            this.DVKFCCaption.Text = "$DVKFC";
            // 
            // DVKFATextbox
            // 
            this.DVKFATextbox.Location = new Point(8, 36);
            this.DVKFATextbox.Multiline = true;
            this.DVKFATextbox.Name = "DVKFATextbox";
            this.DVKFATextbox.ReadOnly = true;
            this.DVKFATextbox.ScrollBars = ScrollBars.Vertical;
            this.DVKFATextbox.Size = new Size(156, 186);
            this.DVKFATextbox.TabIndex = 3;
            // 
            // DVKFBTextbox
            // 
            this.DVKFBTextbox.Location = new Point(170, 36);
            this.DVKFBTextbox.Multiline = true;
            this.DVKFBTextbox.Name = "DVKFBTextbox";
            this.DVKFBTextbox.ReadOnly = true;
            this.DVKFBTextbox.ScrollBars = ScrollBars.Vertical;
            this.DVKFBTextbox.Size = new Size(156, 186);
            this.DVKFBTextbox.TabIndex = 4;
            // 
            // DVKFCTextbox
            // 
            this.DVKFCTextbox.Location = new Point(332, 36);
            this.DVKFCTextbox.Multiline = true;
            this.DVKFCTextbox.Name = "DVKFCTextbox";
            this.DVKFCTextbox.ReadOnly = true;
            this.DVKFCTextbox.ScrollBars = ScrollBars.Vertical;
            this.DVKFCTextbox.Size = new Size(156, 186);
            this.DVKFCTextbox.TabIndex = 5;
            // 
            // BinaryGroupBox
            // 
            this.BinaryGroupBox.Controls.Add(this.BinaryHexTextbox);
            this.BinaryGroupBox.Controls.Add(this.BinaryCountLabel);
            this.BinaryGroupBox.Controls.Add(this.BinaryCountCaption);
            this.BinaryGroupBox.Controls.Add(this.BinaryHeaderLabel);
            this.BinaryGroupBox.Controls.Add(this.BinaryHeaderCaption);
            this.BinaryGroupBox.Controls.Add(this.BinaryLengthLabel);
            this.BinaryGroupBox.Controls.Add(this.BinaryLengthCaption);
            this.BinaryGroupBox.Location = new Point(12, 248);
            this.BinaryGroupBox.Name = "BinaryGroupBox";
            this.BinaryGroupBox.Size = new Size(496, 220);
            this.BinaryGroupBox.TabIndex = 1;
            this.BinaryGroupBox.TabStop = false;
            this.BinaryGroupBox.Text = "$DVKFB binary datagram";
            // 
            // BinaryLengthCaption
            // 
            this.BinaryLengthCaption.Location = new Point(8, 20);
            this.BinaryLengthCaption.Name = "BinaryLengthCaption";
            this.BinaryLengthCaption.Size = new Size(80, 15);
            this.BinaryLengthCaption.TabIndex = 0;
            this.BinaryLengthCaption.Text = "Length";
            // 
            // BinaryLengthLabel
            // 
            this.BinaryLengthLabel.Location = new Point(90, 20);
            this.BinaryLengthLabel.Name = "BinaryLengthLabel";
            this.BinaryLengthLabel.Size = new Size(260, 15);
            this.BinaryLengthLabel.TabIndex = 1;
            this.BinaryLengthLabel.Text = "--";
            // 
            // BinaryCountCaption
            // 
            this.BinaryCountCaption.Location = new Point(360, 20);
            this.BinaryCountCaption.Name = "BinaryCountCaption";
            this.BinaryCountCaption.Size = new Size(45, 15);
            this.BinaryCountCaption.TabIndex = 2;
            this.BinaryCountCaption.Text = "Count";
            // 
            // BinaryCountLabel
            // 
            this.BinaryCountLabel.Location = new Point(410, 20);
            this.BinaryCountLabel.Name = "BinaryCountLabel";
            this.BinaryCountLabel.Size = new Size(78, 15);
            this.BinaryCountLabel.TabIndex = 3;
            this.BinaryCountLabel.Text = "--";
            // 
            // BinaryHeaderCaption
            // 
            this.BinaryHeaderCaption.Location = new Point(8, 40);
            this.BinaryHeaderCaption.Name = "BinaryHeaderCaption";
            this.BinaryHeaderCaption.Size = new Size(80, 15);
            this.BinaryHeaderCaption.TabIndex = 4;
            this.BinaryHeaderCaption.Text = "Text line";
            // 
            // BinaryHeaderLabel
            // 
            this.BinaryHeaderLabel.Location = new Point(90, 40);
            this.BinaryHeaderLabel.Name = "BinaryHeaderLabel";
            this.BinaryHeaderLabel.Size = new Size(398, 15);
            this.BinaryHeaderLabel.TabIndex = 5;
            this.BinaryHeaderLabel.Text = "--";
            // 
            // BinaryHexTextbox
            // 
            this.BinaryHexTextbox.Font = new Font(FontFamily.GenericMonospace, 8.25F);
            this.BinaryHexTextbox.Location = new Point(8, 60);
            this.BinaryHexTextbox.Multiline = true;
            this.BinaryHexTextbox.Name = "BinaryHexTextbox";
            this.BinaryHexTextbox.ReadOnly = true;
            this.BinaryHexTextbox.ScrollBars = ScrollBars.Vertical;
            this.BinaryHexTextbox.Size = new Size(480, 152);
            this.BinaryHexTextbox.TabIndex = 6;
            // 
            // DVKFABToolTip
            // 
            this.DVKFABToolTip.AutoPopDelay = 15000;
            this.DVKFABToolTip.InitialDelay = 500;
            this.DVKFABToolTip.ReshowDelay = 100;
            // 
            // DVKFABWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(520, 480);
            this.ControlBox = false;
            this.Controls.Add(this.BinaryGroupBox);
            this.Controls.Add(this.ASCIIGroupBox);
            this.MaximumSize = new Size(536, 519);
            this.MinimumSize = new Size(536, 519);
            this.Name = "DVKFABWindow";
            this.Text = "DVKFA/B/C Window";
            this.LocationChanged += new EventHandler(this.DVKFABWindow_LocationChanged);
            this.ASCIIGroupBox.ResumeLayout(false);
            this.BinaryGroupBox.ResumeLayout(false);
            this.BinaryGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
