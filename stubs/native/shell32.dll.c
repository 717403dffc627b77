/* 替身（stand-in）：Windows 的 shell32.dll，只有 SHGetFileInfo（Mono 没有它）。
 * 没有系统图标：填零并返回 0，调用者得到空图标句柄。 */
#include <stdint.h>
#include <string.h>

intptr_t SHGetFileInfo(const void *pszPath, unsigned int dwFileAttributes, void *psfi, unsigned int cbFileInfo, unsigned int uFlags)
{
    if (psfi) memset(psfi, 0, cbFileInfo);
    return 0;
}
