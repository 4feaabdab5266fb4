#!/usr/bin/env bash
# Builds and starts the dog API stand-in on 127.0.0.1:5080 and the phone against it; the phone
# reads typed touches from standard input.
cd "$(dirname "$0")" || exit 1
dotnet build DogApi -v q -nologo >&2 && dotnet build Phone -v q -nologo >&2 || exit 1
dotnet DogApi/bin/Debug/net10.0/DogApi.dll --urls http://127.0.0.1:5080 >/dev/null 2>&1 &
api=$!
trap 'kill $api 2>/dev/null' EXIT
# Waits up to 10 s for the stand-in to answer (with no network it never does).
for i in {1..50}; do curl -s -o /dev/null http://127.0.0.1:5080/ && break; sleep 0.2; done
DOG_API=http://127.0.0.1:5080/api/ dotnet Phone/bin/Debug/net10.0/Phone.dll
