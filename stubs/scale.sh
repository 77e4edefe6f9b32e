#!/usr/bin/env bash
# Stand-in for the scale device (see README): a pseudo-terminal pair made with socat. The program opens
# the port end ($PORT, its Port setting); each line read from standard input is sent from the device end
# as the scale would send it, ending in CR LF, one every $INTERVAL seconds. The pair stays until stopped.
set -eu
PORT=${PORT:-/tmp/soltebex-scale}
DEVICE=${DEVICE:-/tmp/soltebex-device}
INTERVAL=${INTERVAL:-1}
rm -f "$PORT" "$DEVICE"
socat pty,raw,echo=0,link="$PORT" pty,raw,echo=0,link="$DEVICE" &
SOCAT=$!
trap 'kill $SOCAT 2>/dev/null' EXIT
while [ ! -e "$DEVICE" ]; do sleep 0.1; done
exec 3>"$DEVICE"
while IFS= read -r line; do
    printf '%s\r\n' "$line" >&3
    sleep "$INTERVAL"
done
wait $SOCAT
