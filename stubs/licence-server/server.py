#!/usr/bin/env python3
"""Stand-in for the xGU licence server, which can't be had here.

It listens on 127.0.0.1:18080 and refuses every request: each POST, whatever its
`i` (activateLicense, checkLicense, lizenzInfos, placeOrder, licReOrder,
deleteAktivierung, updateCheck), is answered with the ServerMessage that
RegistrationManager.ServerRequest reads, {"code": -1, "msg": "..."}.
"""
import json
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

REFUSAL = {"code": -1, "msg": "Der Lizenzserver lehnt die Anfrage ab."}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length", 0)))
        body = json.dumps(REFUSAL).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", 18080), Handler).serve_forever()
