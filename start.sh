#!/usr/bin/env bash
# Starts the site on http://localhost:8080 and what it needs; serves until stopped.
# DB names the stand-in's database file (default src/App_Data/myschool.db).
set -e
cd "$(dirname "$0")"
R=/tmp/institute1 SITE=$PWD/src DB=${DB:-$PWD/src/App_Data/myschool.db}
export KRB5_CONFIG=$PWD/stubs/krb5.conf KRB5_KDC_PROFILE=$PWD/stubs/kdc.conf KRB5CCNAME=$R/ticket
mkdir -p $R
grep -qw networks1 /etc/hosts || echo "127.0.0.1 networks1" >> /etc/hosts
if [ ! -e $R/stash ]; then
  kdb5_util create -s -r INSTITUTE1 -P institute1
  kadmin.local -q "addprinc -pw staff staff"
  kadmin.local -q "addprinc -randkey MSSQLSvc/networks1"
fi
trap 'kill $(jobs -p) 2>/dev/null' EXIT
trap exit INT TERM
krb5kdc -n &
until echo staff | kinit staff >/dev/null; do sleep 1; done
dotnet build src
dotnet build stubs/SqlServer -o $R/sqlserver
dotnet $R/sqlserver/SqlServer.dll "$DB" src/App_Data/myschool.sql &
cat > $R/nginx.conf <<CONF
daemon off; pid $R/nginx.pid; error_log stderr;
events {}
http { access_log off; server { listen 8080; location / {
  include /etc/nginx/fastcgi_params; fastcgi_param PATH_INFO ""; fastcgi_param SCRIPT_FILENAME $SITE\$fastcgi_script_name;
  fastcgi_pass 127.0.0.1:9000; } } }
CONF
nginx -c $R/nginx.conf &
fastcgi-mono-server4 /applications=/:$SITE /socket=tcp:127.0.0.1:9000 &
wait
