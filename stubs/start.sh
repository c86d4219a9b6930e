#!/usr/bin/env bash
# Starts what the program needs from stubs/: a private PostgreSQL cluster (owned by the postgres user) and the
# SQL Server stand-in (stubs/SqlServer) in the background, then waits until the stand-in answers.
# Idempotent: whatever is already running is left as it is. Settings come from stubs/SqlServer/SqlServer.ini.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
ini="$here/SqlServer/SqlServer.ini"
setting() { sed -n "s/^$1=//p" "$ini" | tr -d '\r'; }
port=$(setting Port); pgport=$(setting PgPort); pgpass=$(setting PgPassword)
pgbin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
pgdata=/var/lib/postgresql/melrolix-tds
as_pg() { runuser -u postgres -- "$@"; }

if ! as_pg "$pgbin/pg_isready" -q -h 127.0.0.1 -p "$pgport"; then
  if [ ! -f "$pgdata/PG_VERSION" ]; then
    mkdir -p "$pgdata"; chown postgres:postgres "$pgdata"; chmod 700 "$pgdata"
    pw=$(mktemp); echo "$pgpass" > "$pw"; chown postgres "$pw"
    as_pg "$pgbin/initdb" -D "$pgdata" -U postgres --pwfile="$pw" -E UTF8 --locale=C.UTF-8 \
      --auth-local=peer --auth-host=scram-sha-256 >/dev/null
    rm -f "$pw"
  fi
  as_pg "$pgbin/pg_ctl" -D "$pgdata" -l "$pgdata/server.log" -w -t 60 \
    -o "-p $pgport -c listen_addresses=127.0.0.1 -k /tmp -c max_connections=300" start >/dev/null
fi

answers() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
if ! answers "$port"; then
  exe="$here/SqlServer/bin/Debug/SqlServer.exe"
  [ -f "$exe" ] || dotnet build "$here/SqlServer/SqlServer.csproj" -nologo -v q -clp:ErrorsOnly
  setsid nohup mono "$exe" "$port" < /dev/null > /tmp/sqlserver-standin.log 2>&1 &
  pid=$!
  # It brings every database up to date before it listens, so the wait grows with their number (5 min at most).
  for i in $(seq 1 600); do answers "$port" && break; kill -0 "$pid" 2>/dev/null || break; sleep 0.5; done
  answers "$port" || { echo "SQL Server stand-in did not start (see /tmp/sqlserver-standin.log)" >&2; exit 1; }
fi
