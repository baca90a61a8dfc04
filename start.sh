#!/bin/bash
# Serves the site on http://127.0.0.1:PORT/ through fastcgi-mono-server4 behind nginx, until stopped.
# Usage: ./start.sh [PORT (8080)] [site folder (src/)]
set -e
PORT=${1:-8080}
SITE=$(realpath "${2:-$(dirname "$0")/src}")
RUN=$(mktemp -d)
mkdir -p "$SITE/App_Data"
cat > "$RUN/nginx.conf" <<CONF
daemon off;
user $(id -un);
pid $RUN/nginx.pid;
error_log stderr;
events {}
http {
    access_log off;
    client_body_temp_path $RUN/body;
    fastcgi_temp_path $RUN/fastcgi;
    proxy_temp_path $RUN/proxy;
    uwsgi_temp_path $RUN/uwsgi;
    scgi_temp_path $RUN/scgi;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass unix:$RUN/mono.sock;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$SITE" /socket=unix:"$RUN/mono.sock" &
MONO=$!
nginx -c "$RUN/nginx.conf" -e stderr &
NGINX=$!
trap 'kill $MONO $NGINX 2>/dev/null; wait; rm -rf "$RUN"' EXIT
trap 'exit 0' INT TERM
echo "ShopPrice: http://127.0.0.1:$PORT/"
wait
