#!/usr/bin/env bash
# Prepares this machine (as root) to build and run ContagionInterface: installs Mono if missing,
# starts PostgreSQL, creates the contagion role with its databases contagion (for runs) and
# contagion_test (for the tests) and loads db/schema.sql into both.
set -euo pipefail
cd "$(dirname "$0")"

if ! command -v mono >/dev/null || ! command -v pg_lsclusters >/dev/null || ! command -v localedef >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete postgresql locales
fi
# The zh_CN.UTF-8 locale gives Mono the host's culture and UTF-8 as its default encoding.
locale -a | grep -qi '^zh_CN.utf8$' || localedef -i zh_CN -f UTF-8 zh_CN.UTF-8

read -r version cluster _ < <(pg_lsclusters -h | head -n 1)
if ! pg_ctlcluster "$version" "$cluster" status >/dev/null 2>&1; then
    pg_ctlcluster "$version" "$cluster" start
fi

as_postgres() { su postgres -c "psql -v ON_ERROR_STOP=1 -tA -c \"$1\""; }
[ "$(as_postgres "select 1 from pg_roles where rolname = 'contagion'")" = 1 ] ||
    as_postgres "create role contagion login password 'contagion'"
for db in contagion contagion_test; do
    [ "$(as_postgres "select 1 from pg_database where datname = '$db'")" = 1 ] ||
        as_postgres "create database $db owner contagion"
    PGPASSWORD=contagion PGOPTIONS="-c client_min_messages=warning" psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U contagion -d "$db" -f db/schema.sql
done
echo "setup done"
