#!/usr/bin/env bash
# Developer aid: builds a private copy of the work tree with every first-commit file (-p:Full=true)
# and prints the compiler errors, optionally only those of paths matching $1 (a grep pattern).
set -u
root="$(cd "$(dirname "$0")/.." && pwd)"
copy="/tmp/fullbuild-${AGENT_NAME:-$$}"
mkdir -p "$copy"
mkdir -p "$copy/src"; find "$copy/src" -mindepth 1 -maxdepth 1 ! -name bin ! -name obj -exec rm -rf {} +
(cd "$root" && tar --exclude=./.git --exclude=./bin --exclude=./obj --exclude=./tests --exclude=./examples -cf - .) | tar -xf - -C "$copy/src"
cd "$copy/src"
dotnet build Belmeza.csproj -p:Full=true -nologo -clp:NoSummary 2>&1 | grep -E "error" | sed -e "s|$copy/src/||" -e "s| \[[^]]*csproj\]||" | sort -u > "$copy/errors.txt"
echo "$(wc -l < "$copy/errors.txt") errors (all in $copy/errors.txt)"
if [ $# -gt 0 ]; then grep -E "$1" "$copy/errors.txt" | head -${2:-200}; fi
