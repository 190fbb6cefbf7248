#!/usr/bin/env bash
# Builds the demo and serves it on http://127.0.0.1:$PORT${APP_PATH}_Default.aspx (PORT 8080 and
# APP_PATH / by default): fastcgi-mono-server4 on 127.0.0.1:$FASTCGI_PORT behind nginx. Stopping
# this script stops both.
set -e
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
APP_PATH=${APP_PATH:-/}
PATH=$PATH:/usr/sbin # nginx is in /usr/sbin, which a plain user's PATH lacks
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/ReportHelperDemo.csproj" -nologo -v q
run=$(mktemp -d)
chmod 755 "$run"
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$run"' EXIT
trap exit INT TERM
mkdir "$run/tmp"
sed -e "s#@PORT@#$PORT#; s#@FASTCGI_PORT@#$FASTCGI_PORT#; s#@SITE@#$here/src#" "$here/nginx.conf" > "$run/nginx.conf"
(cd "$here/src" && exec fastcgi-mono-server4 /applications=$APP_PATH:. /socket=tcp:127.0.0.1:$FASTCGI_PORT) &
nginx -p "$run/" -c "$run/nginx.conf" -e stderr -g 'daemon off;' &
echo "Serving http://127.0.0.1:$PORT${APP_PATH}_Default.aspx"
wait
