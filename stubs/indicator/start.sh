#!/bin/sh
# Stand-in for the scale indicator (part 3 of 3): the indicator is a serial device, so this
# starts a socat pty pair DIR/ttyIND (the program's port) <-> DIR/ttyFEED (feeder side) and
# feeder.py sending WEIGHT kg in FORMAT (config | auto1 | auto2; default config).
#   start.sh DIR WEIGHT [FORMAT]
# Prints the library to run the program with: LD_PRELOAD=<that path> mono TruckSTD_weight.exe
# (Mono cannot open a pty as a serial port without it, see ptyioctl.c).
# Change the weight: echo 4560 > DIR/weight ("off" = no signal). Stop: kill the pids in
# DIR/feeder.pid and DIR/socat.pid.
# tblSettingIndicator row for FORMAT config: Port_name DIR/ttyIND, Buadrate 9600, Databits 8,
# ParityBits None, Stopbits One, Indicator_name CONFIG, Indicator_type 10, code1 7, code2 8,
# Point_tidlob 0, lob_ning -, lob_mai_ning -, NumArrayUseReadWeight -1 (newest line);
# auto1/auto2: the same with Indicator_name AUTO1 / AUTO2.
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
DIR=$1
WEIGHT=$2
FORMAT=${3:-config}
if [ -z "$DIR" ] || [ -z "$WEIGHT" ]; then
    echo "usage: start.sh DIR WEIGHT [config|auto1|auto2]" >&2
    exit 2
fi
mkdir -p "$DIR" "$HERE/bin"
DIR=$(cd "$DIR" && pwd)
SO=$HERE/bin/ptyioctl.so
if [ ! "$SO" -nt "$HERE/ptyioctl.c" ]; then
    gcc -shared -fPIC -O2 -o "$SO" "$HERE/ptyioctl.c" -ldl
fi
echo "$WEIGHT" > "$DIR/weight"
rm -f "$DIR/ttyFEED" "$DIR/ttyIND"
socat pty,raw,echo=0,link="$DIR/ttyFEED" pty,raw,echo=0,link="$DIR/ttyIND" \
    </dev/null >"$DIR/socat.log" 2>&1 &
echo $! > "$DIR/socat.pid"
i=0
while [ ! -e "$DIR/ttyFEED" ] || [ ! -e "$DIR/ttyIND" ]; do
    i=$((i + 1))
    if [ $i -gt 50 ]; then
        echo "socat did not make the ptys (see $DIR/socat.log)" >&2
        exit 1
    fi
    sleep 0.1
done
python3 "$HERE/feeder.py" "$DIR/ttyFEED" "$DIR/ttyIND" "$FORMAT" "$DIR/weight" </dev/null >"$DIR/feeder.log" 2>&1 &
echo $! > "$DIR/feeder.pid"
echo "$SO"
