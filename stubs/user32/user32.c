/* Stand-in for Windows' user32.dll, for the account manager under Mono on X11.
 * Only the two calls the manager makes: FindWindow finds a top-level window by its title,
 * SetWindowText sets a window's title. Window handles are X window ids. */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <stdlib.h>
#include <string.h>

static int ignore_errors(Display *d, XErrorEvent *e) { return 0; }

static Display *open_display(void)
{
    static Display *display;
    if (!display) {
        display = XOpenDisplay(NULL);
        XSetErrorHandler(ignore_errors);
    }
    return display;
}

static int has_title(Display *d, Window w, const char *title)
{
    Atom utf8 = XInternAtom(d, "UTF8_STRING", False), type;
    int format, same = 0;
    unsigned long count, after;
    unsigned char *name = NULL;
    if (XGetWindowProperty(d, w, XInternAtom(d, "_NET_WM_NAME", False), 0, 1024, False, utf8,
                           &type, &format, &count, &after, &name) == Success && name) {
        same = strcmp((char *)name, title) == 0;
        XFree(name);
        if (count) return same;
    }
    char *old = NULL;
    if (XFetchName(d, w, &old) && old) {
        same = strcmp(old, title) == 0;
        XFree(old);
    }
    return same;
}

void *FindWindow(const char *class_name, const char *title)
{
    Display *d = open_display();
    Window root, parent, *children = NULL, found = 0;
    unsigned int count = 0;
    if (!d || !title || !XQueryTree(d, DefaultRootWindow(d), &root, &parent, &children, &count))
        return NULL;
    for (unsigned int i = 0; i < count && !found; i++)
        if (has_title(d, children[i], title))
            found = children[i];
    if (children) XFree(children);
    return (void *)found;
}

int SetWindowText(void *window, const char *text)
{
    Display *d = open_display();
    if (!d || !window) return 0;
    Window w = (Window)window;
    XChangeProperty(d, w, XInternAtom(d, "_NET_WM_NAME", False), XInternAtom(d, "UTF8_STRING", False),
                    8, PropModeReplace, (const unsigned char *)text, strlen(text));
    XStoreName(d, w, text);
    XSync(d, False);
    return 1;
}
