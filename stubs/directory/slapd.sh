#!/bin/sh
# Starts and stops the Active Directory stand-in: OpenLDAP slapd on 127.0.0.1:3890 with the
# schema, config and directory beside this script, its database in a temporary folder.
# Usage: slapd.sh start|stop
set -e
cd "$(dirname "$0")"
run=/tmp/adconnector-slapd

stop() {
    if [ -f $run/slapd.pid ]; then
        pid=$(cat $run/slapd.pid)
        kill "$pid" 2>/dev/null || true
        while kill -0 "$pid" 2>/dev/null; do sleep 0.1; done
    fi
    rm -rf $run
}

case "$1" in
start)
    if ! command -v slapd >/dev/null; then
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y slapd ldap-utils
    fi
    stop
    mkdir -p $run/data
    slapadd -f slapd.conf -l directory.ldif
    slapd -f slapd.conf -h ldap://127.0.0.1:3890/
    for i in $(seq 50); do
        ldapsearch -x -H ldap://127.0.0.1:3890/ -b dc=example,dc=local -s base >/dev/null 2>&1 && exit 0
        sleep 0.2
    done
    echo "slapd does not answer on 127.0.0.1:3890" >&2
    exit 1;;
stop)
    stop;;
*)
    echo "usage: $0 start|stop" >&2
    exit 2;;
esac
