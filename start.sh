#!/usr/bin/env bash
# The start: the server replacement on port 8099 (its log in server.log), the game against it
# through http_proxy, and the server stopped again when the game ends. Arguments go to the game
# (a scene name, a command file); the commands come from standard input.
set -e
cd "$(dirname "$0")"
dotnet build -v q -nologo stubs/Server > /dev/null
dotnet build -v q -nologo example > /dev/null
dotnet stubs/Server/bin/Debug/net10.0/Server.dll 8099 > server.log 2>&1 &
server=$!
trap 'kill $server' EXIT
sleep 1
http_proxy=http://127.0.0.1:8099 dotnet example/bin/Debug/net10.0/Example.dll "$@"
