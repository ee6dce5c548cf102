/*
 * Flashes an ELF firmware image into a device over a serial port using the ROM bootloader's byte
 * protocol, and reports progress on the WinForms controls it is given. Constructing the object
 * runs the whole update. InstallFirmware takes the image from the Firmware array or from a file
 * chosen in a dialog, saves the port's baud rate and read timeout, and calls Burn. Burn may first
 * reboot the target into the bootloader, then autobauds, erases flash, lays the first three ELF
 * program segments into a 0xFF-filled 512 KB image and sends its non-blank 256-byte pages. For
 * filename keys containing ROVL-RX it also saves and restores a 2 KB block at the top of flash.
 * Every write goes through WriteArray and every reply is read by GetAck; afterwards Launch jumps
 * to the start of flash and the port settings are restored.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace IxvoLin
{
    /// <summary>
    /// The work runs on the caller's thread, blocking in Thread.Sleep and pumping messages with
    /// Application.DoEvents. Because it sets the passed-in controls directly, it has to be created
    /// on the thread that owns them.
    /// </summary>
    internal class SerialBootloader
    {
        private readonly SerialPort TargetSerialPort;

        private const byte ACK = 0x79;  //the following bytes are standard for the ST Micro bootloader in ROM, it's not our convention
        /// <summary>
        /// GetAck returns 0x00 when nothing arrives, which matches neither of these, so callers
        /// that test for != ACK treat silence the same as a refusal.
        /// </summary>
        private const byte NACK = 0x1F;
        private readonly TextBox ParentScrollingTextbox;
        private readonly Label ProgressLabel;
        private readonly ProgressBar downloadProgress;
        private readonly string RebootCommand;
        private readonly string FilenameKey;
        private readonly bool FromReset;
        /// <summary>
        /// When null, the image comes from the file chosen in GetFilename, and Burn(0) sends the
        /// reboot command first. When set, the dialog is skipped and InstallFirmware calls Burn(1).
        /// </summary>
        private byte[] firmware;

        /// <summary>
        /// Byte i stands for flash address 0x08000000 + i. Burn allocates it as 512 KB, so it spans
        /// exactly 0x08000000–0x0807FFFF, the range CopySegment accepts.
        /// </summary>
        private byte[] memory_image;
        private const int nvram_size = 2048;
        /// <summary>
        /// Together with nvram_size this marks the last 2 KB of that range (0x0807F800 + 2048 =
        /// 0x08080000), which is read and rewritten as 8 pages of 256 bytes.
        /// </summary>
        private const int flash_base_address = 0x0807F800;
        /// <summary>
        /// InstallFirmware captures these port settings before Burn changes them and puts them back
        /// after Launch.
        /// </summary>
        private int entry_baud_rate = 0;
        private int entry_read_timeout = 0;

        /// <summary>
        /// Kept as a field because Burn reopens openFileDialog1.FileName after GetFilename has
        /// returned.
        /// </summary>
        readonly OpenFileDialog openFileDialog1 = new OpenFileDialog();

        public SerialBootloader(SerialPort targetSerialPort, string rebootCommand, string filenameKey, bool fromReset, TextBox parentScrollingTextBox, Label progressLabel, ProgressBar downloadprogress, byte[] Firmware = null)
        {
            TargetSerialPort = targetSerialPort;
            RebootCommand = rebootCommand;
            FilenameKey = filenameKey;
            FromReset = fromReset;
            ParentScrollingTextbox = parentScrollingTextBox;
            ProgressLabel = progressLabel;
            downloadProgress = downloadprogress;
            firmware = Firmware;

            // Creating the object performs the update; nothing else needs to be called afterwards.
            InstallFirmware();
        }

        /// <summary>
        /// Appends s with a newline, then parks the caret on the last line so that ScrollToCaret
        /// shows the newest message. Over 6000 characters, only the last 2000 are kept.
        /// </summary>
        private void StatusWindowWriteline(string s)
        {
            ParentScrollingTextbox.Text += (s + Environment.NewLine);

            // Restrict length so there is not an
            // out of memory error.
            if (ParentScrollingTextbox.Text.Length > 6000)
                ParentScrollingTextbox.Text = ParentScrollingTextbox.Text.Substring(ParentScrollingTextbox.Text.Length - 2000);

            // Start at end of the string and look backwards for a newline character.
            var i = ParentScrollingTextbox.Text.Length - 1;
            // Every call ends the text with NewLine, so the first step back lands on its carriage
            // return. For "abc" plus CR LF (length 5), i starts at 4 and drops to 3. Text[3] is
            // the CR, so the caret goes to offset 3, the end of the last line.
            for (; ; )
            {
                i--;
                if (i < 0)         //if all else fails, go to the start of the text box
                {
                    i = 0;
                    break;
                }
                if (ParentScrollingTextbox.Text[i] == Environment.NewLine[0])
                {
                    if (i < 0)
                        i = 0;
                    break;
                }
            }

            ParentScrollingTextbox.Select(i, 0);
            ParentScrollingTextbox.ScrollToCaret();
        }

        /// <summary>
        /// Reads four bytes at an absolute offset and joins them little-endian, as ELF32 headers
        /// for little-endian targets store them: bytes 78 56 34 12 give 0x12345678. It moves the
        /// stream position, so a caller that reads next must Seek again, as CopySegment does.
        /// </summary>
        private int Get32(MemoryStream f, long offset)
        {
            byte[] buff = new byte[4];
            f.Seek(offset, SeekOrigin.Begin);
            f.Read(buff, 0, 4);
            return (buff[0] | (buff[1] << 8) | (buff[2] << 16) | (buff[3] << 24));
        }

        /// <summary>
        /// Same as Get32 for two bytes: 34 12 gives 0x1234.
        /// </summary>
        private int Get16(MemoryStream f, long offset)
        {
            byte[] buff = new byte[2];
            f.Seek(offset, SeekOrigin.Begin);
            f.Read(buff, 0, 2);
            return (buff[0] | (buff[1] << 8));
        }

        private int Get8(MemoryStream f, long offset)
        {
            byte[] buff = new byte[1];
            f.Seek(offset, SeekOrigin.Begin);
            f.Read(buff, 0, 1);
            return buff[0];
        }

        /// <summary>
        /// Returns true only for a chosen file whose path contains FilenameKey or that the user
        /// confirms in the warning box. The chosen path stays in openFileDialog1 for Burn.
        /// </summary>
        private bool GetFilename()
        {
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.Filter = "Elf files (*.elf)|*.elf|All Files (*.*)|*.*";
            openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            openFileDialog1.Title = "Select firmware file";
            openFileDialog1.FileName = "";
            DialogResult res = openFileDialog1.ShowDialog();
            if (res == DialogResult.Cancel)
                return false;
            else
            {
                // The path is upper-cased but FilenameKey is not, so the key must be given in
                // upper case to match.
                if (!openFileDialog1.FileName.ToUpper().Contains(FilenameKey))
                {
                    if (MessageBox.Show("Filename looks wrong, I was expecting the string\r\n\"" + FilenameKey + "\" in the file name. Are you sure you\r\nwant to replace firmware with this file?\r\n" + openFileDialog1.SafeFileName, "Suspicious Filename", MessageBoxButtons.OKCancel) != DialogResult.OK)
                        return false;
                }
                if (res == DialogResult.OK)
                {
                    StatusWindowWriteline("Trying to open " + openFileDialog1.FileName);
                    return true;
                }
                else
                    return false;
            }
        }

        private void ResetIntoBootloader()
        {
            TargetSerialPort.DiscardOutBuffer();
            byte[] cmd = System.Text.Encoding.ASCII.GetBytes(RebootCommand);
            WriteArray(cmd);
            // The 1.5 s pause gives the target time to restart. The input buffer is then cleared
            // so that leftover application output can't be read as an ACK by DoAutobaud.
            System.Threading.Thread.Sleep(1500);
            TargetSerialPort.DiscardInBuffer();
        }

        /// <summary>
        /// A failed write shows a message box and returns normally, so the caller goes on and its
        /// next GetAck sees no reply.
        /// </summary>
        private void WriteArray(byte[] array)
        {//all writes to the port should funnel through this chokepoint
            try
            {
                TargetSerialPort.Write(array, 0, array.Count());
            }
            catch (Exception e)
            {
                e.ToString();
                MessageBox.Show("Looks like you are trying to write firmware\r\nbefore the device has connected");
                return;
            }
        }

        /// <summary>
        /// XORs every byte into sum and sends the result as one byte. Seeding sum lets the checksum
        /// cover bytes sent earlier: the address 08 00 01 00 gives 0x09, and seeding a page with
        /// its count 0xFF folds the count in.
        /// </summary>
        private void WriteChecksum(byte[] array, byte sum = 0x00)
        {//the checksum byte goes after the block to be checksummed.
            foreach (byte b in array)
                sum ^= b;
            WriteArray(new byte[] { sum });
        }

        /// <summary>
        /// Waits for the output buffer to drain, plus 10 ms, then polls for up to timeout ms and
        /// returns the first byte received, whatever its value. Caught exceptions are logged and
        /// polling goes on until the deadline; with no byte it returns 0x00.
        /// </summary>
        private byte GetAck(int timeout = 100)
        {
            while (TargetSerialPort.BytesToWrite > 0)
                System.Threading.Thread.Sleep(2);
            System.Threading.Thread.Sleep(10);
            DateTime deadline = DateTime.Now.AddMilliseconds(timeout);
            while (DateTime.Now < deadline)
            {
                try
                {
                    if (TargetSerialPort.BytesToRead > 0)
                    {
                        return (byte)TargetSerialPort.ReadByte();
                    }
                }
                catch (TimeoutException)
                {//this should be a normal occurrence of it doesn't get a (n)ack back in time
                    StatusWindowWriteline("GetAck: Timeout!");
                    System.Threading.Thread.Sleep(1);
                }
                catch (System.IO.IOException)
                {
                    StatusWindowWriteline("IO Exception, retrying");
                    System.Threading.Thread.Sleep(500);
                }
                catch (System.InvalidOperationException)
                {
                    StatusWindowWriteline("Invalid Operation Exception, retrying");
                    System.Threading.Thread.Sleep(500);
                }
            }
            System.Threading.Thread.Sleep(2);
            return 0x00;
        }

        /// <summary>
        /// Sends 0x7F up to three times, allowing 100 ms for an ACK each time and pausing 50 ms
        /// between tries. Returns 0 on the first ACK and -1 after three misses; Burn stops on -1.
        /// </summary>
        int DoAutobaud()
        {
            for (int i = 0; i < 3; i++)
            {
                WriteArray(new byte[] { 0x7F });
                byte response = GetAck(100);
                if (response == ACK)
                {
                    StatusWindowWriteline(String.Format("Autobaud attempt {0} successful; CPU responded", i + 1));
                    return 0;
                }
                StatusWindowWriteline(String.Format("Autobaud attempt {0} failed, reply is {1}", i + 1, response));
                System.Threading.Thread.Sleep(50);
            }
            StatusWindowWriteline("Could not establish communication with the CPU");
            return -1;
        }

        /// <summary>
        /// Sends the erase command with its complement byte, then the two-byte code 0xFFFF and its
        /// XOR checksum (0xFF ^ 0xFF = 0x00). Only the final reply, awaited for up to 20 s, decides
        /// the result.
        /// </summary>
        private byte EraseFlash()
        {
            StatusWindowWriteline("Starting erase");
            System.Threading.Thread.Sleep(500);
            WriteArray(new byte[] { 0x44, 0xbb });//two-byte addressing is configured in the ST boot loader to specify a mass erase
            byte Acknowledge = GetAck(100);
            if (Acknowledge != ACK)
            {
                StatusWindowWriteline("CPU refused erase command");
                //do nothing yet, it's possible we get a NACK on the erase command and the erase still goes through
            }

            byte[] erase_checksum = new byte[] { 0xff, 0xff };
            WriteArray(erase_checksum);
            WriteChecksum(erase_checksum, 0);

            if (GetAck(20000) == ACK)
            {
                StatusWindowWriteline("CPU erased");
                return ACK;
            }
            else
            {
                StatusWindowWriteline("Erase attempt failed");
                return NACK;
            }
        }

        /// <summary>
        /// Reads one ELF32 program header: offset 4 is p_offset, 12 is p_paddr and 16 is p_filesz.
        /// Segments whose physical address falls outside 0x08000000–0x0807FFFF are skipped and
        /// count as success. Others are copied from the file into memory_image, so p_paddr
        /// 0x08004000 lands at index 0x4000.
        /// </summary>
        bool CopySegment(MemoryStream f, int segment_offset, string prefix)
        {
            int segment_filesize = Get32(f, segment_offset + 16);
            int segment_filepos = Get32(f, segment_offset + 4);
            int segment_paddr = Get32(f, segment_offset + 12);

            if (segment_paddr < 0x08000000 || segment_paddr > 0x0807ffff)
                return true;

            f.Seek(segment_filepos, SeekOrigin.Begin);
            int length = f.Read(memory_image, segment_paddr - 0x08000000, segment_filesize);
            // The only failure: fewer bytes came back than p_filesz, for example when the file is
            // cut short.
            if (length != segment_filesize)
            {
                ProgressLabel.Text = prefix + "ELF file read failed";
                return false;
            }
            return true;
        }

        bool WriteImage()
        {
            // 512 KB / 256 gives 2048 pages; page i goes to 0x08000000 + i * 256.
            int Pages = memory_image.Length / 256;
            int LastPage = Pages;
            // Scans down from the top for the highest page holding any non-0xFF byte, which
            // becomes the progress bar's Maximum. With data only in bytes 0–999, page 3 is the
            // last. If every page is blank, LastPage stays at Pages and nothing is sent.
            for (int i = Pages - 1; i >= 0; i--)
            {
                //check if the page is blank, if so then skip writing it
                bool PageNotBlank = false;
                for (int bct = 0; bct < 256; bct++)
                {
                    if (memory_image[i * 256 + bct] != 0xff)
                        PageNotBlank = true;
                }
                if (PageNotBlank)
                {
                    LastPage = i;
                    break;
                }
            }
            downloadProgress.Visible = true;
            downloadProgress.Maximum = LastPage;
            downloadProgress.Value = 0;

            byte[] onepage = new byte[256];
            for (int i = 0; i < Pages; i++)
            {
                bool BlankPage = true;
                //load up a page from the REC image
                for (int j = 0; j < 256; j++)
                {
                    onepage[j] = memory_image[i * 256 + j];
                    if (onepage[j] != 0xff)
                        BlankPage = false;
                }
                // All-0xFF pages are never sent. This also keeps downloadProgress.Value, which is
                // set only for pages that are written, at or below LastPage.
                if (BlankPage)
                {   //skip over cleared pages
                    continue;
                }

                ProgressLabel.Text = "Writing " + i.ToString() + " of " + LastPage.ToString();
                downloadProgress.Value = i;
                // Pumps the UI message loop every tenth page so that the label and bar repaint
                // during the long loop.
                if (i % 10 == 0)
                {
                    Application.DoEvents();
                }
                int retry_write;
                // Each of up to five attempts restarts from the command byte. The second byte is
                // the complement of the first (0x31 ^ 0xCE = 0xFF).
                for (retry_write = 0; retry_write < 5; retry_write++)
                {//write command - pass the byte in two places on the line, check for ack
                    WriteArray(new byte[] { 0x31, 0xCE });
                    if (GetAck(500) != ACK)
                    {
                        StatusWindowWriteline("Retry write command failed at page " + i.ToString());
                        continue;
                    }

                    //write address - each byte out once, and then checksum the whole address
                    int addr = 0x08000000 + i * 256;
                    // The address goes out most significant byte first: page 2 is 0x08000200, sent
                    // as 08 00 02 00 with checksum 0x0A.
                    byte[] waddr = new byte[] { (byte)((addr >> 24) & 0xff), (byte)((addr >> 16) & 0xFF), (byte)((addr >> 8) & 0xFF), (byte)(addr & 0xFF) };
                    WriteArray(waddr);
                    WriteChecksum(waddr, 0x00);
                    byte Acknowledge = GetAck(500);
                    if (Acknowledge != ACK)
                    {
                        StatusWindowWriteline("Retry write address failed at page " + i.ToString());
                        continue;
                    }
                    //write data - we put the count in the first byte, then the data. (this is not the same as for reading)
                    WriteArray(new byte[] { 0xff });
                    WriteArray(onepage);
                    // The count byte 0xFF was sent on its own, so the checksum is seeded with 255
                    // to cover count and data together.
                    WriteChecksum(onepage, (byte)(onepage.Count() - 1));

                    if (GetAck(500) != ACK)
                    {
                        ProgressLabel.Text = "Retry write page failed at page " + i.ToString();
                        continue;
                    }
                    else
                        //if it worked, break out and go write the next page.
                        break;
                }
                // retry_write reaches 5 only when every attempt ended in continue.
                if (retry_write == 5)
                {
                    ProgressLabel.Text = "Page write failed at page " + i.ToString();
                    downloadProgress.Visible = false;
                    return (false);
                }
            }
            StatusWindowWriteline(Pages.ToString() + " pages successfully written");

            downloadProgress.Visible = false;
            return true;
        }

        /// <summary>
        /// Writes saved back from flash_base_address in 256-byte pages: 2048 bytes give 8 pages at
        /// 0x0807F800, 0x0807F900 … 0x0807FF00. It uses the same command, address and count/data
        /// sequence as WriteImage, but with 100 ms timeouts and no retries, so the first missing
        /// ACK returns NACK.
        /// </summary>
        private byte WriteFlash(byte[] saved)
        {

            byte[] buf = new byte[256];
            // Integer division: bytes beyond the last whole 256-byte page are not written.
            int count = saved.Count() / buf.Count();
            for (int i = 0; i < count; i++)
            {
                ProgressLabel.Text = "Writing NV RAM page " + i.ToString() + " of " + count.ToString();
                WriteArray(new byte[] { 0x31, 0xCE });
                byte Acknowledge = GetAck(100);
                if (Acknowledge != ACK)
                {
                    StatusWindowWriteline("NV RAM write command failed at page " + i.ToString());
                    return NACK;
                }

                //address
                int addr = flash_base_address + i * buf.Count();
                byte[] addr_bytes = new byte[] {
            (byte)((addr >> 24) & 0xFF),
            (byte)((addr >> 16) & 0xFF),
            (byte)((addr >> 8) & 0xFF),
            (byte)(addr & 0xFF),
        };
                WriteArray(addr_bytes);
                //and checksum
                WriteChecksum(addr_bytes, 0x00);
                if (GetAck(100) != ACK)
                {
                    StatusWindowWriteline("NV RAM write address failed at page " + i.ToString());
                    return NACK;
                }
                //get one chunk of data block
                for (int b = 0; b < buf.Count(); b++)
                    buf[b] = saved[b + buf.Count() * i];

                //count
                WriteArray(new byte[] { (byte)(buf.Count() - 1) });
                //data
                WriteArray(buf);
                WriteChecksum(buf, (byte)(buf.Count() - 1));

                if (GetAck(100) != ACK)
                {
                    StatusWindowWriteline("NV RAM write data failed at page " + i.ToString());
                    return NACK;
                }
            }
            StatusWindowWriteline(count.ToString() + " NV RAM pages successfully written");

            return ACK;
        }

        /// <summary>
        /// Fills saved page by page, starting at flash_base_address. Each page sends the read
        /// command, then the address with its checksum, then the count with its complement, and
        /// each step needs an ACK before the 256 data bytes are gathered. A refusal, short read or
        /// timeout returns NACK, leaving only the earlier pages filled.
        /// </summary>
        private byte ReadFlash(byte[] saved)
        {
            int addr = flash_base_address;
            byte[] buf = new byte[256];
            StatusWindowWriteline("Reading NV RAM block");
            for (int i = 0; i < saved.Count() / buf.Count(); i++)
            {
                //command to initiate read
                WriteArray(new byte[] { 0x11, 0xEE });
                var ackread = GetAck(100);
                if (ackread != ACK)
                {
                    StatusWindowWriteline("Target refused read command.");
                    return NACK;
                }

                int this_addr = addr + i * buf.Count();
                byte[] addr_bytes = new byte[] {
            (byte)((this_addr >> 24) & 0xFF),
            (byte)((this_addr >> 16) & 0xFF),
            (byte)((this_addr >> 8) & 0xFF),
            (byte)(this_addr & 0xFF),
        };
                WriteArray(addr_bytes);
                WriteChecksum(addr_bytes, 0x00);
                if (GetAck(100) != ACK)
                {
                    StatusWindowWriteline("Read address failed at page " + i.ToString());
                    return NACK;
                }
                // Count 255 goes out with its complement 0x00, rather than being checksummed with
                // data as it is on writes.
                WriteArray(new byte[] { (byte)(buf.Count() - 1), (byte)~(buf.Count() - 1) });
                if (GetAck(100) != ACK)
                {
                    StatusWindowWriteline("Read count request failed at page " + i.ToString());
                    return NACK;
                }
                try
                {
                    int reads_left = 10;
                    int read_count = 0;
                    // Up to ten Read calls are made. Each returns whatever has arrived so far, and
                    // one that gets nothing within the 200 ms ReadTimeout set in Burn fails the page.
                    while (reads_left-- > 0)
                    {
                        read_count += TargetSerialPort.Read(buf, read_count, buf.Length - read_count);
                        if (read_count == buf.Count())
                            break;
                    }
                    if (read_count != buf.Count())
                    {//this happens normally, spuriously - sometimes the whole block gets read fine, other times not.
                        StatusWindowWriteline("Read count return failed at page " + i.ToString() + "(count=" + read_count.ToString() + ")");
                        return NACK;
                    }
                }
                catch (System.TimeoutException)
                {
                    StatusWindowWriteline("Read count return timed out at page " + i.ToString());
                    return NACK;
                }
                catch (System.IO.IOException)
                {
                    StatusWindowWriteline("IO Exception, retrying");
                    System.Threading.Thread.Sleep(500);
                }
                catch (System.InvalidOperationException)
                {
                    StatusWindowWriteline("Invalid Operation Exception, retrying");
                    System.Threading.Thread.Sleep(500);
                }
                // Whatever the buffer holds is copied even after a caught IO or invalid-operation
                // exception, so a page may hold data left over from the previous page.
                for (int j = 0; j < buf.Count(); j++)
                    saved[j + i * buf.Count()] = buf[j];
            }
            StatusWindowWriteline("Copied " + (saved.Count() / buf.Count()).ToString() + " pages of NV RAM");
            return ACK;
        }

        private bool Burn(int first)
        {
            // Holds the NV block across the erase: for ROVL-RX keys it is read before EraseFlash
            // and written back after the image.
            byte[] saved = new byte[nvram_size];

            //when we get into this routine, we are expecting the CPU to already be sitting at a prompt ready to try and burn.
            //before we try and burn flash, first, reset into the bootloader. This is so we don't have to require the user
            //to control when the CPU is rebooted.

            if (first == 0 && firmware == null)
                ResetIntoBootloader();

            // Switches the port to the bootloader's framing. The 200 ms ReadTimeout governs
            // ReadFlash's Read calls. InstallFirmware later restores the baud rate and timeout.
            TargetSerialPort.Parity = Parity.Even;
            TargetSerialPort.BaudRate = 115200;
            TargetSerialPort.ReadTimeout = 200;
            System.Threading.Thread.Sleep(100);
            TargetSerialPort.DiscardInBuffer();
            if (DoAutobaud() == -1)
                return (false);
            // For filename keys containing ROVL-RX, the 2 KB block is read here, before the mass
            // erase would clear it.
            if (FilenameKey.ToUpper().Contains("ROVL-RX"))
            {
                var readresult = ReadFlash(saved);
                if (readresult == NACK)
                {
                    return (false);
                }
            }

            Application.DoEvents();
            ProgressLabel.Text = "Starting Erase... May take a few seconds";
            System.Threading.Thread.Sleep(100);
            var eresult = EraseFlash();
            if (eresult == NACK)
            {
                return (false);
            }
            try
            {
                MemoryStream f;

                if (firmware == null)
                {
                    // The whole file is loaded into a MemoryStream so the header helpers can seek
                    // freely; a missing file throws FileNotFoundException, which is caught below.
                    FileStream fs = new FileStream(openFileDialog1.FileName, FileMode.Open, FileAccess.Read);
                    byte[] fileBytes = new byte[fs.Length];
                    fs.Read(fileBytes, 0, fileBytes.Length);
                    f = new MemoryStream(fileBytes);
                    fs.Close();
                }
                else
                    f = new MemoryStream(firmware);

                int E_phnum = Get16(f, 44);             //how many segments?
                int E_phentsize = Get16(f, 42);         //size of each segment descriptor entry
                int E_phoff = Get32(f, 28);             //file offset to the segment descriptor table

                StatusWindowWriteline(E_phnum.ToString() + " Segments");

                // 512 KB is pre-filled with 0xFF, so bytes that no segment covers count as blank,
                // and WriteImage skips whole pages of them.
                memory_image = new byte[512 * 1024];
                for (int i = 0; i < memory_image.Length; i++)
                    memory_image[i] = 0xff;

                for (int segment = 0; segment < E_phnum; segment++)
                {
                    int segment_offset = E_phoff + (segment * E_phentsize);
                    // Only the first three program headers are copied and any further entries are
                    // ignored; each can still be dropped by CopySegment's address check.
                    switch (segment)
                    {
                        case 0:
                            if (!CopySegment(f, segment_offset, "Downloading code: ")) return (false);
                            break;

                        case 1:
                            if (!CopySegment(f, segment_offset, "Downloading data: ")) return (false);
                            break;

                        case 2:
                            if (!CopySegment(f, segment_offset, "Downloading BSS:  ")) return (false);
                            break;
                    }
                }

                if (!WriteImage())
                    return (false);
            }
            catch (FileNotFoundException)
            {
                StatusWindowWriteline("Can't open file " + openFileDialog1.FileName);
            }

            // Runs after the image is written, putting the saved block back at the top of flash.
            if (FilenameKey.ToUpper().Contains("ROVL-RX"))
            {
                var wresult = WriteFlash(saved);
                if (wresult == NACK)
                {
                    return (false);
                }
            }
            return (true);
        }

        /// <summary>
        /// Sends the go command with its complement, then the address 0x08000000 (where
        /// memory_image[0] was written) and its checksum 0x08. Failures are only logged.
        /// </summary>
        void Launch()
        {
            WriteArray(new byte[] { 0x21, 0xDE });
            if (GetAck(100) == ACK)
            {
                byte[] vec = new byte[] { 0x08, 0x00, 0x00, 0x00 };
                WriteArray(vec);
                WriteChecksum(vec, 0x00);
                if (GetAck(100) != ACK)
                {
                    StatusWindowWriteline("Target did not acknowledge launch request, you may need to cycle power.");
                }
            }
            else
                StatusWindowWriteline("Target did not acknowledge launch command, you may need to cycle power.");
        }


        void InstallFirmware()
        {
            // The label updates here may not repaint until the UI thread is free again, since this
            // method blocks it.
            ProgressLabel.Text = "Waiting for access to COM port";

            //we need to put some delay in here to let the serial port driver
            //fully return from whatever it was doing in the calling function before we touch it,
            //10mS is enough, but make it two seconds to be safe. Otherwise we can get
            //a "Failed to get shared lock - index 1" error that brings everything to a halt.
            System.Threading.Thread.Sleep(2000);

            ProgressLabel.Text = "Starting firmware update";

            // Only a file-based update asks for a path. Cancelling, or declining the filename
            // warning, returns before the port settings are touched.
            if (firmware == null)
            {
                if (!GetFilename())
                    return;
                System.Threading.Thread.Sleep(2000);
            }
            // Saved before Burn changes them, and restored at the end.
            entry_baud_rate = TargetSerialPort.BaudRate;
            entry_read_timeout = TargetSerialPort.ReadTimeout;

            bool result = false;
            if (FromReset || firmware != null)
            {
                result = Burn(1); //Burn(1) is a partial burn, Burn(0) does a reset (knocks it into BL); this is for reburns, BL is already running
            }
            else
                result = Burn(0);
            if (result)
            {
                StatusWindowWriteline("*** Firmware was installed successfully! ***");
            }
            else
            {
                MessageBox.Show("The firmware installation  failed. You may\r\nneed to cycle power on the device, or your\r\nfirmware may be corrupted.", "Firmware Loading Error");
            }
            // Launch runs whether or not Burn succeeded.
            Launch();
            ProgressLabel.Text = "Downlink Completed";

            // The baud rate and timeout come from the values saved above; parity is set to None
            // and the encoding to ASCII outright.
            TargetSerialPort.Parity = Parity.None;
            TargetSerialPort.BaudRate = entry_baud_rate;
            TargetSerialPort.ReadTimeout = entry_read_timeout;
            TargetSerialPort.Encoding = System.Text.Encoding.ASCII;
        }
    }
}
