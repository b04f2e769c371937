/*
 * Stand-in for the Windows file-name rules inside native GDI+ (libgdiplus) on Linux. Mono's MONO_IOMAP reads a
 * backslash in a path as a folder separator for managed file calls only; pictures are loaded and saved by
 * libgdiplus through fopen, so this wraps fopen to do the same. Loaded into the program with LD_PRELOAD.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

FILE *fopen(const char *path, const char *mode)
{
	static FILE *(*real_fopen)(const char *, const char *);
	if (real_fopen == NULL)
		real_fopen = (FILE *(*)(const char *, const char *))dlsym(RTLD_NEXT, "fopen");
	if (path == NULL || strchr(path, '\\') == NULL)
		return real_fopen(path, mode);
	char *unix_path = strdup(path);
	for (char *c = unix_path; *c; c++)
		if (*c == '\\')
			*c = '/';
	FILE *file = real_fopen(unix_path, mode);
	free(unix_path);
	return file;
}
