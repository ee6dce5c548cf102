#!/usr/bin/env bash
# README start command: runs IxvoLin here under Mono together with the stand-ins in stubs/ (none of them is a real
# device). As root: stubs/start.sh
# Builds the program if a source is newer than it, builds the pty shim into stubs/build, then re-runs itself in a
# private network namespace (nothing it sends leaves this machine; its own mount namespace remounts /sys) with lo
# and a veth pair v0/v1 (10.77.0.1/24, 10.77.0.2/24), starts the stand-ins, then the program (under xvfb-run when
# no DISPLAY is set), and stops the stand-ins when the program exits. Broadcasts go to IXVOLIN_BROADCAST_ADDRESS
# (default here 10.77.0.255).
set -u
STUBS=$(cd "$(dirname "$0")" && pwd)
TOP=$(dirname "$STUBS")
EXE="$TOP/src/bin/Debug/net48/IxvoLin.exe"
SHIM="$STUBS/build/libptyshim.so"

if [ -z "${IXVOLIN_IN_NAMESPACE:-}" ]; then
    if [ ! -f "$EXE" ] || [ -n "$(find "$TOP/src" -newer "$EXE" \( -name '*.cs' -o -name '*.csproj' \) -not -path '*/obj/*' | head -1)" ]; then
        dotnet build "$TOP/src/IxvoLin.csproj" || exit 1
    fi
    mkdir -p "$STUBS/build"
    gcc -shared -fPIC -O2 -o "$SHIM" "$STUBS/ptyshim.c" -ldl || exit 1
    IXVOLIN_IN_NAMESPACE=1 exec unshare -n -m --propagation private "$0" "$@"
fi

ip link set lo up
ip link add v0 type veth peer name v1
ip addr add 10.77.0.1/24 dev v0
ip addr add 10.77.0.2/24 dev v1
ip link set v0 up
ip link set v1 up
mount -t sysfs sysfs /sys       # so Mono sees this namespace's interfaces (it reads /sys/class/net)
export IXVOLIN_BROADCAST_ADDRESS=${IXVOLIN_BROADCAST_ADDRESS:-10.77.0.255}
export IXVOLIN_FIRMWARE_API_PREFIX=${IXVOLIN_FIRMWARE_API_PREFIX:-http://127.0.0.1:8765/repos/firmware/}
export IXVOLIN_FIRMWARE_RAW_PREFIX=${IXVOLIN_FIRMWARE_RAW_PREFIX:-http://127.0.0.1:8765/raw/}
mkdir -p "$HOME/Desktop"        # the program's default folder for logs

pids=()
trap 'kill "${pids[@]}" 2>/dev/null; wait' EXIT
start() { "$@" & pids+=($!); echo "started ${2##*/} as pid $!"; }

# --- start stand-ins (one line each) ---
start python3 "$STUBS/gps.py" /dev/ttyUSB90                # kill -USR1 <pid>: fix / no fix
start python3 "$STUBS/rovl.py" /dev/ttyUSB91 ${IXVOLIN_ROVL_ARGS:-}  # kill -USR1 <pid>: transmitter ping off / on
start python3 "$STUBS/dvl_serial.py" /dev/ttyUSB92 ${IXVOLIN_DVL_SERIAL_ARGS:-}  # kill -USR1: bottom lock, -USR2: GPS status A/V/N
start python3 "$STUBS/dvl_ether.py" --ip 10.77.0.2         # DVL on UDP 30303; kill -USR1: unplug/replug, -USR2: next model
start python3 "$STUBS/mavlink_rest.py"                     # MAVlink REST server on :6040 (the DVL reports 10.77.0.1:6040)
start python3 "$STUBS/motor.py"                            # slide motor controller on UDP 60003 (type SERVO)
start python3 "$STUBS/firmware_repo.py" --port 8765        # firmware web repository; its files are made at start
# --- end of stand-ins ---
sleep 1

cd "$TOP/src/bin/Debug/net48" || exit 1
if [ -n "${DISPLAY:-}" ]; then
    MONO_IOMAP=all LD_PRELOAD="$SHIM" mono IxvoLin.exe
else
    MONO_IOMAP=all LD_PRELOAD="$SHIM" xvfb-run -a -s "-screen 0 1280x1024x24" mono IxvoLin.exe
fi
