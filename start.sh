#!/usr/bin/env bash
# Starts the program: builds it, starts the vendor-site stand-in (stubs/vendor_site.py) and runs
# MitaNo.exe under Mono with that stand-in as its HTTP proxy.
set -e
cd "$(dirname "$0")"
dotnet build MitaNo.slnx --nologo -v q
PORT=${VENDOR_SITE_PORT:-8089}
python3 stubs/vendor_site.py "$PORT" &
SITE=$!
trap 'kill $SITE' EXIT
sleep 2
http_proxy=http://127.0.0.1:$PORT MONO_IOMAP=all mono "$PWD/src/bin/Debug/net48/MitaNo.exe"
