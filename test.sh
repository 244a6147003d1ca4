#!/usr/bin/env bash
# Builds the ioctl library the meter tests need and runs all tests (see README).
set -euo pipefail
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -o stubs/serialshim/libserialshim.so stubs/serialshim/serialshim.c -ldl
# Mono's file dialog hangs when the folder it remembers is gone: start it afresh.
rm -f ~/.mono/mwf_config
export LD_PRELOAD=$PWD/stubs/serialshim/libserialshim.so MONO_IOMAP=all
xvfb-run -a dotnet test ExpoMRF4Utility.slnx
