#!/bin/sh
# Stand-in for the MICROS database server: stops the PostgreSQL server that start.sh started.
DATA=${MICROS_DB_DATA:-/var/lib/postgresql/micros-db}
if [ "$(id -u)" = 0 ]; then
    runuser -u postgres -- /usr/lib/postgresql/15/bin/pg_ctl -D "$DATA" -m fast stop
else
    /usr/lib/postgresql/15/bin/pg_ctl -D "$DATA" -m fast stop
fi
