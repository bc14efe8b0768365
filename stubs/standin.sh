# Sourced by the parts' run.sh, with $root the repository root. standin NAME PORT DATA starts the
# stand-in stubs/NAME on 127.0.0.1:PORT, its data in DATA under the root and its log in
# data/NAME.log, when nothing listens there yet, and waits for it to listen.
standin() {
    (exec 3<>/dev/tcp/127.0.0.1/$2) 2>/dev/null && return
    mkdir -p "$root/$3"
    dotnet "$root/stubs/$1/bin/Debug/$1.dll" "$2" "$root/$3" >"$root/data/$1.log" 2>&1 &
    for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$2) 2>/dev/null && break; sleep 0.2; done
}
# The code asks for the Brasília time zone by its Windows id; Mono finds zones under TZDIR.
export TZDIR="$root/data/zoneinfo"
mkdir -p "$TZDIR" && ln -sfn /usr/share/zoneinfo/America/Sao_Paulo "$TZDIR/E. South America Standard Time"
