#!/usr/bin/env bash
# Builds every project, runs the NUnit tests of the test assemblies under Xvfb and prints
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
set +e
xvfb-run -a mono "$RUNNER" "${TEST_ASSEMBLIES[@]}" --noheader --result="$RESULT"
status=$?
set -e
[ -f "$RESULT" ] || { echo "no test result was written"; exit 1; }
passed=$(grep -o -m1 '<test-run [^>]*' "$RESULT" | grep -o ' passed="[0-9]*"' | grep -o '[0-9]*')
failed=$(grep -o -m1 '<test-run [^>]*' "$RESULT" | grep -o ' failed="[0-9]*"' | grep -o '[0-9]*')
echo "$passed passed, $failed failed"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ]
