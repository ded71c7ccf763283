/*
 * Stand-in for the tester device: part of the serial link to the stand-in tester (stubs/tester.py).
 * Loaded with LD_PRELOAD into the client (Mono). A pseudo-terminal is not a serial port in two ways
 * that matter to the program:
 * - it has no modem lines: TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC fail with ENOTTY and Mono's
 *   SerialPort.Open() fails; these four are answered from a per-process copy of the lines, only
 *   when the real call fails with ENOTTY (every other ioctl goes to the real one untouched);
 * - it keeps unread input when closed, so the next client would read old answers; closing such a
 *   terminal (a tty without modem lines) first discards its unread input, as a serial port does.
 * Built by stubs/start-tester: cc -shared -fPIC -o libmodemlines.so modemlines.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

static int lines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
static int (*real_ioctl)(int, unsigned long, ...);

int ioctl(int fd, unsigned long request, ...)
{
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result != -1 || errno != ENOTTY || arg == 0)
        return result;
    switch (request)
    {
    case TIOCMGET: *(int *)arg = lines; return 0;
    case TIOCMSET: lines = *(int *)arg; return 0;
    case TIOCMBIS: lines |= *(int *)arg; return 0;
    case TIOCMBIC: lines &= ~*(int *)arg; return 0;
    }
    errno = ENOTTY;
    return result;
}

int close(int fd)
{
    static int (*real_close)(int);
    int saved = errno, modem;
    if (!real_close)
        real_close = (int (*)(int))dlsym(RTLD_NEXT, "close");
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    if (isatty(fd) && real_ioctl(fd, TIOCMGET, &modem) == -1 && errno == ENOTTY)
        tcflush(fd, TCIFLUSH);
    errno = saved;
    return real_close(fd);
}
