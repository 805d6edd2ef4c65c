#!/usr/bin/env bash
# Builds the program and its tests, creates the test database quaderia_test from the shipped SQL
# file (MariaDB must be running; run as root or with a client login that may create databases) and
# runs the tests under Xvfb. Prints xunit's totals.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/Quaderia.Tests.csproj -nologo -v q
mysql -e "DROP DATABASE IF EXISTS quaderia_test; CREATE DATABASE quaderia_test CHARACTER SET utf8mb4;"
mysql quaderia_test < 006_CombelriraquaderiaDb/sql/quaderia.sql
cd tests/bin/Debug/net48
rm -rf log
xvfb-run -a -s "-screen 0 1400x900x24" mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe Quaderia.Tests.dll -parallel none "$@"
