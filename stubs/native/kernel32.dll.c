/* 替身（stand-in）：Windows 的 kernel32.dll，只有 SetConsoleCtrlHandler（Mono 没有它）。
 * 记下处理程序；这里没有 Windows 控制台事件，所以不会调用它。 */
#include <stdint.h>

static void *handlers[16];

int SetConsoleCtrlHandler(void *handler, int add)
{
    for (int i = 0; i < 16; i++) {
        if (add && handlers[i] == 0) { handlers[i] = handler; return 1; }
        if (!add && handlers[i] == handler) { handlers[i] = 0; return 1; }
    }
    return 0;
}
