#!/usr/bin/env bash
# Builds the solution and runs all tests in a 32-bit Mono process.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
mono32="$(bash "$root/scripts/mono32.sh")"
dotnet build "$root/Program.slnx" -c Release -nologo -v q
runner="$(find ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48 -name xunit.console.exe)"
$mono32 "$runner" "$root/tests/bin/Release/net48/Tests.dll" -noshadow
