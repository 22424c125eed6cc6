/* Stand-in helper for the device's serial line, not part of VelviRix: an LD_PRELOAD library for
 * mono. Mono's SerialPort sets DTR/RTS when it opens a port, and Linux answers ENOTTY for the
 * modem-line ioctls on a pseudo-terminal. Where the real call fails so, TIOCMGET, TIOCMSET,
 * TIOCMBIS and TIOCMBIC succeed (TIOCMGET reports no lines set). A real serial adapter needs none
 * of this. Build: cc -shared -fPIC -o ptyfix.so ptyfix.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        result = 0;
    }
    return result;
}
