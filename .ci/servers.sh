# Servers the tests and tries use, all on 127.0.0.1. Source this file, then start_servers / stop_servers.
SERVERS_DIR="${SERVERS_DIR:-/tmp/wizardsync-servers}"
start_servers() {
  mkdir -p "$SERVERS_DIR"
  # (each server is added here by the issue that needs it)
  start_ftp
  start_services
  start_azurite
  start_moto
}
# FTP: vsftpd on 127.0.0.1:2121, user wsftp / wsftp, root folder $SERVERS_DIR/ftp.
start_ftp() {
  export FTP_ROOT="$SERVERS_DIR/ftp" FTP_HOST=127.0.0.1 FTP_PORT=2121 FTP_USER=wsftp FTP_PASSWORD=wsftp
  command -v /usr/sbin/vsftpd >/dev/null || { apt-get update && apt-get install -y vsftpd; }
  mkdir -p "$FTP_ROOT" /var/run/vsftpd/empty
  if id "$FTP_USER" >/dev/null 2>&1; then usermod -d "$FTP_ROOT" "$FTP_USER" 2>/dev/null || true
  else useradd -d "$FTP_ROOT" -s /bin/bash "$FTP_USER"; fi
  echo "$FTP_USER:$FTP_PASSWORD" | chpasswd
  chown "$FTP_USER" "$FTP_ROOT"
  printf '%s\n' listen=YES listen_address=127.0.0.1 listen_port=$FTP_PORT anonymous_enable=NO local_enable=YES \
    write_enable=YES local_umask=022 pasv_enable=YES pasv_min_port=40000 pasv_max_port=40100 \
    pasv_address=127.0.0.1 seccomp_sandbox=NO background=NO secure_chroot_dir=/var/run/vsftpd/empty \
    pam_service_name=vsftpd > "$SERVERS_DIR/vsftpd.conf"
  setsid /usr/sbin/vsftpd "$SERVERS_DIR/vsftpd.conf" & echo $! > "$SERVERS_DIR/vsftpd.pid"
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$FTP_PORT) 2>/dev/null && return 0; sleep 0.2; done
  echo "vsftpd did not start" >&2; return 1
}
# Registration, help desk, update check and translate stand-in (stubs/services.py) on 127.0.0.1:8780;
# its store is $SERVERS_DIR/services. The program's App.config points its service settings here.
SERVICES_PY="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)/stubs/services.py"
start_services() {
  export SERVICES_PORT=8780
  python3 "$SERVICES_PY" $SERVICES_PORT "$SERVERS_DIR/services" > "$SERVERS_DIR/services.log" 2>&1 & echo $! > "$SERVERS_DIR/services.pid"
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$SERVICES_PORT) 2>/dev/null && return 0; sleep 0.2; done
  echo "services.py did not start" >&2; return 1
}
# Azure blob: Azurite (npm azurite@3.37.0, blob service only) on 127.0.0.1:10000, the address that the code's
# UseDevelopmentStorage=true names; installed into $SERVERS_DIR/azurite, data kept in memory.
# A second one on 10080 serves an Azure account made in the UI as Azure addresses it, the account in the host
# name (http://devstoreaccount1.blob.localhost:10080/container, the name put in /etc/hosts): the storage SDK
# takes every address on port 10000 for one with the account in its path.
start_azurite() {
  local dir="$SERVERS_DIR/azurite" port
  [ -x "$dir/node_modules/.bin/azurite-blob" ] || npm install --prefix "$dir" --no-audit --no-fund azurite@3.37.0 >/dev/null
  grep -q ' devstoreaccount1\.blob\.localhost$' /etc/hosts || echo '127.0.0.1 devstoreaccount1.blob.localhost' >> /etc/hosts
  for port in 10000 10080; do
    "$dir/node_modules/.bin/azurite-blob" --blobHost 127.0.0.1 --blobPort $port \
      --skipApiVersionCheck --inMemoryPersistence --silent > "$SERVERS_DIR/azurite-$port.log" 2>&1 &
    echo $! > "$SERVERS_DIR/azurite-$port.pid"
    wait_port $port azurite || return 1
  done
}
# Amazon S3: moto (on the machine) on 127.0.0.1:$MOTO_PORT; its flask_cors comes from Debian's python3-flask-cors.
# The AWS SDK reaches it through AWS_ENDPOINT_URL_S3 and AWS_REGION.
start_moto() {
  export MOTO_PORT=5055
  export AWS_ENDPOINT_URL_S3="http://127.0.0.1:$MOTO_PORT" AWS_REGION=us-east-1
  local fc="$SERVERS_DIR/flask-cors" moto=moto_server
  command -v moto_server >/dev/null || moto="$HOME/.pyenv/shims/moto_server"
  if [ ! -d "$fc/usr/lib/python3/dist-packages/flask_cors" ]; then
    mkdir -p "$fc"
    (cd "$fc" && { apt-get download python3-flask-cors || { apt-get update && apt-get download python3-flask-cors; }; } \
      && dpkg -x python3-flask-cors_*.deb .) >/dev/null 2>&1
  fi
  PYTHONPATH="$fc/usr/lib/python3/dist-packages${PYTHONPATH:+:$PYTHONPATH}" "$moto" -H 127.0.0.1 -p $MOTO_PORT \
    > "$SERVERS_DIR/moto.log" 2>&1 & echo $! > "$SERVERS_DIR/moto.pid"
  wait_port $MOTO_PORT moto
}
wait_port() {
  for i in $(seq 100); do (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null && return 0; sleep 0.2; done
  echo "$2 did not start" >&2; return 1
}
stop_servers() {
  for p in "$SERVERS_DIR"/*.pid; do [ -f "$p" ] && { kill "$(cat "$p")" 2>/dev/null || true; }; rm -f "$p"; done
  return 0
}
