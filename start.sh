#!/usr/bin/env bash
# Starts SolleVex.exe from the build output under Mono, with what Windows gives the program:
# paths joined with "\" (MONO_IOMAP=all) and the current user's Run key in the registry.
mkdir -p ~/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run
cd "$(dirname "$0")/src/bin/${CONFIGURATION:-Debug}/net48" && MONO_IOMAP=all exec mono SolleVex.exe "$@"
