#!/bin/bash
# Builds TalbeDor, its stand-ins and its tests, starts the stand-in servers and runs every test under Mono.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/tests/TalbeDor.Tests/TalbeDor.Tests.csproj"
"$here/stubs/micros-db/start.sh"
"$here/stubs/respos/start.sh"
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe)
TALBEDOR_BIN="$here/tests/TalbeDor.Tests/bin/Debug/net48" "$here/talbedor.sh" --exec \
    mono "$runner" TalbeDor.Tests.dll -noappdomain -parallel none "$@"
