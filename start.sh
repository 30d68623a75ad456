#!/usr/bin/env bash
# Starts the logbook from the program folder bin/ (build it first: ./test.sh or dotnet build Trip.slnx).
# Without a DISPLAY it starts its own Xvfb with the device's screen, SCREEN=240x320 by default, and,
# where installed, matchbox-window-manager, which shows each window full screen as the device did.
set -e
cd "$(dirname "$0")/bin"
if [ -z "${DISPLAY:-}" ]; then
  export DISPLAY=:95
  Xvfb "$DISPLAY" -screen 0 "${SCREEN:-240x320}x24" >/dev/null 2>&1 &
  pids=$!
  sleep 1
  if command -v matchbox-window-manager >/dev/null; then
    matchbox-window-manager >/dev/null 2>&1 &
    pids="$pids $!"
  fi
  trap 'kill $pids 2>/dev/null || true' EXIT
fi
export MONO_IOMAP=all
# The device's \Windows folder (the trial file lives there) is the file system's /Windows.
mkdir -p /Windows 2>/dev/null || true
# As an install would: find the navigators and register the default one.
[ -f Config/Navigators.xml ] || mono Detect.exe
mono solteNor.exe "$@"
