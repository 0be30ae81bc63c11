#!/usr/bin/env python3
"""Stand-in for the vendor's web site: the update page, the buy-now page and the exam packages.

A small web server that the program reaches as its HTTP proxy (http_proxy) and that answers any
host by path from the folder site/ beside this file, so the URLs in the program stay as they are.
At its start it builds the sample exam package site/Update/MockTest/SampleExam.zip with the
sample-exam builder stand-in (SampleExamBuilder).
Usage: vendor_site.py [port]    (default 8089)
"""
import http.server
import os
import subprocess
import sys
import tempfile
import urllib.parse

HERE = os.path.dirname(os.path.abspath(__file__))
SITE = os.path.join(HERE, "site")


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        path = urllib.parse.urlsplit(self.path).path
        file = os.path.normpath(os.path.join(SITE, path.lstrip("/")))
        if not file.startswith(SITE + os.sep) or not os.path.isfile(file):
            self.send_error(404)
            return
        with open(file, "rb") as f:
            data = f.read()
        self.send_response(200)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def build_package():
    builder = os.path.join(HERE, "SampleExamBuilder", "bin", "Debug", "net48", "SampleExamBuilder.exe")
    package = os.path.join(SITE, "Update", "MockTest", "SampleExam.zip")
    with tempfile.TemporaryDirectory() as install:
        subprocess.run(["mono", builder, install, package], check=True)


if __name__ == "__main__":
    build_package()
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8089
    http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
