# Stand-in for the open interface that modWebService posts to: prints each request's path and body, answers an empty body (success).
# Usage: python3 server.py [port]   (default 8088, the port of the URL in src/App.config)
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        print(self.path, body.decode("utf-8"), flush=True)
        self.send_response(200)
        self.send_header("Content-Length", "0")
        self.end_headers()

    def log_message(self, format, *args):
        pass


port = int(sys.argv[1]) if len(sys.argv) > 1 else 8088
HTTPServer(("127.0.0.1", port), Handler).serve_forever()
