#!/usr/bin/env bash
# Installs Debian's Mono with a 32-bit (i386, or armhf on arm64) runtime beside it, in .mono32/,
# and prints the command that runs a program in that 32-bit process.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
dir="$root/.mono32"
case "$(dpkg --print-architecture)" in
  arm64) arch=armhf ;;
  *) arch=i386 ;;
esac
if [ ! -x "$dir/usr/bin/mono-sgen" ]; then
  dpkg --add-architecture "$arch"
  apt-get update -q >&2
  apt-get install -y -q mono-devel "libc6:$arch" "zlib1g:$arch" "libgssapi-krb5-2:$arch" >&2
  mkdir -p "$dir/debs"
  (cd "$dir/debs" && apt-get download "mono-runtime-sgen:$arch" "mono-runtime-common:$arch" >&2)
  for deb in "$dir"/debs/*.deb; do dpkg -x "$deb" "$dir"; done
  ln -sfn /usr/lib/mono "$dir/usr/lib/mono"
fi
echo "$dir/usr/bin/mono-sgen --config $dir/etc/mono/config"
