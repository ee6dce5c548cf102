using System;
using System.Windows.Forms;

namespace IxvoLin
{
    public class DVEXTWindow : Form
    {
        public string i_am = "";

        public DVEXTWindow(TrackerWindow parent)
        {
        }

        public void Update(string s)
        {
        }
    }
}
