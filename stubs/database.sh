#!/usr/bin/env bash
# Stand-in for SQL Server's side: installs MariaDB (Debian's mariadb-server) when missing, starts
# it, creates the database and its user when missing and loads the schema. Safe to run twice.
set -e
cd "$(dirname "$0")/.."
if ! command -v mariadbd >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
if ! mariadb-admin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mariadbd-safe >/dev/null 2>&1 &)
  for i in $(seq 60); do mariadb-admin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb <<'SQL'
CREATE DATABASE IF NOT EXISTS carworkflow;
CREATE USER IF NOT EXISTS 'carworkflow'@'localhost' IDENTIFIED BY 'carworkflow';
GRANT ALL ON carworkflow.* TO 'carworkflow'@'localhost';
SQL
mariadb carworkflow < 001_DataAccess/Schema.sql
