#!/usr/bin/env bash
# Stand-in helper, not part of VelviRix: builds ptyfix.so, starts the device stand-in
# (device.py, on /dev/ttyUSB0), runs the given command with ptyfix.so preloaded so that Mono can
# open the stand-in's pseudo-terminal, then stops the stand-in. Needs root for the link.
here=$(cd "$(dirname "$0")" && pwd)
cc -shared -fPIC -o "$here/ptyfix.so" "$here/ptyfix.c" -ldl || exit 1
[ -L /dev/ttyUSB0 ] && rm -f /dev/ttyUSB0
python3 "$here/device.py" &
device=$!
trap 'kill $device; wait $device' EXIT
for try in $(seq 50); do [ -L /dev/ttyUSB0 ] && break; sleep 0.1; done
LD_PRELOAD="$here/ptyfix.so" "$@"
