/*
 * Stand-in for Windows' user32.dll under Mono on X11; the build makes it into libuser32.so.
 * PostMessage hands a message to a form's WndProc as an X ClientMessage of the atom
 * _SWF_PostMessageAtom, which Mono's Windows Forms turns into that message.  RegisterHotKey grabs
 * the key on the root window, and a thread posts WM_HOTKEY (wParam = the id) at each press.
 */
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <pthread.h>
#include <unistd.h>
#include <ctype.h>

#define WM_HOTKEY 0x0312
#define MAX_HOTKEYS 16

struct hotkey { Window hwnd; int id; KeyCode code; unsigned int mods; };

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *post_display, *key_display;
static struct hotkey hotkeys[MAX_HOTKEYS];
static int hotkey_count;

int PostMessage(Window hwnd, unsigned int msg, long wparam, long lparam)
{
    XEvent ev = {0};
    if (!hwnd)
        return 0;   /* no window: Windows would queue it for the thread, which has no queue here */
    pthread_mutex_lock(&lock);
    if (!post_display)
        post_display = XOpenDisplay(NULL);
    if (!post_display) {
        pthread_mutex_unlock(&lock);
        return 0;
    }
    ev.xclient.type = ClientMessage;
    ev.xclient.window = hwnd;
    ev.xclient.message_type = XInternAtom(post_display, "_SWF_PostMessageAtom", False);
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = (long)hwnd;
    ev.xclient.data.l[1] = msg;
    ev.xclient.data.l[2] = wparam;
    ev.xclient.data.l[3] = lparam;
    XSendEvent(post_display, hwnd, False, 0, &ev);
    XFlush(post_display);
    pthread_mutex_unlock(&lock);
    return 1;
}

/* Waits for the grabbed keys and posts WM_HOTKEY to the window that registered the key pressed. */
static void *watch_keys(void *unused)
{
    XEvent ev;
    int i;
    for (;;) {
        pthread_mutex_lock(&lock);
        while (XPending(key_display)) {
            XNextEvent(key_display, &ev);
            for (i = 0; i < hotkey_count; i++)
                if (ev.type == KeyPress && ev.xkey.keycode == hotkeys[i].code
                    && (ev.xkey.state & (ShiftMask | ControlMask | Mod1Mask | Mod4Mask)) == hotkeys[i].mods) {
                    pthread_mutex_unlock(&lock);
                    PostMessage(hotkeys[i].hwnd, WM_HOTKEY, hotkeys[i].id, 0);
                    pthread_mutex_lock(&lock);
                }
        }
        pthread_mutex_unlock(&lock);
        usleep(20000);
    }
    return unused;
}

/* fsModifiers: MOD_ALT 1, MOD_CONTROL 2, MOD_SHIFT 4, MOD_WIN 8; vk: a letter or digit key. */
int RegisterHotKey(Window hwnd, int id, unsigned int modifiers, unsigned int vk)
{
    pthread_t thread;
    struct hotkey key;
    pthread_mutex_lock(&lock);
    if (!key_display && (key_display = XOpenDisplay(NULL)))
        pthread_create(&thread, NULL, watch_keys, NULL);
    if (!key_display || hotkey_count == MAX_HOTKEYS) {
        pthread_mutex_unlock(&lock);
        return 0;
    }
    key.hwnd = hwnd;
    key.id = id;
    key.code = XKeysymToKeycode(key_display, tolower((int)vk));
    key.mods = (modifiers & 1 ? Mod1Mask : 0) | (modifiers & 2 ? ControlMask : 0)
        | (modifiers & 4 ? ShiftMask : 0) | (modifiers & 8 ? Mod4Mask : 0);
    XGrabKey(key_display, key.code, key.mods, DefaultRootWindow(key_display), False,
             GrabModeAsync, GrabModeAsync);
    XFlush(key_display);
    hotkeys[hotkey_count++] = key;
    pthread_mutex_unlock(&lock);
    return 1;
}

int UnregisterHotKey(Window hwnd, int id)
{
    int i, found = 0;
    pthread_mutex_lock(&lock);
    for (i = 0; i < hotkey_count; i++)
        if (hotkeys[i].hwnd == hwnd && hotkeys[i].id == id) {
            XUngrabKey(key_display, hotkeys[i].code, hotkeys[i].mods, DefaultRootWindow(key_display));
            XFlush(key_display);
            hotkeys[i--] = hotkeys[--hotkey_count];
            found = 1;
        }
    pthread_mutex_unlock(&lock);
    return found;
}
