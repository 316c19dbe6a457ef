#!/usr/bin/env python3
# Stand-in for the project's mail merge SOAP server, which cannot be had here. It does the real
# work from a data file (mailmerge_data.json: the CRM's users, modules, records and lists) and keeps
# what the add-in stores (templates, contact-log entries) in memory for its life; feedback mails are
# appended to an outbox file. The contract is src/MailMergeServiceReference and shared/SERVICE.md.
"""Mail merge SOAP 1.2 stand-in server (Python 3 standard library only).

    python3 mailmerge_server.py [--port 8765] [--data mailmerge_data.json] [--outbox FILE]

Listens on 127.0.0.1, accepts a POST on any path, prints "listening on PORT" when ready.
"""
import argparse
import base64
import datetime
import json
import os
import sys
import tempfile
import threading
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

SOAP = "http://www.w3.org/2003/05/soap-envelope"
XSI = "http://www.w3.org/2001/XMLSchema-instance"
WRAP = "http://mailmerge.webservices.garderix.com"  # wrapper elements and their `return` children
MX = WRAP + "/xsd"                         # prefix m: MailMergeTemplate, WSModuleField, SourceListContent
GX = "http://webservices.garderix.com/xsd"  # prefix g: KeyValue, LoginInfo
SEP = "\u279c"                              # Constants.FIELD_DELIMITER between field names of a path


# ---- XML out: replies are written as text, members in the namespace of their XmlType ----

def esc(s):
    return s.replace("&", "&amp;").replace("<", "&lt;").replace(">", "&gt;").replace("\r", "&#13;")


def el(tag, v):
    """One element: None is xsi:nil, bool is true/false, bytes are base64, xml() is kept as is."""
    if v is None:
        return '<%s xsi:nil="true"/>' % tag
    if isinstance(v, Xml):
        return "<%s>%s</%s>" % (tag, v, tag)
    if isinstance(v, bool):
        v = "true" if v else "false"
    elif isinstance(v, bytes):
        v = base64.b64encode(v).decode("ascii")
    return "<%s>%s</%s>" % (tag, esc(str(v)), tag)


class Xml(str):
    """Markup already written."""


def obj(prefix, members, tag="return"):
    """A complex value: its members, in XmlElement Order, in the namespace of `prefix`."""
    return el(tag, Xml("".join(el(prefix + ":" + k, v) for k, v in members)))


def content(message, entries, total):
    """SourceListContent: message, repeated sourceListContent, totalRecords."""
    return el("return", Xml(el("m:message", message) + "".join(el("m:sourceListContent", e) for e in entries)
                            + el("m:totalRecords", total)))


def template(t):
    return obj("m", [("description", t["description"]), ("id", t["id"]), ("modifiedBy", t["modifiedBy"]),
                     ("module", t["module"]), ("templateName", t["templateName"])])


NIL = el("return", None)
TRUE, FALSE = el("return", True), el("return", False)


# ---- XML in: parameters looked up by local name, whatever their namespace ----

def local(tag):
    return tag.rsplit("}", 1)[-1]


def is_nil(e):
    return e.get("{%s}nil" % XSI) in ("true", "1")


class Args:
    def __init__(self, e):
        self.e = e

    def node(self, name):
        found = [c for c in self.e if local(c.tag) == name]
        return found[0] if found and not is_nil(found[0]) else None

    def sub(self, name):
        n = self.node(name)
        return None if n is None else Args(n)

    def text(self, name):
        n = self.node(name)
        return None if n is None else (n.text or "")

    def num(self, name, default=None):
        try:
            return int(self.text(name).strip())
        except (AttributeError, ValueError):
            return default

    def flag(self, name):
        return (self.text(name) or "").strip().lower() in ("true", "1")

    def texts(self, name):
        return [c.text or "" for c in self.e if local(c.tag) == name and not is_nil(c)]


# ---- the service ----

