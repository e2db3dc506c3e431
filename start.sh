#!/usr/bin/env bash
# Starts PridaTec under Mono as its users run it: builds it, starts the update-server stand-in
# (stubs/UpdateServer) answering the version given as first argument (1.0.0 by default), runs the
# program from the home folder (its default install folder is then ~/PridaTec) and stops the
# stand-in when the program ends.
set -eu
top=$(cd "$(dirname "$0")" && pwd)
dotnet build "$top/PridaTec.sln" -nologo -v q
# Config's default data folder, created as an installer would
mkdir -p "$HOME/Saved Games/PridaTec"
cd "$HOME"
export MONO_IOMAP=all
mono "$top/stubs/UpdateServer/bin/Debug/net48/UpdateServer.exe" "${1:-1.0.0}" &
stub=$!
trap 'kill $stub' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/8097) 2>/dev/null; do sleep 0.2; done
mono "$top/PridaTec/bin/Debug/net48/PridaTec.exe"
