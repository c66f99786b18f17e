#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono with a virtual display.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/ExportModule.Tests/ExportModule.Tests.csproj -nologo -v quiet
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
cd tests/ExportModule.Tests/bin/Debug/net48
MONO_IOMAP=all xvfb-run -a mono "$runner" ExportModule.Tests.dll -noshadow
