#!/usr/bin/env bash
# Builds SMS.WebUI and serves this folder as the site through fastcgi-mono-server4 behind nginx,
# on http://127.0.0.1:8080/ (nginx.conf). The first request creates and seeds App_Data/SMS.sqlite.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build SMS.WebUI.csproj
mkdir -p App_Data logs
fastcgi-mono-server4 /applications=/:"$PWD"/ /socket=tcp:127.0.0.1:9100 &
fastcgi=$!
trap 'kill $fastcgi' EXIT
nginx -p "$PWD/" -c "$PWD/nginx.conf"
