#!/usr/bin/env bash
# Starts the add-in in the Revit stand-in host, with the web-service stand-in (README "Start the add-in").
#   stubs/Host/start.sh [port] [data folder]        defaults: 8765 and ~/renrara-ws-data
# Builds the add-in, the updater, the host and the service stand-in; starts the service on 127.0.0.1:<port> with the data
# folder (filled from the seed when empty); points the add-in's ServiceURL setting at it; copies the sample model to
# ~/renrara-model once; runs the host on it (under xvfb-run when there is no display); stops the service when the host exits.
set -euo pipefail
root="$(cd "$(dirname "$0")/../.." && pwd)"
port="${1:-8765}"
data="${2:-$HOME/renrara-ws-data}"
model="$HOME/renrara-model"

for project in renrara.Revit.Plugin/renrara.Revit.Plugin.csproj renrara.BIM.AutoUpdate/renrara.BIM.AutoUpdate.csproj \
               stubs/Host/RevitHost.csproj stubs/WebService/renrara.WebService.Stub.csproj; do
  dotnet build "$root/$project" -nologo -v q
done

log="${TMPDIR:-/tmp}/renrara-ws-$port.log"
mono "$root/stubs/WebService/bin/Debug/net48/renrara.WebService.Stub.exe" "$port" "$data" > "$log" 2>&1 &
service=$!
trap 'kill $service 2>/dev/null' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do
  kill -0 $service 2>/dev/null || { cat "$log"; exit 1; }
  sleep 0.2
done
echo "Web-service stand-in on http://127.0.0.1:$port/ with $data (log: $log)"

# HKEY_CURRENT_USER\Software\renrara\BIM App, ServiceURL (under Mono a file under ~/.mono/registry)
csharp -e "Microsoft.Win32.Registry.SetValue(@\"HKEY_CURRENT_USER\Software\renrara\BIM App\", \"ServiceURL\", \"http://127.0.0.1:$port/Combined.svc\");"

mkdir -p "$model"
[ -e "$model/SampleModel.xml" ] || cp "$root/stubs/Revit/SampleModel.xml" "$root/stubs/Revit/SampleLink.xml" "$model/"

host=(mono "$root/stubs/Host/bin/Debug/net48/RevitHost.exe" "$model/SampleModel.xml")
if [ -n "${DISPLAY:-}" ]; then "${host[@]}"; else xvfb-run -a "${host[@]}"; fi
