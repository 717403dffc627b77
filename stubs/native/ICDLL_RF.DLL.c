/* 替身（stand-in）：创捷门锁发卡器的 ICDLL_RF.DLL（CjDoorCard、DoorCard 经 ICDLL_RF 调用）。
 * 发卡器上的卡是一个文本文件（环境变量 ICDLL_RF_CARD_FILE，默认当前目录的 ICDLL_RF.card）：
 *   第一行卡号，第二行卡上数据（空 = 空白卡）；文件不存在 = 发卡器上没有卡。
 * 门锁的开门记录也是一个文本文件（ICDLL_RF_RECORD_FILE，默认 ICDLL_RF.records），
 *   每行一条：楼号 楼层 房号 年 月 日 时 分 秒（十进制，年可写 2025 或 25）。
 * 返回码同 CjDoorCard.GetMessageContext：0 成功，1 没有卡，7 空白卡。 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

static const char *card_file(void)
{
    const char *p = getenv("ICDLL_RF_CARD_FILE");
    return p && *p ? p : "ICDLL_RF.card";
}

static const char *record_file(void)
{
    const char *p = getenv("ICDLL_RF_RECORD_FILE");
    return p && *p ? p : "ICDLL_RF.records";
}

static void chomp(char *s)
{
    s[strcspn(s, "\r\n")] = 0;
}

static int save_card(const char *no, const char *data)
{
    FILE *f = fopen(card_file(), "w");
    if (!f) return 10;
    fprintf(f, "%s\n%s\n", no, data);
    fclose(f);
    return 0;
}

/* 读卡：没有卡返回 0；新放上的卡（还没有卡号）给它一个卡号 */
static int load_card(char *no, char *data)
{
    FILE *f = fopen(card_file(), "r");
    if (!f) return 0;
    no[0] = data[0] = 0;
    if (fgets(no, 32, f)) chomp(no);
    if (fgets(data, 200, f)) chomp(data);
    fclose(f);
    if (!no[0])
    {
        sprintf(no, "%u", 100000000u + (unsigned)(time(NULL) * 7919u + clock()) % 900000000u);
        save_card(no, data);
    }
    return 1;
}

int OpenPort(void) { return 0; }
int ClosePort(void) { return 0; }
int BeepNow(void) { return 0; }
int Restore(void) { return 0; }

int GetDLLInfo(char *info)
{
    snprintf(info, 100, "ICDLL_RF stand-in, card %s", card_file());
    return 0;
}

int IssueData(const char *cdata, char *cardNum)
{
    char no[32], data[200];
    if (!load_card(no, data)) return 1;
    int r = save_card(no, cdata);
    if (r == 0) strcpy(cardNum, no);
    return r;
}

int ReadData(char *cdata)
{
    char no[32], data[200];
    cdata[0] = 0;
    if (!load_card(no, data)) return 1;
    if (!data[0]) return 7;
    snprintf(cdata, 100, "%s|C%s", data, no);
    return 0;
}

int GetCardNo(char *cardNo)
{
    char no[32], data[200];
    cardNo[0] = 0;
    if (!load_card(no, data)) return 1;
    strcpy(cardNo, no);
    return 0;
}

int CancelCard(char *cardNum)
{
    char no[32], data[200];
    if (!load_card(no, data)) return 1;
    if (!data[0]) return 7;
    strcpy(cardNum, no);
    return save_card(no, "");
}

int ReadRecord(char *record)
{
    int h, f, r, y, mo, d, hh, mi, ss, n = 0;
    char line[200];
    FILE *in = fopen(record_file(), "r");
    record[0] = 0;
    if (!in) return 0;
    while (n + 20 < 5000 && fgets(line, sizeof line, in))
    {
        if (sscanf(line, "%d %d %d %d %d %d %d %d %d", &h, &f, &r, &y, &mo, &d, &hh, &mi, &ss) != 9) continue;
        n += sprintf(record + n, "%02X%02X%02X00%02X%02X%02X%02X%02X%02X",
                     h & 255, f & 255, r & 255, (y % 100) & 255, mo & 255, d & 255, hh & 255, mi & 255, ss & 255);
    }
    fclose(in);
    return 0;
}
