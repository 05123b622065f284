#!/usr/bin/env bash
# Builds every project and runs the xunit tests under Mono (extra arguments go to the runner).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Elvelix.slnx -nologo -v q -clp:ErrorsOnly
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Elvelix.Tests.dll "$@"
