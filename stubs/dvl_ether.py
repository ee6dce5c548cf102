#!/usr/bin/env python3
"""Stand-in for a DVL-75 / DVL-50 / DPH-75 on Ethernet (UDP), used to run IxvoLin here; not the real device.

It answers "Discovery" on UDP port 30303 with the text IxvoLin parses (model name, '+' flags for
GPRMC/DVEXT/freeform, MAC, IP address and port), takes commands on the same port and sends its
messages, one line per datagram, to the host (the last peer on port 27000, or the HOST-ADDRESS
that was set).  All messages are computed from a simulated dive.  It sends only to loopback and
to the networks given with --allow (default 10.77.0.0/24 of the start script's namespace).

  python3 stubs/dvl_ether.py [--model DVL-75|DVL-50|DPH-75] [--ip ADDR] [--port 30303]
                             [--host-port 27000] [--allow 10.77.0.0/24] [--log FILE]
  SIGUSR1 unplugs/replugs the device (silent while unplugged), SIGUSR2 cycles the model.
Environment: DVL_ETHER_MODEL, DVL_ETHER_IP give the defaults of --model and --ip.

Commands (one per datagram, trailing newline optional): "?" ($DVNVM settings report);
SEND-GPRMC|DVEXT|DVKFA|DVKFB|DVKFC|DVPDL|DVPDX|FREEFORM, RETWEET-GPS|IMU, SEND-MAVLINK-DISTANCE,
MAVLINK-AUTO-ORIGIN, SET-POOL-MODE  ON|OFF; DECLINATION, SET-SPEED-OF-SOUND, SET-VELOCITY-ADJUSTMENT x;
HOST-ADDRESS, MAVLINK-ADDRESS a.b.c.d:port; IP-ADDRESS, FALLBACK-ADDRESS a.b.c.d;
SET-SENSOR-ORIENTATION r,p,h; SET-POSITION lat, lon (DD, DDM or DMS); UNICAST-TO-ME; REBOOT; RESET-IMU;
GRAB-IMU-CAL; DIVE; PAUSE; RESUME; HEARTBEAT; MANUAL-MODE a,b,c,d,e; $DVKFC,... (a CSV replay record,
answered with DVLSIM-HANDSHAKE); SEND-DATASET [FLOAT|UINT16|INT16] (BINARY BEGIN DATASET ... BINARY-END);
DOWNLINK-BINARY n / DOWNLINK-FIRMWARE MASTER|CHANNEL n, BINARY-CHUNK offset,count:<bytes>, DOWNLINK-END
(answered with BINARY-HANDSHAKE received; firmware ends with "Master processor boot complete" after a
reboot, or "Channel processor firmware complete"; shared with dvl_serial.py in
dvl_transfer.py).  Anything else: "Unknown command: ...".
"""
import argparse
import ipaddress
import math
import os
import signal
import socket
import struct
import sys
import time

import dvl_transfer

MODELS = ["DVL-75", "DVL-50", "DPH-75"]
MAC = "00-80-E1-29-05-22"


def nmea(body):
    cs = 0
    for c in body.encode():
        cs ^= c
    return "$%s*%02X\r\n" % (body, cs)


def parse_position(text):
    """DD, DDM or DMS 'lat, lon' with optional sign or N/S/E/W; returns (lat, lon) or None."""
    parts = text.split(",")
    if len(parts) != 2:
        return None
    out = []
    for p, neg_letter in zip(parts, ("S", "W")):
        toks = p.replace("N", " N ").replace("S", " S ").replace("E", " E ").replace("W", " W ").split()
        sign = 1.0
        nums = []
        for t in toks:
            if t in ("N", "S", "E", "W"):
                if t == neg_letter:
                    sign = -sign
                continue
            try:
                nums.append(float(t))
            except ValueError:
                return None
        if not 1 <= len(nums) <= 3:
            return None
        if nums[0] < 0:
            sign = -sign
            nums[0] = -nums[0]
        v = nums[0] + (nums[1] / 60.0 if len(nums) > 1 else 0) + (nums[2] / 3600.0 if len(nums) > 2 else 0)
        out.append(sign * v)
    if abs(out[0]) > 90 or abs(out[1]) > 180:
        return None
    return out[0], out[1]


