set -e
dotnet build -o out
mono-service --no-daemon -l:out/lock out/SMEVService.exe > out/log &
sleep 15
kill $!
wait $!
grep "Starting SMEV" out/log
grep "Stopping SMEV" out/log
