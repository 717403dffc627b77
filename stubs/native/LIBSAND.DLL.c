/* 替身（stand-in）：银行卡 POS 终端的 LIBSAND.DLL（PosCreditCard 调用 card_trans；1 字节字段、无结束符）。
 * 终端与刷在它上面的卡是一个文本文件（环境变量 LIBSAND_CARD，默认当前目录的 libsand_card.txt），每行 键=值：
 * com（终端所在 COM 口，默认 1）、cardNo、bankNo（收单行代码，如 000102）、expDate（YYMM）、balance（余额，分）、
 * trace（上一笔系统跟踪号）、batch（结算批次）、merchantId、merchantName、terminalId。
 * 应答由请求、这个文件和时钟算出：文件不在或 COM 口不对答 D2；操作类型错 D6；交易类型错 D7；无卡 14；卡过期 33；
 * 金额为 0 答 13；余额不足 51；否则答 00，消费扣余额、撤销/退货加回余额，跟踪号加一并写回文件。 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#pragma pack(push, 1)
typedef struct
{
    char OperateType[2], TransType[2], CardType[2], CashRegNo[6], CasherNo[6], Amount[12],
         CashTraceNo[6], OriginTraceNo[6], Reserved[48];
} trans_up;

typedef struct
{
    char OperateType[2], TransType[2], CardType[2], ResponseCode[2], ResponseMsg[40], CashRegNo[6], CasherNo[6],
         Amount[12], SellteNum[6], MerchantID[15], MerchantName[40], TerminalID[8], CardNo[19], Exp_Date[4],
         BankNo[6], TransDate[8], TransTime[6], Auth_Code[6], SysRefNo[12], CashTraceNo[6], OriginTraceNo[6],
         SysTracdNo[6], OriginSysTraceNo[6], Reserved[48];
} trans_down;
#pragma pack(pop)

#define KEYS 32
static char keys[KEYS][32], values[KEYS][128];
static int key_count;

static const char *card_path(void)
{
    const char *env = getenv("LIBSAND_CARD");
    return env && env[0] ? env : "libsand_card.txt";
}

static int load(void)
{
    char line[256];
    FILE *f = fopen(card_path(), "rb");
    key_count = 0;
    if (!f) return -1;
    while (fgets(line, sizeof line, f) && key_count < KEYS)
    {
        line[strcspn(line, "\r\n")] = 0;
        char *eq = strchr(line, '=');
        if (!eq) continue;
        *eq = 0;
        snprintf(keys[key_count], sizeof keys[0], "%s", line);
        snprintf(values[key_count], sizeof values[0], "%s", eq + 1);
        key_count++;
    }
    fclose(f);
    return 0;
}

static const char *get(const char *key, const char *fallback)
{
    for (int i = 0; i < key_count; i++)
        if (strcmp(keys[i], key) == 0) return values[i];
    return fallback;
}

static void set(const char *key, const char *value)
{
    int i;
    for (i = 0; i < key_count && strcmp(keys[i], key) != 0; i++) ;
    if (i == KEYS) return;
    if (i == key_count) { snprintf(keys[i], sizeof keys[0], "%s", key); key_count++; }
    snprintf(values[i], sizeof values[0], "%s", value);
}

static void save(void)
{
    FILE *f = fopen(card_path(), "wb");
    if (!f) return;
    for (int i = 0; i < key_count; i++) fprintf(f, "%s=%s\n", keys[i], values[i]);
    fclose(f);
}

/* 定长字段：左对齐补空格 / 右对齐补 0 */
static void text(char *field, int width, const char *s)
{
    int n = (int)strlen(s);
    memset(field, ' ', width);
    memcpy(field, s, n < width ? n : width);
}

static void number(char *field, int width, long long v)
{
    char buf[32];
    snprintf(buf, sizeof buf, "%0*lld", width, v);
    memcpy(field, buf + strlen(buf) - width, width);
}

/* 请求的字段：不可打印的字节当作 '0' */
static void echo(char *to, const char *from, int width)
{
    for (int i = 0; i < width; i++) to[i] = from[i] >= 0x20 && from[i] < 0x7F ? from[i] : '0';
}

static long long digits(const char *s, int width)
{
    long long v = 0;
    for (int i = 0; i < width; i++)
    {
        if (s[i] < '0' || s[i] > '9') return -1;
        v = v * 10 + (s[i] - '0');
    }
    return v;
}

static void answer(trans_down *down, const char *code, const char *msg)
{
    memcpy(down->ResponseCode, code, 2);
    text(down->ResponseMsg, sizeof down->ResponseMsg, msg);
}

