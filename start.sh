#!/usr/bin/env bash
# Starts the POS server stand-in and the program on this machine, under Xvfb when there is no display.
set -e
cd "$(dirname "$0")"
dotnet build src/MIVIREL.csproj -nologo -v q
dotnet build stubs/PosServer/PosServer.csproj -nologo -v q
export MONO_IOMAP=all
export SCANNER_FIFO="${SCANNER_FIFO:-/tmp/mivirel-scanner}"
export ZP_PRINTER_OUT="${ZP_PRINTER_OUT:-/tmp/mivirel-printer.txt}"
[ -p "$SCANNER_FIFO" ] || mkfifo "$SCANNER_FIFO"
port=$(sed -n 's/^INFO7=//p' src/bin/Debug/net48/MSPRO.INI | tr -d '\r')
mono stubs/PosServer/bin/Debug/net48/PosServer.exe "$port" &
trap 'kill $!' EXIT
cd src/bin/Debug/net48
if [ -n "$DISPLAY" ]; then mono MIVIREL.exe; else xvfb-run -a mono MIVIREL.exe; fi
