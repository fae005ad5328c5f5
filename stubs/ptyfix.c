/* Preloaded into mono (LD_PRELOAD) so that Mono's SerialPort can open the tester stand-in's
 * pseudo-terminal: there TIOCMGET, the modem-line query, fails with ENOTTY and Open throws.
 * This answers that one call on a pseudo-terminal with "no lines set"; every other call goes
 * to the real ioctl. Build: gcc -shared -fPIC -o ptyfix.so ptyfix.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    struct stat st;
    va_list args;
    void *arg;
    int r;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    r = real_ioctl(fd, request, arg);
    /* Unix98 pseudo-terminal slaves have the majors 136 to 143. */
    if (r == -1 && errno == ENOTTY && request == TIOCMGET && fstat(fd, &st) == 0
        && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143) {
        *(int *)arg = 0;
        r = 0;
    }
    return r;
}
