#!/bin/sh
# Builds the tests, lays the stand-ins from stubs/ beside them as the program folder, and runs
# them under Xvfb on a fresh copy of the stand-in registry.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
out="$top/build/tests"
rm -rf "$out"
dotnet build "$top/tests/OrfoSetup2.Tests.csproj" -c Release -o "$out" -nologo -v q
sh "$top/stubs/lay.sh" "$out"
registry=$(mktemp -d)
cp -r "$top/stubs/registry/." "$registry/"
cd "$out"
MONO_IOMAP=all MONO_REGISTRY_PATH="$registry" \
    xvfb-run -a mono xunit.console.exe OrfoSetup2.Tests.exe -parallel none -noshadow
