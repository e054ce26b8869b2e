/* Stands in for user32's window messages (RegisterWindowMessage, SendNotifyMessage): message names get ids from
   0xC000 in the desktop's message-names.txt; each message sent is written to the desktop's messages.log. */
#include "desktop.h"

#include <errno.h>
#include <stdlib.h>
#include <strings.h>

UINT RegisterWindowMessageA(const char *lpString)
{
    if (lpString == NULL || lpString[0] == '\0') {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    FILE *file = desktop_open("message-names.txt");
    if (file == NULL)
        return 0;
    char *line = NULL;
    size_t size = 0;
    UINT id = DESKTOP_FIRST_MESSAGE_ID;
    BOOL found = 0;
    while (!found && desktop_read_line(file, &line, &size) >= 0) {
        if (strcasecmp(line, lpString) == 0)
            found = 1;
        else
            id++;
    }
    if (!found)
        fprintf(file, "%s\n", lpString);
    free(line);
    desktop_close(file);
    return id;
}

UINT RegisterWindowMessage(const char *lpString)
{
    return RegisterWindowMessageA(lpString);
}

BOOL SendNotifyMessage(HWND hWnd, UINT Msg, WPARAM wParam, LPARAM lParam)
{
    return desktop_deliver("SendNotifyMessage", hWnd, Msg, wParam, lParam);
}

BOOL SendNotifyMessageA(HWND hWnd, UINT Msg, WPARAM wParam, LPARAM lParam)
{
    return SendNotifyMessage(hWnd, Msg, wParam, lParam);
}
