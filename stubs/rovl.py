#!/usr/bin/env python3
"""Stand-in for the ROVL acoustic receiver (with its CIMU), used to run IxvoLin here; not the real device.
Once a second it sends $USRTH with the bearing, elevation and slant range of the ROV as seen from the boat, both
taken from the scripted tracks in serialdev.py; a Mk III (autosync, own GNSS) also sends "ROVL GNSS: $GPGGA,...".
Commands (one per line):
  ?                  identification line (Mk II receiver, or Mk III transceiver with --mark 3)
  ---  /  +++        Mk III: talk to / leave the coprocessor ("?" then identifies the coprocessor)
  D                  distance sync: the last-sync field starts again from 0
  YON / YOFF         start / stop $USIMU at 100 Hz (--imu-hz) from a simulated IMU with a known gyro bias, magnetometer
                     offset and accelerometer bias (raw sensor values, as the calibrator needs them)
  YGYR / YMAG / YACC x, y, z   store a calibration offset; the reply gives the bias left after the offset
  SIM STILL | SIM TUMBLE | SIM SIXPOS   how the simulated hand holds the unit: still, tumbling in all
                     directions, or resting in turn on each of its six faces (0.6 s each, 0.4 s to turn over)
  anything else      answered with "Command received: <text>"
  <LF>BOOT<LF>        the ST ROM bootloader (stbootloader.py) takes the port until its Go; Mk III: through the
                     tunnel, BOOTD then === loads the coprocessor the same way
Usage: rovl.py [LINK=/dev/ttyUSB91] [--baud 115200] [--mark 2|3] [--imu CIMU|<digits>] [--channel A|B] [--imu-hz 100]
               [--bricked] [--nack-write] [--flash-dump PREFIX]
`kill -USR1 <pid>` switches the transmitter ping off and on (no ping: empty range/bearing fields)."""
import argparse
import math
import random
import signal
import time

import gps
import serialdev

GYRO_BIAS = (0.0123, -0.0071, 0.0046)     # rad/s
MAG_OFFSET = (61.0, -37.0, 24.0)          # magnetometer counts, earth field 500 counts
ACC_BIAS = (14.0, -9.0, 11.0)             # milli-g
FIELD = (500 * math.cos(math.radians(60)), 0.0, 500 * math.sin(math.radians(60)))
GRAVITY = (0.0, 0.0, 1000.0)
FACES = [(0, 0, 1), (1, 0, 0), (0, 1, 0), (0, 0, -1), (-1, 0, 0), (0, -1, 0)]   # each 90 degrees from the last


def rot(axis, angle):
    x, y, z = axis
    c, s, t = math.cos(angle), math.sin(angle), 1 - math.cos(angle)
    return [[t * x * x + c, t * x * y - s * z, t * x * z + s * y],
            [t * x * y + s * z, t * y * y + c, t * y * z - s * x],
            [t * x * z - s * y, t * y * z + s * x, t * z * z + c]]


def mul(a, b):
    return [[sum(a[i][k] * b[k][j] for k in range(3)) for j in range(3)] for i in range(3)]


def apply(m, v):
    return tuple(sum(m[i][k] * v[k] for k in range(3)) for i in range(3))


def cross(a, b):
    return (a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0])


# Six-face cycle: R[k] turns the world into the body frame with gravity along FACES[k]; after six turns the unit
# lies on its first face again, rotated about the vertical by the angle of R[6].
TURNS = [rot(cross(FACES[k], FACES[(k + 1) % 6]), math.pi / 2) for k in range(6)]
RESTS = [rot((0, 0, 1), 0)]
for k in range(6):
    RESTS.append(mul(TURNS[k], RESTS[-1]))
YAW_PER_CYCLE = math.atan2(RESTS[6][1][0], RESTS[6][0][0])


