#!/usr/bin/env python3
"""Stand-in for the linear-slide motor controller, used to run IxvoLin here; not the real device.

Takes commands on UDP 60003 (POS=m, VEL=m/s, ACC=cm/s^2, HOME, STOP, LLIM=m, HLIM=m, PONG) and
simulates a slide of 0..2.35 m that moves toward the commanded position with a trapezoidal speed
profile (VEL, ACC); PONG runs it back and forth between LLIM and HLIM until POS, HOME or STOP.
Five times a second it reports "MOVING=0|1,POSACT=..,POSCMD=..,VELCMD=..,ACCCMD=..,PONGL=..,PONGR=.."
to port 60002 of the last sender (before any command: --report-to, default 127.0.0.1); it sends
only to loopback and the networks of --allow (default 10.77.0.0/24).

  python3 stubs/motor.py [--port 60003] [--report-port 60002] [--report-to 127.0.0.1]
                        [--allow 10.77.0.0/24] [--log FILE]
"""
import argparse
import ipaddress
import socket
import time

TRAVEL = 2.35


class Slide:
    def __init__(self):
        self.pos = 0.0
        self.vel = 0.0
        self.target = 0.0
        self.vmax = 0.1
        self.acc = 30
        self.llim, self.hlim = 0.1, 1.0
        self.pong = False

    def command(self, c):
        key, _, val = c.partition("=")
        try:
            v = float(val) if val else None
        except ValueError:
            return "bad value " + c
        if key == "POS" and v is not None:
            self.target, self.pong = min(max(v, 0.0), TRAVEL), False
        elif key == "VEL" and v is not None:
            self.vmax = min(max(v, 0.0), 1.0)
        elif key == "ACC" and v is not None:
            self.acc = min(max(v, 1), 2047)
        elif key == "LLIM" and v is not None:
            self.llim = min(max(v, 0.0), TRAVEL)
        elif key == "HLIM" and v is not None:
            self.hlim = min(max(v, 0.0), TRAVEL)
        elif key == "HOME":
            self.target, self.pong = 0.0, False
        elif key == "STOP":
            # the shortest stop the acceleration allows
            a = self.acc / 100.0
            d = self.vel * abs(self.vel) / (2 * a)
            self.target, self.pong = min(max(self.pos + d, 0.0), TRAVEL), False
        elif key == "PONG":
            self.pong = True
            self.target = self.hlim
        else:
            return "unknown " + c
        return None

    def step(self, dt):
        a = self.acc / 100.0
        err = self.target - self.pos
        if abs(err) < 1e-4 and abs(self.vel) < a * dt:
            self.pos, self.vel = self.target, 0.0
            if self.pong:
                self.target = self.llim if self.target == self.hlim else self.hlim
            return
        # speed that still lets it stop at the target
        want = (1 if err > 0 else -1) * min(self.vmax, (2 * a * abs(err)) ** 0.5)
        dv = max(-a * dt, min(a * dt, want - self.vel))
        self.vel += dv
        new = self.pos + self.vel * dt
        if (self.target - new) * err < 0:   # passed the target this step
            new, self.vel = self.target, 0.0
        self.pos = new

    def report(self):
        return "MOVING=%d,POSACT=%.3f,POSCMD=%.3f,VELCMD=%.2f,ACCCMD=%d,PONGL=%.2f,PONGR=%.2f" % (
            self.vel != 0.0 or abs(self.target - self.pos) > 1e-4, self.pos, self.target, self.vmax, self.acc,
            self.llim, self.hlim)


def main():
    p = argparse.ArgumentParser(description=__doc__.split("\n")[0])
    p.add_argument("--port", type=int, default=60003)
    p.add_argument("--report-port", type=int, default=60002)
    p.add_argument("--report-to", default="127.0.0.1")
    p.add_argument("--allow", default="10.77.0.0/24", help="networks it may report to besides loopback")
    p.add_argument("--log", default="")
    a = p.parse_args()
    allow = [ipaddress.ip_network(n) for n in a.allow.split(",") if n] + [ipaddress.ip_network("127.0.0.0/8")]
    logf = open(a.log, "a") if a.log else None

    def log(s):
        line = time.strftime("%H:%M:%S ") + s
        print(line, flush=True)
        if logf:
            logf.write(line + "\n")
            logf.flush()

    sock = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    sock.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    sock.setsockopt(socket.SOL_SOCKET, socket.SO_BROADCAST, 1)
    sock.bind(("0.0.0.0", a.port))
    sock.settimeout(0.02)
    slide = Slide()
    dest = a.report_to
    last = time.time()
    last_report = 0.0
    log("motor controller stand-in on UDP %d" % a.port)
    while True:
        try:
            data, addr = sock.recvfrom(1500)
            if any(ipaddress.ip_address(addr[0]) in n for n in allow):
                dest = addr[0]
            c = data.decode("utf-8", "replace").strip()
            err = slide.command(c)
            log("<- %s from %s%s" % (c, addr[0], " (" + err + ")" if err else ""))
        except socket.timeout:
            pass
        now = time.time()
        slide.step(now - last)
        last = now
        if now - last_report >= 0.2:
            last_report = now
            sock.sendto(slide.report().encode(), (dest, a.report_port))


if __name__ == "__main__":
    main()
