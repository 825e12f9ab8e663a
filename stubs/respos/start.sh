#!/bin/bash
# Stand-in for the MICROS ResPosApiWeb web service: builds this folder's ResPosApiWeb.exe when it is
# missing or older than its sources, and starts it under Mono in the background on
#   http://<address>/ResPosApiWeb/ResPosApiWeb.asmx   (address: $1, default 127.0.0.1; port 80: run as root)
# serving the checks of the MICROS database stand-in (stubs/micros-db/start.sh first) through the ODBC
# data source "micros". Idempotent: does nothing when the service answers already; returns once it
# listens. Output goes to $RESPOS_LOG (default /tmp/respos.log), the process id to /tmp/respos.pid.
set -e
DIR=$(cd "$(dirname "$0")" && pwd)
ADDR=${1:-127.0.0.1}
EXE=$DIR/bin/Debug/net48/ResPosApiWeb.exe
LOG=${RESPOS_LOG:-/tmp/respos.log}

# True when something at ADDR:80 answers HTTP on the service's path.
answers() {
    timeout 5 bash -c 'exec 3<>/dev/tcp/$0/80 &&
        printf "GET /ResPosApiWeb/ResPosApiWeb.asmx HTTP/1.0\r\nHost: %s\r\n\r\n" "$0" >&3 &&
        head -c 5 <&3 | grep -q "^HTTP/"' "$ADDR" 2>/dev/null
}

if answers; then
    echo "respos already answers on http://$ADDR/ResPosApiWeb/ResPosApiWeb.asmx"
    exit 0
fi

if [ ! -f "$EXE" ] || [ -n "$(find "$DIR" -maxdepth 1 -newer "$EXE" \( -name '*.cs' -o -name '*.csproj' \))" ]; then
    dotnet build "$DIR/ResPosApiWeb.csproj" -nologo -v q >&2
fi

export ODBCSYSINI="$DIR/../micros-db" ODBCINI="$DIR/../micros-db/odbc.ini"
nohup mono "$EXE" "$ADDR" >"$LOG" 2>&1 &
echo $! >/tmp/respos.pid
for _ in $(seq 60); do
    if answers; then
        echo "respos running on http://$ADDR/ResPosApiWeb/ResPosApiWeb.asmx (pid $(cat /tmp/respos.pid), log $LOG)"
        exit 0
    fi
    kill -0 "$(cat /tmp/respos.pid)" 2>/dev/null || break
    sleep 1
done
echo "respos did not start; $LOG:" >&2
cat "$LOG" >&2
exit 1
