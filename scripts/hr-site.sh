#!/usr/bin/env bash
# The HR self-service site (018, "PRIDEMEX - RH") on this machine: build, lay out, start.
#
#   bash scripts/hr-site.sh start [DIR]   build the site, lay it out in DIR (/tmp/hr-site), run the SQL Server
#                                         stand-in's setup (database PridemexRH) and serve it on 127.0.0.1 through
#                                         scripts/portal-site.sh serve (SMTP sink, fastcgi-mono-server4, nginx)
#   bash scripts/hr-site.sh layout DIR    only lay the built site out in DIR (markup at the URLs the code uses, bin/)
#   bash scripts/hr-site.sh stop          stop what start started
#
# Settings (environment): HR_BIN (the built site's bin folder, 018_PRIDEMEX/bin/Release), HR_PORT (8081),
# HR_FCGI_PORT (9081), HR_SMTP_PORT (2526), HR_STATE_DIR (/tmp/hr-site-state), HR_DB_PASSWORD (the site's SQL
# login password, Web.config DBPass).
set -euo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
SRC="$ROOT/018_PRIDEMEX/src"
ACTION="${1:-start}"
SITE="${2:-/tmp/hr-site}"
export PORTAL_PORT="${HR_PORT:-8081}" PORTAL_FCGI_PORT="${HR_FCGI_PORT:-9081}" PORTAL_SMTP_PORT="${HR_SMTP_PORT:-2526}"
export PORTAL_STATE_DIR="${HR_STATE_DIR:-/tmp/hr-site-state}"

layout() {
  local bin="${HR_BIN:-$ROOT/018_PRIDEMEX/bin/Release}"
  [ -f "$bin/PRIDEMEX.RH.dll" ] || { echo "build the site first (dotnet build 018_PRIDEMEX -c Release)" >&2; exit 1; }
  rm -rf "$SITE"; mkdir -p "$SITE/bin" "$SITE/App_Data" "$SITE/asp" "$SITE/MasterPages" "$SITE/rpt/repx"
  cp "$SRC"/PRIDEMEX/RH/{Global.asax,Web.config,Web.sitemap,SenhaInstalacao.aspx} "$SRC"/{Default,Default2,PrincipalHollerith,PrincipalRendimentos,EmConstrucao}.aspx "$SITE/"
  cp "$SRC"/PRIDEMEX/RH/asp/*.aspx "$SRC/EsqueceuaSenha.aspx" "$SITE/asp/"
  cp "$SRC/Cadastrousuario.aspx" "$SITE/asp/cadastrousuario.aspx"
  cp "$SRC"/*.Master "$SRC"/*.ascx "$SITE/MasterPages/"
  cp "$SRC/PRIDEMEX/Request/Web/UI/rpt/wfReportViewer.aspx" "$SITE/rpt/"
  cp "$SRC"/PRIDEMEX/Request/Web/UI/rpt/repx/*.repx "$SITE/rpt/repx/"
  cp "$bin"/*.dll "$SITE/bin/"
  sed -i -e "s|%SITE%|$SITE|g" -e "s|%SMTPPORT%|$PORTAL_SMTP_PORT|g" -e "s|%DBPASS%|${HR_DB_PASSWORD:-rhweb}|g" "$SITE/Web.config"
  echo "hr-site: laid out in $SITE"
}

case "$ACTION" in
  layout) layout; exit 0 ;;
  stop) exec bash "$ROOT/scripts/portal-site.sh" stop ;;
  start) ;;
  *) echo "usage: $0 [start [DIR]|layout DIR|stop]" >&2; exit 2 ;;
esac

dotnet build "$ROOT/018_PRIDEMEX/PRIDEMEX.RH.csproj" -c Release -v q -nologo
layout
bash "$ROOT/stubs/SqlServer/setup.sh"
bash "$ROOT/scripts/portal-site.sh" serve "$SITE"
