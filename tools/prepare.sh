#!/usr/bin/env bash
# Installs what the build and the tests need, starts PostgreSQL and the mail sink.
# Safe to run again.
set -e
cd "$(dirname "$0")/.."
MAILDIR=${MAILDIR:-/tmp/dornevik-mail}

need=""
command -v mono >/dev/null || need="$need mono-complete"
command -v pg_ctlcluster >/dev/null || need="$need postgresql"
/usr/bin/python3 -c "import aiosmtpd" 2>/dev/null || need="$need python3-aiosmtpd"
if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi

# PostgreSQL on 127.0.0.1:5432, role and database dornevik
cluster=$(pg_lsclusters -h | awk 'NR==1 {print $1" "$2}')
if [ -z "$cluster" ]; then pg_createcluster 15 main >/dev/null; cluster="15 main"; fi
pg_ctlcluster $cluster start 2>/dev/null || true
psql_pg() { runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 "$@"; }
for i in $(seq 30); do psql_pg -c "select 1" >/dev/null 2>&1 && break; sleep 1; done
psql_pg -tc "select 1 from pg_roles where rolname='dornevik'" | grep -q 1 \
    || psql_pg -c "create role dornevik login password 'dornevik'"
psql_pg -tc "select 1 from pg_database where datname='dornevik'" | grep -q 1 \
    || psql_pg -c "create database dornevik owner dornevik"
PGOPTIONS=--client-min-messages=warning PGPASSWORD=dornevik psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U dornevik -d dornevik -f DataProvider/schema.sql >/dev/null

# mail sink: each mail becomes a file in $MAILDIR/new
mkdir -p "$MAILDIR/tmp" "$MAILDIR/new" "$MAILDIR/cur"
if ! (exec 3<>/dev/tcp/127.0.0.1/2525) 2>/dev/null; then
    nohup /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox "$MAILDIR" \
        >/tmp/dornevik-mail.log 2>&1 &
    for i in $(seq 20); do (exec 3<>/dev/tcp/127.0.0.1/2525) 2>/dev/null && break; sleep 0.5; done
fi
echo "prepare: PostgreSQL and the mail sink are up"
