#!/usr/bin/env bash
# Starts the studio's server stand-in and the game, which reaches it through http_proxy.
# Arguments go to the game (the first scene to load).
set -e
cd "$(dirname "$0")"
dotnet build -nologo -v q stubs/server/Server.csproj > /dev/null
dotnet build -nologo -v q host/Host.csproj > /dev/null
dotnet stubs/server/bin/Debug/net10.0/Server.dll stubs/server/settings.json > /dev/null &
trap 'kill $!' EXIT
sleep 1
http_proxy=http://127.0.0.1:8642 dotnet host/bin/Debug/net10.0/Host.dll "$@"
