#!/usr/bin/env bash
# Builds and starts the example in a 32-bit Mono process. Arguments: bone gray value, soft-tissue
# gray value, bone transparency, soft-tissue transparency (defaults 1600 1250 200 30).
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
mono32="$(bash "$root/scripts/mono32.sh")"
dotnet build "$root/example/Example.csproj" -c Release -nologo -v q >&2
$mono32 "$root/example/bin/Release/net48/Example.exe" "$@"
