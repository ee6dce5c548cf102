/*
 * Checks the tracker's firmware paths against python3 stub scripts: the start-up offer of a newer
 * program download, ROVL firmware writing through the serial bootloader, bricked recovery, local
 * files, failed writes, and DVL-75 firmware sent over Ethernet or serial. Bench brings up the
 * repository stub, swaps the firmware window's static repository addresses to it and opens a
 * tracker joined to a device stub, restoring all of it on dispose. Tests then press handlers by
 * reflection inside DismissingDialogs, whose timer answers the modal boxes those handlers show;
 * stubs write the flashed images to dump files, which VerifyDump checks against the ELF files by
 * running make_firmware.py.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace IxvoLin.Tests
{
    // Firmware jobs against the stand-ins in stubs/ (python3): firmware_repo.py, make_firmware.py, stbootloader.py.
    // Serial tests need the pty shim preloaded into the test host (LD_PRELOAD=.../libptyshim.so).
    public class FirmwareTests
    {
        /// <summary>
        /// Five levels up from the test binaries is taken as the repository root holding the stubs
        /// folder.
        /// </summary>
        static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs"));
        /// <summary>
        /// Static is included because the repository addresses are static fields.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        // Starts a stand-in and returns it with the first line it prints (its pty path or address).
        static Process StartStub(string args, out string firstLine)
        {
            // The first line is read asynchronously so a stub that never prints cannot hang the
            // test; -u keeps python from buffering it.
            var p = Process.Start(new ProcessStartInfo("python3", "-u " + args) { WorkingDirectory = Stubs, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            var line = p.StandardOutput.ReadLineAsync();
            // Up to 10 s for the first line, after which the stub is killed and the test fails
            // with its arguments.
            if (!line.Wait(10000)) { p.Kill(); throw new TimeoutException("stand-in did not start: " + args); }
            firstLine = line.Result;
            return p;
        }

        static void Stop(Process p)
        {
            // Kill on a process that already exited throws InvalidOperationException, which is
            // ignored; disposal happens in either case.
            try { p.Kill(); p.WaitForExit(3000); } catch (InvalidOperationException) { }
            p.Dispose();
        }

        static string MakeFirmware()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ixvolin-fwtest-" + Guid.NewGuid().ToString("N"));
            // The script writes the firmware files into the new folder; it must finish within 10 s
            // with exit code 0.
            using (var p = Process.Start(new ProcessStartInfo("python3", "make_firmware.py " + dir) { WorkingDirectory = Stubs, UseShellExecute = false }))
                Assert.True(p.WaitForExit(10000) && p.ExitCode == 0);
            return dir;
        }

        static bool VerifyDump(string elf, string dump)
        {
            // The script's exit code is the verdict: 0 means the dump holds the ELF's contents.
            using (var p = Process.Start(new ProcessStartInfo("python3", "make_firmware.py --verify " + elf + " " + dump) { WorkingDirectory = Stubs, UseShellExecute = false, RedirectStandardOutput = true }))
                return p.WaitForExit(10000) && p.ExitCode == 0;
        }

        // Runs the program's SerialBootloader on the port, as AutoFirmwareWindow does, and returns its log text.
        static string RunSerialBootloader(SerialPort port, string key, byte[] elf)
        {
            // Throwaway log, label and progress bar stand in for the firmware window's controls,
            // so the bootloader's output can be read afterwards.
            using (var log = new TextBox { Multiline = true })
            using (var label = new Label())
            using (var bar = new ProgressBar())
            {
                Type t = typeof(TrackerWindow).Assembly.GetType("IxvoLin.SerialBootloader");
                // The constructor itself runs the whole burn, so creating the instance is the
                // call; the object is not kept.
                Activator.CreateInstance(t, port, "\nBOOT\n", key, true, log, label, bar, elf);
                // The log text is read before the controls are disposed at the end of the using
                // block.
                return log.Text;
            }
        }

        // Clicks OK (or closes) every dialog that opens while the action runs: modal notices and message boxes.
        static void DismissingDialogs(Action action, Func<Form, bool> seen = null)
        {
            // Ticks only while a modal loop or DoEvents pumps messages, which is when the action
            // is waiting on a dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Non-modal forms, such as the tracker itself, are left alone; a form the seen
                    // callback says it handled is skipped too.
                    if (!f.Modal || (seen != null && seen(f))) continue;
                    // The OK button or a button whose text starts with Dismiss is clicked; a
                    // dialog with neither is closed.
                    var ok = AllControls(f).OfType<Button>().FirstOrDefault(b => b.Text == "OK" || b.Text.StartsWith("Dismiss"));
                    if (ok != null) ok.PerformClick(); else f.Close();
                }
            };
            timer.Start();
            // The timer is disposed even when the action throws, so it cannot answer dialogs of
            // later tests.
            try { action(); } finally { timer.Dispose(); }
        }

        // Types the path into a file dialog's name box and clicks its button; other dialogs are left to the OK click.
        static Func<Form, bool> FileDialogAnswer(string path, string button) => f =>
        {
            // A file dialog is recognised by its editable drop-down name box; any other form
            // returns false and is left to the OK click.
            var name = AllControls(f).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
            if (name == null) return false;
            name.Text = path;
            // The button is found by its exact text, Save or Open, and pressing it accepts the
            // typed path.
            AllControls(f).OfType<Button>().First(b => b.Text == button).PerformClick();
            return true;
        };

        static System.Collections.Generic.IEnumerable<Control> AllControls(Control c)
        {
            // Yields every control depth first, each before its children, so buttons nested in
            // panels are found.
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in AllControls(x)) yield return y;
            }
        }

        // Points the firmware window's listing and raw prefixes (read once from the environment) at baseUrl.
        static string[] PointRepositoryAt(string baseUrl) => SetRepository(baseUrl + "repos/firmware/contents", baseUrl + "raw/");

        static string[] SetRepository(string listing, string rawPrefix)
        {
            // These static fields are read once from the environment, so changing them here
            // affects every window opened afterwards.
            var name = typeof(AutoFirmwareWindow).GetField("RepoName", Any);
            var raw = typeof(AutoFirmwareWindow).GetField("RepoRawPrefix", Any);
            // The previous values are returned so the caller can restore them in a finally block.
            var old = new[] { (string)name.GetValue(null), (string)raw.GetValue(null) };
            name.SetValue(null, listing);
            raw.SetValue(null, rawPrefix);
            return old;
        }

        static Process StartRepository(string dir, out string baseUrl)
        {
            // Port 0 lets the system choose a free port; the stub prints its address in the first
            // line.
            Process p = StartStub("firmware_repo.py --port 0 --dir " + dir, out string line);
            baseUrl = line.Substring(line.IndexOf("http://"));
            return p;
        }

        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

        /// <summary>
        /// Reads the control's own visibility flag rather than Visible, which would also need every
        /// parent shown.
        /// </summary>
        static bool SetVisible(Control c) => (bool)typeof(Control).GetField("is_visible", Any).GetValue(c);

        /// <summary>
        /// Invokes the named handler with a null sender and empty arguments.
        /// </summary>
        static void Click(object o, string handler) => o.GetType().GetMethod(handler, Any).Invoke(o, new object[] { null, EventArgs.Empty });

        [Fact]
        public void StartUpOffersTheNewerIxvoLinDownloadAndReadme()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ixvolin-repo-" + Guid.NewGuid().ToString("N"));
            string saved = Path.Combine(Path.GetTempPath(), "ixvolin-download-" + Guid.NewGuid().ToString("N") + ".zip");
            // The repository must be up and pointed at before the tracker opens, since start-up
            // checks it for a newer program.
            Process repo = StartRepository(dir, out string url);
            string[] old = PointRepositoryAt(url);
            try
            {
                var tw = TW.Open();
                try
                {
                    // Both buttons are shown only when start-up found a newer program in the
                    // repository.
                    Assert.True(SetVisible(Field<Button>(tw, "DownloadTrackerButton")));
                    Assert.True(SetVisible(Field<Button>(tw, "ShowReadmeButton")));
                    Assert.StartsWith("IxvoLin-", tw.TrackerRevisionName);
                    // The file dialog gets the temporary path typed in and Save pressed; any other
                    // box is answered OK.
                    DismissingDialogs(() => Click(tw, "DownloadTrackerButton_Click"), FileDialogAnswer(saved, "Save"));
                    // The saved bytes must equal the repository's file named by the tracker's
                    // revision name.
                    Assert.Equal(File.ReadAllBytes(Path.Combine(dir, tw.TrackerRevisionName)), File.ReadAllBytes(saved));
                    Click(tw, "ShowReadmeButton_Click");
                    // The readme window's first control holds the text; using disposes the window
                    // afterwards.
                    using (var readme = Field<TextReader>(tw, "readme"))
                        Assert.Contains("What's new", readme.Controls[0].Text);
                }
                finally { TW.Close(tw); }
                // No repository reachable: start-up goes on without the panel.
                PointRepositoryAt("http://127.0.0.1:1/");
                tw = TW.Open();
                // With no repository reachable the download button stays hidden.
                try { Assert.False(SetVisible(Field<Button>(tw, "DownloadTrackerButton"))); }
                finally { TW.Close(tw); }
            }
            finally { SetRepository(old[0], old[1]); Stop(repo); Directory.Delete(dir, true); File.Delete(saved); }
        }

        // The firmware repository stand-in behind the firmware window, a TrackerWindow and, if a device is given, its
        // stand-in (rovl.py or dvl_serial.py, saving each written flash as <Dump>-main.bin / -coprocessor.bin) open on
        // the ROV or DVL port (that watcher turned off; the link lies outside /dev, so no port scan opens it).
        sealed class Bench : IDisposable
        {
            /// <summary>
            /// Dump and Link share this folder name as prefix, which lets Dispose find every dump
            /// file by it.
            /// </summary>
            public readonly string Dir = Path.Combine(Path.GetTempPath(), "ixvolin-fw-" + Guid.NewGuid().ToString("N"));
            public readonly string Dump, Link;
            public readonly TrackerWindow Tw;
            public readonly SerialPort Port;
            readonly Process repo, dev;
            readonly string[] old;

            public Bench(string device, string args = "")
            {
                Dump = Dir + "-flash";
                Link = Dir + "-rovl";
                repo = StartRepository(Dir, out string url);
                old = PointRepositoryAt(url);
                // The stub gets the link path to create, extra arguments and the dump prefix; its
                // first line only marks that it is ready.
                if (device != null) dev = StartStub(device + " " + Link + " " + args + " --flash-dump " + Dump, out string ready);
                Tw = TW.Open();
                // Without a device there is no port to open and Port stays null.
                if (dev == null) return;
                bool rovl = device == "rovl.py";
                Port = rovl ? Tw.ROVSerialPort : Tw.DVLSerialPort;
                // Clearing settingsloaded here means choosing port and baud below is not saved
                // over the user's settings.
                Tw.GetType().GetField("settingsloaded", Any).SetValue(Tw, false);   // the user's settings stay as they are
                if (!rovl || !args.Contains("--bricked"))
                {   // a talking ROVL, or the DVL, is joined as the user does: its port and baud chosen, "Use this port and baud"
                    string d = rovl ? "ROV" : "DVL";
                    var port = Field<ComboBox>(Tw, d + "PortCombo");
                    port.Items.Add(Link);
                    port.SelectedItem = Link;
                    Field<ComboBox>(Tw, d + "BaudCombo").SelectedItem = "115200";
                    Field<RadioButton>(Tw, d + "UseSpecificRadio").Checked = true;
                    // Waits up to 100 rounds of 100 ms, that is 10 s, for the port to open and,
                    // for a ROVL, for the tracker to see it present.
                    for (int i = 0; i < 100 && !(Port.IsOpen && (!rovl || Field<bool>(Tw, "ROVPresent"))); i++) { Thread.Sleep(100); Application.DoEvents(); }
                    Assert.True(Port.IsOpen);
                    return;
                }
                // Otherwise the watcher is turned off (a pending pass allowed to end) and the port opened here.
                Field<RadioButton>(Tw, rovl ? "ROVNoneRadio" : "DVLNoneRadio").Checked = true;
                // 1.5 s lets a port-watch pass already running end before the port is opened here.
                Thread.Sleep(1500);
                Port.PortName = Link;
                Port.BaudRate = 115200;
                Port.Open();
            }

            public AutoFirmwareWindow Afw => Tw.autoFirmwareWindow;
            public string Log => Field<TextBox>(Afw, "OutputWindow").Text;
            /// <summary>
            /// Compares the ELF of that name in the repository with the dump the stub wrote for the
            /// main or coprocessor flash.
            /// </summary>
            public bool Written(string file, string processor) => VerifyDump(Path.Combine(Dir, file), Dump + "-" + processor + ".bin");

            public void Dispose()
            {
                // Windows left open by a test, such as the firmware window or a readme, are
                // disposed before the tracker is closed.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is TrackerWindow)).ToList()) f.Dispose();
                TW.Close(Tw);
                SetRepository(old[0], old[1]);
                if (dev != null) Stop(dev);
                File.Delete(Link);
                Stop(repo);
                Directory.Delete(Dir, true);
                // Removes every dump file that starts with the dump prefix, main and coprocessor
                // alike.
                foreach (string f in Directory.GetFiles(Path.GetDirectoryName(Dump), Path.GetFileName(Dump) + "*")) File.Delete(f);
            }
        }

        /// <summary>
        /// Mark 2 has only a main processor file; mark 3 also has a coprocessor file, and both must
        /// be the newest in the repository.
        /// </summary>
        [Theory]
        [InlineData(2, "ROVL-RX-MkII-2026-11-20.elf", null)]
        [InlineData(3, "ROVL-RX-MkIII-2026-11-21.elf", "ROVL-TX-MkIII-2026-11-19.elf")]
        public void RovlFirmwareFromTheRovCommandWindowWritesTheNewestFiles(int mark, string main, string coprocessor)
        {
            using (var b = new Bench("rovl.py", "--mark " + mark))
            {
                // The check reads the device type and picks the newest matching files; its boxes
                // are answered OK.
                DismissingDialogs(() => Click(b.Tw.rovcmdWindow, "CheckFirmwareButton_Click"));
                // The log names the ROVL receiver and its mark as Mk II or Mk III.
                Assert.Contains("Main processor is an ROVL Receiver Subsystem set to Mk " + (mark == 2 ? "II" : "III"), b.Log);
                Assert.EndsWith(main, Field<Label>(b.Afw, "FirmwareFile1Label").Text);
                if (coprocessor != null) Assert.EndsWith(coprocessor, Field<Label>(b.Afw, "FirmwareFile2Label").Text);
                // Beginning the burn shows notices, answered OK, then reboots the device.
                DismissingDialogs(() => Click(b.Afw, "BeginButton_Click"));
                Assert.Contains("Device is rebooted", b.Log);
                Assert.Contains("Process complete", b.Log);
                Assert.True(b.Written(main, "main"));
                if (coprocessor != null) Assert.True(b.Written(coprocessor, "coprocessor"));
            }
        }

        [Fact]
        public void BrickedRovlRecoveryWithTheDeviceTypeChosenByHand()
        {
            // A bricked ROVL does not answer, so the Bench opens its port directly and the type
            // must be chosen by hand.
            using (var b = new Bench("rovl.py", "--mark 2 --bricked"))
            {
                DismissingDialogs(() => Click(b.Tw.rovcmdWindow, "BrickedRecoveryButton_Click"));
                // Receiver and Mk II picked on the radio buttons select the firmware file the
                // device does not report.
                Field<RadioButton>(b.Afw, "ROVLRXRadioButton").Checked = true;
                Field<RadioButton>(b.Afw, "MkIIRadioButton").Checked = true;
                DismissingDialogs(() => Click(b.Afw, "BeginButton_Click"));
                Assert.Contains("Device is rebooted", b.Log);
                Assert.Contains("Process complete", b.Log);
                Assert.True(b.Written("ROVL-RX-MkII-2026-11-20.elf", "main"));
            }
        }

        [Fact]
        public void BrowsedLocalElfIsWrittenAndReadmeShows()
        {
            using (var b = new Bench("rovl.py", "--mark 2"))
            {
                string local = Path.Combine(b.Dump + "-local", "ROVL-RX-MkII-local.elf");
                Directory.CreateDirectory(Path.GetDirectoryName(local));
                // An older file copied to a local name, so the written dump proves the browsed
                // file was used and not the newest one.
                File.Copy(Path.Combine(b.Dir, "ROVL-RX-MkII-2026-06-02.elf"), local);
                DismissingDialogs(() => Click(b.Tw.rovcmdWindow, "CheckFirmwareButton_Click"));
                // The Open dialog gets the local path typed in; its choice replaces the first
                // firmware file.
                DismissingDialogs(() => Click(b.Afw, "BrowseFile1Button_Click"), FileDialogAnswer(local, "Open"));
                Assert.EndsWith(local, Field<Label>(b.Afw, "FirmwareFile1Label").Text);
                DismissingDialogs(() => Click(b.Afw, "BeginButton_Click"));
                Assert.True(VerifyDump(local, b.Dump + "-main.bin"));
                Click(b.Afw, "ReadmeButton_Click");
                // The readme still lists the repository's newest file.
                Assert.Contains("ROVL-RX-MkII-2026-11-20.elf", Field<TextReader>(b.Afw, "readme").Controls[0].Text);
                Directory.Delete(Path.GetDirectoryName(local), true);
            }
        }

        [Fact]
        public void NackedWriteFailsWithTheWindowsMessageAndTheButtonsComeBack()
        {
            using (var b = new Bench("rovl.py", "--mark 2 --nack-write"))
            {
                DismissingDialogs(() => Click(b.Tw.rovcmdWindow, "CheckFirmwareButton_Click"));
                var captions = new System.Collections.Generic.List<string>();
                // The callback records every modal caption and returns false, so each dialog is
                // still answered OK.
                DismissingDialogs(() => Click(b.Afw, "BeginButton_Click"), f => { captions.Add(f.Text); return false; });
                Assert.Contains("Download Failed", captions);
                Assert.DoesNotContain("Firmware was installed successfully!", b.Log);
                // After the failure the ROV window's check button stays disabled while the
                // firmware window is open.
                Assert.False(Field<Button>(b.Tw.rovcmdWindow, "CheckFirmwareButton").Enabled);
                // Cancelling the firmware window gives both buttons back.
                Click(b.Afw, "Cancel_Click");
                Assert.True(Field<Button>(b.Tw.rovcmdWindow, "CheckFirmwareButton").Enabled);
                Assert.True(Field<Button>(b.Tw.rovcmdWindow, "BrickedRecoveryButton").Enabled);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Dvl75FirmwareFromTheDvlCommandWindowGoesToTheDvlWindow(bool bricked)
        {
            // The normal case talks to the DVL-75 on Ethernet (dvl_ether.py in the tests' namespace), bricked recovery over serial.
            string ether = Path.GetTempFileName();
            // Over Ethernet the stub logs its traffic to a temporary file that the test reads;
            // bricked recovery runs on the serial stub instead.
            Process dvl = bricked ? null : StartStub("dvl_ether.py --ip 10.77.0.2 --log " + ether, out string up);
            try
            {
                using (var b = new Bench(bricked ? "dvl_serial.py" : null, bricked ? "--bricked" : ""))
                {
                    string master = "DVL-Master-2026-11-25.elf", channel = "DVL-Channel-2026-11-25.elf";
                    // A bricked DVL cannot report its model, so the label is set as a query would
                    // have set it.
                    if (bricked) b.Tw.dvlcmdWindow.ModelLabel.Text = "Model is DVL-75";
                    else DismissingDialogs(() => { b.Tw.DVLSearchEtherRadio.Checked = true; Until(() => File.ReadAllText(ether).Contains("<- SEND-FREEFORM ON"), 15000); });
                    DismissingDialogs(() => Click(b.Tw.dvlcmdWindow, bricked ? "BrickedRecoveryButton_Click" : "CheckFirmwareButton_Click"));
                    if (bricked) Field<RadioButton>(b.Afw, "DVL75RadioButton").Checked = true;
                    Assert.EndsWith(master, Field<Label>(b.Afw, "FirmwareFile1Label").Text);
                    Assert.EndsWith(channel, Field<Label>(b.Afw, "FirmwareFile2Label").Text);
                    // Bytes the serial stub printed before the burn are discarded so the
                    // bootloader reads only replies.
                    b.Port?.DiscardInBuffer();
                    DismissingDialogs(() => Click(b.Afw, "BeginButton_Click"));
                    // In both cases the channel image is handed to the DVL window to send after
                    // the firmware window has finished.
                    Assert.Equal(File.ReadAllBytes(Path.Combine(b.Dir, channel)), b.Tw.dvlcmdWindow.channel_firmware);
                    if (bricked)
                    {
                        Assert.Contains("Device is rebooted", b.Log);
                        Assert.True(b.Written(master, "main"));
                    }
                    else Assert.Equal(File.ReadAllBytes(Path.Combine(b.Dir, master)), b.Tw.dvlcmdWindow.master_firmware);
                    // The DVL window sends the images to the stand-in, which reports them complete, and its buttons come back.
                    Assert.True(Until(() => Field<Button>(b.Tw.dvlcmdWindow, "CheckFirmwareButton").Enabled, 30000));
                    Assert.True(Field<Button>(b.Tw.dvlcmdWindow, "BrickedRecoveryButton").Enabled);
                    if (bricked)
                    {
                        byte[] image = File.ReadAllBytes(Path.Combine(b.Dir, channel));
                        string output = Field<TextBox>(b.Tw.dvlcmdWindow, "OutputWindow").Text;
                        // The serial stub reports the channel image's byte count and CRC32 in the
                        // DVL window's output.
                        Assert.Contains("Downlink complete: " + image.Length + " of " + image.Length + " bytes, CRC32 " + Crc32(image), output);
                        Assert.Contains("Channel processor firmware complete", output);
                        return;
                    }
                    string log = File.ReadAllText(ether);
                    foreach (string f in new[] { master, channel })
                    {
                        byte[] image = File.ReadAllBytes(Path.Combine(b.Dir, f));
                        // Each image must arrive complete, with its length and CRC32 in the stub's
                        // log.
                        Assert.Contains("Downlink complete: " + image.Length + " of " + image.Length + " bytes, CRC32 " + Crc32(image), log);
                    }
                    Assert.Contains("Master processor boot complete", log);
                    Assert.Contains("Channel processor firmware complete", log);
                }
            }
            finally { if (dvl != null) Stop(dvl); File.Delete(ether); }
        }

        static bool Until(Func<bool> done, int ms)
        {
            // Checks before each pump, so a condition already true returns without waiting; after
            // the deadline done is asked once more.
            for (var sw = Stopwatch.StartNew(); !done() && sw.ElapsedMilliseconds < ms; Thread.Sleep(20)) Application.DoEvents();
            return done();
        }

        /// <summary>
        /// The CRC as eight upper-case hex digits, as the stubs print it.
        /// </summary>
        static string Crc32(byte[] data) => DVLEtherJobsTests.Crc32(data).ToString("X8");

        [Fact]
        public void SerialBootloaderWritesTheElfImageAndKeepsTheSettingsBlock()
        {
            string dir = MakeFirmware();
            string elf = Path.Combine(dir, "ROVL-RX-MkII-2026-11-20.elf"), dump = Path.Combine(dir, "flash.bin");
            // The bootloader stub prints its pty path first and writes the flashed memory to the
            // dump file.
            Process dev = StartStub("stbootloader.py --dump " + dump, out string pty);
            try
            {
                // The "\n" line ending matches the device's start-up line read after the burn.
                using (var port = new SerialPort(pty, 115200) { NewLine = "\n" })
                {
                    port.Open();
                    string log = RunSerialBootloader(port, "ROVL-RX", File.ReadAllBytes(elf));
                    Assert.Contains("Firmware was installed successfully!", log);
                    port.ReadTimeout = 3000;
                    // After the burn the device starts the new application, and its first line
                    // carries the firmware's build date.
                    Assert.Contains("Application started, firmware Nov 20 2026", port.ReadLine());
                }
                Assert.True(VerifyDump(elf, dump));
                byte[] flash = File.ReadAllBytes(dump);
                // The settings block at offset 0x7F800 still starts with its original text, so the
                // burn left that region alone.
                Assert.StartsWith("SETTINGS channel=A", System.Text.Encoding.ASCII.GetString(flash, 0x7F800, 32));
                // An ELF cut short inside its code segment, or NV RAM pages read back a byte short, fail the burn.
                byte[] whole = File.ReadAllBytes(elf);
                // Two failing jobs: the first 0x1800 bytes of the ELF against a normal stub, and
                // the whole ELF against a stub started with --short-read.
                foreach (var job in new[] { Tuple.Create("", whole.Take(0x1800).ToArray()), Tuple.Create(" --short-read", whole) })
                {
                    Process bl = StartStub("stbootloader.py" + job.Item1, out string tty);
                    try
                    {
                        using (var port = new SerialPort(tty, 115200))
                        {
                            port.Open();
                            string log = null;
                            // Failure shows dialogs, which are answered so the bootloader
                            // constructor can return.
                            DismissingDialogs(() => log = RunSerialBootloader(port, "ROVL-RX", job.Item2));
                            Assert.DoesNotContain("Firmware was installed successfully!", log);
                        }
                    }
                    finally { Stop(bl); }
                }
            }
            finally { Stop(dev); Directory.Delete(dir, true); }
        }
    }
}
