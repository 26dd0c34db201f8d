#!/usr/bin/env python3
"""Keeps the solution building: builds the folder projects in dependency order and leaves out each file that does
not compile yet (one <Compile Remove> per file, with its first error, in the project's "Not compiling yet" group),
until every project builds. Usage: tools/prune.py [--fresh] [NNN ...]   (no number: every folder project)
--fresh first clears the group of those projects, so that every file that compiles now comes (back) in."""
import os, re, sys, json, subprocess, threading, time, glob
from xml.sax.saxutils import escape
from concurrent.futures import ThreadPoolExecutor
ROOT = subprocess.run(['git', 'rev-parse', '--show-toplevel'], capture_output=True, text=True, cwd=os.path.dirname(os.path.abspath(__file__))).stdout.strip()
proj = {os.path.basename(os.path.dirname(p))[:3]: os.path.relpath(p, ROOT) for p in sorted(glob.glob(os.path.join(ROOT, '[0-9][0-9][0-9]_*', '*.csproj')))}
def _deps(p):
    s = open(os.path.join(ROOT, p)).read()
    out = []
    for r in re.findall(r'<ProjectReference Include="([^"]+)"', s):
        q = os.path.normpath(os.path.join(os.path.dirname(p), r))
        out += [n for n, pp in proj.items() if os.path.normpath(pp) == q]
    return out
adj = {n: _deps(p) for n, p in proj.items()}
FRESH = '--fresh' in sys.argv
CONSOLE = {'031', '094', '102', '075', '026'}
want = set(a for a in sys.argv[1:] if not a.startswith('-')) or set(proj)
ERR = re.compile(r'^(?P<file>[^\s][^(]*?)\((?P<l>\d+),(?P<c>\d+)(?:,\d+,\d+)?\): error (?P<code>\w+): (?P<msg>.*?) \[(?P<proj>[^\]]*)\]$')
MARK = '  <ItemGroup Label="Not compiling yet">'
lock = threading.Lock()
def log(*a):
    with lock: print(*a, flush=True)
def build(p):
    r = subprocess.run(['dotnet', 'build', p, '--no-restore', '-nologo', '-v:q', '-clp:NoSummary', '-p:BuildProjectReferences=false', '-nodeReuse:false', '-m:1'],
                       cwd=ROOT, capture_output=True, text=True)
    return r.returncode, r.stdout + r.stderr
def add_removes(p, items):
    path = os.path.join(ROOT, p)
    s = open(path).read()
    if MARK not in s:
        s = s.replace('</Project>', MARK + '\n  </ItemGroup>\n</Project>')
    block_end = s.index('  </ItemGroup>', s.index(MARK))
    add = ''
    for kind, rel, why in items:
        add += f'    <!-- {escape(why).replace("--", "- -")} -->\n    <{kind} Remove="{rel}" />\n'
    s = s[:block_end] + add + s[block_end:]
    open(path, 'w').write(s)
def xaml_for(pdir, name):
    c = glob.glob(os.path.join(pdir, '**', name), recursive=True)
    c = [x for x in c if '/obj/' not in x and '/bin/' not in x]
    return c[0] if c else None
def prune(n):
    p = proj[n]; pdir = os.path.dirname(os.path.join(ROOT, p))
    if FRESH:
        path = os.path.join(ROOT, p); s = open(path).read()
        s = re.sub(r'\n  <ItemGroup Label="Not compiling yet">.*?\n  </ItemGroup>', '', s, flags=re.S)
        s = re.sub(r'<OutputType>Library</OutputType><!-- its Main does not compile yet -->', '<OutputType>' + ('Exe' if n in CONSOLE else 'WinExe') + '</OutputType>', s)
        open(path, 'w').write(s)
    for it in range(40):
        rc, out = build(p)
        if rc == 0:
            log(f'{n} ok after {it} rounds'); return True
        errs = {}
        other = []
        for line in out.splitlines():
            m = ERR.match(line.strip())
            if not m:
                if ': error ' in line: other.append(line.strip())
                continue
            f = m.group('file')
            if not os.path.isabs(f): f = os.path.join(pdir, f)
            f = os.path.normpath(f)
            why = f"{m.group('code')}: {m.group('msg')}"[:160]
            if '/obj/' in f:
                base = os.path.basename(f)
                base = re.sub(r'\.g(\.i)?\.cs$', '.xaml', base)
                x = xaml_for(pdir, base) if base.endswith('.xaml') else None
                if not x:
                    other.append(line.strip()); continue
                f = x
            errs.setdefault(f, why)
        if not errs and 'CS5001' in out:
            path = os.path.join(ROOT, p); s = open(path).read()
            s = re.sub(r'<OutputType>\w+</OutputType>', '<OutputType>Library</OutputType><!-- its Main does not compile yet -->', s)
            open(path, 'w').write(s); log(f'{n}: Main left out, built as a library for now'); continue
        if not errs:
            log(f'{n} FAILED without file errors:\n  ' + '\n  '.join(other[:8])); return False
        items = []
        for f, why in sorted(errs.items()):
            rel = os.path.relpath(f, pdir)
            if f.endswith('.xaml'):
                kind = 'Page'
                items.append((kind, rel, why))
                if os.path.exists(f + '.cs'): items.append(('Compile', rel + '.cs', 'its XAML does not compile yet'))
            else:
                items.append(('Compile', rel, why))
                if f.endswith('.xaml.cs') and os.path.exists(f[:-3]):
                    x = rel[:-3]
                    items.append(('Page', x, 'its code-behind does not compile yet'))
        # de-duplicate against existing removes
        s = open(os.path.join(ROOT, p)).read()
        items = [i for i in dict(((k, r), (k, r, w)) for k, r, w in items).values() if f'<{i[0]} Remove="{i[1]}" />' not in s]
        if not items:
            log(f'{n} FAILED: nothing new to remove'); return False
        add_removes(p, items)
        log(f'{n} round {it}: {len(items)} left out')
    return False
done, failed = {}, set()
order = []
def visit(n, seen=set()):
    if n in seen: return
    seen.add(n)
    for d in adj.get(n, []): visit(d)
    order.append(n)
for n in sorted(proj): visit(n)
pending = [n for n in order if n in want]
running = {}
with ThreadPoolExecutor(max_workers=int(os.environ.get('JOBS', '6'))) as ex:
    while pending or running:
        for n in list(pending):
            if len(running) >= ex._max_workers: break
            deps = [d for d in adj.get(n, []) if d in want]
            if all(d in done for d in deps):
                pending.remove(n); running[n] = ex.submit(prune, n)
        time.sleep(0.5)
        for n, fu in list(running.items()):
            if fu.done():
                done[n] = fu.result(); del running[n]
print('failed:', [n for n, ok in done.items() if not ok])
