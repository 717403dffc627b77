/* 替身（stand-in）：Windows 的 user32.dll，只有 Snail 调用的函数（Mono 没有它们）。
 * 窗口的系统菜单：句柄由窗口句柄得出，菜单项数量一直一致（开始时 7 项，RemoveMenu 每次减一；
 * 按位置（MF_BYPOSITION 0x400）或按命令（如 SC_CLOSE 0xF060）删除）；
 * FindWindow：在 X 显示（DISPLAY，如 Xvfb；Mono 的窗体都在那里）上按标题找窗口，找不到或没有显示时返回 0；
 * 光标位置：SetCursorPos 设置、mouse_event 移动、GetCursorPos 读回。
 * 同一个库也以 "user32"（无后缀）的名称放在输出目录中（Native.targets），供 DllImport("user32") 使用。 */
#include <stdint.h>
#include <string.h>
#include <stdlib.h>
#include <dlfcn.h>

#define MENUS 64
static intptr_t menu_handle[MENUS];
static int menu_count[MENUS];
static int menu_item[MENUS][7];
static const int system_menu[7] = { 0xF120, 0xF010, 0xF000, 0xF020, 0xF030, 0, 0xF060 };
static int cursor_x, cursor_y;

static int menu_index(intptr_t hMenu)
{
    for (int i = 0; i < MENUS; i++)
        if (menu_handle[i] == hMenu) return i;
    return -1;
}

intptr_t GetSystemMenu(intptr_t hWnd, int bRevert)
{
    intptr_t h = (hWnd << 4) | 0x8;
    int i = menu_index(h);
    if (i < 0) {
        for (i = 0; i < MENUS && menu_handle[i] != 0; i++) ;
        if (i == MENUS) i = 0;
        menu_handle[i] = h;
        menu_count[i] = 7;
        memcpy(menu_item[i], system_menu, sizeof system_menu);
    }
    if (bRevert) { menu_count[i] = 7; memcpy(menu_item[i], system_menu, sizeof system_menu); return 0; }
    return h;
}

int GetMenuItemCount(intptr_t hMenu)
{
    int i = menu_index(hMenu);
    return i < 0 ? -1 : menu_count[i];
}

int RemoveMenu(intptr_t hMenu, int nPosition, int wFlags)
{
    int i = menu_index(hMenu);
    if (i >= 0 && !(wFlags & 0x400))
    {
        int k = 0;
        while (k < menu_count[i] && menu_item[i][k] != nPosition) k++;
        nPosition = k;
    }
    if (i < 0 || nPosition < 0 || nPosition >= menu_count[i]) return 0;
    memmove(&menu_item[i][nPosition], &menu_item[i][nPosition + 1], (menu_count[i] - nPosition - 1) * sizeof(int));
    menu_count[i]--;
    return 1;
}

/* libX11 的函数（用 dlopen 取得，替身本身不链接 X） */
typedef struct
{
    void *lib, *display;
    void *(*OpenDisplay)(const char *);
    int (*CloseDisplay)(void *);
    unsigned long (*DefaultRootWindow)(void *);
    int (*QueryTree)(void *, unsigned long, unsigned long *, unsigned long *, unsigned long **, unsigned int *);
    unsigned long (*InternAtom)(void *, const char *, int);
    int (*GetWindowProperty)(void *, unsigned long, unsigned long, long, long, int, unsigned long,
                             unsigned long *, int *, unsigned long *, unsigned long *, unsigned char **);
    int (*Free)(void *);
} X11;

static int title_is(X11 *x, unsigned long w, const char *atom, const char *title)
{
    unsigned long type, count, after;
    int format, same = 0;
    unsigned char *data = NULL;
    if (x->GetWindowProperty(x->display, w, x->InternAtom(x->display, atom, 0), 0, 4096, 0, 0,
                             &type, &format, &count, &after, &data) == 0 && data != NULL)
    {
        same = format == 8 && strlen(title) == count && memcmp(data, title, count) == 0;
        x->Free(data);
    }
    return same;
}

static unsigned long find_title(X11 *x, unsigned long w, const char *title)
{
    unsigned long root, parent, *children = NULL, found = 0;
    unsigned int n = 0;
    if (title_is(x, w, "_NET_WM_NAME", title) || title_is(x, w, "WM_NAME", title)) return w;
    if (x->QueryTree(x->display, w, &root, &parent, &children, &n) == 0) return 0;
    for (unsigned int i = 0; i < n && found == 0; i++) found = find_title(x, children[i], title);
    if (children != NULL) x->Free(children);
    return found;
}

intptr_t FindWindow(const char *lpClassName, const char *lpWindowName)
{
    X11 x;
    unsigned long found = 0;
    if (lpWindowName == NULL || getenv("DISPLAY") == NULL) return 0;
    x.lib = dlopen("libX11.so.6", RTLD_LAZY);
    if (x.lib == NULL) return 0;
    x.OpenDisplay = dlsym(x.lib, "XOpenDisplay");
    x.CloseDisplay = dlsym(x.lib, "XCloseDisplay");
    x.DefaultRootWindow = dlsym(x.lib, "XDefaultRootWindow");
    x.QueryTree = dlsym(x.lib, "XQueryTree");
    x.InternAtom = dlsym(x.lib, "XInternAtom");
    x.GetWindowProperty = dlsym(x.lib, "XGetWindowProperty");
    x.Free = dlsym(x.lib, "XFree");
    x.display = x.OpenDisplay(NULL);
    if (x.display != NULL)
    {
        found = find_title(&x, x.DefaultRootWindow(x.display), lpWindowName);
        x.CloseDisplay(x.display);
    }
    return (intptr_t)found;
}

int MessageBeep(unsigned int uType) { return 1; }

typedef struct { int x; int y; } POINT;

int GetCursorPos(POINT *p)
{
    p->x = cursor_x;
    p->y = cursor_y;
    return 1;
}

int SetCursorPos(int x, int y)
{
    cursor_x = x;
    cursor_y = y;
    return 1;
}

void mouse_event(int flags, int x, int y, int buttons, int extraInfo)
{
    if (flags & 0x8000) { cursor_x = x; cursor_y = y; }
    else if (flags & 0x0001) { cursor_x += x; cursor_y += y; }
}
