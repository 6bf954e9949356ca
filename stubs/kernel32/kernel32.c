/*
 * Stand-in for Windows' kernel32 INI functions, which Linux lacks: GetPrivateProfileString,
 * WritePrivateProfileString and GetPrivateProfileSection over plain-text INI files, written from
 * Calrevel.Configuration.IniConfigService's calls. Mono maps kernel32.dll onto the running process, so this
 * library answers those calls when it is named in LD_PRELOAD. Strings are UTF-8, as Mono marshals them on Linux.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { char **lines; size_t count; } IniFile;

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = '\0';
    return s;
}

static void ini_read(const char *path, IniFile *ini)
{
    char buffer[4096];
    FILE *file = fopen(path, "r");
    ini->lines = NULL;
    ini->count = 0;
    if (!file) return;
    while (fgets(buffer, sizeof buffer, file)) {
        buffer[strcspn(buffer, "\r\n")] = '\0';
        ini->lines = realloc(ini->lines, (ini->count + 1) * sizeof(char *));
        ini->lines[ini->count++] = strdup(buffer);
    }
    fclose(file);
}

static void ini_free(IniFile *ini)
{
    size_t i;
    for (i = 0; i < ini->count; i++) free(ini->lines[i]);
    free(ini->lines);
}

/* Whether the line is the header of the named section (of any section when name is NULL). */
static int is_section(const char *line, const char *name)
{
    char copy[4096], *s, *close;
    snprintf(copy, sizeof copy, "%s", line);
    s = trim(copy);
    if (*s != '[' || !(close = strchr(s, ']'))) return 0;
    *close = '\0';
    return name == NULL || strcasecmp(trim(s + 1), name) == 0;
}

/* Index of the section's header line, or -1. */
static long find_section(const IniFile *ini, const char *section)
{
    size_t i;
    for (i = 0; i < ini->count; i++)
        if (is_section(ini->lines[i], section)) return (long)i;
    return -1;
}

/* Index of the key's line in the section that starts after header, or -1; *value gets the trimmed value. */
static long find_key(const IniFile *ini, long header, const char *key, char *value, size_t size)
{
    size_t i;
    for (i = (size_t)header + 1; i < ini->count && !is_section(ini->lines[i], NULL); i++) {
        char copy[4096], *equals;
        snprintf(copy, sizeof copy, "%s", ini->lines[i]);
        if (!(equals = strchr(copy, '='))) continue;
        *equals = '\0';
        if (strcasecmp(trim(copy), key) == 0) {
            snprintf(value, size, "%s", trim(equals + 1));
            return (long)i;
        }
    }
    return -1;
}

static unsigned int copy_out(const char *value, char *out, unsigned int size)
{
    size_t length = strlen(value);
    if (size == 0) return 0;
    if (length > size - 1) length = size - 1;
    memcpy(out, value, length);
    out[length] = '\0';
    return (unsigned int)length;
}

unsigned int GetPrivateProfileString(const char *section, const char *key, const char *defaultValue,
                                     char *out, unsigned int size, const char *path)
{
    char value[4096];
    IniFile ini;
    long header;
    const char *result = defaultValue ? defaultValue : "";
    ini_read(path, &ini);
    header = find_section(&ini, section);
    if (header >= 0 && find_key(&ini, header, key, value, sizeof value) >= 0) result = value;
    ini_free(&ini);
    return copy_out(result, out, size);
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    char old[4096], *line = NULL;
    IniFile ini;
    FILE *file;
    long header, at;
    size_t i, insert;
    ini_read(path, &ini);
    header = find_section(&ini, section);
    if (value) {
        line = malloc(strlen(key) + strlen(value) + 2);
        sprintf(line, "%s=%s", key, value);
    }
    if (header < 0) {
        ini.lines = realloc(ini.lines, (ini.count + 1) * sizeof(char *));
        ini.lines[ini.count] = malloc(strlen(section) + 3);
        sprintf(ini.lines[ini.count++], "[%s]", section);
        header = (long)ini.count - 1;
    }
    at = find_key(&ini, header, key, old, sizeof old);
    if (at >= 0) {
        free(ini.lines[at]);
        if (line) {
            ini.lines[at] = line;
        } else {
            memmove(&ini.lines[at], &ini.lines[at + 1], (ini.count - (size_t)at - 1) * sizeof(char *));
            ini.count--;
        }
    } else if (line) {
        insert = (size_t)header + 1;
        for (i = insert; i < ini.count && !is_section(ini.lines[i], NULL); i++)
            if (*trim(strcpy(old, ini.lines[i]))) insert = i + 1;
        ini.lines = realloc(ini.lines, (ini.count + 1) * sizeof(char *));
        memmove(&ini.lines[insert + 1], &ini.lines[insert], (ini.count - insert) * sizeof(char *));
        ini.lines[insert] = line;
        ini.count++;
    }
    file = fopen(path, "w");
    if (file) {
        for (i = 0; i < ini.count; i++) fprintf(file, "%s\n", ini.lines[i]);
        fclose(file);
    }
    ini_free(&ini);
    return file != NULL;
}

unsigned int GetPrivateProfileSection(const char *section, char *out, unsigned int size, const char *path)
{
    IniFile ini;
    long header;
    size_t i, used = 0;
    int full = 0;
    ini_read(path, &ini);
    header = find_section(&ini, section);
    for (i = (size_t)header + 1; header >= 0 && i < ini.count && !is_section(ini.lines[i], NULL); i++) {
        char *line = trim(ini.lines[i]);
        size_t length = strlen(line);
        if (!*line || *line == ';') continue;
        if (used + length + 2 > size) {
            full = 1;
            break;
        }
        memcpy(out + used, line, length + 1);
        used += length + 1;
    }
    ini_free(&ini);
    if (full) {
        if (size >= 2) { out[size - 2] = '\0'; out[size - 1] = '\0'; }
        return size >= 2 ? size - 2 : 0;
    }
    if (size > 0) out[used] = '\0';
    return (unsigned int)used;
}
