/*
 * Stand-in for the modem-line ioctls of a real serial port, for a pseudo-terminal. Mono's
 * SerialPort.Open reads and sets the modem lines; a pty answers ENOTTY, which Mono does not
 * forgive. Loaded with LD_PRELOAD, this makes a failed TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC
 * succeed (TIOCMGET reporting no lines set); every other ioctl goes through unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int ret = real_ioctl(fd, request, arg);
    if (ret == -1 && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return ret;
}
