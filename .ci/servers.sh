# Servers the tests and tries use, all on 127.0.0.1. Source this file, then start_servers / stop_servers.
SERVERS_DIR="${SERVERS_DIR:-/tmp/wizardsync-servers}"
start_servers() {
  mkdir -p "$SERVERS_DIR"
  # (each server is added here by the issue that needs it)
  :
}
stop_servers() {
  for p in "$SERVERS_DIR"/*.pid; do [ -f "$p" ] && kill "$(cat "$p")" 2>/dev/null; rm -f "$p"; done
  return 0
}
