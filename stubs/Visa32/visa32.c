/* Stand-in for the VISA library Visa32.dll (NI-VISA / Keysight IO Libraries): the calls
   RALNOZA.VISA.Visa32 makes through DllImport. Each resource string is one instrument that keeps
   the state its SCPI writes set ("HEADER value") and answers queries ("HEADER?") from it; a query
   with an argument ("HEADER? a") answers what followed "a," in the last "HEADER a,..." write.
   Headers compare in SCPI short form (SOURce = SOUR), an unknown query queues -113 and answers
   nothing, so the read times out; SYST:ERR?, a subsystem's ERR? not written to (LitePoint), SYST:ERR:ALL? and ERR:ALL? read the error queue, *CLS clears it, *STB? answers 4 while it holds errors.
   A number written with a unit is answered in the base unit (FREQ 2412MHz: FREQ? answers 2.412e+09).
   A message holds units joined by ';' (outside quotes), each run in turn; *OPC? and a subsystem's OPC? answer 1, as every
   command is complete when the next one is read. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>
#include <strings.h>

#define VI_SUCCESS 0
#define VI_SUCCESS_TERM_CHAR 0x3FFF0005
#define VI_SUCCESS_MAX_CNT 0x3FFF0006
#define VI_WARN_NULL_OBJECT 0x3FFF0082
#define VI_ERROR_INV_OBJECT ((int)0xBFFF000E)
#define VI_ERROR_RSRC_NFOUND ((int)0xBFFF0011)
#define VI_ERROR_TMO ((int)0xBFFF0015)
#define VI_ATTR_TERMCHAR 0x3FFF0018
#define VI_ATTR_TMO_VALUE 0x3FFF001A
#define VI_ATTR_TERMCHAR_EN 0x3FFF0038

#define MAX_SESSIONS 256
#define MAX_ATTRS 16

typedef struct Entry { char *key, *value; struct Entry *next; } Entry;
typedef struct Instr {
    char *resource;
    Entry *state;
    char in[4096]; size_t inLen;       /* bytes of the message being written */
    char out[8192]; size_t outLen;     /* replies waiting to be read */
    char errors[2048];                 /* error queue, entries joined by ';' */
    struct Instr *next;
} Instr;
typedef struct { int used; int isRM; Instr *instr; unsigned names[MAX_ATTRS], values[MAX_ATTRS]; int nattr; } Session;

static Instr *instruments;
static Session sessions[MAX_SESSIONS];

static char *dupstr(const char *s) { char *d = malloc(strlen(s) + 1); strcpy(d, s); return d; }

static unsigned newSession(int isRM, Instr *in) {
    for (unsigned i = 1; i < MAX_SESSIONS; i++)
        if (!sessions[i].used) { memset(&sessions[i], 0, sizeof(Session)); sessions[i].used = 1; sessions[i].isRM = isRM; sessions[i].instr = in; return i; }
    return 0;
}
static Session *get(unsigned s) { return (s > 0 && s < MAX_SESSIONS && sessions[s].used) ? &sessions[s] : NULL; }

static Instr *findInstr(const char *rsrc) {
    for (Instr *i = instruments; i; i = i->next) if (strcasecmp(i->resource, rsrc) == 0) return i;
    Instr *i = calloc(1, sizeof(Instr)); i->resource = dupstr(rsrc); i->next = instruments; instruments = i;
    return i;
}

static const char *getState(Instr *in, const char *key) {
    for (Entry *e = in->state; e; e = e->next) if (strcmp(e->key, key) == 0) return e->value;
    return NULL;
}
static void setState(Instr *in, const char *key, const char *value) {
    for (Entry *e = in->state; e; e = e->next)
        if (strcmp(e->key, key) == 0) { free(e->value); e->value = dupstr(value); return; }
    Entry *e = malloc(sizeof(Entry)); e->key = dupstr(key); e->value = dupstr(value); e->next = in->state; in->state = e;
}

/* SCPI short form of each mnemonic: the first four letters, three when the fourth is a vowel; a
   leading ':' (the root) is dropped. */
static void shortForm(const char *hdr, char *dst) {
    const char *p = hdr[0] == ':' ? hdr + 1 : hdr;
    while (*p) {
        const char *q = p; while (*q && *q != ':') q++;
        size_t letters = 0; while (p + letters < q && isalpha((unsigned char)p[letters])) letters++;
        size_t keep = letters;
        if (letters > 4) keep = strchr("AEIOUaeiou", p[3]) ? 3 : 4;
        for (size_t k = 0; k < keep; k++) *dst++ = toupper((unsigned char)p[k]);
        for (const char *d = p + letters; d < q; d++) *dst++ = toupper((unsigned char)*d);
        if (*q == ':') *dst++ = ':', q++;
        p = q;
    }
    *dst = 0;
}

