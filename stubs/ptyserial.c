/* STAND-IN for the modem-control lines of a serial port. A pty (one side of a socat pty pair,
 * which stands in for the serial cable to the gateway) has no DTR or RTS, and Mono's SerialPort
 * sets them when it opens a port. Loaded with LD_PRELOAD, this lets those ioctls succeed on a
 * pty, so the console's serial connection runs against the gateway stand-in.
 *   gcc -shared -fPIC -o stubs/ptyserial.so stubs/ptyserial.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, request, arg);
    if (r == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return r;
}
