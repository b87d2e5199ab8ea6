/* Stand-in for the Windows shell (shell32.dll), built as libshell32.so, where Mono finds the add-in's
   [DllImport("shell32.dll")]. ShellExecute opens nothing: it prints one line naming itself, the verb and the
   file, and answers as the shell does: 42 when the file is there, 2 (file not found) when it is not.
   The add-in joins paths with '\', which is read here as '/'. */
#include <stdio.h>
#include <unistd.h>

void *ShellExecute(void *hwnd, const char *operation, const char *file, const char *parameters, const char *directory, int showCommand)
{
	char path[4096];
	size_t i;

	for (i = 0; file[i] != '\0' && i < sizeof(path) - 1; i++)
		path[i] = ('\\' == file[i]) ? '/' : file[i];
	path[i] = '\0';
	if (0 != access(path, F_OK))
		return (void *)2;
	printf("ShellExecute (stand-in for the Windows shell) %s %s\n", operation, path);
	fflush(stdout);
	return (void *)42;
}
