#!/bin/sh
# Builds and runs the JallaRel example against the stand-ins: the SQL Server stand-in (cs_sql,
# cs_localDBmdf), the scale indicator stand-in (cs_weight) and SQLite through unixODBC (cs_odbc,
# cs_odbc_sql). Stops the stand-ins it started.   run.sh [DIR]   (default /tmp/jallarel_example)
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
ROOT=$HERE/../..
DIR=${1:-/tmp/jallarel_example}
PORT=14391
mkdir -p "$DIR"
dotnet build "$HERE/JallaRel.Example.csproj" -nologo -v q >"$DIR/build.log" 2>&1 || { cat "$DIR/build.log"; exit 1; }
"$ROOT/stubs/SqlServer/start.sh" $PORT Example_pw1 "$DIR/sql" >/dev/null
SO=$("$ROOT/stubs/indicator/start.sh" "$DIR/indicator" 12340)
trap 'kill $(cat "$DIR/sql/server.pid" "$DIR/indicator/feeder.pid" "$DIR/indicator/socat.pid") 2>/dev/null || true' EXIT
X=""
[ -n "$DISPLAY" ] || X="xvfb-run -a"
LD_PRELOAD=$SO $X mono "$HERE/bin/Debug/net48/JallaRel.Example.exe" --sql 127.0.0.1,$PORT --password Example_pw1 \
    --port "$DIR/indicator/ttyIND" --data "$DIR"
