/* Stand-in for a serial line's modem signals, preloaded (LD_PRELOAD) into the program.
 * A pseudo-terminal, as the stand-in device opens, has no modem lines: Mono's SerialPort.Open
 * sets RTS with ioctl(TIOCMGET/TIOCMSET), which fail there with ENOTTY. Every ioctl goes to the
 * real one; only when TIOCMGET or TIOCMSET fails with ENOTTY does this report success with no
 * lines set. Build: gcc -shared -fPIC -o ptyserial.so ptyserial.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
