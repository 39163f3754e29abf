#!/usr/bin/env python3
"""Stand-in licence server: it always refuses and never grants a feature.

Usage: license_server.py PORT. It listens on 127.0.0.1:PORT and answers each capability request
(text, one item a line, fields split by tabs) with one refusal status line for each thing asked,
naming it and the request's host id.
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


def refusals(request):
    fields = dict((line.split("\t") + [""])[:2] for line in request.splitlines())
    host, operation = fields.get("HostId", ""), fields.get("Operation", "")
    answers = []
    for line in request.splitlines():
        item = line.split("\t")
        if item[0] == "RightsId" and len(item) == 3:
            answers.append(f"Refused {operation}: rights id {item[1]} (count {item[2]}) for host {host}")
        elif item[0] == "Feature" and len(item) >= 4:
            answers.append(f"Refused {operation}: feature {item[1]} {item[2]} (count {item[3]}) for host {host}")
    return answers or [f"Refused {operation}: nothing asked for host {host}"]


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        request = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8", "replace")
        body = "".join(f"Status\t{answer}\n" for answer in refusals(request)).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
