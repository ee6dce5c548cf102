using System;
using System.Windows.Forms;

namespace IxvoLin
{
    public class ROVCommandWindow : Form
    {
        public RadioButton ChannelARadioButton = new RadioButton();
        public RadioButton ChannelBRadioButton = new RadioButton();
        public Button CIMUCalibratorButton = new Button();

        public ROVCommandWindow(TrackerWindow parent)
        {
        }

        public void Update(string s)
        {
        }

        public void SendROV(string s)
        {
        }

        public void ReenableFirmwareButtons()
        {
        }
    }
}
