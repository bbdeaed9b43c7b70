#!/bin/sh
# Stands in for the PVRTexToolCLI program in the SDK's CommandLineTools folder, which the build puts in the
# player's data folder (Application.dataPath): runs the stand-in tool built beside the player's program.
exec dotnet "$(dirname "$0")/../../PVRTexToolCLI.dll" "$@"
