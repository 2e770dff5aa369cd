#!/usr/bin/env python3
# Vehicle GPS stand-in for this project (a plain replacement, not the tracking provider's service), started by
# run.sh on 127.0.0.1:8461. It answers the two look-ups AndroidServices.Vehicle_Driver_List makes (POST, empty
# body) from its own small vehicle list below:
#   /otherapi/nearestvehicleget.php?Gps_latitude=..&Gps_longitude=..
#       -> {"Nearest_vehicle": [{"Veh_reg": .., "Range": metres}, ...]}, nearest first
#   /mobileapp/vehilestatus_daldaza.php?veh_reg=A,B,..
#       -> {"vehicleStatuslist": [{"Veh_reg": .., "Latitude": .., "Longitude": ..}, ...]}, in the order asked
import json
import math
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

VEHICLES = {  # registration -> last known position (latitude, longitude)
    "DL01GA1001": (28.6139, 77.2090),
    "DL01GA1002": (28.7041, 77.1025),
    "HR55AB2003": (28.4595, 77.0266),
    "UP16CD3004": (28.5355, 77.3910),
    "MH12EF4005": (18.5204, 73.8567),
}


def metres(lat1, lon1, lat2, lon2):
    p1, p2 = math.radians(lat1), math.radians(lat2)
    h = math.sin((p2 - p1) / 2) ** 2 + math.cos(p1) * math.cos(p2) * math.sin(math.radians(lon2 - lon1) / 2) ** 2
    return int(2 * 6371000 * math.asin(math.sqrt(h)))


class Handler(BaseHTTPRequestHandler):
    def answer(self):
        url = urlparse(self.path)
        query = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        if url.path.endswith("/nearestvehicleget.php"):
            try:
                lat, lon = float(query["Gps_latitude"]), float(query["Gps_longitude"])
            except (KeyError, ValueError):
                return self.send(400, {"error": "Gps_latitude and Gps_longitude are required"})
            near = sorted(({"Veh_reg": reg, "Range": metres(lat, lon, *pos)} for reg, pos in VEHICLES.items()),
                          key=lambda v: v["Range"])
            return self.send(200, {"Nearest_vehicle": near})
        if url.path.endswith("/vehilestatus_daldaza.php"):
            regs = [r for r in query.get("veh_reg", "").split(",") if r in VEHICLES]
            return self.send(200, {"vehicleStatuslist": [
                {"Veh_reg": r, "Latitude": str(VEHICLES[r][0]), "Longitude": str(VEHICLES[r][1])} for r in regs]})
        self.send(404, {"error": "not found"})

    def send(self, code, body):
        data = json.dumps(body).encode()
        self.send_response(code)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length") or 0))
        self.answer()

    do_GET = answer


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8461), Handler).serve_forever()
