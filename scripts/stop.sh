#!/usr/bin/env bash
# Stops the site that scripts/start.sh started.
run=${MELNOREL_RUN_DIR:-/tmp/melnorel}
[ -f "$run/nginx.pid" ] && kill "$(cat "$run/nginx.pid")" 2>/dev/null
[ -f "$run/fastcgi.pid" ] && kill "$(cat "$run/fastcgi.pid")" 2>/dev/null
rm -f "$run/nginx.pid" "$run/fastcgi.pid"
exit 0
