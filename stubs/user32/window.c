/* Stands in for user32's window lookup (FindWindow): finds the windows listed in the desktop's windows.txt. */
#include "desktop.h"

#include <stdlib.h>
#include <string.h>
#include <strings.h>

HWND FindWindowA(const char *lpClassName, const char *lpWindowName)
{
    FILE *file = desktop_open("windows.txt");
    if (file == NULL)
        return 0;
    char *line = NULL;
    size_t size = 0;
    HWND handle = DESKTOP_FIRST_WINDOW;
    HWND found = 0;
    while (found == 0 && desktop_read_line(file, &line, &size) >= 0) {
        handle++;
        char *windowName = strchr(line, '\t');
        if (windowName != NULL)
            *windowName++ = '\0';
        else
            windowName = "";
        if ((lpClassName == NULL || strcasecmp(lpClassName, line) == 0)
            && (lpWindowName == NULL || strcasecmp(lpWindowName, windowName) == 0))
            found = handle;
    }
    free(line);
    desktop_close(file);
    return found;
}

HWND FindWindow(const char *lpClassName, const char *lpWindowName)
{
    return FindWindowA(lpClassName, lpWindowName);
}
