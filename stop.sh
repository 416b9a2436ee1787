#!/usr/bin/env bash
# Stops what start.sh started, by the PIDs it saved, and removes the PostgreSQL cluster.
cd "$(dirname "$0")"
RUN=$(pwd)/.run
[ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null
[ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null
if [ -f "$RUN/pgdir" ]; then
    PGDIR=$(cat "$RUN/pgdir")
    PGBIN=/usr/lib/postgresql/$(ls /usr/lib/postgresql | sort -V | tail -1)/bin
    [ -d "$PGDIR/data" ] && su postgres -c "$PGBIN/pg_ctl -D $PGDIR/data -m fast -w stop" >/dev/null
    rm -rf "$PGDIR"
fi
rm -f "$RUN/nginx.pid" "$RUN/fastcgi.pid" "$RUN/pgdir"
exit 0
