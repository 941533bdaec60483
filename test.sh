#!/usr/bin/env bash
# Builds the program, and with it every project it references, runs the NUnit tests of the test assemblies on an Xvfb display and prints
# "N passed, N failed" on a line of its own. Exits non-zero on a build error or a failed test.
set -euo pipefail
cd "$(dirname "$0")"

TEST_ASSEMBLIES=(src/bin/Release/net48/JobTypeLibrary.dll)

dotnet build src/JobTypeEditor/JobTypeEditor.csproj -c Release -nologo -v quiet

RUNNER="$HOME/.nuget/packages/nunit.consolerunner/3.16.3/tools/nunit3-console.exe"
RESULT="$(pwd)/TestResult.xml"
# An X server of the tests' own, on the first display number that is free and that a client can
# open (through its local socket, else through TCP on this machine). The tests start once the server
# says it is ready (SIGUSR1); its messages and the sockets are shown where it can't be had. A run
# whose tests could not open the display is shown and made once more on a new server.
XVFB_LOG="$(mktemp)"
xvfb_pid=
trap '[ -z "$xvfb_pid" ] || stop_display; rm -f "$XVFB_LOG"' EXIT
trap : USR1
show_display() {
    echo "--- Xvfb :$display (pid ${xvfb_pid:-none}), DISPLAY=$display_name"; cat "$XVFB_LOG"
    ls -la /tmp/.X11-unix 2>&1 || :; grep -a 'X11' /proc/net/unix || :; ps -eo pid,user,args | grep -a '[X]vfb' || :
}
stop_display() {
    kill "$xvfb_pid" 2>/dev/null || :; wait "$xvfb_pid" || :
    xvfb_pid=
}
start_display() {
    local started=0
    for display in $(seq "$1" 199); do
        [ -e "/tmp/.X$display-lock" ] && continue
        (trap '' USR1; exec Xvfb ":$display" -screen 0 1280x1024x24 -listen tcp >>"$XVFB_LOG" 2>&1) &
        xvfb_pid=$!
        wait "$xvfb_pid" || :
        if kill -0 "$xvfb_pid" 2>/dev/null; then
            for display_name in ":$display" "127.0.0.1:$display"; do
                DISPLAY="$display_name" xdpyinfo >/dev/null 2>>"$XVFB_LOG" && return 0
            done
            show_display
            stop_display
            started=$((started + 1))
            [ "$started" -lt 3 ] || break
        fi
        xvfb_pid=
    done
    cat "$XVFB_LOG"; echo "no Xvfb display could be opened"; exit 1
}
display=99
for run in 1 2; do
    rm -f "$RESULT"
    start_display "$display"
    set +e
    DISPLAY="$display_name" mono "$RUNNER" "${TEST_ASSEMBLIES[@]}" --noheader --result="$RESULT"
    status=$?
    set -e
    [ -f "$RESULT" ] || { echo "no test result was written"; exit 1; }
    grep -q 'Could not open display' "$RESULT" || break
    show_display
    stop_display
    display=$((display + 1))
done
test_run=$(grep -o -m1 '<test-run [^>]*' "$RESULT")
passed=$(echo "$test_run" | grep -o ' passed="[0-9]*"' | grep -o '[0-9]*')
failed=$(echo "$test_run" | grep -o ' failed="[0-9]*"' | grep -o '[0-9]*')
echo "$passed passed, $failed failed"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ]
