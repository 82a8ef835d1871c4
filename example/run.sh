#!/usr/bin/env bash
# Serves this folder: nginx on 127.0.0.1:8080 in front of Mono's FastCGI server on 127.0.0.1:9000.
site=$(cd "$(dirname "$0")" && pwd)
fastcgi-mono-server4 /applications=/:"$site"/ /socket=tcp:127.0.0.1:9000 &
trap 'kill $!' EXIT
nginx -p "$site" -c nginx.conf -g "daemon off;"
