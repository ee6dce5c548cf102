#!/usr/bin/env bash
# README test command (as root): builds the program and the tests, builds the pty shim of the device stand-ins, then
# runs every test under Xvfb in a private network namespace with a veth pair (the stand-ins' test hosts), so that
# nothing a test sends leaves this machine. Results: tests/IxvoLin.Tests/TestResults/results.trx
set -u
TOP=$(cd "$(dirname "$0")/.." && pwd)
cd "$TOP" || exit 1
dotnet build tests/IxvoLin.Tests || exit 1
mkdir -p stubs/build
gcc -shared -fPIC -O2 -o stubs/build/libptyshim.so stubs/ptyshim.c -ldl || exit 1
export LD_PRELOAD=$TOP/stubs/build/libptyshim.so MONO_IOMAP=all XDG_DATA_HOME=$(mktemp -d)
export IXVOLIN_BROADCAST_ADDRESS=10.77.0.255
export IXVOLIN_FIRMWARE_API_PREFIX=http://127.0.0.1:9/repos/firmware/ IXVOLIN_FIRMWARE_RAW_PREFIX=http://127.0.0.1:9/raw/
exec unshare -n -m --propagation private sh -c '
  mount -t sysfs sysfs /sys && ip link set lo up &&
  ip link add v0 type veth peer name v1 && ip addr add 10.77.0.1/24 dev v0 && ip addr add 10.77.0.2/24 dev v1 &&
  ip link set v0 up && ip link set v1 up &&
  exec xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/IxvoLin.Tests --no-build --logger "trx;LogFileName=results.trx" "$@"' sh "$@"
