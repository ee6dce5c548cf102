using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace IxvoLin
{
    public partial class TrackerWindow
    {
        private DateTime SimRunStartTime;   // wall-clock time the current run started
        private DateTime SimRunStartStamp;  // log time of the line the current run started at
        private int SimRunFirstStep = 1;    // step the current run started at; a breakpoint there does not stop it

        /// <summary>
        /// Reads the whole dropped log. Lines are kept as written; each gets the time of its
        /// "yyyy/MM/dd","HH:mm:ss.fff" prefix, or that of the line before when it has none.
        /// </summary>
        private void LoadSimFile()
        {
            SimText = new List<string>();
            SimTimestamp = new List<DateTime>();
            DateTime stamp = DateTime.MinValue;
            string line;
            while ((line = SimulationFile.ReadLine()) != null)
            {
                DateTime t;
                if (line.Length >= 29 && DateTime.TryParseExact(line.Substring(1, 10) + " " + line.Substring(14, 12), "yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
                    stamp = t;
                SimText.Add(line);
                SimTimestamp.Add(stamp);
            }
            SimStepNumber = 1;
            SimCountLabel.Text = SimText.Count.ToString() + " lines";
        }

        private void ShowNextStep()
        {
            SimLinePrevLabel.Text = (SimStepNumber > 1) ? SimText[SimStepNumber - 2] : "";
            SimLineNextLabel.Text = (SimStepNumber <= SimText.Count) ? SimText[SimStepNumber - 1] : "(end of file)";
            SimStepNumberLabel.Text = SimStepNumber.ToString();
        }

        /// <summary>
        /// Takes line SimStepNumber and moves on. The message after the prefix goes to
        /// ProcessMessages, as if just received, when its source is ticked for the replay; any
        /// other line is skipped. Returns true when the line was fed.
        /// </summary>
        private bool SimStepLine()
        {
            string line = SimText[SimStepNumber - 1];
            SimStepNumber++;
            int i = line.IndexOf("\",,");
            string s = (i < 0) ? "" : line.Substring(i + 3);
            if ((s.StartsWith("(GPS)") && SimTopsideGPSCheckbox.Checked) ||
                (s.StartsWith("(ROVL)") && SimROVLCheckbox.Checked) ||
                (s.StartsWith("(DVL)") && SimDVLCheckbox.Checked))
            {
                ProcessMessages(s);
                return true;
            }
            return false;
        }

        private void GetVarianceButton_Click(object sender, EventArgs e)
        {
            MessageBoxEx.Show("Vn " + Vn.ToString("G6") + "\r\n" +
                "Ve " + Ve.ToString("G6") + "\r\n" +
                "ROVvarNGPS " + ROVvarNGPS.ToString("G6") + "\r\n" +
                "ROVvarEGPS " + ROVvarEGPS.ToString("G6") + "\r\n" +
                "ROVvarNROVL " + ROVvarNROVL.ToString("G6") + "\r\n" +
                "ROVvarEROVL " + ROVvarEROVL.ToString("G6") + "\r\n" +
                "UVn " + UVn.ToString("G6") + "\r\n" +
                "UVe " + UVe.ToString("G6") + "\r\n" +
                "UVu " + UVu.ToString("G6") + "\r\n" +
                "SL " + SL.ToString("G6"));
        }

        private void ResetEKFButton_Click(object sender, EventArgs e)
        {
            ekf.Initialize();
        }

        private void LogMarkerTextbox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            e.SuppressKeyPress = true;
            WriteLog("(TRK)" + NMEAChecksum("$CTTXT," + LogMarkerTextbox.Text));
        }

        private void DownloadTrackerButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = Path.GetFileName(TrackerRevisionName);
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                File.WriteAllBytes(dialog.FileName, CThttpClient.GetByteArrayAsync(TrackerRevisionPath + TrackerRevisionName).Result);
                DownloadTrackerLabel.Text = "Saved " + dialog.FileName;
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("Download failed -- do you have an internet connection?\r\n\r\n" + ex.Message, "Download", MessageBoxButtons.OK);
            }
        }

        private void ShowReadmeButton_Click(object sender, EventArgs e)
        {
            try
            {
                readme = new TextReader("TrackerReadme", CThttpClient.GetStringAsync(TrackerRevisionPath + TrackerReadmeName).Result);
            }
            catch
            {
                readme = new TextReader("TrackerReadme", "No readme file available -- do you have an internet connection?");
            }
        }

        private void UtilityTerminalButton_Click(object sender, EventArgs e)
        {
            new SerialTerminal().Show();
        }

        private void DVLDiveButton_Click(object sender, EventArgs e)
        {
            DVLWriteLine("DIVE");
        }

        private void PersistedControl_Changed(object sender, EventArgs e)
        {
            SavePersistence();
        }

        private void SimStepButton_Click(object sender, EventArgs e)
        {
            while (SimStepNumber <= SimText.Count)
                if (SimStepLine())
                    break;
            ShowNextStep();
        }

        private void SimRunFastButton_Click(object sender, EventArgs e)
        {
            SimRunFirstStep = SimStepNumber;
            SimRunStartTime = DateTime.Now;
            if (SimStepNumber <= SimText.Count)
                SimRunStartStamp = SimTimestamp[SimStepNumber - 1];
            SimulationTick.Interval = 10;
            SimulationTick.Enabled = true;
        }

        private void SimRewindButton_Click(object sender, EventArgs e)
        {
            SimulationTick.Enabled = false;
            SimStepNumber = 1;
            ekf.Initialize();
            ShowNextStep();
        }

        private void SimEndButton_Click(object sender, EventArgs e)
        {
            SimulationTick.Enabled = false;
            SimulationControlsVisible(false);
            SimulationInProgress = false;
            // The settings file still holds the live device choices the replay turned off.
            LoadPersistence();
            settingsloaded = true;
        }

        /// <summary>
        /// Fast feeds 100 lines a tick, Med one, Realtime every line whose log time has come. A run
        /// stops before the breakpoint step or a line containing the breakpoint text, or at the end.
        /// </summary>
        private void SimulationTick_Tick(object sender, EventArgs e)
        {
            int lines = SimFastRadioButton.Checked ? 100 : 1;
            while (SimStepNumber <= SimText.Count)
            {
                if (SimStepNumber != SimRunFirstStep &&
                    (SimStepNumber == BreakpointNumericUpDown.Value ||
                     (BreakpointTextbox.Text != "" && SimText[SimStepNumber - 1].Contains(BreakpointTextbox.Text))))
                    break;
                if (SimRealtimeRadioButton.Checked)
                {
                    if (SimTimestamp[SimStepNumber - 1] - SimRunStartStamp > DateTime.Now - SimRunStartTime)
                    {
                        ShowNextStep();
                        return;
                    }
                }
                else if (lines-- == 0)
                {
                    ShowNextStep();
                    return;
                }
                SimStepLine();
            }
            SimulationTick.Enabled = false;
            ShowNextStep();
        }
    }
}
