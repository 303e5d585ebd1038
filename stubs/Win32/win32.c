/* Stand-in for the Windows system calls that Mono does not answer, as the project's parts call them
   through DllImport: user32's GetActiveWindow, SetWindowText(A) and SetForegroundWindow; kernel32's
   GetPrivateProfileString(A/W) and WritePrivateProfileString(A); shlwapi's StrCmpLogicalW; winmm's
   PlaySound(A); and msvcr100's strcpy_s. Built by gcc into libWin32.so; each calling assembly's .config
   maps these functions alone to it (<dllmap> with a <dllentry> per function), so Mono's own answers for
   the libraries' other functions (user32's SendMessage) stay.
   The profile calls read and write the named INI file: "[section]" lines, "key=value" lines (key and
   value trimmed, a value's surrounding quotes dropped, names compared without case), ';' comments; a
   null section lists the section names, a null key the section's keys (each ended by NUL, the list by
   another); a backslash in the file's path is a folder separator, as on Windows. The W form takes and
   answers UTF-16. StrCmpLogicalW compares without case, a run of digits as the number it writes.
   strcpy_s copies when the source and its NUL fit the destination's size, else empties it.
   This process has no window of Windows' own: no window is active, none takes a title or the front
   (0, FALSE); there is no sound device, so PlaySound plays nothing (FALSE). */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <errno.h>

/* ---- windows and sound ---- */

intptr_t GetActiveWindow(void) { return 0; }
int SetWindowTextA(intptr_t hWnd, const char *text) { return 0; }
int SetForegroundWindow(intptr_t hWnd) { return 0; }
int PlaySoundA(const char *sound, intptr_t module, unsigned flags) { return 0; }

/* ---- msvcr100 ---- */

/* The size is a 32-bit unsigned as 046 declares it. */
int strcpy_s(char *dest, unsigned size, const char *src)
{
    if (dest == NULL || size == 0) return EINVAL;
    if (src == NULL) { dest[0] = 0; return EINVAL; }
    size_t n = strlen(src);
    if (n >= size) { dest[0] = 0; return ERANGE; }
    memcpy(dest, src, n + 1);
    return 0;
}

/* ---- the INI file ---- */

typedef struct { char **lines; int count; } ini_t;

static char *ini_path(const char *path)
{
    char *p = strdup(path);
    for (char *c = p; *c; c++) if (*c == '\\') *c = '/';
    return p;
}

static void ini_load(const char *path, ini_t *ini)
{
    ini->lines = NULL; ini->count = 0;
    char *file = ini_path(path);
    FILE *f = fopen(file, "rb");
    free(file);
    if (!f) return;
    char buf[4096];
    while (fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = 0;
        ini->lines = realloc(ini->lines, sizeof(char *) * (ini->count + 1));
        ini->lines[ini->count++] = strdup(buf);
    }
    fclose(f);
}

static void ini_free(ini_t *ini)
{
    for (int i = 0; i < ini->count; i++) free(ini->lines[i]);
    free(ini->lines);
}

/* The text between s and e with its blanks cut off both ends, into out. */
static void trimmed(const char *s, const char *e, char *out, size_t size)
{
    while (s < e && (*s == ' ' || *s == '\t')) s++;
    while (e > s && (e[-1] == ' ' || e[-1] == '\t')) e--;
    size_t n = (size_t)(e - s) < size - 1 ? (size_t)(e - s) : size - 1;
    memcpy(out, s, n);
    out[n] = 0;
}

/* A "[name]" line gives 1 and its name. */
static int section_line(const char *line, char *name, size_t size)
{
    const char *s = line + strspn(line, " \t");
    if (*s != '[') return 0;
    const char *e = strchr(s, ']');
    if (!e) return 0;
    trimmed(s + 1, e, name, size);
    return 1;
}

/* A key line (not a section, a comment or blank) gives 1, its key and its value (NULL if none). */
static int key_line(const char *line, char *key, size_t size, const char **value)
{
    const char *s = line + strspn(line, " \t");
    if (*s == 0 || *s == ';' || *s == '[') return 0;
    const char *eq = strchr(s, '=');
    trimmed(s, eq ? eq : s + strlen(s), key, size);
    *value = eq ? eq + 1 : NULL;
    return 1;
}

/* The line index of the section's header, or -1. */
static int find_section(ini_t *ini, const char *section)
{
    char name[1024];
    for (int i = 0; i < ini->count; i++)
        if (section_line(ini->lines[i], name, sizeof name) && strcasecmp(name, section) == 0) return i;
    return -1;
}

/* The line after the section starting at line sec. */
static int section_end(ini_t *ini, int sec)
{
    char name[1024];
    int i = sec + 1;
    while (i < ini->count && !section_line(ini->lines[i], name, sizeof name)) i++;
    return i;
}

