#!/usr/bin/env bash
# Starts the example: makes its database anew with the demo data, builds it and runs it on the
# display (or on a virtual one when there is none).
set -euo pipefail
cd "$(dirname "$0")"
bash ../db/setup.sh peldevex "$PWD/demo.sql"
dotnet build -nologo -v q PeldeVexExample.csproj
cd bin/Debug/net48
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then mono PeldeVexExample.exe; else xvfb-run -a mono PeldeVexExample.exe; fi
