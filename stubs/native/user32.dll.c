/* 替身（stand-in）：Windows 的 user32.dll，只有 Snail 调用的函数（Mono 没有它们）。
 * 窗口的系统菜单：句柄由窗口句柄得出，菜单项数量一直一致（开始时 7 项，RemoveMenu 每次减一）；
 * 光标位置：SetCursorPos 设置、mouse_event 移动、GetCursorPos 读回。 */
#include <stdint.h>
#include <string.h>

#define MENUS 64
static intptr_t menu_handle[MENUS];
static int menu_count[MENUS];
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
    }
    if (bRevert) { menu_count[i] = 7; return 0; }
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
    if (i < 0 || nPosition < 0 || nPosition >= menu_count[i]) return 0;
    menu_count[i]--;
    return 1;
}

intptr_t FindWindow(const char *lpClassName, const char *lpWindowName)
{
    intptr_t h = 0;
    if (lpWindowName == NULL) return 0;
    for (const char *p = lpWindowName; *p; p++) h = h * 31 + (unsigned char)*p;
    return (h & 0xFFFFFF) | 0x1000000;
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
