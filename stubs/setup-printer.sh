#!/usr/bin/env bash
# 替身：打印机。启动 CUPS，并建立打印到 PDF 的队列 PMS-PDF（WindowsPrinter 按 PMS 前缀选中它）；
# 以 root 打印时 PDF 写到 /root/PDF/。
set -eu
if ! lpstat -r 2>/dev/null | grep -q "is running"; then
    (/usr/sbin/cupsd -f >/dev/null 2>&1 &)
    for i in $(seq 1 40); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.25; done
fi
if ! lpstat -p PMS-PDF >/dev/null 2>&1; then
    lpadmin -p PMS-PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
    lpadmin -d PMS-PDF
fi
