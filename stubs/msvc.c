/*
 * Stand-in for the Microsoft C and C++ runtime (msvcr90.dll, msvcp90.dll) that the Windows
 * program imported: only the functions that the game calls, with layouts that fit the sizes its
 * code declares (a std::string in 28 bytes, a std::ifstream in 184). It is not that runtime.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct {
	char *data;
	size_t size;
} string;

typedef struct {
	FILE *file;
	int failed;
} ifstream;

_Static_assert(sizeof(string) <= 28, "std::string is 28 bytes");
_Static_assert(sizeof(ifstream) <= 184, "std::ifstream is 184 bytes");

/* operator new and delete: the memory comes zeroed. */
void *msvc_new(unsigned size)
{
	void *p = calloc(1, size ? size : 1);
	if (!p) {
		fputs("operator new: out of memory\n", stderr);
		abort();
	}
	return p;
}

void msvc_delete(void *p)
{
	free(p);
}

void msvc__invalid_parameter_noinfo(void)
{
	fputs("invalid parameter passed to a C runtime function\n", stderr);
	abort();
}

void msvc__cexit(void)
{
	fflush(NULL);
}

void msvc_exit(int status)
{
	exit(status);
}

static string *assign(string *s, const char *chars, size_t size)
{
	s->data = msvc_new(size + 1);
	memcpy(s->data, chars, size);
	s->size = size;
	return s;
}

string *msvc_ConstructString(string *s)
{
	return assign(s, "", 0);
}

string *msvc_ConstructStringCopy(string *s, const string *other)
{
	return assign(s, other->data, other->size);
}

string *msvc_ConstructStringFromChars(string *s, const char *chars)
{
	return assign(s, chars, strlen(chars));
}

void msvc_DestroyString(string *s)
{
	free(s->data);
	s->data = NULL;
	s->size = 0;
}

const char *msvc_GetStringData(const string *s)
{
	return s->data;
}

/* std::ifstream(name, mode, protection): opened for reading whatever the mode. */
ifstream *msvc_ConstructFileStream(ifstream *in, const char *name, int mode, int protection, int virtual_base)
{
	in->file = fopen(name, "r");
	in->failed = in->file == NULL;
	return in;
}

int msvc_IsFileOpen(const ifstream *in)
{
	return in->file != NULL;
}

void msvc_CloseFile(ifstream *in)
{
	if (in->file && fclose(in->file) != 0)
		in->failed = 1;
	in->file = NULL;
}

void msvc_DestroyFileStream(ifstream *in)
{
	msvc_CloseFile(in);
}

/* operator>>(int&): a failed read leaves the value and sets the fail state. */
ifstream *msvc_ReadInt(ifstream *in, int *value)
{
	if (in->failed || fscanf(in->file, "%d", value) != 1)
		in->failed = 1;
	return in;
}

/* operator>>(string&): one word, after any white space. */
ifstream *msvc_ReadString(ifstream *in, string *s)
{
	char word[256];
	if (in->failed || fscanf(in->file, "%255s", word) != 1) {
		in->failed = 1;
		return in;
	}
	msvc_DestroyString(s);
	assign(s, word, strlen(word));
	return in;
}
