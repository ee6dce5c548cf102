/* LD_PRELOAD shim used to run IxvoLin here with the device stand-ins in stubs/; not part of any real device.
   Mono's SerialPort cannot open a pseudo-terminal as it stands: the modem-line ioctls fail with ENOTTY and a pty
   refuses parity. This makes TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC succeed on a pty (TIOCMGET reports
   DTR|RTS|CTS|DSR|CD) and retries a tcsetattr that fails with EINVAL while PARENB is set without PARENB.
   Build: gcc -shared -fPIC -O2 -o libptyshim.so ptyshim.c -ldl */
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
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real_ioctl(fd, request, arg);
    if (r == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        errno = 0;
        return 0;
    }
    return r;
}

int tcsetattr(int fd, int actions, const struct termios *t)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    int r = real_tcsetattr(fd, actions, t);
    if (r == -1 && errno == EINVAL && (t->c_cflag & PARENB))
    {
        struct termios without = *t;
        without.c_cflag &= ~(PARENB | PARODD);
        r = real_tcsetattr(fd, actions, &without);
    }
    return r;
}
