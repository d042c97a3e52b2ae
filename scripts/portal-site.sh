#!/usr/bin/env bash
# The portal site (013) on this machine: build, lay out, start.
#
#   bash scripts/portal-site.sh start [DIR]   build the site, lay it out in DIR (/tmp/portal-site),
#                                             run the SQL Server stand-in's setup, start a local SMTP
#                                             sink, fastcgi-mono-server4 and nginx on 127.0.0.1, print the URL
#   bash scripts/portal-site.sh layout DIR    only lay the built site out in DIR (markup at the URLs the
#                                             code uses, bin/, App_Data, placeholder images)
#   bash scripts/portal-site.sh serve DIR     only serve a laid-out site from DIR (SMTP sink, fastcgi, nginx;
#                                             scripts/hr-site.sh and oldportal-site.sh serve their sites so)
#   bash scripts/portal-site.sh stop          stop nginx, the fastcgi server and the SMTP sink
#
# Settings (environment): PORTAL_BIN (the built site's bin folder, 013_Pridemex/bin/Release), PORTAL_PORT (8080), PORTAL_FCGI_PORT (9000), PORTAL_SMTP_PORT (2525),
# PORTAL_STATE_DIR (/tmp/portal-site-state: pid files and logs).
set -euo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
SRC="$ROOT/013_Pridemex/src"
ACTION="${1:-start}"
SITE="${2:-/tmp/portal-site}"
PORT="${PORTAL_PORT:-8080}"
FCGI_PORT="${PORTAL_FCGI_PORT:-9000}"
SMTP_PORT="${PORTAL_SMTP_PORT:-2525}"
STATE="${PORTAL_STATE_DIR:-/tmp/portal-site-state}"
# the fastcgi server watches no files (a new layout restarts it): ASP.NET's watchers would otherwise hold
# one inotify instance per folder, past the machine's 128, and the test host could then not start beside it
export MONO_IOMAP=all MONO_MANAGED_WATCHER=disabled

say() { echo "portal-site: $*"; }

# Copies the markup files of a source folder into a site folder, keeping sub-folders.
copy_markup() {
  local from="$1" to="$2"
  (cd "$from" && find . -type f \( -name '*.aspx' -o -name '*.ascx' -o -name '*.master' -o -name '*.ashx' -o -name '*.asax' -o -name 'Web.config' \) -print0) |
    while IFS= read -r -d '' f; do mkdir -p "$to/$(dirname "$f")"; cp "$from/$f" "$to/$f"; done
}

layout() {
  local bin="${PORTAL_BIN:-$ROOT/013_Pridemex/bin/Release}"
  [ -f "$bin/Pridemex.PortalTransparencia.Web.dll" ] || { echo "build the site first (dotnet build 013_Pridemex -c Release)" >&2; exit 1; }
  rm -rf "$SITE"; mkdir -p "$SITE/bin" "$SITE/App_Data" "$SITE/Arquivos" "$SITE/UI/img"
  copy_markup "$SRC/PortalTransparencia/Web" "$SITE"
  copy_markup "$SRC/Domain/WebApp" "$SITE"
  copy_markup "$SRC/Shared/Web/Error" "$SITE/Shared/Error"
  mkdir -p "$SITE/Shared/Identity/Admin"
  cp "$SRC/Shared/Web/Identity/wfUser.aspx" "$SITE/Shared/Identity/wfUser.aspx"
  cp "$SRC/Shared/Web/Identity/wfAdmin.aspx" "$SITE/Shared/Identity/Admin/wfAdmin.aspx"
  # the logout and the password change redirect to ~/Shared/wfDashBoard.aspx: the dashboard page
  cp "$SITE/Dashboard.aspx" "$SITE/Shared/wfDashBoard.aspx"
  cp "$bin"/*.dll "$SITE/bin/"
  sed -i "s|%SITE%|$SITE|g" "$SITE/Web.config"
  # placeholder images the code names (a 1x1 PNG)
  for img in logo.png semimagem.png favicon.png ico-edit.png ico-delete.png ico-download.png ico-link.png ico-detalhes.png ico-exibicao.png ico-pdf.png ico-texto.png ico-imagem.png ico-csv.png ico-excel.png; do
    echo 'iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAQAAAC1HAwCAAAAC0lEQVR42mNkYAAAAAYAAjCB0C8AAAAASUVORK5CYII=' | base64 -d > "$SITE/UI/img/$img"
  done
  say "laid out in $SITE"
}

stop() {
  for name in nginx fcgi smtp; do
    if [ -f "$STATE/$name.pid" ]; then kill "$(cat "$STATE/$name.pid")" 2>/dev/null || true; rm -f "$STATE/$name.pid"; fi
  done
}

serve() {
if ! dpkg -s mono-complete mono-fastcgi-server4 nginx >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete mono-fastcgi-server4 nginx >/dev/null
fi
stop
mkdir -p "$STATE"

nohup python3 -m smtpd -n -c DebuggingServer "127.0.0.1:$SMTP_PORT" > "$STATE/smtp.log" 2>&1 &
echo $! > "$STATE/smtp.pid"

nohup fastcgi-mono-server4 "/applications=/:$SITE" "/socket=tcp:127.0.0.1:$FCGI_PORT" > "$STATE/fcgi.log" 2>&1 &
echo $! > "$STATE/fcgi.pid"

cat > "$STATE/nginx.conf" <<CONF
daemon off;
pid $STATE/nginx.run.pid;
error_log $STATE/nginx-error.log;
events { worker_connections 64; }
http {
  access_log $STATE/nginx-access.log;
  client_body_temp_path $STATE/nginx-body;
  fastcgi_temp_path $STATE/nginx-fastcgi;
  proxy_temp_path $STATE/nginx-proxy;
  uwsgi_temp_path $STATE/nginx-uwsgi;
  scgi_temp_path $STATE/nginx-scgi;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
nohup nginx -c "$STATE/nginx.conf" > "$STATE/nginx.log" 2>&1 &
echo $! > "$STATE/nginx.pid"

for _ in $(seq 1 60); do
  if curl -sf -o /dev/null "http://127.0.0.1:$PORT/" 2>/dev/null; then break; fi
  sleep 1
done
say "serving http://127.0.0.1:$PORT/ (logs in $STATE)"
}

case "$ACTION" in
  layout) layout; exit 0 ;;
  serve) serve; exit 0 ;;
  stop) stop; say "stopped"; exit 0 ;;
  start) ;;
  *) echo "usage: $0 [start [DIR]|layout DIR|serve DIR|stop]" >&2; exit 2 ;;
esac

dotnet build "$ROOT/013_Pridemex/Pridemex.PortalTransparencia.Web.csproj" -c Release -v q -nologo
layout
bash "$ROOT/stubs/SqlServer/setup.sh"
serve
