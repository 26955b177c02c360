#!/usr/bin/env bash
# ./run.sh test   builds and runs the tests on fresh stand-ins (prints "N passed, N failed")
# ./run.sh start  builds and starts the program with its stand-ins (SQL Server, indicator, Telegram, CUPS printer)
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
export MONO_IOMAP=all
export FONTCONFIG_FILE="$ROOT/fonts.conf"
SA_PASSWORD=Stand1n_sa

start_xvfb() {
    if [ -z "${DISPLAY:-}" ]; then
        Xvfb :77 -screen 0 1366x900x24 >/dev/null 2>&1 &
        export DISPLAY=:77
        sleep 1
    fi
}

start_printer() {
    # CUPS with Debian's PDF printer; the PDFs land in ~/PDF
    pgrep -x cupsd >/dev/null || cupsd
    for _ in $(seq 1 40); do lpstat -r >/dev/null 2>&1 && break; sleep 0.5; done
    if ! lpstat -p PDF >/dev/null 2>&1; then
        lpadmin -p PDF -v cups-pdf:/ -P "$(find /usr/share/ppd /usr/share/cups -name 'CUPS-PDF_opt.ppd*' 2>/dev/null | head -1)" -E
        lpadmin -d PDF
    fi
}

build() {
    dotnet build TruckSTD_weight.slnx -c Release -nologo -v q -clp:ErrorsOnly "$@"
}

case "${1:-}" in
test)
    # one test run at a time on this machine (shared port and folder)
    exec 9>/tmp/truckstd_tests.lock
    flock 9
    DATA=/tmp/truckstd_tests
    # stop the stand-ins of an earlier run, then start from a fresh folder
    cat "$DATA"/*.pid "$DATA"/*/*.pid 2>/dev/null | xargs -r kill 2>/dev/null || true
    sleep 0.5
    rm -rf "$DATA" && mkdir -p "$DATA"
    # Mono's file dialog opens in the folder it saved last (~/.mono/mwf_config); once that folder is gone it shows a
    # message box that no test answers, so each run starts without that saved state
    rm -f ~/.mono/mwf_config
    # the stand-ins must not keep the lock (fd 9) once this run ends
    start_xvfb 9>&-
    start_printer 9>&- || true
    bash stubs/SqlServer/start.sh 14331 "$SA_PASSWORD" "$DATA/sql" 9>&-
    bash stubs/telegram/start.sh 18082 "$DATA/telegram.log" 9>&-
    export INDICATOR_PRELOAD=$(bash stubs/indicator/start.sh "$DATA/indicator" 12340 9>&- | tail -1)
    export INDICATOR_DIR="$DATA/indicator"
    build
    dotnet build tests/TruckSTD_weight.Tests -c Release -nologo -v q -clp:ErrorsOnly
    OUT=tests/TruckSTD_weight.Tests/bin/Release/net48
    set +e
    LD_PRELOAD="$INDICATOR_PRELOAD" timeout 1800 mono "$(find ~/.nuget/packages/xunit.runner.console/2.9.3 -name xunit.console.exe -path '*net48*' | head -1)" \
        "$OUT/TruckSTD_weight.Tests.dll" -noshadow -parallel none -xml "$DATA/results.xml" > "$DATA/xunit.log" 2>&1
    rc=$?
    set -e
    cat "$DATA/xunit.log" | grep -v "^\s*$" | tail -60
    python3 - "$DATA/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
t = ET.parse(sys.argv[1]).getroot()
p = sum(int(a.get('passed', 0)) for a in t.iter('assembly'))
f = sum(int(a.get('failed', 0)) + int(a.get('errors', 0)) for a in t.iter('assembly'))
s = sum(int(a.get('skipped', 0)) for a in t.iter('assembly'))
print('%d passed, %d failed, %d skipped' % (p, f, s))
PY
    exit $rc
    ;;
start)
    DATA="$HOME/TruckSTD_weight"
    mkdir -p "$DATA"
    start_xvfb
    start_printer || true
    bash stubs/SqlServer/start.sh 14330 "$SA_PASSWORD" "$DATA/sql"
    bash stubs/telegram/start.sh 18081 "$DATA/telegram.log"
    PRELOAD=$(bash stubs/indicator/start.sh "$DATA/indicator" "${WEIGHT:-12340}" | tail -1)
    build
    export PATH="$ROOT/stubs/explorer:$PATH"
    cd TruckSTD_weight/bin/Release/net48
    LD_PRELOAD="$PRELOAD" exec mono TruckSTD_weight.exe
    ;;
*)
    echo "usage: ./run.sh test | start" >&2
    exit 2
    ;;
esac
