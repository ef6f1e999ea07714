/*
 * Stand-in for the native MOXA PComm serial library (PCOMM.dll) that PCCOMM.cs imports with
 * [DllImport("PCOMM")], together with the vending controller on the other end of the cable.
 * No serial device is touched: every port is a queue in memory, and a frame written to a port is
 * answered at once by the controller emulation below, which puts its reply into that port's input
 * queue for sio_iqueue/sio_getch to hand out.
 *
 * Built as libPCOMM.so (stubs/Native.targets); Mono finds it through the dllmap in
 * 002_LanguageCoreU/LanguageCoreU.dll.config.
 *
 * Environment:
 *   PCOMM_PORTS        comma list of port numbers that exist and open (default "1"). sio_open of
 *                      any other port answers SIO_BADPORT and leaves it closed, so the sio_ioctl
 *                      that PCCOMM.Start / sio_open_COM calls next answers SIO_BADPORT (non-zero)
 *                      and PCCOMM opens the COM picker (MainUIManager.OpenCOMSelectPanel).
 *   PCOMM_FAIL_AISLES  comma list of aisle names (as the kiosk names them, e.g. "13") whose
 *                      dispense fails (default none): the motor turns but nothing drops.
 *
 * Frames (PCCOMM.getCommand): 02 20 CMD [P0 [P1]] 03 CK, where CK is the XOR of every byte before
 * it. The controller answers with the same checksum rule. Emulation rules, per open port:
 *   - A frame whose head is not 02, address not 20, second to last byte not 03 or checksum wrong
 *     is ignored (no reply), as is any command not listed here.
 *   - 10 30 34, check the drop-detect board: reply 02 30 12 30 34 03 27 (board normal).
 *   - 27 2X 2Y, vend aisle "XY" (X and Y are the low nibbles, written as lowercase hex digits):
 *     no reply; the motor of that aisle starts one turn. The goods drop at the end of the turn
 *     unless the aisle is in PCOMM_FAIL_AISLES.
 *   - 20, run status poll: while a turn is under way it ends, and the reply is
 *     02 02 30 26 03 15 (motor turned one circle); with no turn under way the reply is
 *     02 02 30 20 03 13 (motor present).
 *   - 14 30 30, ask the drop sensor: reply 02 30 14 30 31 03 24 (goods dropped) when the last
 *     finished turn dropped goods, else 02 30 14 30 30 03 25 (nothing dropped). The sensor is reset
 *     by the question, so asking again answers "nothing dropped".
 * The 5-byte "can receive" reply (02 30 20 03 11) is never sent: PCCOMM's reader only closes a
 * frame at 6 or 7 bytes (PCCOMM.cs:225-234), so a 5-byte reply would swallow the next one.
 *
 * API behaviour (MOXA PComm conventions):
 *   sio_getch answers SIO_NODATA (-4) on an empty queue; PCCOMM drops that byte (0xFC).
 *   sio_flush func 0 or 2 empties the input queue; output is "sent" at once, so there is no
 *   output queue to empty. Every call on a port that is not open answers SIO_BADPORT.
 *   sio_read's buffer is marshalled by PCCOMM.cs as `out string`, so it takes a char ** and hands
 *   back a malloc'ed NUL-terminated copy that the runtime frees.
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

#define SIO_OK 0
#define SIO_BADPORT (-1)
#define SIO_NODATA (-4)

#define MAX_PORTS 256
#define QUEUE_SIZE 1024

struct port {
	int open;
	unsigned char in[QUEUE_SIZE];
	int in_len;
	int turning;          /* a vend turn is under way */
	int turn_drops;       /* that turn drops the goods */
	int dropped;          /* the last finished turn dropped goods (drop sensor) */
};

static struct port ports[MAX_PORTS];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* Is name in the comma list held by env variable var (or def when unset)? */
static int in_env_list(const char *var, const char *def, const char *name)
{
	const char *list = getenv(var);
	if (list == NULL)
		list = def;
	size_t n = strlen(name);
	const char *p = list;
	while (*p) {
		while (*p == ' ' || *p == ',')
			p++;
		const char *e = p;
		while (*e && *e != ',')
			e++;
		const char *t = e;
		while (t > p && t[-1] == ' ')
			t--;
		if ((size_t)(t - p) == n && n > 0 && strncasecmp(p, name, n) == 0)
			return 1;
		p = e;
	}
	return 0;
}

static struct port *get_open(int port)
{
	if (port < 0 || port >= MAX_PORTS || !ports[port].open)
		return NULL;
	return &ports[port];
}

/* Queues a controller reply: the given bytes, then tail 03, then the XOR checksum. */
static void reply(struct port *p, const unsigned char *body, int n)
{
	unsigned char frame[16];
	unsigned char ck = 0;
	memcpy(frame, body, n);
	frame[n++] = 0x03;
	for (int i = 0; i < n; i++)
		ck ^= frame[i];
	frame[n++] = ck;
	if (p->in_len + n > QUEUE_SIZE)
		return; /* overrun: the bytes are lost, as on a real UART */
	memcpy(p->in + p->in_len, frame, n);
	p->in_len += n;
}

