#!/usr/bin/env python3
"""Stand-in for the STM32 ROM serial bootloader used to run IxvoLin here; not the real device.

RomBootloader speaks the ST ROM bootloader protocol (AN3155) as src/SerialBootloader.cs sends it:
sync 0x7F, then commands as code + complement: Get 0x00, Read 0x11, Go 0x21, Write 0x31,
Erase 0x44 (extended; 0xFFFF = mass erase), addresses big-endian with an XOR checksum, single-byte
ACK 0x79 / NACK 0x1F. It keeps a 512 KB flash at 0x08000000; after Go it stops, `booted` is set
and `rest` holds the bytes that came after the Go command (the device's own traffic).

    bl = RomBootloader(nack_write=False, dump=None, short_read=False)
    out = bl.feed(data)          # bytes to send back to the host
"""
import re

ACK, NACK = 0x79, 0x1F
FLASH_BASE, FLASH_SIZE = 0x08000000, 0x80000
PAGE = 2048
COMMANDS = bytes([0x00, 0x11, 0x21, 0x31, 0x44])


def xor(data, seed=0):
    for b in data:
        seed ^= b
    return seed


class RomBootloader:
    def __init__(self, flash=None, nack_write=False, dump=None, short_read=False):
        self.flash = bytearray(flash) if flash else bytearray(b"\xff" * FLASH_SIZE)
        self.nack_write = nack_write    # NACK every write: the failure job
        self.dump = dump                # file the flash is saved to on Go
        self.short_read = short_read    # answer each read one byte short: the NV RAM read failure job
        self.booted = False
        self.go_address = None
        self.rest = b""
        self.log = []
        self._in = bytearray()
        self._out = bytearray()
        self._gen = self._protocol()
        self._need = next(self._gen)

    def feed(self, data):
        if self.booted:
            self.rest += data
            return b""
        self._in += data
        while not self.booted and len(self._in) >= self._need:
            chunk = bytes(self._in[:self._need])
            del self._in[:self._need]
            try:
                self._need = self._gen.send(chunk)
            except StopIteration:
                self.booted = True
                self.rest = bytes(self._in)
                if self.dump:
                    with open(self.dump, "wb") as f:
                        f.write(self.flash)
        out = bytes(self._out)
        self._out.clear()
        return out

    def firmware_date(self):
        """The 'Mmm dd yyyy' date built into the written image, or None."""
        m = re.search(rb"FWDATE:([A-Za-z]{3}\s+\d{1,2}\s+\d{4})", self.flash)
        return m.group(1).decode() if m else None

    def _address(self):
        a = yield 5
        addr = int.from_bytes(a[:4], "big")
        ok = xor(a[:4]) == a[4] and FLASH_BASE <= addr < FLASH_BASE + FLASH_SIZE
        self._out.append(ACK if ok else NACK)
        return addr - FLASH_BASE if ok else None

    def _protocol(self):
        out = self._out
        while (yield 1)[0] != 0x7F:     # anything before the autobaud byte is line noise
            pass
        out.append(ACK)
        while True:
            c = (yield 1)[0]
            if c == 0x7F:               # a repeated autobaud byte
                out.append(ACK)
                continue
            if (yield 1)[0] != c ^ 0xFF:
                out.append(NACK)
                continue
            if c not in COMMANDS:
                out.append(NACK)
                continue
            out.append(ACK)
            if c == 0x00:
                out += bytes([len(COMMANDS), 0x31]) + COMMANDS + bytes([ACK])
            elif c == 0x11:
                o = yield from self._address()
                if o is None:
                    continue
                n = yield 2
                if n[1] != n[0] ^ 0xFF:
                    out.append(NACK)
                    continue
                out.append(ACK)
                out += self.flash[o:o + n[0] + 1 - self.short_read]
                self.log.append("read %d at 0x%08X" % (n[0] + 1, o + FLASH_BASE))
            elif c == 0x31:
                o = yield from self._address()
                if o is None:
                    continue
                n = (yield 1)[0]
                data = yield n + 1
                chk = (yield 1)[0]
                if self.nack_write or chk != xor(data, n) or o + n + 1 > FLASH_SIZE:
                    out.append(NACK)
                    continue
                for i, b in enumerate(data):
                    self.flash[o + i] &= b  # flash programming can only clear bits
                out.append(ACK)
                self.log.append("write %d at 0x%08X" % (n + 1, o + FLASH_BASE))
            elif c == 0x44:
                h = yield 2
                count = int.from_bytes(h, "big")
                if count == 0xFFFF:
                    if (yield 1)[0] != 0x00:
                        out.append(NACK)
                        continue
                    self.flash[:] = b"\xff" * FLASH_SIZE
                    self.log.append("mass erase")
                else:
                    pages = yield 2 * (count + 1) + 1
                    if xor(pages[:-1], xor(h)) != pages[-1]:
                        out.append(NACK)
                        continue
                    for i in range(count + 1):
                        p = int.from_bytes(pages[2 * i:2 * i + 2], "big")
                        self.flash[p * PAGE:(p + 1) * PAGE] = b"\xff" * PAGE
                    self.log.append("erase %d pages" % (count + 1))
                out.append(ACK)
            elif c == 0x21:
                o = yield from self._address()
                if o is None:
                    continue
                self.go_address = o + FLASH_BASE
                self.log.append("go 0x%08X" % self.go_address)
                return



if __name__ == "__main__":
    # A bricked device on its own: silent, already in the bootloader, on a new pty whose path (or link) it
    # prints; after Go it writes its ready line.  stbootloader.py [--nack-write] [--short-read] [--dump FILE] [--link /dev/ttyUSB9x]
    import os, signal, sys, tty
    args = sys.argv[1:]
    master, slave = os.openpty()
    tty.setraw(slave)
    link = args[args.index("--link") + 1] if "--link" in args else None
    if link:
        if os.path.lexists(link):
            os.unlink(link)
        os.symlink(os.ttyname(slave), link)
    bl = RomBootloader(nack_write="--nack-write" in args, short_read="--short-read" in args, dump=args[args.index("--dump") + 1] if "--dump" in args else None)
    settings = b"SETTINGS channel=A mark=2 sos=1500\0"   # the device's NV RAM block, kept over an update
    bl.flash[0x7F800:0x7F800 + len(settings)] = settings
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    print(link or os.ttyname(slave), flush=True)
    try:
        while not bl.booted:
            out = bl.feed(os.read(master, 4096))
            if out:
                os.write(master, out)
        os.write(master, b"Application started, firmware %s\r\n" % (bl.firmware_date() or "?").encode())
        while True:
            os.read(master, 4096)
    finally:
        if link and os.path.islink(link):
            os.unlink(link)