class Imu:
    def __init__(self):
        self.motion = "STILL"
        self.cal = {"YGYR": [0.0] * 3, "YMAG": [0.0] * 3, "YACC": [0.0] * 3}
        self.last = None                  # (time, world->body matrix) of the previous sample

    def attitude(self, t):
        if self.motion == "TUMBLE":
            return mul(rot((1, 0, 0), 4.3 * t), mul(rot((0, 1, 0), 6.1 * t), rot((0, 0, 1), 8.9 * t)))
        if self.motion == "SIXPOS":
            cycle, phase = divmod(t, 6.0)
            k, s = int(phase), phase - int(phase)
            base = mul(RESTS[k], rot((0, 0, 1), cycle * YAW_PER_CYCLE))
            if s < 0.6:
                return base
            turn = math.pi / 4 * (1 - math.cos(math.pi * (s - 0.6) / 0.4))      # 0 .. 90 degrees, smoothly
            return mul(rot(cross(FACES[k], FACES[(k + 1) % 6]), turn), base)
        return rot((0, 0, 1), 0)

    def sample(self, t):
        r = self.attitude(t)
        gyro = (0.0, 0.0, 0.0)
        dt = 0.01
        if self.last is not None and t > self.last[0]:
            dt = t - self.last[0]
            w = mul(self.last[1], [list(col) for col in zip(*r)])      # previous * transpose(now) = I + [omega]dt
            gyro = ((w[2][1] - w[1][2]) / (2 * dt), (w[0][2] - w[2][0]) / (2 * dt), (w[1][0] - w[0][1]) / (2 * dt))
        self.last = (t, r)
        acc = [a + b + random.gauss(0, 1.5) for a, b in zip(apply(r, GRAVITY), ACC_BIAS)]
        mag = [a + b + random.gauss(0, 1.0) for a, b in zip(apply(r, FIELD), MAG_OFFSET)]
        gyr = [a + b + random.gauss(0, 0.002) for a, b in zip(gyro, GYRO_BIAS)]
        return serialdev.nmea("USIMU,%.1f,%.1f,%.1f,%.1f,%.1f,%.1f,%.1f,%.5f,%.5f,%.5f" %
                              tuple([dt * 1000] + acc + mag + gyr))

    def calibrate(self, word, text):
        values = [float(v) for v in text.replace(",", " ").split()]
        if len(values) != 3:
            return word + " needs three values"
        self.cal[word] = values
        bias = {"YGYR": GYRO_BIAS, "YMAG": MAG_OFFSET, "YACC": ACC_BIAS}[word]
        return "%s offset stored, bias left %.4f, %.4f, %.4f" % ((word,) + tuple(b + v for b, v in zip(bias, values)))


def usrth(now, ping, synced, imu_status, channel, mark):
    """The ROV seen from the receiver under the boat: bearing clockwise from north, elevation below the horizontal."""
    bn, be, _, course = serialdev.topside(now)
    rn, re_, depth = serialdev.rov(now)[:3]
    dn, de = rn - bn, re_ - be
    horizontal = math.hypot(dn, de)
    slant = math.hypot(horizontal, depth)
    bearing = math.degrees(math.atan2(de, dn)) % 360
    elevation = math.degrees(math.atan2(depth, horizontal))
    apparent = (bearing - course) % 360
    roll, pitch = 2 * math.sin(now / 7), 1.5 * math.sin(now / 11)
    autosync = "T" if mark == 3 else "F"
    if ping:
        geo = "%.1f,%.1f,%.1f,%.2f,%.1f,%.1f,%.1f" % ((90 - apparent) % 360, apparent, elevation, slant,
                                                       (90 - bearing) % 360, bearing, elevation)
    else:
        geo = ",,,,,,"
    return serialdev.nmea("USRTH,%s,%.1f,%.1f,%.1f,%.1f,%d,%s,%s,%d,%s,%s,%s,-2" % (
        geo, roll, pitch, course, course, 12 + int(4 * math.sin(now / 30)), autosync, autosync,
        int(now - synced) if synced else -1, imu_status, channel, "3" if ping else "-2"))


