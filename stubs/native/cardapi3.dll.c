/* 替身（stand-in）：身份证阅读器的 cardapi3.dll（Cardapi3、Cardaip3ActiveX 调用；Unicode）。
 * 放在阅读器上的卡是一个文本文件（环境变量 CARDAPI3_CARD，默认当前目录的 cardapi3_card.txt），UTF-8，每行 键=值：
 * name sex nation birthday address cardId police validStart validEnd sexCode nationCode appendMsg photo
 * （photo 是照片文件，相对路径从卡文件所在目录算起）。拿走卡 = 删除文件；再放一张 = 重新写文件。
 * GetPersonMsgW 对每次放上的卡只读一次：填 PERSONINFOW（UTF-16），把照片复制到调用者给的路径，返回 0；
 * 没有新卡时等约 200 毫秒后返回 10。 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <sys/stat.h>
#include <time.h>

typedef uint16_t wchar16;

/* PERSONINFOW 各字段的长度（UTF-16 单元），顺序同结构体 */
static const char *field_names[] = { "name", "sex", "nation", "birthday", "address", "cardId", "police",
                                     "validStart", "validEnd", "sexCode", "nationCode", "appendMsg" };
static const int field_sizes[] = { 16, 2, 10, 10, 36, 20, 16, 10, 10, 2, 4, 36 };
#define FIELDS 12

static int opened;
static struct stat last_card;
static int has_last_card;
static char error_text[128] = "";

static const char *card_path(void)
{
    const char *env = getenv("CARDAPI3_CARD");
    return env && env[0] ? env : "cardapi3_card.txt";
}

static void set_error(const char *text)
{
    snprintf(error_text, sizeof error_text, "%s", text);
}

/* UTF-8 转 UTF-16，最多 size-1 个单元，其余补 0 */
static void utf8_to_16(const char *s, wchar16 *out, int size)
{
    int n = 0;
    const unsigned char *p = (const unsigned char *)s;
    while (*p && n < size - 1)
    {
        uint32_t c = *p++;
        if (c >= 0xF0 && p[0] && p[1] && p[2]) { c = (c & 0x07) << 18 | (p[0] & 0x3F) << 12 | (p[1] & 0x3F) << 6 | (p[2] & 0x3F); p += 3; }
        else if (c >= 0xE0 && p[0] && p[1]) { c = (c & 0x0F) << 12 | (p[0] & 0x3F) << 6 | (p[1] & 0x3F); p += 2; }
        else if (c >= 0xC0 && p[0]) { c = (c & 0x1F) << 6 | (p[0] & 0x3F); p += 1; }
        if (c >= 0x10000)
        {
            if (n + 2 > size - 1) break;
            c -= 0x10000;
            out[n++] = 0xD800 | (c >> 10);
            out[n++] = 0xDC00 | (c & 0x3FF);
        }
        else
            out[n++] = (wchar16)c;
    }
    while (n < size) out[n++] = 0;
}

/* UTF-16 转 UTF-8（路径） */
static void utf16_to_8(const wchar16 *s, char *out, int size)
{
    int n = 0;
    for (; s && *s && n < size - 4; s++)
    {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) { c = 0x10000 + ((c - 0xD800) << 10) + (s[1] - 0xDC00); s++; }
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = 0xC0 | c >> 6; out[n++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { out[n++] = 0xE0 | c >> 12; out[n++] = 0x80 | (c >> 6 & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
        else { out[n++] = 0xF0 | c >> 18; out[n++] = 0x80 | (c >> 12 & 0x3F); out[n++] = 0x80 | (c >> 6 & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
    }
    out[n] = 0;
}

static void wait_ms(int ms)
{
    struct timespec t = { ms / 1000, (long)(ms % 1000) * 1000000L };
    nanosleep(&t, NULL);
}

static int valid_port(int port)
{
    return (port >= 1 && port <= 16) || (port >= 1001 && port <= 1016);
}

int OpenCardReader(int port, uint32_t flag, uint32_t baud)
{
    if (!valid_port(port))
    {
        set_error("端口打开失败");
        return 1;
    }
    opened = 1;
    set_error("");
    return 0;
}

int CloseCardReader(void)
{
    opened = 0;
    return 0;
}

int GetCardReaderStatus(int port, uint32_t baud)
{
    return valid_port(port) ? 0 : 1;
}

static int copy_file(const char *from, const char *to)
{
    char buf[8192];
    size_t n;
    FILE *in = fopen(from, "rb"), *out;
    if (!in) return -1;
    out = fopen(to, "wb");
    if (!out) { fclose(in); return -1; }
    while ((n = fread(buf, 1, sizeof buf, in)) > 0) fwrite(buf, 1, n, out);
    fclose(in);
    return fclose(out);
}

int GetPersonMsgW(wchar16 *info, const wchar16 *image_file)
{
    struct stat st;
    const char *path = card_path();
    if (!opened)
    {
        set_error("阅读器未打开");
        return 2;
    }
    if (stat(path, &st) != 0 || (has_last_card && st.st_ino == last_card.st_ino && st.st_size == last_card.st_size
        && st.st_mtim.tv_sec == last_card.st_mtim.tv_sec && st.st_mtim.tv_nsec == last_card.st_mtim.tv_nsec))
    {
        if (stat(path, &st) != 0) has_last_card = 0;
        wait_ms(200);
        return 10;
    }

    FILE *f = fopen(path, "rb");
    if (!f) { wait_ms(200); return 10; }
    char line[1024], photo[1024] = "", values[FIELDS][256];
    memset(values, 0, sizeof values);
    while (fgets(line, sizeof line, f))
    {
        line[strcspn(line, "\r\n")] = 0;
        char *eq = strchr(line, '=');
        if (!eq) continue;
        *eq = 0;
        if (strcmp(line, "photo") == 0) snprintf(photo, sizeof photo, "%s", eq + 1);
        for (int i = 0; i < FIELDS; i++)
            if (strcmp(line, field_names[i]) == 0) snprintf(values[i], sizeof values[i], "%s", eq + 1);
    }
    fclose(f);
    last_card = st;
    has_last_card = 1;

    char photo_path[2048], target[2048];
    if (photo[0] != '/' && strrchr(path, '/'))
        snprintf(photo_path, sizeof photo_path, "%.*s/%s", (int)(strrchr(path, '/') - path), path, photo);
    else
        snprintf(photo_path, sizeof photo_path, "%s", photo);
    utf16_to_8(image_file, target, sizeof target);
    if (photo[0] == 0 || copy_file(photo_path, target) != 0)
    {
        set_error("读照片失败");
        return 4;
    }

    wchar16 *p = info;
    for (int i = 0; i < FIELDS; i++)
    {
        utf8_to_16(values[i], p, field_sizes[i]);
        p += field_sizes[i];
    }
    return 0;
}

int GetPersonMsgA(wchar16 *info, const wchar16 *image_file)
{
    return GetPersonMsgW(info, image_file);
}

/* 复位：放在阅读器上的卡下一次重新读出 */
int ResetCardReader(wchar16 *info, const wchar16 *image_file)
{
    has_last_card = 0;
    return 0;
}

void GetErrorTextW(wchar16 *buffer, uint32_t length)
{
    if (buffer && length > 0) utf8_to_16(error_text, buffer, (int)length);
}
