/* Stand-in for the Windows shell's shell32.dll, built as libshell32.so: ShellExecuteEx prints the
   verb and file it is handed and succeeds only when that file exists. */
#include <stdio.h>
#include <unistd.h>

typedef struct
{
	unsigned int cbSize;
	unsigned int fMask;
	void *hwnd;
	const char *lpVerb;
	const char *lpFile;
} SHELLEXECUTEINFO;

int ShellExecuteEx( SHELLEXECUTEINFO *info )
{
	printf( "shell32 stand-in: %s \"%s\"\n", info->lpVerb, info->lpFile );
	fflush( stdout );
	return access( info->lpFile, F_OK ) == 0;
}
