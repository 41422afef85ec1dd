#!/usr/bin/env bash
# Starts MariaDB and creates the user and the local and remote databases from src/db/schema.sql,
# as App.config expects them (user parking/parking on 127.0.0.1:3306).
set -euo pipefail
cd "$(dirname "$0")"
service mariadb start >/dev/null 2>&1 || service mysql start >/dev/null 2>&1 || (mysqld_safe >/dev/null 2>&1 &)
for i in $(seq 1 30); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
mysql <<'SQL'
CREATE DATABASE IF NOT EXISTS parking_local CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS parking_remote CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'parking'@'localhost' IDENTIFIED BY 'parking';
CREATE USER IF NOT EXISTS 'parking'@'%' IDENTIFIED BY 'parking';
GRANT ALL ON parking_local.* TO 'parking'@'localhost';
GRANT ALL ON parking_remote.* TO 'parking'@'localhost';
GRANT ALL ON parking_local.* TO 'parking'@'%';
GRANT ALL ON parking_remote.* TO 'parking'@'%';
SQL
mysql parking_local < src/db/schema.sql
mysql parking_remote < src/db/schema.sql
