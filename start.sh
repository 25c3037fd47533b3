#!/usr/bin/env bash
# Starts the program with the radio stand-in (stubs/Radio) on a socat pseudo-terminal pair: builds
# what it needs, starts socat and the stand-in, prints the port to type into the Port box, and runs
# the program with stubs/ptyfix.c preloaded so that Mono's SerialPort opens the pseudo-terminal.
# socat and the stand-in stop when the program exits.
#   bash start.sh [BAND]    BAND: the stand-in's band byte, 0 when not given
set -e
cd "$(dirname "$0")"
band="${1:-0}"
dotnet build src -nologo -v q -clp:ErrorsOnly
dotnet build stubs/Radio -nologo -v q -clp:ErrorsOnly
gcc -shared -fPIC -o stubs/ptyfix.so stubs/ptyfix.c -ldl
line=$(mktemp -d)
socat pty,raw,echo=0,link="$line/radio" pty,raw,echo=0,link="$line/port" &
socat_pid=$!
trap 'kill $radio_pid $socat_pid 2>/dev/null; rm -rf "$line"' EXIT
while [ ! -e "$line/radio" ] || [ ! -e "$line/port" ]; do sleep 0.1; done
mono stubs/Radio/bin/Debug/net48/Radio.exe "$line/radio" "$band" &
radio_pid=$!
echo "Port of the radio stand-in, to type into the Port box: $line/port"
LD_PRELOAD="$PWD/stubs/ptyfix.so" mono src/bin/Debug/net48/CPS_NoneDisplay.exe
