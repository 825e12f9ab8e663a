#!/bin/bash
# Starts TalbeDor.exe under Mono on this machine, with the stand-ins of stubs/ (see README).
#   ./talbedor.sh [TalbeDor.exe arguments]   a mode of TalbeDor.exe (no arguments: the setup screen)
#   ./talbedor.sh --service                  the Windows service, under mono-service
#   ./talbedor.sh --exec command …           a command in the same environment (the tests use it)
# TALBEDOR_BIN names the folder of TalbeDor.exe (default: the program's build output).
here=$(cd "$(dirname "$0")" && pwd)
bin=$(cd "${TALBEDOR_BIN:-$here/src/bin/Debug/net48}" && pwd)
export MONO_IOMAP=all                       # the code builds its paths with backslashes
export LD_LIBRARY_PATH="$bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"  # libole32.so, libkernel32.so
export ODBCSYSINI="$here/stubs/micros-db" ODBCINI="$here/stubs/micros-db/odbc.ini"
# Settings matches terminals by host name: this machine's goes into the shipped TalbeDor.xml.
sed -i "s/THIS_HOST/$(hostname | tr A-Z a-z)/" "$bin/TalbeDor.xml"
if [ -z "${DISPLAY:-}" ]; then              # the desktop modes need an X display
    export DISPLAY=:77
    # a live Xvfb :77 is used; a stale lock is cleared by Xvfb itself
    kill -0 "$(tr -d ' ' 2>/dev/null < /tmp/.X77-lock)" 2>/dev/null ||
        { setsid Xvfb :77 -nolisten tcp >/dev/null 2>&1 & sleep 1; }
    # a system tray for the Service mode's icon, as a Windows desktop has one (unless trayer runs there)
    grep -qsa "^trayer.--display.:77" /proc/[0-9]*/cmdline || { setsid trayer --display :77 --edge top --align right \
        --widthtype pixel --width 200 --heighttype pixel --height 32 >/dev/null 2>&1 & sleep 1; }
fi
cd "$bin"
case "${1:-}" in
    --service) exec mono-service -l:"$bin/TalbeDor.lock" -d:"$bin" TalbeDor.exe ;;
    --exec) shift; exec "$@" ;;
    *) exec mono TalbeDor.exe "$@" ;;
esac
