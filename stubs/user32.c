/* Plain stand-in for Windows' user32.dll: one window, whose style the calls read and change. */
#include <stdio.h>

static unsigned style = 0x10CF0000; /* WS_VISIBLE | WS_OVERLAPPEDWINDOW */

static void say(const char *format, unsigned value)
{
    printf(format, value);
    fflush(stdout);
}

void *GetActiveWindow(void) { return &style; }

int ShowWindow(unsigned *window, int command)
{
    if (command == 6)
    {
        *window |= 0x20000000;
        say("user32: minimized\n", 0);
    }
    return 1;
}

int SetWindowLong(unsigned *window, int index, unsigned value)
{
    unsigned old = *window;
    *window = value;
    say("user32: style %08X\n", value);
    return old;
}

unsigned GetWindowLong(unsigned *window, int index) { return *window; }

int SetWindowPos(unsigned *window, int after, int x, int y, int width, int height, unsigned flags)
{
    if (flags & 0x20)
        say("user32: frame redrawn\n", 0);
    return 1;
}

int ReleaseCapture(void) { return 1; }

int SendMessage(unsigned *window, int message, int wParam, int lParam)
{
    if (message == 0xA1 && wParam == 2)
        say("user32: moving window\n", 0);
    return 0;
}
