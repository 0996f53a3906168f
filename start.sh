#!/usr/bin/env bash
# Serves the site on http://127.0.0.1:8080/ until stopped: fastcgi-mono-server4 on
# 127.0.0.1:9000 behind nginx. Build first (see README).
cd "$(dirname "$0")"
fastcgi-mono-server4 --applications=/:"$PWD/src/WebApplication2_Test_" --socket=tcp:127.0.0.1:9000 &
trap 'kill $!' EXIT
nginx -p "$PWD/" -c nginx.conf -g 'daemon off;'
