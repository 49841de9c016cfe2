#!/usr/bin/env bash
# Installs what a clean machine lacks (Mono with Windows Forms, Xvfb), then builds the solution and
# runs the tests under Mono on a virtual display.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || [ ! -e /usr/lib/mono/4.5/System.Windows.Forms.dll ]; then
    apt-get update -q
    apt-get install -y -q mono-runtime mono-devel libmono-system-windows-forms4.0-cil xvfb xauth
fi
export MONO_IOMAP=all
xvfb-run -a dotnet test WELDAZO.slnx
