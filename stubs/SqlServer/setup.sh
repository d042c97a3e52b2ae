#!/usr/bin/env bash
# Stand-in for SQL Server (a TDS server on 127.0.0.1 that hands every statement to PostgreSQL): setup.
#
#   bash stubs/SqlServer/setup.sh [start]   install PostgreSQL if absent, start it, build the stand-in,
#                                           create the databases (portal schema + seed, ERP tables and
#                                           procedures) and start the stand-in in the background;
#                                           waits until it answers. Idempotent: run it as often as you like.
#   bash stubs/SqlServer/setup.sh restart   same, but restarts a running stand-in (after a code change)
#   bash stubs/SqlServer/setup.sh fresh     same, but drops the databases first (a clean schema and seed)
#   bash stubs/SqlServer/setup.sh stop      stop the stand-in (PostgreSQL keeps running)
#   bash stubs/SqlServer/setup.sh status    exit 0 when the stand-in answers
#
# Settings (environment):
#   STANDIN_PORT        TDS port (1433)
#   STANDIN_STATE_DIR   build output, pid and log (/tmp/sqlserver-standin): pid file standin.pid, log standin.log
#   STANDIN_PORTAL_DB   portal database (PortalTransparencia) - gets db/PortalTransparencia.sql
#   STANDIN_RH_DB       the HR site's database (PridemexRH) - gets db/PridemexRH.sql
#   STANDIN_ERP_DBS     ERP databases (Contabilidade Contabilidade<last year> Contabilidade<this year> Folha Compras)
#                       - each gets sql/erp-tables.sql (empty tables) and sql/erp-procs.sql
#   STANDIN_PG_PORT / STANDIN_PG_USER / STANDIN_PG_PASSWORD   PostgreSQL role the stand-in uses (5432 / tds_standin)
#   STANDIN_OLDPORTAL_DB      older portal database (PortalTransparenciaTrans) - gets db/PortalTransparenciaTrans.sql
#   STANDIN_OLDPORTAL_ERP_DBS its accounting databases (Contabilidade2013 Contabilidade2025 Contabilidade2026, the
#                       years of its Web.config), added to the ERP databases; every ERP database also gets
#                       sql/erp-tables-oldportal.sql and sql/erp-procs-oldportal.sql
#   STANDIN_SA_PASSWORD sa's password (standin); other logins are PostgreSQL roles made by sp_addlogin
#   STANDIN_VERBOSE=1   log every statement and its translation
set -euo pipefail

HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
ROOT="$(cd "$HERE/../.." && pwd)"
ACTION="${1:-start}"
PORT="${STANDIN_PORT:-1433}"
STATE="${STANDIN_STATE_DIR:-/tmp/sqlserver-standin}"
PG_PORT="${STANDIN_PG_PORT:-5432}"
PG_USER="${STANDIN_PG_USER:-tds_standin}"
PG_PASSWORD="${STANDIN_PG_PASSWORD:-tds_standin}"
PORTAL_DB="${STANDIN_PORTAL_DB:-PortalTransparencia}"
RH_DB="${STANDIN_RH_DB:-PridemexRH}"
YEAR="$(date +%Y)"
ERP_DBS="${STANDIN_ERP_DBS:-Contabilidade Contabilidade$((YEAR - 1)) Contabilidade$YEAR Folha Compras}"
OLDPORTAL_DB="${STANDIN_OLDPORTAL_DB:-PortalTransparenciaTrans}"
ERP_DBS="$(echo $ERP_DBS ${STANDIN_OLDPORTAL_ERP_DBS:-Contabilidade2013 Contabilidade2025 Contabilidade2026} | tr ' ' '\n' | awk '!seen[$0]++' | tr '\n' ' ')"
PIDFILE="$STATE/standin.pid"
LOG="$STATE/standin.log"
DLL="$STATE/bin/SqlServerStandIn.dll"
export STANDIN_PG_PORT="$PG_PORT" STANDIN_PG_USER="$PG_USER" STANDIN_PG_PASSWORD="$PG_PASSWORD"

say() { echo "sqlserver-standin: $*"; }

answers() { timeout 2 bash -c "exec 3<>/dev/tcp/127.0.0.1/$PORT" 2>/dev/null; }

running() { [ -f "$PIDFILE" ] && kill -0 "$(cat "$PIDFILE")" 2>/dev/null; }

stop() {
  if running; then
    kill "$(cat "$PIDFILE")" 2>/dev/null || true
    for _ in $(seq 1 50); do running || break; sleep 0.1; done
    say "stopped"
  fi
  rm -f "$PIDFILE"
}

