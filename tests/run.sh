#!/usr/bin/env bash
# Installs what is missing (Debian packages, NuGet restore), builds the program and its tests, and
# runs the tests under Mono inside a virtual display. Prints "N passed, N failed".
set -eu
cd "$(dirname "$0")/.."
need=""
for p in mono-devel libgdiplus xvfb xauth; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
dotnet build tests/QuavaLor.Tests/QuavaLor.Tests.csproj -nologo -v q
runner=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48)
out=$(mktemp)
set +e
# A home of its own: Mono's file dialog keeps its last folder there, and a folder of images makes
# it start a thumbnail thread that may outlive the dialog.
HOME=$(mktemp -d) xvfb-run -a mono "$runner/xunit.console.exe" tests/QuavaLor.Tests/bin/Debug/net48/QuavaLor.Tests.dll -noshadow -parallel none "$@" 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
set -e
line=$(grep -E 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+' "$out" | tail -n 1)
total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
skipped=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
rm -f "$out"
if [ -z "$line" ]; then echo "0 passed, 1 failed"; exit 1; fi
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$rc" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$errors" -eq 0 ]