class Dive:
    """ROV dive: 20 s at the surface (GPS fix), descent to 1.5-8 m above a 30 m deep bottom,
    then a circle of 25 m radius at 0.5 m/s, ascent, repeat every 240 s."""

    def __init__(self, lat, lon):
        self.set_origin(lat, lon)
        self.t0 = time.time()
        self.gps_suppressed_until = 0

    def set_origin(self, lat, lon):
        self.lat0, self.lon0 = lat, lon

    def state(self, now):
        t = (now - self.t0) % 240.0
        if t < 20:
            depth = 0.2
        elif t < 60:
            depth = 0.2 + (t - 20) * 0.6
        elif t < 200:
            depth = 24.2 + 4.0 * math.sin((t - 60) / 15.0)
        else:
            depth = max(0.2, 24.2 - (t - 200) * 0.6)
        w = 0.5 / 25.0
        ang = w * (now - self.t0)
        n, e = 25.0 * math.sin(ang), 25.0 * (1 - math.cos(ang))
        vn, ve = 0.5 * math.cos(ang), 0.5 * math.sin(ang)
        heading = math.degrees(math.atan2(ve, vn)) % 360.0
        lat = self.lat0 + n / 111318.8
        lon = self.lon0 + e / (111318.8 * math.cos(math.radians(self.lat0)))
        altitude = 30.0 - depth
        return dict(t=now - self.t0, depth=depth, vn=vn, ve=ve, vd=0.0, heading=heading,
                    pitch=2.0 * math.sin(ang * 3), roll=1.0 * math.cos(ang * 5), lat=lat, lon=lon,
                    altitude=altitude, locked=altitude < 25.0,
                    gps="A" if depth < 0.5 and now > self.gps_suppressed_until else "V")


