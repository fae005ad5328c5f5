#!/usr/bin/env bash
# Builds the program and its tests and runs every test under Xvfb, against the stand-ins in
# stubs/; ends with the line "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")/.."
gcc -shared -fPIC -o stubs/ptyfix.so stubs/ptyfix.c -ldl
grep -q " updates.example" /etc/hosts || echo "127.0.0.1 updates.example" >> /etc/hosts
dotnet build tests/Tests.csproj -nologo -v q
out=tests/bin/Debug/net48
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
cp "$packages"/xunit.runner.console/2.9.3/tools/net48/* "$out"/
cd "$out"
set +e
LD_PRELOAD="$PWD/../../../../stubs/ptyfix.so" xvfb-run -a -s "-screen 0 1600x1000x24" \
    mono xunit.console.exe Tests.dll -parallel none -noshadow 2>&1 | tee test.log
status=${PIPESTATUS[0]}
set -e
total=$(grep -oP 'Total: \K[0-9]+' test.log | tail -1)
failed=$(grep -oP 'Failed: \K[0-9]+' test.log | tail -1)
errors=$(grep -oP 'Errors: \K[0-9]+' test.log | tail -1)
failed=$(( ${failed:-0} + ${errors:-0} ))
echo "$(( ${total:-0} - ${failed} )) passed, ${failed} failed"
[ "$status" -eq 0 ] && [ "${total:-0}" -gt 0 ]
