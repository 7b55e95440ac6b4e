#!/usr/bin/env bash
# Serves src/ on http://127.0.0.1:PORT (default 8080) until Ctrl-C or SIGTERM: usage: ./start.sh [PORT]
set -eu
cd "$(dirname "$0")"
port=${1:-8080}
fastcgi=127.0.0.1:$((port + 1))
run=$PWD/run/$port
mkdir -p "$run"
sed -e "s|@PORT@|$port|" -e "s|@FASTCGI@|$fastcgi|" -e "s|@ROOT@|$PWD/src|" nginx.conf > "$run/nginx.conf"
trap 'kill $(jobs -p) 2>/dev/null; wait' EXIT
trap 'exit 0' INT TERM
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:$fastcgi &
nginx -p "$run" -c "$run/nginx.conf" -e "$run/error.log" -g 'daemon off;' &
wait
