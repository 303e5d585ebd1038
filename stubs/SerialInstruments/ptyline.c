/* Stand-in for the modem-line call of Mono's serial port helper (set_signal of MonoPosixHelper,
   which Mono's SerialPort calls on every Open to set DTR and RTS). A pseudo-terminal has no modem
   lines: Linux 5.3 and later answer TIOCMGET on it with ENOTTY, which Mono 6.8 takes for an error
   (later Mono takes it, as EINVAL before, for a pseudo-terminal: done, nothing to set). */
#include <errno.h>
#include <sys/ioctl.h>

/* Mono's SerialSignal codes for DTR and RTS, the two lines SerialPort sets. */
enum { SIGNAL_DTR = 8, SIGNAL_RTS = 16 };

int set_signal(int fd, int signal, int value)
{
    int signals, line = signal == SIGNAL_DTR ? TIOCM_DTR : TIOCM_RTS;
    if (signal != SIGNAL_DTR && signal != SIGNAL_RTS)
        return -1;
    if (ioctl(fd, TIOCMGET, &signals) == -1)
        return (errno == EINVAL || errno == ENOTTY) ? 1 : -1;
    signals = value ? (signals | line) : (signals & ~line);
    return ioctl(fd, TIOCMSET, &signals) == -1 ? -1 : 1;
}
