/* Stand-in for the modem-control lines of a serial port (DTR, RTS, DSR, CTS, CD), on a
 * pseudo-terminal that has none. Loaded with LD_PRELOAD, it lets Mono's SerialPort open a
 * socat pty pair: Mono sets DTR while opening, and Linux refuses the modem-line ioctls on a
 * pty with ENOTTY. Here, on a pty only, those requests succeed: reading the lines gives
 * DSR, CTS and CD on and DTR/RTS as last set. Every other ioctl goes to the real one.
 * Build: gcc -shared -fPIC -o libmodemlines.so modemlines.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

static int lines = TIOCM_DTR | TIOCM_RTS;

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
    if (rc == -1 && errno == ENOTTY && isatty(fd) && arg != NULL) {
        int *bits = (int *)arg;
        switch (request) {
        case TIOCMGET:
            *bits = (lines & (TIOCM_DTR | TIOCM_RTS)) | TIOCM_DSR | TIOCM_CTS | TIOCM_CD;
            return 0;
        case TIOCMSET:
            lines = *bits & (TIOCM_DTR | TIOCM_RTS);
            return 0;
        case TIOCMBIS:
            lines |= *bits & (TIOCM_DTR | TIOCM_RTS);
            return 0;
        case TIOCMBIC:
            lines &= ~(*bits & (TIOCM_DTR | TIOCM_RTS));
            return 0;
        }
        errno = ENOTTY;
    }
    return rc;
}
