#!/usr/bin/env python3
"""Stand-in for the Telegram Bot API (the outside server K_APIs.cs_Telegram posts to).

Runs here because the real API is not reachable: point the program's TelegramApiBase setting at
http://127.0.0.1:PORT. It accepts POST /bot<token>/sendMessage with form fields chat_id and
text, appends {"token", "chat_id", "text"} as one JSON line to LOGFILE and answers like the
API ({"ok":true,"result":{...}}). Anything else gets {"ok":false,...} with 400 (404 for other
paths).

  server.py PORT LOGFILE
"""
import json
import re
import sys
import time
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs

PATH = re.compile(r"^/bot([^/]+)/sendMessage$")


class Handler(BaseHTTPRequestHandler):
    message_id = 0

    def answer(self, status, body):
        data = json.dumps(body, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        match = PATH.match(self.path.split("?")[0])
        if not match:
            return self.answer(404, {"ok": False, "error_code": 404, "description": "Not Found"})
        length = int(self.headers.get("Content-Length") or 0)
        fields = parse_qs(self.rfile.read(length).decode("utf-8"), keep_blank_values=True)
        chat_id = fields.get("chat_id", [""])[0]
        text = fields.get("text", [""])[0]
        if not chat_id or not text:
            return self.answer(400, {"ok": False, "error_code": 400,
                                     "description": "Bad Request: chat_id and text are required"})
        with open(self.server.logfile, "a", encoding="utf-8") as log:
            log.write(json.dumps({"token": match.group(1), "chat_id": chat_id, "text": text},
                                 ensure_ascii=False) + "\n")
        Handler.message_id += 1
        self.answer(200, {"ok": True, "result": {
            "message_id": Handler.message_id, "date": int(time.time()),
            "chat": {"id": int(chat_id) if chat_id.lstrip("-").isdigit() else chat_id},
            "text": text}})

    def do_GET(self):
        self.answer(400, {"ok": False, "error_code": 400, "description": "Bad Request"})

    def log_message(self, fmt, *args):
        pass


def main():
    server = HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    server.logfile = sys.argv[2]
    server.serve_forever()


if __name__ == "__main__":
    main()
