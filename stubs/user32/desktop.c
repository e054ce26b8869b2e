/* Stands in for the Windows desktop's shared state (window list, message atom table, message queue log),
   kept in files under <temp folder>/desktop/ so that all processes see one desktop. See desktop.h. */
#include "desktop.h"

#include <errno.h>
#include <stdarg.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <sys/stat.h>
#include <unistd.h>

static void desktop_path(const char *name, char *buffer, size_t size)
{
    const char *temp = getenv("TMPDIR");
    if (temp == NULL || temp[0] == '\0')
        temp = "/tmp";
    snprintf(buffer, size, "%s/desktop", temp);
    mkdir(buffer, 0777);
    snprintf(buffer, size, "%s/desktop/%s", temp, name);
}

FILE *desktop_open(const char *name)
{
    char path[4096];
    desktop_path(name, path, sizeof path);
    FILE *file = fopen(path, "a+");
    if (file == NULL)
        return NULL;
    flock(fileno(file), LOCK_EX);
    rewind(file);
    return file;
}

void desktop_close(FILE *file)
{
    fflush(file);
    flock(fileno(file), LOCK_UN);
    fclose(file);
}

long desktop_read_line(FILE *file, char **line, size_t *size)
{
    ssize_t length = getline(line, size, file);
    if (length < 0)
        return -1;
    while (length > 0 && ((*line)[length - 1] == '\n' || (*line)[length - 1] == '\r'))
        (*line)[--length] = '\0';
    return length;
}

BOOL desktop_window_exists(HWND hwnd)
{
    FILE *file = desktop_open("windows.txt");
    if (file == NULL)
        return 0;
    char *line = NULL;
    size_t size = 0;
    HWND handle = DESKTOP_FIRST_WINDOW;
    BOOL exists = 0;
    while (!exists && desktop_read_line(file, &line, &size) >= 0)
        exists = (++handle == hwnd);
    free(line);
    desktop_close(file);
    return exists;
}

void desktop_message_name(UINT msg, char *buffer, size_t size)
{
    snprintf(buffer, size, "0x%04X", msg);
    if (msg < DESKTOP_FIRST_MESSAGE_ID)
        return;
    FILE *file = desktop_open("message-names.txt");
    if (file == NULL)
        return;
    char *line = NULL;
    size_t length = 0;
    UINT id = DESKTOP_FIRST_MESSAGE_ID;
    while (desktop_read_line(file, &line, &length) >= 0) {
        if (id++ == msg) {
            snprintf(buffer, size, "%s", line);
            break;
        }
    }
    free(line);
    desktop_close(file);
}

void desktop_log(const char *format, ...)
{
    FILE *file = desktop_open("messages.log");
    if (file == NULL)
        return;
    fprintf(file, "%d ", (int)getpid());
    va_list args;
    va_start(args, format);
    vfprintf(file, format, args);
    va_end(args);
    fputc('\n', file);
    desktop_close(file);
}

BOOL desktop_deliver(const char *function, HWND hWnd, UINT Msg, WPARAM wParam, LPARAM lParam)
{
    BOOL sent = hWnd == HWND_BROADCAST || desktop_window_exists(hWnd);
    char name[512];
    desktop_message_name(Msg, name, sizeof name);
    desktop_log("%s hwnd=0x%lX msg=0x%04X %s wParam=0x%lX lParam=0x%lX sent=%d",
                function, (unsigned long)hWnd, Msg, name, (unsigned long)wParam, (unsigned long)lParam, sent);
    if (!sent)
        errno = ERROR_INVALID_WINDOW_HANDLE;
    return sent;
}
