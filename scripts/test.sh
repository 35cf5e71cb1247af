#!/usr/bin/env bash
# Builds everything and runs the xunit tests under Mono (the README's test command).
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet test tests/MelnoRel.Tests.csproj -nologo -v q
