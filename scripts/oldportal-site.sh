#!/usr/bin/env bash
# The older portal site (036) on this machine: build, lay out, start (served by scripts/portal-site.sh serve).
#
#   bash scripts/oldportal-site.sh start [DIR]   build 036, lay it out in DIR (/tmp/oldportal-site), run the
#                                                SQL Server stand-in's setup, start fastcgi-mono-server4 and
#                                                nginx on 127.0.0.1:8082, print the URL
#   bash scripts/oldportal-site.sh layout DIR    only lay the built site out in DIR
#   bash scripts/oldportal-site.sh stop          stop nginx and the fastcgi server
#
# Settings (environment): OLDPORTAL_BIN (the built site's bin folder, 036_PortalTransparencia/bin/Release),
# OLDPORTAL_PORT (8082), OLDPORTAL_FCGI_PORT (9082), OLDPORTAL_STATE_DIR (/tmp/oldportal-site-state).
set -euo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
SRC="$ROOT/036_PortalTransparencia/src"
ACTION="${1:-start}"
SITE="${2:-/tmp/oldportal-site}"
export PORTAL_PORT="${OLDPORTAL_PORT:-8082}" PORTAL_FCGI_PORT="${OLDPORTAL_FCGI_PORT:-9082}"
export PORTAL_STATE_DIR="${OLDPORTAL_STATE_DIR:-/tmp/oldportal-site-state}" PORTAL_SMTP_PORT="${OLDPORTAL_SMTP_PORT:-2527}"

# The markup of a source folder (pages, masters, controls, Global.asax, Web.config) into a site folder.
copy_markup() {
  (cd "$1" && find . -type f \( -name '*.aspx' -o -name '*.ascx' -o -name '*.Master' -o -name '*.asax' -o -name 'Web.config' \) -print0) |
    while IFS= read -r -d '' f; do mkdir -p "$2/$(dirname "$f")"; cp "$1/$f" "$2/$f"; done
}

layout() {
  local bin="${OLDPORTAL_BIN:-$ROOT/036_PortalTransparencia/bin/Release}"
  [ -f "$bin/PortalTransparencia.dll" ] || { echo "build the site first (dotnet build 036_PortalTransparencia -c Release)" >&2; exit 1; }
  rm -rf "$SITE"; mkdir -p "$SITE/bin" "$SITE/App_Data" "$SITE/Admin/PDF" "$SITE/img" "$SITE/param/Imagens" "$SITE/UI/Img"
  copy_markup "$SRC/WebSite" "$SITE"
  copy_markup "$SRC/PortalTransparencia" "$SITE"
  copy_markup "$SRC/Pridemex" "$SITE/Pridemex"
  # the masters' logo links to \default.aspx: the home page under that name too
  cp "$SITE/Default.aspx" "$SITE/default.aspx"
  cp "$bin"/*.dll "$SITE/bin/"
  # the Account pages' membership store (Mono's SQLite provider)
  python3 -c 'import sqlite3, sys; sqlite3.connect(sys.argv[2]).executescript(open(sys.argv[1]).read())' \
    "$ROOT/db/OldPortalMembership.sqlite.sql" "$SITE/App_Data/aspnetdb.sqlite"
  # placeholder images the code names (a 1x1 PNG)
  for img in img/logo_prefeitura.jpg param/Imagens/Brasao.gif UI/Img/success.png UI/Img/alert.png UI/Img/info.png UI/Img/error.png; do
    echo 'iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAQAAAC1HAwCAAAAC0lEQVR42mNkYAAAAAYAAjCB0C8AAAAASUVORK5CYII=' | base64 -d > "$SITE/$img"
  done
  echo "oldportal-site: laid out in $SITE"
}

case "$ACTION" in
  layout) layout ;;
  stop) bash "$ROOT/scripts/portal-site.sh" stop ;;
  start)
    dotnet build "$ROOT/036_PortalTransparencia/PortalTransparencia.csproj" -c Release -v q -nologo
    layout
    bash "$ROOT/stubs/SqlServer/setup.sh"
    bash "$ROOT/scripts/portal-site.sh" serve "$SITE" ;;
  *) echo "usage: $0 [start [DIR]|layout DIR|stop]" >&2; exit 2 ;;
esac