def boot_setup(dev, st, a):
    """G: firmware loading. The receiver's NV RAM holds its settings; after Go each processor sends a ready line."""
    dev.boot_options(a, ("SETTINGS mark=%d channel=%s imu=%s\0" % (a.mark, a.channel, a.imu)).encode())
    dev.on_boot = lambda which: dev.send("ROVL %s processor booted, firmware %s" % (which, dev.firmware[which]))
    st["bootd"] = False


def boot_line(dev, st, a, line):
    """G: Mk III coprocessor loading. Through the command tunnel (---) BOOTD arms the coprocessor's bootloader;
    then === hands every byte to it (also when the unit is bricked) until its Go. Returns True if handled."""
    if st["coprocessor"] and line.upper() == "BOOTD":
        st["bootd"] = True
        dev.send("Coprocessor will enter its bootloader")
        return True
    if line == "===" and a.mark == 3 and (st["bootd"] or a.bricked):
        st["bootd"] = False
        dev.enter_boot("coprocessor")
        return True
    return False


def main():
    p = argparse.ArgumentParser()
    p.add_argument("link", nargs="?", default="/dev/ttyUSB91")
    p.add_argument("--baud", type=int, default=115200)
    p.add_argument("--mark", type=int, default=2, choices=(2, 3))
    p.add_argument("--imu", default="CIMU")
    p.add_argument("--channel", default="A")
    p.add_argument("--imu-hz", type=float, default=100.0)
    serialdev.add_boot_args(p)
    a = p.parse_args()
    st = {"ping": True, "imu_on": False, "coprocessor": False, "next_usrth": 0.0,
          "synced": time.time() if a.mark == 3 else None}     # Mk III syncs itself; Mk II waits for D
    imu = Imu()

    def toggle(*_):
        st["ping"] = not st["ping"]
        print("ping" if st["ping"] else "no ping", flush=True)
    signal.signal(signal.SIGUSR1, toggle)

    dev = serialdev.Device(a.link, a.baud)
    boot_setup(dev, st, a)

    def tick(now):
        if st["imu_on"]:
            dev.send(imu.sample(now))
        if now >= st["next_usrth"]:
            st["next_usrth"] = now + 1.0
            dev.send(usrth(now, st["ping"], st["synced"], a.imu, a.channel, a.mark))
            if a.mark == 3:
                dev.send("ROVL GNSS: " + gps.sentences(now, True, "GP")[1])

    def on_line(line):
        word, _, rest = line.partition(" ")
        word = word.upper()
        if boot_line(dev, st, a, line):
            return
        if st["coprocessor"]:
            if line == "+++":
                st["coprocessor"] = False
            elif line == "?":
                dev.send("ROVL-TX Mk III TRANSCEIVER TX (coprocessor), firmware %s" % dev.firmware.get("coprocessor", "Feb  2 2024"))
            return
        if line == "?":
            if a.mark == 3:
                dev.send("ROVL-RX Mk III receiver: I am a TRANSCEIVER, firmware %s" % dev.firmware.get("main", "Mar  4 2024"))
            else:
                dev.send("ROVL-RX Mk II receiver: I am a RECEIVER, firmware %s" % dev.firmware.get("main", "Mar  4 2024"))
        elif line == "---" and a.mark == 3:
            st["coprocessor"] = True
        elif word == "D":
            st["synced"] = time.time()
            dev.send("Distance sync done")
        elif word in ("YON", "YOFF"):
            st["imu_on"] = word == "YON"
            imu.last = None
            dev.send("IMU messages " + ("on" if st["imu_on"] else "off"))
        elif word in imu.cal:
            reply = imu.calibrate(word, rest)
            print(reply, flush=True)
            dev.send(reply)
        elif word == "SIM" and rest.strip().upper() in ("STILL", "TUMBLE", "SIXPOS"):
            imu.motion = rest.strip().upper()
            dev.send("Simulated motion " + imu.motion)
        else:
            dev.send("Command received: " + line)
    dev.run(1.0 / a.imu_hz, tick, on_line)


if __name__ == "__main__":
    main()
