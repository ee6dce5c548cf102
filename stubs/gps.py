#!/usr/bin/env python3
"""Stand-in for the topside GPS receiver, used to run IxvoLin here; not the real device.
Once a second it sends $GPRMC (or $GNRMC with --talker GN) and $GPGGA computed from the boat track in serialdev.py.
Usage: gps.py [LINK=/dev/ttyUSB90] [--baud 9600] [--talker GP|GN] [--nofix]
`kill -USR1 <pid>` switches between fix (status A, quality 1) and no fix (status V, quality 0)."""
import argparse
import signal
import time

import serialdev


def ddmm(value, digits):
    a = abs(value)
    return "%0*d%07.4f" % (digits, int(a), (a - int(a)) * 60)


def sentences(now, fix, talker):
    north, east, speed, course = serialdev.topside(now)
    lat, lon = serialdev.latlon(north, east)
    hms = time.strftime("%H%M%S", time.gmtime(now)) + ".00"
    dmy = time.strftime("%d%m%y", time.gmtime(now))
    if fix:
        pos = "%s,%s,%s,%s" % (ddmm(lat, 2), "N" if lat >= 0 else "S", ddmm(lon, 3), "E" if lon >= 0 else "W")
        rmc = "%sRMC,%s,A,%s,%.1f,%.1f,%s,,,A" % (talker, hms, pos, speed / 0.514444, course, dmy)
        gga = "GPGGA,%s,%s,1,09,0.9,2.0,M,-32.0,M,," % (hms, pos)
    else:
        rmc = "%sRMC,%s,V,,,,,,,%s,,,N" % (talker, hms, dmy)
        gga = "GPGGA,%s,,,,,0,00,,,M,,M,," % hms
    return serialdev.nmea(rmc), serialdev.nmea(gga)


def main():
    p = argparse.ArgumentParser()
    p.add_argument("link", nargs="?", default="/dev/ttyUSB90")
    p.add_argument("--baud", type=int, default=9600)
    p.add_argument("--talker", default="GP")
    p.add_argument("--nofix", action="store_true")
    a = p.parse_args()
    state = {"fix": not a.nofix}

    def toggle(*_):
        state["fix"] = not state["fix"]
        print("fix" if state["fix"] else "no fix", flush=True)
    signal.signal(signal.SIGUSR1, toggle)

    dev = serialdev.Device(a.link, a.baud)

    def tick(now):
        for s in sentences(now, state["fix"], a.talker):
            dev.send(s)
    dev.run(1.0, tick, lambda line: None)


if __name__ == "__main__":
    main()
