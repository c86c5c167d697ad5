#!/bin/sh
# Starts PostgreSQL and creates the test role and database with PostGIS, its legacy functions
# (AsText) and the test tables. Run as root.
set -e
pg_ctlcluster 15 main start || true
su postgres -c "psql -qc \"DROP DATABASE IF EXISTS obletec_test\""
su postgres -c "psql -qc \"DROP ROLE IF EXISTS obletec\""
su postgres -c "psql -qc \"CREATE ROLE obletec LOGIN SUPERUSER PASSWORD 'obletec'\""
su postgres -c "psql -qc \"CREATE DATABASE obletec_test OWNER obletec\""
export PGPASSWORD=obletec
psql -q -h localhost -U obletec -d obletec_test -f "$(dirname "$0")/setup.sql"
psql -q -h localhost -U obletec -d obletec_test -f $(ls /usr/share/postgresql/15/contrib/postgis-*/legacy_minimal.sql | head -1)
