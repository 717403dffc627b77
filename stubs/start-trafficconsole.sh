#!/usr/bin/env bash
# 启动 TrafficConsole：打印机队列替身、二维码服务替身（127.0.0.1:9088），在 Xvfb 下打开窗口。
set -eu
root=$(cd "$(dirname "$0")/.." && pwd)
bash "$root/stubs/setup-printer.sh"
if ! curl -s -o /dev/null "http://127.0.0.1:9088/"; then
    (mono "$root/stubs/QrCodeServer/bin/Debug/net48/QrCodeServer.exe" >/dev/null 2>&1 &)
    sleep 1
fi
cd "$root/003_part/bin/Debug/net48"
exec xvfb-run -a -s "-screen 0 1024x768x24" mono TrafficConsole.exe
