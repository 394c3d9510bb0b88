/*
 * Stand-in for user32.dll under Mono on Linux: not the Windows window manager, only the two calls
 * that ldCommon makes, done on X11 (Xvfb here). Built off Windows by src/DorsaNor.csproj into
 * libuser32.so beside DorsaNor.dll, which DorsaNor.dll.config maps to user32.dll.
 */
#include <string.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

/* Depth-first search below win for the window whose WM_NAME is title. */
static Window FindByName(Display *dpy, Window win, const char *title)
{
    char *name = NULL;
    Window root, parent, *children = NULL, found = 0;
    unsigned int count = 0, i;

    if (XFetchName(dpy, win, &name) && name != NULL)
    {
        int same = strcmp(name, title) == 0;
        XFree(name);
        if (same)
            return win;
    }
    if (!XQueryTree(dpy, win, &root, &parent, &children, &count))
        return 0;
    for (i = 0; i < count && found == 0; ++i)
        found = FindByName(dpy, children[i], title);
    if (children != NULL)
        XFree(children);
    return found;
}

/* The X id of the window titled strWindowName, or 0 where none is; the class is not used. */
int FindWindow(const char *strclassName, const char *strWindowName)
{
    Display *dpy;
    Window found;

    (void)strclassName;
    if (strWindowName == NULL || (dpy = XOpenDisplay(NULL)) == NULL)
        return 0;
    found = FindByName(dpy, DefaultRootWindow(dpy), strWindowName);
    XCloseDisplay(dpy);
    return (int)found;
}

/* Sets the window's urgency hint for a non-zero state and clears it for 0. */
int FlashWindow(void *hwnd, int state)
{
    Display *dpy = XOpenDisplay(NULL);
    XWMHints *hints;
    int was;

    if (dpy == NULL)
        return 0;
    hints = XGetWMHints(dpy, (Window)hwnd);
    if (hints == NULL)
        hints = XAllocWMHints();
    was = (hints->flags & XUrgencyHint) != 0;
    if (state)
        hints->flags |= XUrgencyHint;
    else
        hints->flags &= ~XUrgencyHint;
    XSetWMHints(dpy, (Window)hwnd, hints);
    XFree(hints);
    XCloseDisplay(dpy);
    return was;
}
