#!/usr/bin/env bash
# Serves the web app at http://127.0.0.1:PORT/QuoteAdvantageWeb/ : nginx on 127.0.0.1 passes the
# pages to fastcgi-mono-server4, which runs with / as its working directory (the app finds its
# bin folder from Assembly.CodeBase less "file:///"). Runs until stopped (Ctrl-C or TERM).
#   start.sh [--port 8080] [--app DIR] [--crm]
#   --app  the application folder (default: the folder above this script, after dotnet build)
#   --crm  also start the CRM stand-in (stubs/CrmServer) on 127.0.0.1:5555, as web.config names
set -u
here=$(cd "$(dirname "$0")" && pwd)
port=8080; app=$(dirname "$here"); crm=""
while [ $# -gt 0 ]; do
  case "$1" in
    --port) port=$2; shift 2 ;;
    --app) app=$(cd "$2" && pwd); shift 2 ;;
    --crm) crm=1; shift ;;
    *) echo "unknown option $1" >&2; exit 2 ;;
  esac
done
fcgi=$((port + 1))
run=$(mktemp -d /tmp/quoteadvantage-host.XXXXXX)
pids=""
stop() { trap - EXIT INT TERM; for p in $pids; do kill "$p" 2>/dev/null; done; wait; rm -rf "$run"; exit 0; }
trap stop EXIT INT TERM
export MONO_IOMAP=all
if [ -n "$crm" ]; then
  mono "$here/../../stubs/CrmServer/bin/CrmServer.exe" --port 5555 & pids="$pids $!"
fi
(cd / && exec fastcgi-mono-server4 "/applications=/QuoteAdvantageWeb/:$app" "/socket=tcp:127.0.0.1:$fcgi") &
pids="$pids $!"
sed -e "s|@RUN@|$run|g" -e "s|@PORT@|$port|g" -e "s|@FCGI@|$fcgi|g" -e "s|@APP@|$app|g" \
  "$here/nginx.conf.template" > "$run/nginx.conf"
nginx -p "$run" -e "$run/nginx-error.log" -c "$run/nginx.conf" & pids="$pids $!"
echo "QuoteAdvantage at http://127.0.0.1:$port/QuoteAdvantageWeb/"
wait
