#!/usr/bin/env bash
# Sets up and starts the site from a clean machine: Debian packages, Npgsql into src/bin/,
# a private PostgreSQL cluster on 127.0.0.1:55432 with db/schema.sql and db/seed.sql (fresh at every start),
# fastcgi-mono-server4 on 127.0.0.1:9100 behind nginx on http://127.0.0.1:8080/. stop.sh stops it.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
RUN=$ROOT/.run
bash ./stop.sh >/dev/null 2>&1 || true

need=""
for p in mono-devel mono-fastcgi-server4 nginx-light postgresql; do
    dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q $need
fi

dotnet build build.csproj -c Release -nologo -v quiet

mkdir -p "$RUN/tmp" "$RUN/nginx"
PGBIN=/usr/lib/postgresql/$(ls /usr/lib/postgresql | sort -V | tail -1)/bin
PGDIR=$(mktemp -d /tmp/hospital_pg.XXXXXX)
echo "$PGDIR" > "$RUN/pgdir"
chown postgres:postgres "$PGDIR"
cp db/schema.sql db/seed.sql "$PGDIR/"
su postgres -c "$PGBIN/initdb -D $PGDIR/data -U postgres --auth-local=peer --auth-host=scram-sha-256 -E UTF8 --locale=C.UTF-8" >/dev/null
su postgres -c "$PGBIN/pg_ctl -D $PGDIR/data -l $PGDIR/server.log -w -o '-c listen_addresses=127.0.0.1 -p 55432 -k $PGDIR' start" >/dev/null
PSQL="$PGBIN/psql -h $PGDIR -p 55432 -U postgres -v ON_ERROR_STOP=1 -q"
su postgres -c "$PSQL -c \"CREATE ROLE hosp LOGIN PASSWORD 'hosp_local_pw'\" -c 'CREATE DATABASE hospital OWNER hosp'"
su postgres -c "$PSQL -d hospital -c 'SET ROLE hosp' -f $PGDIR/schema.sql -f $PGDIR/seed.sql"

HOME=$RUN TMPDIR=$RUN/tmp fastcgi-mono-server4 /applications=/:"$ROOT/src/" /socket=tcp:127.0.0.1:9100 > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"

cat > "$RUN/nginx.conf" <<CONF
user $(id -un) $(id -gn);
pid $RUN/nginx.pid;
error_log $RUN/nginx/error.log;
events {}
http {
    include /etc/nginx/mime.types;
    access_log off;
    client_body_temp_path $RUN/nginx/body;
    fastcgi_temp_path $RUN/nginx/fastcgi;
    proxy_temp_path $RUN/nginx/proxy;
    uwsgi_temp_path $RUN/nginx/uwsgi;
    scgi_temp_path $RUN/nginx/scgi;
    server {
        listen 127.0.0.1:8080;
        root $ROOT/src;
        location ~* \.(png|gif|jpg|js|css)\$ {
        }
        location / {
            fastcgi_pass 127.0.0.1:9100;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
CONF
nginx -c "$RUN/nginx.conf"

for i in $(seq 1 120); do
    if curl -sf -o /dev/null http://127.0.0.1:8080/login.aspx; then
        echo "Site started: http://127.0.0.1:8080/login.aspx"
        exit 0
    fi
    sleep 1
done
echo "The site did not answer; see $RUN/fastcgi.log" >&2
exit 1
