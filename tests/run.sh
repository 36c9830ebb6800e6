#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono on a virtual display with two
# screens. Installs Mono, Xvfb and the Japanese fonts first where they are missing (Debian).
set -eu
cd "$(dirname "$0")/.."
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! fc-list | grep -qi ipa; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth fonts-ipafont >/dev/null
fi
dotnet build tests/Tests.csproj -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
cd tests/bin/Debug/net48
set +e
MONO_IOMAP=all xvfb-run -a -s "+xinerama -screen 0 1366x768x24 -screen 1 1366x768x24" \
    mono "$packages"xunit.runner.console/2.9.3/tools/net48/xunit.console.exe Tests.dll -parallel none -noshadow 2>&1 | tee ../../../../tests.log
set -e
# The runner's summary reads "Total: N, Errors: N, Failed: N, Skipped: N".
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' ../../../../tests.log | tail -1)
read -r total errors failed skipped <<<"$(echo "$summary" | tr -dc '0-9 ' | tr -s ' ')"
echo "tests: $(( ${total:-0} - ${errors:-0} - ${failed:-0} - ${skipped:-0} )) passed, $(( ${errors:-1} + ${failed:-0} )) failed"
[ -n "$summary" ] && [ "$(( errors + failed ))" -eq 0 ]
