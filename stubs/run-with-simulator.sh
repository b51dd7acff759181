#!/usr/bin/env bash
# Starts the program with the pump simulator (stand-in for the pump) on a pty pair: socat links
# /dev/ttyUSB0 (the program's port; creating it needs root) to /tmp/ttyPumpSimulator (the
# simulator's end). Both Mono processes get the ioctl shim in LD_PRELOAD. Build first
# (dotnet build); needs an X display (or: xvfb-run -a stubs/run-with-simulator.sh).
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
out="$root/src/bin/Debug"
sim_end=/tmp/ttyPumpSimulator
export LD_PRELOAD="$out/libptyshim.so"

socat_pid= sim_pid=
trap 'kill $sim_pid $socat_pid 2>/dev/null || true' EXIT
socat pty,raw,echo=0,link=/dev/ttyUSB0 "pty,raw,echo=0,link=$sim_end" &
socat_pid=$!
for _ in $(seq 50); do
    [ -e /dev/ttyUSB0 ] && [ -e "$sim_end" ] && break
    sleep 0.1
done
mono "$root/stubs/PumpSimulator/bin/Debug/PumpSimulator.exe" "$sim_end" "$root/stubs/PumpSimulator/gd650.txt" &
sim_pid=$!
cd "$out"
MONO_IOMAP=all mono TorsaZa.exe
