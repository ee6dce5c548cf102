namespace IxvoLin {
    partial class CIMUCalibrator {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.pict = new System.Windows.Forms.PictureBox();
            this.CalcGyroButton = new System.Windows.Forms.Button();
            this.CIMUCalibratorToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.CommitGyroButton = new System.Windows.Forms.Button();
            this.CommitMagButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.GyrCalInfoLabel = new System.Windows.Forms.Label();
            this.CalcMagButton = new System.Windows.Forms.Button();
            this.MagCalInfoLabel = new System.Windows.Forms.Label();
            this.CalcAccelButton = new System.Windows.Forms.Button();
            this.CommitAccelButton = new System.Windows.Forms.Button();
            this.AccCalInfoLabel = new System.Windows.Forms.Label();
            this.OrientationLabel = new System.Windows.Forms.Label();
            this.CancelCalculationButton = new System.Windows.Forms.Button();
            this.EnoughPointsButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pict)).BeginInit();
            this.SuspendLayout();
            // 
            // pict
            // 
            this.pict.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pict.Location = new System.Drawing.Point(2, 1);
            this.pict.Name = "pict";
            this.pict.Size = new System.Drawing.Size(813, 776);
            this.pict.TabIndex = 0;
            this.pict.TabStop = false;
            // 
            // CalcGyroButton
            // 
            this.CalcGyroButton.Location = new System.Drawing.Point(18, 722);
            this.CalcGyroButton.Name = "CalcGyroButton";
            this.CalcGyroButton.Size = new System.Drawing.Size(80, 50);
            this.CalcGyroButton.TabIndex = 1;
            this.CalcGyroButton.Text = "Calc Gyro Cal";
            this.CalcGyroButton.UseVisualStyleBackColor = true;
            this.CalcGyroButton.Click += new System.EventHandler(this.CalGyroButton_Click);
            // 
            // CIMUCalibratorToolTip
            // 
            this.CIMUCalibratorToolTip.AutoPopDelay = 15000;
            this.CIMUCalibratorToolTip.InitialDelay = 500;
            this.CIMUCalibratorToolTip.ReshowDelay = 100;
            // 
            // CommitGyroButton
            // 
            this.CommitGyroButton.Enabled = false;
            this.CommitGyroButton.Location = new System.Drawing.Point(104, 722);
            this.CommitGyroButton.Name = "CommitGyroButton";
            this.CommitGyroButton.Size = new System.Drawing.Size(80, 50);
            this.CommitGyroButton.TabIndex = 2;
            this.CommitGyroButton.Text = "Commit Gyro";
            this.CommitGyroButton.UseVisualStyleBackColor = true;
            this.CommitGyroButton.Click += new System.EventHandler(this.CommitGyroButton_Click);
            // 
            // CommitMagButton
            // 
            this.CommitMagButton.Enabled = false;
            this.CommitMagButton.Location = new System.Drawing.Point(312, 722);
            this.CommitMagButton.Name = "CommitMagButton";
            this.CommitMagButton.Size = new System.Drawing.Size(80, 50);
            this.CommitMagButton.TabIndex = 3;
            this.CommitMagButton.Text = "Commit Mag";
            this.CommitMagButton.UseVisualStyleBackColor = true;
            this.CommitMagButton.Click += new System.EventHandler(this.CommitMagButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(693, 722);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(112, 50);
            this.CloseButton.TabIndex = 4;
            this.CloseButton.Text = "Exit/Discard Uncommitted";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // GyrCalInfoLabel
            // 
            this.GyrCalInfoLabel.AutoSize = true;
            this.GyrCalInfoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GyrCalInfoLabel.ForeColor = System.Drawing.SystemColors.Highlight;
            this.GyrCalInfoLabel.Location = new System.Drawing.Point(15, 680);
            this.GyrCalInfoLabel.Name = "GyrCalInfoLabel";
            this.GyrCalInfoLabel.Size = new System.Drawing.Size(159, 18);
            this.GyrCalInfoLabel.TabIndex = 5;
            this.GyrCalInfoLabel.Text = "Gyro cal not calculated";
            // 
            // CalcMagButton
            // 
            this.CalcMagButton.Location = new System.Drawing.Point(226, 722);
            this.CalcMagButton.Name = "CalcMagButton";
            this.CalcMagButton.Size = new System.Drawing.Size(80, 50);
            this.CalcMagButton.TabIndex = 7;
            this.CalcMagButton.Text = "Calc Mag Cal";
            this.CalcMagButton.UseVisualStyleBackColor = true;
            this.CalcMagButton.Click += new System.EventHandler(this.CalcMagCalButton_Click);
            // 
            // MagCalInfoLabel
            // 
            this.MagCalInfoLabel.AutoSize = true;
            this.MagCalInfoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MagCalInfoLabel.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MagCalInfoLabel.Location = new System.Drawing.Point(223, 680);
            this.MagCalInfoLabel.Name = "MagCalInfoLabel";
            this.MagCalInfoLabel.Size = new System.Drawing.Size(155, 18);
            this.MagCalInfoLabel.TabIndex = 9;
            this.MagCalInfoLabel.Text = "Mag cal not calculated";
            // 
            // CalcAccelButton
            // 
            this.CalcAccelButton.Location = new System.Drawing.Point(430, 722);
            this.CalcAccelButton.Name = "CalcAccelButton";
            this.CalcAccelButton.Size = new System.Drawing.Size(80, 50);
            this.CalcAccelButton.TabIndex = 11;
            this.CalcAccelButton.Text = "Calc Accel Cal";
            this.CalcAccelButton.UseVisualStyleBackColor = true;
            this.CalcAccelButton.Click += new System.EventHandler(this.CalcAccelButton_Click);
            // 
            // CommitAccelButton
            // 
            this.CommitAccelButton.Enabled = false;
            this.CommitAccelButton.Location = new System.Drawing.Point(516, 722);
            this.CommitAccelButton.Name = "CommitAccelButton";
            this.CommitAccelButton.Size = new System.Drawing.Size(80, 50);
            this.CommitAccelButton.TabIndex = 10;
            this.CommitAccelButton.Text = "Commit Accel";
            this.CommitAccelButton.UseVisualStyleBackColor = true;
            this.CommitAccelButton.Click += new System.EventHandler(this.CommitAccelButton_Click);
            // 
            // AccCalInfoLabel
            // 
            this.AccCalInfoLabel.AutoSize = true;
            this.AccCalInfoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AccCalInfoLabel.ForeColor = System.Drawing.SystemColors.Highlight;
            this.AccCalInfoLabel.Location = new System.Drawing.Point(427, 680);
            this.AccCalInfoLabel.Name = "AccCalInfoLabel";
            this.AccCalInfoLabel.Size = new System.Drawing.Size(151, 18);
            this.AccCalInfoLabel.TabIndex = 12;
            this.AccCalInfoLabel.Text = "Acc cal not calculated";
            // 
            // OrientationLabel
            // 
            this.OrientationLabel.AutoSize = true;
            this.OrientationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OrientationLabel.ForeColor = System.Drawing.SystemColors.Highlight;
            this.OrientationLabel.Location = new System.Drawing.Point(628, 680);
            this.OrientationLabel.Name = "OrientationLabel";
            this.OrientationLabel.Size = new System.Drawing.Size(18, 18);
            this.OrientationLabel.TabIndex = 13;
            this.OrientationLabel.Text = "--";
            // 
            // CancelCalculationButton
            // 
            this.CancelCalculationButton.Enabled = false;
            this.CancelCalculationButton.Location = new System.Drawing.Point(693, 666);
            this.CancelCalculationButton.Name = "CancelCalculationButton";
            this.CancelCalculationButton.Size = new System.Drawing.Size(112, 50);
            this.CancelCalculationButton.TabIndex = 14;
            this.CancelCalculationButton.Text = "Cancel Calculation";
            this.CancelCalculationButton.UseVisualStyleBackColor = true;
            this.CancelCalculationButton.Click += new System.EventHandler(this.CancelCalculationButton_Click);
            // 
            // EnoughPointsButton
            // 
            this.EnoughPointsButton.Enabled = false;
            this.EnoughPointsButton.Location = new System.Drawing.Point(693, 610);
            this.EnoughPointsButton.Name = "EnoughPointsButton";
            this.EnoughPointsButton.Size = new System.Drawing.Size(112, 50);
            this.EnoughPointsButton.TabIndex = 15;
            this.EnoughPointsButton.Text = "Enough Points Collected";
            this.EnoughPointsButton.UseVisualStyleBackColor = true;
            this.EnoughPointsButton.Visible = false;
            this.EnoughPointsButton.Click += new System.EventHandler(this.EnoughPointsButton_Click);
            // 
            // CIMUCalibrator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(817, 779);
            this.Controls.Add(this.EnoughPointsButton);
            this.Controls.Add(this.CancelCalculationButton);
            this.Controls.Add(this.OrientationLabel);
            this.Controls.Add(this.AccCalInfoLabel);
            this.Controls.Add(this.CalcAccelButton);
            this.Controls.Add(this.CommitAccelButton);
            this.Controls.Add(this.MagCalInfoLabel);
            this.Controls.Add(this.CalcMagButton);
            this.Controls.Add(this.GyrCalInfoLabel);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.CommitMagButton);
            this.Controls.Add(this.CommitGyroButton);
            this.Controls.Add(this.CalcGyroButton);
            this.Controls.Add(this.pict);
            this.MaximumSize = new System.Drawing.Size(835, 826);
            this.MinimumSize = new System.Drawing.Size(835, 826);
            this.Name = "CIMUCalibrator";
            this.Text = "CIMUCalibrator";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CIMUCalibrator_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pict)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
