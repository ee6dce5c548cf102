/*
 * Starts firmware that is already on a target device over a serial port, and logs its progress to
 * a caller-supplied text box. The constructor runs the whole sequence at once through
 * InstallFirmware. InstallFirmware saves the port's baud rate, parity and read timeout and
 * switches to 115200 baud with even parity. It then calls DoAutobaud to get the target's
 * acknowledgement, sends the jump request through Launch, and puts the saved settings back on both
 * the failure and success paths. Every exchange writes with WriteArray and waits for a single
 * reply byte in GetAck.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace IxvoLin
{
    /* Use when compiling bootload routine directly from a compiler is not an option. 
     * Specifically used for launching a <compiler independent> go applet a that is a stripped down version of the IxvoLin. */

    class SerialBootloaderGo
    {
        SerialPort TargetSerialPort;

        private const byte ACK = 0x79;
        private const byte NACK = 0x1F;
        private TextBox ParentScrollingTextbox;
        private string RebootCommand;
        private string FilenameKey;
        bool FromReset;

        /// <summary>
        /// These hold the caller's port settings from before InstallFirmware changes them, so they
        /// can be restored afterwards.
        /// </summary>
        int entry_baud_rate = 0;
        int entry_read_timeout = 0;
        Parity entry_parity = Parity.None;

        OpenFileDialog openFileDialog1 = new OpenFileDialog();

        byte erase_supported = 0x00;

        public SerialBootloaderGo(SerialPort targetSerialPort, TextBox parentScrollingTextBox)
        {
            this.ParentScrollingTextbox = parentScrollingTextBox;
            this.TargetSerialPort = targetSerialPort;
            InstallFirmware();
        }

        private void StatusWindowWriteline(string s)
        {
            // Once the text passes 6000 characters, only its last 2000 are kept.
            ParentScrollingTextbox.Text += s + Environment.NewLine;

            // this scrolls too far down - prevent many MB of memory usage
            if (ParentScrollingTextbox.Text.Length > 6000)
                ParentScrollingTextbox.Text = ParentScrollingTextbox.Text.Substring(ParentScrollingTextbox.Text.Length - 2000);

            // scroll to bottom line

            int i = ParentScrollingTextbox.Text.Length - 1;
            // Walks back from the second-to-last character to the nearest copy of the first
            // NewLine character. Each appended line ends with NewLine, so this normally lands on
            // the terminator of the line just written. If no copy is found, it stops at 0.
            while (true)
            {
                i--;
                if (i < 0) { i = 0; break; }
                if (ParentScrollingTextbox.Text[i] == Environment.NewLine[0]) { if (i < 0) i = 0; break; }
            }
            ParentScrollingTextbox.Select(i, 0);
            ParentScrollingTextbox.ScrollToCaret();

        }

        private void WriteArray(byte[] array)
        {
            try
            {
                // Any write failure is reported in a message box and not rethrown. The caller goes
                // on as normal, and its following GetAck then times out.
                TargetSerialPort.Write(array, 0, array.Count());
            }
            catch (Exception e)
            {
                e.ToString();
                System.Windows.Forms.MessageBox.Show("Looks like you are trying to write firmware\r\n" +
                    "before the device has connected");
            }
        }

        /// <summary>
        /// The checksum is the XOR of every byte, starting from sum. For the launch address 08 00
        /// 00 00 this gives 0x08.
        /// </summary>
        private void WriteChecksum(byte[] array, byte sum = 0)
        {
            foreach (byte b in array)
                sum ^= b;
            WriteArray(new byte[] { sum });
        }

        /// <summary>
        /// Returns the single byte received, or 0 on a timeout, IO error or invalid-operation
        /// error. Since 0 is neither ACK nor NACK, callers treat it as no acknowledgement.
        /// </summary>
        private byte GetAck(int timeout = 100)
        {
            int oldTimeout = TargetSerialPort.ReadTimeout;
            TargetSerialPort.ReadTimeout = timeout;
            byte[] response = new byte[1];
            try
            {
                int read = TargetSerialPort.Read(response, 0, response.Length);
                if (read == 1)
                {
                    // The previous timeout is put back only when a byte arrives.
                    TargetSerialPort.ReadTimeout = oldTimeout;
                    return response[0];
                }
            }
            catch (TimeoutException)
            { }
            catch (System.IO.IOException)
            {
                StatusWindowWriteline("IO Exception, retrying");
                Thread.Sleep(500);
            }
            catch (System.InvalidOperationException)
            {
                StatusWindowWriteline("Invalid Operation Exception, retrying");
                Thread.Sleep(500);
            }
            return 0;
        }

        private int DoAutobaud()
        {
            Thread.Sleep(50);
            // Sends 0x7F up to ten times and waits 10 ms for ACK each time, with 50 ms between
            // tries. Any other reply, NACK included, counts as a failed try.
            for (int i = 0; i < 10; i++)
            {
                StatusWindowWriteline("Autobaud attempt " + (i + 1));
                WriteArray(new byte[] { 0x7f });
                if (GetAck(10) == ACK)
                {
                    StatusWindowWriteline("Autobaud successful; CPU responded");
                    return 0;
                }
                Thread.Sleep(50);
            }
            StatusWindowWriteline("Could not establish communication with the CPU");
            return -1;
        }

        private void Launch()
        {
            // 0xDE is the bitwise complement of the command byte 0x21, so the two XOR to 0xFF. The
            // address stage runs only after this pair is acknowledged.
            WriteArray(new byte[] { 0x21, 0xde });
            if (GetAck() == ACK)
            {
                byte[] address = new byte[] { 0x08, 0x00, 0x00, 0x00 };
                WriteArray(address);
                WriteChecksum(address);

                // The address acknowledgement gets a 1000 ms wait, longer than the 100 ms default.
                if (GetAck(1000) != ACK)
                {
                    StatusWindowWriteline("Target did not acknowledge launch request, you may need to cycle power.");
                }
            }
            else
                StatusWindowWriteline("Target did not acknowledge launch command, you may need to cycle power.");
        }

        private void InstallFirmware()
        {
            StatusWindowWriteline("Waiting for access to COM port");
            // Pauses before changing port settings, as the status message says, while waiting for
            // the port.
            Thread.Sleep(2000);

            entry_baud_rate = TargetSerialPort.BaudRate;
            entry_read_timeout = TargetSerialPort.ReadTimeout;
            entry_parity = TargetSerialPort.Parity;

            // These settings stay in force only until one of the two restore blocks below runs.
            TargetSerialPort.Parity = Parity.Even;
            TargetSerialPort.BaudRate = 115200;
            TargetSerialPort.ReadTimeout = 200;

            if (DoAutobaud() == -1)
            {
                StatusWindowWriteline("Autobaud failed, exiting");
                TargetSerialPort.Parity = entry_parity;
                TargetSerialPort.BaudRate = entry_baud_rate;
                TargetSerialPort.ReadTimeout = entry_read_timeout;
                return;
            }
            StatusWindowWriteline("Autobaud OK, attempting launch now");
            // Launch reports failures only in the log, so "Launch Completed" is written either
            // way.
            Launch();

            StatusWindowWriteline("Launch Completed");
            // Restore Original port settings
            TargetSerialPort.Parity = entry_parity;
            TargetSerialPort.BaudRate = entry_baud_rate;
            TargetSerialPort.ReadTimeout = entry_read_timeout;
        }
    }
}
