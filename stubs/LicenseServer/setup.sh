#!/usr/bin/env bash
# Stand-in for a Citrix License Server installed on Windows (see README): lays out its folders,
# files and programs under FOLDER/C:/Program Files (x86)/Citrix/Licensing, and writes its registry
# values (the install key, which points LSQuery there, and its five services) into mono's registry.
# Usage: setup.sh FOLDER   (FOLDER: where LSQUERY.exe starts; root, for the registry)
set -e
here=$(cd "$(dirname "$0")" && pwd)
folder=$(cd "${1:?usage: setup.sh FOLDER}" && pwd)
root="$folder/C:/Program Files (x86)/Citrix/Licensing"
registry=/etc/mono/registry/LocalMachine

rm -rf "$folder/C:"
mkdir -p "$root/LS/Conf" "$root/LS/Logs" "$root/MyFiles" "$root/WebServicesforLicensing/Logs"
# LSQuery spells some folders two ways, and Linux names are case-sensitive
ln -s LS "$root/ls"
ln -s Conf "$root/LS/conf"
ln -s MyFiles "$root/myfiles"
install -m 755 "$here/lmstat" "$here/udadmin" "$root/LS/"

cat > "$root/LS/Conf/server.xml" <<'XML'
<?xml version="1.0" encoding="utf-8"?>
<configuration>
  <licenseServer port="27000">
    <vendorDaemons>
      <daemon name="CITRIX" port="7279" logOverwrite="false" />
    </vendorDaemons>
  </licenseServer>
  <webServer port="8082" />
</configuration>
XML
printf '# Citrix options file\n#NOLOG IN\n' > "$root/MyFiles/citrix.opt"
cat > "$root/MyFiles/citrix_standin.lic" <<LIC
SERVER this_host ANY
VENDOR CITRIX
USE_SERVER
INCREMENT CITRIX CITRIX 2099.0101 permanent uncounted HOSTID=ANY ISSUED=01-jan-2026
INCREMENT CTX_XA_ENT_CCU CITRIX 2027.1231 permanent 25 HOSTID=ANY ISSUED=01-jan-2026
INCREMENT XDT_PLT_UD CITRIX 2027.1231 permanent 10 HOSTID=ANY ISSUED=01-jan-2026
LIC
echo "$(date -u '+%F %T') (CITRIX) Server started on $(hostname)" > "$root/LS/Logs/cdf_citrix.log"
echo "$(date -u '+%F %T') lmadmin started" > "$root/LS/Logs/lmadmin.log"
echo "$(date -u '+%F %T') Web Services for Licensing started" > "$root/WebServicesforLicensing/Logs/wsl.log"

# key VALUES...: one value a line, "name type data" (type string or int)
key() {
    local dir="$registry/$(echo "$1" | tr 'A-Z\\' 'a-z/')"
    shift
    mkdir -p "$dir"
    {
        echo "<values>"
        for value in "$@"; do
            read -r name type data <<< "$value"
            data=${data//\"/'&quot;'}
            printf '<value name="%s"\ntype="%s">%s</value>\n' "$name" "$type" "$data"
        done
        echo "</values>"
    } > "$dir/values.xml"
}
key 'SOFTWARE\WOW6432Node\Citrix\LicenseServer\Install' \
    "Version string 11.17.2.0 build 45000" "ProductVersion string 11.17.2.45000" \
    "LS_Install_Dir string $root/ls\\" "wsl_Install_Dir string $root/WebServicesforLicensing\\" "WSLVersion string 11.17.2.45000"
service() {
    key "SYSTEM\\CurrentControlSet\\services\\$1" "DisplayName string $2" "ImagePath string \"C:\\Program Files (x86)\\Citrix\\Licensing\\$3\"" \
        "ObjectName string $4" "Start int $5" "DelayedAutoStart int $6"
}
service 'Citrix Licensing' 'Citrix Licensing' 'LS\lmadmin.exe' 'NT AUTHORITY\NetworkService' 2 0
service CitrixLicensingConfigService 'Citrix Licensing Config Service' 'LS\CitrixLicensingConfigService.exe' 'NT AUTHORITY\NetworkService' 2 1
service CtxLSPortSvc 'Citrix Licensing Support Service' 'LS\CtxLSPortSvc.exe' 'NT AUTHORITY\NetworkService' 2 0
service Citrix_GTLicensingProv 'Citrix Licensing WMI' 'LS\Citrix_GTLicensingProv.exe' LocalSystem 3 0
service CitrixWebServicesforLicensing 'Citrix Web Services for Licensing' 'WebServicesforLicensing\CitrixWebServicesforLicensing.exe' 'NT AUTHORITY\NetworkService' 2 1
