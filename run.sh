#!/usr/bin/env bash
# Start: builds, then starts the SQL Server stand-in, the other stand-ins, fastcgi-mono-server4 and nginx (the IIS stand-in)
# serving src/JalleRel on http://127.0.0.1:8080/. `./run.sh` stays in the foreground until Ctrl-C;
# `./run.sh test` starts the same in the background, runs the tests and exits with their status.
set -euo pipefail
ROOT="$(cd "$(dirname "$0")" && pwd)"
RUN="$ROOT/.run"
MODE="${1:-start}"
cd "$ROOT"  # the folders in Web.config appSettings are relative to the root
mkdir -p "$RUN" "$ROOT/src/JalleRel/App_Data" "$ROOT/src/JalleRel/Images/FMScanDocument"
rm -f "$ROOT/src/JalleRel/App_Data/"*.xml  # the XML caches start empty, as the stand-in database does
export MONO_IOMAP=all DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

PIDS=()
stop() {
    for pid in "${PIDS[@]:-}"; do [ -n "$pid" ] && kill "$pid" 2>/dev/null || true; done
    wait 2>/dev/null || true
}
trap stop EXIT INT TERM

wait_for() { # host port seconds name
    for _ in $(seq 1 "$3"); do
        if (exec 3<>"/dev/tcp/$1/$2") 2>/dev/null; then return 0; fi
        sleep 1
    done
    echo "$4 did not start; see $RUN/*.log" >&2; exit 1
}

echo "== build"
dotnet build "$ROOT/src/JalleRel/JalleRel.csproj" -nologo -v q
# the tests are built now: rebuilding JalleRel.dll under the running host restarts (and may crash) it
[ "$MODE" = "test" ] && dotnet build "$ROOT/tests/JalleRel.Tests/JalleRel.Tests.csproj" -nologo -v q
dotnet build "$ROOT/stubs/SqlServer/SqlServer.csproj" -nologo -v q -c Release -o "$ROOT/stubs/SqlServer/bin/out"
dotnet build "$ROOT/stubs/EwayBill/EwayBill.csproj" -nologo -v q -c Release -o "$ROOT/stubs/EwayBill/bin/out"

echo "== start"
dotnet "$ROOT/stubs/SqlServer/bin/out/SqlServer.dll" >"$RUN/sqlserver.log" 2>&1 & PIDS+=($!)
wait_for 127.0.0.1 1433 30 "SQL Server stand-in"
python3 "$ROOT/stubs/Gps/gps.py" 8461 >"$RUN/gps.log" 2>&1 & PIDS+=($!)
python3 "$ROOT/stubs/Fcm/fcm.py" 8462 >"$RUN/fcm.log" 2>&1 & PIDS+=($!)
dotnet "$ROOT/stubs/EwayBill/bin/out/EwayBill.dll" 8463 >"$RUN/ewaybill.log" 2>&1 & PIDS+=($!)
wait_for 127.0.0.1 8461 30 "GPS stand-in"
wait_for 127.0.0.1 8462 30 "push notification stand-in"
wait_for 127.0.0.1 8463 30 "e-way bill stand-in"

rm -f "$RUN/fastcgi.sock"
fastcgi-mono-server4 /applications=/:"$ROOT/src/JalleRel" /socket=unix /filename="$RUN/fastcgi.sock" \
    /printlog=true /loglevels=Standard >"$RUN/fastcgi.log" 2>&1 & PIDS+=($!)
for _ in $(seq 1 30); do [ -S "$RUN/fastcgi.sock" ] && break; sleep 1; done
chmod 777 "$RUN/fastcgi.sock" 2>/dev/null || true

sed -e "s|__ROOT__|$ROOT|g" -e "s|__RUN__|$RUN|g" "$ROOT/stubs/Iis/nginx.conf" >"$RUN/nginx.conf"
nginx -c "$RUN/nginx.conf" >"$RUN/nginx.log" 2>&1 & PIDS+=($!)
wait_for 127.0.0.1 8080 30 "nginx"

SERVICES=$(cd "$ROOT/src/JalleRel" && ls *.svc)
for svc in $SERVICES; do
    # the first request compiles the application; warm every service up before use
    curl -s -o /dev/null --max-time 300 "http://127.0.0.1:8080/$svc?wsdl" || true
    echo "http://127.0.0.1:8080/$svc"
done

if [ "$MODE" = "test" ]; then
    set +e
    dotnet test "$ROOT/tests/JalleRel.Tests/JalleRel.Tests.csproj" -nologo --no-build | tee "$RUN/test.log"
    status=${PIPESTATUS[0]}
    sed -nE 's/.*Failed: +([0-9]+), Passed: +([0-9]+).*/\2 passed, \1 failed/p' "$RUN/test.log" | tail -n 1
    exit $status
fi
echo "Running; Ctrl-C stops."
wait
