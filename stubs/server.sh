# Sourced by start.sh and test.sh: builds and starts the SQL Server stand-in (stubs/SqlServer) on
# 127.0.0.1:1433 with its databases in the folder given as $1, and stops it when the script ends.
dotnet build stubs/SqlServer
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll "$1" db &
server=$!
trap 'kill $server' EXIT
for i in $(seq 100); do
    (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break
    sleep 0.1
done
