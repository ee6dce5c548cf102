"""Shared part of the serial device stand-ins (gps.py, rovl.py, dvl_serial.py) used to run IxvoLin here; not a
real device. Makes a pseudo-terminal, links it as e.g. /dev/ttyUSB90 (removed again on exit), sends and receives
lines on it (and the raw bytes of a downlink chunk), and holds the scripted track that the stand-ins compute their
output from.
Mono opens the pty only with the LD_PRELOAD shim of ptyshim.c. The stand-in keeps its own descriptor of the pty's
device side open, so it can read the speed the program set: lines sent or received at another baud rate than the
device's come out as garbage, as on a real line, and "search serial" finds the right rate."""
import math
import os
import select
import signal
import sys
import termios
import time
import tty

BASE_LAT, BASE_LON = 36.8000, -121.9000      # the dive site; the track runs in metres north/east of it
M_PER_DEG = 111320.0
SPEEDS = {4800: termios.B4800, 9600: termios.B9600, 38400: termios.B38400,
          115200: termios.B115200, 921600: termios.B921600}


def latlon(north, east):
    return (BASE_LAT + north / M_PER_DEG,
            BASE_LON + east / (M_PER_DEG * math.cos(math.radians(BASE_LAT))))


def topside(t):
    """The boat: a 40 m circle around the site every 600 s. Returns north, east, speed m/s, course deg."""
    w = 2 * math.pi / 600
    a = w * t
    return 40 * math.cos(a), 40 * math.sin(a), 40 * w, math.degrees(a + math.pi / 2) % 360


def rov(t):
    """The ROV: a 25 m circle the other way round, depth 17..23 m, over a bottom at 23..27 m.
    Returns north, east, depth, velocity north, velocity east (m/s), heading deg, altitude above the bottom."""
    w = -2 * math.pi / 900
    a = w * t
    vn, ve = -25 * w * math.sin(a), 25 * w * math.cos(a)
    depth = 20 + 3 * math.sin(2 * math.pi * t / 240)
    altitude = 25 + 2 * math.sin(2 * math.pi * t / 170) - depth
    return (20 + 25 * math.cos(a), -10 + 25 * math.sin(a), depth, vn, ve,
            math.degrees(math.atan2(ve, vn)) % 360, altitude)


def nmea(body):
    """'GPGGA,...' -> '$GPGGA,...*CS' (XOR of the characters between '$' and '*')."""
    cs = 0
    for c in body:
        cs ^= ord(c)
    return "$%s*%02X" % (body, cs)


