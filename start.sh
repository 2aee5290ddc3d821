#!/usr/bin/env bash
# Builds and starts the web service stand-in on a free port, then the phone (the device stand-in)
# pointed at it with MOBILITY_SERVICE_URL and SSL_CERT_FILE set. Type device commands on standard
# input; the service's own lines (MAIL, TICKET, ...) go to service.log in a temporary folder, named
# on standard error. Extra arguments go to dotnet build (e.g. --artifacts-path DIR).
set -euo pipefail
cd "$(dirname "$0")"
service_dll=$(dotnet build stubs/MobilityService -nologo -v q "$@" -t:Build -getProperty:TargetPath)
device_dll=$(dotnet build stubs/Device -nologo -v q "$@" -t:Build -getProperty:TargetPath)
dir=$(mktemp -d)
dotnet "$service_dll" --port 0 --cert-pem "$dir/service.pem" > "$dir/service.log" 2>&1 &
service=$!
trap 'kill $service 2>/dev/null' EXIT
until grep -q '^Listening on ' "$dir/service.log"; do
    kill -0 $service 2>/dev/null || { cat "$dir/service.log" >&2; exit 1; }
    sleep 0.2
done
echo "service log: $dir/service.log" >&2
MOBILITY_SERVICE_URL=$(sed -n 's/^Listening on //p' "$dir/service.log") SSL_CERT_FILE="$dir/service.pem" dotnet "$device_dll"
