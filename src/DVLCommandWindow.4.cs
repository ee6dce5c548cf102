using System;

namespace IxvoLin
{
    public partial class DVLCommandWindow
    {
        public void SetGPSPosition(double lat, double lon)
        {
        }

        private void SendPosToMAVlink()
        {
        }

        private bool BeginBinaryUplink(string[] tokens)
        {
            return false;
        }

        private bool ProcessBinaryUplinkPacket(string s, byte[] datagram, bool didMakeOutputLine, string[] tokens)
        {
            return didMakeOutputLine;
        }

        private void FinishBinaryUplink()
        {
        }

        private bool ProcessIntelHexUplinkPacket(string s)
        {
            return false;
        }

        private void DownlinkBinaryFile(string path)
        {
        }

        private void DownlinkNextBinaryPacket()
        {
        }

        public void ReEnableFirmwareButtons()
        {
        }

        public void TriggerFirmwareLoad()
        {
        }

        private void CheckFirmwareButton_Click(object sender, EventArgs e)
        {
        }

        private void BrickedRecoveryButton_Click(object sender, EventArgs e)
        {
        }
    }
}