class Service:
    def __init__(self, data, outbox):
        self.d, self.outbox = data, outbox
        self.users = {u["id"]: u for u in data["users"]}
        # type -> {field name: (display label, target type or None)}, in the data's order
        self.types = {t: {f[0]: (f[1], f[2] if len(f) > 2 else None) for f in v["fields"]}
                      for t, v in data["types"].items()}
        self.templates = {}     # (user id, template name) -> template dict (with its bytes)
        self.contact_log = []   # one dict per record merged with addContactLog
        self.next_id = 1
        self.lock = threading.Lock()

    def user(self, a):
        return self.users.get(a.num("lUserId"))

    def module_type(self, u, key):
        """Record type of a module the user may use, else None."""
        if u and key in u["modules"] and key in self.d["modules"]:
            return self.d["modules"][key]["type"]
        return None

    def walk(self, rtype, segs):
        """Follow foreign-key fields; (target type, their display labels) or (None, None)."""
        labels = []
        for seg in segs:
            label, target = self.types.get(rtype, {}).get(seg, (None, None))
            if not target:
                return None, None
            rtype = target
            labels.append(label)
        return rtype, labels

    def valid_path(self, rtype, path):
        segs = path.split(SEP)
        target = self.walk(rtype, segs[:-1])[0]
        return target is not None and segs[-1] in self.types[target]

    def value(self, rtype, rec, segs):
        for seg in segs[:-1]:
            target = self.types[rtype][seg][1]
            rec = self.d["records"].get(target, {}).get(str(rec.get(seg))) if rec else None
            rtype = target
        v = rec.get(segs[-1]) if rec else None
        return "" if v is None else str(v).replace("\t", " ")

    def label(self, rtype, rid):
        rec = self.d["records"].get(rtype, {}).get(rid, {})
        return " ".join(str(rec[f]) for f in self.d["types"][rtype]["label"] if rec.get(f)) or rid

    def find_list(self, a, u):
        """(list, record type, None) or (None, None, message) for the module/source/sourceId asked."""
        module, source, lid = a.text("module"), a.text("source"), a.num("sourceId")
        rtype = self.module_type(u, module)
        if not rtype:
            return None, None, "Unknown module: %s" % module
        for lst in self.d["lists"]:
            if lst["id"] == lid and lst["module"] == module and lst["source"] == source:
                return lst, rtype, None
        return None, None, "No list %s in %s / %s" % (lid, module, source)

    def page(self, a, rids, rtype):
        """The list's (id, label) pairs that pass query.filter, paged; and the count before paging."""
        q = a.sub("sourceListQuery")
        flt = ((q and q.text("filter")) or "").lower()
        items = [(r, self.label(rtype, r)) for r in rids]
        items = [(r, lab) for r, lab in items if flt in lab.lower()]
        start = max(q.num("startIdx", 0), 0) if q else 0
        size = q.num("pageSize", -1) if q else -1
        return (items[start:] if size < 0 else items[start:start + size]), len(items)

    # -- operations: each takes the operation element's Args, returns the `return` elements --

    def login(self, a):
        li = a.sub("loginInfo")
        name, pw = (li.text("userName"), li.text("password")) if li else (None, None)
        u = next((u for u in self.d["users"] if u["name"] == name), None)
        why = "Unknown user" if u is None else "Wrong password" if u["password"] != pw else None
        ok = why is None
        return obj("g", [("fetchSize", u["fetchSize"] if ok else 0), ("loginSuccess", ok), ("message", why),
                         ("officePluginVersion", None), ("officeVersion", None), ("password", None),
                         ("userId", u["id"] if ok else 0), ("userName", u["name"] if ok else name)])

    def getModules(self, a):
        u = self.user(a)
        return "".join(obj("g", [("key", k), ("value", self.d["modules"][k]["name"])])
                       for k in (u["modules"] if u else []) if k in self.d["modules"])

    def getModuleFields(self, a):
        module, path = a.text("module"), a.text("fieldPath") or ""
        rtype = self.module_type(self.user(a), module)
        segs = path.split(SEP) if path else []
        rtype, labels = self.walk(rtype, segs) if rtype else (None, None)
        if not rtype:
            return ""
        flt, out = (a.text("filter") or "").lower(), []
        for name, (label, target) in self.types[rtype].items():
            if flt in label.lower():
                out.append(obj("m", [
                    ("childCount", len(self.types[target]) if target else 0),
                    ("dataType", "reference" if target else "string"), ("displayLabel", label),
                    ("displayLabelPath", SEP.join(labels + [label])), ("fieldLabel", name),
                    ("fieldLabelPath", SEP.join(segs + [name])), ("fieldPath", path or None),
                    ("isForeign", bool(target)), ("module", module), ("uitype", 10 if target else 1),
                    ("wsModuleField", None)]))
        return "".join(out)

    def getSourceList(self, a):
        module, source = a.text("module"), a.text("source")
        if not self.module_type(self.user(a), module):
            return ""
        return "".join(el("return", "%s|%s" % (l["id"], l["name"])) for l in self.d["lists"]
                       if l["module"] == module and l["source"] == source)

    def getSourceListContent(self, a):
        u = self.user(a)
        if not u:
            return NIL
        lst, rtype, msg = self.find_list(a, u)
        if msg:
            return content(msg, [], 0)
        items, total = self.page(a, lst["records"], rtype)
        return content(None, ["%s|%s" % item for item in items], total)

    def getModuleFieldsValues(self, a):
        u = self.user(a)
        if not u:
            return NIL
        lst, rtype, msg = self.find_list(a, u)
        paths = a.texts("fieldLabelPaths")
        bad = [p for p in paths if not msg and not self.valid_path(rtype, p)]
        if msg or bad:
            return content(msg or "Unknown field path: " + ", ".join(bad), [], 0)
        ids = [i.split("|")[0].strip() for i in a.texts("contactIds") if i.strip()]
        if not ids:
            ids = [r for r, _ in self.page(a, lst["records"], rtype)[0]]
        recs = self.d["records"].get(rtype, {})
        rows = ["\t".join(self.value(rtype, recs.get(r), p.split(SEP)) for p in paths) for r in ids]
        if a.flag("addContactLog"):
            now = datetime.datetime.now().isoformat(timespec="seconds")
            with self.lock:
                self.contact_log += [{"time": now, "user": u["name"], "module": a.text("module"), "record": r,
                                      "template": a.text("templateName")} for r in ids if r in recs]
        return content(None, rows, len(rows))

    def saveMailMergeTemplate(self, a):
        u, name, module = self.user(a), a.text("templateName"), a.text("module")
        try:
            data = base64.b64decode(a.text("data") or "")
        except ValueError:
            data = b""
        if not data or not name or not self.module_type(u, module):
            return FALSE
        with self.lock:
            old = self.templates.get((u["id"], name))
            if not old:
                self.next_id += 1
            self.templates[(u["id"], name)] = {
                "id": old["id"] if old else self.next_id - 1, "templateName": name, "module": module,
                "description": a.text("description") or "", "modifiedBy": u["name"], "data": data}
        return TRUE

    def mine(self, a):
        u = self.user(a)
        with self.lock:
            return [t for (uid, _), t in self.templates.items() if u and uid == u["id"]]

    def named(self, a):
        name = a.text("templateName")
        return next((t for t in self.mine(a) if t["templateName"] == name), None)

    def getTemplateList(self, a):
        flt = (a.text("filter") or "").lower()
        ts = sorted((t for t in self.mine(a) if flt in t["templateName"].lower()),
                    key=lambda t: (t["templateName"].lower(), t["templateName"]))
        return "".join(template(t) for t in ts)

    def getTemplateInfoByName(self, a):
        t = self.named(a)
        return template(t) if t else NIL

    def getTemplateDocContentByName(self, a):
        t = self.named(a)
        return el("return", t["data"] if t else None)

    def getTemplateDocContentById(self, a):
        tid = a.num("templateId")
        t = next((t for t in self.mine(a) if t["id"] == tid), None)
        return el("return", t["data"] if t else None)

    def deleteTemplate(self, a):
        t = self.named(a)
        with self.lock:
            gone = t is not None and self.templates.pop((self.user(a)["id"], t["templateName"]), None) is not None
        return el("return", gone)

    def sendFeedbackEmail(self, a):
        u, text = self.user(a), a.text("content") or ""
        if not u or not text.strip():
            return FALSE
        stamp = datetime.datetime.now().isoformat(sep=" ", timespec="seconds")
        try:
            with self.lock, open(self.outbox, "a", encoding="utf-8") as f:
                f.write("--- %s feedback from %s (user id %s)\n%s\n\n" % (stamp, u["name"], u["id"], text.rstrip()))
        except OSError:
            return FALSE
        return TRUE


