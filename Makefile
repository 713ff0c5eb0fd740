STUB = stubs/libUltrasoundFC.so
RUNS = LD_LIBRARY_PATH=$(CURDIR)/stubs

$(STUB): stubs/UltrasoundFC.c
	gcc -shared -fPIC -o $@ $<

test: $(STUB)
	$(RUNS) xvfb-run -a dotnet test tests/DebguTools.Tests

run: $(STUB)
	dotnet build src/DebguTools
	$(RUNS) mono src/DebguTools/bin/Debug/net48/DebguTools.exe

.PHONY: test run
