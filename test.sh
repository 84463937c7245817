#!/usr/bin/env bash
# Builds everything, starts the SQL Server stand-in on an empty data folder, then runs all tests
# under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
. stubs/server.sh "$(mktemp -d)"
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/BrareRex.Tests
