#!/bin/sh
# Stand-in setup for the vendor's download sites (served by vendor_sites.py beside this script): maps the host names
# that the viewer library (007) asks for to this machine in /etc/hosts, makes one certificate for them
# (bin/site.crt and bin/site.key here) and adds it to the user's Mono trust store, so that Mono's https requests
# reach vendor_sites.py and trust it. "setup.sh remove" takes the host lines and the certificate out again.
set -e
cd "$(dirname "$0")"
HOSTS="www.fa-vendor.example emea.fa-vendor.example www.vendor.example emea.vendor.example dl.vendor.example"
MARK="# vendor sites stand-in"
STORE="$HOME/.config/.mono"

# /etc/hosts may be mounted in place: rewrite it, do not replace it.
grep -v "$MARK\$" /etc/hosts > /tmp/hosts.$$ || true
if [ "$1" = remove ]; then
    cat /tmp/hosts.$$ > /etc/hosts
    rm -f /tmp/hosts.$$
    if [ -f bin/site.crt ]; then
        # the names cert-sync gave it: the subject hash, and the key id with the serial number (1)
        rm -f "$STORE/new-certs/Trust/$(openssl x509 -noout -subject_hash -in bin/site.crt).0" \
            "$STORE/certs/Trust/ski-$(openssl x509 -noout -ext subjectKeyIdentifier -in bin/site.crt | tail -1 | tr -d ' :')01.cer"
    fi
    rm -f bin/site.crt bin/site.key
    exit 0
fi
echo "127.0.0.1 $HOSTS $MARK" >> /tmp/hosts.$$
cat /tmp/hosts.$$ > /etc/hosts
rm -f /tmp/hosts.$$

if [ ! -f bin/site.crt ]; then
    mkdir -p bin
    SAN=$(echo $HOSTS | sed 's/^/DNS:/; s/ /,DNS:/g')
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -set_serial 1 -subj "/CN=vendor sites stand-in" \
        -addext "subjectAltName=$SAN" -addext "basicConstraints=critical,CA:TRUE" \
        -keyout bin/site.key -out bin/site.crt 2>/dev/null
fi
cert-sync --quiet --user bin/site.crt
