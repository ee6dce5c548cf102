/*
 * Runs the serial links for three devices, ROV, GPS and DVL, each polled by its own watcher loop
 * that stops when kill_threads is set. A watcher calls SerialProcessor, which either reads one
 * line from an open port or tries to open a candidate through TryToOpen. The candidate is the
 * user's fixed port and baud, or the pair ScanComPorts offered after seeing a recognized sentence
 * on it. Lines and connect or disconnect changes are posted to the UI thread, where
 * ProcessMessages logs them and routes them by tag. port_probing_semaphore makes the scanner,
 * TryToOpen and the DVEXT task open ports one at a time.
 */
using MathNet.Numerics.LinearAlgebra.Double;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.IO.Ports;
namespace IxvoLin
{
    public partial class TrackerWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// On minimize, stores each child-window checkbox state and clears the boxes, then on the
        /// first resize that is not a minimize puts the stored states back.
        /// NeedToRestoreChildWindowVisibility makes the restore happen once per minimize, so
        /// ordinary resizes of a normal window leave the checkbox choices alone.
        /// </summary>
        private void TrackerWindow_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                // The states must be saved before the boxes are cleared below, otherwise the
                // restore would bring back all false.
                OutputWindowChecked = ShowOutputWindowCheckbox.Checked;
                GPRMCWindowChecked = GPSGPRMCWindowCheckbox.Checked;
                ROVCommandWindowChecked = ROVCommandWindowCheckBox.Checked;
                USRTHWindowChecked = ROVUSRTHWindowCheckbox.Checked;
                DVLCommandWindowChecked = DVLCommandWindowCheckbox.Checked;
                DVEXTWindowChecked = DVLDVEXTWindowCheckbox.Checked;
                DVKFABWindowChecked = DVLDVKFABWindowCheckbox.Checked;
                DVPDLWindowChecked = DVLDVPDLWindowCheckbox.Checked;

