#!/usr/bin/env python3
"""Stand-in for the firmware web repository used to run IxvoLin here; not the real host.

Serves on 127.0.0.1 a folder of firmware files, readmes and an IxvoLin package:
  GET /repos/firmware/contents   JSON array of {name, path, sha, size, html_url, git_url, download_url, type}
  GET /raw/<name>                the file itself
The folder is made at start by make_firmware.py (a temporary one unless --dir is given).
Point the program at it with
  IXVOLIN_FIRMWARE_API_PREFIX=http://127.0.0.1:PORT/repos/firmware/
  IXVOLIN_FIRMWARE_RAW_PREFIX=http://127.0.0.1:PORT/raw/

  firmware_repo.py [--port 8765] [--dir DIR] [--ixvolin-date yyyy-mm-dd]
"""
import argparse
import hashlib
import http.server
import json
import os
import sys
import tempfile
import urllib.parse

sys.path.insert(0, os.path.dirname(os.path.abspath(__file__)))
import make_firmware  # noqa: E402


def listing(folder, base):
    items = []
    for name in sorted(os.listdir(folder)):
        data = open(os.path.join(folder, name), "rb").read()
        sha = hashlib.sha1(b"blob %d\0" % len(data) + data).hexdigest()
        items.append({"name": name, "path": name, "sha": sha, "size": len(data),
                      "url": base + "/repos/firmware/contents/" + urllib.parse.quote(name),
                      "html_url": base + "/blob/" + urllib.parse.quote(name),
                      "git_url": base + "/repos/firmware/git/blobs/" + sha,
                      "download_url": base + "/raw/" + urllib.parse.quote(name),
                      "type": "file"})
    return json.dumps(items, indent=1).encode()


def serve(folder, port):
    class Handler(http.server.BaseHTTPRequestHandler):
        def do_GET(self):
            path = urllib.parse.unquote(urllib.parse.urlparse(self.path).path)
            base = "http://127.0.0.1:%d" % self.server.server_address[1]
            if path.rstrip("/").endswith("/contents"):
                body, kind = listing(folder, base), "application/json; charset=utf-8"
            elif path.startswith("/raw/") and os.path.isfile(os.path.join(folder, os.path.basename(path))):
                body = open(os.path.join(folder, os.path.basename(path)), "rb").read()
                kind = "text/plain; charset=utf-8" if path.endswith(".txt") else "application/octet-stream"
            else:
                self.send_error(404)
                return
            self.send_response(200)
            self.send_header("Content-Type", kind)
            self.send_header("Content-Length", str(len(body)))
            self.end_headers()
            self.wfile.write(body)

        def log_message(self, fmt, *args):
            sys.stderr.write("firmware_repo: " + fmt % args + "\n")

    httpd = http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("firmware_repo: serving %s on http://127.0.0.1:%d/" % (folder, httpd.server_address[1]), flush=True)
    httpd.serve_forever()


if __name__ == "__main__":
    p = argparse.ArgumentParser()
    p.add_argument("--port", type=int, default=8765)
    p.add_argument("--dir")
    p.add_argument("--ixvolin-date")
    a = p.parse_args()
    folder = a.dir or tempfile.mkdtemp(prefix="ixvolin-fw-")
    make_firmware.make_repo(folder, a.ixvolin_date)
    serve(folder, a.port)
