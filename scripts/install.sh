#!/usr/bin/env bash
# Installs what a new Debian machine lacks to build, test and serve the timesheet application.
set -e
export DEBIAN_FRONTEND=noninteractive
apt-get update -qq
apt-get install -y -qq mono-devel ca-certificates-mono mariadb-server python3-aiosmtpd nginx-light mono-fastcgi-server4 curl >/dev/null
