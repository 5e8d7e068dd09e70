#!/bin/bash
# The test command (Debian, as root): installs what the tests need, starts MariaDB and Xvfb when
# they are not running, loads the schema, fetches the test fonts, then builds and runs all tests.
set -e
cd "$(dirname "$0")/.."
apt-get update -qq
DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel libgdiplus xvfb mariadb-server p7zip-full gcc >/dev/null
if ! mysqladmin --silent ping 2>/dev/null; then (mysqld_safe --user=mysql >/dev/null 2>&1 &); fi
for i in $(seq 60); do mysqladmin --silent ping 2>/dev/null && break; sleep 1; done
mysql < src/AC1Play.sql
if ! pgrep -f "Xvfb :99" >/dev/null; then (Xvfb :99 >/dev/null 2>&1 &); sleep 2; fi
export DISPLAY=:99
# FreeSans and FreeSerif, unpacked into tests/fonts and not installed, for the font tests.
if [ ! -d tests/fonts ]; then
  (cd /tmp && apt-get download -qq fonts-freefont-ttf 2>/dev/null)
  dpkg -x /tmp/fonts-freefont-ttf_*.deb tests/fonts
fi
dotnet test tests/AC1Play.Tests.csproj
