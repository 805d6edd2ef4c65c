#!/usr/bin/env bash
# Builds the program and its tests, creates the test database quaderia_test anew from the shipped
# SQL file (as root: MariaDB's root has socket login) and runs the tests under Xvfb.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/Quaderia.Tests.csproj -nologo -v q
bash sql/setup-db.sh quaderia_test --fresh
cd tests/bin/Debug/net48
rm -rf log
xvfb-run -a -s "-screen 0 1400x900x24" mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe Quaderia.Tests.dll -parallel none "$@"
