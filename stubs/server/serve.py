#!/usr/bin/env python3
"""Stand-in of the game's download server (http://app.example/res/gkgirl/...), which is not rebuilt.
Serves the files under res/ beside it on 127.0.0.1 at a free port as an HTTP proxy would (the request
names the whole URL: its path is served), runs the command that it is given with http_proxy pointing
at itself, and exits with that command's status.
Usage: python3 stubs/server/serve.py COMMAND [ARG ...]"""
import functools, http.server, os, subprocess, sys, threading, urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    def do_GET(self):
        self.path = urllib.parse.urlsplit(self.path).path
        super().do_GET()


server = http.server.ThreadingHTTPServer(
    ('127.0.0.1', 0), functools.partial(Handler, directory=os.path.dirname(os.path.abspath(__file__))))
threading.Thread(target=server.serve_forever, daemon=True).start()
# NuGet sends https through http_proxy too: 'https' in no_proxy keeps its restores direct.
env = dict(os.environ, http_proxy='http://127.0.0.1:%d' % server.server_address[1], no_proxy='https')
sys.exit(subprocess.call(sys.argv[1:], env=env))
