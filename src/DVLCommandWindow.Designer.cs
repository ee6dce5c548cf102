namespace IxvoLin
{
    partial class DVLCommandWindow
    {
        private void InitializeComponent()
        {
        }
    }
}
