#!/usr/bin/env bash
# Builds every part and runs every test project under Mono (and Xvfb where no display is set).
# Ends with the line "N passed, N failed".
set -u
cd "$(dirname "$0")"
# Without a display, the whole run goes under one Xvfb (one server rather than one per test project).
[ -n "${DISPLAY:-}" ] || exec xvfb-run -a -s "-screen 0 1600x1000x24" bash "$0" "$@"
export MONO_IOMAP=all
dotnet build MelroLix.sln -nologo -v q -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
[ -f stubs/start.sh ] && bash stubs/start.sh
# The databases the tests make are dropped at the end, so they don't pile up in the stand-in's PostgreSQL.
pgport=$(sed -n 's/^PgPort=//p' stubs/SqlServer/SqlServer.ini | tr -d '\r')
pgq() { runuser -u postgres -- psql -h /tmp -p "$pgport" -Atc "$1" postgres 2>/dev/null; }
before=$(pgq "SELECT datname FROM pg_database")
dlls=()
for p in $(dotnet sln MelroLix.sln list | grep '^tests/.*\.Tests\.csproj$'); do
  n=$(basename "$p" .csproj); dlls+=("$(dirname "$p")/bin/Debug/$n.dll")
done
rm -rf tests/results; mkdir -p tests/results
# The tests run with a home of their own, so what Mono keeps there (the file dialogs' history, user.config) starts empty.
home=$(mktemp -d)
trap 'rm -rf "$home"; for db in $(pgq "SELECT datname FROM pg_database"); do grep -qx "$db" <<< "$before" || pgq "DROP DATABASE \"$db\" WITH (FORCE)" >/dev/null; done' EXIT
status=0
for d in "${dlls[@]}"; do
  n=$(basename "$d" .dll)
  HOME="$home" timeout 900 mono "$runner" "$d" -xml "tests/results/$n.xml" -noappdomain -parallel none || status=1
done
python3 - "$status" tests/results/*.xml <<'PY'
import sys, xml.etree.ElementTree as ET
passed = failed = skipped = 0
for f in sys.argv[2:]:
    try:
        for a in ET.parse(f).getroot().iter('assembly'):
            passed += int(a.get('passed', 0)); failed += int(a.get('failed', 0)) + int(a.get('errors', 0)); skipped += int(a.get('skipped', 0))
    except Exception as e:
        print("unreadable result", f, e); failed += 1
if sys.argv[1] != "0" and failed == 0: failed = 1
print(f"{passed} passed, {failed} failed" + (f", {skipped} skipped" if skipped else ""))
sys.exit(1 if failed else 0)
PY
