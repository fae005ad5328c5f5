#!/usr/bin/env bash
# Builds and starts the program against the stand-ins in stubs/: the tester stand-in on
# /dev/ttyUSB0 (its options pass through, e.g. --old, --blank, --boot, --short, --volts 0.5)
# and the update server, stubs/updates/ served on this machine under the server's name.
# Without a display the window opens under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
gcc -shared -fPIC -o stubs/ptyfix.so stubs/ptyfix.c -ldl
dotnet build -nologo -v q
grep -q " updates.example" /etc/hosts || echo "127.0.0.1 updates.example" >> /etc/hosts
python3 stubs/tester.py "$@" > /dev/null &
python3 -m http.server 80 --bind 127.0.0.1 --directory stubs/updates > /dev/null 2>&1 &
trap 'kill $(jobs -p) 2>/dev/null' EXIT
sleep 1
cd bin/Debug/net48
run=(env LD_PRELOAD="$PWD/../../../stubs/ptyfix.so" mono WindowsFormsApplication1.exe)
if [ -n "${DISPLAY:-}" ]; then "${run[@]}"; else xvfb-run -a -s "-screen 0 1600x1000x24" "${run[@]}"; fi
