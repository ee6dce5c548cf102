"""Shared part of the DVL stand-ins dvl_ether.py (UDP) and dvl_serial.py (serial line), used to run IxvoLin here; not
the real device. The binary transfers of src/DVLCommandWindow.PositionAndTransfers.cs (README, "DVL wire formats"):
  downlink  DOWNLINK-BINARY n | DOWNLINK-FIRMWARE MASTER|CHANNEL n, then BINARY-CHUNK offset,count:<count bytes> (one
            datagram, or raw bytes on the line), each answered with BINARY-HANDSHAKE <bytes received>; DOWNLINK-END
            reports the length and CRC32 received, and hands a complete firmware image's version to the device
  uplink    SEND-DATASET [FLOAT|UINT16|INT16]: the BINARY BEGIN DATASET, BINARY Y-AXIS and BINARY SERIES NAMES lines,
            the data as BINARY DATA datagrams or, on a serial line, as Intel HEX records at 0x08000000 + offset, then
            BINARY-END"""
import math
import re
import struct
import time
import zlib


def fw_version(image):
    """The "FWDATE:Mmm dd yyyy" stamp of an image (stubs/make_firmware.py builds it in), else its CRC."""
    m = re.search(rb"FWDATE:([A-Za-z]{3}\s+\d{1,2}\s+\d{4})", bytes(image))
    return m.group(1).decode() if m else "CRC %08X" % zlib.crc32(bytes(image))


def hex_record(address, kind, data):
    """One Intel HEX record ":LLAAAATT<data>CC"; CC makes the sum of all its bytes 0 (mod 256)."""
    body = bytes([len(data), address >> 8 & 0xFF, address & 0xFF, kind]) + bytes(data)
    return ":" + (body + bytes([-sum(body) & 0xFF])).hex().upper()


def intel_hex(blob, base=0x08000000, width=16):
    """blob as records at base: a type 04 record whenever the upper address half changes, type 00 data records."""
    records, upper = [], None
    for off in range(0, len(blob), width):
        address = base + off
        if address >> 16 != upper:
            upper = address >> 16
            records.append(hex_record(0, 4, struct.pack(">H", upper)))
        records.append(hex_record(address & 0xFFFF, 0, blob[off:off + width]))
    return records


class Transfers:
    """The transfers of one stand-in. send(data) puts one datagram or line (str or bytes) to the program, reply(text)
    one answer, firmware(kind, version) takes a complete MASTER or CHANNEL image, altitude() gives the metres above
    the bottom that a dataset shows; intel_hex: the serial data form."""

    def __init__(self, send, reply, firmware, altitude, intel_hex=False):
        self.send, self.reply, self.firmware, self.altitude, self.intel_hex = send, reply, firmware, altitude, intel_hex
        self.downlink = None
        self.received = 0

    def command(self, word, arg, log=lambda text: print(text, flush=True)):
        """SEND-DATASET, DOWNLINK-BINARY, DOWNLINK-FIRMWARE, DOWNLINK-END; False for any other word."""
        if word == "SEND-DATASET":
            blob = self.send_dataset(arg or "FLOAT", self.altitude())
            if blob is not None:
                log("-> dataset %s, %d bytes, CRC32 %08X" % (arg or "FLOAT", len(blob), zlib.crc32(blob)))
        elif word in ("DOWNLINK-BINARY", "DOWNLINK-FIRMWARE"):
            kind, _, size = arg.rpartition(" ")
            try:
                size = int(size)
            except ValueError:
                self.reply("ERROR: %s needs a byte count" % word)
                return True
            self.downlink = dict(kind=kind or "BINARY", size=size, data=bytearray(size))
            self.received = 0
            self.send("BINARY-HANDSHAKE 0")
        elif word == "DOWNLINK-END":
            d = self.downlink
            self.downlink = None
            if d is None:
                self.reply("ERROR: no downlink in progress")
                return True
            ok = "complete" if self.received == d["size"] else "INCOMPLETE"
            self.reply("Downlink %s: %d of %d bytes, CRC32 %08X" % (ok, self.received, d["size"],
                                                                   zlib.crc32(bytes(d["data"]))))
            if d["kind"] in ("MASTER", "CHANNEL") and ok == "complete":
                self.firmware(d["kind"], fw_version(d["data"]))
        else:
            return False
        return True

    def chunk(self, data):
        """BINARY-CHUNK offset,count:<count raw bytes>, answered with BINARY-HANDSHAKE <received>."""
        d = self.downlink
        colon = data.index(b":")
        offset, count = [int(x) for x in data[len(b"BINARY-CHUNK "):colon].split(b",")]
        payload = data[colon + 1:colon + 1 + count]
        if d is None or offset + len(payload) > d["size"] or len(payload) != count:
            self.reply("ERROR: bad chunk at %d" % offset)
            return
        d["data"][offset:offset + count] = payload
        self.received = max(self.received, offset + count)
        self.send("BINARY-HANDSHAKE %d" % self.received)

    def send_dataset(self, typeis, altitude):
        """An echo-amplitude record of the three beams, 200 range bins each, column-major."""
        fmt = {"FLOAT": "<f", "UINT16": "<H", "INT16": "<h"}.get(typeis)
        if fmt is None:
            self.reply("ERROR: SEND-DATASET type is FLOAT, UINT16 or INT16")
            return
        values = []
        for beam in range(3):
            peak = altitude * (1.0 + 0.03 * beam) / 0.25
            for i in range(200):
                v = 1000.0 * math.exp(-((i - peak) / 4.0) ** 2) + 200.0 * math.exp(-i / 10.0) + 5 * beam
                values.append(v if typeis == "FLOAT" else int(v) if typeis == "UINT16" else int(v) - 500)
        blob = b"".join(struct.pack(fmt, v) for v in values)
        self.send("BINARY BEGIN DATASET,ECHO%s,%s,3,%d" % (typeis, typeis, len(blob)))
        self.send("BINARY Y-AXIS,Amplitude")
        self.send("BINARY SERIES NAMES,Beam1,Beam2,Beam3")
        if self.intel_hex:
            for record in intel_hex(blob):
                self.send(record)
                time.sleep(0.004)        # about the time a record takes at 115200 baud
        else:
            for off in range(0, len(blob), 1024):
                part = blob[off:off + 1024]
                self.send(b"BINARY DATA,%d,%d:" % (off, len(part)) + part)
                time.sleep(0.005)
        self.send("BINARY-END")
        return blob
