/*
 * Stand-in for the two calls IniSet makes into Windows' kernel32: WritePrivateProfileString and
 * GetPrivateProfileString, on an INI text file of "[section]" and "key=value" lines.
 * Mono loads it as libkernel32.so from the exe's folder; strings arrive as UTF-8.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

/* The whole file as text, or an empty string where it is missing. */
static char *read_file(const char *path)
{
	FILE *f = fopen(path, "rb");
	long n = 0;
	char *text;
	if (f) {
		fseek(f, 0, SEEK_END);
		n = ftell(f);
		fseek(f, 0, SEEK_SET);
	}
	text = malloc(n + 1);
	if (f) {
		n = fread(text, 1, n, f);
		fclose(f);
	}
	text[n] = 0;
	return text;
}

/* The line starting at p with blanks cut at both ends, into out (size max). */
static void trimmed(const char *p, const char *end, char *out, size_t max)
{
	size_t n;
	while (p < end && isspace((unsigned char)*p)) p++;
	while (end > p && isspace((unsigned char)end[-1])) end--;
	n = (size_t)(end - p) < max - 1 ? (size_t)(end - p) : max - 1;
	memcpy(out, p, n);
	out[n] = 0;
}

/*
 * Looks for key in section. Sets *after_section to where a new key of the section goes (after its
 * last line), or NULL where the section is missing; returns the start of the key's line, or NULL,
 * and sets *line_end to its end.
 */
static char *find_key(char *text, const char *section, const char *key, char **after_section, char **line_end)
{
	char line[4096];
	int in_section = 0;
	char *p = text;
	*after_section = NULL;
	while (*p) {
		char *end = strchr(p, '\n');
		char *next = end ? end + 1 : p + strlen(p);
		if (!end) end = next;
		trimmed(p, end, line, sizeof line);
		if (line[0] == '[') {
			char *close = strchr(line, ']');
			if (close) *close = 0;
			in_section = strcasecmp(line + 1, section) == 0;
			if (in_section) *after_section = next;
		} else if (in_section) {
			char *eq = strchr(line, '=');
			if (eq) {
				char name[4096];
				trimmed(line, eq, name, sizeof name);
				if (strcasecmp(name, key) == 0) {
					*line_end = next;
					return p;
				}
			}
			if (line[0]) *after_section = next;
		}
		p = next;
	}
	return NULL;
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
	char *text = read_file(path);
	char *after_section, *line_end, *cut_from, *cut_to;
	char *line = find_key(text, section, key, &after_section, &line_end);
	FILE *f = fopen(path, "wb");
	if (!f) {
		free(text);
		return 0;
	}
	if (line) {
		cut_from = line;
		cut_to = line_end;
	} else {
		cut_from = cut_to = after_section ? after_section : text + strlen(text);
	}
	fwrite(text, 1, cut_from - text, f);
	if (!line && cut_from > text && cut_from[-1] != '\n') fputs("\n", f);
	if (!line && !after_section) fprintf(f, "[%s]\n", section);
	fprintf(f, "%s=%s\n", key, value);
	fputs(cut_to, f);
	free(text);
	return fclose(f) == 0;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buffer, int size, const char *path)
{
	char *text = read_file(path);
	char *after_section, *line_end;
	char *line = find_key(text, section, key, &after_section, &line_end);
	char value[4096];
	size_t n;
	if (line)
		trimmed(strchr(line, '=') + 1, line_end, value, sizeof value);
	else
		trimmed(def, def + strlen(def), value, sizeof value);
	free(text);
	if (size <= 0) return 0;
	n = strlen(value);
	if (n > (size_t)size - 1) n = size - 1;
	memcpy(buffer, value, n);
	buffer[n] = 0;
	return (int)n;
}
