#!/usr/bin/env bash
# Builds VelviRix and its tests, then runs the tests under Xvfb against the device stand-in.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/VelviRix.Tests -c Release -v q -nologo
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
bash stubs/with-device.sh xvfb-run -a mono "$runner" tests/VelviRix.Tests/bin/Release/net48/VelviRix.Tests.dll -noappdomain
