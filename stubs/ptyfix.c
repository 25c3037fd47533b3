/*
 * Stand-in for a serial port's modem-control lines, preloaded (LD_PRELOAD) into the program and the
 * tests so that Mono's SerialPort can open a pseudo-terminal, the line to the radio stand-in. Mono
 * sets DTR and RTS with ioctls that a pseudo-terminal refuses with ENOTTY; where the kernel answers
 * so to TIOCMGET, TIOCMSET, TIOCMBIS or TIOCMBIC, this reports success (no lines raised) instead.
 * Every other call goes through unchanged.
 */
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
    int ret;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return ret;
}
