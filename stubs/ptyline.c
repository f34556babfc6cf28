/* Stand-in for a serial line's modem signals on a pseudo-terminal, loaded with LD_PRELOAD.
 * Mono's SerialPort.Open sets DTR and RTS through TIOCMGET/TIOCMSET, which a pty refuses with
 * ENOTTY, so the port could not be opened on the radio stand-in (radio.py). On a pty these two
 * ioctls are answered as for a line without modem signals; every other call is passed on. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*next)(int, unsigned long, ...);
    struct stat st;
    va_list args;
    void *arg;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    /* Unix98 pty slaves have the major numbers 136 to 143. */
    if ((request == TIOCMGET || request == TIOCMSET) && fstat(fd, &st) == 0 && S_ISCHR(st.st_mode)
        && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    if (!next)
        next = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    return next(fd, request, arg);
}
