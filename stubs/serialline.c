/* Board stand-in, serial line part: an LD_PRELOAD library that lets Mono's SerialPort use the
 * pseudo-terminal that stands in for the board's cable, as if it were a real UART.
 * - A pty has no modem lines: where ioctl fails with ENOTTY, TIOCMGET/TIOCMSET keep the bits in a
 *   variable, and each value set is appended as a decimal line to the file named by $MODEM_LINES,
 *   where the board stand-in reads DTR and RTS.
 * - A pty drops PARENB: where tcsetattr fails with EINVAL and PARENB was asked, it is asked again
 *   without PARENB.
 */

#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/ioctl.h>
#include <termios.h>

static int modem_bits;

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int result;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	result = real_ioctl(fd, request, arg);
	if (result == -1 && errno == ENOTTY && request == TIOCMGET)
	{
		*(int *)arg = modem_bits;
		return 0;
	}
	if (result == -1 && errno == ENOTTY && request == TIOCMSET)
	{
		const char *name = getenv("MODEM_LINES");
		FILE *lines = name ? fopen(name, "a") : NULL;

		modem_bits = *(int *)arg;
		if (lines)
		{
			fprintf(lines, "%d\n", modem_bits);
			fclose(lines);
		}
		return 0;
	}
	return result;
}

int tcsetattr(int fd, int optional_actions, const struct termios *termios_p)
{
	static int (*real_tcsetattr)(int, int, const struct termios *);
	struct termios without_parity;
	int result;

	if (!real_tcsetattr)
		real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
	result = real_tcsetattr(fd, optional_actions, termios_p);
	if (result == -1 && errno == EINVAL && (termios_p->c_cflag & PARENB))
	{
		without_parity = *termios_p;
		without_parity.c_cflag &= ~PARENB;
		result = real_tcsetattr(fd, optional_actions, &without_parity);
	}
	return result;
}
