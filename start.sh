#!/usr/bin/env bash
# Builds and starts the program from its output folder; creates and seeds the database quaderia
# when it is missing. Without a display the window opens under Xvfb.
set -e
cd "$(dirname "$0")"
bash sql/setup-db.sh quaderia
dotnet build Quaderia.csproj -nologo -v q
cd bin/Debug/net48
if [ -n "$DISPLAY" ]; then
  exec mono Quaderia.exe
fi
exec xvfb-run -a -s "-screen 0 1400x900x24" mono Quaderia.exe
