/*
 * Stand-in for the scale indicator (part 1 of 3): an LD_PRELOAD library for Mono.
 * The indicator is a serial device; here it is a socat pseudo-terminal pair. Mono's
 * SerialPort.Open sets DTR/RTS with the modem-line ioctls, which a pty refuses
 * ("Inappropriate ioctl for device"), so the port would not open. This library lets
 * TIOCMBIS/TIOCMBIC/TIOCMSET/TIOCMGET succeed when the real call fails with ENOTTY or
 * EINVAL, keeping the lines in a variable; every other call goes to the real ioctl.
 * Build: gcc -shared -fPIC -O2 -o ptyioctl.so ptyioctl.c -ldl   (start.sh does it)
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int modem_lines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int rc;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    rc = real_ioctl(fd, request, arg);
    if (rc == 0 || (errno != ENOTTY && errno != EINVAL))
        return rc;
    switch (request) {
    case TIOCMGET:
        *(int *)arg = modem_lines;
        break;
    case TIOCMSET:
        modem_lines = *(int *)arg;
        break;
    case TIOCMBIS:
        modem_lines |= *(int *)arg;
        break;
    case TIOCMBIC:
        modem_lines &= ~*(int *)arg;
        break;
    default:
        return rc;
    }
    return 0;
}
