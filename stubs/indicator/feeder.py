#!/usr/bin/env python3
"""Stand-in for the scale indicator (part 2 of 3): the feeder.

The indicator is a serial device that keeps sending its display as text lines. This script
writes such lines to the feeder end of a socat pty pair (start.sh makes it) so the program
reads them from the other end as if from the indicator.

  feeder.py TTY PORT FORMAT WEIGHT_FILE [INTERVAL]

WEIGHT_FILE holds the weight in kg (e.g. 12340 or -120) and is re-read every second, so a
test changes the weight by rewriting it. "off" or an empty file sends nothing (lost signal).
Lines are sent every INTERVAL seconds (default 0.2) and end with CR LF, only while some
process has PORT (the program's end) open: a closed serial port keeps nothing, but the
ptys would queue minutes of old lines for the next reader. FORMAT is one of
(shown for 12340; tblSettingIndicator values in start.sh):
  config  ST,GS,+0012340kg                     fixed columns: code1=7 code2=8 Point_tidlob=0
  auto1   <STX>ST,GS+0012340   040,1   4 kg    Indicator_name AUTO1 (first number)
  auto2   <STX>ST,GS,+0012340   12340,0   kg   Indicator_name AUTO2 (longest number)
"""
import os
import sys
import time

FORMATS = {
    "config": "ST,GS,{sign}{digits}kg\r\n",
    "auto1": "\x02ST,GS{sign}{digits}   040,1   4 kg\r\n",
    "auto2": "\x02ST,GS,{sign}{digits}   {abs},0   kg\r\n",
}


def read_weight(path):
    try:
        with open(path) as f:
            text = f.read().strip()
        return None if text in ("", "off") else int(float(text))
    except (OSError, ValueError):
        return None


def port_open(port):
    """True when a process other than socat (which keeps both ends open) has port open."""
    for pid in os.listdir("/proc"):
        try:
            with open("/proc/%s/comm" % pid) as f:
                if f.read().strip() == "socat":
                    continue
            for fd in os.listdir("/proc/%s/fd" % pid):
                if os.readlink("/proc/%s/fd/%s" % (pid, fd)) == port:
                    return True
        except OSError:
            pass
    return False


def main():
    tty, port, fmt, weight_file = sys.argv[1], os.path.realpath(sys.argv[2]), sys.argv[3], sys.argv[4]
    interval = float(sys.argv[5]) if len(sys.argv) > 5 else 0.2
    template = FORMATS[fmt]
    # Non-blocking: like a real indicator, lines nobody reads are dropped, not queued.
    fd = os.open(tty, os.O_WRONLY | os.O_NOCTTY | os.O_NONBLOCK)
    weight, reader, checked = None, False, 0.0
    while True:
        now = time.time()
        if now - checked >= 1.0:
            weight, reader, checked = read_weight(weight_file), port_open(port), now
        if weight is not None and reader:
            line = template.format(sign="-" if weight < 0 else "+", digits="%07d" % abs(weight), abs=abs(weight))
            try:
                os.write(fd, line.encode("latin-1"))
            except BlockingIOError:
                pass
        time.sleep(interval)


if __name__ == "__main__":
    main()
