/* w32stub.c - STAND-IN for the few Windows API (user32/kernel32) functions the suite's jobs call,
 * so the programs' own P/Invoke declarations run under Mono on Linux/X11. Not the Windows API:
 * RegisterWindowMessage (shared name table), PostMessage to a WinForms window (X11 ClientMessage),
 * SetWindowText (X11 window name), GlobalAddAtom/GlobalFindAtom/GlobalDeleteAtom (atoms shared
 * between processes in a file). Mapped per assembly by <dllmap> (dllmap.config, w32stub.targets).
 * Build (build.sh does it): gcc -shared -fPIC -O2 -Wall -o libw32stub.so w32stub.c -lX11 -lpthread
 * Mono marshals CharSet.Auto/Ansi strings as UTF-8 and looks up "Name" then "NameA";
 * CharSet.Unicode strings are UTF-16 and it looks up "NameW" first. */
#include <X11/Xlib.h>
#include <ctype.h>
#include <fcntl.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <unistd.h>

#define NREC 1024                          /* ids 0xC000 .. 0xC000+NREC-1 */
typedef struct { int refs; char name[252]; } rec_t;  /* refs==0: free slot */

/* Shared, file-backed, case-insensitive name table (one file per table and user).
 * op 'f' find, 'a' add (refs++), 'd' delete by id (refs--). Returns id or 0. */
static unsigned table(const char *tab, const char *name, int op, unsigned id)
{
    char path[512], key[252] = ""; rec_t r; unsigned i, hit = 0, fr = 0; int fd;
    const char *dir = getenv("XDG_RUNTIME_DIR");
    snprintf(path, sizeof path, "%s/w32stub-%s.%u", dir && *dir ? dir : "/tmp", tab, (unsigned)getuid());
    if ((fd = open(path, O_RDWR | O_CREAT, 0600)) < 0) return 0;
    flock(fd, LOCK_EX);
    for (i = 0; name && name[i] && i < sizeof key - 1; i++) key[i] = tolower((unsigned char)name[i]);
    key[i] = 0;
    for (i = 0; i < NREC; i++) {
        if (pread(fd, &r, sizeof r, (off_t)i * sizeof r) != sizeof r) memset(&r, 0, sizeof r);
        if (r.refs > 0 && (op == 'd' ? i == id - 0xC000 : !strcmp(r.name, key))) { hit = 0xC000 + i; break; }
        if (r.refs <= 0 && !fr) fr = 0xC000 + i;
    }
    if (op == 'a' && !hit && fr && *key) { hit = fr; i = fr - 0xC000; memset(&r, 0, sizeof r); strcpy(r.name, key); }
    if (hit && op != 'f') { r.refs += op == 'd' ? -1 : 1; if (pwrite(fd, &r, sizeof r, (off_t)i * sizeof r) != sizeof r) hit = 0; }
    close(fd);                              /* also drops the flock */
    return hit;
}

/* UTF-16 (BMP) -> UTF-8, for the ...W entry points */
static const char *u8(const uint16_t *w, char *o, size_t n)
{
    size_t j = 0;
    for (; w && *w && j + 4 < n; w++) {
        unsigned c = *w;
        if (c < 0x80) o[j++] = c;
        else if (c < 0x800) { o[j++] = 0xC0 | c >> 6; o[j++] = 0x80 | (c & 63); }
        else { o[j++] = 0xE0 | c >> 12; o[j++] = 0x80 | (c >> 6 & 63); o[j++] = 0x80 | (c & 63); }
    }
    o[j] = 0;
    return o;
}

/* ---- user32 ---- */
unsigned RegisterWindowMessage(const char *s) { return s && *s ? table("msgs", s, 'a', 0) : 0; }
unsigned RegisterWindowMessageW(const uint16_t *s) { char b[1024]; return RegisterWindowMessage(u8(s, b, sizeof b)); }

static int xerr;
static int on_xerr(Display *d, XErrorEvent *e) { (void)d; xerr = e->error_code ? e->error_code : 1; return 0; }

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static Display *dpy;

