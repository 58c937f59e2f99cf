#!/usr/bin/env bash
# Builds every project of the solution, then runs the xunit tests under Mono (with Xvfb for WinForms).
set -euo pipefail
cd "$(dirname "$0")"
# The native stand-in of the vendor's video library (stubs/epSLVideoLibrary), for this machine's architecture.
mkdir -p stubs/epSLVideoLibrary/bin
gcc -shared -fPIC -O2 -o stubs/epSLVideoLibrary/bin/libepSLVideoLibrary.so stubs/epSLVideoLibrary/epSLVideoLibrary.c -ldl -lm
dotnet build Renvenor.slnx -nologo -v q
export MONO_IOMAP=all
xvfb-run -a mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/Renvenor.Tests/bin/Debug/Renvenor.Tests.dll -parallel none "$@"
