#!/usr/bin/env bash
# Stops nginx, fastcgi-mono-server4 and the SMTP receiver that start.sh started (MariaDB keeps running).
RUN=/tmp/timesheet-run
for name in nginx:nginx fastcgi:fastcgi-mono-server4 smtp:aiosmtpd; do
    pid=$(cat "$RUN/${name%%:*}.pid" 2>/dev/null) || continue
    # Each was started in its own process group; only one that is still the one started (not a
    # reused pid) is stopped.
    if grep -qa "${name#*:}" "/proc/$pid/cmdline" 2>/dev/null && kill -- "-$pid" 2>/dev/null; then
        for i in $(seq 1 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
        kill -0 "$pid" 2>/dev/null && kill -9 -- "-$pid"
        echo "stopped ${name%%:*}"
    fi
    rm -f "$RUN/${name%%:*}.pid"
done
exit 0