/* The line index of the key in the section starting at line sec, or -1. */
static int find_key(ini_t *ini, int sec, const char *key)
{
    char name[1024];
    const char *value;
    for (int i = sec + 1, end = section_end(ini, sec); i < end; i++)
        if (key_line(ini->lines[i], name, sizeof name, &value) && strcasecmp(name, key) == 0) return i;
    return -1;
}

static void append(char **buf, size_t *len, const char *s, size_t n)
{
    *buf = realloc(*buf, *len + n + 1);
    memcpy(*buf + *len, s, n);
    *len += n;
    (*buf)[*len] = 0;
}

/* The answer before it is fitted to the caller's buffer: a value (*list 0), or names each ended by NUL. */
static char *profile_answer(const char *section, const char *key, const char *def, const char *path, size_t *len, int *list)
{
    ini_t ini;
    char name[1024], value[4096];
    const char *raw;
    char *out = NULL;
    *len = 0;
    *list = section == NULL || key == NULL;
    append(&out, len, "", 0);
    ini_load(path, &ini);
    int sec = section ? find_section(&ini, section) : -1;
    if (section == NULL) {
        for (int i = 0; i < ini.count; i++)
            if (section_line(ini.lines[i], name, sizeof name)) append(&out, len, name, strlen(name) + 1);
    } else if (key == NULL) {
        for (int i = sec + 1, end = sec >= 0 ? section_end(&ini, sec) : 0; i < end; i++)
            if (key_line(ini.lines[i], name, sizeof name, &raw)) append(&out, len, name, strlen(name) + 1);
    } else {
        int k = sec >= 0 ? find_key(&ini, sec, key) : -1;
        if (k >= 0) {
            key_line(ini.lines[k], name, sizeof name, &raw);
            raw = raw ? raw : "";
            trimmed(raw, raw + strlen(raw), value, sizeof value);
            size_t n = strlen(value);
            if (n >= 2 && (value[0] == '"' || value[0] == '\'') && value[n - 1] == value[0]) {
                value[n - 1] = 0;
                memmove(value, value + 1, n - 1);
            }
        } else {
            /* The default without its trailing blanks. */
            value[0] = 0;
            if (def) { strncpy(value, def, sizeof value - 1); value[sizeof value - 1] = 0; }
            for (size_t n = strlen(value); n > 0 && value[n - 1] == ' '; n--) value[n - 1] = 0;
        }
        append(&out, len, value, strlen(value));
    }
    ini_free(&ini);
    return out;
}

/* How many units of an answer of len units a buffer of size units takes; *nuls are written after them. */
static unsigned fit(size_t len, int list, unsigned size, unsigned *nuls)
{
    *nuls = 0;
    if (size == 0) return 0;
    if (!list) { *nuls = 1; return len < size ? (unsigned)len : size - 1; }
    if (len + 1 <= size) { *nuls = 1; return (unsigned)len; }
    if (size < 2) { *nuls = size; return 0; }
    *nuls = 2;
    return size - 2;
}

unsigned GetPrivateProfileStringA(const char *section, const char *key, const char *def, char *ret, unsigned size, const char *path)
{
    size_t len;
    int list;
    unsigned nuls;
    char *answer = profile_answer(section, key, def, path, &len, &list);
    unsigned n = fit(len, list, size, &nuls);
    memcpy(ret, answer, n);
    memset(ret + n, 0, nuls);
    free(answer);
    return n;
}

int WritePrivateProfileStringA(const char *section, const char *key, const char *value, const char *path)
{
    if (section == NULL) return key == NULL && value == NULL;
    ini_t ini;
    ini_load(path, &ini);
    int sec = find_section(&ini, section);
    int end = sec >= 0 ? section_end(&ini, sec) : ini.count;
    int k = sec >= 0 && key ? find_key(&ini, sec, key) : -1;
    char *line = NULL;
    if (key && value) {
        line = malloc(strlen(key) + strlen(value) + 2);
        sprintf(line, "%s=%s", key, value);
    }
    if (key == NULL && sec >= 0) {                   /* the section goes */
        for (int i = sec; i < end; i++) free(ini.lines[i]);
        memmove(ini.lines + sec, ini.lines + end, sizeof(char *) * (ini.count - end));
        ini.count -= end - sec;
    } else if (k >= 0 && line == NULL) {             /* the key goes */
        free(ini.lines[k]);
        memmove(ini.lines + k, ini.lines + k + 1, sizeof(char *) * (ini.count - k - 1));
        ini.count--;
    } else if (k >= 0) {                             /* the key takes its new value */
        free(ini.lines[k]);
        ini.lines[k] = line;
    } else if (line) {                               /* a new key, in a new section if need be */
        int at = sec >= 0 ? end : ini.count;
        while (sec >= 0 && at > sec + 1 && ini.lines[at - 1][strspn(ini.lines[at - 1], " \t")] == 0) at--;
        ini.lines = realloc(ini.lines, sizeof(char *) * (ini.count + 2));
        if (sec < 0) {
            ini.lines[ini.count] = malloc(strlen(section) + 3);
            sprintf(ini.lines[ini.count++], "[%s]", section);
            at = ini.count;
        }
        memmove(ini.lines + at + 1, ini.lines + at, sizeof(char *) * (ini.count - at));
        ini.lines[at] = line;
        ini.count++;
    }
    char *file = ini_path(path);
    FILE *f = fopen(file, "wb");
    free(file);
    if (f) {
        for (int i = 0; i < ini.count; i++) fprintf(f, "%s\r\n", ini.lines[i]);
        fclose(f);
    }
    ini_free(&ini);
    return f != NULL;
}

