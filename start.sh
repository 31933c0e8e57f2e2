#!/bin/sh
# Builds everything and starts the example host with the plug-in against the directory
# stand-in. It needs a display: where there is none, run it under xvfb-run.
set -e
cd "$(dirname "$0")"
dotnet build Plugin.UI.ADUserConnector.slnx
stubs/directory/slapd.sh start
trap 'stubs/directory/slapd.sh stop' EXIT
mono stubs/ExampleHost/bin/Debug/net48/ExampleHost.exe
