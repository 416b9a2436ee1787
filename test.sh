#!/usr/bin/env bash
# Builds and starts the site (start.sh), runs the tests against it over HTTP, then stops it.
set -u
cd "$(dirname "$0")"
bash start.sh || { bash stop.sh; exit 1; }
python3 -m pytest -q tests
rc=$?
bash stop.sh
exit $rc
