#!/usr/bin/env bash
# Starts MariaDB when it is not running, makes sure the program's user exists (quaderia/quaderia,
# as App.config names it) and creates database $1 from quaderia.sql when it is missing.
# With --fresh the database is dropped and created anew. Needs root's socket login to MariaDB.
set -e
db=${1:?database name}
here=$(cd "$(dirname "$0")" && pwd)
mysqladmin ping >/dev/null 2>&1 || service mariadb start >/dev/null
mysql -e "CREATE USER IF NOT EXISTS 'quaderia'@'localhost' IDENTIFIED BY 'quaderia';
  CREATE USER IF NOT EXISTS 'quaderia'@'127.0.0.1' IDENTIFIED BY 'quaderia';
  GRANT ALL ON \`$db\`.* TO 'quaderia'@'localhost'; GRANT ALL ON \`$db\`.* TO 'quaderia'@'127.0.0.1';"
if [ "$2" = "--fresh" ]; then
  mysql -e "DROP DATABASE IF EXISTS \`$db\`;"
fi
if ! mysql -e "USE \`$db\`" 2>/dev/null; then
  mysql -e "CREATE DATABASE \`$db\` CHARACTER SET utf8mb4;"
  mysql "$db" < "$here/quaderia.sql"
fi
