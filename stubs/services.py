#!/usr/bin/env python3
# Stand-in for the vendor's web services the program calls: the registration web service
# (RegistrationForm), the help desk (HelpDesk: tickets with attachments), the update check
# (CheckForUpdateForm) and the translate API (utils TranslateApi, reached through http_proxy).
# One small HTTP server on 127.0.0.1 that stores what it is sent (DATA_DIR/state.json, attachments
# beside it) and answers from that. Usage: services.py PORT DATA_DIR
#   POST .../userinfo        JSON user -> "success", or "emailalreadyexists" for a known e-mail
#   POST .../tickets         JSON or multipart (email, subject, body, file) -> {"id", "url"}
#   GET  .../tickets[/N]     the stored tickets, or ticket N
#   POST .../update          body = a released version; GET .../update -> the newest one
#   POST/GET .../translate   q, langpair (+ text to store) -> Google AJAX translate reply
import email.parser, json, os, re, sys, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

PORT, DATA = int(sys.argv[1]), sys.argv[2]
STATE = os.path.join(DATA, "state.json")
LOCK = threading.Lock()


def load():
    if os.path.exists(STATE):
        with open(STATE) as f:
            return json.load(f)
    return {"users": {}, "tickets": [], "versions": [], "translations": {}}


def save(state):
    with open(STATE, "w") as f:
        json.dump(state, f, indent=1)


def vkey(v):
    return [int(x) if x.isdigit() else 0 for x in v.split(".")]


class Handler(BaseHTTPRequestHandler):
    def reply(self, code, body, ctype="application/json"):
        data = (body if isinstance(body, str) else json.dumps(body)).encode()
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def form(self):
        """The request's fields: query string, then a JSON, urlencoded or multipart body."""
        url = urlsplit(self.path)
        fields = {k: v[0] for k, v in parse_qs(url.query).items()}
        raw = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        ctype = self.headers.get("Content-Type", "")
        files = []
        if "json" in ctype:
            fields.update(json.loads(raw or b"{}"))
        elif "multipart" in ctype:
            msg = email.parser.BytesParser().parsebytes(b"Content-Type: " + ctype.encode() + b"\r\n\r\n" + raw)
            for part in msg.get_payload():
                name, fname = part.get_param("name", header="content-disposition"), part.get_filename()
                if fname:
                    files.append((os.path.basename(fname.replace("\\", "/")), part.get_payload(decode=True)))
                else:
                    fields[name] = part.get_payload(decode=True).decode()
        elif "urlencoded" in ctype:
            fields.update({k: v[0] for k, v in parse_qs(raw.decode()).items()})
        else:
            fields["text"] = raw.decode()
        return url.path.rstrip("/"), fields, files

    def handle_any(self, post):
        path, f, files = self.form()
        with LOCK:
            st = load()
            if path.endswith("/userinfo") and post:
                key = (f.get("email") or "").lower()
                if key in st["users"]:
                    return self.reply(200, "emailalreadyexists")
                st["users"][key] = f
                save(st)
                return self.reply(200, "success")
            m = re.search(r"/tickets(?:/(\d+))?$", path)
            if m and post:
                tid = len(st["tickets"]) + 1
                names = []
                for fname, data in files:
                    names.append("%d_%s" % (tid, fname))
                    with open(os.path.join(DATA, names[-1]), "wb") as out:
                        out.write(data)
                st["tickets"].append(dict(f, id=tid, attachments=names))
                save(st)
                url = "http://127.0.0.1:%d%s/%d" % (PORT, path, tid)
                return self.reply(200, {"id": tid, "url": url})
            if m and not m.group(1):
                return self.reply(200, st["tickets"])
            if m and m.group(1) and int(m.group(1)) <= len(st["tickets"]):
                return self.reply(200, st["tickets"][int(m.group(1)) - 1])
            if path.endswith("/update"):
                if post:
                    st["versions"].append(f["text"].strip())
                    save(st)
                return self.reply(200, max(st["versions"], key=vkey) if st["versions"] else "", "text/plain")
            if path.endswith("/translate"):
                pair = st["translations"].setdefault(f.get("langpair", "").lower(), {})
                if post:
                    pair[f["q"]] = f["text"]
                    save(st)
                found = f.get("q") in pair
                return self.reply(200, {"responseData": {"translatedText": pair.get(f.get("q"), ""),
                                        "responseStatus": 200 if found else 404}})
        self.reply(404, {"error": "not found"})

    def do_GET(self):
        self.handle_any(False)

    def do_POST(self):
        self.handle_any(True)


if __name__ == "__main__":
    os.makedirs(DATA, exist_ok=True)
    ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
