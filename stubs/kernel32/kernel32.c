/*
 * Stand-in for the two Windows kernel32 INI calls the program imports with DllImport("kernel32"):
 * GetPrivateProfileString and WritePrivateProfileString. Built as libkernel32.so beside the
 * assemblies so that Mono finds it. It reads and writes real INI files; backslashes in paths are
 * taken as '/'. Section and key names compare without case, as on Windows.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

#define MAXLINES 4096
#define LINELEN 1024

static void fix_path(const char *in, char *out, size_t n)
{
    size_t i;
    for (i = 0; in[i] && i < n - 1; i++) out[i] = in[i] == '\\' ? '/' : in[i];
    out[i] = 0;
}

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Reads the file into lines; returns the count, or 0 when it does not exist. */
static int load(const char *path, char lines[][LINELEN])
{
    char p[LINELEN];
    int n = 0;
    FILE *f;
    fix_path(path, p, sizeof p);
    f = fopen(p, "r");
    if (!f) return 0;
    while (n < MAXLINES && fgets(lines[n], LINELEN, f)) {
        lines[n][strcspn(lines[n], "\r\n")] = 0;
        n++;
    }
    fclose(f);
    return n;
}

/* Is line a "[name]" header? Copies the name into out. */
static int section_of(const char *line, char *out)
{
    char buf[LINELEN], *s;
    strcpy(buf, line);
    s = trim(buf);
    if (*s != '[' || !strchr(s, ']')) return 0;
    *strchr(s, ']') = 0;
    strcpy(out, trim(s + 1));
    return 1;
}

/* Does line hold key; returns a pointer to its value in line, or NULL. */
static char *value_of(char *line, const char *key)
{
    char name[LINELEN], *eq = strchr(line, '=');
    if (!eq) return NULL;
    memcpy(name, line, eq - line);
    name[eq - line] = 0;
    return strcasecmp(trim(name), key) == 0 ? eq + 1 : NULL;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *path)
{
    static char lines[MAXLINES][LINELEN];
    char cur[LINELEN] = "", *v;
    const char *result = def ? def : "";
    int n = load(path, lines), in = 0, i;
    for (i = 0; i < n; i++) {
        if (section_of(lines[i], cur)) { in = strcasecmp(cur, section) == 0; continue; }
        if (in && (v = value_of(lines[i], key))) { result = trim(v); break; }
    }
    if (size <= 0) return 0;
    strncpy(ret, result, size - 1);
    ret[size - 1] = 0;
    return (int)strlen(ret);
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
    static char lines[MAXLINES][LINELEN];
    char cur[LINELEN] = "", p[LINELEN];
    int n = load(path, lines), in = 0, found_section = 0, done = 0, i;
    FILE *f;
    fix_path(path, p, sizeof p);
    f = fopen(p, "w");
    if (!f) return 0;
    for (i = 0; i < n; i++) {
        if (section_of(lines[i], cur)) {
            if (in && !done && key && val) { fprintf(f, "%s=%s\n", key, val); done = 1; }
            in = strcasecmp(cur, section) == 0;
            found_section |= in;
            if (in && !key) continue;
        } else if (in) {
            if (!key) continue;
            if (value_of(lines[i], key)) {
                if (val && !done) fprintf(f, "%s=%s\n", key, val);
                done = 1;
                continue;
            }
        }
        fprintf(f, "%s\n", lines[i]);
    }
    if (!done && key && val) {
        if (!found_section) fprintf(f, "[%s]\n", section);
        fprintf(f, "%s=%s\n", key, val);
    }
    fclose(f);
    return 1;
}
