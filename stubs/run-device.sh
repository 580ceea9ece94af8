#!/usr/bin/env bash
# Starts the gateway stand-in (stubs/GatewayDevice.cs) on 127.0.0.1 under Mono:
#   stubs/run-device.sh [ip] [model] [serial line, e.g. one end of: socat pty,raw,echo=0,link=/tmp/ttyEC pty,raw,echo=0,link=/tmp/ttyDEV]
# With GATEWAY_USER and GATEWAY_PASSWORD set, the device's sign-in takes that user alone.
set -e
here=$(cd "$(dirname "$0")" && pwd)
out=${TMPDIR:-/tmp}/gateway-stand-in.exe
mcs -nologo -out:"$out" -main:Stubs.Device.GatewayDevice "$here/GatewayDevice.cs" "$here/Veldario.Libs.CoAP.cs"
exec mono "$out" "$@"
