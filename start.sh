#!/usr/bin/env bash
# Starts the host example (example/Program.cs says what it does) under Mono on a virtual display,
# with the SMS portal's stand-in on port 18080, where the shipped tm.ini points the add-in.
# Arguments go to the example, e.g.: ./start.sh signin SMSMMSSettings bob secret
set -euo pipefail
cd "$(dirname "$0")"
dotnet build -v q -nologo example/Example.csproj >/dev/null
python3 stubs/portal/portal.py 18080 >/dev/null 2>&1 &
portal=$!
trap 'kill $portal' EXIT
sleep 1
export MONO_IOMAP=all
${XVFB-xvfb-run -a} mono example/bin/Debug/net48/Example.exe "$@"
