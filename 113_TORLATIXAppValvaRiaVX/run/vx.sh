#!/usr/bin/env bash
# Starts ValvaRia VX as installed (README, "ValvaRia VX"): VXInstall makes the installed layout from the build
# output in <dir> (default: a new temporary folder), then the licence server stand-in (it refuses every request),
# the web stand-in (on a copy of its sample data in <dir>/web) and the RPC server start, then VX: on the display in
# DISPLAY, or else on a new Xvfb display.
# Usage: 113_TORLATIXAppValvaRiaVX/run/vx.sh [dir]   (VX_BUILD=<folder> starts another build of VX)
set -euo pipefail
dir=$(realpath -m "${1:-$(mktemp -d)}")
cd "$(dirname "$0")/../.."
export MONO_IOMAP=all
exe=$(mono VXInstall/bin/Debug/net48/VXInstall.exe "$dir" 5701 5702 ${VX_BUILD:+"$VX_BUILD"} | tail -n 1)
mono stubs/LicensingServer/bin/Debug/net48/LicensingServer.exe 5701 > "$dir/licence.log" 2>&1 & lic=$!
mkdir -p "$dir/web" && cp -rn stubs/ValvaRiaWeb/sample/. "$dir/web"
mono stubs/ValvaRiaWeb/bin/Debug/net48/ValvaRiaWeb.exe 5702 "$dir/web" > "$dir/web.log" 2>&1 & web=$!
"$dir/TORLATIX/RpcServer/CalveFen.Rpc.Server.exe" > "$dir/rpc.log" 2>&1 &
# at the end: the stand-ins, and the RPC servers started from the layout (this script's and the one VX starts)
stop() { kill $lic $web 2>/dev/null; for p in /proc/[0-9]*; do [[ "$(readlink $p/exe 2>/dev/null)" == "$dir"/TORLATIX/RpcServer/* ]] && kill ${p#/proc/} 2>/dev/null; done; true; }
trap stop EXIT
for i in $(seq 100); do grep -q "ValvaRiaVX_Api_Url" "$dir/rpc.log" && break; sleep 0.2; done
cd "$(dirname "$exe")"
# the plug-ins in the program root's Plugins folder load by their assembly names (PluginRunner): Mono looks there too
export MONO_PATH="$dir/TORLATIX/Plugins"
if [ -n "${DISPLAY:-}" ]; then mono "$exe"; else xvfb-run -a -s "-screen 0 1280x1024x24" mono "$exe"; fi
