#!/usr/bin/env bash
# Builds the program and starts it: ./start.sh OPERATER
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build src/BrareRex.csproj
mono src/bin/Debug/net48/BrareRex.exe "$@"
