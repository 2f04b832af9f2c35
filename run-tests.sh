#!/usr/bin/env bash
# Installs what is missing, builds the library and its tests and runs every test under Mono.
# The exit code is the tests' result.
set -euo pipefail
cd "$(dirname "$0")"
missing=""
for package in mono-devel; do
    dpkg -s "$package" >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
dotnet build tests/PWGService.Tests -c Release
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
mono "$runner" tests/PWGService.Tests/bin/Release/net48/PWGService.Tests.dll
