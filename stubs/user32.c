/*
 * Stand-in for Windows' user32.dll, for the tests under Mono on Linux: only keybd_event,
 * which KeyRobot calls. Each call appends one line, "<virtual-key code as two hex digits> down"
 * or "... up", to the file that the environment variable KEYBD_EVENT_LOG names.
 * The tests' project builds it to libuser32.so beside the test assembly, where Mono finds it.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

#define KEYEVENTF_KEYUP 2

void keybd_event(uint8_t bVk, uint8_t bScan, uint32_t dwFlags, uintptr_t dwExtraInfo)
{
	const char *path = getenv("KEYBD_EVENT_LOG");
	FILE *log;

	(void)bScan;
	(void)dwExtraInfo;
	if (path == NULL || (log = fopen(path, "a")) == NULL)
		return;
	fprintf(log, "%02X %s\n", bVk, (dwFlags & KEYEVENTF_KEYUP) ? "up" : "down");
	fclose(log);
}
