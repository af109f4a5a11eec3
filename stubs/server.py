#!/usr/bin/env python3
"""Stand-in for the wikis' MediaWiki API and for the update server, reached as the program's http_proxy.

GET http://<site>.wikipedia.org/w/api.php answers list=users, list=usercontribs and prop=revisions
(with rvdiffto=prev), computed from the pages in wikis.json beside this file. CONNECT updates.example:443
is answered in TLS with a certificate made here for that host, and serves the files under updates/.
Usage: server.py STATE_DIR. It keeps the certificate in STATE_DIR and writes its port to STATE_DIR/port.
Mono 6.8 never reaches xdg-open from Process.Start(url): it only runs the URL as a program looked up on
PATH. So the browser stand-in bin/xdg-open is also linked, in STATE_DIR/open, under each URL that the
program can open: every diff of wikis.json and every page of the update server.
"""
import datetime, difflib, html, json, os, ssl, subprocess, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
UPDATE_HOST = 'updates.example'


def load_wikis():
    wikis = json.load(open(os.path.join(HERE, 'wikis.json'), encoding='utf-8'))
    # Bulkbot has more than 500 edits, so that a client must follow the continue values.
    start = datetime.datetime(2021, 1, 1)
    wikis['en'].append({'ns': 4, 'title': 'Wikipedia:Sandbox', 'revisions': [
        {'id': 900000 + i, 'user': 'Bulkbot', 'comment': 'bulk edit %d' % i,
         'timestamp': (start + datetime.timedelta(minutes=i)).strftime('%Y-%m-%dT%H:%M:%SZ'),
         'text': '\n'.join('Entry %d' % k for k in range(i + 1))} for i in range(620)]})
    revisions = {}
    for site, pages in wikis.items():
        for pageid, page in enumerate(pages, 1):
            page['id'] = pageid
            page['revisions'].sort(key=lambda r: r['timestamp'])
            for before, rev in zip([None] + page['revisions'], page['revisions']):
                revisions.setdefault(site, []).append((page, rev, before))
    return revisions


REVISIONS = load_wikis()
BY_ID = {site: {str(entry[1]['id']): entry for entry in revisions} for site, revisions in REVISIONS.items()}


def diff_rows(old, new):
    """The diff of two texts as the API writes it: table rows of marked cells."""
    def cell(kind, line):
        if line is None:
            return '<td colspan="2" class="diff-empty"></td>'
        marker = {'diff-deletedline': '\u2212', 'diff-addedline': '+'}.get(kind, '')
        return '<td class="diff-marker">%s</td><td class="%s"><div>%s</div></td>' % (marker, kind, html.escape(line))
    a, b, rows = old.splitlines(), new.splitlines(), []
    for tag, i1, i2, j1, j2 in difflib.SequenceMatcher(None, a, b).get_opcodes():
        for k in range(max(i2 - i1, j2 - j1)):
            if tag == 'equal':
                rows.append(cell('diff-context', a[i1 + k]) + cell('diff-context', b[j1 + k]))
            else:
                rows.append(cell('diff-deletedline', a[i1 + k] if i1 + k < i2 else None) +
                            cell('diff-addedline', b[j1 + k] if j1 + k < j2 else None))
    return ''.join('<tr>%s</tr>\n' % r for r in rows)


def timestamp(value):
    """The API's timestamp form of "yyyy-MM-dd HH:mm:ss" or of a timestamp already in that form; ValueError else."""
    return datetime.datetime.strptime(value.replace('T', ' ').rstrip('Z'), '%Y-%m-%d %H:%M:%S').strftime(
        '%Y-%m-%dT%H:%M:%SZ') if value else None


