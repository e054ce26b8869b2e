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
    BOOL sent = hWnd == HWND_BROADCAST || desktop_window_exists(hWnd);
    char name[512];
    desktop_message_name(Msg, name, sizeof name);
    desktop_log("SendNotifyMessage hwnd=0x%lX msg=0x%04X %s wParam=0x%lX lParam=0x%lX sent=%d",
                (unsigned long)hWnd, Msg, name, (unsigned long)wParam, (unsigned long)lParam, sent);
    if (!sent)
        errno = ERROR_INVALID_WINDOW_HANDLE;
    return sent;
}

BOOL SendNotifyMessageA(HWND hWnd, UINT Msg, WPARAM wParam, LPARAM lParam)
{
    return SendNotifyMessage(hWnd, Msg, wParam, lParam);
}
