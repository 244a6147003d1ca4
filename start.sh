#!/usr/bin/env bash
# Starts the program with the meter stand-in (see README, "Start the program"):
#   ./start.sh [meter stand-in options, e.g. --pin 1234 --data-sets 5 --clock-offset 900]
# Builds the solution and the ioctl library, starts socat (a pseudo-terminal pair whose program side
# is /dev/ttyUSB<n>), the meter stand-in on the other side and a local SMTP server, then runs the
# program under Mono on the current display (or under xvfb-run when there is none). What it started
# is stopped when the program exits.
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD

if [ "$(id -u)" != 0 ]; then
    echo "start.sh must run as root: socat links the meter's port into /dev." >&2
    exit 1
fi

dotnet build ExpoMRF4Utility.slnx -nologo -v quiet -clp:ErrorsOnly
gcc -shared -fPIC -O2 -o stubs/serialshim/libserialshim.so stubs/serialshim/serialshim.c -ldl

run=$(mktemp -d /tmp/expom-start.XXXXXX)
pids=()
cleanup() {
    # Last started first: the meter stand-in goes before the socat it reads from.
    for ((i = ${#pids[@]} - 1; i >= 0; i--)); do
        kill -TERM "${pids[i]}" 2>/dev/null || true
        wait "${pids[i]}" 2>/dev/null || true
    done
    rm -rf "$run"
}
trap cleanup EXIT

# The FTD2XX_NET stand-in lists the meter stand-ins registered in this folder.
export FTDI_STANDIN_DIR=$run/devices

n=0
while [ -e "/dev/ttyUSB$n" ] || [ -L "/dev/ttyUSB$n" ]; do n=$((n + 1)); done
port=/dev/ttyUSB$n

socat "pty,raw,echo=0,link=$port" "pty,raw,echo=0,link=$run/meter" &
pids+=($!)
for _ in $(seq 50); do [ -e "$port" ] && [ -e "$run/meter" ] && break; sleep 0.1; done

mono stubs/Meter/bin/Debug/net48/Meter.exe --pty "$run/meter" --port "$port" "$@" &
pids+=($!)
for _ in $(seq 100); do [ -n "$(ls "$FTDI_STANDIN_DIR" 2>/dev/null)" ] && break; sleep 0.1; done
kill -0 "${pids[1]}" 2>/dev/null || { echo "The meter stand-in did not start." >&2; exit 1; }

# Mail for the long-term recorder goes to a local SMTP server on the port App.config names.
smtp_port=$(sed -n 's/.*key="SmtpPort" *value="\([0-9]*\)".*/\1/p' 001_ExpoMRF4Utility/App.config 2>/dev/null)
python=/usr/bin/python3; [ -x "$python" ] || python=python3
"$python" -m aiosmtpd -n -l "127.0.0.1:${smtp_port:-8025}" &
pids+=($!)

export LD_PRELOAD=$root/stubs/serialshim/libserialshim.so MONO_IOMAP=all
program=001_ExpoMRF4Utility/bin/Debug/net48/ExpoMRF4Utility.exe
if [ -n "${DISPLAY:-}" ]; then
    mono "$program"
else
    xvfb-run -a mono "$program"
fi
