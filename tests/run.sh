#!/usr/bin/env bash
# Builds the program, the stubs and the tests, then runs the tests under mono (Xvfb when DISPLAY is unset).
set -e
cd "$(dirname "$0")/.."
for p in stubs/Server/Server.csproj stubs/M30Scanner/M30Scanner.csproj tests/Tests.csproj; do
    dotnet build "$p" -nologo -v q -clp:ErrorsOnly
done
if [ -z "${DISPLAY:-}" ]; then
    n=91
    while [ -e /tmp/.X$n-lock ]; do n=$((n + 1)); done
    Xvfb :$n -screen 0 1280x1024x24 >/dev/null 2>&1 &
    trap "kill $! 2>/dev/null || true" EXIT
    export DISPLAY=:$n
    sleep 1
fi
export MONO_IOMAP=all
# the server stand-in of the tests listens on a free port, written into the tests' ServerBaseUrl setting
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
sed -i "s|http://127.0.0.1:[0-9]*|http://127.0.0.1:$port|" tests/bin/Debug/net48/Tests.dll.config
# a copy of the runner whose config keeps Mono's file dialogs' late worker-thread errors from ending the run
runner=tests/bin/runner
if [ ! -f $runner/xunit.console.exe ]; then
    mkdir -p $runner
    cp "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472/* $runner/
    sed -i 's|<runtime>|<runtime><legacyUnhandledExceptionPolicy enabled="1" />|' $runner/xunit.console.exe.config
fi
# Mono keeps the file dialogs' last folder in $HOME/.mono: the tests start with none
HOME=$(mktemp -d) mono $runner/xunit.console.exe tests/bin/Debug/net48/Tests.dll -parallel none -noshadow "$@"
