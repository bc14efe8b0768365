#!/bin/bash
# Starts the SQL Server stand-in on 127.0.0.1:1433 (data in data/ at the repository root) when
# nothing listens there yet, then ZaldeNo under Mono from its output folder.
# A display is needed: run it under `xvfb-run -a` where there is none.
root="$(cd "$(dirname "$0")/.." && pwd)"
source "$root/stubs/standin.sh"
standin SqlServer 1433 data
# Amounts are read with the decimal comma. C:\ObvaNo, under both spellings Mono uses and as /ObvaNo,
# is the installed program folder, Principal's output folder, where the updater starts Principal again.
cd "$root/ZaldeNo/bin/Debug" && p="$root/Principal/bin/Debug" && mkdir -p 'C:' && { [ -d 'C:/ObvaNo' ] || ln -s "$p" 'C:/ObvaNo'; } && ln -sfn 'C:/ObvaNo' 'C:\ObvaNo' && ln -sfnT "$p" /ObvaNo
LANG=pt_BR.UTF-8 MONO_IOMAP=all exec mono ZaldeNo.exe "$@"
