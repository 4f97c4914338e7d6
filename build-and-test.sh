#!/usr/bin/env bash
# Builds the whole solution and runs every test under Mono (inside Xvfb, since some tests make forms).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build SpeechExec.sln -c Debug -nologo -v minimal
MONO_IOMAP=all xvfb-run -a mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe tests/bin/Debug/net48/Tests.dll
