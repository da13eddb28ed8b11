#!/usr/bin/env bash
# Installs PostgreSQL 15 where it is missing, starts a cluster of its own on localhost:5444 as the
# postgres user, creates the database kugi2015 (user kugi) and loads db/schema.sql. Safe to run twice.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
data=${KUGI_PGDATA:-/var/tmp/kugi2015-pg}
port=5444
bin=/usr/lib/postgresql/15/bin

if [ ! -x "$bin/initdb" ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq postgresql-15 >/dev/null
fi

as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }

if [ ! -s "$data/PG_VERSION" ]; then
  mkdir -p "$data"
  [ "$(id -u)" = 0 ] && chown postgres:postgres "$data"
  as_pg "$bin/initdb" -D "$data" -A trust -U postgres >/dev/null
fi
if ! as_pg "$bin/pg_ctl" -D "$data" status >/dev/null 2>&1; then
  as_pg "$bin/pg_ctl" -D "$data" -l "$data/server.log" -w \
    -o "-p $port -k $data -c listen_addresses=localhost" start >/dev/null
fi

psql_pg() { psql -h localhost -p "$port" -U postgres -v ON_ERROR_STOP=1 -q "$@"; }
psql_pg -tAc "select 1 from pg_roles where rolname = 'kugi'" | grep -q 1 \
  || psql_pg -c "create role kugi login password 'kugi'"
psql_pg -tAc "select 1 from pg_database where datname = 'kugi2015'" | grep -q 1 \
  || psql_pg -c "create database kugi2015 owner kugi"
PGOPTIONS="-c client_min_messages=warning" psql -h localhost -p "$port" -U kugi -d kugi2015 -v ON_ERROR_STOP=1 -q -f "$here/schema.sql"
echo "PostgreSQL ready on localhost:$port, database kugi2015"
