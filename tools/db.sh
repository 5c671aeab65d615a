#!/usr/bin/env bash
# Prepares the PostgreSQL database that stands in for the SQL Server database of the program.
# Usage: tools/db.sh [--keep] [DATABASE]   (default: belmeza; the tests use belmeza_test)
#        --keep: an existing DATABASE is kept as it is (the start command keeps the user's data)
# - starts the Debian cluster 15/main on 127.0.0.1 (creates it first if it is missing),
# - creates the login role belmeza (password belmeza, search_path dbo, public),
# - drops DATABASE if present, creates it afresh and loads db/schema.sql into it.
# Installs nothing (PostgreSQL 15 comes from apt, see .ci/run). Runs as root or as postgres,
# non-interactively.
set -euo pipefail

keep=0
if [ "${1:-}" = "--keep" ]; then keep=1; shift; fi
db="${1:-belmeza}"
root="$(cd "$(dirname "$0")/.." && pwd)"
role=belmeza
password=belmeza

# Commands of the database superuser run as the operating system user postgres.
if [ "$(id -u)" = 0 ]; then
    asPostgres=(runuser -u postgres --)
else
    asPostgres=()
fi

#region Server
if ! pg_lsclusters -h | awk '$1 == "15" && $2 == "main"' | grep -q .; then
    pg_createcluster --locale C.UTF-8 15 main
fi
if ! pg_ctlcluster 15 main status > /dev/null 2>&1; then
    # Listen on the loopback address only.
    echo "listen_addresses = '127.0.0.1'" > /etc/postgresql/15/main/conf.d/belmeza.conf
    pg_ctlcluster 15 main start
fi
port="$(pg_conftool -s 15 main show port)"
for _ in $(seq 1 30); do
    pg_isready -q -h 127.0.0.1 -p "$port" && break
    sleep 1
done
#endregion

#region Role and database
if [ "$keep" = 1 ] && (cd / && "${asPostgres[@]}" psql -X -tA -p "$port" -d postgres -c "SELECT 1 FROM pg_database WHERE datname = '$db'") | grep -q 1; then
    echo "database $db kept on 127.0.0.1:$port"
    exit 0
fi
# Run from / so that the user postgres may change into the working directory.
(cd / && "${asPostgres[@]}" psql -X -q -v ON_ERROR_STOP=1 -p "$port" -d postgres \
    -v db="$db" -v role="$role" -v password="$password") <<'SQL'
SET client_min_messages = warning;
SELECT format('CREATE ROLE %I', :'role') WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = :'role') \gexec
ALTER ROLE :"role" WITH LOGIN PASSWORD :'password';
ALTER ROLE :"role" SET search_path = dbo, public;
DROP DATABASE IF EXISTS :"db" WITH (FORCE);
CREATE DATABASE :"db" OWNER :"role" ENCODING 'UTF8' LOCALE 'C.UTF-8' TEMPLATE template0;
SQL
#endregion

#region Schema
# Loaded as the role itself over TCP, so that it owns every object.
PGPASSWORD="$password" psql -X -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$port" -U "$role" -d "$db" \
    -f "$root/db/schema.sql" < /dev/null
#endregion

echo "database $db ready on 127.0.0.1:$port"
