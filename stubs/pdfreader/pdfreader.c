/*
 * Stand-in for the PDF reader that help (ShowHelp: 目次, F1) starts and drives over DDE. The reader
 * (Adobe Reader on a PC) is a host program that is not on this machine. Built by gcc during the build
 * into "pdfreader" beside the program; to be found, it is registered where ShowHelp looks for the
 * reader (see the README).
 *
 * Started with a PDF file, it offers the DDE service "AcroviewR11", topic "Control", through the DDE
 * stand-in (stubs/user32dde): a Unix socket of that name in the folder dde_folder() gives. It carries
 * out the commands [DocOpen("file")] and [DocGoTo(NULL, page)] (page counted from 0; a page before
 * the first shows the first) and shows what it has open by writing it to "pdfreader.view" beside
 * itself: the file, a tab, the page counted from 1. Where a reader already offers the service, it leaves the work to that one and ends, as a
 * second start of the reader does. It ends when no conversation has come for 10 seconds, and gives up
 * a conversation whose client has been silent that long.
 */
#include <poll.h>
#include <pwd.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <sys/un.h>
#include <unistd.h>

#define SERVICE "AcroviewR11"
#define TOPIC "Control"
#define IDLE_MS 10000

static char view_path[4096];
static char open_file[4096];

/* The folder of the DDE services: as in stubs/user32dde */
static void dde_folder(char *buf, size_t size)
{
	const char *tmp = getenv("TMPDIR");
	struct passwd *pw = getpwuid(getuid());
	snprintf(buf, size, "%s/dde-%s", tmp != NULL && *tmp ? tmp : "/tmp", pw != NULL ? pw->pw_name : "user");
}

/* n bytes of a conversation; a client silent for IDLE_MS is given up */
static int read_all(int fd, void *buf, size_t n)
{
	size_t got = 0;
	while (got < n) {
		struct pollfd pfd = { fd, POLLIN, 0 };
		ssize_t r;
		if (poll(&pfd, 1, IDLE_MS) <= 0) return -1;
		r = read(fd, (char *)buf + got, n - got);
		if (r <= 0) return -1;
		got += (size_t)r;
	}
	return 0;
}

static void show(int page)
{
	FILE *f = fopen(view_path, "w");
	if (f == NULL) return;
	fprintf(f, "%s\t%d\n", open_file, page + 1);
	fclose(f);
}

/* One execute string: its bracketed commands in order. Returns 1 if all were understood. */
static int execute(const char *cmd)
{
	int ok = 1;
	const char *p = cmd;
	while ((p = strchr(p, '[')) != NULL) {
		const char *end = strchr(p, ']');
		int page;
		if (end == NULL) return 0;
		if (strncmp(p, "[DocOpen(\"", 10) == 0) {
			const char *q = strchr(p + 10, '"');
			size_t n = q == NULL ? 0 : (size_t)(q - (p + 10));
			if (q == NULL || q > end || n >= sizeof open_file) return 0;
			memcpy(open_file, p + 10, n);
			open_file[n] = '\0';
			if (access(open_file, R_OK) != 0) {
				open_file[0] = '\0';
				ok = 0;
			} else {
				show(0);
			}
		} else if (sscanf(p, "[DocGoTo(NULL, %d)]", &page) == 1 && open_file[0] != '\0') {
			show(page < 0 ? 0 : page);
		} else {
			ok = 0;
		}
		p = end + 1;
	}
	return ok;
}

/* A conversation: the topic, then execute strings (4-byte length, bytes); each answered by one byte (1 = done) */
static void converse(int fd)
{
	char topic[64];
	unsigned char yes = 1, no = 0;
	size_t n = 0;

	while (n < sizeof topic - 1 && read_all(fd, &topic[n], 1) == 0 && topic[n] != '\n') n++;
	topic[n] = '\0';
	if (strcmp(topic, TOPIC) != 0) {
		send(fd, &no, 1, MSG_NOSIGNAL);
		return;
	}
	send(fd, &yes, 1, MSG_NOSIGNAL);
	for (;;) {
		unsigned int size;
		char *data;
		int ok;
		if (read_all(fd, &size, sizeof size) != 0 || size > 65536) return;
		data = calloc(1, size + 1);
		if (data == NULL || read_all(fd, data, size) != 0) {
			free(data);
			return;
		}
		ok = execute(data);
		free(data);
		send(fd, ok ? &yes : &no, 1, MSG_NOSIGNAL);
	}
}

int main(int argc, char **argv)
{
	char folder[4096], exe[4096];
	struct sockaddr_un addr;
	int server, probe;
	ssize_t n;

	n = readlink("/proc/self/exe", exe, sizeof exe - 1);
	if (n <= 0) return 1;
	exe[n] = '\0';
	*strrchr(exe, '/') = '\0';
	snprintf(view_path, sizeof view_path, "%s/pdfreader.view", exe);

	dde_folder(folder, sizeof folder);
	mkdir(folder, 0700);
	memset(&addr, 0, sizeof addr);
	addr.sun_family = AF_UNIX;
	snprintf(addr.sun_path, sizeof addr.sun_path, "%s/%s", folder, SERVICE);

	/* A reader already offers the service: it shows the file */
	probe = socket(AF_UNIX, SOCK_STREAM, 0);
	if (connect(probe, (struct sockaddr *)&addr, sizeof addr) == 0) {
		close(probe);
		return 0;
	}
	close(probe);
	unlink(addr.sun_path);
	server = socket(AF_UNIX, SOCK_STREAM, 0);
	if (bind(server, (struct sockaddr *)&addr, sizeof addr) != 0 || listen(server, 4) != 0) return 1;

	/* a window program: it writes nothing to the output of the program that started it */
	freopen("/dev/null", "w", stdout);
	freopen("/dev/null", "w", stderr);
	if (argc > 1 && strlen(argv[1]) < sizeof open_file && access(argv[1], R_OK) == 0) {
		strcpy(open_file, argv[1]);
		show(0);
	}
	for (;;) {
		struct pollfd pfd = { server, POLLIN, 0 };
		int conv;
		if (poll(&pfd, 1, IDLE_MS) <= 0) break;
		conv = accept(server, NULL, NULL);
		if (conv < 0) continue;
		converse(conv);
		close(conv);
	}
	unlink(addr.sun_path);
	close(server);
	return 0;
}
