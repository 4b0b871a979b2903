#!/usr/bin/env bash
# Brings up Firebird 3 with SYSDBA/masterkey and creates each missing database with db/schema.sql.
# Usage: bash db/setup.sh [DBFILE ...]   (default /var/lib/firebird/3.0/data/myapp.fdb). Runs as root.
set -euo pipefail
schema="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)/schema.sql"
pwfile=/etc/firebird/3.0/SYSDBA.password
[ $# -gt 0 ] || set -- /var/lib/firebird/3.0/data/myapp.fdb

# 1. Packages
if ! command -v isql-fb >/dev/null; then
  echo "Installing Firebird 3.0"
  apt-get update -qq >/dev/null
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq firebird3.0-server firebird3.0-utils >/dev/null
fi

# 2. Server on 127.0.0.1:3050
listening() { (exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null; }
if ! listening; then
  echo "Starting Firebird"
  /etc/init.d/firebird3.0 start >/dev/null
  for _ in $(seq 30); do listening && break; sleep 1; done
  listening || { echo "Firebird does not listen on 127.0.0.1:3050" >&2; exit 1; }
fi

# 3. SYSDBA password: masterkey, else the random one the package wrote (set through the service manager)
pw_ok() { fbsvcmgr localhost:service_mgr -user SYSDBA -password "$1" info_server_version >/dev/null 2>&1; }
if ! pw_ok masterkey; then
  old="$(. "$pwfile"; echo "$ISC_PASSWORD")"
  pw_ok "$old" || { echo "SYSDBA password is neither masterkey nor the one in $pwfile" >&2; exit 1; }
  echo "Setting SYSDBA password to masterkey"
  fbsvcmgr localhost:service_mgr -user SYSDBA -password "$old" action_modify_user sec_username SYSDBA sec_password masterkey
  sed -i 's/^ISC_PASSWORD=.*/ISC_PASSWORD="masterkey"/' "$pwfile"
fi

# 4. Databases
for db in "$@"; do
  [ -e "$db" ] && continue
  dir="$(dirname "$db")"
  [ -d "$dir" ] || install -d -o firebird -g firebird "$dir"
  if ! runuser -u firebird -- test -w "$dir"; then chgrp firebird "$dir"; chmod g+rwx "$dir"; fi
  echo "Creating $db"
  printf "CREATE DATABASE 'localhost:%s' USER 'SYSDBA' PASSWORD 'masterkey' DEFAULT CHARACTER SET UTF8;\nINPUT '%s';\n" "$db" "$schema" \
    | isql-fb -q -bail -user SYSDBA -password masterkey >/dev/null || { rm -f "$db"; echo "Schema failed: $db" >&2; exit 1; }
done
