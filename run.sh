#!/usr/bin/env bash
# ./run.sh       builds and serves the site on http://127.0.0.1:8080/LogIn.aspx until Ctrl+C
# ./run.sh test  the same in the background, then runs the tests against it
set -e
cd "$(dirname "$0")"
root=$(pwd)
mkdir -p .run/tmp

dotnet build src/CeaseFireLibrary -v q -nologo
dotnet build stubs/AjaxControlToolkit -v q -nologo

service postgresql start
if [ -z "$(su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname = 'ceasefire'\"")" ]; then
    su postgres -c "psql -c \"CREATE ROLE ceasefire LOGIN PASSWORD 'ceasefire'\" -c 'CREATE DATABASE ceasefire OWNER ceasefire'"
    PGPASSWORD=ceasefire psql -q -h 127.0.0.1 -U ceasefire -d ceasefire -v ON_ERROR_STOP=1 -f src/Database/CeaseFire.sql
fi

TMPDIR="$root/.run/tmp" fastcgi-mono-server4 /applications=/:"$root/src/CEASEFIRE_WebApplication" \
    /socket=tcp:127.0.0.1:9000 > .run/mono.log 2>&1 &
mono=$!
nginx -p "$root/" -c nginx.conf &
web=$!
trap 'kill $mono $web 2>/dev/null' EXIT

if [ "$1" != test ]; then
    echo "http://127.0.0.1:8080/LogIn.aspx"
    wait
    exit
fi
for i in $(seq 120); do
    curl -sf -o /dev/null http://127.0.0.1:8080/LogIn.aspx && break
    sleep 2
done
dotnet test tests/CeaseFire.Tests
