/* Stands in for kernel32's console control handlers (SetConsoleCtrlHandler): the console's events arrive here as
   signals, Ctrl+C as SIGINT and the closing of the console (the terminal hanging up) as SIGHUP. As on Windows the
   handlers run on a thread of their own, the last one added first, until one returns TRUE; when none does, or the
   console was closed, the process then ends as it would without handlers. */
#include "desktop.h"

#include <pthread.h>
#include <signal.h>
#include <string.h>
#include <unistd.h>

#define CTRL_C_EVENT 0
#define CTRL_CLOSE_EVENT 2
#define MAX_HANDLERS 16

typedef BOOL (*PHANDLER_ROUTINE)(UINT dwCtrlType);

static pthread_mutex_t handlers_lock = PTHREAD_MUTEX_INITIALIZER;
static PHANDLER_ROUTINE handlers[MAX_HANDLERS];
static int handler_count;
static BOOL ignore_ctrl_c;
static int signal_pipe[2] = { -1, -1 };

static void on_signal(int signo)
{
    unsigned char value = (unsigned char)signo;
    if (write(signal_pipe[1], &value, 1) < 0)
        return;
}

static void *dispatch_signals(void *unused)
{
    unsigned char signo;
    while (read(signal_pipe[0], &signo, 1) == 1) {
        UINT ctrlType = signo == SIGHUP ? CTRL_CLOSE_EVENT : CTRL_C_EVENT;
        BOOL handled = ctrlType == CTRL_C_EVENT && ignore_ctrl_c;
        pthread_mutex_lock(&handlers_lock);
        int count = handler_count;
        PHANDLER_ROUTINE current[MAX_HANDLERS];
        memcpy(current, handlers, sizeof(handlers));
        pthread_mutex_unlock(&handlers_lock);
        for (int i = count - 1; i >= 0 && !handled; i--)
            handled = current[i](ctrlType);
        if (!handled || ctrlType == CTRL_CLOSE_EVENT) {
            signal(signo, SIG_DFL);
            kill(getpid(), signo);
        }
    }
    return unused;
}

/* Starts the dispatch thread and catches the signals, once. */
static BOOL start_dispatch(void)
{
    if (signal_pipe[0] >= 0)
        return 1;
    pthread_t thread;
    if (pipe(signal_pipe) != 0)
        return 0;
    if (pthread_create(&thread, NULL, dispatch_signals, NULL) != 0)
        return 0;
    pthread_detach(thread);
    struct sigaction action;
    memset(&action, 0, sizeof(action));
    action.sa_handler = on_signal;
    sigemptyset(&action.sa_mask);
    action.sa_flags = SA_RESTART;
    sigaction(SIGINT, &action, NULL);
    sigaction(SIGHUP, &action, NULL);
    return 1;
}

BOOL SetConsoleCtrlHandler(PHANDLER_ROUTINE HandlerRoutine, BOOL Add)
{
    BOOL result = 1;
    pthread_mutex_lock(&handlers_lock);
    if (HandlerRoutine == NULL) {
        ignore_ctrl_c = Add;
    } else if (Add) {
        if (handler_count < MAX_HANDLERS)
            handlers[handler_count++] = HandlerRoutine;
        else
            result = 0;
    } else {
        int i = handler_count - 1;
        while (i >= 0 && handlers[i] != HandlerRoutine)
            i--;
        if (i >= 0) {
            memmove(&handlers[i], &handlers[i + 1], (handler_count - i - 1) * sizeof(handlers[0]));
            handler_count--;
        } else {
            result = 0;
        }
    }
    if (result && !start_dispatch())
        result = 0;
    pthread_mutex_unlock(&handlers_lock);
    return result;
}
