using System;
using System.Windows.Forms;

namespace IxvoLin
{
    public class GPRMCWindow : Form
    {
        public GPRMCWindow(TrackerWindow parent)
        {
        }

        public void Update(string s)
        {
        }
    }
}
