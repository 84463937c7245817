# Sourced by start.sh and test.sh: the stand-ins the program runs with here.
# - MONO_IOMAP lets Mono take the form's Windows paths with backslashes.
# - stubs/Windows stands in for the Windows folder (WINDIR): FONTS/arial.ttf and arialbd.ttf are
#   links to Liberation Sans Regular and Bold (Debian fonts-liberation).
# - stubs/SqlServer stands in for Microsoft SQL Server: it is built and started on 127.0.0.1:1433
#   with its databases in the folder given as $1, and stopped when the script ends.
export MONO_IOMAP=all
export WINDIR="$PWD/stubs/Windows"
mkdir -p "$WINDIR/FONTS"
ln -sf /usr/share/fonts/truetype/liberation/LiberationSans-Regular.ttf "$WINDIR/FONTS/arial.ttf"
ln -sf /usr/share/fonts/truetype/liberation/LiberationSans-Bold.ttf "$WINDIR/FONTS/arialbd.ttf"

dotnet build stubs/SqlServer
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll "$1" db &
server=$!
trap 'kill $server' EXIT
for i in $(seq 100); do
    (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break
    sleep 0.1
done
