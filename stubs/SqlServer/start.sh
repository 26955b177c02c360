#!/usr/bin/env bash
# Stand-in for SQL Server / LocalDB (not available on Linux): builds the SQLite-backed TDS server once
# (Release) if needed, starts it in the background and waits until its port accepts connections.
# Usage: stubs/SqlServer/start.sh PORT SA_PASSWORD DATADIR   (log: DATADIR/server.log, pid: DATADIR/server.pid)
set -euo pipefail
PORT="${1:?port}"; PASSWORD="${2:?sa password}"; DATA="${3:?data dir}"
HERE="$(cd "$(dirname "$0")" && pwd)"
DLL="$HERE/bin/Release/net10.0/SqlServerStub.dll"
mkdir -p "$DATA"
DATA="$(cd "$DATA" && pwd)"
newest_src="$(find "$HERE" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$DLL" 2>/dev/null | head -1 || true)"
if [ ! -f "$DLL" ] || [ -n "$newest_src" ]; then
  dotnet build "$HERE/SqlServerStub.csproj" -c Release -nologo -v q > "$DATA/build.log" 2>&1 \
    || { echo "SqlServerStub build failed, see $DATA/build.log" >&2; exit 1; }
fi
port_open() { (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; }
# A stand-in already running on this data folder is reused (one still starting is waited for, one exiting is replaced).
if [ -f "$DATA/server.pid" ]; then
  OLD="$(cat "$DATA/server.pid")"
  for _ in $(seq 1 120); do
    kill -0 "$OLD" 2>/dev/null || break
    if port_open; then echo "SqlServerStub already running (pid $OLD)"; exit 0; fi
    sleep 0.5
  done
fi
nohup dotnet "$DLL" --port "$PORT" --sa-password "$PASSWORD" --data "$DATA" >> "$DATA/server.log" 2>&1 < /dev/null &
echo $! > "$DATA/server.pid"
for _ in $(seq 1 120); do
  if port_open; then
    echo "SqlServerStub listening on 127.0.0.1:$PORT (pid $(cat "$DATA/server.pid"))"
    exit 0
  fi
  kill -0 "$(cat "$DATA/server.pid")" 2>/dev/null || { echo "SqlServerStub exited, see $DATA/server.log" >&2; exit 1; }
  sleep 0.5
done
echo "SqlServerStub did not open port $PORT within 60 s, see $DATA/server.log" >&2
exit 1