def api(site, q):
    revisions = REVISIONS.get(site, [])
    if q.get('list') == 'users':
        users = []
        for name in q.get('ususers', '').split('|'):
            count = sum(1 for _, rev, _ in revisions if rev['user'] == name)
            users.append({'name': name, 'editcount': count} if count else {'name': name, 'missing': ''})
        return {'batchcomplete': '', 'query': {'users': users}}
    if q.get('list') == 'usercontribs':
        older = q.get('ucdir', 'older') == 'older'
        try:
            start, end = timestamp(q.get('ucstart')), timestamp(q.get('ucend'))
        except ValueError:
            return {'error': {'code': 'badtimestamp', 'info': 'Invalid value for a timestamp parameter.'}}
        first, last = (end, start) if older else (start, end)
        namespaces = q.get('ucnamespace')
        namespaces = {int(n) for n in namespaces.split('|')} if namespaces else None
        after = q.get('uccontinue', '').split('|')
        after = (after[0], int(after[1])) if len(after) == 2 else None
        rows = sorted(((rev['timestamp'], rev['id']), page, rev) for page, rev, _ in revisions
                      if rev['user'] == q.get('ucuser') and (namespaces is None or page['ns'] in namespaces)
                      and (first is None or rev['timestamp'] >= first) and (last is None or rev['timestamp'] <= last))
        if older:
            rows.reverse()
        rows = [row for row in rows if after is None or (row[0] <= after if older else row[0] >= after)]
        limit = min(int(q.get('uclimit', 10)), 500)
        answer = {'batchcomplete': '', 'query': {'usercontribs': [
            {'user': rev['user'], 'pageid': page['id'], 'revid': rev['id'], 'ns': page['ns'], 'title': page['title'],
             'timestamp': rev['timestamp'], 'comment': rev['comment']} for _, page, rev in rows[:limit]]}}
        if len(rows) > limit:
            answer['continue'] = {'uccontinue': '%s|%d' % rows[limit][0], 'continue': '-||'}
        return answer
    if q.get('prop') == 'revisions' and 'revids' in q:
        byid = BY_ID.get(site, {})
        pages, bad = {}, {}
        for revid in q['revids'].split('|'):
            if revid not in byid:
                bad[revid] = {'revid': revid}
                continue
            page, rev, before = byid[revid]
            entry = pages.setdefault(str(page['id']), {'pageid': page['id'], 'ns': page['ns'], 'title': page['title'],
                                                       'revisions': []})
            parent = before['id'] if before else 0
            revision = {'revid': rev['id'], 'parentid': parent, 'timestamp': rev['timestamp'], 'comment': rev['comment']}
            if q.get('rvdiffto') == 'prev':
                revision['diff'] = {'from': parent, 'to': rev['id'],
                                    '*': diff_rows(before['text'] if before else '', rev['text'])}
            entry['revisions'].append(revision)
        query = {'pages': pages} if pages else {}
        if bad:
            query['badrevids'] = bad
        return {'batchcomplete': '', 'query': query}
    return {'error': {'code': 'badvalue', 'info': 'This stand-in answers list=users, list=usercontribs and prop=revisions.'}}


class Proxy(BaseHTTPRequestHandler):
    def send_body(self, status, body, kind):
        data = body.encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', kind + '; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        url = urlsplit(self.path)
        if not url.hostname or not url.hostname.endswith('.wikipedia.org') or url.path != '/w/api.php':
            return self.send_body(502, 'This stand-in serves only http://<site>.wikipedia.org/w/api.php\n', 'text/plain')
        q = {k: v[-1] for k, v in parse_qs(url.query).items()}
        self.send_body(200, json.dumps(api(url.hostname[:-len('.wikipedia.org')], q)), 'application/json')

    def do_CONNECT(self):
        if self.path.split(':')[0] != UPDATE_HOST:
            return self.send_body(502, 'This stand-in tunnels only to %s\n' % UPDATE_HOST, 'text/plain')
        self.send_response(200, 'Connection established')
        self.end_headers()
        UpdateServer(self.server.tls.wrap_socket(self.connection, server_side=True), self.client_address, self.server)
        self.close_connection = True


class UpdateServer(Proxy):
    def do_GET(self):
        root = os.path.join(HERE, 'updates')
        path = os.path.realpath(os.path.join(root, urlsplit(self.path).path.lstrip('/')))
        if not path.startswith(root + os.sep) or not os.path.isfile(path):
            return self.send_body(404, 'Not found\n', 'text/plain')
        self.send_body(200, open(path, encoding='utf-8').read(), 'text/plain')


def link_browser(state):
    urls = ['http://%s.wikipedia.org/w/index.php?diff=prev&oldid=%d' % (site, rev['id'])
            for site, revisions in REVISIONS.items() for _, rev, _ in revisions]
    for folder, _, files in os.walk(os.path.join(HERE, 'updates')):
        urls += ['https://%s/%s' % (UPDATE_HOST, os.path.relpath(os.path.join(folder, f), os.path.join(HERE, 'updates')))
                 for f in files]
    for url in urls:
        link = os.path.join(state, 'open', url.replace('://', ':/'))
        if not os.path.lexists(link):
            os.makedirs(os.path.dirname(link), exist_ok=True)
            os.symlink(os.path.join(HERE, 'bin', 'xdg-open'), link)


def main(state):
    link_browser(state)
    cert, key = os.path.join(state, UPDATE_HOST + '.crt'), os.path.join(state, UPDATE_HOST + '.key')
    if not os.path.exists(cert):
        subprocess.run(['openssl', 'req', '-x509', '-newkey', 'rsa:2048', '-nodes', '-days', '3650', '-keyout', key,
                        '-out', cert, '-subj', '/CN=' + UPDATE_HOST, '-addext', 'subjectAltName=DNS:' + UPDATE_HOST],
                       check=True, capture_output=True)
    server = ThreadingHTTPServer(('127.0.0.1', 0), Proxy)
    server.tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    server.tls.load_cert_chain(cert, key)
    with open(os.path.join(state, 'port'), 'w') as f:
        f.write(str(server.server_address[1]))
    server.serve_forever()


if __name__ == '__main__':
    main(sys.argv[1])
