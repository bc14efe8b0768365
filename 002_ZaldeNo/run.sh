#!/bin/bash
# Starts the SQL Server stand-in on 127.0.0.1:1433 (data in data/ at the repository root) when
# nothing listens there yet, then ZaldeNo under Mono from its output folder.
# A display is needed: run it under `xvfb-run -a` where there is none.
root="$(cd "$(dirname "$0")/.." && pwd)"
if ! (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
    mkdir -p "$root/data"
    dotnet "$root/stubs/SqlServer/bin/Debug/SqlServer.dll" 1433 "$root/data" >"$root/data/SqlServer.log" 2>&1 &
    for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 0.2; done
fi
# The code asks for the Brasília time zone by its Windows id; Mono finds zones under TZDIR.
export TZDIR="$root/data/zoneinfo"
mkdir -p "$TZDIR" && ln -sfn /usr/share/zoneinfo/America/Sao_Paulo "$TZDIR/E. South America Standard Time"
# Amounts are read with the decimal comma. C:\ObvaNo, under both spellings Mono uses and as /ObvaNo,
# is the installed program folder, Principal's output folder, where the updater starts Principal again.
cd "$root/002_ZaldeNo/bin/Debug" && p="$root/011_Principal/bin/Debug" && mkdir -p 'C:' && { [ -d 'C:/ObvaNo' ] || ln -s "$p" 'C:/ObvaNo'; } && ln -sfn 'C:/ObvaNo' 'C:\ObvaNo' && ln -sfnT "$p" /ObvaNo
LANG=pt_BR.UTF-8 MONO_IOMAP=all exec mono ZaldeNo.exe "$@"
