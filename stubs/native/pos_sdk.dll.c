/* 替身（stand-in）：热敏小票打印机的 SDK pos_sdk.dll（TPrinterSDK、Receipt 调用）。
 * 它的“纸”是一个文本文件（环境变量 POS_SDK_PAPER，默认当前目录的 pos_sdk_paper.txt；以 bFile 打开时是给出的文件），
 * 每次调用把打印的内容或做的动作追加进去：文字原样写入（\r\n 写成 \n），粗体包在 <b>..</b> 中、下划线包在 <u>..</u> 中；
 * 动作各占一行，写在方括号中，如 [open SP-USB1 1002]、[bitmap C:\IMAGES\4010.bmp 560x116 1bpp]、[cut 1 0]、[close]。
 * 返回 0 表示成功；未打开的句柄返回 2001（POS_ES_INVALIDPARA）。A 函数收到 UTF-8（Mono 下的 Ansi），
 * W 函数收到 UTF-16（Windows 的 wchar_t），转成 UTF-8 后同 A 函数。 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

#define PORTS 16
#define INVALID 2001

typedef struct
{
    int open;
    char paper[1024];
    int bold, underline, align, duple, macro;
    int at_line_start;
} port_t;

static port_t ports[PORTS + 1];

static port_t *get(int h)
{
    if (h <= 0 || h > PORTS || !ports[h].open) return NULL;
    return &ports[h];
}

static void put(port_t *p, const char *text, size_t n)
{
    FILE *f = fopen(p->paper, "ab");
    if (!f) return;
    for (size_t i = 0; i < n; i++)
    {
        if (text[i] == '\r' && i + 1 < n && text[i + 1] == '\n') continue;
        fputc(text[i], f);
    }
    if (n > 0) p->at_line_start = text[n - 1] == '\n';
    fclose(f);
}

/* W 函数的 UTF-16 文字转成 UTF-8（调用者 free） */
static char *to_utf8(const uint16_t *s)
{
    size_t len = 0, n = 0;
    if (s == NULL) return NULL;
    while (s[len]) len++;
    char *out = malloc(len * 3 + 1);
    for (size_t i = 0; i < len; i++)
    {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < len && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000) { c = 0x10000 + ((c - 0xD800) << 10) + (s[i + 1] - 0xDC00); i++; }
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = 0xC0 | c >> 6; out[n++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { out[n++] = 0xE0 | c >> 12; out[n++] = 0x80 | (c >> 6 & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
        else { out[n++] = 0xF0 | c >> 18; out[n++] = 0x80 | (c >> 12 & 0x3F); out[n++] = 0x80 | (c >> 6 & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
    }
    out[n] = 0;
    return out;
}

/* 一行动作记录：若纸上当前行未结束，先换行 */
static void mark(port_t *p, const char *fmt, const char *s, int a, int b)
{
    char line[1400];
    int n = 0;
    if (!p->at_line_start) line[n++] = '\n';
    n += snprintf(line + n, sizeof line - n, fmt, s ? s : "", a, b);
    if (n >= (int)sizeof line) n = sizeof line - 1;
    line[n++] = '\n';
    put(p, line, n);
}

/* 按粗体与下划线写出文字；标记放在行尾换行之前 */
static void text_out(port_t *p, const char *s, size_t n, int bold, int underline)
{
    size_t body = n;
    while (body > 0 && (s[body - 1] == '\n' || s[body - 1] == '\r')) body--;
    if (body > 0 && bold) put(p, "<b>", 3);
    if (body > 0 && underline) put(p, "<u>", 3);
    put(p, s, body);
    if (body > 0 && underline) put(p, "</u>", 4);
    if (body > 0 && bold) put(p, "</b>", 4);
    put(p, s + body, n - body);
}

int POS_Port_OpenA(const char *name, int type, int bFile, const char *path)
{
    if (name == NULL || name[0] == 0 || type < 1000 || type > 1003) return -1;
    if (bFile && (path == NULL || path[0] == 0)) return -1;
    for (int h = 1; h <= PORTS; h++)
    {
        if (ports[h].open) continue;
        memset(&ports[h], 0, sizeof ports[h]);
        const char *env = getenv("POS_SDK_PAPER");
        snprintf(ports[h].paper, sizeof ports[h].paper, "%s", bFile ? path : (env && env[0] ? env : "pos_sdk_paper.txt"));
        ports[h].open = 1;
        FILE *f = fopen(ports[h].paper, "ab");
        if (!f) { ports[h].open = 0; return 0; }
        long size = ftell(f);
        fclose(f);
        ports[h].at_line_start = 1;
        if (size > 0)
        {
            /* 接着已有的纸：看最后一个字节是否换行 */
            f = fopen(ports[h].paper, "rb");
            fseek(f, -1, SEEK_END);
            ports[h].at_line_start = fgetc(f) == '\n';
            fclose(f);
        }
        mark(&ports[h], "[open %s %d]", name, type, 0);
        return h;
    }
    return 0;
}

int POS_Port_OpenW(const uint16_t *name, int type, int bFile, const uint16_t *path)
{
    char *n = to_utf8(name), *f = to_utf8(path);
    int r = POS_Port_OpenA(n, type, bFile, f);
    free(n);
    free(f);
    return r;
}

int POS_Port_Close(int h)
{
    port_t *p = get(h);
    if (!p) return INVALID;
    mark(p, "[close]", NULL, 0, 0);
    p->open = 0;
    return 0;
}

int POS_Control_CutPaper(int h, int type, int lines)
{
    port_t *p = get(h);
    if (!p) return INVALID;
    for (int i = 0; i < lines; i++) put(p, "\n", 1);
    mark(p, "[cut%s %d %d]", "", type, lines);
    return 0;
}

int POS_Control_CashDraw(int h, int num, int t1, int t2)
{
    port_t *p = get(h);
    if (!p) return INVALID;
    mark(p, "[cashdraw%s %d %d]", "", num, t1 + t2);
    return 0;
}

int POS_Control_FeedLines(int h, int lines)
{
    port_t *p = get(h);
    if (!p) return INVALID;
    if (!p->at_line_start) put(p, "\n", 1);
    for (int i = 0; i < lines; i++) put(p, "\n", 1);
    return 0;
}

int POS_Output_PrintBuffAndFeedLines(int h, int lines) { return POS_Control_FeedLines(h, lines); }

int POS_Control_ReSet(int h)
{
    port_t *p = get(h);
    if (!p) return INVALID;
    p->bold = p->underline = p->align = p->duple = 0;
    mark(p, "[reset]", NULL, 0, 0);
    return 0;
}

/* 读 BMP 文件头：宽、高、位深；不是 BMP 时返回 -1 */
static int bmp_info(const char *path, int *w, int *hgt, int *bpp)
{
    unsigned char hd[30];
    FILE *f = fopen(path, "rb");
    if (!f) return -1;
    size_t n = fread(hd, 1, sizeof hd, f);
    fclose(f);
    if (n < sizeof hd || hd[0] != 'B' || hd[1] != 'M') return -1;
    *w = (int32_t)(hd[18] | hd[19] << 8 | hd[20] << 16 | (uint32_t)hd[21] << 24);
    *hgt = (int32_t)(hd[22] | hd[23] << 8 | hd[24] << 16 | (uint32_t)hd[25] << 24);
    if (*hgt < 0) *hgt = -*hgt;
    *bpp = hd[28] | hd[29] << 8;
    return 0;
}

static int bitmap(int h, const char *kind, const char *path)
{
    port_t *p = get(h);
    int w, hgt, bpp;
    char line[1200];
    if (!p || path == NULL || bmp_info(path, &w, &hgt, &bpp) != 0) return INVALID;
    snprintf(line, sizeof line, "[%s %s %dx%d %dbpp]", kind, path, w, hgt, bpp);
    mark(p, "%s", line, 0, 0);
    return 0;
}

int POS_Control_DownloadBmpToFlashA(int h, const char *path) { return bitmap(h, "flash", path); }
int POS_Control_DownloadBmpToFlashW(int h, const uint16_t *path) { char *f = to_utf8(path); int r = bitmap(h, "flash", f); free(f); return r; }
int POS_Output_PrintBmpDirectA(int h, int type, const char *path) { return bitmap(h, "bitmap", path); }
int POS_Output_PrintBmpDirectW(int h, int type, const uint16_t *path) { char *f = to_utf8(path); int r = bitmap(h, "bitmap", f); free(f); return r; }

int POS_Output_PrintBmpInFlash(int h, int number, int type)
{
    port_t *p = get(h);
    if (!p) return INVALID;
    mark(p, "[flash bitmap%s %d %d]", "", number, type);
    return 0;
}

int POS_Control_SetPrintPosition(int h, int left, int width)
{
    port_t *p = get(h);
    if (!p || left < 0 || left > 544 || left + width > 576 + 544) return INVALID;
    mark(p, "[position%s %d %d]", "", left, width);
    return 0;
}

int POS_Control_OppositeColor(int h, int opposite)
{
    port_t *p = get(h);
    if (!p) return INVALID;
    mark(p, "[opposite%s %d]", "", opposite != 0, 0);
    return 0;
}

int POS_Control_SetLineSpace(int h, int space)
{
    port_t *p = get(h);
    if (!p || space < 0 || space > 255) return INVALID;
    return 0;
}

int POS_Control_AlignType(int h, int align)
{
    port_t *p = get(h);
    if (!p || align < 0 || align > 2) return INVALID;
    if (p->align != align) mark(p, "[align%s %d]", "", align, 0);
    p->align = align;
    return 0;
}

int POS_Control_DuplePrint(int h, int duple)
{
    port_t *p = get(h);
    if (!p) return INVALID;
    p->duple = duple != 0;
    return 0;
}

int POS_Control_SetPrintFontE(int h, int font, int bold, int dw, int dh, int underline)
{
    port_t *p = get(h);
    if (!p) return INVALID;
    p->bold = bold != 0;
    p->underline = underline != 0;
    return 0;
}

int POS_Control_SetPrintFontC(int h, int dw, int dh, int underline)
{
    port_t *p = get(h);
    if (!p) return INVALID;
    p->underline = underline != 0;
    return 0;
}

int POS_Control_BeginMacro(int h) { port_t *p = get(h); if (!p) return INVALID; p->macro = 1; mark(p, "[macro begin]", NULL, 0, 0); return 0; }
int POS_Control_EndMacro(int h) { port_t *p = get(h); if (!p || !p->macro) return INVALID; p->macro = 2; mark(p, "[macro end]", NULL, 0, 0); return 0; }
int POS_Control_PlayMacro(int h, int times, int wait, int mode) { port_t *p = get(h); if (!p || p->macro != 2) return INVALID; mark(p, "[macro play%s %d %d]", "", times, wait); return 0; }
int POS_Control_CancelMacro(int h) { port_t *p = get(h); if (!p) return INVALID; mark(p, "[macro cancel]", NULL, 0, 0); return 0; }

int POS_Output_PrintStringA(int h, const char *s)
{
    port_t *p = get(h);
    if (!p || s == NULL) return INVALID;
    text_out(p, s, strlen(s), p->bold, p->underline);
    return 0;
}

int POS_Output_PrintStringW(int h, const uint16_t *s) { char *t = to_utf8(s); int r = POS_Output_PrintStringA(h, t); free(t); return r; }

int POS_Output_PrintData(int h, const char *buffer, int length)
{
    port_t *p = get(h);
    if (!p || buffer == NULL || length < 0) return INVALID;
    size_t n = strlen(buffer);
    text_out(p, buffer, (size_t)length < n ? (size_t)length : n, p->bold, p->underline);
    return 0;
}

int POS_Output_PrintFontStringA(int h, int font, int thick, int width, int height, int underline, const char *s)
{
    port_t *p = get(h);
    if (!p || s == NULL) return INVALID;
    text_out(p, s, strlen(s), thick != 0, underline != 0);
    return 0;
}

int POS_Output_PrintFontStringW(int h, int font, int thick, int width, int height, int underline, const uint16_t *s)
{
    char *t = to_utf8(s);
    int r = POS_Output_PrintFontStringA(h, font, thick, width, height, underline, t);
    free(t);
    return r;
}

int POS_Output_SendLocalFileA(int h, const char *path)
{
    port_t *p = get(h);
    char buf[4096];
    size_t n;
    FILE *f;
    if (!p || path == NULL || (f = fopen(path, "rb")) == NULL) return INVALID;
    while ((n = fread(buf, 1, sizeof buf, f)) > 0) text_out(p, buf, n, p->bold, p->underline);
    fclose(f);
    return 0;
}

int POS_Output_SendLocalFileW(int h, const uint16_t *path) { char *f = to_utf8(path); int r = POS_Output_SendLocalFileA(h, f); free(f); return r; }

int POS_Output_PrintBarcodeA(int h, int type, int width, int height, int hri, const char *s)
{
    port_t *p = get(h);
    if (!p || s == NULL || s[0] == 0 || width < 1 || width > 4 || height < 1 || height > 255) return INVALID;
    mark(p, "[barcode %s %d %d]", s, type, hri);
    return 0;
}

int POS_Output_PrintBarcodeW(int h, int type, int width, int height, int hri, const uint16_t *s)
{
    char *t = to_utf8(s);
    int r = POS_Output_PrintBarcodeA(h, type, width, height, hri, t);
    free(t);
    return r;
}

/* 状态：1 在线 */
int POS_Status_QueryStatus(int h) { return get(h) ? 1 : INVALID; }
int POS_Status_RTQueryStatus(int h) { return get(h) ? 1 : INVALID; }
int POS_Status_RTQueryTypeStatus(int h, int n) { port_t *p = get(h); if (!p) return INVALID; return n == 19 ? (p->macro == 2) : 1; }
int POS_Status_GetVersion(void) { return 100; }
