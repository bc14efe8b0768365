/* Stands in for the profile-string functions of Windows' kernel32.dll that the code's IniFile
   classes call through DllImport: GetPrivateProfileString and WritePrivateProfileString over real
   ini files. As on Windows: sections and keys match case-insensitively, values are trimmed and lose
   one pair of surrounding quotes, a missing file or key gives the default, the answer is cut to the
   buffer size the caller passes, a NULL section or key lists the section or key names, and a NULL
   value or key deletes the key or the section. Mono maps "kernel32" here through dllmap. */
#include <ctype.h>
#include <stdint.h>
#include <stdlib.h>
#include "path.h"

#define MAXLINE 16384

typedef struct { char **v; int n; } lines_t;

static void trim(char *s)
{
    char *b = s;
    while (*b && isspace((unsigned char)*b)) b++;
    size_t len = strlen(b);
    while (len && isspace((unsigned char)b[len - 1])) len--;
    memmove(s, b, len);
    s[len] = 0;
}

static int load(const char *file, lines_t *l)
{
    l->v = NULL; l->n = 0;
    FILE *f = fopen(file, "rb");
    if (!f) return 0;
    char buf[MAXLINE];
    while (fgets(buf, sizeof buf, f)) {
        size_t len = strlen(buf);
        while (len && (buf[len - 1] == '\n' || buf[len - 1] == '\r')) buf[--len] = 0;
        l->v = realloc(l->v, sizeof(char *) * (l->n + 1));
        l->v[l->n++] = strdup(buf);
    }
    fclose(f);
    /* A UTF-8 byte order mark on the first line is not part of the text. */
    if (l->n && (unsigned char)l->v[0][0] == 0xEF && (unsigned char)l->v[0][1] == 0xBB && (unsigned char)l->v[0][2] == 0xBF)
        memmove(l->v[0], l->v[0] + 3, strlen(l->v[0] + 3) + 1);
    return 1;
}

static void release(lines_t *l)
{
    for (int i = 0; i < l->n; i++) free(l->v[i]);
    free(l->v);
}

/* Section name of a "[name]" line into out; 0 when the line is not a section header. */
static int section_of(const char *line, char *out, size_t size)
{
    char t[MAXLINE];
    snprintf(t, sizeof t, "%s", line);
    trim(t);
    size_t len = strlen(t);
    if (len < 2 || t[0] != '[') return 0;
    char *end = strchr(t, ']');
    if (!end) return 0;
    *end = 0;
    snprintf(out, size, "%s", t + 1);
    trim(out);
    return 1;
}

/* Key and value of a "key=value" line; 0 when the line has none (comment, blank). */
static int key_of(const char *line, char *key, size_t ksize, char *val, size_t vsize)
{
    char t[MAXLINE];
    snprintf(t, sizeof t, "%s", line);
    trim(t);
    if (!t[0] || t[0] == ';') return 0;
    char *eq = strchr(t, '=');
    if (!eq) {
        snprintf(key, ksize, "%s", t);
        if (val) val[0] = 0;
        return 1;
    }
    *eq = 0;
    snprintf(key, ksize, "%s", t);
    trim(key);
    if (val) {
        snprintf(val, vsize, "%s", eq + 1);
        trim(val);
        size_t len = strlen(val);
        if (len >= 2 && (val[0] == '"' || val[0] == '\'') && val[len - 1] == val[0]) {
            memmove(val, val + 1, len - 2);
            val[len - 2] = 0;
        }
    }
    return 1;
}

/* Copies a list of names, each ending in a NUL and the list in a second NUL, cut to size. */
static int put_list(char **names, int n, char *ret, int size)
{
    if (size <= 0) return 0;
    if (size < 2) { ret[0] = 0; return 0; }
    int pos = 0;
    for (int i = 0; i < n; i++) {
        size_t len = strlen(names[i]);
        if (pos + (int)len + 2 > size) {
            int room = size - 2 - pos;
            if (room > 0) { memcpy(ret + pos, names[i], room); pos += room; ret[pos++] = 0; }
            ret[pos] = 0;
            return size - 2;
        }
        memcpy(ret + pos, names[i], len + 1);
        pos += (int)len + 1;
    }
    ret[pos] = 0;
    return pos;
}

static int put_string(const char *value, char *ret, int size)
{
    if (size <= 0) return 0;
    int len = (int)strlen(value);
    if (len >= size) len = size - 1;
    memcpy(ret, value, len);
    ret[len] = 0;
    return len;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *file)
{
    char path[4096], name[MAXLINE], k[MAXLINE], v[MAXLINE];
    windows_path(file ? file : "win.ini", path, sizeof path);
    lines_t l;
    load(path, &l);
    char **names = NULL;
    int count = 0, in = 0, result = -1;
    for (int i = 0; i < l.n && result < 0; i++) {
        if (section_of(l.v[i], name, sizeof name)) {
            in = section && strcasecmp(name, section) == 0;
            if (!section) { names = realloc(names, sizeof(char *) * (count + 1)); names[count++] = strdup(name); }
            continue;
        }
        if (!in || !key_of(l.v[i], k, sizeof k, v, sizeof v)) continue;
        if (!key) { names = realloc(names, sizeof(char *) * (count + 1)); names[count++] = strdup(k); }
        else if (strcasecmp(k, key) == 0) result = put_string(v, ret, size);
    }
    if (result < 0) {
        if (!section || !key)
            result = put_list(names, count, ret, size);
        else {
            char d[MAXLINE];
            snprintf(d, sizeof d, "%s", def ? def : "");
            size_t len = strlen(d);
            while (len && d[len - 1] == ' ') d[--len] = 0;   /* Windows drops the default's trailing blanks */
            result = put_string(d, ret, size);
        }
    }
    for (int i = 0; i < count; i++) free(names[i]);
    free(names);
    release(&l);
    return result;
}

int64_t WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    if (!section || !file) return 0;
    char path[4096], name[MAXLINE], k[MAXLINE];
    windows_path(file, path, sizeof path);
    lines_t l;
    load(path, &l);
    FILE *f = NULL;
    int sec_start = -1, sec_end = l.n, key_line = -1, last_key = -1;
    for (int i = 0; i < l.n; i++) {
        if (section_of(l.v[i], name, sizeof name)) {
            if (sec_start >= 0) { sec_end = i; break; }
            if (strcasecmp(name, section) == 0) sec_start = i;
            continue;
        }
        if (sec_start >= 0 && key_of(l.v[i], k, sizeof k, NULL, 0)) {
            last_key = i;
            if (key && strcasecmp(k, key) == 0 && key_line < 0) key_line = i;
        }
    }
    f = fopen(path, "wb");
    if (!f) { release(&l); return 0; }
    char line[(2 * MAXLINE)];
    snprintf(line, sizeof line, "%s=%s", key ? key : "", value ? value : "");
    int insert_at = -1;
    if (sec_start >= 0 && key && value && key_line < 0)
        insert_at = last_key >= 0 ? last_key : sec_start;
    for (int i = 0; i < l.n; i++) {
        if (sec_start >= 0 && !key && i >= sec_start && i < sec_end) continue;   /* delete section */
        if (i == key_line) {
            if (value) fprintf(f, "%s\r\n", line);                              /* replace or delete key */
            continue;
        }
        fprintf(f, "%s\r\n", l.v[i]);
        if (i == insert_at) fprintf(f, "%s\r\n", line);
    }
    if (sec_start < 0 && key && value)
        fprintf(f, "[%s]\r\n%s\r\n", section, line);
    int ok = fclose(f) == 0;
    release(&l);
    return ok;
}
