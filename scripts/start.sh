#!/usr/bin/env bash
# The program's start: runs the setup (packages, database, DSN, schema), builds the site and
# serves 001_MelnoRelnet/ with Mono's ASP.NET FastCGI host behind nginx on 127.0.0.1.
# Open http://127.0.0.1:${MELNOREL_PORT:-8080}/core.aspx afterwards. scripts/stop.sh stops it.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
port=${MELNOREL_PORT:-8080}
fcgi_port=${MELNOREL_FCGI_PORT:-9123}
run=${MELNOREL_RUN_DIR:-/tmp/melnorel}
site="$root/001_MelnoRelnet"

[ -n "${MELNOREL_SKIP_SETUP:-}" ] || bash "$root/scripts/setup.sh"
bash "$root/scripts/stop.sh" >/dev/null 2>&1 || true
dotnet build -nologo -v q "$site/MelnoRel.net.csproj" >/dev/null
dotnet build -nologo -v q "$root/stubs/ctw_maintenance/ctw_maintenance.csproj" >/dev/null
mkdir -p "$run/log" "$run/uploads" "$run/jobs" "$site/Works"

cat > "$run/nginx.conf" <<NGINX
worker_processes 1;
pid $run/nginx.pid;
error_log $run/log/nginx-error.log;
events { worker_connections 64; }
http {
  include /etc/nginx/mime.types;
  access_log $run/log/nginx-access.log;
  client_max_body_size 1024m;
  server {
    listen 127.0.0.1:$port;
    root $site;
    location /assets/ { }
    # The images the pages name and the tree does not hold are shown as the blank placeholder.
    location /assets/img/ { try_files \$uri /assets/img/tpixel.gif; }
    location / {
      index core.aspx;
      fastcgi_split_path_info ^(.+?\.(?:aspx|ashx))(/.*)\$;
      fastcgi_pass 127.0.0.1:$fcgi_port;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO \$fastcgi_path_info;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
NGINX

cd "$site"
MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi_port \
  > "$run/log/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
nginx -c "$run/nginx.conf"
for i in $(seq 1 60); do
  code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$port/jmf.ashx" || true)
  [ "$code" != "000" ] && [ "$code" != "502" ] && break
  sleep 1
done
# The first request of each page compiles it; make that happen once, before anyone calls.
for page in core.aspx print.aspx detail2.aspx usermanager2.aspx AsyncCT.ashx imagehandler.ashx; do
  curl -s -o /dev/null -A "Mozilla/5.0" "http://127.0.0.1:$port/$page" || true
done
echo "MelnoRel.net: http://127.0.0.1:$port/core.aspx"
