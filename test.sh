#!/bin/bash
# Builds the program and the tests, then runs all tests under Mono (under Xvfb: some tests make controls).
set -e
cd "$(dirname "$0")"
dotnet build tests/SOLMERIO.Tests/SOLMERIO.Tests.csproj -c Release -nologo -v q
RUNNER="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
cd tests/SOLMERIO.Tests/bin/Release/net48
xvfb-run -a mono "$RUNNER" SOLMERIO.Tests.dll -parallel none "$@"
