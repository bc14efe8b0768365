#!/bin/bash
# Starts the SQL Server stand-in on 127.0.0.1:1433 (data in data/ at the repository root) when
# nothing listens there yet, then Principal under Mono from its output folder.
# A display is needed: run it under `xvfb-run -a` where there is none.
root="$(cd "$(dirname "$0")/.." && pwd)"
source "$root/stubs/standin.sh"
standin SqlServer 1433 data
# The sales-force (AFV) sync API stand-in on 127.0.0.1:5080 (data in data/ApiAFV), likewise.
standin ApiAFV 5080 data/ApiAFV
cd "$root/Principal/bin/Debug" || exit 1
# C:\ObvaNo is the installed program folder, where the updater starts Principal.exe again: here
# this output folder, linked under both spellings Mono uses, and as /ObvaNo, where Mono's
# Process.Start looks a C:\ program up (it drops the drive letter). An older real C:/ObvaNo stays.
mkdir -p 'C:' && { [ -d 'C:/ObvaNo' ] || ln -s .. 'C:/ObvaNo'; } && { [ -e 'C:\ObvaNo' ] || ln -s . 'C:\ObvaNo'; } &&
    ln -sfnT "$PWD" /ObvaNo
# The supplier NF-e import looks its file up by key under this folder's Windows name as well.
mkdir -p 'C:/ObvaNo/Documentos Eletronicos/XML Fornecedor' && { [ -e 'C:\ObvaNo\Documentos Eletronicos\XML Fornecedor' ] ||
    ln -s "$PWD/C:/ObvaNo/Documentos Eletronicos/XML Fornecedor" 'C:\ObvaNo\Documentos Eletronicos\XML Fornecedor'; }
LANG=pt_BR.UTF-8 MONO_IOMAP=all exec mono Principal.exe "$@"
