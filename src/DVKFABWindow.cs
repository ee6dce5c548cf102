using System;
using System.Windows.Forms;

namespace IxvoLin
{
    public class DVKFABWindow : Form
    {
        public DVKFABWindow(TrackerWindow parent)
        {
        }

        public void UpdateASCII(string s)
        {
        }

        public void UpdateBinary(byte[] datagram)
        {
        }
    }
}
