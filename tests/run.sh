#!/usr/bin/env bash
# Builds the solution and runs the tests under Mono.
set -e
cd "$(dirname "$0")/.."
dotnet build Mobile.sln -nologo -v q
mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Mobile.Tests.dll -noshadow "$@"
