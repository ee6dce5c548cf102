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
    }
}
