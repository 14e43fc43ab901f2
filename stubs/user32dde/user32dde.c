/*
 * Stand-in for the DDE functions (DDEML) of the Windows user32.dll, which Mono lacks (the program
 * imports them in Ddeml.cs to drive a PDF reader over DDE). Built by gcc during the build into
 * libuser32dde.so beside the program; Hand.Fendevio.Lambda.dll.config maps "user32.dll" to it
 * with a <dllmap>.
 *
 * There is no DDE on this system: a server (the PDF reader stand-in, stubs/pdfreader) offers a
 * service as a Unix socket named after it in the folder dde_folder() gives. DdeConnect connects to
 * the service's socket and sends the topic; where no server answers (within 5 seconds) or the server
 * refuses the topic, it fails with DMLERR_NO_CONV_ESTABLISHED, as DDEML does. DdeClientTransaction does XTYP_EXECUTE
 * only: it sends the command (4-byte length, bytes) and waits for the server's answer (one byte,
 * 1 = done); a refused or lost command fails with DMLERR_NOTPROCESSED, a server silent past the
 * timeout with DMLERR_EXECACKTIMEOUT. DdeDisconnect ends the conversation.
 * DdeGetLastError returns an instance's last error and clears it, as DDEML does.
 */
#include <errno.h>
#include <poll.h>
#include <pwd.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/un.h>
#include <unistd.h>

#define DMLERR_NO_ERROR 0
#define DMLERR_DLL_NOT_INITIALIZED 0x4003
#define DMLERR_EXECACKTIMEOUT 0x4002
#define DMLERR_INVALIDPARAMETER 0x4006
#define DMLERR_NOTPROCESSED 0x4009
#define DMLERR_NO_CONV_ESTABLISHED 0x400a
#define MAX_INSTANCES 64
#define CONNECT_TIMEOUT_MS 5000
#define XTYP_EXECUTE 0x4050
#define DDE_FACK 0x8000

/* A conversation: the instance and the socket of the server */
struct conv {
	int inst;
	int fd;
};

static int used[MAX_INSTANCES + 1];
static int last_error[MAX_INSTANCES + 1];

static int valid(int id)
{
	return id > 0 && id <= MAX_INSTANCES && used[id];
}

static void set_error(int id, int err)
{
	if (valid(id)) last_error[id] = err;
}

int DdeInitializeA(int *pidInst, void *pfnCallback, int afCmd, int ulRes)
{
	int id;

	(void)pfnCallback;
	(void)afCmd;
	(void)ulRes;
	if (pidInst == NULL) return DMLERR_INVALIDPARAMETER;
	if (*pidInst != 0) return valid(*pidInst) ? DMLERR_NO_ERROR : DMLERR_INVALIDPARAMETER;
	for (id = 1; id <= MAX_INSTANCES; id++) {
		if (!used[id]) {
			used[id] = 1;
			last_error[id] = DMLERR_NO_ERROR;
			*pidInst = id;
			return DMLERR_NO_ERROR;
		}
	}
	return DMLERR_DLL_NOT_INITIALIZED;
}

int DdeUninitialize(int idInst)
{
	if (!valid(idInst)) return 0;
	used[idInst] = 0;
	return 1;
}

void *DdeCreateStringHandleA(int idInst, const char *psz, int iCodePage)
{
	(void)iCodePage;
	if (!valid(idInst)) return NULL;
	if (psz == NULL) {
		set_error(idInst, DMLERR_INVALIDPARAMETER);
		return NULL;
	}
	return strdup(psz);
}

int DdeFreeStringHandle(int idInst, void *hsz)
{
	if (!valid(idInst) || hsz == NULL) return 0;
	free(hsz);
	return 1;
}

/* One byte of the server's answer, waiting up to ms milliseconds (signals of the runtime interrupt
   waits: they go on). 1 = done, 0 = refused or lost, -1 = no answer in time. */