/* The controller reads one frame the kiosk wrote and answers it (rules in the top comment). */
static void controller(struct port *p, const unsigned char *f, int n)
{
	unsigned char ck = 0;
	if (n < 5 || f[0] != 0x02 || f[1] != 0x20 || f[n - 2] != 0x03)
		return;
	for (int i = 0; i < n - 1; i++)
		ck ^= f[i];
	if (ck != f[n - 1])
		return;
	unsigned char cmd = f[2];
	const unsigned char *par = f + 3;
	int npar = n - 5;

	if (cmd == 0x10 && npar == 2 && par[0] == 0x30 && par[1] == 0x34) {
		static const unsigned char normal[] = { 0x02, 0x30, 0x12, 0x30, 0x34 };
		reply(p, normal, sizeof normal);
	}
	else if (cmd == 0x27 && npar == 2) {
		static const char hex[] = "0123456789abcdef";
		char aisle[3] = { hex[par[0] & 0x0F], hex[par[1] & 0x0F], 0 };
		p->turning = 1;
		p->turn_drops = !in_env_list("PCOMM_FAIL_AISLES", "", aisle);
	}
	else if (cmd == 0x20 && npar == 0) {
		unsigned char status[] = { 0x02, 0x02, 0x30, 0x20 };
		if (p->turning) {
			p->turning = 0;
			p->dropped = p->turn_drops;
			status[3] = 0x26;
		}
		reply(p, status, sizeof status);
	}
	else if (cmd == 0x14 && npar == 2 && par[0] == 0x30 && par[1] == 0x30) {
		unsigned char drop[] = { 0x02, 0x30, 0x14, 0x30, (unsigned char)(p->dropped ? 0x31 : 0x30) };
		p->dropped = 0;
		reply(p, drop, sizeof drop);
	}
}

/* Takes up to len bytes from the input queue, stopping after term when term >= 0. */
static int take(struct port *p, unsigned char *buf, int len, int term)
{
	int n = 0;
	while (n < len && n < p->in_len) {
		buf[n] = p->in[n];
		n++;
		if (term >= 0 && buf[n - 1] == (unsigned char)term)
			break;
	}
	memmove(p->in, p->in + n, p->in_len - n);
	p->in_len -= n;
	return n;
}

int sio_open(int port)
{
	char name[16];
	int r = SIO_BADPORT;
	if (port < 0 || port >= MAX_PORTS)
		return SIO_BADPORT;
	snprintf(name, sizeof name, "%d", port);
	pthread_mutex_lock(&lock);
	if (ports[port].open) {
		r = SIO_OK;
	}
	else if (in_env_list("PCOMM_PORTS", "1", name)) {
		memset(&ports[port], 0, sizeof ports[port]);
		ports[port].open = 1;
		r = SIO_OK;
	}
	pthread_mutex_unlock(&lock);
	return r;
}

int sio_close(int port)
{
	int r = SIO_BADPORT;
	pthread_mutex_lock(&lock);
	struct port *p = get_open(port);
	if (p) {
		p->open = 0;
		r = SIO_OK;
	}
	pthread_mutex_unlock(&lock);
	return r;
}

/* baud and mode (e.g. 12, BIT_8|STOP_1|P_NONE) need no line setup in memory. */
int sio_ioctl(int port, int baud, int mode)
{
	(void)baud;
	(void)mode;
	pthread_mutex_lock(&lock);
	int r = get_open(port) ? SIO_OK : SIO_BADPORT;
	pthread_mutex_unlock(&lock);
	return r;
}

int sio_read(int port, char **buf, int len)
{
	int r = SIO_BADPORT;
	*buf = NULL;
	pthread_mutex_lock(&lock);
	struct port *p = get_open(port);
	if (p) {
		char *s = malloc((len > 0 ? len : 0) + 1);
		r = len > 0 ? take(p, (unsigned char *)s, len, -1) : 0;
		s[r] = 0;
		*buf = s;
	}
	pthread_mutex_unlock(&lock);
	return r;
}

int sio_getch(int port)
{
	int r;
	unsigned char c;
	pthread_mutex_lock(&lock);
	struct port *p = get_open(port);
	if (p == NULL)
		r = SIO_BADPORT;
	else if (take(p, &c, 1, -1) == 1)
		r = c;
	else
		r = SIO_NODATA;
	pthread_mutex_unlock(&lock);
	if (r == SIO_NODATA)
		usleep(1000); /* about one byte time at 9600 baud: a caller spinning on an empty queue does not burn a core */
	return r;
}

int sio_write(int port, const unsigned char *buf, int len)
{
	int r = SIO_BADPORT;
	pthread_mutex_lock(&lock);
	struct port *p = get_open(port);
	if (p) {
		controller(p, buf, len);
		r = len;
	}
	pthread_mutex_unlock(&lock);
	return r;
}

int sio_iqueue(int port)
{
	pthread_mutex_lock(&lock);
	struct port *p = get_open(port);
	int r = p ? p->in_len : SIO_BADPORT;
	pthread_mutex_unlock(&lock);
	return r;
}

/* func: 0 input queue, 1 output queue, 2 both. */
int sio_flush(int port, int func)
{
	pthread_mutex_lock(&lock);
	struct port *p = get_open(port);
	int r = p ? SIO_OK : SIO_BADPORT;
	if (p && (func == 0 || func == 2))
		p->in_len = 0;
	pthread_mutex_unlock(&lock);
	return r;
}

/* Block write with a timeout in ticks; the emulated line never stalls, so it is sio_write. */
int sio_putb_x(int port, const unsigned char *buf, int len, int tick)
{
	(void)tick;
	return sio_write(port, buf, len);
}

/* Reads a line: up to len bytes, ending with the byte term, from what the queue holds now. */
int sio_linput(int port, unsigned char *buf, int len, int term)
{
	int r = SIO_BADPORT;
	pthread_mutex_lock(&lock);
	struct port *p = get_open(port);
	if (p)
		r = take(p, buf, len, term & 0xFF);
	pthread_mutex_unlock(&lock);
	return r;
}
