#!/usr/bin/env bash
# Installs what the site and its tests run on (Mono, MariaDB over ODBC, the FastCGI host, nginx),
# starts MariaDB, makes the database and its ODBC DSN, and builds the schema through the
# project's own start (003_Dorvotro/setup). Run as root from anywhere; no manual step.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
DSN=${MELNOREL_DSN:-melnorel}
DB=${MELNOREL_DB:-melnorel}
LYNX_DSN=${MELNOREL_LYNX_DSN:-melnorel_lynx}
LYNX_DB=${MELNOREL_LYNX_DB:-melnorel_lynx}
DB_USER=melnorel
DB_PASS=melnorel

pkgs="mono-complete mariadb-server unixodbc odbc-mariadb mono-fastcgi-server4 nginx-light icc-profiles-free"
missing=""
for p in $pkgs; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi

if ! mysqladmin ping >/dev/null 2>&1; then
  service mariadb start >/dev/null || (mysqld_safe >/dev/null 2>&1 &)
  for i in $(seq 1 60); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi

mysql -uroot <<SQL
CREATE DATABASE IF NOT EXISTS \`$DB\` CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS \`$LYNX_DB\` CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS '$DB_USER'@'localhost' IDENTIFIED BY '$DB_PASS';
GRANT ALL PRIVILEGES ON \`$DB\`.* TO '$DB_USER'@'localhost';
GRANT ALL PRIVILEGES ON \`$LYNX_DB\`.* TO '$DB_USER'@'localhost';
GRANT ALL PRIVILEGES ON \`melnorel_test%\`.* TO '$DB_USER'@'localhost';
FLUSH PRIVILEGES;
SQL

touch /etc/odbc.ini
python3 - "$DSN" "$DB" "$LYNX_DSN" "$LYNX_DB" "$DB_USER" "$DB_PASS" <<'PY'
import configparser, sys
dsn, db, lynx_dsn, lynx_db, user, pw = sys.argv[1:]
ini = configparser.ConfigParser(); ini.optionxform = str
ini.read("/etc/odbc.ini")
for name, database in ((dsn, db), (lynx_dsn, lynx_db)):
    ini[name] = {"Driver": "MariaDB Unicode", "Server": "localhost", "Socket": "/run/mysqld/mysqld.sock",
                 "Database": database, "User": user, "Password": pw, "Option": "3",
                 # The table classes leave NOT NULL columns without defaults out of an insert
                 # and expect MySQL's non-strict mode to fill them in.
                 "InitStmt": "SET SESSION sql_mode='NO_ENGINE_SUBSTITUTION'"}
with open("/etc/odbc.ini", "w") as f:
    ini.write(f, space_around_delimiters=False)
PY

cd "$root"
dotnet build -c Release -v q -nologo 003_Dorvotro/setup/Db_setup.csproj >/dev/null
MONO_IOMAP=all mono 003_Dorvotro/setup/bin/Db_setup.exe ctw "DSN=$DSN"
MONO_IOMAP=all mono 003_Dorvotro/setup/bin/Db_setup.exe lynx "DSN=$LYNX_DSN" | tail -1


# The job folders: the JOB_ROOT_FOLDER system parameter points at a folder on this machine, in
# the Windows form the code writes and reads (backslashes, and one at the end so that the job
# folders joined to it keep that form; MONO_IOMAP maps them).
job_root=${MELNOREL_JOB_ROOT:-/tmp/melnorel/jobs}
mkdir -p "$job_root"
win_root=$(printf '%s/' "$job_root" | sed 's,/,\\\\,g')
mysql -uroot "$DB" <<SQL
SET SESSION sql_mode='NO_ENGINE_SUBSTITUTION';
INSERT INTO TParameterName (Kind, Name, DefaultValue, Description)
  SELECT -1, 'JOB_ROOT_FOLDER', '', 'Folder of the job folders'
  FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM TParameterName WHERE Kind = -1 AND Name = 'JOB_ROOT_FOLDER');
UPDATE TParameterName SET DefaultValue = '$win_root' WHERE Kind = -1 AND Name = 'JOB_ROOT_FOLDER';
SQL
