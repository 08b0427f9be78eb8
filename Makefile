# make: builds the game, its native start and the runtime stand-in into bin/.
# make test: builds the tests too and runs them. make run: starts the game.
XUNIT = $(or $(NUGET_PACKAGES),$(HOME)/.nuget/packages)/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
MONO_FLAGS = $(shell pkg-config --cflags --libs mono-2)

all: bin/start bin/libmsvc.so
	dotnet build Game.csproj

bin/start: src/start.c
	mkdir -p bin
	gcc -no-pie -O2 -o $@ $< $(MONO_FLAGS)

bin/libmsvc.so: stubs/msvc.c
	mkdir -p bin
	gcc -shared -fPIC -O2 -o $@ $<

test: all
	dotnet build tests/Tests.csproj
	cp bin/libmsvc.so tests/bin/
	cd tests/bin && SDL_VIDEODRIVER=dummy ../../bin/start $(XUNIT) Tests.dll -noappdomain -parallel none

run: all
	cd bin && ./start Game.exe

.PHONY: all test run
