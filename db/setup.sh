#!/usr/bin/env bash
# Starts PostgreSQL, the stand-in for the document database server, and makes the database $1
# anew for the role peldevex from schema.sql and any further SQL files named after it.
set -euo pipefail
db=${1:-peldevex}
here=$(cd "$(dirname "$0")" && pwd)
cluster=$(pg_lsclusters -h | awk 'NR==1 {print $1, $2}')
pg_ctlcluster $cluster start >/dev/null 2>&1 || pg_ctlcluster $cluster status >/dev/null
(cd / && runuser -u postgres -- psql -q -v ON_ERROR_STOP=1) <<SQL
SELECT 'CREATE ROLE peldevex LOGIN PASSWORD ''peldevex''' WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'peldevex')\gexec
SET client_min_messages = warning;
DROP DATABASE IF EXISTS $db;
CREATE DATABASE $db OWNER peldevex;
SQL
for f in "$here/schema.sql" "${@:2}"; do
    PGPASSWORD=peldevex psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U peldevex -d "$db" -f "$f"
done
