#!/usr/bin/env bash
# Starts what the program needs from stubs/ (PostgreSQL and the SQL Server stand-in; the device stand-ins too with
# --devices), then the program, under Xvfb when no display is set. Builds first when the program isn't built yet.
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
exe=MelroLix/bin/Debug/MelroLix.exe
[ -f "$exe" ] || dotnet build MelroLix.sln -nologo -v q -clp:ErrorsOnly || exit 1
bash stubs/start.sh || exit 1
[ "${1:-}" = "--devices" ] && bash stubs/devices/start.sh
cd "$(dirname "$exe")"
if [ -n "${DISPLAY:-}" ]; then exec mono MelroLix.exe; else exec xvfb-run -a -s "-screen 0 1600x1000x24" mono MelroLix.exe; fi