class DVL:
    def __init__(self, a):
        self.a = a
        self.sock = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
        self.sock.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
        self.sock.setsockopt(socket.SOL_SOCKET, socket.SO_BROADCAST, 1)
        self.sock.bind(("0.0.0.0", a.port))
        self.sock.settimeout(0.05)
        self.allow = [ipaddress.ip_network(n) for n in a.allow.split(",") if n] + [ipaddress.ip_network("127.0.0.0/8")]
        self.logf = open(a.log, "a") if a.log else None
        self.unplugged = False
        self.peer = None
        self.host = None          # set by HOST-ADDRESS; None = last peer
        self.dive = Dive(44.9778, -93.2650)
        self.model = a.model
        self.reset_nvm()
        self.paused = False
        self.sim_records = 0
        self.seq = 0
        self.boot_at = 0
        self.last_fast = self.last_slow = self.last_text = 0.0
        self.transfers = dvl_transfer.Transfers(self.send, self.reply, self.firmware,
                                                lambda: self.dive.state(time.time())["altitude"])
        signal.signal(signal.SIGUSR1, self.toggle_plug)
        signal.signal(signal.SIGUSR2, self.next_model)

    def log(self, s):
        line = time.strftime("%H:%M:%S ") + s
        print(line, flush=True)
        if self.logf:
            self.logf.write(line + "\n")
            self.logf.flush()

    def reset_nvm(self):
        m75 = self.model == "DVL-75"
        self.nvm = {
            "Model": self.model, "Firmware": "2.1.4 Aug 14 2026", "Static IP address": "0.0.0.0",
            "Fallback IP address": "10.77.0.3", "Host IP address": "", "MAVlink IP address": "10.77.0.1:6040",
            "GPRMC messages": "ON" if m75 else "OFF", "DVEXT messages": "OFF",
            "DVKFA messages": "OFF", "DVKFB messages": "OFF", "DVKFC messages": "OFF" if m75 else "ON",
            "Freeform messages": "OFF" if m75 else "ON", "Magnetic declination": "0.0",
            "Heading offset": "0.0", "Retweet GPS": "OFF", "Retweet IMU": "OFF",
            "Coordinate frame": "NED", "Baud rate": "115200", "Speed of sound": "1484",
            "Velocity adjustment": "1.000", "DVPDL messages": "ON", "DVPDX messages": "OFF" if m75 else "ON",
            "Sensor Orientation": "0;0;0", "MAVlink send distance": "ON", "MAVlink auto origin": "OFF",
            "MAVlink status": "waiting", "Pool Mode": "OFF",
        }
        self.nvm["DVL Channel" if m75 else "Channel"] = "1.0.7 Aug 14 2026"

    def toggle_plug(self, *_):
        self.unplugged = not self.unplugged
        self.log("unplugged" if self.unplugged else "plugged in")

    def next_model(self, *_):
        self.model = MODELS[(MODELS.index(self.model) + 1) % len(MODELS)]
        self.reset_nvm()
        self.log("model is now " + self.model)

    def my_ip(self):
        if self.a.ip:
            return self.a.ip
        if self.peer:
            s = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
            try:
                s.connect((self.peer[0], 9))
                return s.getsockname()[0]
            finally:
                s.close()
        return "127.0.0.1"

    def allowed(self, ip):
        try:
            a = ipaddress.ip_address(ip)
        except ValueError:
            return False
        return any(a in n for n in self.allow)

    def send_to(self, data, addr):
        if self.unplugged or not self.allowed(addr[0]):
            return
        if isinstance(data, str):
            data = data.encode()
        try:
            self.sock.sendto(data, addr)
        except OSError as e:
            self.log("send failed: %s" % e)

    def send(self, data):
        """To the host: HOST-ADDRESS if set, else the last peer on the host port."""
        if self.host:
            self.send_to(data, self.host)
        elif self.peer:
            self.send_to(data, (self.peer[0], self.a.host_port))

    def discovery_reply(self):
        ip = self.my_ip()
        if self.model == "DVL-75":
            flags = "+%d+%d+%d" % (self.nvm["GPRMC messages"] == "ON", self.nvm["DVEXT messages"] == "ON",
                                   self.nvm["Freeform messages"] == "ON")
            # name, MAC, firmware, "IP Address" in field 12 (the layout the parser shifts by one)
            return "SONAR DVL%s\r\nMAC %s\r\nFW 2.14\r\nIP Address\r\n%s\r\nPort\r\n%d\r\n" % (flags, MAC, ip, self.a.port)
        # DVL-50 / DPH-75: octets in fields 15-18 directly, "Port" in 20, port in 22
        return "%s\r\nMAC %s\r\nFW 1.3.2\r\nIP\r\n%s\r\nPort\r\n%d\r\n" % (self.model, MAC, ip, self.a.port)

    def nvm_report(self):
        if not self.host and self.peer:
            self.nvm["Host IP address"] = "%s:%d" % (self.peer[0], self.a.host_port)
        body = "DVNVM," + ",".join("%s=%s" % kv for kv in self.nvm.items()) + ","
        return nmea(body)

    def reply(self, s):
        self.send(s)
        self.log("-> " + s.strip())

    # ---- commands -------------------------------------------------------------------------
    def command(self, data, addr):
        text = data.decode("utf-8", "replace")
        cmd = text.strip()
        if data.startswith(b"BINARY-CHUNK "):
            self.transfers.chunk(data)
            return
        if cmd.startswith("Discover"):
            self.log("<- %s from %s" % (cmd, addr[0]))
            self.send_to(self.discovery_reply(), addr)
            return
        if cmd.startswith("SET-IP-FOR-MAC-ADDRESS"):
            self.log("<- " + cmd + " (ignored: not this MAC)" if MAC not in cmd else "<- " + cmd)
            return
        if cmd != "HEARTBEAT":
            self.log("<- " + cmd)
        word, _, arg = cmd.partition(" ")
        arg = arg.strip()
        toggles = {"SEND-GPRMC": "GPRMC messages", "SEND-DVEXT": "DVEXT messages", "SEND-DVKFA": "DVKFA messages",
                   "SEND-DVKFB": "DVKFB messages", "SEND-DVKFC": "DVKFC messages", "SEND-DVPDL": "DVPDL messages",
                   "SEND-DVPDX": "DVPDX messages", "SEND-FREEFORM": "Freeform messages", "RETWEET-GPS": "Retweet GPS",
                   "RETWEET-IMU": "Retweet IMU", "SEND-MAVLINK-DISTANCE": "MAVlink send distance",
                   "MAVLINK-AUTO-ORIGIN": "MAVlink auto origin", "SET-POOL-MODE": "Pool Mode"}
        values = {"DECLINATION": "Magnetic declination", "SET-SPEED-OF-SOUND": "Speed of sound",
                  "SET-VELOCITY-ADJUSTMENT": "Velocity adjustment"}
        addresses = {"HOST-ADDRESS": "Host IP address", "MAVLINK-ADDRESS": "MAVlink IP address",
                     "IP-ADDRESS": "Static IP address", "FALLBACK-ADDRESS": "Fallback IP address"}
        if cmd == "HEARTBEAT":
            self.reply("HEARTBEAT")
        elif cmd == "?":
            self.reply(self.nvm_report())
        elif word in toggles:
            if arg not in ("ON", "OFF"):
                self.reply("ERROR: %s needs ON or OFF" % word)
            else:
                self.nvm[toggles[word]] = arg
                self.reply("%s set to %s" % (toggles[word], arg))
        elif word in values:
            try:
                v = float(arg)
            except ValueError:
                self.reply("ERROR: %s needs a number" % word)
                return
            self.nvm[values[word]] = ("%.3f" % v) if word == "SET-VELOCITY-ADJUSTMENT" else ("%g" % v)
            self.reply("%s set to %s" % (values[word], self.nvm[values[word]]))
        elif word in addresses:
            ip, _, port = arg.partition(":")
            try:
                ipaddress.ip_address(ip)
                if word in ("HOST-ADDRESS", "MAVLINK-ADDRESS"):
                    port = int(port)
            except ValueError:
                self.reply("ERROR: bad address " + arg)
                return
            self.nvm[addresses[word]] = arg
            if word == "HOST-ADDRESS":
                self.host = (ip, port)
            self.reply("%s set to %s" % (addresses[word], arg))
        elif word == "SET-SENSOR-ORIENTATION":
            try:
                r, p, h = [float(x) for x in arg.split(",")]
            except ValueError:
                self.reply("ERROR: SET-SENSOR-ORIENTATION needs roll,pitch,heading")
                return
            self.nvm["Sensor Orientation"] = "%g;%g;%g" % (r, p, h)
            self.reply("Sensor Orientation set to %g,%g,%g" % (r, p, h))
        elif word == "SET-POSITION":
            pos = parse_position(arg)
            if pos is None:
                self.reply("ERROR: cannot parse position " + arg)
            else:
                self.dive.set_origin(*pos)
                self.reply("Position set to %.6f, %.6f" % pos)
        elif word == "UNICAST-TO-ME":
            self.host = (addr[0], self.a.host_port)
            self.nvm["Host IP address"] = "%s:%d" % self.host
            self.reply("Unicasting to %s:%d" % self.host)
        elif word == "REBOOT":
            self.reply("Rebooting")
            self.boot_at = time.time() + 3
        elif word == "RESET-IMU":
            self.reply("IMU reset")
        elif word == "GRAB-IMU-CAL":
            self.reply("IMU calibration will be grabbed when IMU status reads 3333")
        elif word == "DIVE":
            self.dive.gps_suppressed_until = time.time() + 60
            self.reply("GPS suppressed for 60 s for diving")
        elif word == "PAUSE":
            self.paused = True
            self.reply("Paused")
        elif word == "RESUME":
            self.paused = False
            self.reply("Resumed" + (" after %d DVSIM records" % self.sim_records if self.sim_records else ""))
            self.sim_records = 0
        elif word == "MANUAL-MODE":
            f = arg.split(",")
            if len(f) != 5:
                self.reply("ERROR: MANUAL-MODE needs 5 values")
            else:
                self.reply("Manual mode: ping %s s, capture %s m, sigma %s, vmode %s, sysmode %s" % tuple(f))
        elif cmd.startswith("$DVKFC"):
            # one record of a CSV replay: take it as the simulated input and ask for the next
            f = cmd.split(",")
            self.sim_records += 1
            self.reply("$DVSIM record %d: %s" % (self.sim_records, ",".join(x for x in f[3:8])))
            time.sleep(0.05)
            self.reply("DVLSIM-HANDSHAKE")
        elif self.transfers.command(word, arg, self.log):
            pass
        else:
            self.reply("Unknown command: " + cmd)

    def firmware(self, kind, version):
        """A complete image from the downlink (dvl_transfer.py): the master reboots, the channel is done."""
        if kind == "MASTER":
            self.nvm["Firmware"] = version
            self.reply(nmea("DVTXT,Master processor firmware received, rebooting"))
            self.boot_at = time.time() + 2
        else:
            self.nvm["DVL Channel" if self.model == "DVL-75" else "Channel"] = version
            self.reply(nmea("DVTXT,Channel processor firmware complete"))

    # ---- output ---------------------------------------------------------------------------
    def on(self, key):
        return self.nvm.get(key) == "ON"

    def tick(self):
        now = time.time()
        if self.boot_at and now >= self.boot_at:
            self.boot_at = 0
            self.paused = False
            self.reply(nmea("DVTXT,Master processor boot complete"))
            self.reply(self.nvm_report())
        if self.boot_at or self.paused or not self.peer:
            return
        st = self.dive.state(now)
        if now - self.last_fast >= 0.25:
            self.last_fast = now
            self.seq += 1
            self.fast(st, now)
        if now - self.last_slow >= 1.0:
            self.last_slow = now
            self.slow(st, now)
        if now - self.last_text >= 10.0:
            self.last_text = now
            if self.on("Freeform messages"):
                self.send(nmea("DVTXT,%s depth %.1f m altitude %.1f m%s" % (
                    self.model, st["depth"], st["altitude"], " bottom lock" if st["locked"] else "")))

    def fast(self, st, now):
        m75 = self.model == "DVL-75"
        if m75 and self.on("DVEXT messages"):
            alt = st["altitude"] if st["locked"] else 0.0
            vn, ve = (st["vn"], st["ve"]) if st["locked"] else (0.0, 0.0)
            self.send(nmea("DVEXT,%s,%s,3333,%.1f,%.1f,%.1f,%.2f,0.00,%.2f,%.3f,%.3f,%.7f,%.7f,%.2f" % (
                "T" if st["locked"] else "F", st["gps"], st["pitch"], st["roll"], st["heading"], st["depth"],
                alt, vn, ve, st["lon"], st["lat"], st["t"])))
        dt_us = 250000
        conf = 95 if st["locked"] else 0
        dx = st["vn"] * 0.25 if st["locked"] else 0.0
        dy = st["ve"] * 0.25 if st["locked"] else 0.0
        dyaw = math.radians(0.5 / 25.0 * 0.25)
        pd = "%d,%d,%.4f,%.4f,%.4f,%.3f,%.3f,%.3f,%d" % (int(st["t"] * 1e6), dt_us, 0.0, 0.0, dyaw, dx, dy, 0.0, conf)
        if self.on("DVPDL messages"):
            self.send(nmea("DVPDL," + pd))
        if not m75 and self.on("DVPDX messages"):
            self.send(nmea("DVPDX,%s,%d,%.1f,%.1f,%.2f" % (pd, 1 if st["locked"] else 0, st["pitch"], st["roll"],
                                                          st["altitude"] if st["locked"] else 0.0)))

    def slow(self, st, now):
        m75 = self.model == "DVL-75"
        hms = time.strftime("%H%M%S", time.gmtime(now))
        dmy = time.strftime("%d%m%y", time.gmtime(now))

        def ddm(v, pos, neg, w):
            a = abs(v)
            return "%0*d%07.4f,%s" % (w, int(a), (a - int(a)) * 60, pos if v >= 0 else neg)
        rmc = "GPRMC,%s.00,%s,%s,%s,%.1f,%.1f,%s,,," % (hms, st["gps"], ddm(st["lat"], "N", "S", 2),
                                                     ddm(st["lon"], "E", "W", 3), 0.97, st["heading"], dmy)
        if m75 and self.on("GPRMC messages"):
            self.send(nmea(rmc))
        if m75 and self.on("Retweet GPS"):
            # a GGA: the program drops $GPRMC text from any source but its topside GPS
            gga = "GPGGA,%s.00,%s,%s,%d,09,0.9,%.1f,M,-31.0,M,," % (hms, ddm(st["lat"], "N", "S", 2), ddm(
                st["lon"], "E", "W", 3), 1 if st["gps"] == "A" else 0, -st["depth"])
            self.send("GPS:" + nmea(gga).strip())
        if m75 and self.on("Retweet IMU"):
            self.send("IMU:%.2f,%.2f,%.2f,3333" % (st["roll"], st["pitch"], st["heading"]))
        kf = "%.3f,%d,%.3f,%.3f,%.3f,%.2f,%.1f,%.1f,%.1f,%.2f" % (
            st["t"], self.seq, st["vn"], st["ve"], st["vd"], st["altitude"], st["heading"], st["pitch"], st["roll"], st["depth"])
        if m75 and self.on("DVKFA messages"):
            self.send(nmea("DVKFA," + kf))
        if m75 and self.on("DVKFB messages"):
            # text header line, then the Kalman state as 8 little-endian floats in the same datagram
            payload = struct.pack("<8f", st["vn"], st["ve"], st["vd"], st["altitude"], st["heading"],
                                  st["pitch"], st["roll"], st["depth"])
            self.send(nmea("DVKFB,%.3f,%d,%d" % (st["t"], self.seq, len(payload))).encode() + payload)
        if not m75 and self.on("DVKFC messages"):
            self.send(nmea("DVKFC," + kf))

    def run(self):
        self.log("%s stand-in on UDP %d" % (self.model, self.a.port))
        while True:
            try:
                data, addr = self.sock.recvfrom(65535)
            except socket.timeout:
                data = None
            except InterruptedError:
                data = None
            if data and not self.unplugged and not self.boot_at:
                self.peer = addr
                self.command(data, addr)
            self.tick()


def main():
    p = argparse.ArgumentParser(description=__doc__.split("\n")[0])
    p.add_argument("--model", default=os.environ.get("DVL_ETHER_MODEL", "DVL-75"), choices=MODELS)
    p.add_argument("--ip", default=os.environ.get("DVL_ETHER_IP", ""), help="address announced in discovery replies")
    p.add_argument("--port", type=int, default=30303)
    p.add_argument("--host-port", type=int, default=27000)
    p.add_argument("--allow", default="10.77.0.0/24", help="networks it may send to besides loopback")
    p.add_argument("--log", default="")
    DVL(p.parse_args()).run()


if __name__ == "__main__":
    main()
