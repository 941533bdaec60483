#!/usr/bin/env bash
# Builds every project, runs the NUnit tests of the test assemblies on an Xvfb display and prints
# "N passed, N failed" on a line of its own. Exits non-zero on a build error or a failed test.
set -euo pipefail
cd "$(dirname "$0")"

PROJECTS=(stubs/Rhino.Mocks/Rhino.Mocks.csproj src/Core/Core.csproj src/JobTypeLibrary.csproj src/JobTypeEditor/JobTypeEditor.csproj)
TEST_ASSEMBLIES=(src/bin/Release/net48/JobTypeLibrary.dll)

for project in "${PROJECTS[@]}"; do
    dotnet build "$project" -c Release -nologo -v quiet
done

if [ ${#TEST_ASSEMBLIES[@]} -eq 0 ]; then
    echo "0 passed, 0 failed"
    exit 0
fi

RUNNER="$HOME/.nuget/packages/nunit.consolerunner/3.16.3/tools/nunit3-console.exe"
RESULT="$(pwd)/TestResult.xml"
rm -f "$RESULT"
# An X server of the tests' own, on the first display number that is free; the tests start once it
# says it is ready (SIGUSR1), and its messages are shown if it can't be had.
XVFB_LOG="$(mktemp)"
trap : USR1
for display in $(seq 99 199); do
    [ -e "/tmp/.X$display-lock" ] && continue
    (trap '' USR1; exec Xvfb ":$display" -screen 0 1280x1024x24 -nolisten tcp >>"$XVFB_LOG" 2>&1) &
    xvfb_pid=$!
    wait "$xvfb_pid" || :
    kill -0 "$xvfb_pid" 2>/dev/null && break
    xvfb_pid=
done
[ -n "$xvfb_pid" ] || { cat "$XVFB_LOG"; echo "Xvfb failed to start"; exit 1; }
trap 'kill "$xvfb_pid" 2>/dev/null; rm -f "$XVFB_LOG"' EXIT
set +e
DISPLAY=":$display" mono "$RUNNER" "${TEST_ASSEMBLIES[@]}" --noheader --result="$RESULT"
status=$?
set -e
[ -f "$RESULT" ] || { echo "no test result was written"; exit 1; }
passed=$(grep -o -m1 '<test-run [^>]*' "$RESULT" | grep -o ' passed="[0-9]*"' | grep -o '[0-9]*')
failed=$(grep -o -m1 '<test-run [^>]*' "$RESULT" | grep -o ' failed="[0-9]*"' | grep -o '[0-9]*')
echo "$passed passed, $failed failed"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ]
