/*
 * Stand-in for Windows' winmm.dll (PlaySound), which does not exist under Mono.
 * It plays nothing: each call appends the sound's file name, one line a call,
 * to winmm.log in the working directory, and returns TRUE.
 * The build compiles it into the output folder as libwinmm.so.
 */
#include <stdio.h>

int PlaySound(const char *name, void *module, int flags)
{
	FILE *log = fopen("winmm.log", "a");

	(void)module;
	(void)flags;
	if (log == NULL)
		return 0;
	fprintf(log, "%s\n", name ? name : "");
	fclose(log);
	return 1;
}
