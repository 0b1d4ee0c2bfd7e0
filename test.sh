#!/bin/bash
# Builds the program and the tests, then runs all tests under Mono (under Xvfb: some tests make controls).
# The runner is copied beside the tests, so that Application.StartupPath is the folder the build fills.
set -e
cd "$(dirname "$0")"
dotnet build tests/SOLMERIO.Tests/SOLMERIO.Tests.csproj -c Release -nologo -v q
cd tests/SOLMERIO.Tests/bin/Release/net48
cp "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/"* .
xvfb-run -a mono xunit.console.exe SOLMERIO.Tests.dll -parallel none "$@"
