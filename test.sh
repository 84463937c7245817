#!/usr/bin/env bash
# Builds everything, starts the SQL Server stand-in on an empty data folder, then runs all tests
# under Xvfb, with stubs/desktop as the desktop's PDF viewer.
set -euo pipefail
cd "$(dirname "$0")"
. stubs/env.sh "$(mktemp -d)"
export PATH="$PWD/stubs/desktop:$PATH" XDG_DATA_DIRS="$PWD/stubs/desktop:${XDG_DATA_DIRS:-/usr/local/share:/usr/share}" PREGLED_PDF="$(mktemp)"
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/BrareRex.Tests
