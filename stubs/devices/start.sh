#!/usr/bin/env bash
# Starts the device stand-ins in the background on loopback, for a manual try of the program
# (`bash start.sh --devices` at the root calls this). Idempotent: a stand-in whose process is still running is
# left as it is. Builds a stand-in first when its exe is missing. Logs and pid files: /tmp/melrolix-devices/.
#   Modbus TCP device    127.0.0.1:1502   unit any: co/di 0-31 (1,0,1,.../0,1,0,...), hr/ir 0-127 (100 + address)
#   LG ACP controller    127.0.0.1:1503   Modbus TCP; indoor units 00 and 01 (coils/registers at 0x000, 0x010)
#   Samsung DMS          127.0.0.1:11000  indoor units 11.00.00 and 11.00.01
#   Solar REST endpoint  http://127.0.0.1:8080/api/power
#   BACnet/IP device     127.0.0.2:47808  device 1001 with a few objects
set -eu
here=$(cd "$(dirname "$0")" && pwd)
run=/tmp/melrolix-devices
mkdir -p "$run"

# start NAME PROJECT ARGS...: builds PROJECT/bin/Debug/PROJECT.exe if missing and runs it unless NAME runs already.
start() {
  local name=$1 project=$2; shift 2
  local exe="$here/$project/bin/Debug/$project.exe" pidfile="$run/$name.pid"
  if [ -f "$pidfile" ] && kill -0 "$(cat "$pidfile")" 2>/dev/null \
     && tr '\0' ' ' < "/proc/$(cat "$pidfile")/cmdline" | grep -q "$project.exe"; then
    return 0
  fi
  [ -f "$exe" ] || dotnet build "$here/$project/$project.csproj" -nologo -v q -clp:ErrorsOnly >&2
  setsid nohup mono "$exe" "$@" < /dev/null > "$run/$name.log" 2>&1 &
  echo $! > "$pidfile"
}

values() { seq -s, "$1" "$2"; }
alternate() { seq "$1" "$2" | awk '{ printf "%s%d", (NR > 1 ? "," : ""), $1 % 2 }'; }
start modbus ModbusDevice 1502 "co@0=$(alternate 1 32)" "di@0=$(alternate 0 31)" "hr@0=$(values 100 227)" "ir@0=$(values 100 227)"
# ACP: per unit coil 0 = running; registers [0] mode, [1] fan, [2] set temperature, [5] room temperature.
start acp ModbusDevice 1503 "co@0=1,0,0,0,0,0,0" "hr@0=1,3,24,0,0,27,0,0,0,0,0" \
  "co@16=0,0,0,0,0,0,0" "hr@16=5,1,20,0,0,18,0,0,0,0,0"
start dms DmsController 11000 "11.00.00:Room 1:on:cool:high:24:26.5" "11.00.01:Room 2:off:heat:auto:20:18"
start solar SolarRestEndpoint 8080 12345 234567 3456789 45678901
start bacnet BacnetDevice --ip 127.0.0.2 --port 47808 --device 1001 --name Device-1001 \
  --object AI:1:Temperature:21.5 --object AV:2:Setpoint:24 --object BI:3:Fan:1 --object MSV:4:Mode:2

sleep 1
for n in modbus acp dms solar bacnet; do
  if kill -0 "$(cat "$run/$n.pid")" 2>/dev/null; then echo "$n: $(head -1 "$run/$n.log")"; else echo "$n did not start (see $run/$n.log)" >&2; fi
done