static int answer_of(int fd, int ms)
{
	struct pollfd pfd;
	unsigned char answer = 0;
	int r;

	pfd.fd = fd;
	pfd.events = POLLIN;
	pfd.revents = 0;
	while ((r = poll(&pfd, 1, ms)) < 0 && errno == EINTR);
	if (r == 0) return -1;
	while ((r = (int)read(fd, &answer, 1)) < 0 && errno == EINTR);
	return r == 1 && answer == 1;
}

/* The folder of the DDE services (the servers make their sockets there) */
static void dde_folder(char *buf, size_t size)
{
	const char *tmp = getenv("TMPDIR");
	struct passwd *pw = getpwuid(getuid());
	snprintf(buf, size, "%s/dde-%s", tmp != NULL && *tmp ? tmp : "/tmp", pw != NULL ? pw->pw_name : "user");
}

void *DdeConnect(int idInst, void *hszService, void *hszTopic, void *pCC)
{
	char folder[sizeof ((struct sockaddr_un *)0)->sun_path];
	struct sockaddr_un addr;
	struct conv *c;
	int fd;

	(void)pCC;
	if (!valid(idInst)) return NULL;
	if (hszService == NULL || hszTopic == NULL) {
		set_error(idInst, DMLERR_INVALIDPARAMETER);
		return NULL;
	}
	dde_folder(folder, sizeof folder);
	memset(&addr, 0, sizeof addr);
	addr.sun_family = AF_UNIX;
	snprintf(addr.sun_path, sizeof addr.sun_path, "%s/%s", folder, (const char *)hszService);
	fd = socket(AF_UNIX, SOCK_STREAM, 0);
	if (fd < 0 || connect(fd, (struct sockaddr *)&addr, sizeof addr) != 0
		|| send(fd, hszTopic, strlen(hszTopic), MSG_NOSIGNAL) < 0 || send(fd, "\n", 1, MSG_NOSIGNAL) != 1
		|| answer_of(fd, CONNECT_TIMEOUT_MS) != 1 || (c = malloc(sizeof *c)) == NULL) {
		if (fd >= 0) close(fd);
		set_error(idInst, DMLERR_NO_CONV_ESTABLISHED);
		return NULL;
	}
	c->inst = idInst;
	c->fd = fd;
	return c;
}

int DdeDisconnect(void *hConv)
{
	struct conv *c = hConv;

	if (c == NULL) return 0;
	close(c->fd);
	free(c);
	return 1;
}

int DdeGetLastError(int idInst)
{
	int err;

	if (!valid(idInst)) return DMLERR_DLL_NOT_INITIALIZED;
	err = last_error[idInst];
	last_error[idInst] = DMLERR_NO_ERROR;
	return err;
}

void *DdeClientTransaction(const unsigned char *pData, int cbData, void *hConv, void *hszItem, int wFmt,
                           int wType, int dwTimeout, int *pdwResult)
{
	struct conv *c = hConv;
	unsigned int size;
	int answer;

	(void)hszItem;
	(void)wFmt;
	if (pdwResult != NULL) *pdwResult = 0;
	if (c == NULL) return NULL;
	if (wType != XTYP_EXECUTE || pData == NULL || cbData < 0) {
		set_error(c->inst, DMLERR_INVALIDPARAMETER);
		return NULL;
	}
	/* the command ends at its first NUL */
	size = (unsigned int)strnlen((const char *)pData, (size_t)cbData);
	if (send(c->fd, &size, sizeof size, MSG_NOSIGNAL) != sizeof size || send(c->fd, pData, size, MSG_NOSIGNAL) != (ssize_t)size) {
		set_error(c->inst, DMLERR_NOTPROCESSED);
		return NULL;
	}
	answer = answer_of(c->fd, dwTimeout);
	if (answer != 1) {
		set_error(c->inst, answer < 0 ? DMLERR_EXECACKTIMEOUT : DMLERR_NOTPROCESSED);
		return NULL;
	}
	if (pdwResult != NULL) *pdwResult = DDE_FACK;
	return (void *)1;
}
