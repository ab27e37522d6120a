#!/bin/sh
# The start command: builds the host and the stand-in server, starts the server on 127.0.0.1:<port>
# (default 8090; data 006_ZenroVel/ServerData, what it keeps in host/data/server), runs the host
# against it on the data folder host/data until the game has loaded its first scene, then stops the
# server. Run it again to start again as the same player.
set -e
cd "$(dirname "$0")/.."
port="${1:-8090}"
dotnet build -v q -nologo host/Host.csproj
dotnet build -v q -nologo stubs/GameServer/GameServer.csproj
mkdir -p host/data
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll --port "$port" > host/data/server.log 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
until grep -q listening host/data/server.log; do
    kill -0 $server 2>/dev/null || { cat host/data/server.log; exit 1; }
    sleep 0.2
done
dotnet host/bin/Debug/net10.0/Host.dll --data host/data --server "127.0.0.1:$port"
