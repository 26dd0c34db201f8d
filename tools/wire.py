#!/usr/bin/env python3
"""Adds ProjectReferences from the given projects (NNN folders) to the stand-ins in stubs/ and to the new projects
(TORLATIX.Data, ValvaRia.Core, ...) whose namespaces their sources use. Usage: tools/wire.py NNN [NNN ...]"""
import os, re, sys, glob, subprocess
ROOT = subprocess.run(['git', 'rev-parse', '--show-toplevel'], capture_output=True, text=True, cwd=os.path.dirname(os.path.abspath(__file__))).stdout.strip()
os.chdir(ROOT)
G = {'proj': {os.path.dirname(p)[:3]: p for p in sorted(glob.glob('[0-9][0-9][0-9]_*/*.csproj'))}}
providers = [p for p in sorted(glob.glob('stubs/*/*.csproj')) if '<OutputType>Exe' not in open(p).read()] + [p for p in ['TORLATIX.Data/TORLATIX.Data.csproj', 'ValvaRia.Core/ValvaRia.Core.csproj', 'TORLATIX.ValvaRia.SDK.GIS.Dimension/TORLATIX.ValvaRia.SDK.GIS.Dimension.csproj', 'ValvaRia.VideoInterfaces/ValvaRia.VideoInterfaces.csproj', 'ValvaRia.VideoOverlay/ValvaRia.VideoOverlay.csproj', 'TORLATIX.ValvaRia.MediaDistribution/TORLATIX.ValvaRia.MediaDistribution.csproj'] if os.path.exists(p)]
def refs(p):
    s = open(p).read()
    return [os.path.normpath(os.path.join(os.path.dirname(p), r)) for r in re.findall(r'<ProjectReference Include="([^"]+)"', s)]
def closure(p, seen=None):
    seen = seen if seen is not None else set()
    for r in refs(p):
        if r not in seen and os.path.exists(r): seen.add(r); closure(r, seen)
    return seen
def namespaces(p):
    ns = set()
    for f in glob.glob(os.path.dirname(p) + '/**/*.cs', recursive=True):
        if '/obj/' in f or '/bin/' in f: continue
        ns |= set(re.findall(r'^\s*namespace\s+([\w.]+)', open(f, errors='replace').read(), re.M))
    return ns
pns = {p: namespaces(p) for p in providers}
generic = {'System', 'TORLATIX', 'ValvaRia', 'Microsoft', 'TORLATIX.Core'}
for n in sys.argv[1:]:
    p = G['proj'][n]
    folders = [os.path.dirname(p)]
    s = open(p).read()
    folders += [m.split('/')[1] for m in re.findall(r'<Compile Include="(\.\./[^/]+)/src', s)]
    text = ''
    for d in folders:
        for f in glob.glob(d + '/src/**/*.cs', recursive=True):
            text += open(f, errors='replace').read() + '\n'
    cl = closure(p)
    add = []
    for q, ns in pns.items():
        if q in cl or q == p: continue
        if p in closure(q): continue
        if any(re.search(r'(using\s+(\w+\s*=\s*)?|\b)' + re.escape(x) + r'(\s*;|\.[A-Za-z_])', text) for x in ns if x not in generic):
            add.append(q)
    if not add: continue
    lines = ''.join(f'    <ProjectReference Include="{os.path.relpath(q, os.path.dirname(p))}" />\n' for q in add)
    s = s.replace('</Project>', f'  <ItemGroup>\n{lines}  </ItemGroup>\n</Project>', 1) if '<ItemGroup Label="Not compiling yet">' not in s else s.replace('  <ItemGroup Label="Not compiling yet">', f'  <ItemGroup>\n{lines}  </ItemGroup>\n  <ItemGroup Label="Not compiling yet">', 1)
    open(p, 'w').write(s)
    print(n, 'now references', ', '.join(os.path.basename(q) for q in add))
