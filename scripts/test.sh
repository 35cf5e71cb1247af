#!/usr/bin/env bash
# Builds everything, serves the site as scripts/start.sh does (the HTTP tests call it on
# 127.0.0.1), and runs the xunit tests under Mono (the README's test command).
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build tests/MelnoRel.Tests.csproj -nologo -v q
dotnet build 005_DorvotroScanLogTrayApp/DorvotroScanLogTrayApp.csproj -nologo -v q
MELNOREL_SKIP_SETUP=1 bash scripts/start.sh
trap 'bash scripts/stop.sh' EXIT
dotnet test tests/MelnoRel.Tests.csproj --no-build -nologo -v q
