#!/usr/bin/env python3
"""Stand-in for the ROV's MAVlink REST server (mavlink2rest style), used to run IxvoLin here; not the real server.

Accepts POST /mavlink with the JSON message IxvoLin sends for SET_GPS_GLOBAL_ORIGIN
({"header":{...,"sequence":N},"message":{"type":"SET_GPS_GLOBAL_ORIGIN","latitude":LAT_E7,
"longitude":LON_E7,...}}), prints it with the origin in degrees and answers 200 "Ok"; a body
that is not such JSON gets 400. GET /mavlink/SET_GPS_GLOBAL_ORIGIN returns the last one accepted.

  python3 stubs/mavlink_rest.py [--bind 0.0.0.0] [--port 6040] [--log FILE]
"""
import argparse
import json
import time
from http.server import BaseHTTPRequestHandler, HTTPServer

last = {}


class Handler(BaseHTTPRequestHandler):
    def answer(self, code, text):
        body = text.encode()
        self.send_response(code)
        self.send_header("Content-Type", "application/json" if text.startswith("{") else "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        raw = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        try:
            msg = json.loads(raw)
            m = msg["message"]
            kind = m["type"]
            seq = msg["header"]["sequence"]
        except (ValueError, KeyError, TypeError):
            self.server.note("%s %s rejected: %r" % (self.command, self.path, raw[:200]))
            self.answer(400, "Bad MAVlink JSON")
            return
        if kind == "SET_GPS_GLOBAL_ORIGIN":
            last[kind] = msg
            self.server.note("SET_GPS_GLOBAL_ORIGIN seq %s: lat %.7f lon %.7f alt %s (from %s)" % (
                seq, m["latitude"] / 1e7, m["longitude"] / 1e7, m.get("altitude"), self.client_address[0]))
        else:
            self.server.note("%s seq %s: %s" % (kind, seq, json.dumps(m)))
        self.answer(200, "Ok")

    def do_GET(self):
        kind = self.path.rstrip("/").split("/")[-1]
        if kind in last:
            self.answer(200, json.dumps(last[kind]))
        else:
            self.answer(404, "None received")

    def log_message(self, *args):
        pass


class Server(HTTPServer):
    logf = None

    def note(self, s):
        line = time.strftime("%H:%M:%S ") + s
        print(line, flush=True)
        if self.logf:
            self.logf.write(line + "\n")
            self.logf.flush()


def main():
    p = argparse.ArgumentParser(description=__doc__.split("\n")[0])
    p.add_argument("--bind", default="0.0.0.0")
    p.add_argument("--port", type=int, default=6040)
    p.add_argument("--log", default="")
    a = p.parse_args()
    srv = Server((a.bind, a.port), Handler)
    if a.log:
        srv.logf = open(a.log, "a")
    srv.note("MAVlink REST stand-in on %s:%d" % (a.bind, a.port))
    srv.serve_forever()


if __name__ == "__main__":
    main()
