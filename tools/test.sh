#!/usr/bin/env bash
# Builds the program and its tests, prepares a fresh test database (belmeza_test) on the local
# PostgreSQL and runs all tests under Mono (under Xvfb when there is no display).
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
bash tools/db.sh belmeza_test
dotnet build tests/Belmeza.Tests.csproj -nologo -v q -clp:NoSummary
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
display=()
[ -n "${DISPLAY:-}" ] || display=(xvfb-run -a)
set +e
timeout 1800 "${display[@]}" mono "$runner" tests/bin/Debug/net48/Belmeza.Tests.dll -noshadow -parallel none | tee /tmp/belmeza-tests.log
rc=${PIPESTATUS[0]}
set -e
# the closing line: N passed, N failed
sed -nE 's/.*Total: ([0-9]+), Errors: ([0-9]+), Failed: ([0-9]+), Skipped: ([0-9]+).*/\1 \2 \3 \4/p' /tmp/belmeza-tests.log | tail -1 |
    awk '{ printf "%d passed, %d failed, %d skipped\n", $1 - $2 - $3 - $4, $2 + $3, $4 }'
exit "$rc"
