/*
 * Stand-in for the Windows kernel32 profile (INI file) functions, for running the program under
 * Mono on Linux: GetPrivateProfileStringW, WritePrivateProfileStringW,
 * GetPrivateProfileSectionNamesW, GetPrivateProfileSectionW and WritePrivateProfileStructW (NULL key:
 * section deleted), with the Windows behaviour the
 * callers rely on (NULL section: section names, NULL key: key names, lists ending in two NULs,
 * NULL value: key deleted, NULL key on write: section deleted; names compared without case).
 * Strings cross as UTF-16 (CharSet.Unicode); files are read and written as UTF-8. Under MONO_IOMAP a
 * backslash in a file's path separates folders, as it does for the program's managed file calls.
 * TORLATIX.Core.dll.config maps these kernel32 entries to this library (libwin32stand.so).
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

typedef uint16_t wchar16;

static char *to_utf8(const wchar16 *s)
{
    if (!s) return NULL;
    size_t n = 0; while (s[n]) n++;
    char *out = malloc(n * 3 + 1), *p = out;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c <= 0xDBFF && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] <= 0xDFFF) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[i + 1] - 0xDC00); i++;
        }
        if (c < 0x80) *p++ = c;
        else if (c < 0x800) { *p++ = 0xC0 | (c >> 6); *p++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *p++ = 0xE0 | (c >> 12); *p++ = 0x80 | ((c >> 6) & 0x3F); *p++ = 0x80 | (c & 0x3F); }
        else { *p++ = 0xF0 | (c >> 18); *p++ = 0x80 | ((c >> 12) & 0x3F); *p++ = 0x80 | ((c >> 6) & 0x3F); *p++ = 0x80 | (c & 0x3F); }
    }
    *p = 0;
    return out;
}

static char *file_path(const wchar16 *s)
{
    char *f = to_utf8(s);
    if (f && getenv("MONO_IOMAP")) for (char *p = f; *p; p++) if (*p == '\\') *p = '/';
    return f;
}

/* Appends UTF-8 text as UTF-16 to buf (capacity cap chars), returns chars written. */
static size_t put_utf16(const char *s, wchar16 *buf, size_t cap)
{
    size_t w = 0;
    const unsigned char *p = (const unsigned char *)s;
    while (*p && w < cap) {
        uint32_t c = *p++;
        if (c >= 0xF0) { c = ((c & 0x07) << 18) | ((p[0] & 0x3F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F); p += 3; }
        else if (c >= 0xE0) { c = ((c & 0x0F) << 12) | ((p[0] & 0x3F) << 6) | (p[1] & 0x3F); p += 2; }
        else if (c >= 0xC0) { c = ((c & 0x1F) << 6) | (p[0] & 0x3F); p += 1; }
        if (c >= 0x10000) {
            if (w + 2 > cap) break;
            c -= 0x10000; buf[w++] = 0xD800 | (c >> 10); buf[w++] = 0xDC00 | (c & 0x3FF);
        } else buf[w++] = (wchar16)c;
    }
    return w;
}

typedef struct { char **line; size_t n, cap; int utf16; } lines_t;

static void add_line(lines_t *l, char *s)
{
    if (l->n == l->cap) { l->cap = l->cap ? l->cap * 2 : 32; l->line = realloc(l->line, l->cap * sizeof(char *)); }
    l->line[l->n++] = s;
}

static void insert_line(lines_t *l, size_t at, char *s)
{
    add_line(l, NULL);
    memmove(l->line + at + 1, l->line + at, (l->n - 1 - at) * sizeof(char *));
    l->line[at] = s;
}

static void remove_line(lines_t *l, size_t at)
{
    free(l->line[at]);
    memmove(l->line + at, l->line + at + 1, (l->n - at - 1) * sizeof(char *));
    l->n--;
}

static char *dup_range(const char *b, const char *e)
{
    char *s = malloc(e - b + 1); memcpy(s, b, e - b); s[e - b] = 0; return s;
}

static int read_file(const char *path, lines_t *l)
{
    FILE *f = fopen(path, "rb");
    if (!f) return 0;
    fseek(f, 0, SEEK_END); long sz = ftell(f); fseek(f, 0, SEEK_SET);
    char *data = malloc(sz + 2); size_t got = fread(data, 1, sz, f); data[got] = 0; data[got + 1] = 0; fclose(f);
    if (got >= 2 && (unsigned char)data[0] == 0xFF && (unsigned char)data[1] == 0xFE) {
        /* UTF-16LE file (as the profile functions write when the file starts with this mark) */
        size_t n = (got - 2) / 2;
        wchar16 *w = malloc((n + 1) * sizeof(wchar16));
        for (size_t i = 0; i < n; i++) w[i] = (unsigned char)data[2 + 2 * i] | ((unsigned char)data[3 + 2 * i] << 8);
        w[n] = 0;
        free(data);
        data = to_utf8(w);
        free(w);
        l->utf16 = 1;
    }
    char *p = data;
    if ((unsigned char)p[0] == 0xEF && (unsigned char)p[1] == 0xBB && (unsigned char)p[2] == 0xBF) p += 3;
    while (*p) {
        char *e = strchr(p, '\n');
        char *end = e ? e : p + strlen(p);
        char *le = end; if (le > p && le[-1] == '\r') le--;
        add_line(l, dup_range(p, le));
        p = e ? e + 1 : end;
    }
    free(data);
    return 1;
}

static int write_file(const char *path, lines_t *l)
{
    FILE *f = fopen(path, "wb");
    if (!f) return 0;
    if (l->utf16) {
        fputc(0xFF, f); fputc(0xFE, f);
        for (size_t i = 0; i < l->n; i++) {
            size_t len = strlen(l->line[i]) + 3;
            wchar16 *w = malloc(len * sizeof(wchar16));
            size_t k = put_utf16(l->line[i], w, len - 3);
            w[k++] = '\r'; w[k++] = '\n';
            for (size_t j = 0; j < k; j++) { fputc(w[j] & 0xFF, f); fputc(w[j] >> 8, f); }
            free(w);
        }
    } else {
        for (size_t i = 0; i < l->n; i++) { fputs(l->line[i], f); fputs("\r\n", f); }
    }
    fclose(f);
    return 1;
}

static void free_lines(lines_t *l)
{
    for (size_t i = 0; i < l->n; i++) free(l->line[i]);
    free(l->line);
}

static void trim(const char **b, const char **e)
{
    while (*b < *e && isspace((unsigned char)**b)) (*b)++;
    while (*e > *b && isspace((unsigned char)(*e)[-1])) (*e)--;
}

/* Section name of a "[name]" line, or NULL. */
static char *section_of(const char *line)
{
    const char *b = line, *e = line + strlen(line);
    trim(&b, &e);
    if (b < e && *b == '[') {
        const char *c = memchr(b, ']', e - b);
        if (c) { const char *nb = b + 1, *ne = c; trim(&nb, &ne); return dup_range(nb, ne); }
    }
    return NULL;
}

/* Key and value of a "key=value" line; returns 0 for comments and other lines. */
static int key_value(const char *line, char **key, char **value)
{
    const char *b = line, *e = line + strlen(line);
    trim(&b, &e);
    if (b == e || *b == ';' || *b == '[') return 0;
    const char *eq = memchr(b, '=', e - b);
    if (!eq) return 0;
    const char *kb = b, *ke = eq; trim(&kb, &ke);
    const char *vb = eq + 1, *ve = e; trim(&vb, &ve);
    if (ve - vb >= 2 && ((*vb == '"' && ve[-1] == '"') || (*vb == '\'' && ve[-1] == '\''))) { vb++; ve--; }
    *key = dup_range(kb, ke);
    *value = dup_range(vb, ve);
    return 1;
}

/* Index of the "[section]" line, or -1. */
static long find_section(lines_t *l, const char *section)
{
    for (size_t i = 0; i < l->n; i++) {
        char *s = section_of(l->line[i]);
        if (s) { int eq = strcasecmp(s, section) == 0; free(s); if (eq) return (long)i; }
    }
    return -1;
}

/* First line after the section's lines (next section or end). */
static size_t section_end(lines_t *l, size_t start)
{
    size_t i = start + 1;
    for (; i < l->n; i++) { char *s = section_of(l->line[i]); if (s) { free(s); break; } }
    return i;
}

/* Writes a NUL-separated list ending in two NULs into buf (cap chars). Returns the count Windows returns. */
typedef struct { wchar16 *buf; size_t cap, used; int truncated; } list_t;

static void list_add(list_t *o, const char *s)
{
    if (o->truncated || o->cap < 2) { o->truncated = 1; return; }
    size_t room = o->cap - 2 - o->used; /* keep room for the final two NULs */
    size_t need = 0;
    for (const unsigned char *p = (const unsigned char *)s; *p; p++)
        if ((*p & 0xC0) != 0x80) need += (*p >= 0xF0) ? 2 : 1;
    if (need + 1 > room) { o->used += put_utf16(s, o->buf + o->used, room); o->truncated = 1; return; }
    size_t w = put_utf16(s, o->buf + o->used, room);
    o->used += w;
    o->buf[o->used++] = 0;
}

static int list_finish(list_t *o)
{
    if (o->cap == 0) return 0;
    if (o->cap == 1) { o->buf[0] = 0; return 0; }
    if (o->used > o->cap - 1) o->used = o->cap - 1;
    o->buf[o->used] = 0;
    if (o->used == 0 && o->cap >= 2) o->buf[1] = 0;
    return o->truncated ? (int)o->cap - 2 : (int)o->used;
}

int GetPrivateProfileStringW(const wchar16 *wsection, const wchar16 *wkey, const wchar16 *wdef, wchar16 *buf, int size, const wchar16 *wfile)
{
    if (!buf || size <= 0) return 0;
    char *file = file_path(wfile), *section = to_utf8(wsection), *key = to_utf8(wkey);
    lines_t l = {0};
    int have = file && read_file(file, &l);
    int ret = 0;
    if (!section || !key) {
        list_t o = { buf, (size_t)size, 0, 0 };
        if (have && !section) {
            for (size_t i = 0; i < l.n; i++) { char *s = section_of(l.line[i]); if (s) { list_add(&o, s); free(s); } }
        } else if (have) {
            long at = find_section(&l, section);
            if (at >= 0) {
                size_t end = section_end(&l, at);
                for (size_t i = at + 1; i < end; i++) { char *k, *v; if (key_value(l.line[i], &k, &v)) { list_add(&o, k); free(k); free(v); } }
            }
        }
        ret = list_finish(&o);
    } else {
        char *value = NULL;
        if (have) {
            long at = find_section(&l, section);
            if (at >= 0) {
                size_t end = section_end(&l, at);
                for (size_t i = at + 1; i < end && !value; i++) {
                    char *k, *v;
                    if (key_value(l.line[i], &k, &v)) { if (strcasecmp(k, key) == 0) value = v; else free(v); free(k); }
                }
            }
        }
        if (!value) {
            char *d = to_utf8(wdef);
            const char *b = d ? d : "", *e = b + strlen(b);
            while (e > b && e[-1] == ' ') e--;
            value = dup_range(b, e);
            free(d);
        }
        size_t w = put_utf16(value, buf, (size_t)size - 1);
        buf[w] = 0;
        ret = (int)w;
        free(value);
    }
    free_lines(&l); free(file); free(section); free(key);
    return ret;
}

int GetPrivateProfileSectionNamesW(wchar16 *buf, int size, const wchar16 *wfile)
{
    return GetPrivateProfileStringW(NULL, NULL, NULL, buf, size, wfile);
}

int GetPrivateProfileSectionW(const wchar16 *wsection, wchar16 *buf, int size, const wchar16 *wfile)
{
    if (!buf || size <= 0) return 0;
    char *file = file_path(wfile), *section = to_utf8(wsection);
    lines_t l = {0};
    list_t o = { buf, (size_t)size, 0, 0 };
    if (file && section && read_file(file, &l)) {
        long at = find_section(&l, section);
        if (at >= 0) {
            size_t end = section_end(&l, at);
            for (size_t i = at + 1; i < end; i++) {
                const char *b = l.line[i], *e = b + strlen(b);
                trim(&b, &e);
                if (b == e || *b == ';') continue;
                char *s = dup_range(b, e);
                list_add(&o, s);
                free(s);
            }
        }
    }
    int ret = list_finish(&o);
    free_lines(&l); free(file); free(section);
    return ret;
}

int WritePrivateProfileStringW(const wchar16 *wsection, const wchar16 *wkey, const wchar16 *wvalue, const wchar16 *wfile)
{
    char *file = file_path(wfile), *section = to_utf8(wsection), *key = to_utf8(wkey), *value = to_utf8(wvalue);
    int ok = 0;
    if (file && section) {
        lines_t l = {0};
        read_file(file, &l);
        long at = find_section(&l, section);
        if (!key) {
            if (at >= 0) { size_t end = section_end(&l, at); while (end > (size_t)at) remove_line(&l, --end); }
        } else {
            if (at < 0) {
                if (value) {
                    size_t len = strlen(section) + 3; char *s = malloc(len); snprintf(s, len, "[%s]", section);
                    add_line(&l, s); at = (long)l.n - 1;
                }
            }
            if (at >= 0) {
                size_t end = section_end(&l, at), found = 0, i;
                for (i = at + 1; i < end; i++) {
                    char *k, *v;
                    if (key_value(l.line[i], &k, &v)) { int eq = strcasecmp(k, key) == 0; free(k); free(v); if (eq) { found = 1; break; } }
                }
                if (!value) { if (found) remove_line(&l, i); }
                else {
                    size_t len = strlen(key) + strlen(value) + 2; char *s = malloc(len); snprintf(s, len, "%s=%s", key, value);
                    if (found) { free(l.line[i]); l.line[i] = s; }
                    else {
                        size_t pos = end; while (pos > (size_t)at + 1 && l.line[pos - 1][0] == 0) pos--;
                        insert_line(&l, pos, s);
                    }
                }
            }
        }
        ok = write_file(file, &l);
        free_lines(&l);
    }
    free(file); free(section); free(key); free(value);
    return ok;
}

int WritePrivateProfileStructW(const wchar16 *wsection, const wchar16 *wkey, const void *data, uint32_t size, const wchar16 *wfile)
{
    if (!wkey) return WritePrivateProfileStringW(wsection, NULL, NULL, wfile);
    /* the bytes as hex digits followed by their sum as a checksum byte */
    wchar16 *hex = malloc((size * 2 + 3) * sizeof(wchar16));
    const unsigned char *b = data;
    unsigned sum = 0;
    static const char digits[] = "0123456789ABCDEF";
    for (uint32_t i = 0; i < size; i++) { hex[2 * i] = digits[b[i] >> 4]; hex[2 * i + 1] = digits[b[i] & 15]; sum += b[i]; }
    hex[2 * size] = digits[(sum >> 4) & 15]; hex[2 * size + 1] = digits[sum & 15]; hex[2 * size + 2] = 0;
    int ok = WritePrivateProfileStringW(wsection, wkey, hex, wfile);
    free(hex);
    return ok;
}
