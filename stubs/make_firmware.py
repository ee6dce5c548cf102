#!/usr/bin/env python3
"""Stand-in firmware maker used to run IxvoLin here; not the real firmware.

Makes small 32-bit little-endian ARM ELF images laid out as a linker would for a 512 KB
STM32 flash: ELF header, three program headers (code and initialised data loaded in
0x08000000-0x0807FFFF, BSS in RAM), section headers, and computed contents (a vector table and
a pseudo-random code body seeded by the file name, with "FWDATE:Mmm dd yyyy" built in).
File names follow what AutoFirmwareWindow's regexes expect: device, Mk, date yyyy-mm-dd.

  make_firmware.py DIR [--ixvolin-date yyyy-mm-dd]   makes the repository folder
  make_firmware.py --verify FILE.elf DUMP.bin          compares a written flash dump with the ELF
"""
import datetime
import hashlib
import io
import os
import struct
import sys
import zipfile

FLASH_BASE = 0x08000000
FLASH_SIZE = 0x80000
NVRAM_BASE = 0x0807F800          # last 2 KB; SerialBootloader keeps it across a ROVL-RX update
RAM_BASE = 0x20000000

# (file name, code size in bytes); dates are in the names, newest wins in the window
FIRMWARE = [
    ("ROVL-RX-MkII-2026-06-02.elf", 6144),
    ("ROVL-RX-MkII-2026-11-20.elf", 8192),
    ("ROVL-RX-MkIII-2026-11-21.elf", 8192),
    ("ROVL-TX-MkII-2026-11-18.elf", 6144),
    ("ROVL-TX-MkIII-2026-11-19.elf", 6144),
    ("ROVL-TP-MkIII-2026-11-19.elf", 6144),
    ("DVL-Master-2026-08-14.elf", 8192),
    ("DVL-Master-2026-11-25.elf", 12288),
    ("DVL-Channel-2026-11-25.elf", 6144),
]
READMES = ["ROVLReadme-2026-11-21.txt", "DVLReadme-2026-11-25.txt"]


def name_date(name):
    for part in range(len(name) - 9):
        s = name[part:part + 10]
        try:
            return datetime.datetime.strptime(s, "%Y-%m-%d").date()
        except ValueError:
            continue
    return None


def make_elf(name, code_size, data_size=512, bss_size=4096):
    d = name_date(name)
    stamp = ("FWDATE:%s %2d %d %s\0" % (d.strftime("%b"), d.day, d.year, name)).encode()
    seed = hashlib.sha256(name.encode()).digest()
    body = bytearray()
    while len(body) < code_size:
        seed = hashlib.sha256(seed).digest()
        body += seed
    body = body[:code_size]
    # vector table: initial stack pointer, reset handler (Thumb bit set), 14 more handlers
    vectors = struct.pack("<II", RAM_BASE + 0x10000, FLASH_BASE + 0x201) + struct.pack("<I", FLASH_BASE + 0x301) * 14
    body[0:len(vectors)] = vectors
    body[0x400:0x400 + len(stamp)] = stamp
    data = bytes((i * 7 + len(name)) & 0xFF for i in range(data_size))

    ehsize, phentsize, phnum, shentsize = 52, 32, 3, 40
    text_off = 0x1000                       # segments page-aligned in the file as ld does
    data_off = text_off + len(body)
    shstr = b"\0.text\0.data\0.bss\0.shstrtab\0"
    shstr_off = data_off + len(data)
    shoff = (shstr_off + len(shstr) + 3) & ~3
    data_lma = FLASH_BASE + len(body)       # .data is loaded in flash after .text, run from RAM

    hdr = b"\x7fELF" + bytes([1, 1, 1, 0]) + bytes(8)
    hdr += struct.pack("<HHIIIIIHHHHHH", 2, 40, 1, FLASH_BASE + 0x201, ehsize, shoff, 0x05000200,
                       ehsize, phentsize, phnum, shentsize, 5, 4)
    ph = struct.pack("<8I", 1, text_off, FLASH_BASE, FLASH_BASE, len(body), len(body), 5, 0x1000)
    ph += struct.pack("<8I", 1, data_off, RAM_BASE, data_lma, len(data), len(data), 6, 0x1000)
    ph += struct.pack("<8I", 1, 0, RAM_BASE + len(data), RAM_BASE + len(data), 0, bss_size, 6, 0x1000)
    sh = bytes(40)
    sh += struct.pack("<10I", 1, 1, 6, FLASH_BASE, text_off, len(body), 0, 0, 4, 0)
    sh += struct.pack("<10I", 7, 1, 3, RAM_BASE, data_off, len(data), 0, 0, 4, 0)
    sh += struct.pack("<10I", 13, 8, 3, RAM_BASE + len(data), data_off + len(data), bss_size, 0, 0, 4, 0)
    sh += struct.pack("<10I", 18, 3, 0, 0, shstr_off, len(shstr), 0, 0, 1, 0)

    f = bytearray(hdr + ph)
    f += bytes(text_off - len(f))
    f += body + data + shstr
    f += bytes(shoff - len(f))
    f += sh
    return bytes(f)


def flash_image(elf):
    """The flash contents SerialBootloader writes from this ELF (first three program headers,
    physical address inside the 512 KB flash, file size bytes), erased bytes 0xFF."""
    img = bytearray(b"\xff" * FLASH_SIZE)
    phoff, = struct.unpack_from("<I", elf, 28)
    phentsize, phnum = struct.unpack_from("<HH", elf, 42)
    for i in range(min(phnum, 3)):
        _, off, _, paddr, filesz = struct.unpack_from("<5I", elf, phoff + i * phentsize)
        if FLASH_BASE <= paddr <= FLASH_BASE + FLASH_SIZE - 1:
            img[paddr - FLASH_BASE:paddr - FLASH_BASE + filesz] = elf[off:off + filesz]
    return bytes(img)


def verify(elf, dump):
    """True when the dump holds the ELF's image below the NV RAM block."""
    n = NVRAM_BASE - FLASH_BASE
    return flash_image(elf)[:n] == dump[:n]


def make_repo(folder, ixvolin_date=None):
    os.makedirs(folder, exist_ok=True)
    for name, size in FIRMWARE:
        with open(os.path.join(folder, name), "wb") as f:
            f.write(make_elf(name, size))
    for name in READMES:
        with open(os.path.join(folder, name), "w") as f:
            f.write("%s\n\nRelease notes of the stand-in firmware, %s.\n\n" % (name.split("-")[0], name_date(name)))
            for fw, _ in FIRMWARE:
                if fw.split("-")[0] in name:
                    f.write("  %s  built %s\n" % (fw, name_date(fw)))
    d = ixvolin_date or (datetime.date.today() + datetime.timedelta(days=30)).isoformat()
    with zipfile.ZipFile(os.path.join(folder, "IxvoLin-%s.zip" % d), "w") as z:
        z.writestr("IxvoLin/README.txt", "IxvoLin release %s (stand-in package)\n" % d)
    with open(os.path.join(folder, "TrackerReadme-%s.txt" % d), "w") as f:
        f.write("IxvoLin %s\n\nWhat's new: stand-in release notes for the start-up update check.\n" % d)


if __name__ == "__main__":
    a = sys.argv[1:]
    if a[:1] == ["--verify"]:
        ok = verify(open(a[1], "rb").read(), open(a[2], "rb").read())
        print("image matches ELF" if ok else "image DIFFERS from ELF")
        sys.exit(0 if ok else 1)
    make_repo(a[0], a[a.index("--ixvolin-date") + 1] if "--ixvolin-date" in a else None)
