/*
 * Stand-in for the two kernel32 profile calls that IniFile P/Invokes; Windows' kernel32 does not
 * exist here. Mono loads it as libkernel32.so from the program's folder.
 * An ini file is "[section]" lines followed by "key=value" lines; names match without case.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define LINE_MAX_LEN 4096

/* Windows paths use backslashes. */
static char *unix_path(const char *path)
{
    char *p = strdup(path);
    for (char *c = p; *c; c++)
        if (*c == '\\') *c = '/';
    return p;
}

static char *trim(char *s)
{
    while (isspace((unsigned char)*s)) s++;
    char *end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = '\0';
    return s;
}

/* Section name of a "[name]" line, or NULL. The line is changed. */
static char *section_of(char *line)
{
    char *s = trim(line);
    char *close = strchr(s, ']');
    if (*s != '[' || !close) return NULL;
    *close = '\0';
    return trim(s + 1);
}

/* Key of a "key=value" line, with *value set, or NULL. The line is changed. */
static char *key_of(char *line, char **value)
{
    char *eq = strchr(line, '=');
    if (!eq) return NULL;
    *eq = '\0';
    *value = trim(eq + 1);
    return trim(line);
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *file)
{
    const char *found = def ? def : "";
    char line[LINE_MAX_LEN], value_copy[LINE_MAX_LEN];
    char *path = unix_path(file);
    FILE *f = fopen(path, "r");
    free(path);
    if (f) {
        int in_section = 0;
        while (fgets(line, sizeof line, f)) {
            char copy[LINE_MAX_LEN], *value, *name;
            strcpy(copy, line);
            if ((name = section_of(copy)) != NULL) {
                in_section = strcasecmp(name, section) == 0;
            } else if (in_section && (name = key_of(line, &value)) != NULL && strcasecmp(name, key) == 0) {
                snprintf(value_copy, sizeof value_copy, "%s", value);
                found = value_copy;
                break;
            }
        }
        fclose(f);
    }
    if (size <= 0) return 0;
    int n = (int)strlen(found);
    if (n > size - 1) n = size - 1;
    memcpy(ret, found, n);
    ret[n] = '\0';
    return n;
}

/* Replaces the key's line in its section, or adds the key, and the section where it is missing. */
int WritePrivateProfileString(const char *section, const char *key, const char *val, const char *file)
{
    char *path = unix_path(file);
    FILE *f = fopen(path, "r");
    char *text = NULL;
    size_t len = 0;
    if (f) {
        fseek(f, 0, SEEK_END);
        len = (size_t)ftell(f);
        fseek(f, 0, SEEK_SET);
        text = malloc(len + 1);
        len = fread(text, 1, len, f);
        fclose(f);
    }
    if (!text) text = calloc(1, 1);
    text[len] = '\0';

    f = fopen(path, "w");
    free(path);
    if (!f) {
        free(text);
        return 0;
    }
    int in_section = 0, section_seen = 0, written = 0;
    char *line = text;
    while (*line) {
        char *next = strchr(line, '\n');
        size_t line_len = next ? (size_t)(next - line) + 1 : strlen(line);
        char copy[LINE_MAX_LEN], *name, *value;
        snprintf(copy, sizeof copy, "%.*s", (int)line_len, line);
        int is_section = (name = section_of(copy)) != NULL;
        if (is_section) {
            if (in_section && !written) {
                fprintf(f, "%s=%s\n", key, val);
                written = 1;
            }
            in_section = strcasecmp(name, section) == 0;
            section_seen |= in_section;
        } else if (in_section && !written) {
            snprintf(copy, sizeof copy, "%.*s", (int)line_len, line);
            if ((name = key_of(copy, &value)) != NULL && strcasecmp(name, key) == 0) {
                fprintf(f, "%s=%s\n", key, val);
                written = 1;
                line += line_len;
                continue;
            }
        }
        fwrite(line, 1, line_len, f);
        if (!next && line_len > 0) fputc('\n', f);
        line += line_len;
    }
    if (!written) {
        if (!section_seen) fprintf(f, "[%s]\n", section);
        fprintf(f, "%s=%s\n", key, val);
    }
    fclose(f);
    free(text);
    return 1;
}
