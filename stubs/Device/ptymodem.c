/*
 * Stand-in for the meter, helper for the PC side: LD_PRELOAD shim for Mono's System.IO.Ports on a
 * pseudo-terminal. Mono's SerialPort.Open reads and sets the modem lines (TIOCMGET/TIOCMSET),
 * which Linux kernels from 5.13 on refuse on a pty with ENOTTY, so Open throws "Inappropriate
 * ioctl for device". This shim lets those four ioctls succeed on such a device, as older kernels
 * effectively did.
 *
 *   gcc -shared -fPIC -O2 -o /tmp/libptymodem.so stubs/Device/ptymodem.c -ldl
 *   LD_PRELOAD=/tmp/libptymodem.so mono <program>.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && (errno == ENOTTY || errno == EINVAL) &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        errno = 0;
        return 0;
    }
    return ret;
}