void card_trans(int com, trans_up *up, trans_down *down)
{
    char buf[64];
    time_t now = time(NULL);
    struct tm t;
    localtime_r(&now, &t);

    memset(down, ' ', sizeof *down);
    echo(down->OperateType, up->OperateType, 2);
    echo(down->TransType, up->TransType, 2);
    echo(down->CardType, up->CardType, 2);
    echo(down->CashRegNo, up->CashRegNo, 6);
    echo(down->CasherNo, up->CasherNo, 6);
    echo(down->Amount, up->Amount, 12);
    echo(down->CashTraceNo, up->CashTraceNo, 6);
    echo(down->OriginTraceNo, up->OriginTraceNo, 6);
    echo(down->Reserved, up->Reserved, 48);
    number(down->SellteNum, 6, 0);
    number(down->SysTracdNo, 6, 0);
    number(down->OriginSysTraceNo, 6, 0);
    number(down->Auth_Code, 6, 0);
    number(down->SysRefNo, 12, 0);
    strftime(buf, sizeof buf, "%Y%m%d", &t);
    memcpy(down->TransDate, buf, 8);
    strftime(buf, sizeof buf, "%H%M%S", &t);
    memcpy(down->TransTime, buf, 6);

    if (load() != 0 || com != atoi(get("com", "1")))
    {
        answer(down, "D2", "OPEN COM ERROR");
        return;
    }
    text(down->MerchantID, 15, get("merchantId", "898310000000001"));
    text(down->MerchantName, 40, get("merchantName", "LODGING HOTEL"));
    text(down->TerminalID, 8, get("terminalId", "10000001"));
    number(down->SellteNum, 6, atoll(get("batch", "1")));

    char op[3] = { down->OperateType[0], down->OperateType[1], 0 };
    char tt[3] = { down->TransType[0], down->TransType[1], 0 };
    if (strcmp(op, "A0") != 0 && strcmp(op, "B0") != 0) { answer(down, "D6", "OPERATE TYPE ERROR"); return; }
    if (!strstr("30 40 50 90 91 92 32 34 42 44 48 80", tt) || strchr(tt, ' ')) { answer(down, "D7", "TRANS TYPE ERROR"); return; }

    if (strcmp(tt, "90") == 0 || strcmp(tt, "91") == 0 || strcmp(tt, "92") == 0)
    {
        if (strcmp(tt, "92") == 0)
        {
            snprintf(buf, sizeof buf, "%lld", atoll(get("batch", "1")) + 1);
            set("batch", buf);
            save();
        }
        answer(down, "00", "APPROVED");
        return;
    }

    const char *card = get("cardNo", "");
    if (card[0] == 0) { answer(down, "14", "INVALID CARD NUMBER"); return; }
    text(down->CardNo, 19, card);
    text(down->Exp_Date, 4, get("expDate", "0000"));
    text(down->BankNo, 6, get("bankNo", "000001"));
    int exp = atoi(get("expDate", "0000"));
    if (exp < (t.tm_year % 100) * 100 + t.tm_mon + 1) { answer(down, "33", "EXPIRED CARD"); return; }

    long long amount = digits(down->Amount, 12);
    long long balance = atoll(get("balance", "0"));
    if (strcmp(tt, "80") == 0)
    {
        snprintf(buf, sizeof buf, "BALANCE %012lld", balance);
        answer(down, "00", buf);
        return;
    }
    if (amount <= 0) { answer(down, "13", "INVALID AMOUNT"); return; }
    int refund = strcmp(tt, "40") == 0 || strcmp(tt, "50") == 0 || strcmp(tt, "42") == 0 || strcmp(tt, "44") == 0;
    if (refund && digits(down->OriginTraceNo, 6) <= 0) { answer(down, "25", "NO ORIGINAL RECORD"); return; }
    if (!refund && amount > balance) { answer(down, "51", "NOT SUFFICIENT FUNDS"); return; }

    if (strcmp(tt, "30") == 0 || strcmp(tt, "34") == 0) balance -= amount;
    if (strcmp(tt, "40") == 0 || strcmp(tt, "50") == 0) balance += amount;
    long long trace = atoll(get("trace", "0")) % 999999 + 1;
    snprintf(buf, sizeof buf, "%lld", balance);
    set("balance", buf);
    snprintf(buf, sizeof buf, "%lld", trace);
    set("trace", buf);
    save();

    number(down->SysTracdNo, 6, trace);
    if (refund) memcpy(down->OriginSysTraceNo, down->OriginTraceNo, 6);
    number(down->Auth_Code, 6, (trace * 7919 + t.tm_hour * 3600 + t.tm_min * 60 + t.tm_sec) % 1000000);
    number(down->SysRefNo, 12, (long long)(t.tm_hour * 10000 + t.tm_min * 100 + t.tm_sec) * 1000000 + trace);
    answer(down, "00", "APPROVED");
}