class Device:
    """A pty linked at `link`, talking at `baud`. run() calls tick(now) every `period` seconds and on_line(text)
    for every received line (split on CR or LF)."""

    def __init__(self, link, baud):
        self.link = link
        self.speed = SPEEDS[baud]
        self.master, self.slave = os.openpty()
        tty.setraw(self.slave)
        attrs = termios.tcgetattr(self.slave)
        attrs[4] = attrs[5] = self.speed
        termios.tcsetattr(self.slave, termios.TCSANOW, attrs)
        os.set_blocking(self.master, False)
        if os.path.islink(link):
            os.unlink(link)
        os.symlink(os.ttyname(self.slave), link)
        self.inbuf = b""
        self.boot = None                 # a RomBootloader while the device is in its ROM bootloader
        self.boot_opts, self.flash, self.firmware, self.on_boot = {}, {}, {}, lambda which: None   # G: boot_options
        self.on_chunk = None             # takes "BINARY-CHUNK offset,count:" and its count raw bytes, if set
        for s in (signal.SIGTERM, signal.SIGHUP, signal.SIGINT):
            signal.signal(s, lambda *a: sys.exit(0))
        print("ready %s -> %s" % (link, os.ttyname(self.slave)), flush=True)

    def close(self):
        if os.path.islink(self.link) and os.readlink(self.link) == os.ttyname(self.slave):
            os.unlink(self.link)

    def baud_ok(self):
        return termios.tcgetattr(self.slave)[5] == self.speed

    def write(self, data):
        try:
            os.write(self.master, data)
        except BlockingIOError:
            pass                         # nobody reads the port: the line is lost, as on a real wire

    def send(self, line):
        data = line.encode("latin-1")
        if not self.baud_ok():
            data = bytes(0x80 | (b >> 1) for b in data)   # framing garbage; the line breaks still get through
        self.write(data + b"\r\n")

    def enter_boot(self, which="main"):
        """'\\nBOOT\\n' hands the port to the ST ROM bootloader stand-in (stbootloader.py), if it is there."""
        try:
            from stbootloader import RomBootloader
        except ImportError:
            return False
        dump = self.boot_opts.get("flash_dump")
        self.boot = RomBootloader(flash=self.flash.get(which), nack_write=self.boot_opts.pop("nack_write", False),
                                  dump=dump and "%s-%s.bin" % (dump, which))
        self.boot_which = which
        return True

    def boot_options(self, args, settings=b""):
        """G: the bootloader switches (add_boot_args). The NV RAM block holds `settings`; --bricked starts silent in
        the bootloader; --nack-write NACKs the writes of the next bootloader session; --flash-dump PREFIX saves each
        processor's flash as PREFIX-main.bin / PREFIX-coprocessor.bin when it boots."""
        self.boot_opts = {"nack_write": args.nack_write, "flash_dump": args.flash_dump}
        self.flash["main"] = bytearray(b"\xff" * 0x7F800) + settings.ljust(0x800, b"\xff")
        if args.bricked:
            self.enter_boot("main")

    def leave_boot(self):
        """After Go: the processor runs the image written, if there is one (else it stays in its bootloader)."""
        bl, which = self.boot, self.boot_which
        self.flash[which] = bl.flash
        self.boot = None
        if bl.flash[:4] == b"\xff\xff\xff\xff":
            self.enter_boot(which)
            return b""
        self.firmware[which] = bl.firmware_date()
        self.on_boot(which)
        return bl.rest

    def receive(self, data, on_line):
        if self.boot is not None:
            out = self.boot.feed(data)
            if out:
                self.write(out)
            if not self.boot.booted:
                return
            data = self.leave_boot()
        self.inbuf += data
        while True:
            if self.on_chunk and self.inbuf.startswith(b"BINARY-CHUNK "):
                colon = self.inbuf.find(b":")
                if colon < 0:
                    return
                end = colon + 1 + int(self.inbuf[len(b"BINARY-CHUNK "):colon].split(b",")[1])
                if len(self.inbuf) < end:
                    return
                chunk, self.inbuf = self.inbuf[:end], self.inbuf[end:]
                if self.baud_ok():
                    self.on_chunk(chunk)
                continue
            cuts = [i for i in (self.inbuf.find(b"\n"), self.inbuf.find(b"\r")) if i >= 0]
            if not cuts:
                return
            i = min(cuts)
            line, self.inbuf = self.inbuf[:i], self.inbuf[i + 1:]
            if line == b"BOOT" and self.enter_boot():
                rest, self.inbuf = self.inbuf, b""
                if rest:
                    self.receive(rest, on_line)
                return
            if line.strip() and self.baud_ok():
                on_line(line.decode("latin-1").strip())

    def run(self, period, tick, on_line):
        due = time.time()
        try:
            while True:
                r, _, _ = select.select([self.master], [], [], max(0.0, due - time.time()))
                if r:
                    try:
                        data = os.read(self.master, 4096)
                    except (BlockingIOError, OSError):
                        data = b""
                    if data:
                        self.receive(data, on_line)
                now = time.time()
                if now >= due:
                    if self.boot is None:
                        tick(now)
                    due = max(due + period, now)
        finally:
            self.close()


def add_boot_args(parser):
    """G: the bootloader switches of the ROVL and DVL stand-ins (see Device.boot_options)."""
    parser.add_argument("--bricked", action="store_true", help="silent, already in the ST ROM bootloader")
    parser.add_argument("--nack-write", action="store_true", help="the next bootloader session NACKs every write")
    parser.add_argument("--flash-dump", help="save the flash written as PREFIX-main.bin / PREFIX-coprocessor.bin")
