namespace IxvoLin
{
    partial class TrackerWindow
    {
        private void InitializeComponent()
        {
        }

        private void MakeTrackerDownloadInvisible()
        {
        }

        public void MakeTrackerDownloadVisible()
        {
        }

        private void SimulationControlsVisible(bool visible)
        {
        }
    }
}
