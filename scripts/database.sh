#!/usr/bin/env bash
# Starts MariaDB and, on the first run, creates the timesheet database, its user and its tables
# from DataAccessLayer/Database/Timesheet.sql.
set -e
cd "$(dirname "$0")/.."
mariadb-admin ping >/dev/null 2>&1 || service mariadb start >/dev/null
mariadb-admin --wait=30 ping >/dev/null
if [ -z "$(mariadb -uroot -N -e "SHOW DATABASES LIKE 'timesheet'")" ]; then
    mariadb -uroot -e "CREATE DATABASE timesheet CHARACTER SET utf8mb4;
        CREATE USER IF NOT EXISTS 'timesheet'@'localhost' IDENTIFIED BY 'timesheet';
        CREATE USER IF NOT EXISTS 'timesheet'@'127.0.0.1' IDENTIFIED BY 'timesheet';
        GRANT ALL ON timesheet.* TO 'timesheet'@'localhost';
        GRANT ALL ON timesheet.* TO 'timesheet'@'127.0.0.1';"
    mariadb -uroot timesheet < DataAccessLayer/Database/Timesheet.sql
    echo "database timesheet created"
fi
