#!/bin/sh
# Builds OrfoSetup2 and starts it as a user would, on the stand-ins from stubs/ (see README.md)
# and on a fresh copy of the stand-in registry.
set -e
top=$(cd "$(dirname "$0")" && pwd)
dotnet build "$top/src/OrfoSetup2.csproj" -c Release -o "$top/build/app" -nologo -v q
sh "$top/stubs/lay.sh" "$top/build/app"
registry=$(mktemp -d)
cp -r "$top/stubs/registry/." "$registry/"
cd "$top/build/app"
MONO_IOMAP=all MONO_REGISTRY_PATH="$registry" exec mono OrfoSetup2.exe
