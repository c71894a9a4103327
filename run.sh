#!/usr/bin/env bash
# ./run.sh test  - builds the solution and runs the xunit tests under Mono
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')

case "${1:-}" in
  test)
    dotnet build GalvaVio.sln -nologo -v q
    mkdir -p .run
    set +e
    mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/GalvaVio.Tests.dll 2>&1 | tee .run/test.log
    set -e
    summary=$(grep -E 'Total: [0-9]+' .run/test.log | tail -1)
    [ -n "$summary" ] || { echo "0 passed, 1 failed"; exit 1; }
    total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
    errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
    failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
    skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
    echo "$((total - failed - errors - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
    [ "$((failed + errors))" -eq 0 ]
    ;;
  *)
    echo "usage: ./run.sh test" >&2
    exit 2
    ;;
esac
