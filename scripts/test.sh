#!/usr/bin/env bash
# Builds the solution and runs all tests in a 32-bit Mono process.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
mono32="$(bash "$root/scripts/mono32.sh")"
dotnet build "$root/Program.slnx" -c Release -nologo -v q
packages="$(dotnet nuget locals global-packages -l | sed "s/^global-packages: //")"
runner="$(find "$packages"xunit.runner.console/2.9.3/tools/net48 -name xunit.console.exe)"
status=0
$mono32 "$runner" "$root/tests/bin/Release/net48/Tests.dll" -noshadow | tee "$root/tests/bin/summary.txt" || status=$?
# The runner's summary as a plain closing line: "N passed, N failed".
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$root/tests/bin/summary.txt" |
  while read -r total errors failed skipped; do
    echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed"
  done
exit $status
