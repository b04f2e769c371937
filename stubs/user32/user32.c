/*
 * Stand-in for the Windows host's user32 on Linux, built as libuser32.so beside the program so
 * that Mono resolves DllImport("user32.dll") to it. It gives the plain behaviour of a desktop
 * where the other programs (the pen driver, the taskbar) are not running: no window is found,
 * messages to a missing window fail, window longs are kept per handle, and no cursor is loaded
 * from a file. There is no GDI here: GetDC and GetWindowDC give no device context.
 * Strings come in as UTF-8 (Mono marshals CharSet.Auto and Ansi strings so on Linux).
 */
#include <stdint.h>
#include <stdlib.h>

typedef void *HWND;

/* Window longs set through SetWindowLong, one entry per handle and index. */
struct window_long
{
    HWND window;
    int index;
    int value;
};

static struct window_long *window_longs = NULL;
static int window_long_count = 0;

static struct window_long *find_window_long(HWND window, int index)
{
    int i;
    for (i = 0; i < window_long_count; i++)
    {
        if (window_longs[i].window == window && window_longs[i].index == index)
        {
            return &window_longs[i];
        }
    }
    return NULL;
}

HWND FindWindow(const char *lpClassName, const char *lpWindowName)
{
    return NULL;
}

/* Returns whether the window was visible before; there is no such window. */
int ShowWindow(HWND hWnd, int nCmdShow)
{
    return 0;
}

int PostMessage(HWND hWnd, unsigned int Msg, int wParam, int lParam)
{
    return 0;
}

int GetWindowLong(HWND hWnd, int nIndex)
{
    struct window_long *entry = find_window_long(hWnd, nIndex);
    return entry == NULL ? 0 : entry->value;
}

/* Returns the previous value, 0 when none was set. */
int SetWindowLong(HWND hWnd, int nIndex, int dwNewLong)
{
    struct window_long *entry = find_window_long(hWnd, nIndex);
    int previous;
    if (entry == NULL)
    {
        window_longs = realloc(window_longs, (window_long_count + 1) * sizeof(struct window_long));
        entry = &window_longs[window_long_count++];
        entry->window = hWnd;
        entry->index = nIndex;
        entry->value = 0;
    }
    previous = entry->value;
    entry->value = dwNewLong;
    return previous;
}

void *LoadImage(void *hinst, const char *lpszName, unsigned int uType, int cxDesired, int cyDesired, unsigned int fuLoad)
{
    return NULL;
}

/* The desktop window always exists; its handle is a fixed value. */
HWND GetDesktopWindow(void)
{
    return (HWND)(intptr_t)0x10010;
}

void *GetDC(HWND hWnd)
{
    return NULL;
}

void *GetWindowDC(HWND hWnd)
{
    return NULL;
}

/* Returns 1 when the context was released; no context was ever given out. */
int ReleaseDC(HWND hWnd, void *hDC)
{
    return 0;
}

/* No metric is known here; Windows gives 0 for a metric it cannot report. */
int GetSystemMetrics(int nIndex)
{
    return 0;
}
