/* Stands in for user32's window data calls (SendMessage, GetWindowLong, SetWindowLong) on the process's own windows:
   each window's longs (GWL_WNDPROC, ...) and its tooltip maximum width (TTM_SETMAXTIPWIDTH) are kept in a table of
   this process; every message sent is also written to the desktop's messages.log. */
#include "desktop.h"

#include <errno.h>
#include <stdlib.h>

#define TTM_SETMAXTIPWIDTH 0x0418
/* Index under which a window's tooltip maximum width is kept beside its window longs. */
#define INDEX_MAX_TIP_WIDTH 0x7FFFFFFF

typedef struct {
    HWND hwnd;
    int index;
    intptr_t value;
} WINDOW_LONG;

static WINDOW_LONG *window_longs;
static size_t window_long_count;

static WINDOW_LONG *find_window_long(HWND hWnd, int nIndex)
{
    for (size_t i = 0; i < window_long_count; i++) {
        if (window_longs[i].hwnd == hWnd && window_longs[i].index == nIndex)
            return &window_longs[i];
    }
    return NULL;
}

/* Stores value under (hWnd, nIndex) and returns the value it held before (initial when none). */
static intptr_t store_window_long(HWND hWnd, int nIndex, intptr_t value, intptr_t initial)
{
    WINDOW_LONG *entry = find_window_long(hWnd, nIndex);
    if (entry == NULL) {
        WINDOW_LONG *grown = realloc(window_longs, (window_long_count + 1) * sizeof *window_longs);
        if (grown == NULL)
            return 0;
        window_longs = grown;
        entry = &window_longs[window_long_count++];
        entry->hwnd = hWnd;
        entry->index = nIndex;
        entry->value = initial;
    }
    intptr_t previous = entry->value;
    entry->value = value;
    return previous;
}

intptr_t GetWindowLong(HWND hWnd, int nIndex)
{
    if (hWnd == 0) {
        errno = ERROR_INVALID_WINDOW_HANDLE;
        return 0;
    }
    WINDOW_LONG *entry = find_window_long(hWnd, nIndex);
    return entry == NULL ? 0 : entry->value;
}

intptr_t SetWindowLong(HWND hWnd, int nIndex, intptr_t dwNewLong)
{
    if (hWnd == 0) {
        errno = ERROR_INVALID_WINDOW_HANDLE;
        return 0;
    }
    return store_window_long(hWnd, nIndex, dwNewLong, 0);
}

intptr_t SendMessage(HWND hWnd, UINT Msg, WPARAM wParam, LPARAM lParam)
{
    char name[512];
    desktop_message_name(Msg, name, sizeof name);
    desktop_log("SendMessage hwnd=0x%lX msg=0x%04X %s wParam=0x%lX lParam=0x%lX",
                (unsigned long)hWnd, Msg, name, (unsigned long)wParam, (unsigned long)lParam);
    if (hWnd == 0) {
        errno = ERROR_INVALID_WINDOW_HANDLE;
        return 0;
    }
    if (Msg == TTM_SETMAXTIPWIDTH)
        return store_window_long(hWnd, INDEX_MAX_TIP_WIDTH, lParam, -1);
    return 0;
}