/* ---- UTF-16 ---- */

static char *utf8_of(const uint16_t *w)
{
    if (w == NULL) return NULL;
    size_t n = 0;
    while (w[n]) n++;
    char *out = malloc(n * 3 + 1), *o = out;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80) *o++ = (char)c;
        else if (c < 0x800) { *o++ = 0xC0 | (c >> 6); *o++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *o++ = 0xE0 | (c >> 12); *o++ = 0x80 | ((c >> 6) & 0x3F); *o++ = 0x80 | (c & 0x3F); }
        else { *o++ = 0xF0 | (c >> 18); *o++ = 0x80 | ((c >> 12) & 0x3F); *o++ = 0x80 | ((c >> 6) & 0x3F); *o++ = 0x80 | (c & 0x3F); }
    }
    *o = 0;
    return out;
}

/* len bytes of UTF-8 (NULs kept) as UTF-16 units; *units is their count. */
static uint16_t *utf16_of(const char *s, size_t len, size_t *units)
{
    uint16_t *out = malloc(sizeof(uint16_t) * (len + 1));
    size_t n = 0;
    for (size_t i = 0; i < len; ) {
        unsigned char b = (unsigned char)s[i];
        uint32_t c;
        int extra = b >= 0xF0 ? 3 : b >= 0xE0 ? 2 : b >= 0xC0 ? 1 : 0;
        c = extra == 3 ? b & 0x07 : extra == 2 ? b & 0x0F : extra == 1 ? b & 0x1F : b;
        for (i++; extra > 0 && i < len; extra--, i++) c = (c << 6) | ((unsigned char)s[i] & 0x3F);
        if (c >= 0x10000) { c -= 0x10000; out[n++] = 0xD800 + (c >> 10); out[n++] = 0xDC00 + (c & 0x3FF); }
        else out[n++] = (uint16_t)c;
    }
    *units = n;
    return out;
}

unsigned GetPrivateProfileStringW(const uint16_t *section, const uint16_t *key, const uint16_t *def, uint16_t *ret, unsigned size, const uint16_t *path)
{
    char *s = utf8_of(section), *k = utf8_of(key), *d = utf8_of(def), *p = utf8_of(path);
    size_t len, units;
    int list;
    unsigned nuls;
    char *answer = profile_answer(s, k, d, p, &len, &list);
    uint16_t *wide = utf16_of(answer, len, &units);
    unsigned n = fit(units, list, size, &nuls);
    memcpy(ret, wide, n * sizeof(uint16_t));
    memset(ret + n, 0, nuls * sizeof(uint16_t));
    free(s); free(k); free(d); free(p); free(answer); free(wide);
    return n;
}

/* ---- shlwapi ---- */

static int digit(uint16_t c) { return c >= '0' && c <= '9'; }
static uint16_t lower(uint16_t c) { return c >= 'A' && c <= 'Z' ? c + 32 : c; }

int StrCmpLogicalW(const uint16_t *a, const uint16_t *b)
{
    while (*a && *b) {
        if (digit(*a) && digit(*b)) {
            while (*a == '0') a++;
            while (*b == '0') b++;
            size_t la = 0, lb = 0;
            while (digit(a[la])) la++;
            while (digit(b[lb])) lb++;
            if (la != lb) return la < lb ? -1 : 1;
            for (size_t i = 0; i < la; i++)
                if (a[i] != b[i]) return a[i] < b[i] ? -1 : 1;
            a += la;
            b += lb;
            continue;
        }
        if (lower(*a) != lower(*b)) return lower(*a) < lower(*b) ? -1 : 1;
        a++;
        b++;
    }
    return *a ? 1 : *b ? -1 : 0;
}