                ShowOutputWindowCheckbox.Checked = false;
                GPSGPRMCWindowCheckbox.Checked = false;
                ROVCommandWindowCheckBox.Checked = false;
                ROVUSRTHWindowCheckbox.Checked = false;
                DVLCommandWindowCheckbox.Checked = false;
                DVLDVEXTWindowCheckbox.Checked = false;
                DVLDVKFABWindowCheckbox.Checked = false;
                DVLDVPDLWindowCheckbox.Checked = false;
                // The firmware window has no checkbox here, so it is hidden directly, and only
                // when it exists and has not been disposed.
                if (autoFirmwareWindow != null && !autoFirmwareWindow.IsDisposed)
                    autoFirmwareWindow.Visible = false;
                NeedToRestoreChildWindowVisibility = true;
            }
            else
            {
                if (NeedToRestoreChildWindowVisibility)
                {
                    ShowOutputWindowCheckbox.Checked = OutputWindowChecked;
                    GPSGPRMCWindowCheckbox.Checked = GPRMCWindowChecked;
                    ROVCommandWindowCheckBox.Checked = ROVCommandWindowChecked;
                    ROVUSRTHWindowCheckbox.Checked = USRTHWindowChecked;
                    DVLCommandWindowCheckbox.Checked = DVLCommandWindowChecked;
                    DVLDVEXTWindowCheckbox.Checked = DVEXTWindowChecked;
                    DVLDVPDLWindowCheckbox.Checked = DVPDLWindowChecked;
                    DVLDVKFABWindowCheckbox.Checked = DVKFABWindowChecked;
                    if (autoFirmwareWindow != null && !autoFirmwareWindow.IsDisposed)
                        autoFirmwareWindow.Visible = true;
                    NeedToRestoreChildWindowVisibility = false;
                }
            }
        }

        /// <summary>
        /// Hands a message to ProcessMessages on the UI thread. Post is asynchronous, so the
        /// caller, usually a watcher thread, does not wait and the message is handled later. The
        /// string must hold at least one character, since s[0] is read.
        /// </summary>
        private void PostToUIThread(string s,
                                    byte[] datagram = null)
        {
            UIThreadSynchronizationContext.Post(o =>
            {
                ProcessMessages(s,
                                datagram);
            },
                                                EventArgs.Empty);
            // Tagged messages start with '(' like "(GPS)"; any other string is also passed again
            // wrapped in << >>. That second call runs ProcessMessages directly on the calling
            // thread, not through Post, so it can run before the posted one; neither form has a
            // known tag, so ProcessMessages at most logs them.
            if (s[0] != '(') // then it is a mission command
                ProcessMessages("<<" + s + ">>", null);
        }
        /// <summary>
        /// Sets a label's text from any thread by posting the change to the UI thread; the text
        /// changes when the UI thread reaches the posted item, not when this returns.
        /// </summary>
        public void InvokeLabel(Label l,
                                string s)
        {   // One could call this method with just a string,
            // and a control and have execute on UI thread 
            // using MethodInvoker
            UIThreadSynchronizationContext.Post(o =>
            {
                l.Text = s;
            },
                                                EventArgs.Empty);
        }

        /// <summary>
        /// Posts a button visibility change to the UI thread, the same way InvokeLabel posts text.
        /// </summary>
        void InvokeButton(Button l,
                                bool visible)
        {   // One could call this method with just a string,
            // and a control and have execute on UI thread 
            // using MethodInvoker
            UIThreadSynchronizationContext.Post(o =>
            {
                l.Visible = visible;
            },
                                                EventArgs.Empty);
        }
        /// <summary>
        /// Overload of InvokeLabel that posts a background colour change instead of text.
        /// </summary>
        void InvokeLabel(Label l,
                         Color c)
        {
            UIThreadSynchronizationContext.Post(o =>
            {
                l.BackColor = c;
            }, EventArgs.Empty);
        }

        /// <summary>
        /// Fills a port combo box with the ports the system reports plus any RequestedPorts not
        /// among them, then selects the first entry. The list always has at least one item, so
        /// index 0 is valid: with no system ports and no requested ports it holds the single
        /// placeholder "-----".
        /// </summary>
        private void PopulateComPortComboBox(ComboBox CB)
        {
            portlist = SerialPort.GetPortNames();
            if (portlist.Count() == 0)
            {
                if (RequestedPorts.Count() == 0)
                {
                    portlist = new[] { "-----" };
                }
            }
            CB.Items.Clear();
            CB.Items.AddRange(portlist);
            foreach (string s in RequestedPorts)
            {
                // Requested names are upper-cased before the check and when added, e.g. "com7" is
                // skipped if the system lists "COM7". The check is against the system list only,
                // so a name repeated in RequestedPorts is added each time.
                if (portlist.Contains(s.ToUpper()) == false)
                    CB.Items.Add(s.ToUpper());
            }

            CB.SelectedIndex = 0;
        }
        /// <summary>
        /// Each drop-down refreshes its list when opened, so ports plugged in since the last look
        /// appear.
        /// </summary>
        private void GPSPortCombo_DropDown(object sender, EventArgs e)
        {
            PopulateComPortComboBox(GPSPortCombo);
        }

        private void ROVPortCombo_DropDown(object sender, EventArgs e)
        {
            PopulateComPortComboBox(ROVPortCombo);
        }
        private void DVLPortCombo_DropDown(object sender, EventArgs e)
        {
            PopulateComPortComboBox(DVLPortCombo);
        }

        // $USRTH,-0.052,-0.022,2.5*6F
        private void ROVSerialWatcher()
        {
            // The whole loop is inside the try, so any exception ends this watcher thread; the
            // catch only turns the exception into a string.
            try
            {
                while (true)
                {
                    if (kill_threads)
                        return;
                    // While the bootloader owns the serial port this loop leaves it untouched and
                    // only re-checks every 2 seconds.
                    if (ROVBootloaderHasSerialPort)
                    {
                        InvokeLabel(ROVCommunicationLabel, "Bootloader using serial port");
                        Thread.Sleep(2000);
                        continue;
                    }
                    string Message = "";
                    // Serial is used only in search or fixed-port mode; with the None radio,
                    // Message stays empty and the device is treated as disconnected below.
                    if (!ROVNoneRadio.Checked && (ROVSearchSerialRadio.Checked || ROVUseSpecificRadio.Checked))
                        Message = SerialProcessor(ROVSerialPort,
                                                ROVStaticPort, ROVStaticBaud,
                                                ROVComPortOffered,
                                                ROVBaudRateOffered,
                                                ref ROVComPortTaken,
                                                ROVSearchSerialRadio,
                                                ROVUseSpecificRadio,
                                                ROVConnectionLabel,
                                                ROVCommunicationLabel,
                                                "$USRTH",
                                                2000); /* max period to get a line */
                    else
                    {
                        InvokeLabel(ROVConnectionLabel, "Serial Port Turned Off");
                        InvokeLabel(ROVCommunicationLabel, "");
                        Thread.Sleep(1000);
                    }
                    // Notifications are edge-triggered by ROVdisconnect_notified: a run of empty
                    // results posts "~disconnected~" once, and the next non-empty line posts
                    // "~connected~" before the line itself. E.g. empty, empty, "$USRTH,..." posts
                    // disconnected once, then connected, then "(ROVL)$USRTH,...".
                    if (Message == "")
                    {
                        ROVPresent = false;
                        if (!ROVdisconnect_notified)
                        {
                            ROVdisconnect_notified = true;
                            PostToUIThread("(ROVL)~disconnected~");
                            InvokeLabel(ROVIMUStatusLabel,
                                        "- - - -");
                        }
                    }
                    else
                    {   // Message != ""
                        ROVPresent = true;
                        if (ROVdisconnect_notified) // Interrupted
                            PostToUIThread("(ROVL)~connected~");
                        PostToUIThread("(ROVL)" + Message);
                        ROVdisconnect_notified = false;
                        InvokeLabel(ROVLastDataLabel, Message);
                    }
                    // Refreshed on every pass, whether or not a line arrived.
                    InvokeROVStatusButton();
                }
            }
            catch (Exception e)
            {
                string s = e.ToString();
            }
        }

        /// <summary>
        /// Same loop as the ROV watcher, without the bootloader check or a catch. The GPS accepts
        /// any of three sentence signatures, separated by commas for TryToOpen to split, and allows
        /// 2500 ms for a matching line.
        /// </summary>
        private void GPSSerialWatcher()
        {
            while (true)
            {
                if (kill_threads)
                    return;
                string Message = "";
                if (!GPSNoneRadio.Checked && (GPSSearchSerialRadio.Checked || GPSUseSpecificRadio.Checked))
                    Message = SerialProcessor(GPSSerialPort,
                                            GPSStaticPort, GPSStaticBaud,
                                            GPSComPortOffered,
                                            GPSBaudRateOffered,
                                            ref GPSComPortTaken,
                                            GPSSearchSerialRadio,
                                            GPSUseSpecificRadio,
                                            GPSConnectionLabel,
                                            GPSCommunicationLabel,
                                            "$GPGGA,$GPRMC,$GNRMC",
                                            2500);
                else
                {
                    InvokeLabel(GPSConnectionLabel, "Serial Port Turned Off");
                    InvokeLabel(GPSCommunicationLabel, "");
                    Thread.Sleep(1000);
                }

                if (Message == "")
                {
                    GPSPresent = false;
                    if (!GPSdisconnect_notified)
                    {
                        GPSdisconnect_notified = true;
                        PostToUIThread("(GPS)~disconnected~");
                    }
                }
                else
                {
                    GPSPresent = true;
                    if (GPSdisconnect_notified) // Interrupted
                        PostToUIThread("(GPS)~connected~");
                    PostToUIThread("(GPS)" + Message);
                    GPSdisconnect_notified = false;
                }
                InvokeGPSStatusButton();
            }
        }

        /// <summary>
        /// Same pattern as the ROV watcher, with Ethernet as a third source and extra filtering
        /// before a line counts as DVL data. A message read over Ethernet may come with a binary
        /// packet, which is passed along with the posts so ProcessDVLMessage can use it.
        /// </summary>
        private void DVLSerialWatcher()
        {   // N.B. DVLRemoteEndpoint has been set before starting this thread and can be used here
            // Declared outside the loop, so it keeps the last Ethernet packet across passes; only
            // DVLProcessEthernet assigns it.
            byte[] binary_packet = null; // To pass to PostToUIThread if it is a KFAB packet.
            while (true)
            {
                if (kill_threads)
                    return;
                if (DVLBootloaderHasSerialPort)
                {
                    InvokeLabel(DVLCommunicationLabel, "Bootloader using serial port");
                    Thread.Sleep(2000);
                    continue;
                }
                string Message = "";
                // The serial path allows only 400 ms to see $DVEXT, shorter than the ROV and GPS
                // windows.
                if (!DVLNoneRadio.Checked && (DVLSearchSerialRadio.Checked || DVLUseSpecificRadio.Checked))
                    Message = SerialProcessor(DVLSerialPort,
                                            DVLStaticPort, DVLStaticBaud,
                                            DVLComPortOffered,
                                            DVLBaudRateOffered,
                                            ref DVLComPortTaken,
                                            DVLSearchSerialRadio,
                                            DVLUseSpecificRadio,
                                            DVLConnectionLabel,
                                            DVLCommunicationLabel,
                                            "$DVEXT",
                                            400);
                else if (DVLSearchEtherRadio.Checked)
                {
                    Message = DVLProcessEthernet(out binary_packet);
                    // For a $DVKFB message the KFAB window gets the raw packet straight from this
                    // thread as well as through the posted message.
                    if (Message.StartsWith("$DVKFB"))
                        dvkfabWindow.UpdateBinary(binary_packet); // Update the binary panel of the DVL KFAB so we can see changes without clicking a button
                }
                else
                {
                    InvokeLabel(DVLConnectionLabel, "Serial Port Turned Off");
                    InvokeLabel(DVLCommunicationLabel, "");
                    Thread.Sleep(1000);
                }


                // Three cases: no message over Ethernet after discovery keeps the link alive with
                // a heartbeat if the user enabled it; no message and nothing discovered is a
                // disconnect; anything else, including an empty message on serial while a device
                // is discovered, goes to the filter below.
                if ((Message == "") && (DVLDiscovered || DPHDiscovered) && DVLSearchEtherRadio.Checked)
                {
                    // We are connected via Ethernet but have not been receiving KFAB or PDLB
                    // send heartbeats to keep the DVL conversation alive
                    if (dvlcmdWindow.SendDVLHeartbeatsCheckBox.Checked)
                        DVLWriteLine("HEARTBEAT");
                }
                else if ((Message == "") && (!DVLDiscovered) && (!DPHDiscovered))
                {
                    DVLPresent = false;
                    if (!DVLdisconnect_notified)
                    {
                        DVLdisconnect_notified = true;
                        PostToUIThread("(DVL)~disconnected~",
                                       binary_packet);
                        InvokeLabel(DVLIMUStatusLabel,
                                    "- - - -");
                    }
                }
                else
                {   // DVL Message looks good
                    // Lines that are not DVL data are dropped without changing presence: the
                    // sounder banner, echoed heartbeats and GNSS, depth or heading sentences. An
                    // empty message is dropped too unless a simulation is running, in which case
                    // it is posted as DVL data.
                    if ((Message.StartsWith("Mivevik Sounder S-500")) ||
                        ((!SimulationInProgress) && (Message == "")) ||
                         Message.StartsWith("HEARTBEAT") ||
                         Message.StartsWith("$GPRMC") ||
                         Message.StartsWith("$GNRMC") ||
                         Message.StartsWith("$GPGGA") ||
                         Message.StartsWith("$GPDBT") ||
                         Message.StartsWith("$GPHDT"))
                    {
                        // Skip
                    }
                    else
                    {
                        DVLPresent = true;
                        if (DVLdisconnect_notified) // Interrupted
                            PostToUIThread("(DVL)~connected~", binary_packet);
                        DVLdisconnect_notified = false;
                        InvokeLabel(DVLLastDataLabel, Message);
                        PostToUIThread("(DVL)" + Message,
                                       binary_packet);

                        // Once $DVEXT is seen the Force $DVEXT button is hidden, since the DVL
                        // already sends it.
                        if (Message.StartsWith("$DVEXT"))
                        {
                            InvokeButton(ForceDVEXTButton, false);
                        }
                    }
                }
                InvokeDVLStatusButton();
            }
        }

        /// <summary>
        /// Background probe that, once a second, shows the port list on all three panels, then
        /// listens on each free port at each baud rate in baudlist for about 2 seconds. A line
        /// starting with a GPS, $USRTH or $DVEXT signature records that port and baud as the
        /// offered pair for that device, which SerialProcessor opens when its search radio is
        /// checked.
        /// </summary>
        private void ScanComPorts()
        {
            while (true)
            {
                if (kill_threads)
                    return;
                Thread.Sleep(1000);
                List<string> AvailablePorts = new List<string>(SerialPort.GetPortNames());
                string s = "";
                foreach (string ss in AvailablePorts)
                    s += ss + " ";
                // The labels show names joined with spaces, e.g. "COM3 COM4 ", or "-----" when
                // none exist.
                if (s == "")
                    s = "-----";
                InvokeLabel(ROVActiveComPortsLabel, s);
                InvokeLabel(GPSActiveComPortsLabel, s);
                InvokeLabel(DVLActiveComPortsLabel, s);

                // Ports already taken or offered are not probed again; an empty name matches
                // nothing, and Remove drops only the first match.
                AvailablePorts.Remove(GPSComPortTaken);
                AvailablePorts.Remove(ROVComPortTaken);
                AvailablePorts.Remove(DVLComPortTaken);
                AvailablePorts.Remove(GPSComPortOffered);
                AvailablePorts.Remove(ROVComPortOffered);
                AvailablePorts.Remove(DVLComPortOffered);


                foreach (string portname in AvailablePorts)
                {
                    foreach (string baud in baudlist)
                    {
                        if (kill_threads)
                            return;
                        // Counts devices in search or fixed mode that have neither a taken nor an
                        // offered port. E.g. a GPS searching with both names empty keeps its
                        // count; a GPS set to None, or one with an offer waiting, subtracts it.
                        int problems = 3; // ROV, DVL, GPS
                        if (!((GPSSearchSerialRadio.Checked || GPSUseSpecificRadio.Checked) && GPSComPortTaken == "") || GPSComPortOffered != "")
                            problems--;
                        if (!((ROVSearchSerialRadio.Checked || ROVUseSpecificRadio.Checked) && ROVComPortTaken == "") || ROVComPortOffered != "")
                            problems--;
                        if (!((DVLSearchSerialRadio.Checked || DVLUseSpecificRadio.Checked) && DVLComPortTaken == "") || DVLComPortOffered != "")
                            problems--;
                        // When no device needs a port the loop still steps through every port and
                        // baud, but sleeps a second at each step instead of probing.
                        if (problems == 0)
                        {
                            Thread.Sleep(1000); // Nothing left to search so no need to do this often
                            continue;
                        }
                        try // to open a port so we can query it
                        {
                            // The semaphore keeps this probe from opening a port while TryToOpen
                            // or the DVEXT task is opening one; after 2 seconds without it this
                            // pair is skipped so the scan keeps moving.
                            if (!port_probing_semaphore.WaitOne(2000))
                            {
                                continue;
                            }
                            // An open probe port is not reconfigured, so this pair is skipped; the
                            // semaphore is released on every path out.
                            if (ScanPortsSerialPort.IsOpen)
                            {
                                port_probing_semaphore.Release();
                                continue;
                            }
                            ScanPortsSerialPort.PortName = portname;
                            ScanPortsSerialPort.BaudRate = Int32.Parse(baud);
                            ScanPortsSerialPort.DataBits = 8;
                            ScanPortsSerialPort.Parity = Parity.None;
                            ScanPortsSerialPort.ReadBufferSize = 10000;
                            // A 100 ms read timeout lets the loop below check its 2 second limit
                            // often; "\r\n" matches NMEA line ends.
                            ScanPortsSerialPort.ReadTimeout = 100;
                            ScanPortsSerialPort.StopBits = StopBits.One;
                            ScanPortsSerialPort.NewLine = "\r\n";
                            ScanPortsSerialPort.Open();
                            // Bytes buffered before opening are dropped so only fresh lines are
                            // judged.
                            ScanPortsSerialPort.DiscardInBuffer();
                            port_probing_semaphore.Release();
                        }
                        catch (Exception e)
                        {
                            e.ToString();
                            // A failed open closes the port and releases the semaphore before the
                            // next pair is tried.
                            try { ScanPortsSerialPort.Close(); } catch { }
                            port_probing_semaphore.Release();
                            continue;
                        }


                        DateTime now = DateTime.Now;
                        bool found = false;
                        while (true)
                        {   // Until we find a string we recognize (End condition is at end by timeout, if not before)
                            string linebuf = "";
                            try
                            {
                                // Timeouts throw and are swallowed, leaving linebuf empty so it
                                // matches no prefix.
                                linebuf = ScanPortsSerialPort.ReadLine();
                                string[] ss = { "$GNRMC", "$GPGGA", "$GNGGA", "$IIRMC"};
                                foreach (string s2 in ss)
                                {
                                    // A GPS match leaves only the prefix loop, so reading goes on
                                    // until the 2 seconds run out and a later $USRTH or $DVEXT
                                    // line on the same port can still make an offer. ROV and DVL
                                    // matches leave the read loop at once.
                                    if (linebuf.StartsWith(s2))
                                    {
                                        GPSBaudRateOffered = baud;
                                        GPSComPortOffered = portname;
                                        found = true;
                                        break;
                                    }
                                }
                                if (linebuf.StartsWith("$USRTH"))
                                {
                                    ROVBaudRateOffered = baud;
                                    ROVComPortOffered = portname;
                                    found = true;
                                    break; /* One offer will do */
                                }
                                if (linebuf.StartsWith("$DVEXT"))
                                {
                                    DVLBaudRateOffered = baud;
                                    DVLComPortOffered = portname;
                                    found = true;
                                    // Finding $DVEXT means forcing it is no longer needed.
                                    InvokeButton(ForceDVEXTButton, false);
                                    break; /* One offer will do */
                                }
                            }
                            catch (Exception e)
                            {
                                e.ToString();
                            }
                            // The 2 second limit is measured from the start of reading, not from
                            // the last line.
                            if ((DateTime.Now - now).TotalMilliseconds > 2000) // it's timeout here because we are probing rather than using the port for real work
                            {
                                break;
                            }
                        }
                        ScanPortsSerialPort.Close();
                        // After any match the remaining baud rates for this port are skipped; the
                        // port was closed just above.
                        if (found)
                            break; /* This port set at this baud rate is right! */
                    }
                }
            }
        }
        /// <summary>
        /// Opens sp on the given port and baud and, unless leave_open is set, keeps it only if a
        /// line containing one of the comma-separated signatures in unique_text arrives within
        /// max_period ms. With leave_open, set by SerialProcessor in fixed mode, it returns true as
        /// soon as the port opens, without waiting for data.
        /// </summary>
        private bool TryToOpen(
            System.IO.Ports.SerialPort sp,
            string port_name,
            string baud_rate,
            string unique_text,
            int max_period,
            bool leave_open)
        {
            // Returns true only if we open the serial port and find a compatible message in it
            try
            {
                // After 2 seconds without the semaphore the attempt counts as failed and is
                // retried on the caller's next pass.
                if (!port_probing_semaphore.WaitOne(2000))
                    return false;
                // An already open port is left as it is and reported as a failure.
                if (sp.IsOpen)
                {
                    port_probing_semaphore.Release();
                    return false;
                }

                sp.PortName = port_name;
                sp.BaudRate = Int32.Parse(baud_rate);
                sp.DataBits = 8;
                sp.Parity = Parity.None;
                sp.ReadBufferSize = 10000;
                // This 2000 ms timeout stays in effect for a port opened with leave_open;
                // otherwise it is lowered below.
                sp.ReadTimeout = 2000;
                sp.StopBits = StopBits.One;
                sp.Open();
                sp.DiscardInBuffer();
                port_probing_semaphore.Release();


            }
            catch (Exception e)
            {
                // The exception text picks the handling: a missing port or denied access leaves sp
                // as it is, while any other error closes it. Every path releases the semaphore and
                // returns false.
                if (e.ToString().Contains("not exist"))
                {
                    // No message box, just leave
                }
                else if (e.ToString().Contains("denied"))
                {
                    if (sp == ROVSerialPort)
                    {
                        string[] comports = System.IO.Ports.SerialPort.GetPortNames();
                    }
                }
                else
                    try
                    {
                        sp.Close();
                    }
                    catch (Exception e1)
                    {
                        e1.ToString();
                    }

                port_probing_semaphore.Release();
                return false;
            }

            /* We have connected.  Wait for some data from the device */

            if (leave_open)
                return true;
            DateTime now = DateTime.Now;
            // Reads in 100 ms steps so the max_period limit is checked often; a timeout leaves
            // linebuf empty.
            sp.ReadTimeout = 100;
            while (true)
            {
                string linebuf = "";
                try
                {
                    linebuf = sp.ReadLine();
                }
                catch (Exception e)
                {
                    e.ToString();
                }
                // E.g. "$GPGGA,$GPRMC,$GNRMC" gives three signatures, and a line containing any of
                // them succeeds. The matching line itself is not returned to the caller.
                string[] signatures = unique_text.Split(',');
                foreach (string signature in signatures)
                    if (linebuf.Contains(signature))
                    {
                        // The read timeout becomes max_period plus 100 ms, e.g. 2100 ms for the
                        // ROV, so later reads in SerialProcessor report silence after that long.
                        sp.ReadTimeout = max_period + 100;
                        return true; /* Success */
                    }
                // With no match within max_period ms the port is closed, so the next attempt
                // starts from a closed port.
                if ((DateTime.Now - now).TotalMilliseconds > max_period)
                {
                    sp.Close();
                    return false;
                }
            }
        }
        /// <summary>
        /// Does one step of a device's serial link: with the port open it returns one read line or
        /// an empty string, and with it closed it tries once to open a candidate port and returns
        /// an empty string. portname_taken holds the open port's name, which ScanComPorts and the
        /// DVEXT task skip, and is cleared whenever the port is not open.
        /// </summary>
        private string SerialProcessor(SerialPort sp,
                                     string staticportname,
                                     string staticbaudrate,
                                     string portname_offered,
                                     string baudrate_offered,
                                     ref string portname_taken,
                                     RadioButton search_radio,
                                     RadioButton specific_radio,
                                     Label connection_label,
                                     Label communication_label,
                                     string unique_text,
                                     int max_period)
        {  // Process the Serial Port, and return the first NMEA command that we see
            // In fixed mode, a port open on a different name or baud than the user's choice is
            // closed so the branch below reopens it with the new settings.
            if (specific_radio.Checked &&
                (sp.PortName != staticportname ||
                sp.BaudRate != Int32.Parse(staticbaudrate)))
            {
                if (sp.IsOpen)
                    sp.Close();
                portname_taken = "";
            }

            string Message = "";
            if (sp.IsOpen)
            {
                try
                {
                    // Returns any line, not only one with the signature; a read timeout or other
                    // error returns an empty string, which the watcher treats as silence.
                    Message = sp.ReadLine();
                    InvokeLabel(communication_label,
                                "Receiving on Serial");
                    return Message;
                }
                catch (Exception e)
                {
                    e.ToString();
                    InvokeLabel(communication_label,
                            "Serial timed out");
                    return "";
                }
            }
            else
            {
                InvokeLabel(communication_label,
                            "Serial port not open");


                portname_taken = "";





                // Pauses before each open attempt, so a closed port is retried about once a second
                // rather than in a tight loop.
                Thread.Sleep(1000);

                string chosen_portname = "";
                string chosen_baudrate = "1200"; // Innocuous default value in case it gets displayed before it has been set
                // In search mode only a pair ScanComPorts offered is tried; in fixed mode the
                // user's port and baud are.
                if (search_radio.Checked) /* Only try to open ones that have been seen */
                {
                    chosen_portname = portname_offered;
                    chosen_baudrate = baudrate_offered;
                }
                else if (specific_radio.Checked)
                {
                    chosen_portname = staticportname;
                    chosen_baudrate = staticbaudrate;
                }
                // No candidate yet: wait another second, so this pass takes about 2 seconds.
                if (chosen_portname == "")
                {
                    portname_taken = "";
                    InvokeLabel(connection_label, "Waiting for candidate COM port");
                    InvokeLabel(communication_label, "");
                    Thread.Sleep(1000);
                    return "";
                }
                InvokeLabel(connection_label, "Trying to open " + chosen_portname + " / " + chosen_baudrate);
                InvokeLabel(communication_label, "");

                // leave_open is true in fixed mode, so a fixed port counts as connected as soon as
                // it opens, while a searched port must show its signature.
                bool is_open = TryToOpen(sp,
                                     chosen_portname,
                                     chosen_baudrate,
                                     unique_text,
                                     max_period,
                                     specific_radio.Checked);
                if (is_open)
                {
                    InvokeLabel(connection_label, chosen_portname + " / " + chosen_baudrate + " Open (Connected)");
                    InvokeLabel(communication_label, "..");
                    portname_taken = sp.PortName;
                    // The line that proved the match is not returned; the first data line comes
                    // from the next call.
                    return "";
                }
                else
                {
                    InvokeLabel(connection_label, "Trying to open " + chosen_portname + " / " + chosen_baudrate);
                    InvokeLabel(communication_label, "");
                    return "";
                }
            }
        }

        /// <summary>
        /// Runs the task on a new thread so the confirmation dialog and the port loop, which holds
        /// the semaphore for several seconds, do not block the UI thread.
        /// </summary>
        private void ForceDVEXTButton_Click(object sender, EventArgs e)
        {
            force_dvext = new Thread(ForceDVEXTTask);
            force_dvext.Start();
        }
        private void ForceDVEXTTask()
        {
            DialogResult r = MessageBoxEx.Show(
                "This is used to set a DVL to send the $DVEXT message if it\r\n" +
                "is not being discovered on any serial port.\r\n" +
                "\r\n" +
                "Warning: This will send a DVL command to every available COM\r\n" +
                "port, which may be disruptive to other devices attached\r\n" +
                "to the PC. The effect on the DVL will persist across\r\n" +
                "power cycles until you change it again. You can also\r\n" +
                "use the DVL Console app to set $DVEXT on or off.\r\n" +
                "\r\n" +
                "Should I proceed to try to set the DVL to send $DVEXT?",
                "DVL Force $DVEXT",
                MessageBoxButtons.OKCancel);
            if (r != System.Windows.Forms.DialogResult.OK)
                return;
            string[] comports = System.IO.Ports.SerialPort.GetPortNames();
            UIThreadSynchronizationContext.Post(o => UseWaitCursor = true, null);
            // Waits with no timeout and holds the semaphore until every port is done, so neither
            // the scanner nor TryToOpen can open a port meanwhile.
            port_probing_semaphore.WaitOne();

            // If another thread was using the serial port, wait for it to go silent before closing.
            // e.g., Auto Firmware Update needs to do this.
            Thread.Sleep(5000);

            foreach (string pname in comports)
            {
                ForceDVEXTSerialPort.PortName = pname;
                // Ports a watcher has taken are skipped; each other port gets the command at
                // 115200 baud, 8 data bits, no parity, one stop bit.
                if (ForceDVEXTSerialPort.IsOpen || pname == GPSComPortTaken || pname == ROVComPortTaken || pname == DVLComPortTaken)
                    continue;
                try
                {
                    ForceDVEXTSerialPort.BaudRate = 115200;
                    ForceDVEXTSerialPort.DataBits = 8;
                    ForceDVEXTSerialPort.Parity = Parity.None;
                    ForceDVEXTSerialPort.StopBits = StopBits.One;
                    ForceDVEXTSerialPort.Open();
                    ForceDVEXTSerialPort.WriteLine("SEND-DVEXT ON");
                    Thread.Sleep(100);
                }
                catch (Exception e)
                {
                    e.ToString();
                }
                finally
                {
                    // The port is closed even after a failed open or write, so the next name can
                    // be assigned.
                    try
                    {
                        ForceDVEXTSerialPort.Close();
                    }
                    catch { }
                }
            }
            port_probing_semaphore.Release();
            // Both UseWaitCursor assignments are posted to the UI thread.
            UIThreadSynchronizationContext.Post(o => UseWaitCursor = false, null);
        }

        /// <summary>
        /// Writes one line to the ROV port and returns a status string instead of throwing;
        /// SerialPort.WriteLine throws InvalidOperationException when the port is closed, which
        /// maps to the not-open message.
        /// </summary>
        public string ROVWriteLine(string s)
        {
            try
            {
                ROVSerialPort.WriteLine(s);
                return "OK/Serial: " + s;
            }
            catch (InvalidOperationException)
            {
                return "Failed, port not open";
            }
            catch (Exception e)
            {
                return "Failed/Serial: " + e.ToString();
            }
        }
        /// <summary>
        /// Sends a line to the DVL over Ethernet when that radio is checked, else over serial, and
        /// reports the outcome as a string; the DVL watcher's heartbeat goes through here.
        /// </summary>
        public string DVLWriteLine(string s)
        {
            if (DVLSearchEtherRadio.Checked)
                try
                {
                    return DVLSendEthernet(s);
                }
                catch (Exception e)
                {
                    return "Failed on Ethernet: " + e.ToString();
                }
            else
                try
                {
                    DVLSerialPort.WriteLine(s);
                    return "OK/Serial: " + s;
                }
                catch (InvalidOperationException)
                {
                    return "Port Not Open";
                }
                catch (Exception e)
                {
                    return "Failed: " + e.ToString();
                }
        }
        public void DVLSendBytesToDeviceEthernetOnly(byte[] b)
        {
            // Without a known DVL address the bytes are dropped and a discovery broadcast is sent
            // instead, so a later call can reach the device.
            if (DVLIPAddress == null)
            {
                DVLBroadcastDiscovery("Discover");
                return;
            }
            try
            {
                // The endpoint is rebuilt on each send from the current address and port; send
                // errors are ignored.
                dataRemoteTXEndpoint = new IPEndPoint(DVLIPAddress, DVLIPPort);
                DataSocket.SendTo(b, dataRemoteTXEndpoint);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes raw bytes to the DVL only when its serial port is open; write errors are
        /// swallowed.
        /// </summary>
        public void DVLSendBytesToDeviceSerialOnly(byte[] b)
        {
            if (!DVLSerialPort.IsOpen)
                return;
            try
            {
                DVLSerialPort.Write(b, 0, b.Count());
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        /// <summary>
        /// Applies the GPS combo choices as the fixed port and baud and resets the link: clears the
        /// labels, closes the port and empties the taken and offered names so the watcher and
        /// scanner start over. If either combo has no valid selection it returns before any of
        /// this.
        /// </summary>
        private void PrepGPSSerialParameters()
        { // Here when the user has changed GPS serial port parameters
            if (GPSBaudCombo.SelectedIndex < 0)
                return;
            if (GPSBaudCombo.SelectedIndex >= GPSBaudCombo.Items.Count)
                return;
            if (GPSPortCombo.SelectedIndex < 0)
                return;
            if (GPSPortCombo.SelectedIndex >= GPSPortCombo.Items.Count)
                return;
            GPSStaticBaud = GPSBaudCombo.Items[GPSBaudCombo.SelectedIndex].ToString();
            GPSStaticPort = GPSPortCombo.Items[GPSPortCombo.SelectedIndex].ToString();
            InvokeLabel(GPSCommunicationLabel, "");
            InvokeLabel(GPSConnectionLabel, "");
            InvokeLabel(GPSLastDataLabel, "");
            try
            {
                // Closing here makes the watcher's next SerialProcessor call take the not-open
                // path and reopen with the new settings.
                GPSSerialPort.Close();
            }
            catch
            {

            }
            // Clearing the offered name also lets ScanComPorts probe this port again.
            GPSComPortTaken = "";
            GPSComPortOffered = "";
            GPSPresent = false;
            GPSFixValid = false;

        }

        /// <summary>
        /// Same reset for the DVL, which also shows the Force $DVEXT button again and clears the
        /// connected and position flags.
        /// </summary>
        private void PrepDVLSerialParameters()
        { // Here when the user has changed serial port parameters
            if (DVLBaudCombo.SelectedIndex < 0)
                return;
            if (DVLBaudCombo.SelectedIndex >= DVLBaudCombo.Items.Count)
                return;
            if (DVLPortCombo.SelectedIndex < 0)
                return;
            if (DVLPortCombo.SelectedIndex >= DVLPortCombo.Items.Count)
                return;
            DVLStaticBaud = DVLBaudCombo.Items[DVLBaudCombo.SelectedIndex].ToString();
            DVLStaticPort = DVLPortCombo.Items[DVLPortCombo.SelectedIndex].ToString();
            InvokeLabel(DVLCommunicationLabel, "");
            InvokeLabel(DVLConnectionLabel, "");
            InvokeLabel(DVLLastDataLabel, "");
            try
            {
                DVLSerialPort.Close();
            }
            catch
            {

            }
            DVLComPortTaken = "";
            DVLComPortOffered = "";
            ForceDVEXTButton.Visible = true;
            DVLConnected = false;
            DVLPresent = false;
            DVLPositionValid = false;

        }


        /// <summary>
        /// Same reset for the ROV, also clearing its connected and position flags.
        /// </summary>
        private void PrepROVSerialParameters()
        { // Here when the user has changed serial port parameters
            if (ROVBaudCombo.SelectedIndex < 0)
                return;
            if (ROVBaudCombo.SelectedIndex >= ROVBaudCombo.Items.Count)
                return;
            if (ROVPortCombo.SelectedIndex < 0)
                return;
            if (ROVPortCombo.SelectedIndex >= ROVPortCombo.Items.Count)
                return;
            ROVStaticBaud = ROVBaudCombo.Items[ROVBaudCombo.SelectedIndex].ToString();
            ROVStaticPort = ROVPortCombo.Items[ROVPortCombo.SelectedIndex].ToString();
            InvokeLabel(ROVCommunicationLabel, "");
            InvokeLabel(ROVConnectionLabel, "");
            InvokeLabel(ROVLastDataLabel, "");
            try
            {
                ROVSerialPort.Close();
            }
            catch
            {

            }
            ROVComPortTaken = "";
            ROVComPortOffered = "";
            ROVPresent = false;
            ROVConnected = false;
            ROVPositionValid = false;

        }
        /// <summary>
        /// A radio switch raises CheckedChanged on both the button being cleared and the one being
        /// set, so the link is reset twice but settings are saved only for the newly checked one.
        /// </summary>
        private void GPSUseSpecificRadio_CheckedChanged(object sender,
                                                           EventArgs e)
        {
            PrepGPSSerialParameters();
            GPSPresent = false;
            if (((RadioButton)sender).Checked)
                SavePersistence();
        }

        private void GPSPortCombo_SelectedIndexChanged(object sender,
                                                          EventArgs e)
        {
            // Port or baud changes only matter in fixed mode, where they become the static values;
            // the choice is saved in every mode.
            if (GPSUseSpecificRadio.Checked)
                PrepGPSSerialParameters();
            SavePersistence();
        }

        private void GPSBaudCombo_SelectedIndexChanged(object sender,
                                                      EventArgs e)
        {
            if (GPSUseSpecificRadio.Checked)
                PrepGPSSerialParameters();
            SavePersistence();
        }

        private void GPSGPRMCCheckbox_CheckedChanged(object sender,
                                                   EventArgs e)
        {
            gprmcWindow.Visible = GPSGPRMCWindowCheckbox.Checked;
            SavePersistence();
        }

        private void GPSNoneRadio_CheckedChanged(object sender,
                                                EventArgs e)
        {
            PrepGPSSerialParameters();
            GPSPresent = false;
            if (((RadioButton)sender).Checked)
                SavePersistence();
        }

        private void GPSSearchSerialRadio_CheckedChanged(object sender,
                                                        EventArgs e)
        {
            PrepGPSSerialParameters();
            GPSPresent = false;
            if (((RadioButton)sender).Checked)
                SavePersistence();
        }

        /// <summary>
        /// Switching to or from Ethernet also resets the serial side, closing any DVL serial port
        /// left open.
        /// </summary>
        private void DVLSearchEtherRadio_CheckedChanged(object sender,
                                                       EventArgs e)
        {
            PrepDVLSerialParameters();
            DVLPresent = false;
            if (((RadioButton)sender).Checked)
                SavePersistence();
        }

        private void DVLNoneRadio_CheckedChanged(object sender,
                                                EventArgs e)
        {
            PrepDVLSerialParameters();
            DVLPresent = false;
            if (((RadioButton)sender).Checked)
                SavePersistence();
        }

        private void DVLSearchSerialRadio_CheckedChanged(object sender,
                                                        EventArgs e)
        {
            PrepDVLSerialParameters();
            DVLPresent = false;
            if (((RadioButton)sender).Checked)
                SavePersistence();
        }

        private void DVLUseSpecificRadio_CheckedChanged(object sender,
                                                       EventArgs e)
        {
            PrepDVLSerialParameters();
            DVLPresent = false;
            if (((RadioButton)sender).Checked)
                SavePersistence();
        }

        private void DVLDVEXTCheckbox_CheckedChanged(object sender,
                                                   EventArgs e)
        {
            dvextWindow.Visible = DVLDVEXTWindowCheckbox.Checked;
            SavePersistence();
        }

        private void DVLDVPDLWindowCheckbox_CheckedChanged(object sender,
                                                           EventArgs e)
        {
            dvpdlWindow.Visible = DVLDVPDLWindowCheckbox.Checked;
            SavePersistence();
        }

        private void DVLPortCombo_SelectedIndexChanged(object sender,
                                                          EventArgs e)
        {
            if (DVLUseSpecificRadio.Checked)
                PrepDVLSerialParameters();
            SavePersistence();
        }

        private void DVLBaudCombo_SelectedIndexChanged(object sender,
                                                      EventArgs e)
        {
            if (DVLUseSpecificRadio.Checked)
                PrepDVLSerialParameters();
            SavePersistence();
        }

        private void DVLCommandCheckbox_CheckedChanged(object sender,
                                                   EventArgs e)
        {
            dvlcmdWindow.Visible = DVLCommandWindowCheckbox.Checked;
            SavePersistence();
        }

        private void DVLDVKFABWindowCheckbox_CheckedChanged(object sender,
                                                   EventArgs e)
        {
            dvkfabWindow.Visible = DVLDVKFABWindowCheckbox.Checked;
            SavePersistence();
        }
        private void ROVCommandCheckBox_CheckedChanged(object sender,
                                                   EventArgs e)
        {
            rovcmdWindow.Visible = ROVCommandWindowCheckBox.Checked;
            SavePersistence();
        }


        private void ROVUseSpecificRadio_CheckedChanged(object sender,
                                                       EventArgs e)
        {
            PrepROVSerialParameters();
            ROVPresent = false;
            if (((RadioButton)sender).Checked)
                SavePersistence();
        }

        private void ROVSearchSerialRadio_CheckedChanged(object sender,
                                                        EventArgs e)
        {
            PrepROVSerialParameters();
            ROVPresent = false;
            if (((RadioButton)sender).Checked)
                SavePersistence();
        }

        private void ROVNoneRadio_CheckedChanged(object sender,
                                                EventArgs e)
        {
            PrepROVSerialParameters();
            ROVPresent = false;
            if (((RadioButton)sender).Checked)
                SavePersistence();
        }

        private void ROVPortCombo_SelectedIndexChanged(object sender,
                                                          EventArgs e)
        {
            if (ROVUseSpecificRadio.Checked)
                PrepROVSerialParameters();
            SavePersistence();
        }

        private void ROVBaudCombo_SelectedIndexChanged(object sender,
                                                      EventArgs e)
        {
            if (ROVUseSpecificRadio.Checked)
                PrepROVSerialParameters();
            SavePersistence();
        }

        // ProcessMessages is only called from the UI thread via PostToUIThread.
        private void ProcessMessages(string s,
                                     byte[] datagram = null)
        {
            // Any non-GPS message containing $GPRMC is dropped before logging, e.g. a wrapped
            // "<<...$GPRMC...>>" string.
            if (!s.StartsWith("(GPS)") && s.Contains("$GPRMC"))
                return;
            WriteLog(s);

            // Tags route the message with the tag stripped, e.g. "(ROVL)$USRTH,..." reaches
            // ProcessROVMessage as "$USRTH,..."; only the DVL path gets the datagram. Untagged
            // strings are logged but return before TryOutput.
            if (s.StartsWith("(GPS)"))
                ProcessGPSMessage(s.Substring("(GPS)".Count()));
            else if (s.StartsWith("(ROVL)"))
                ProcessROVMessage(s.Substring("(ROVL)".Count()));
            else if (s.StartsWith("(DVL)"))
                ProcessDVLMessage(s.Substring("(DVL)".Count()), datagram);
            else
                return;
            // Runs after every tagged message, including the ~connected~ and ~disconnected~
            // notices.
            TryOutput();
        }

    }

}
