/*
 * The native start: runs a .NET program in Mono from an executable built without PIE, after
 * keeping every malloc on the brk heap just above it. The game keeps pointers in 32-bit ints,
 * so what it allocates must lie below 2 GiB.
 * Usage: start PROGRAM.exe [ARGUMENTS...]
 */
#include <malloc.h>
#include <stdio.h>
#include <mono/jit/jit.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/environment.h>
#include <mono/metadata/mono-config.h>

int main(int argc, char **argv)
{
	if (argc < 2) {
		fprintf(stderr, "usage: %s PROGRAM.exe [ARGUMENTS...]\n", argv[0]);
		return 2;
	}
	mallopt(M_MMAP_THRESHOLD, 32 * 1024 * 1024);
	mallopt(M_ARENA_MAX, 1);
	mono_config_parse(NULL);
	MonoDomain *domain = mono_jit_init(argv[1]);
	MonoAssembly *assembly = mono_domain_assembly_open(domain, argv[1]);
	if (!assembly) {
		fprintf(stderr, "%s: cannot load %s\n", argv[0], argv[1]);
		return 2;
	}
	mono_jit_exec(domain, assembly, argc - 1, argv + 1);
	mono_jit_cleanup(domain);
	return mono_environment_exitcode_get();
}
