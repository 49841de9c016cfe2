#!/usr/bin/env python3
"""Stand-in for the SMS portal's web server, which can't be had on these machines.

Serves, on 127.0.0.1 at the port given on its command line, the account-balance page that the
add-in posts to (Globals.UserInternetSettings): it keeps the accounts loaded from a JSON data file
(accounts.json beside it, or the file given second) and answers a POST of
userid/password[/command] with one <input type="hidden" name="..." value="..."> line per field.
A wrong user id or password gives loginAccept=false; command=Modify stores the account fields the
request sends; command=Retrieve, or no command, only reads.

    python3 portal.py PORT [ACCOUNTS.json]
"""
import html
import json
import os
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qsl, urlsplit

BALANCE_PATH = '/jsp/getCreditOutlook2.jsp'
FIELDS = ['balance', 'smsTemplateSize', 'splitSmsUser', 'totalNumberOfEnabledRules',
          'fwMmsToAddress', 'sendMmsToMbx', 'multiMediaMailEnabled']
FORM = 'application/x-www-form-urlencoded'


class Portal(BaseHTTPRequestHandler):
    accounts = {}
    lock = threading.Lock()

    def do_POST(self):
        if urlsplit(self.path).path != BALANCE_PATH:
            return self.send_error(404)
        if self.headers.get('Content-Type', '').split(';')[0].strip().lower() != FORM:
            return self.send_error(415, 'Expected ' + FORM)
        body = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('utf-8')
        request = dict(parse_qsl(body, keep_blank_values=True))
        self.answer(self.account_fields(request))

    def account_fields(self, request):
        with self.lock:
            account = self.accounts.get(request.get('userid', ''))
            if account is None or account['password'] != request.get('password'):
                return [('loginAccept', 'false'), ('responseStatus', 'error'),
                        ('errorDescription', 'Wrong user id or password')]
            command = request.get('command', 'Retrieve')
            if command == 'Modify':
                account.update((k, v) for k, v in request.items() if k in FIELDS)
            elif command != 'Retrieve':
                return [('loginAccept', 'true'), ('responseStatus', 'error'),
                        ('errorDescription', 'Unknown command ' + command)]
            return ([('loginAccept', 'true')] + [(k, account.get(k, '')) for k in FIELDS]
                    + [('responseStatus', 'OK'), ('errorDescription', '')])

    def answer(self, fields):
        lines = ['<input type="hidden" name="%s" value="%s">' % (k, html.escape(v)) for k, v in fields]
        page = ('<html><body>\n' + '\n'.join(lines) + '\n</body></html>\n').encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/html; charset=utf-8')
        self.send_header('Content-Length', str(len(page)))
        self.end_headers()
        self.wfile.write(page)


def main():
    if len(sys.argv) < 2:
        sys.exit('usage: portal.py PORT [ACCOUNTS.json]')
    data = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), 'accounts.json')
    with open(data) as f:
        Portal.accounts = {a['userid']: a for a in json.load(f)}
    server = ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Portal)
    print('portal on http://127.0.0.1:%d%s' % (server.server_port, BALANCE_PATH), flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
