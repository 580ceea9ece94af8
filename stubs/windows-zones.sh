#!/usr/bin/env bash
# Stand-in for the zone registry of a Windows host, where the time zone form finds a zone by its
# Windows id: builds a TZDIR folder for Mono that links every entry of /usr/share/zoneinfo (the
# system zones that Mono lists) and each Windows id of stubs/windows-zones.txt to its IANA zone.
# Prints the folder (the first argument, or $TMPDIR/easyconnect-tzdir):
#   TZDIR=$(stubs/windows-zones.sh) mono bin/Debug/net48/EasyConnect.exe
set -e
here=$(cd "$(dirname "$0")" && pwd)
dir=${1:-${TMPDIR:-/tmp}/easyconnect-tzdir}
mkdir -p "$dir"
for f in /usr/share/zoneinfo/*; do ln -sfn "$f" "$dir/"; done
grep -v '^#' "$here/windows-zones.txt" | while IFS=$'\t' read -r id zone; do
  ln -sfn "/usr/share/zoneinfo/$zone" "$dir/$id"
done
echo "$dir"
