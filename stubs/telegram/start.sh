#!/bin/sh
# Stand-in for the Telegram Bot API (the real one is an outside server): starts server.py on
# 127.0.0.1:PORT in the background, recording each sendMessage as a JSON line in LOGFILE, and
# waits until the port answers. Set TelegramApiBase to http://127.0.0.1:PORT in the program's
# config. Prints the server's pid (also in LOGFILE.pid); stop it with kill.
#   start.sh PORT LOGFILE
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
PORT=$1
LOG=$2
if [ -z "$PORT" ] || [ -z "$LOG" ]; then
    echo "usage: start.sh PORT LOGFILE" >&2
    exit 2
fi
touch "$LOG"
python3 "$HERE/server.py" "$PORT" "$LOG" </dev/null >"$LOG.server.log" 2>&1 &
echo $! > "$LOG.pid"
i=0
until python3 -c "import socket,sys; socket.create_connection(('127.0.0.1', int(sys.argv[1])), 0.5)" "$PORT" 2>/dev/null; do
    i=$((i + 1))
    if [ $i -gt 50 ] || ! kill -0 "$(cat "$LOG.pid")" 2>/dev/null; then
        echo "telegram stand-in did not start (see $LOG.server.log)" >&2
        exit 1
    fi
    sleep 0.1
done
cat "$LOG.pid"