static void pushError(Instr *in, const char *err) {
    if (strlen(in->errors) + strlen(err) + 2 >= sizeof(in->errors)) return;
    if (in->errors[0]) strcat(in->errors, ";");
    strcat(in->errors, err);
}
static void reply(Instr *in, const char *text) {
    size_t n = strlen(text);
    if (in->outLen + n + 1 >= sizeof(in->out)) return;
    memcpy(in->out + in->outLen, text, n); in->outLen += n; in->out[in->outLen++] = '\n';
}

static void trim(char *s) {
    char *b = s; while (isspace((unsigned char)*b)) b++;
    memmove(s, b, strlen(b) + 1);
    size_t n = strlen(s); while (n && isspace((unsigned char)s[n - 1])) s[--n] = 0;
}

/* A number written with a unit suffix ("2412MHz", "-10 dBm") is kept as the instrument answers it:
   a plain number in the base unit (Hz, s, V, A, dB). Other arguments are kept as written. */
static void baseUnit(char *args) {
    static const struct { const char *suffix; double scale; } units[] = {
        { "GHZ", 1e9 }, { "MHZ", 1e6 }, { "KHZ", 1e3 }, { "HZ", 1 }, { "MS", 1e-3 }, { "US", 1e-6 },
        { "NS", 1e-9 }, { "S", 1 }, { "MV", 1e-3 }, { "V", 1 }, { "MA", 1e-3 }, { "A", 1 },
        { "DBM", 1 }, { "DB", 1 } };
    char *end;
    double value = strtod(args, &end);
    if (end == args) return;
    while (isspace((unsigned char)*end)) end++;
    if (!*end) return;
    for (size_t u = 0; u < sizeof(units) / sizeof(units[0]); u++)
        if (strcasecmp(end, units[u].suffix) == 0) { snprintf(args, 64, "%.12g", value * units[u].scale); return; }
}

static void executeUnit(Instr *in, char *line) {
    trim(line);
    if (!*line) return;
    char hdr[512], key[1024], args[2048] = "";
    size_t h = strcspn(line, " \t");
    if (h >= sizeof(hdr)) h = sizeof(hdr) - 1;
    memcpy(hdr, line, h); hdr[h] = 0;
    if (line[h]) { strncpy(args, line + h, sizeof(args) - 1); trim(args); }
    int query = h > 0 && hdr[h - 1] == '?';
    if (query) hdr[h - 1] = 0;
    shortForm(hdr, key);

    if (strcmp(key, "*CLS") == 0) { in->errors[0] = 0; return; }
    size_t kl = strlen(key);
    /* *OPC? and a subsystem's OPC? (LitePoint ":QCOM:WLAN:SYST:OPC?") */
    if (query && (strcmp(key, "*OPC") == 0 || (kl >= 4 && strcmp(key + kl - 4, ":OPC") == 0))) { reply(in, "1"); return; }
    /* status byte: bit 2 (4) set while the error queue holds entries */
    if (query && strcmp(key, "*STB") == 0) { reply(in, in->errors[0] ? "4" : "0"); return; }
    /* a subsystem's ERR? (LitePoint ":QCOM:WLAN:ERR?") reads the one queue, unless written to */
    if (query && ((kl >= 8 && strcmp(key + kl - 8, "SYST:ERR") == 0) || (kl >= 4 && strcmp(key + kl - 4, ":ERR") == 0 && !getState(in, key)) || (kl >= 12 && strcmp(key + kl - 12, "SYST:ERR:ALL") == 0) || strcmp(key, "ERR:ALL") == 0)) {
        int all = key[kl - 1] == 'L';
        if (!in->errors[0]) { reply(in, "0,\"No error\""); return; }
        if (all) { for (char *c = in->errors; *c; c++) if (*c == ';') *c = ','; reply(in, in->errors); in->errors[0] = 0; return; }
        char *semi = strchr(in->errors, ';');
        if (semi) { *semi = 0; reply(in, in->errors); memmove(in->errors, semi + 1, strlen(semi + 1) + 1); }
        else { reply(in, in->errors); in->errors[0] = 0; }
        return;
    }
    if (query) {
        char k2[3072];
        if (*args) snprintf(k2, sizeof(k2), "%s %s", key, args); else snprintf(k2, sizeof(k2), "%s", key);
        const char *v = getState(in, k2);
        if (!v && strcmp(key, "*IDN") == 0) { char idn[600]; snprintf(idn, sizeof(idn), "Stand-in,VISA instrument,%s,1.0", in->resource); reply(in, idn); return; }
        if (!v) { pushError(in, "-113,\"Undefined header\""); return; }
        reply(in, v);
        return;
    }
    baseUnit(args);
    setState(in, key, args);
    char *comma = strchr(args, ',');
    if (comma) {
        char k2[3072]; *comma = 0; trim(args);
        snprintf(k2, sizeof(k2), "%s %s", key, args);
        char rest[2048]; strncpy(rest, comma + 1, sizeof(rest) - 1); rest[sizeof(rest) - 1] = 0; trim(rest);
        setState(in, k2, rest);
    }
}

