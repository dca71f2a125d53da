#!/usr/bin/env bash
# Example settings for DordaVel in the host stand-in: seeds Mono's file-backed registry (at
# $MONO_REGISTRY_PATH) with HKLM\SOFTWARE\DormeRo\ClrObject (DordaVel as add-on 1) and the settings
# the configuration tool writes: a 5-second session counting down on toolbar control Main:Timer
# that then navigates to TimeExpiredUrl, card parse-to-form on input device 1, licence parse on
# device 2, a stored licence, and clearing of Flash cookies at session end.
# Usage: MONO_REGISTRY_PATH=<folder> bash seed-registry.sh <path of DordaVel.dll>
set -euo pipefail
lm="${MONO_REGISTRY_PATH:?set MONO_REGISTRY_PATH}/LocalMachine/software/dormero"

# key <path under lm> <value lines...>; each value is name|type|data (type: string or int).
key() {
  local dir="$lm/$1"; shift
  mkdir -p "$dir"
  { echo "<values>"
    for v in "$@"; do
      IFS='|' read -r name type data <<< "$v"
      echo "<value name=\"$name\" type=\"$type\">$data</value>"
    done
    echo "</values>"; } > "$dir/values.xml"
}

key clrobject "Count|int|1" "AssemblyPath1|string|${1:?path of DordaVel.dll}" "ClassName1|string|DordaVel.DordaVel"
key addin/dordavel/timelimitedsession "MaxSessionLength|int|5" "ToolbarControlNames|string|Main:Timer" \
  "ToolbarControlWidth|int|80" "ToolbarControlHeight|int|24" "FontSize|int|10" "FontBold|int|1" \
  "TimeExpiredUrl|string|https://kiosk.example/time-is-up"
key "addin/dordavel/input devices" "Enable CC Form Parse1|int|1" "Name Field1|string|holder" \
  "Card Number Field1|string|ccnum" "Exp Date Mode1|int|5" "Exp Field1|string|exp" "Exp Sep1|string|/" \
  "Card Type Mode1|int|1" "DDL Card Type1|string|cctype" "Post Parse Nav1|string|https://kiosk.example/pay"
key "addin/dordavel/input devices/dl parse to form" "DL Parse Mode2|int|1" "Min OCR Quality2|int|80" \
  "Name1Field2|string|first" "Name2Field2|string|last" "CityField2|string|city" "ZipCodeField2|string|zip"
key license "License|string|ABCD-2345" "Type|int|4" "Model|int|1" "User Count|int|1" "Company Name|string|Example"
key "screen saver" "Clear Cache Cookies|int|1"
