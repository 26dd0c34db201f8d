#!/usr/bin/env bash
# The tests of the built solution, in two lanes at once, each on its own Xvfb display: VX.Tests (each VX run has its own
# user data folder, RPC server and ports) and all the other test projects, one after another (-m:1: the RPC tests start
# the server program, which publishes its address per user). VX.Tests' output follows the others'.
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
vxlog=$(mktemp)
export VX_SUMMARY=$(mktemp)
xvfb-run -a -n 90 dotnet test tests/VX.Tests --no-build >"$vxlog" 2>&1 &
vx=$!
xvfb-run -a dotnet test ValvaRia.sln --no-build -m:1 --filter "FullyQualifiedName!~VX.Tests."
rc=$?
wait $vx
vxrc=$?
cat "$vxlog"
# how far each VX start's groups came (its last group done, a step that timed out, the last exception it saw)
cut -c1-1000 "$VX_SUMMARY"
rm -f "$vxlog" "$VX_SUMMARY"
[ $rc -ne 0 ] && exit $rc
exit $vxrc
