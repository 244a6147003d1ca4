#!/usr/bin/env bash
# Builds the ioctl library the meter tests need and runs all tests (see README).
set -euo pipefail
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -o stubs/serialshim/libserialshim.so stubs/serialshim/serialshim.c -ldl
export LD_PRELOAD=$PWD/stubs/serialshim/libserialshim.so MONO_IOMAP=all
xvfb-run -a dotnet test ExpoMRF4Utility.slnx
