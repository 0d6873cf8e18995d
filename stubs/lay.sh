#!/bin/sh
# Lays the stand-ins from stubs/ into the program folder given as $1, beside a built
# OrfoSetup2.exe: the native libraries built for this machine, the stand-in updater, the
# suite's files, and the dllmap lines that send kernel32 and userlib to the libraries here.
set -e
here=$(cd "$(dirname "$0")" && pwd)
dir=$1
for lib in kernel32 trial_orfo userlib; do
    gcc -shared -fPIC -O2 -o "$dir/$lib.dll" "$here/$lib.c"
done
gcc -shared -fPIC -O2 -o "$dir/user32.dll" "$here/user32.c" -l:libgdiplus.so.0
mcs -nologo -out:"$dir/OrfoUpdate.exe" "$here/OrfoUpdate.cs"
cp -p "$here"/suite/* "$dir/"
config="$dir/OrfoSetup2.exe.config"
grep -q dllmap "$config" || sed -i 's#</configuration>#  <dllmap dll="i:kernel32.dll" target="kernel32.dll"/>\n  <dllmap dll="i:userlib.dll" target="userlib.dll"/>\n</configuration>#' "$config"