case "$ACTION" in
  stop) stop; exit 0 ;;
  status) if running && answers; then say "running on 127.0.0.1:$PORT (pid $(cat "$PIDFILE"))"; exit 0; else say "not running"; exit 1; fi ;;
  start|restart|fresh) ;;
  *) echo "usage: $0 [start|restart|stop|status]" >&2; exit 2 ;;
esac

mkdir -p "$STATE"
# One setup at a time on this machine (test runs start it in parallel): concurrent CREATE OR REPLACE of the
# compat functions fails in PostgreSQL with "tuple concurrently updated".
exec 9>"$STATE/setup.lock"
flock 9
# (what keeps running after this script - PostgreSQL, the stand-in - is started with the lock's fd closed,
# or it would hold the lock for as long as it runs and every later setup would wait for ever)

# --- PostgreSQL: install, cluster, start, role ---
if ! command -v pg_ctlcluster >/dev/null 2>&1 || ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
  say "installing PostgreSQL (Debian package)"
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq postgresql >/dev/null 9>&-
fi
PG_VER="$(ls /usr/lib/postgresql | sort -V | tail -1)"
if ! pg_lsclusters -h | awk '{print $1" "$2}' | grep -q "^$PG_VER main$"; then
  pg_createcluster "$PG_VER" main --port "$PG_PORT" >/dev/null
fi
if ! pg_lsclusters -h | awk -v v="$PG_VER" '$1==v && $2=="main" {print $4}' | grep -q online; then
  pg_ctlcluster "$PG_VER" main start 9>&-
fi
for _ in $(seq 1 60); do pg_isready -q -h 127.0.0.1 -p "$PG_PORT" && break; sleep 0.5; done
pg_isready -q -h 127.0.0.1 -p "$PG_PORT" || { say "PostgreSQL does not answer on 127.0.0.1:$PG_PORT"; exit 1; }
runuser -u postgres -- psql -q -p "$PG_PORT" -v ON_ERROR_STOP=1 -v u="$PG_USER" -v p="$PG_PASSWORD" <<'SQL' >/dev/null
SELECT format('CREATE ROLE %I LOGIN SUPERUSER PASSWORD %L', :'u', :'p')
 WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = :'u') \gexec
SELECT format('ALTER ROLE %I LOGIN SUPERUSER PASSWORD %L', :'u', :'p') \gexec
SQL

# --- build the stand-in (incremental) ---
if [ "$ACTION" = restart ] || [ "$ACTION" = fresh ]; then stop; fi
if ! running; then
  say "building"
  dotnet build "$HERE/SqlServerStandIn.csproj" -c Release -o "$STATE/bin" -nologo -v q >"$STATE/build.log" 2>&1 9>&- \
    || { cat "$STATE/build.log"; say "build failed"; exit 1; }
fi

# --- databases ---
run() { dotnet "$DLL" "$@"; }
ALL_DBS="master $PORTAL_DB $RH_DB $OLDPORTAL_DB $ERP_DBS"
if [ "$ACTION" = fresh ]; then
  stop
  for db in $PORTAL_DB $RH_DB $OLDPORTAL_DB $ERP_DBS; do
    runuser -u postgres -- dropdb -p "$PG_PORT" --if-exists --force "$(echo "$db" | tr '[:upper:]' '[:lower:]')"
  done
fi
run --create-db "$(echo $ALL_DBS | tr ' ' ',')" 2>>"$LOG"
run --run-script "$ROOT/db/PortalTransparencia.sql" --database "$PORTAL_DB"
run --run-script "$ROOT/db/PridemexRH.sql" --database "$RH_DB"
run --run-script "$ROOT/db/PortalTransparenciaTrans.sql" --database "$OLDPORTAL_DB"
for db in $ERP_DBS; do
  run --run-script "$HERE/sql/erp-tables.sql" --database "$db"
  run --run-pg "$HERE/sql/erp-procs.sql" --database "$db"
  run --run-script "$HERE/sql/erp-tables-oldportal.sql" --database "$db"
  run --run-pg "$HERE/sql/erp-procs-oldportal.sql" --database "$db"
done

# --- start ---
if ! running; then
  nohup dotnet "$DLL" --port "$PORT" >>"$LOG" 2>&1 </dev/null 9>&- &
  echo $! >"$PIDFILE"
fi
for _ in $(seq 1 100); do answers && break; running || break; sleep 0.2; done
if running && answers; then
  say "running on 127.0.0.1:$PORT (pid $(cat "$PIDFILE"), log $LOG); databases: $ALL_DBS"
else
  say "did not start; see $LOG"; tail -20 "$LOG" >&2 || true; exit 1
fi
