/*
 * Shows a block of text in a read-only, unwrapped, monospaced window that opens itself,
 * non-modally, as soon as it is constructed.
 */
using System;
using System.Windows.Forms;

namespace IxvoLin
{
    /// <summary>
    /// A window that shows a readme text read-only. It shows itself when it is created.
    /// </summary>
    public class TextReader : Form
    {
        public TextReader(string title, string text)
        {
            InitializeComponent();
            this.Text = title;
            // Turning CRLF into LF first keeps existing pairs from doubling, so "a\r\nb\nc"
            // becomes "a\r\nb\r\nc", the line breaks the multiline box renders.
            this.ReadmeTextbox.Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n");
            // Places the caret at the start with nothing selected.
            this.ReadmeTextbox.Select(0, 0);
            this.Show();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ReadmeTextbox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // ReadmeTextbox
            // 
            this.ReadmeTextbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReadmeTextbox.Font = new System.Drawing.Font("Courier New", 9F);
            this.ReadmeTextbox.Multiline = true;
            this.ReadmeTextbox.Name = "ReadmeTextbox";
            this.ReadmeTextbox.ReadOnly = true;
            this.ReadmeTextbox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.ReadmeTextbox.TabIndex = 0;
            this.ReadmeTextbox.WordWrap = false;
            // 
            // TextReader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.ReadmeTextbox);
            this.Name = "TextReader";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox ReadmeTextbox;
    }
}
