#!/usr/bin/env bash
# Stand-in setup: installs Mono, Xvfb, PostgreSQL (the stand-in for the host's SQL Server) and CUPS
# with cups-pdf (the stand-in printer), starts them, and creates the database firma from
# stubs/firma.sql. Safe to run again.
set -e
here=$(cd "$(dirname "$0")" && pwd)
pakiety="mono-complete xvfb xauth postgresql cups printer-driver-cups-pdf poppler-utils"
if ! dpkg -s $pakiety >/dev/null 2>&1; then
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $pakiety >/dev/null
fi

# PostgreSQL
if ! pg_lsclusters -h | grep -q online; then
	# a socket lock left by a server that no longer answers stops the start while its PID is still taken
	pg_isready -q || rm -f /var/run/postgresql/.s.PGSQL.*.lock
	pg_ctlcluster "$(pg_lsclusters -h | head -1 | awk '{print $1}')" main start
fi
if ! su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname='firma'\"" | grep -q 1; then
	su postgres -c "psql -qc \"CREATE ROLE firma LOGIN PASSWORD 'firma'\""
fi
if ! su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname='firma'\"" | grep -q 1; then
	su postgres -c "createdb -O firma firma"
	PGPASSWORD=firma psql -q -h localhost -U firma -d firma -v ON_ERROR_STOP=1 -f "$here/firma.sql"
fi

# CUPS z drukarką PDF (pliki trafiają do ~/PDF)
if ! LC_ALL=C lpstat -r | grep -q 'is running'; then
	/usr/sbin/cupsd
	sleep 2
fi
if ! lpstat -p PDF >/dev/null 2>&1; then
	lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E
fi
lpoptions -d PDF >/dev/null
