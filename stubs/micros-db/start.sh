#!/bin/sh
# Stand-in for the MICROS database server: sets up (first run) and starts a PostgreSQL 15 server
# (Debian package postgresql) as user postgres on 127.0.0.1:15432, creates login role and
# database micros, and loads micros.sql when schema micros is missing or with --reset.
# Idempotent: a server that runs already is left running. The program reaches it through the
# ODBC data source "micros" of this folder:
#   export ODBCSYSINI=<this folder> ODBCINI=<this folder>/odbc.ini
# Data directory: $MICROS_DB_DATA, default /var/lib/postgresql/micros-db. Stop with stop.sh.
set -e
DIR=$(cd "$(dirname "$0")" && pwd)
BIN=/usr/lib/postgresql/15/bin
DATA=${MICROS_DB_DATA:-/var/lib/postgresql/micros-db}
PORT=15432
SQL="$BIN/psql -h 127.0.0.1 -p $PORT -v ON_ERROR_STOP=1 -qAt"

# PostgreSQL refuses to run as root.
as_postgres() {
    if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi
}

if [ ! -f "$DATA/PG_VERSION" ]; then
    mkdir -p "$DATA"
    if [ "$(id -u)" = 0 ]; then chown postgres:postgres "$DATA"; fi
    as_postgres "$BIN/initdb" -D "$DATA" -U postgres --auth=trust --encoding=UTF8 --locale=C >/dev/null
fi

if ! as_postgres "$BIN/pg_ctl" -D "$DATA" status >/dev/null 2>&1; then
    as_postgres "$BIN/pg_ctl" -D "$DATA" -w -l "$DATA/server.log" \
        -o "-p $PORT -c listen_addresses=127.0.0.1 -c unix_socket_directories=/tmp" start >/dev/null
fi

if [ -z "$($SQL -U postgres -d postgres -c "select 1 from pg_roles where rolname = 'micros'")" ]; then
    $SQL -U postgres -d postgres -c "create role micros login"
fi
$SQL -U postgres -d postgres -c "alter role micros set search_path = micros, public"
if [ -z "$($SQL -U postgres -d postgres -c "select 1 from pg_database where datname = 'micros'")" ]; then
    $SQL -U postgres -d postgres -c "create database micros owner micros encoding 'UTF8'"
fi
if [ "$1" = "--reset" ] || [ -z "$($SQL -U micros -d micros -c "select 1 from pg_namespace where nspname = 'micros'")" ]; then
    $SQL -U micros -d micros -1 -f "$DIR/micros.sql"
fi
echo "micros-db running on 127.0.0.1:$PORT (data $DATA)"
