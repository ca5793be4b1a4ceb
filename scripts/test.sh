#!/usr/bin/env bash
# Builds everything, (re)starts the site with its services, runs all tests and prints
# "N passed, N failed"; exits non-zero when a test fails.
set -u
cd "$(dirname "$0")/.."
dotnet build Timesheet.slnx -nologo -v q || exit 1
scripts/start.sh || exit 1
mkdir -p /tmp/timesheet-run
result=/tmp/timesheet-run/tests.xml
rm -f "$result"
mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe tests/bin/Debug/net48/Tests.dll -xml "$result" -noshadow
[ -f "$result" ] || { echo "0 passed, 1 failed"; exit 1; }
passed=$(grep -o 'passed="[0-9]*"' "$result" | head -1 | grep -o '[0-9]*')
failed=$(grep -o 'failed="[0-9]*"' "$result" | head -1 | grep -o '[0-9]*')
echo "$passed passed, $failed failed"
[ "$failed" = 0 ] && [ "$passed" -gt 0 ]
