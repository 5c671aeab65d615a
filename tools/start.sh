#!/usr/bin/env bash
# Builds and starts the program: prepares the database belmeza on the local PostgreSQL (kept when it
# exists), then runs the portal under Mono (under Xvfb when there is no display).
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
bash tools/db.sh --keep belmeza
dotnet build Belmeza.csproj -nologo -v q -clp:NoSummary
display=()
[ -n "${DISPLAY:-}" ] || display=(xvfb-run -a)
exec "${display[@]}" mono bin/Debug/net48/Belmeza.exe "$@"
