#!/usr/bin/env bash
# The tests of the built solution, in three lanes at once, each on its own Xvfb display: VX.Tests in two (each VX run has
# its own user data folder, RPC server and ports; the starts of the Tools and Session collections in one, the other starts
# in the other) and all the other test projects, one after another (-m:1: the RPC tests start the server program, which
# publishes its address per user). VX.Tests' output follows the others'.
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
vxlog=$(mktemp)
vxlog2=$(mktemp)
export VX_SUMMARY=$(mktemp)
# the classes of the Tools and Session collections
classes=$(grep -h -A1 -E '\[Collection\("(Tools|Session)"\)\]' tests/VX.Tests/*.cs | grep -oP 'class \K\w+')
xvfb-run -a -n 90 dotnet test tests/VX.Tests --no-build --filter "$(printf 'FullyQualifiedName~VX.Tests.%s.|' $classes | sed 's/|$//')" >"$vxlog" 2>&1 &
vx=$!
xvfb-run -a -n 95 dotnet test tests/VX.Tests --no-build --filter "$(printf 'FullyQualifiedName!~VX.Tests.%s.&' $classes | sed 's/&$//')" >"$vxlog2" 2>&1 &
vx2=$!
xvfb-run -a dotnet test ValvaRia.sln --no-build -m:1 --filter "FullyQualifiedName!~VX.Tests."
rc=$?
wait $vx
vxrc=$?
wait $vx2
vxrc2=$?
cat "$vxlog" "$vxlog2"
# how far each VX start's groups came (its last group done, a step that timed out, the last exception it saw)
cut -c1-1000 "$VX_SUMMARY"
rm -f "$vxlog" "$vxlog2" "$VX_SUMMARY"
[ $rc -ne 0 ] && exit $rc
[ $vxrc -ne 0 ] && exit $vxrc
exit $vxrc2
