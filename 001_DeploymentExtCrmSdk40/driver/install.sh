#!/usr/bin/env bash
# Installs QuoteAdvantage as its setup would, against the CRM stand-in (start it first):
# writes the Mono registry values HKLM\SOFTWARE\Microsoft\MSCRM (ServerUrl, WebSitePath, website),
# lays a fresh copy of the CRM web site fixture (CrmWebSite/) in a temp folder for WebSitePath, then
# runs the install driver under Xvfb with TARGETDIR = the repo root (which holds Sample Data/).
# Nobody sees the boxes under Xvfb, so xdotool presses Enter on each: OK, Yes to the restart
# prompt (IIS is absent: the installer reports it), Retry while CRM can't be reached (until 120 s).
# Usage: install.sh [CRM services URL]   (default http://127.0.0.1:5555/MSCRMServices)
set -eu
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "$here/../.." && pwd)
url=${1:-http://127.0.0.1:5555/MSCRMServices}
crm=$(mktemp -d /tmp/crm-website.XXXXXX)
cp -r "$here/CrmWebSite/." "$crm"
mkdir -p "$crm/QuoteAdvantageWeb/bin"
export MONO_IOMAP=all MONO_REGISTRY_PATH=${MONO_REGISTRY_PATH:-$HOME/.mono/registry}
csharp -e "var k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@\"SOFTWARE\Microsoft\MSCRM\"); k.SetValue(\"ServerUrl\", \"$url\"); k.SetValue(\"WebSitePath\", \"$crm\"); k.SetValue(\"website\", \"/LM/W3SVC/1\"); k.Close();"
rc=0
xvfb-run -a bash -c 'mono "$0" "$1" & pid=$!
  for i in $(seq 1 120); do sleep 1; kill -0 $pid 2>/dev/null || break; xdotool key Return; done
  kill $pid 2>/dev/null; wait $pid' "$here/bin/InstallDriver.exe" "$root" || rc=$?
echo "CRM web site (WebSitePath): $crm"
exit $rc
