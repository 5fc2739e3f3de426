#!/usr/bin/env bash
# Serves the page on 127.0.0.1:8080: fastcgi-mono-server4 behind nginx. Ctrl-C stops both.
cd "$(dirname "$0")"
fastcgi-mono-server4 /applications=/:src /socket=tcp:127.0.0.1:9000 &
mono=$!
trap 'kill $mono' EXIT
nginx -p "$PWD" -c nginx.conf
