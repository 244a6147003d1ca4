/*
 * Stand-in for the modem lines and serial driver settings of the meter's USB-serial bridge.
 *
 * The meter stand-in is reached through a pseudo-terminal (socat), and a pseudo-terminal has no
 * modem lines and no serial driver, so it answers ENOTTY where Mono's SerialPort.Open() asks for
 * them (DTR/RTS, and the custom divisor for 3,000,000 baud). Loaded with LD_PRELOAD, this library
 * turns exactly those answers into success: TIOCMGET reports DSR, CTS and CD; TIOCGSERIAL gives a
 * zeroed serial_struct; TIOCMSET, TIOCMBIS, TIOCMBIC and TIOCSSERIAL are taken as done.
 * Every other ioctl, and these on a real serial port, go through unchanged.
 *
 * Build: gcc -shared -fPIC -O2 -o libserialshim.so serialshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <linux/serial.h>

typedef int (*ioctl_fn)(int, unsigned long, void *);

int ioctl(int fd, unsigned long request, ...)
{
    static ioctl_fn real_ioctl;
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);

    if (!real_ioctl)
        real_ioctl = (ioctl_fn)dlsym(RTLD_NEXT, "ioctl");

    result = real_ioctl(fd, request, arg);
    if (result == 0 || errno != ENOTTY)
        return result;

    switch (request)
    {
    case TIOCMGET:
        *(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;
        return 0;
    case TIOCGSERIAL:
        memset(arg, 0, sizeof(struct serial_struct));
        return 0;
    case TIOCMSET:
    case TIOCMBIS:
    case TIOCMBIC:
    case TIOCSSERIAL:
        return 0;
    default:
        return result;
    }
}
