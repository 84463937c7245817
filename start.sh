#!/usr/bin/env bash
# Builds the program, starts the SQL Server stand-in with its databases in data/, and starts the
# program: ./start.sh OPERATER
set -euo pipefail
cd "$(dirname "$0")"
. stubs/env.sh data
dotnet build src/BrareRex.csproj
mono src/bin/Debug/net48/BrareRex.exe "$@"
