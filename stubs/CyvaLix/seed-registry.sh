#!/usr/bin/env bash
# Stand-in for the Windows print-spooler registry that CyvaLix reads: seeds Mono's file-backed
# registry (at $MONO_REGISTRY_PATH) with the Printers, Drivers (Windows x64, Version-3) and
# "Dormero Language Monitor" keys of HKLM\SYSTEM\CurrentControlSet\Control\Print, with a few
# drivers and printers. Mono keeps key names in lower case, so "Printer Driver" values name the
# drivers in lower case. Usage: MONO_REGISTRY_PATH=<folder> bash seed-registry.sh
set -euo pipefail
print="${MONO_REGISTRY_PATH:?set MONO_REGISTRY_PATH}/LocalMachine/system/currentcontrolset/control/print"

# key <path under print> <value lines...>; each value is name|type|data (type: string or int).
key() {
  local dir="$print/$1"; shift
  mkdir -p "$dir"
  { echo "<values>"
    for v in "$@"; do
      IFS='|' read -r name type data <<< "$v"
      echo "<value name=\"$name\" type=\"$type\">$data</value>"
    done
    echo "</values>"; } > "$dir/values.xml"
}

key "monitors/dormero language monitor" "LogFile|int|0"
drivers="environments/windows x64/drivers/version-3"
key "$drivers/generic text only" "Monitor|string|"
key "$drivers/receipt printer" "Monitor|string|Dormero Language Monitor"
key "$drivers/laser pcl6" "Monitor|string|"
key "printers/front desk" "Printer Driver|string|generic text only" "Attributes|int|64"
key "printers/receipts" "Printer Driver|string|receipt printer" "Attributes|int|2112"
key "printers/lobby laser" "Printer Driver|string|laser pcl6" "Attributes|int|64"
key "printers/office laser" "Printer Driver|string|laser pcl6" "Attributes|int|64"
