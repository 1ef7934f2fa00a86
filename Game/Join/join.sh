#!/usr/bin/env bash
# Remakes Game/Joined.props, the files of both parts that compile together, which the CI build of
# Game/Game.csproj compiles. Run from anywhere in the checkout, after a change lets more files compile.
set -euo pipefail
root=$(git rev-parse --show-toplevel); cd "$root"
tmp=$(mktemp -d)
dotnet build Game.sln >/dev/null
dotnet build Game/Join/Join.csproj -o "$tmp/join" >/dev/null
items() { dotnet msbuild Game/Game.csproj -p:WholeGame=true "$@" 2>/dev/null | python3 -c "import json,sys; d=json.load(sys.stdin)['Items']; print('\n'.join(i['FullPath'] for k in d for i in d[k] if '/obj/' not in i['FullPath']))"; }
items -t:ResolveReferences -getItem:ReferencePath > "$tmp/refs"
items -getItem:Compile > "$tmp/files"
dotnet "$tmp/join/Join.dll" "$tmp/files" "$tmp/refs" "$tmp/ok"
python3 - "$root" "$tmp/ok" <<'PY'
import sys
root, ok = sys.argv[1] + '/', sys.argv[2]
rel = lambda p: p[len(root):].replace('001_PROTOCOL/src/', '$(P1)/').replace('002_PROTOCOL/src/', '$(P2)/')
with open(root + 'Game/Joined.props', 'w') as f:
    f.write('<!-- The files of both parts that compile together (every other file names a class or member that is still\n')
    f.write('     missing, or stands on one that does); Game/Join/join.sh remakes this list. -->\n<Project>\n  <ItemGroup>\n')
    for p in sorted(l.strip() for l in open(ok) if l.strip()):
        f.write(f'    <Joined Include="{rel(p)}" />\n')
    f.write('  </ItemGroup>\n</Project>\n')
PY
rm -rf "$tmp"
