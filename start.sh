#!/usr/bin/env bash
# Starts the meter stand-in and the program together: the Bluetooth stand-in finds the meter
# "12345" at 127.0.0.1:$METER_PORT. Arguments go to the program (mpadmin, logFile).
# Without a desktop ($DISPLAY unset) the program runs under xvfb-run.
set -euo pipefail
cd "$(dirname "$0")"
METER_PORT=${METER_PORT:-47001}
dotnet build MPman.sln -v q -nologo >/dev/null
mono stubs/Meter/bin/Debug/net48/Meter.exe "$METER_PORT" &
meter=$!
trap 'kill $meter 2>/dev/null' EXIT
cd src/MPman/bin/Debug/net48
export BLUETOOTH_STANDIN="12345=127.0.0.1:$METER_PORT" MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then mono MPman.exe "$@"; else xvfb-run -a mono MPman.exe "$@"; fi
