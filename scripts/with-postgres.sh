#!/usr/bin/env bash
# Runs a command beside a throwaway PostgreSQL cluster: initdb in a temp dir, loopback only, trust
# auth, its own port (PGPORT, default 54329). DB_PGSQL_TNTGISV2_CONNECTION_STRING points at it while
# the command runs; the cluster is stopped and removed whatever the command did.
set -u
bin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
port=${PGPORT:-54329}
dir=$(mktemp -d)
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
[ "$(id -u)" = 0 ] && chown postgres "$dir"
as_pg "$bin/initdb" -D "$dir/data" -A trust -U postgres >/dev/null || exit 1
trap 'as_pg "$bin/pg_ctl" -D "$dir/data" -m fast stop >/dev/null; rm -rf "$dir"' EXIT
as_pg "$bin/pg_ctl" -D "$dir/data" -l "$dir/log" -w \
    -o "-c listen_addresses=127.0.0.1 -p $port -k $dir" start >/dev/null || { cat "$dir/log"; exit 1; }
export DB_PGSQL_TNTGISV2_CONNECTION_STRING="Host=127.0.0.1;Port=$port;Username=postgres;Database=cymevan"
"$@"
