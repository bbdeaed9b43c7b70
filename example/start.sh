#!/usr/bin/env bash
# Starts the two server stand-ins on loopback ports (stubs/AdPlatform with its sample data, stubs/KafkaBroker)
# and the host pointed at them through RENRANIX_API_URL and RENRANIX_KAFKA_SERVERS; then type the game's
# commands. Arguments go to the host: [spot uid]. Ports: ADPLATFORM_PORT (5080), KAFKA_PORT (9092).
set -euo pipefail
cd "$(dirname "$0")/.."
api_port=${ADPLATFORM_PORT:-5080}
kafka_port=${KAFKA_PORT:-9092}
dotnet build example/Host -v q -nologo
dotnet build stubs/AdPlatform -v q -nologo
dotnet build stubs/KafkaBroker -v q -nologo
out=bin/Debug/net10.0
dotnet stubs/AdPlatform/$out/AdPlatform.dll stubs/AdPlatform/$out/AdPlatformData "$api_port" &
platform=$!
dotnet stubs/KafkaBroker/$out/KafkaBroker.dll "$kafka_port" &
broker=$!
trap 'kill $platform $broker' EXIT
for port in "$api_port" "$kafka_port"; do
    until (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null; do sleep 0.2; done
done
RENRANIX_API_URL=http://127.0.0.1:$api_port/api/v1/ RENRANIX_KAFKA_SERVERS=127.0.0.1:$kafka_port \
    dotnet example/Host/$out/Host.dll "$@"