static void execute(Instr *in, char *line) {
    char quote = 0;
    char *unit = line;
    for (char *c = line; *c; c++) {
        if (quote) { if (*c == quote) quote = 0; }
        else if (*c == '"' || *c == '\'') quote = *c;
        else if (*c == ';') { *c = 0; executeUnit(in, unit); unit = c + 1; }
    }
    executeUnit(in, unit);
}

int viOpenDefaultRM(unsigned *rm) { *rm = newSession(1, NULL); return *rm ? VI_SUCCESS : VI_ERROR_INV_OBJECT; }

int viOpen(unsigned rm, const char *rsrc, unsigned mode, unsigned tmo, unsigned *vi) {
    Session *s = get(rm);
    if (!s || !s->isRM) return VI_ERROR_INV_OBJECT;
    if (!rsrc || !strstr(rsrc, "::")) return VI_ERROR_RSRC_NFOUND;
    *vi = newSession(0, findInstr(rsrc));
    sessions[*vi].names[0] = VI_ATTR_TMO_VALUE; sessions[*vi].values[0] = 2000; sessions[*vi].nattr = 1;
    return VI_SUCCESS;
}

int viClose(unsigned vi) {
    if (vi == 0) return VI_WARN_NULL_OBJECT;
    Session *s = get(vi);
    if (!s) return VI_ERROR_INV_OBJECT;
    s->used = 0;
    return VI_SUCCESS;
}

int viSetAttribute(unsigned vi, unsigned name, unsigned value) {
    Session *s = get(vi);
    if (!s) return VI_ERROR_INV_OBJECT;
    for (int i = 0; i < s->nattr; i++) if (s->names[i] == name) { s->values[i] = value; return VI_SUCCESS; }
    if (s->nattr == MAX_ATTRS) return VI_ERROR_INV_OBJECT;
    s->names[s->nattr] = name; s->values[s->nattr++] = value;
    return VI_SUCCESS;
}

int viGetAttribute(unsigned vi, unsigned name, unsigned *value) {
    Session *s = get(vi);
    if (!s) return VI_ERROR_INV_OBJECT;
    for (int i = 0; i < s->nattr; i++) if (s->names[i] == name) { *value = s->values[i]; return VI_SUCCESS; }
    return VI_ERROR_INV_OBJECT;
}

int viWrite(unsigned vi, const unsigned char *buf, unsigned count, unsigned *written) {
    Session *s = get(vi);
    if (!s || s->isRM) return VI_ERROR_INV_OBJECT;
    Instr *in = s->instr;
    for (unsigned i = 0; i < count; i++) {
        if (buf[i] == '\n') { in->in[in->inLen] = 0; execute(in, in->in); in->inLen = 0; }
        else if (in->inLen < sizeof(in->in) - 1) in->in[in->inLen++] = buf[i];
    }
    /* Each write ends its message (END asserted on the last byte, as VISA does by default). */
    if (in->inLen > 0) { in->in[in->inLen] = 0; execute(in, in->in); in->inLen = 0; }
    *written = count;
    return VI_SUCCESS;
}

int viRead(unsigned vi, unsigned char *buf, unsigned count, unsigned *got) {
    Session *s = get(vi);
    *got = 0;
    if (!s || s->isRM) return VI_ERROR_INV_OBJECT;
    Instr *in = s->instr;
    if (in->outLen == 0) return VI_ERROR_TMO;
    size_t line = 0; while (line < in->outLen && in->out[line] != '\n') line++;
    size_t n = line + 1;   /* the reply and its line feed */
    int status = VI_SUCCESS_TERM_CHAR;
    if (n > count) { n = count; status = VI_SUCCESS_MAX_CNT; }
    memcpy(buf, in->out, n);
    memmove(in->out, in->out + n, in->outLen - n); in->outLen -= n;
    *got = (unsigned)n;
    return status;
}

int viStatusDesc(unsigned vi, int status, char *desc) {
    const char *text;
    switch (status) {
    case VI_SUCCESS: text = "Operation completed successfully."; break;
    case VI_ERROR_INV_OBJECT: text = "The given session or object reference is invalid."; break;
    case VI_ERROR_RSRC_NFOUND: text = "Insufficient location information or the requested device or resource is not present in the system."; break;
    case VI_ERROR_TMO: text = "Timeout expired before operation completed."; break;
    default: text = "Unknown status code."; break;
    }
    strcpy(desc, text);
    return VI_SUCCESS;
}
