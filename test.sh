#!/usr/bin/env bash
# Builds and starts the site on a new database (as start.sh does), runs the tests against it, stops it.
cd "$(dirname "$0")"
export DB=$(mktemp -u /tmp/myschool-XXXX.db)
./start.sh > /tmp/institute1-start.log 2>&1 &
for i in $(seq 120); do curl -sf -o /dev/null http://localhost:8080/Admin_page.aspx && break; sleep 1; done
python3 tests/test_site.py; rc=$?
kill $!; wait; rm -f $DB
exit $rc
