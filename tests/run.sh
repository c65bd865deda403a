#!/usr/bin/env bash
# Builds everything and runs the tests under Mono and Xvfb; last line: "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build DraroMex.slnx -nologo -v q || exit 1
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48"
# The runner sits beside the tests, so the program folder the forms use is tests/bin.
cp "$runner"/* tests/bin/
export MONO_IOMAP=all
# Xvfb picks a free display itself (-displayfd) and writes its number once it accepts clients.
# Mono opens the display, closes it and opens it again: -noreset keeps Xvfb from resetting when
# that first client leaves, a reset that under load refuses or stalls the second connection.
rm -f tests/bin/display
Xvfb -displayfd 3 -screen 0 1280x1024x24 -nolisten tcp -noreset 3>tests/bin/display 2>tests/bin/xvfb.log &
xvfb=$!
trap 'kill $xvfb 2>/dev/null' EXIT
for _ in $(seq 100); do [ -s tests/bin/display ] && break; sleep 0.1; done
[ -s tests/bin/display ] || { cat tests/bin/xvfb.log; echo "0 passed, 1 failed"; exit 1; }
export DISPLAY=":$(head -1 tests/bin/display)"
mono tests/bin/xunit.console.exe tests/bin/DraroMex.Tests.dll -parallel none 2>&1 | tee tests/bin/result.txt
status=${PIPESTATUS[0]}
line=$(grep -E "Total: [0-9]+" tests/bin/result.txt | tail -1)
[ -n "$line" ] || { echo "0 passed, 1 failed"; exit 1; }
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line")
failed=$(( $(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line") + $(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line") ))
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
echo "$(( total - failed - skipped )) passed, $failed failed"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$total" -gt 0 ]
