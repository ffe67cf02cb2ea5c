#!/usr/bin/env bash
# WELREREL: builds the site and serves src/ on 127.0.0.1 with fastcgi-mono-server4 behind nginx.
#   ./run.sh start   build, start everything, print the URL (PORT=8080 by default)
#   ./run.sh stop    stop what start started
#   ./run.sh test    start from the schema's first rows, run the tests, stop
# The database is PostgreSQL behind stubs/SqlServer, the SQL Server stand-in (TDS on 127.0.0.1:1433, as in
# src/Web.config); db/welrerel.sql is run through it when the database is new.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
RUN=$ROOT/.run
export MONO_IOMAP=all

stop() {
    [ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null || true
    for p in fastcgi sqlserver; do
        [ -f "$RUN/$p.pid" ] && kill "$(cat "$RUN/$p.pid")" 2>/dev/null || true
        rm -f "$RUN/$p.pid"
    done
    return 0
}

start() {
    stop
    mkdir -p "$RUN"
    dotnet build src/WELREREL.csproj -nologo -v q -clp:ErrorsOnly
    dotnet build stubs/SqlServer -nologo -v q -clp:ErrorsOnly -o "$RUN/sqlserver"
    service postgresql start > /dev/null
    psql_() { runuser -u postgres -- psql -qtAX "$@"; }
    [ -n "$(psql_ -c "select 1 from pg_roles where rolname = 'welrerel'")" ] ||
        psql_ -c "create role welrerel login password 'welrerel'"
    [ "${FRESH:-}" = 1 ] && psql_ -c "drop database if exists welrerel" && rm -rf src/fotos_colaborador src/cursos_clientes
    local novo=
    if [ -z "$(psql_ -c "select 1 from pg_database where datname = 'welrerel'")" ]; then
        psql_ -c "create database welrerel owner welrerel"
        psql_ -c "alter database welrerel set DateStyle = 'ISO, DMY'"
        novo=1
    fi
    [ -z "$novo" ] || dotnet "$RUN/sqlserver/SqlServer.dll" --script db/welrerel.sql welrerel welrerel welrerel
    setsid dotnet "$RUN/sqlserver/SqlServer.dll" 1433 > "$RUN/sqlserver.log" 2>&1 < /dev/null & echo $! > "$RUN/sqlserver.pid"
    setsid fastcgi-mono-server4 /applications=/:"$ROOT/src/" /socket=tcp:127.0.0.1:$FCGI_PORT \
        > "$RUN/fastcgi.log" 2>&1 < /dev/null & echo $! > "$RUN/fastcgi.pid"
    cat > "$RUN/nginx.conf" <<CONF
daemon on;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
    access_log off;
    client_body_temp_path $RUN/body;
    client_max_body_size 4m;
    server {
        listen 127.0.0.1:$PORT;
        root $ROOT/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
        }
    }
}
CONF
    nginx -c "$RUN/nginx.conf"
    for i in $(seq 1 60); do
        curl -s -o /dev/null -f "http://127.0.0.1:$PORT/Login.aspx" && break
        sleep 2
    done
    echo "WELREREL: http://127.0.0.1:$PORT/Login.aspx"
}

case "${1:-start}" in
    start) start ;;
    stop) stop ;;
    test) trap stop EXIT; FRESH=1 start; WELREREL_URL="http://127.0.0.1:$PORT/" dotnet test tests/WELREREL.Tests -nologo "${@:2}" ;;
esac
