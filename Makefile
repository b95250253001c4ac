all:
	dotnet build src/StreamDel -o bin
	cc -shared -fPIC -o bin/libkernel32.so stubs/kernel32.c

test: all
	sh tests/run.sh
