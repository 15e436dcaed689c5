#!/usr/bin/env bash
# Builds every project into out/ and runs the xunit tests under Mono and Xvfb.
# Prints the runner's "N passed, N failed" line last; exits non-zero when a test fails.
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build build/All.proj -nologo -v q -clp:NoSummary || exit 1
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48 | head -1)
export MONO_IOMAP=all
log=$(mktemp)
timeout 2400 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner/xunit.console.exe" out/Tests.dll -noshadow -parallel none 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
summary=$(grep -E "=== TEST EXECUTION SUMMARY ===" -A3 "$log" | grep -oE "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" | tail -1)
total=$(echo "$summary" | sed -E 's/Total: ([0-9]+).*/\1/'); failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+)/\1/')
skipped=$(grep -oE "Skipped: [0-9]+" "$log" | tail -1 | grep -oE "[0-9]+" || echo 0)
[ -n "$summary" ] || { echo "0 passed, 1 failed"; exit 1; }
echo "$((total - failed - skipped)) passed, $failed failed"
exit $rc
