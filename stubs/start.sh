#!/usr/bin/env bash
# Builds and starts the dog API stand-in on 127.0.0.1:5080 and the phone against it; the phone
# reads typed touches from standard input.
cd "$(dirname "$0")" || exit 1
dotnet build DogApi -v q -nologo >&2 && dotnet build Phone -v q -nologo >&2 || exit 1
log=$(mktemp)
dotnet DogApi/bin/Debug/net10.0/DogApi.dll --urls http://127.0.0.1:5080 >"$log" 2>&1 &
api=$!
trap 'kill $api 2>/dev/null; rm -f "$log"' EXIT
# Waits until the stand-in listens, or has stopped (e.g. the port is taken).
while kill -0 $api 2>/dev/null && ! grep -q "Now listening" "$log"; do sleep 0.2; done
DOG_API=http://127.0.0.1:5080/api/ dotnet Phone/bin/Debug/net10.0/Phone.dll
