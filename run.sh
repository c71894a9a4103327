#!/usr/bin/env bash
# ./run.sh test  - builds the solution and runs the xunit tests under Mono
# ./run.sh start - builds, makes the database under App_Data when it is missing, and serves the
#                  site on http://127.0.0.1:8080 (fastcgi-mono-server4 behind nginx)
# ./run.sh stop  - stops both
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')

case "${1:-}" in
  test)
    dotnet build GalvaVio.sln -nologo -v q
    mkdir -p .run
    set +e
    mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/GalvaVio.Tests.dll -noshadow 2>&1 | tee .run/test.log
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
  start)
    dotnet build GalvaVio.sln -nologo -v q
    site="$PWD/004_GalvaVioWebAPI"
    run="$PWD/.run"
    mkdir -p "$site/App_Data" "$run/nginx/tmp"
    [ -f "$site/App_Data/Galvavio.db" ] || sqlite3 "$site/App_Data/Galvavio.db" < 002_GalvaVioDataCore/src/DAL/GalvavioSchema.sql
    cat > "$run/nginx/nginx.conf" <<CONF
user root;
pid nginx.pid;
error_log error.log;
events {}
http {
  access_log access.log;
  client_body_temp_path tmp;
  fastcgi_temp_path tmp;
  server {
    listen 127.0.0.1:8080;
    root $site;
    location / {
      fastcgi_pass 127.0.0.1:9000;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
    setsid fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9000 > "$run/fastcgi.log" 2>&1 < /dev/null &
    echo $! > "$run/fastcgi.pid"
    nginx -p "$run/nginx" -c nginx.conf
    for _ in $(seq 1 60); do
      curl -fs http://127.0.0.1:8080/api/ping > /dev/null && { echo "serving http://127.0.0.1:8080"; exit 0; }
      sleep 2
    done
    echo "the site did not answer; see $run/fastcgi.log" >&2
    exit 1
    ;;
  stop)
    [ -f .run/nginx/nginx.pid ] && nginx -p "$PWD/.run/nginx" -c nginx.conf -s stop || true
    [ -f .run/fastcgi.pid ] && kill -- "-$(cat .run/fastcgi.pid)" 2>/dev/null || true
    rm -f .run/fastcgi.pid
    ;;
  *)
    echo "usage: ./run.sh test|start|stop" >&2
    exit 2
    ;;
esac
