#!/usr/bin/env bash
# Starts the example: builds it, copies the seed files into a fresh file-server root, starts the
# web API stand-in on the example's port (App.config), runs the example with this script's
# arguments and stops the server when it ends. Usage: bash example/run.sh usernum password
set -e
cd "$(dirname "$0")/.."
dotnet build example -nologo -v q
dotnet build stubs/WebApiServer -nologo -v q
export MONO_IOMAP=all
export GMSP_FS_ROOT="$(mktemp -d)"
cp -r stubs/FileServerSeed/. "$GMSP_FS_ROOT"
mono stubs/WebApiServer/bin/Debug/net48/WebApiServer.exe 8181 stubs/WebApiServer/WebApiData.json &
server=$!
trap 'kill $server' EXIT
for i in $(seq 50); do (echo > /dev/tcp/127.0.0.1/8181) 2>/dev/null && break; sleep 0.2; done
run="mono example/bin/Debug/net48/Example.exe"
if [ -z "${DISPLAY:-}" ]; then run="xvfb-run -a $run"; fi
$run "$@"
