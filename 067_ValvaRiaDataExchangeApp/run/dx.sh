#!/usr/bin/env bash
# Starts the data converter (067) as installed (README, "Data exchange app"): VXInstall makes the installed layout from
# the converter's build output in <dir> (default: a new temporary folder), with the converter's data root
# (<documents root>/VisionReportConverterTool/TORLATIX), then the layout's RPC server starts (a project's database
# update before its export goes through it), then the converter: on the display in DISPLAY, or else on a new Xvfb display.
# Usage: 067_ValvaRiaDataExchangeApp/run/dx.sh [dir]
set -euo pipefail
dir=$(realpath -m "${1:-$(mktemp -d)}")
cd "$(dirname "$0")/../.."
export MONO_IOMAP=all
exe=$(mono VXInstall/bin/Debug/net48/VXInstall.exe "$dir" 5701 5702 "$PWD/067_ValvaRiaDataExchangeApp/bin/Debug/net48" | tail -n 1)
"$dir/TORLATIX/RpcServer/CalveFen.Rpc.Server.exe" > "$dir/rpc.log" 2>&1 & rpc=$!
trap 'kill $rpc 2>/dev/null; true' EXIT
for i in $(seq 100); do grep -q "ValvaRiaVX_Api_Url" "$dir/rpc.log" && break; sleep 0.2; done
cd "$(dirname "$exe")"
if [ -n "${DISPLAY:-}" ]; then mono ValvaRia.DataExchange.App.exe; else xvfb-run -a -s "-screen 0 1280x1024x24" mono ValvaRia.DataExchange.App.exe; fi
