#!/usr/bin/env bash
# Builds every project of the solution, then runs the xunit tests under Mono (with Xvfb for WinForms).
set -euo pipefail
cd "$(dirname "$0")"
# The native stand-in of the vendor's video library (stubs/epSLVideoLibrary), for this machine's architecture.
mkdir -p stubs/epSLVideoLibrary/bin
gcc -shared -fPIC -O2 -o stubs/epSLVideoLibrary/bin/libepSLVideoLibrary.so stubs/epSLVideoLibrary/epSLVideoLibrary.c -ldl -lm
dotnet build Renvenor.slnx -nologo -v q
export MONO_IOMAP=all
# The runner runs from the tests' folder, with their config, and no domain of their own (-noappdomain):
# Mono could hang unloading that domain at the end (its timer thread aborted while sorting).
bin=tests/Renvenor.Tests/bin/Debug
cp "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/"{xunit.console.exe,xunit.runner.utility.net452.dll,xunit.runner.reporters.net452.dll} "$bin/"
cp "$bin/Renvenor.Tests.dll.config" "$bin/xunit.console.exe.config"
xvfb-run -a mono "$bin/xunit.console.exe" "$bin/Renvenor.Tests.dll" -parallel none -noappdomain "$@"
