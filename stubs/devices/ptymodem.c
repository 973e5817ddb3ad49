/* Stands in for the modem-control lines of a serial port, for the device stand-in
   (stubs/devices): LD_PRELOAD library. Mono's SerialPort.Open sets DTR/RTS with the
   ioctls TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC, which a pseudo-terminal refuses. On a pty
   these four are answered as by a port with no modem lines wired: the output lines keep
   what was set, the input lines (CTS, DSR, CD, RI) read low. A pty has no parity bit either:
   the kernel drops PARENB from its settings and glibc's tcsetattr then reports EINVAL (on the
   second open of the same pty), so tcsetattr on a pty passes the settings on without parity.
   Every other call passes on unchanged.
   Build: gcc -shared -fPIC -O2 -o ptymodem.so ptymodem.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <termios.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

static int lines[1024];

static int is_pty(int fd)
{
    struct stat st;
    /* Unix98 pty slaves have majors 136..143, the master side is /dev/ptmx (5, 2). */
    return fd >= 0 && fd < 1024 && fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) &&
           ((major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143) || st.st_rdev == makedev(5, 2));
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    if ((request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC) && is_pty(fd))
    {
        int *bits = arg, out = TIOCM_DTR | TIOCM_RTS;
        switch (request)
        {
            case TIOCMGET: *bits = lines[fd]; break;
            case TIOCMSET: lines[fd] = *bits & out; break;
            case TIOCMBIS: lines[fd] |= *bits & out; break;
            case TIOCMBIC: lines[fd] &= ~*bits; break;
        }
        return 0;
    }
    return real(fd, request, arg);
}

int tcsetattr(int fd, int action, const struct termios *t)
{
    static int (*real)(int, int, const struct termios *);
    struct termios p = *t;
    if (!real) real = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    if (is_pty(fd)) p.c_cflag &= ~(PARENB | PARODD);
    return real(fd, action, &p);
}
