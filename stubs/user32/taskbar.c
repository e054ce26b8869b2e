/* Stands in for user32's PostMessage, SetWindowPos and GetWindowThreadProcessId and for shell32's SHAppBarMessage
   (ABM_GETSTATE) on the desktop of desktop.h. Two more desktop files hold what these calls need:
     window-owners.txt  the process that owns a window, one a line: "<window handle, decimal><TAB><process id>"
     topmost.txt        the windows that SetWindowPos placed topmost (HWND_TOPMOST), one handle (decimal) a line
   The taskbar's state (ABM_GETSTATE) is "always on top" while the taskbar window Shell_TrayWnd is topmost. */
#include "desktop.h"

#include <errno.h>
#include <stdlib.h>
#include <unistd.h>

#define HWND_TOPMOST ((HWND)-1)
#define HWND_NOTOPMOST ((HWND)-2)
#define SWP_NOZORDER 0x0004
#define ABM_GETSTATE 0x00000004
#define ABS_ALWAYSONTOP 0x0000002

HWND FindWindowA(const char *lpClassName, const char *lpWindowName);

/* TRUE when hwnd stands in topmost.txt. */
static BOOL is_topmost(HWND hwnd)
{
    FILE *file = desktop_open("topmost.txt");
    if (file == NULL)
        return 0;
    char *line = NULL;
    size_t size = 0;
    BOOL found = 0;
    while (!found && desktop_read_line(file, &line, &size) >= 0)
        found = (strtoll(line, NULL, 10) == (long long)hwnd);
    free(line);
    desktop_close(file);
    return found;
}

/* Writes topmost.txt again with hwnd added (topmost) or left out. */
static void set_topmost(HWND hwnd, BOOL topmost)
{
    FILE *file = desktop_open("topmost.txt");
    if (file == NULL)
        return;
    char *line = NULL;
    size_t size = 0;
    long long *handles = NULL;
    size_t count = 0;
    while (desktop_read_line(file, &line, &size) >= 0) {
        long long handle = strtoll(line, NULL, 10);
        long long *grown = handle == (long long)hwnd ? handles : realloc(handles, (count + 1) * sizeof *handles);
        if (grown == NULL)
            continue;
        handles = grown;
        if (handle != (long long)hwnd)
            handles[count++] = handle;
    }
    free(line);
    if (ftruncate(fileno(file), 0) == 0) {
        for (size_t i = 0; i < count; i++)
            fprintf(file, "%lld\n", handles[i]);
        if (topmost)
            fprintf(file, "%lld\n", (long long)hwnd);
    }
    free(handles);
    desktop_close(file);
}

BOOL PostMessage(HWND hWnd, UINT Msg, WPARAM wParam, LPARAM lParam)
{
    return desktop_deliver("PostMessage", hWnd, Msg, wParam, lParam);
}

BOOL SetWindowPos(HWND hWnd, HWND hWndInsertAfter, int X, int Y, int cx, int cy, UINT uFlags)
{
    if (!desktop_window_exists(hWnd)) {
        errno = ERROR_INVALID_WINDOW_HANDLE;
        return 0;
    }
    if (!(uFlags & SWP_NOZORDER) && (hWndInsertAfter == HWND_TOPMOST || hWndInsertAfter == HWND_NOTOPMOST))
        set_topmost(hWnd, hWndInsertAfter == HWND_TOPMOST);
    desktop_log("SetWindowPos hwnd=0x%lX after=%ld x=%d y=%d cx=%d cy=%d flags=0x%X",
                (unsigned long)hWnd, (long)hWndInsertAfter, X, Y, cx, cy, uFlags);
    return 1;
}

UINT GetWindowThreadProcessId(HWND hWnd, UINT *lpdwProcessId)
{
    UINT owner = 0;
    FILE *file = desktop_window_exists(hWnd) ? desktop_open("window-owners.txt") : NULL;
    if (file != NULL) {
        char *line = NULL;
        size_t size = 0;
        while (owner == 0 && desktop_read_line(file, &line, &size) >= 0) {
            char *pid;
            if (strtoll(line, &pid, 10) == (long long)hWnd && *pid == '\t')
                owner = (UINT)strtoul(pid + 1, NULL, 10);
        }
        free(line);
        desktop_close(file);
    }
    if (lpdwProcessId != NULL)
        *lpdwProcessId = owner;
    if (owner == 0)
        errno = ERROR_INVALID_WINDOW_HANDLE;
    /* The desktop keeps no threads; the owner's main thread has the process id, as on Linux. */
    return owner;
}

uintptr_t SHAppBarMessage(UINT dwMessage, void *pData)
{
    if (dwMessage != ABM_GETSTATE)
        return 0;
    HWND taskbar = FindWindowA("Shell_TrayWnd", NULL);
    return taskbar != 0 && is_topmost(taskbar) ? ABS_ALWAYSONTOP : 0;
}