OPERATIONS = {"login", "getModules", "getModuleFields", "getSourceList", "getSourceListContent",
              "getModuleFieldsValues", "saveMailMergeTemplate", "getTemplateList", "getTemplateInfoByName",
              "getTemplateDocContentByName", "getTemplateDocContentById", "deleteTemplate", "sendFeedbackEmail"}


# ---- HTTP ----

def envelope(body):
    return ('<?xml version="1.0" encoding="utf-8"?><s:Envelope xmlns:s="%s"><s:Body>%s</s:Body></s:Envelope>'
            % (SOAP, body))


def fault(code, reason):
    return envelope('<s:Fault><s:Code><s:Value>s:%s</s:Value></s:Code><s:Reason><s:Text xml:lang="en">%s'
                    '</s:Text></s:Reason></s:Fault>' % (code, esc(reason)))


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"   # keep-alive, and answers WCF's "Expect: 100-continue"

    def log_message(self, *args):
        pass

    def read_body(self):
        if "chunked" in self.headers.get("Transfer-Encoding", "").lower():
            parts = []
            while True:
                size = int(self.rfile.readline().split(b";")[0].strip() or b"0", 16)
                parts.append(self.rfile.read(size))
                self.rfile.readline()
                if size == 0:
                    return b"".join(parts)
        return self.rfile.read(int(self.headers.get("Content-Length") or 0))

    def do_POST(self):
        status, reply = 200, None
        try:
            env = ET.fromstring(self.read_body())
            body = next(c for c in env if local(c.tag) == "Body")
            op = next(iter(body))
        except (ET.ParseError, StopIteration, ValueError):
            status, reply = 500, fault("Sender", "Not a SOAP envelope with an operation in its Body")
        if reply is None:
            name = local(op.tag)
            if name not in OPERATIONS:
                status, reply = 500, fault("Sender", "Unknown operation: " + name)
            else:
                try:
                    result = getattr(self.server.service, name)(Args(op))
                    reply = envelope('<%sResponse xmlns="%s" xmlns:m="%s" xmlns:g="%s" xmlns:xsi="%s">%s</%sResponse>'
                                     % (name, WRAP, MX, GX, XSI, result, name))
                except Exception as e:  # a bug or bad data: tell the client rather than drop the line
                    status, reply = 500, fault("Receiver", "%s failed: %r" % (name, e))
        data = reply.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/soap+xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def main():
    here = os.path.dirname(os.path.abspath(__file__))
    p = argparse.ArgumentParser(description="Stand-in mail merge SOAP 1.2 server on 127.0.0.1.")
    p.add_argument("--port", type=int, default=8765, help="port (0: any free one); default 8765")
    p.add_argument("--data", default=os.path.join(here, "mailmerge_data.json"), help="data file (JSON)")
    p.add_argument("--outbox", default=os.path.join(tempfile.gettempdir(), "mailmerge-outbox.txt"),
                   help="file the feedback mails are appended to")
    p.add_argument("--until-stdin-closes", action="store_true",
                   help="stop when standard input closes, i.e. when the process that started it is gone")
    args = p.parse_args()
    with open(args.data, encoding="utf-8") as f:
        service = Service(json.load(f), args.outbox)
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.service = service
    if args.until_stdin_closes:
        threading.Thread(target=lambda: (sys.stdin.read(), server.shutdown()), daemon=True).start()
    print("listening on %d" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass
    finally:
        server.server_close()


if __name__ == "__main__":
    main()
