#!/usr/bin/env bash
# Builds VelviRix and its tests, then runs the tests under Xvfb against the device stand-in.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/VelviRix.Tests -c Release -v q -nologo
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
# Now and then the display that xvfb-run hands over refuses the first connection; the tests then
# run once more on a fresh one.
for try in 1 2; do
    status=0
    bash stubs/with-device.sh xvfb-run -a mono "$runner" tests/VelviRix.Tests/bin/Release/net48/VelviRix.Tests.dll -noappdomain > "$log" 2>&1 || status=$?
    grep -q "Could not open display" "$log" || break
done
cat "$log"
exit $status
