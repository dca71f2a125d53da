#!/usr/bin/env bash
# One command: installs what is missing (Debian, as root), builds the whole suite and runs the tests.
#   bash build.sh            install + build + test
#   bash build.sh --no-test  install + build only
set -euo pipefail
cd "$(dirname "$0")"
need=()
command -v mono >/dev/null || need+=(mono-devel)
command -v xvfb-run >/dev/null || need+=(xvfb)
command -v xauth >/dev/null || need+=(xauth)
command -v csharp >/dev/null || need+=(mono-csharp-shell)  # the README's library examples
command -v gcc >/dev/null || need+=(gcc)
[ -f /usr/include/X11/Xlib.h ] || need+=(libx11-dev)
[ -f /usr/include/stdio.h ] || need+=(libc6-dev)
if [ ${#need[@]} -gt 0 ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq && apt-get install -y -qq --no-install-recommends "${need[@]}" >/dev/null
fi
# Windows API stand-in for Mono (stubs/w32), rebuilt only when its source is newer
[ stubs/w32/libw32stub.so -nt stubs/w32/w32stub.c ] ||
  gcc -shared -fPIC -O2 -Wall -o stubs/w32/libw32stub.so stubs/w32/w32stub.c -lX11 -lpthread
# Licence library stand-in (stubs/DormeroLib, always refuses), rebuilt only when its source is newer
[ stubs/DormeroLib/libDormeroLib.so -nt stubs/DormeroLib/DormeroLib.c ] ||
  gcc -shared -fPIC -O2 -Wall -o stubs/DormeroLib/libDormeroLib.so stubs/DormeroLib/DormeroLib.c
dotnet build KioskSuite.slnx -nologo -v q
[ "${1:-}" = "--no-test" ] && exit 0
# Private Mono registry and event log for the test run; backslash paths work under MONO_IOMAP.
export MONO_IOMAP=all
export MONO_REGISTRY_PATH="$PWD/.run/registry"
export MONO_EVENTLOG_TYPE="local:$PWD/.run/eventlog"
rm -rf .run && mkdir -p .run/registry .run/eventlog
xvfb-run -a dotnet test tests/Tests.csproj --no-build -nologo
