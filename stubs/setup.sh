#!/usr/bin/env bash
# Stand-in for the xGU setup program, which is not part of this repository. Like the setup, it
# writes HKLM Software\Ralromex AG\xGU (hardVersion 1 = settings under HKCU, instPath = the
# installation folder, here stubs/xGU/) and the xGU.ini with a sample licence key, and it leaves
# the registry keys of an installed Excel 16 that xGUs.getExcelVersion and registerXLL read.
# Mono keeps the registry in files: HKLM and HKCR under $MONO_REGISTRY_PATH (default
# /etc/mono/registry), HKCU under $HOME/.mono/registry; CommonApplicationData is /usr/share.
set -euo pipefail

here=$(cd "$(dirname "$0")" && pwd)
registry=${MONO_REGISTRY_PATH:-/etc/mono/registry}

# write_key FOLDER [NAME VALUE]...: a registry key with string values (NAME "" is the default value)
write_key() {
    local dir=$1
    shift
    mkdir -p "$dir"
    {
        echo "<values>"
        while [ $# -gt 0 ]; do
            echo "  <value name=\"$1\" type=\"string\">$2</value>"
            shift 2
        done
        echo "</values>"
    } > "$dir/values.xml"
}

write_key "$registry/LocalMachine/software/ralromex ag/xgu" hardVersion 1 instPath "$here/xGU/"
write_key "$registry/ClassesRoot/excel.application/curver" "" Excel.Application.16
mkdir -p "$HOME/.mono/registry/CurrentUser/software/microsoft/office/16.0/excel/options"

mkdir -p "/usr/share/Ralromex AG/xGU"
printf '[SERVERREG]\nLIC=XGU-SAMPLE-2027-0001\n' > "/usr/share/Ralromex AG/xGU/xGU.ini"
