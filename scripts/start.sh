#!/usr/bin/env bash
# Starts the whole program: MariaDB (database.sh), the SMTP receiver on 127.0.0.1:2525,
# fastcgi-mono-server4 on 127.0.0.1:9000 serving site/ (laid out by the build) and nginx on
# 127.0.0.1:8080. Run files go to /tmp/timesheet-run. A running host is restarted.
set -e
cd "$(dirname "$0")/.."
ROOT=$(pwd)
RUN=/tmp/timesheet-run
mkdir -p "$RUN"
[ -f site/bin/TimesheetWebApplication.dll ] || { echo "site/ is missing: run dotnet build Timesheet.slnx first" >&2; exit 1; }
# One start at a time; the servers do not inherit the lock (9>&-).
exec 9>"$RUN/start.lock"
flock 9
scripts/database.sh 9>&-
scripts/stop.sh >/dev/null

# Each server runs in its own session and writes its pid, which stop.sh ends as a process group.
# The SMTP receiver stays if one already listens on the port.
if ! (exec 3<>/dev/tcp/127.0.0.1/2525) 2>/dev/null; then
    setsid bash -c "echo \$\$ > $RUN/smtp.pid; exec /usr/bin/python3 -u -m aiosmtpd -n -l 127.0.0.1:2525" >>"$RUN/smtp.log" 2>&1 </dev/null 9>&- &
fi
# fastcgi-mono-server4 hangs or crashes when the application reloads on a change in site/, so file
# watching is off (run start.sh again after a build) and the server is started again if it ends.
MONO_MANAGED_WATCHER=disabled setsid bash -c "echo \$\$ > $RUN/fastcgi.pid; while :; do fastcgi-mono-server4 /applications=/:'$ROOT/site' /socket=tcp:127.0.0.1:9000; sleep 1; done" >"$RUN/fastcgi.log" 2>&1 </dev/null 9>&- &
sed -e "s#@SITE@#$ROOT/site#" -e "s#@RUN@#$RUN#" scripts/nginx.conf > "$RUN/nginx.conf"
setsid nginx -c "$RUN/nginx.conf" -e "$RUN/nginx-error.log" >"$RUN/nginx.log" 2>&1 </dev/null 9>&- &

# The first request compiles the pages, so allow for a slow answer.
for i in $(seq 1 120); do
    code=$(curl -s -o /dev/null -w '%{http_code}' --max-time 60 http://127.0.0.1:8080/Default.aspx || true)
    case "$code" in 2??|3??) echo "Timesheet is running at http://127.0.0.1:8080/"; exit 0;; esac
    sleep 1
done
echo "the site did not answer (last status $code); see $RUN/fastcgi.log and $RUN/nginx-error.log" >&2
exit 1
