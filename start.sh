#!/usr/bin/env bash
# Builds the site and serves its web root (Elvelix.Web) with fastcgi-mono-server4 behind nginx
# on http://127.0.0.1:8080/; Ctrl-C stops both. nginx's config, logs and pid go to a temporary folder.
# Usage: ./start.sh [--no-build] [web root] [http port] [fastcgi port]   (the tests pass all four)
set -euo pipefail
cd "$(dirname "$0")"
if [ "${1:-}" = "--no-build" ]; then shift; else dotnet build Elvelix.Web/Elvelix.Web.csproj -nologo -v q -clp:ErrorsOnly; fi
root=$(realpath "${1:-Elvelix.Web}"); port=${2:-8080}; fcgi=${3:-9000}
tmp=$(mktemp -d)
cat > "$tmp/nginx.conf" <<EOF
daemon off;
pid $tmp/nginx.pid;
error_log $tmp/error.log;
events { worker_connections 64; }
http {
  access_log $tmp/access.log;
  client_body_temp_path $tmp/body;
  fastcgi_temp_path $tmp/fastcgi;
  proxy_temp_path $tmp/proxy;
  uwsgi_temp_path $tmp/uwsgi;
  scgi_temp_path $tmp/scgi;
  server {
    listen 127.0.0.1:$port;
    root $root;
    charset utf-8;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$fcgi;
    }
  }
}
EOF
fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:"$fcgi" >"$tmp/fastcgi.log" 2>&1 &
mono_pid=$!
nginx -c "$tmp/nginx.conf" -p "$tmp" -e "$tmp/error.log" &
nginx_pid=$!
trap 'kill $nginx_pid $mono_pid 2>/dev/null; wait; rm -rf "$tmp"' EXIT
trap 'exit 0' INT TERM
echo "Serving $root on http://127.0.0.1:$port/ (logs in $tmp; Ctrl-C stops)"
wait -n
