#!/bin/bash
# Starts the SQL Server stand-in on 127.0.0.1:1433 (data in data/ at the repository root) when
# nothing listens there yet, then Atualizador under Mono from its output folder.
# A display is needed: run it under `xvfb-run -a` where there is none.
root="$(cd "$(dirname "$0")/.." && pwd)"
source "$root/stubs/standin.sh"
standin SqlServer 1433 data
# After the setup the updater starts C:\ObvaNo\Principal.exe in C:\ObvaNo, the installed folder.
# Here that is this output folder, which holds Principal.exe and its files as an installation
# does: C:\ObvaNo links to it under both spellings, and /ObvaNo too, where Mono's Process.Start
# looks the program up (it drops the drive letter).
cd "$root/Atualizador/bin/Debug" || exit 1
ln -sfn . 'C:\ObvaNo' && mkdir -p 'C:' && ln -sfn .. 'C:/ObvaNo' && ln -sfnT "$PWD" /ObvaNo
LANG=pt_BR.UTF-8 MONO_IOMAP=all exec mono Atualizador.exe "$@"
