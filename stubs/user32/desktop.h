/* Stands in for the Windows desktop that the user32, kernel32 and shell32 calls of the programs act on.
   Its state is kept in files under <temp folder>/desktop/ (TMPDIR, else /tmp), so every process sees the same desktop:
     windows.txt        the windows that exist, one a line: "<class name>" or "<class name><TAB><window name>";
                        the window on line N has the handle DESKTOP_FIRST_WINDOW + N
     message-names.txt  the registered window message names; the name on line N (from 0) has the id 0xC000 + N
     messages.log       one line for each message sent */
#ifndef DESKTOP_H
#define DESKTOP_H

#include <stddef.h>
#include <stdint.h>
#include <stdio.h>

typedef int BOOL;
typedef unsigned int UINT;
typedef intptr_t HWND;
typedef uintptr_t WPARAM;
typedef intptr_t LPARAM;

#define DESKTOP_FIRST_WINDOW 0x10000
#define DESKTOP_FIRST_MESSAGE_ID 0xC000
#define HWND_BROADCAST ((HWND)0xFFFF)
#define ERROR_INVALID_WINDOW_HANDLE 1400
#define ERROR_INVALID_PARAMETER 87

/* Opens <temp folder>/desktop/<name> for reading and appending (created if missing) and locks it; NULL on failure. */
FILE *desktop_open(const char *name);

/* Unlocks and closes a file opened by desktop_open. */
void desktop_close(FILE *file);

/* Reads the next line of file without its line end into *line (malloc'd, reused); -1 at the end. */
long desktop_read_line(FILE *file, char **line, size_t *size);

/* TRUE when hwnd is a window of windows.txt. */
BOOL desktop_window_exists(HWND hwnd);

/* Writes the name registered for msg (or its number) into buffer. */
void desktop_message_name(UINT msg, char *buffer, size_t size);

/* Appends one line (printf format, line end added) to messages.log, led by the process id. */
void desktop_log(const char *format, ...);

/* Hands msg to hWnd (a window of windows.txt, or HWND_BROADCAST) without waiting: logs it as function, with
   sent=1 or sent=0; FALSE and ERROR_INVALID_WINDOW_HANDLE when there is no such window. */
BOOL desktop_deliver(const char *function, HWND hWnd, UINT Msg, WPARAM wParam, LPARAM lParam);

#endif
