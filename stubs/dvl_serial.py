#!/usr/bin/env python3
"""Stand-in for a DVL-75 on a serial line, used to run IxvoLin here; not the real device.
Five times a second it sends $DVEXT computed from the ROV track in serialdev.py:
  $DVEXT,lock T/F,GPS A/V/N,IMU status,roll,pitch,heading,depth,water temp,altitude,vel north,vel east,lon,lat,
  elapsed s
Commands (one per line), answered with $DVTXT reply lines:
  SEND-DVEXT ON|OFF  start/stop $DVEXT (Force DVEXT in the main window sends SEND-DVEXT ON to every free port)
  DIVE               suppress the GPS fix (status V) for 30 s while the ROV submerges
  PAUSE / RESUME     stop / restart the output;   ?  the settings as a $DVNVM line
  SEND-<X> ON|OFF, SET-<X> <value>  stored when $DVNVM reports it;   HEARTBEAT  no answer
  REBOOT             "master processor boot complete" after a second;   anything else  "<command>: OK"
  DOWNLINK-BINARY n, DOWNLINK-FIRMWARE MASTER|CHANNEL n, BINARY-CHUNK offset,count:<raw bytes>, DOWNLINK-END
                     downlinks, each chunk answered with BINARY-HANDSHAKE; a master image reboots the DVL ("master
                     processor boot complete"), a channel image ends with "channel processor firmware complete"
  SEND-DATASET [FLOAT|UINT16|INT16]  a dataset uplink with the data as Intel HEX records (dvl_transfer.py)
  <LF>BOOT<LF>        the ST ROM bootloader (stbootloader.py) takes the port until its Go
Usage: dvl_serial.py [LINK=/dev/ttyUSB92] [--baud 115200] [--dvext-off] [--nolock] [--gps A|V|N]
                     [--bricked] [--nack-write] [--flash-dump PREFIX]
`kill -USR1 <pid>` switches bottom lock off and on; `kill -USR2 <pid>` steps the GPS status A -> V -> N -> A."""
import argparse
import signal
import time

import dvl_transfer
import serialdev

SETTINGS = ["Model=DVL-75", "Firmware=Jan 10 2024", "DVL Channel=Jan 10 2024", "GPRMC messages=OFF",
            "DVEXT messages=ON", "DVKFA messages=OFF", "DVKFB messages=OFF", "Freeform messages=ON",
            "Magnetic declination=0.0", "Speed of sound=1500", "Retweet GPS=OFF", "Retweet IMU=OFF"]


def dvext(now, started, lock, gps):
    north, east, depth, vn, ve, heading, altitude = serialdev.rov(now)
    lat, lon = serialdev.latlon(north, east)
    if not lock:
        altitude, vn, ve = 0.0, 0.0, 0.0
    return serialdev.nmea("DVEXT,%s,%s,OK,%.1f,%.1f,%.1f,%.2f,12.5,%.2f,%.3f,%.3f,%.7f,%.7f,%.1f" % (
        "T" if lock else "F", gps, 1.5 * abs((now % 8) - 4) - 3, 1.0, heading, depth, altitude, vn, ve, lon, lat,
        now - started))


def main():
    p = argparse.ArgumentParser()
    p.add_argument("link", nargs="?", default="/dev/ttyUSB92")
    p.add_argument("--baud", type=int, default=115200)
    p.add_argument("--dvext-off", action="store_true")
    p.add_argument("--nolock", action="store_true")
    p.add_argument("--gps", default="A", choices=("A", "V", "N"))
    serialdev.add_boot_args(p)
    a = p.parse_args()
    st = {"lock": not a.nolock, "gps": a.gps, "paused": False, "dive_until": 0.0, "reboot_at": 0.0}
    nvm = dict(kv.split("=", 1) for kv in SETTINGS)
    if a.dvext_off:
        nvm["DVEXT messages"] = "OFF"
    started = time.time()

    def toggle_lock(*_):
        st["lock"] = not st["lock"]
        print("bottom lock" if st["lock"] else "no bottom lock", flush=True)

    def step_gps(*_):
        st["gps"] = {"A": "V", "V": "N", "N": "A"}[st["gps"]]
        print("GPS " + st["gps"], flush=True)
    signal.signal(signal.SIGUSR1, toggle_lock)
    signal.signal(signal.SIGUSR2, step_gps)

    dev = serialdev.Device(a.link, a.baud)

    def reply(text):
        dev.send(serialdev.nmea("DVTXT," + text))
    dev.boot_options(a)     # G: after the bootloader's Go the master boots (2 s) and says so
    dev.on_boot = lambda which: st.update(reboot_at=time.time() + 2)

    def firmware(kind, version):
        nvm["Firmware" if kind == "MASTER" else "DVL Channel"] = version
        if kind == "MASTER":
            reply("Master processor firmware received, rebooting")
            st["reboot_at"] = time.time() + 2
        else:
            reply("Channel processor firmware complete")
    transfers = dvl_transfer.Transfers(dev.send, reply, firmware, lambda: serialdev.rov(time.time())[6], intel_hex=True)
    dev.on_chunk = transfers.chunk

    def tick(now):
        if st["reboot_at"] and now >= st["reboot_at"]:
            st["reboot_at"] = 0.0
            reply("master processor boot complete")
        gps = "V" if st["gps"] == "A" and now < st["dive_until"] else st["gps"]
        if nvm["DVEXT messages"] == "ON" and not st["paused"]:
            dev.send(dvext(now, started, st["lock"], gps))

    def on_line(line):
        words = line.split()
        cmd = words[0].upper()
        if cmd == "HEARTBEAT":
            return
        if cmd == "?":
            dev.send(serialdev.nmea("DVNVM," + ",".join(k + "=" + v for k, v in nvm.items()) + ","))
        elif cmd == "DIVE":
            st["dive_until"] = time.time() + 30
            reply("DIVE: GPS fix suppressed for 30 s")
        elif cmd in ("PAUSE", "RESUME"):
            st["paused"] = cmd == "PAUSE"
            reply(cmd + ": OK")
        elif cmd == "REBOOT":
            st["reboot_at"] = time.time() + 1
            reply("Rebooting")
        elif transfers.command(cmd, " ".join(words[1:]).upper()):
            pass
        else:
            key = cmd[5:] + " messages" if cmd.startswith("SEND-") else cmd[4:].replace("-", " ").capitalize()
            if key in nvm and len(words) > 1:
                nvm[key] = " ".join(words[1:]).upper() if cmd.startswith("SEND-") else " ".join(words[1:])
            reply(line + ": OK")
    dev.run(0.2, tick, on_line)


if __name__ == "__main__":
    main()
