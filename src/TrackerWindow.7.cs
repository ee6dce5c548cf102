using System;
using System.Windows.Forms;

namespace IxvoLin
{
    public partial class TrackerWindow
    {
        private void LoadSimFile()
        {
        }

        private void ShowNextStep()
        {
        }

        private void GetVarianceButton_Click(object sender, EventArgs e)
        {
        }

        private void ResetEKFButton_Click(object sender, EventArgs e)
        {
        }

        private void LogMarkerTextbox_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void DownloadTrackerButton_Click(object sender, EventArgs e)
        {
        }

        private void ShowReadmeButton_Click(object sender, EventArgs e)
        {
        }

        private void UtilityTerminalButton_Click(object sender, EventArgs e)
        {
        }

        private void DVLDiveButton_Click(object sender, EventArgs e)
        {
        }

        private void PersistedControl_Changed(object sender, EventArgs e)
        {
        }

        private void SimStepButton_Click(object sender, EventArgs e)
        {
        }

        private void SimRunFastButton_Click(object sender, EventArgs e)
        {
        }

        private void SimRewindButton_Click(object sender, EventArgs e)
        {
        }

        private void SimEndButton_Click(object sender, EventArgs e)
        {
        }

        private void SimulationTick_Tick(object sender, EventArgs e)
        {
        }
    }
}
