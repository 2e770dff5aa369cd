#!/usr/bin/env python3
# Push notification stand-in for this project (a plain replacement, not Firebase Cloud Messaging), started by
# run.sh on 127.0.0.1:8462. It takes the legacy HTTP send call of AndroidServices.sendsinglenotfication_For_PRQ:
#   POST /fcm/send  (Authorization: key=..., JSON {"registration_ids": [...], "data": {...}, ...})
#       -> {"multicast_id": n, "success": n, "failure": 0, "results": [{"message_id": ..}, ...]}
# and keeps every message it accepted, so they can be looked at:
#   GET /sent  -> the accepted messages, oldest first
import itertools
import json
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

SENT = []
LOCK = threading.Lock()
IDS = itertools.count(1)


class Handler(BaseHTTPRequestHandler):
    def send(self, code, body):
        data = json.dumps(body).encode()
        self.send_response(code)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        if self.path != "/fcm/send":
            return self.send(404, {"error": "not found"})
        if not (self.headers.get("Authorization") or "").startswith("key="):
            return self.send(401, {"error": "Unauthorized"})
        try:
            message = json.loads(body)
            ids = message["registration_ids"]
        except (ValueError, KeyError, TypeError):
            return self.send(400, {"error": "InvalidMessage"})
        if not isinstance(ids, list) or not ids:
            return self.send(400, {"error": "MissingRegistration"})
        with LOCK:
            multicast = next(IDS)
            SENT.append(message)
        self.send(200, {"multicast_id": multicast, "success": len(ids), "failure": 0, "canonical_ids": 0,
                        "results": [{"message_id": "0:%d:%d" % (multicast, i)} for i in range(len(ids))]})

    def do_GET(self):
        if self.path != "/sent":
            return self.send(404, {"error": "not found"})
        with LOCK:
            self.send(200, list(SENT))


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8462), Handler).serve_forever()
