#!/bin/sh
# Builds everything and runs the tests under Xvfb against the directory stand-in.
set -e
cd "$(dirname "$0")"
stubs/directory/slapd.sh start
trap 'stubs/directory/slapd.sh stop' EXIT
xvfb-run -a -s "-screen 0 1280x1024x24 -noreset" dotnet test Plugin.UI.ADUserConnector.slnx
