#!/usr/bin/env bash
# UID02113B: `bash run.sh test` builds and runs the tests; `bash run.sh start` builds and serves the screen at
# http://127.0.0.1:8080/UID02113B.aspx (mono-fastcgi-server4 behind nginx-light) until stopped.
# Both start PostgreSQL 15 and create the role ixlelin and their database where they are missing (run as root).
set -euo pipefail
cd "$(dirname "$0")"

pg() { su postgres -s /bin/sh -c "psql -tAq -c \"$1\""; }

# Starts PostgreSQL where it is down; creates the role and the database $1 where missing; fails when $1 was there.
newdb() {
  pg_ctlcluster 15 main status >/dev/null 2>&1 || pg_ctlcluster 15 main start
  [ -n "$(pg "SELECT 1 FROM pg_roles WHERE rolname = 'ixlelin'")" ] || pg "CREATE ROLE ixlelin LOGIN PASSWORD 'ixlelin'"
  [ -z "$(pg "SELECT 1 FROM pg_database WHERE datname = '$1'")" ] && su postgres -s /bin/sh -c "createdb -O ixlelin $1"
}

case "${1:-}" in
test)
  newdb ixlelin_test || true
  IXLELIN_CONNECTION="Host=localhost;Username=ixlelin;Password=ixlelin;Database=ixlelin_test" dotnet test tests/UID02113B.Tests
  ;;
start)
  dotnet build -c Release src/Ixlelin.UserPanel.UID02113B
  if newdb ixlelin; then
    cat stubs/framework.sql src/sql/UID02113B.sql src/sql/sample.sql \
      | PGPASSWORD=ixlelin psql -h localhost -U ixlelin -d ixlelin -q -v ON_ERROR_STOP=1 || { su postgres -s /bin/sh -c "dropdb ixlelin"; exit 1; }
  fi
  web=$PWD/.web
  rm -rf "$web" && mkdir -p "$web/bin"
  cp src/Ixlelin.UserPanel.UID02113B/bin/Release/net48/*.dll "$web/bin/" && cp src/Web.config "$web/"
  cat > "$web/nginx.conf" <<CONF
pid $web/nginx.pid;
error_log $web/nginx.log;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:8080;
    root $web;
    location / {
      fastcgi_pass 127.0.0.1:9000;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
  trap 'kill $(jobs -p) 2>/dev/null' EXIT
  trap 'exit 130' INT TERM
  fastcgi-mono-server4 /applications=/:"$web" /socket=tcp:127.0.0.1:9000 &
  nginx -c "$web/nginx.conf" -g 'daemon off;' &
  echo "Serving http://127.0.0.1:8080/UID02113B.aspx?ZZLiveBlock=DEMO (Ctrl-C stops)"
  wait
  ;;
*)
  echo "usage: bash run.sh test|start" >&2; exit 2
  ;;
esac