/* Runs f on this library's own X connection (not Mono's); 1 if X reported no error. */
static int with_x(void (*f)(Window, void *), Window w, void *arg)
{
    XErrorHandler old; int ok = 0;
    pthread_mutex_lock(&mu);
    if (dpy || (dpy = XOpenDisplay(NULL))) {
        xerr = 0; old = XSetErrorHandler(on_xerr);          /* BadWindow must not kill us */
        f(w, arg);
        XSync(dpy, False);
        XSetErrorHandler(old);
        ok = !xerr;
    }
    pthread_mutex_unlock(&mu);
    return ok;
}

/* Mono's X11 driver treats a ClientMessage of type _SWF_PostMessageAtom as a posted message:
 * l[0]=hwnd l[1]=msg l[2]=wParam l[3]=lParam. Control.Handle is Mono's X client window id.
 * Only 32 bits of each value travel over X (sign-extended on receipt). */
static void post(Window w, void *arg)
{
    XEvent ev; long *v = arg;
    memset(&ev, 0, sizeof ev);
    ev.xclient.type = ClientMessage;
    ev.xclient.window = w;
    ev.xclient.message_type = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
    ev.xclient.format = 32;
    memcpy(ev.xclient.data.l, v, 4 * sizeof(long));
    XSendEvent(dpy, w, False, NoEventMask, &ev);
}

int PostMessage(void *hwnd, unsigned msg, intptr_t wp, intptr_t lp)
{
    long v[4] = { (long)hwnd, (long)msg, (long)wp, (long)lp };
    if (!hwnd || (uintptr_t)hwnd == 0xFFFF) return 0;   /* HWND_BROADCAST: not supported */
    return with_x(post, (Window)hwnd, v);
}

/* The window's text is its X name: WM_NAME (XStoreName) and the UTF-8 _NET_WM_NAME. */
static void name(Window w, void *arg)
{
    const char *s = arg;
    XStoreName(dpy, w, s);
    XChangeProperty(dpy, w, XInternAtom(dpy, "_NET_WM_NAME", False), XInternAtom(dpy, "UTF8_STRING", False),
                    8, PropModeReplace, (const unsigned char *)s, (int)strlen(s));
}

int SetWindowText(void *hwnd, const char *s) { return hwnd && with_x(name, (Window)hwnd, (void *)(s ? s : "")); }
int SetWindowTextW(void *hwnd, const uint16_t *s) { char b[1024]; return SetWindowText(hwnd, u8(s, b, sizeof b)); }

/* ---- kernel32 global atoms ---- */
unsigned short GlobalAddAtom(const char *s)
{ return !s || !*s ? 0 : s[0] == '#' ? (unsigned short)atoi(s + 1) : table("atoms", s, 'a', 0); }
unsigned short GlobalFindAtom(const char *s)
{ return !s || !*s ? 0 : s[0] == '#' ? (unsigned short)atoi(s + 1) : table("atoms", s, 'f', 0); }
unsigned short GlobalDeleteAtom(unsigned short a)   /* 0 on success, like Windows */
{ return a < 0xC000 || table("atoms", NULL, 'd', a) ? 0 : a; }
unsigned short GlobalAddAtomW(const uint16_t *s) { char b[1024]; return GlobalAddAtom(u8(s, b, sizeof b)); }
unsigned short GlobalFindAtomW(const uint16_t *s) { char b[1024]; return GlobalFindAtom(u8(s, b, sizeof b)); }

/* A = same as the plain (UTF-8) name; PostMessageW takes no strings */
#define ALIAS(a, b) extern __typeof(b) a __attribute__((alias(#b)));
ALIAS(RegisterWindowMessageA, RegisterWindowMessage)
ALIAS(PostMessageA, PostMessage)
ALIAS(SetWindowTextA, SetWindowText)
ALIAS(PostMessageW, PostMessage)
ALIAS(GlobalAddAtomA, GlobalAddAtom)
ALIAS(GlobalFindAtomA, GlobalFindAtom)
