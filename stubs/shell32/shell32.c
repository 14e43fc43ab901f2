/*
 * Stand-in for ShellExecute of the Windows shell32.dll, which Mono lacks (the program imports it to
 * start its splash screen). Built by gcc during the build into libshell32.so beside the program;
 * the program's .config maps "shell32.dll" to it with a <dllmap>.
 *
 * It starts lpFile (found in lpDirectory, or as given) with lpParameters split at spaces, for the
 * verb "open" or no verb, and returns a value greater than 32 when it started it. Otherwise it
 * starts nothing and returns an error code of 32 or less, as ShellExecute does:
 * 2 = file not found, 5 = access denied, 31 = no program for the verb, 8 = out of memory.
 */
#include <errno.h>
#include <spawn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define SE_ERR_FNF 2
#define SE_ERR_ACCESSDENIED 5
#define SE_ERR_OOM 8
#define SE_ERR_NOASSOC 31
#define SE_STARTED 42
#define MAX_ARGS 64

extern char **environ;

intptr_t ShellExecute(void *hwnd, const char *lpVerb, const char *lpFile, const char *lpParameters,
                      const char *lpDirectory, int nShowCmd)
{
	char path[4096];
	char *params = NULL;
	char *argv[MAX_ARGS + 2];
	int argc = 0;
	pid_t pid;
	int rc;

	(void)hwnd;
	(void)nShowCmd;
	if (lpVerb != NULL && *lpVerb != '\0' && strcmp(lpVerb, "open") != 0) return SE_ERR_NOASSOC;
	if (lpFile == NULL || *lpFile == '\0') return SE_ERR_FNF;
	if (lpDirectory != NULL && *lpDirectory != '\0' && lpFile[0] != '/')
		snprintf(path, sizeof(path), "%s/%s", lpDirectory, lpFile);
	else
		snprintf(path, sizeof(path), "%s", lpFile);
	if (access(path, F_OK) != 0) return SE_ERR_FNF;
	if (access(path, X_OK) != 0) return SE_ERR_ACCESSDENIED;

	argv[argc++] = path;
	if (lpParameters != NULL && *lpParameters != '\0') {
		char *token;
		params = strdup(lpParameters);
		if (params == NULL) return SE_ERR_OOM;
		for (token = strtok(params, " "); token != NULL && argc < MAX_ARGS + 1; token = strtok(NULL, " "))
			argv[argc++] = token;
	}
	argv[argc] = NULL;
	rc = posix_spawn(&pid, path, NULL, NULL, argv, environ);
	free(params);
	if (rc == 0) return SE_STARTED;
	return rc == EACCES ? SE_ERR_ACCESSDENIED : (rc == ENOMEM ? SE_ERR_OOM : SE_ERR_FNF);
}
