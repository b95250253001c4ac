/* stand-in for the Windows kernel32 stream calls where there is no NTFS:
   stream NAME of file F is kept as the file F:NAME in F's folder */
#include <dirent.h>
#include <libgen.h>
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef struct { long long size; char name[296]; } stream_data;
typedef struct { DIR *dir; char prefix[300]; } stream_find;

int DeleteFile(const char *path)
{
	return 0 == unlink(path);
}

void *FindFirstStream(const char *path, int level, stream_data *data, int flags)
{
	char base[PATH_MAX], dir[PATH_MAX];
	if (0 != access(path, F_OK))
		return (void *)-1;
	stream_find *find = malloc(sizeof *find);
	sprintf(find->prefix, "%.298s:", basename(strcpy(base, path)));
	find->dir = opendir(dirname(strcpy(dir, path)));
	strcpy(data->name, "::$DATA");
	return find;
}

int FindNextStream(stream_find *find, stream_data *data)
{
	struct dirent *entry;
	size_t len = strlen(find->prefix);
	while ((entry = readdir(find->dir)))
		if (0 == strncmp(entry->d_name, find->prefix, len))
			return sprintf(data->name, ":%.280s:$DATA", entry->d_name + len);
	return 0;
}

int FindClose(stream_find *find)
{
	closedir(find->dir);
	free(find);
	return 1;
}
