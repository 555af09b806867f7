#!/usr/bin/env bash
# The Linux host for tries and tests: Debian's OpenSSH server on this machine, with one test account
# whose prompt ends in '#' as root's does. The tests and README read the settings below.
set -e
TEST_HOST=127.0.0.1
TEST_USER=p2ltest
TEST_PASSWORD=p2ltest-pass

missing=""
for tool in sshd:openssh-server unzip:unzip dos2unix:dos2unix; do
    command -v "${tool%%:*}" >/dev/null || [ -x "/usr/sbin/${tool%%:*}" ] || missing="$missing ${tool##*:}"
done
if [ -n "$missing" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing
fi

if ! id "$TEST_USER" >/dev/null 2>&1; then
    useradd --create-home --shell /bin/bash "$TEST_USER"
fi
echo "$TEST_USER:$TEST_PASSWORD" | chpasswd
home=$(getent passwd "$TEST_USER" | cut -d: -f6)
echo 'PS1="\u@\h:\w# "' > "$home/.bashrc"
touch "$home/.hushlogin"
chown "$TEST_USER:" "$home/.bashrc" "$home/.hushlogin"

if ! ss -ltn "sport = :22" | grep -q LISTEN; then
    mkdir -p /run/sshd
    ssh-keygen -A >/dev/null
    /usr/sbin/sshd -o ListenAddress=$TEST_HOST -o Port=22 -o PasswordAuthentication=yes
fi
echo "Test host $TEST_HOST: user $TEST_USER, password $TEST_PASSWORD"
