#!/usr/bin/env bash
# Installs what is missing, builds the library and its tests, starts the stand-in server on a fresh
# data folder, runs every test under Mono and stops the server again. The exit code is the tests' result.
set -euo pipefail
cd "$(dirname "$0")"
missing=""
for package in mono-devel mono-fastcgi-server4 nginx-light curl; do
    dpkg -s "$package" >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
dotnet build tests/PWGService.Tests -c Release
out=tests/PWGService.Tests/bin/Release/net48
data="$(mktemp -d)"
trap 'rm -rf "$data"' EXIT
stubs/start "$data" mono "$out/xunit.console.exe" "$out/PWGService.Tests.dll" -appdomains denied
