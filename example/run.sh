#!/bin/sh
# Starts the server replacement and the example host (the window that plays Word) with the add-in.
# Sign in as demo / demo123 (or sales / sales456), users of stubs/mailmerge_data.json.
set -e
cd "$(dirname "$0")/.."
dotnet build example/Example.csproj -nologo -v q
python3 stubs/mailmerge_server.py --outbox "${MAILMERGE_OUTBOX:-/tmp/mailmerge-outbox.txt}" &
server=$!
trap 'kill $server' EXIT
MONO_REGISTRY_PATH=$(mktemp -d)
cp -r stubs/registry/. "$MONO_REGISTRY_PATH"
export MONO_REGISTRY_PATH
# Mono 6.8 starts an address as a program found on PATH under the address's own name: there, Help's
# address is the browser stand-in, which appends it to $MAILMERGE_BROWSER_LOG.
browser=$(mktemp -d)
mkdir -p "$browser/http:/library.mailmergehelp.example"
cp stubs/browser "$browser/http:/library.mailmergehelp.example/index.php?title=Mail_Merge_Plugin"
export PATH="$browser:$PATH"
sleep 1
mono example/bin/Debug/net48/Example.exe
