/*
 * Stand-in for the Windows calls of src/Informatix/MgFuncs/Win32API.cs (user32.dll and
 * kernel32.dll), which Mono sends here through Informatix.MgFuncs.dll.config.
 *
 * Its desktop holds one top-level window for each running stand-in CAD session
 * (stubs/microgds, registered as ${TMPDIR:-/tmp}/MicroGDS/<pid> holding the drawing's path):
 * handle = the session's pid, title "MicroGDS - <drawing file name>", class "MicroGDS",
 * owned by that process, whose main thread id is its pid.
 */
#include <dirent.h>
#include <signal.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/syscall.h>
#include <unistd.h>

typedef int (*EnumWindowsProc)(intptr_t hWnd, int lParam);

static void session_dir(char *buf, size_t n)
{
	const char *tmp = getenv("TMPDIR");
	snprintf(buf, n, "%s/MicroGDS", (tmp && *tmp) ? tmp : "/tmp");
}

/* Reads the drawing path of session hWnd; 0 when it is not registered or its process is gone. */
static int session_drawing(intptr_t hWnd, char *path, size_t n)
{
	char dir[4096], reg[4200];
	FILE *f;
	size_t len;

	if (hWnd <= 0 || hWnd > INT32_MAX || kill((pid_t)hWnd, 0) != 0)
		return 0;
	session_dir(dir, sizeof dir);
	snprintf(reg, sizeof reg, "%s/%ld", dir, (long)hWnd);
	f = fopen(reg, "r");
	if (!f)
		return 0;
	len = fread(path, 1, n - 1, f);
	fclose(f);
	path[len] = '\0';
	path[strcspn(path, "\r\n")] = '\0';
	return 1;
}

static int copy_text(const char *text, char *buf, int max)
{
	int len = (int)strlen(text);
	if (max <= 0)
		return 0;
	if (len > max - 1)
		len = max - 1;
	memcpy(buf, text, len);
	buf[len] = '\0';
	return len;
}

int EnumWindows(EnumWindowsProc proc, int lParam)
{
	char dir[4096], path[4096], *end;
	struct dirent *e;
	DIR *d;
	long pid;

	session_dir(dir, sizeof dir);
	d = opendir(dir);
	if (!d)
		return 1;
	while ((e = readdir(d)) != NULL) {
		pid = strtol(e->d_name, &end, 10);
		if (*end != '\0' || !session_drawing(pid, path, sizeof path))
			continue;
		if (!proc(pid, lParam))
			break;
	}
	closedir(d);
	return 1;
}

int GetWindowThreadProcessId(intptr_t hWnd, int *lpdwProcessId)
{
	char path[4096];
	if (!session_drawing(hWnd, path, sizeof path))
		return 0;
	if (lpdwProcessId)
		*lpdwProcessId = (int)hWnd;
	return (int)hWnd;
}

int GetWindowTextA(intptr_t hWnd, char *lpString, int nMaxCount)
{
	char path[4096], title[4200];
	const char *name;
	if (!session_drawing(hWnd, path, sizeof path))
		return copy_text("", lpString, nMaxCount);
	name = strrchr(path, '/');
	snprintf(title, sizeof title, "MicroGDS - %s", name ? name + 1 : path);
	return copy_text(title, lpString, nMaxCount);
}

int GetClassNameA(intptr_t hWnd, char *lpClassName, int nMaxCount)
{
	char path[4096];
	if (!session_drawing(hWnd, path, sizeof path))
		return copy_text("", lpClassName, nMaxCount);
	return copy_text("MicroGDS", lpClassName, nMaxCount);
}

int IsWindow(intptr_t hWnd)
{
	char path[4096];
	return session_drawing(hWnd, path, sizeof path);
}

int SetForegroundWindow(intptr_t hWnd)
{
	return IsWindow(hWnd);
}

int AttachThreadInput(int idAttach, int idAttachTo, int fAttach)
{
	return idAttachTo > 0 && kill(idAttachTo, 0) == 0;
}

int GetCurrentThreadId(void)
{
	return (int)syscall(SYS_gettid);
}
