/*
 * Stand-in for the DDE functions (DDEML) of the Windows user32.dll, which Mono lacks (the program
 * imports them in Ddeml.cs to drive a PDF reader over DDE). Built by gcc during the build into
 * libuser32dde.so beside the program; Hand.Fendevio.Lambda.dll.config maps "user32.dll" to it
 * with a <dllmap>.
 *
 * There is no DDE on this system, so no DDE server ever answers: an instance can be initialised
 * and string handles made, but DdeConnect finds no server and fails with
 * DMLERR_NO_CONV_ESTABLISHED, as DDEML does when no server answers; transactions and
 * disconnects on a conversation that was never opened fail.
 * DdeGetLastError returns an instance's last error and clears it, as DDEML does.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define DMLERR_NO_ERROR 0
#define DMLERR_DLL_NOT_INITIALIZED 0x4003
#define DMLERR_INVALIDPARAMETER 0x4006
#define DMLERR_NO_CONV_ESTABLISHED 0x400a
#define MAX_INSTANCES 64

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

void *DdeConnect(int idInst, void *hszService, void *hszTopic, void *pCC)
{
	(void)hszService;
	(void)hszTopic;
	(void)pCC;
	set_error(idInst, DMLERR_NO_CONV_ESTABLISHED);
	return NULL;
}

int DdeDisconnect(void *hConv)
{
	(void)hConv;
	return 0;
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
	(void)pData;
	(void)cbData;
	(void)hConv;
	(void)hszItem;
	(void)wFmt;
	(void)wType;
	(void)dwTimeout;
	if (pdwResult != NULL) *pdwResult = 0;
	return NULL;
}
