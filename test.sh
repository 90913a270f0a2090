#!/usr/bin/env bash
# Builds and tests XReader on this machine (run as root): points the news service's host names at this
# machine in /etc/hosts, once, then runs every test of the solution.
set -euo pipefail
cd "$(dirname "$0")"
for host in api.newsfeed.example newsfeed.example news-service.example; do
	grep -Eq "^127\.0\.0\.1([[:space:]]+[^[:space:]]+)*[[:space:]]+${host//./\\.}([[:space:]]|$)" /etc/hosts || echo "127.0.0.1 $host" >> /etc/hosts
done
dotnet test Zalreria.sln "$@"
