/* Stand-in for the VISA library Visa32.dll (NI-VISA / Keysight IO Libraries): the calls
   RALNOZA.VISA.Visa32 makes through DllImport. Each resource string is one instrument that keeps
   the state its SCPI writes set ("HEADER value") and answers queries ("HEADER?") from it; a query
   with an argument ("HEADER? a") answers what followed "a," in the last "HEADER a,..." write ("HEADER? a,b": what
   followed "a,b,"), and a channel list written last is the channel it sets ("VOLT 3.3,(@1)": "VOLT? (@1)" answers 3.3).
   Headers compare in SCPI short form (SOURce = SOUR; default nodes dropped, BWID = BAND, see shortForm), "HEADER ?" is "HEADER?",
   an unknown query queues -113
   and answers nothing, so the read times out; SYST:ERR[:NEXT]?, ERR? and a subsystem's ERR? not written to (Marconi,
   LitePoint), SYST:ERR:ALL? and ERR:ALL? read the error queue, *CLS clears it, *STB? answers 4 while it holds errors.
   *ESR? answers the standard event status register and clears it: *OPC sets bit 0, each error queued sets its class's
   bit; *CLS clears it. CONF? names the measurement last chosen with CONF:<name>.
   A number written with a unit is answered in the base unit (FREQ 2412MHz: FREQ? answers 2.412e+09; also Advantest's
   GZ, MZ, KZ).
   A message holds units joined by ';' (outside quotes), each run in turn; *OPC? and a subsystem's OPC? answer 1, as every
   command is complete when the next one is read. The no-error reply is 0,"No error" (R&S, Anritsu), or +0,"No error"
   for the models that answer so (see replyForm).
   A reply left unread when the next message comes is dropped and -410 queued (IEEE 488.2); VI_ATTR_ASRL_AVAIL_NUM
   answers the count of reply bytes waiting.
   A message ends at a line feed, or with the write while VI_ATTR_SEND_END_EN is on (the default); a definite-length
   block (#<n><length><bytes>) is taken whole, and what follows it in the message is dropped. MMEM:DATA "<dir>:<name>",<block>
   keeps a file in the instrument's memory (a name without a folder goes in the current folder, MMEM:CDIR), MMEM:DATA?
   answers it as a block (read whole), MMEM:DEL removes it, MMEM:DEL:<dir> empties a folder, MMEM:COPY and MEM:COPY:NAME
   copy ("<name>@<dir>" is "<dir>:<name>"), MMEM:CAT? "<dir>" lists that folder (used,free,"name,BIN,size",...);
   MMEM:STOR:RES:PTAB stores the peak table of trace 1 (see storePeakTable), MMEM:STOR:TRAC a trace (see storeTrace),
   CAPT:SEGM<n>:STOR '<file>' a capture (the block the bench wrote under CAPT:SEGM<n>).
   A display's screen is a blank image written by code (see storeScreen): MMEM:STOR:SCR "<file>" keeps it as a file in
   the format of the name's extension (PNG, GIF, BMP), and the hardcopy query BMP? answers it as a BMP.
   The N4010A's digital analysis (DIAG:HW:DAP:MEAS:<m>) captures the instrument's own source looped back to its input
   (see dapMeasure) and keeps its results for DIAG:HW:DAP:READ:<m>?.
   A block written under a header with no other argument is kept, and the header's query answers it as a block.
   HP 437B-language power meters: TR1, TR2 and TR3 put a reading (the FETC the bench sets) in the output buffer in place of
   what waits there, and a reply takes the place of an unread reading; PKH answers the highest since the last PKH.
   Their zero (ZE) and calibration (CL, then EN; "AE ZE" and "AE CL EN" on the 8541C) are done at once and set bit 1 (2)
   of the status byte that *STB? answers; CS (and *CLS) clears it.
   Some models answer in forms of their own (see replyForm), told by the model field of the *IDN? answer the bench gives
   them ("*IDN THURLBY THANDAR,QPX600DP,1234,1.0"). Temperature controllers behind GPIB bridges keep their registers or
   parameters (see watlowF4, watlow942). INIT, STOP and ABOR of a measurement node set the state FETC:<node>:STAT? answers. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>
#include <strings.h>
#include <math.h>

#define VI_SUCCESS 0
#define VI_SUCCESS_TERM_CHAR 0x3FFF0005
#define VI_SUCCESS_MAX_CNT 0x3FFF0006
#define VI_WARN_NULL_OBJECT 0x3FFF0082
#define VI_ERROR_INV_OBJECT ((int)0xBFFF000E)
#define VI_ERROR_RSRC_NFOUND ((int)0xBFFF0011)
#define VI_ERROR_TMO ((int)0xBFFF0015)
#define VI_ATTR_SEND_END_EN 0x3FFF0016
#define VI_ATTR_TERMCHAR 0x3FFF0018
#define VI_ATTR_TMO_VALUE 0x3FFF001A
#define VI_ATTR_TERMCHAR_EN 0x3FFF0038
#define VI_ATTR_ASRL_AVAIL_NUM 0x3FFF00AC

#define MAX_SESSIONS 256
#define MAX_ATTRS 16

typedef struct Entry { char *key, *value; struct Entry *next; } Entry;
typedef struct File { char *name; unsigned char *data; size_t len; struct File *next; } File;
typedef struct Instr {
    char *resource;
    Entry *state;
    File *files;                       /* the instrument's mass memory */
    char *in; size_t inLen, inCap;     /* bytes of the message being written */
    size_t scanFrom, blockAt, blockData, blockLen, blockLeft;   /* a definite-length block in it (blockAt > 0) */
    const unsigned char *block;        /* the block of the unit being run */
    char *out; size_t outLen, outCap;  /* replies waiting to be read (the buffer grows as they need) */
    size_t outBlock; int outPartial;   /* block bytes left in the reply being read; a reply read in part */
    char errors[2048];                 /* error queue, entries joined by ';' */
    unsigned esr;                      /* standard event status register (IEEE 488.2) */
    int reading;                       /* the output buffer holds only a meter's reading, which a reply replaces */
    unsigned stb;                      /* status byte bits a 437B-language meter sets (zero and calibration done) */
    int calibrating;                   /* a 437B-language CL waits for its EN */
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
   leading ':' (the root) is dropped, and so are the default nodes [SOURce:] and [SENSe:] at the root, [:LEVel][:IMMediate]
   [:AMPLitude] after VOLT, CURR and POW, and [:CW|:FIXed] after FREQ (SOURce:VOLT:LEV:IMM:AMPL is VOLT); BWIDth is
   BANDwidth, SCPI's other spelling of that node. */
static void shortForm(const char *hdr, char *dst) {
    const char *p = hdr[0] == ':' ? hdr + 1 : hdr;
    char *start = dst, *node = dst, *level = NULL, *freq = NULL;
    while (*p) {
        const char *q = p; while (*q && *q != ':') q++;
        size_t letters = 0; while (p + letters < q && isalpha((unsigned char)p[letters])) letters++;
        size_t keep = letters;
        if (letters > 4) keep = strchr("AEIOUaeiou", p[3]) ? 3 : 4;
        node = dst;
        for (size_t k = 0; k < keep; k++) *dst++ = toupper((unsigned char)p[k]);
        for (const char *d = p + letters; d < q; d++) *dst++ = toupper((unsigned char)*d);
        *dst = 0;
        if (strcmp(node, "BWID") == 0) memcpy(node, "BAND", 4);
        if ((level && (strcmp(node, "LEV") == 0 || strcmp(node, "IMM") == 0 || strcmp(node, "AMPL") == 0))
            || (freq && (strcmp(node, "CW") == 0 || strcmp(node, "FIX") == 0))) dst = node;
        else {
            level = (strcmp(node, "VOLT") == 0 || strcmp(node, "CURR") == 0 || strcmp(node, "POW") == 0) ? node : NULL;
            freq = strcmp(node, "FREQ") == 0 ? node : NULL;
            if (*q == ':') *dst++ = ':';
        }
        p = *q == ':' ? q + 1 : q;
    }
    if (dst > start && dst[-1] == ':') dst--;
    *dst = 0;
    if (strncmp(start, "SOUR:", 5) == 0 || strncmp(start, "SENS:", 5) == 0) memmove(start, start + 5, strlen(start + 5) + 1);
}

static void pushError(Instr *in, const char *err) {
    /* the error's class sets its bit of the event status register: command (-1xx) bit 5, execution (-2xx) bit 4,
       device-specific (-3xx) bit 3, query (-4xx) bit 2 */
    int code = -atoi(err);
    if (code >= 100 && code < 500) in->esr |= 0x20 >> (code / 100 - 1);
    if (strlen(in->errors) + strlen(err) + 2 >= sizeof(in->errors)) return;
    if (in->errors[0]) strcat(in->errors, ";");
    strcat(in->errors, err);
}
/* Reply forms that differ by model, where the drivers parse them so; the model is the second field of the *IDN? answer
   the bench gives the instrument ("*IDN Weinschel,4205A,1234,1.0"). */
enum { ECHO = 1, MARCONI = 2, CRLF = 4, END_ONLY = 8, BOOL_NUM = 16, ICS4899 = 32, WATLOW942 = 64, PLUS_NO_ERROR = 128, ROUTE = 256 };
static int replyForm(Instr *in) {
    static const struct { const char *model; int form; } models[] = {
        { "QPX600", ECHO },                          /* TTi supplies: "V1?" answers "V1 12.000" */
        { "2025", MARCONI }, { "2031", MARCONI },   /* Marconi generators: ":MODE FM", ":CFRQ:VALUE 100000000;INC 25000" */
        { "4205", CRLF },                            /* Weinschel attenuators end a reply with CR LF */
        { "2910", END_ONLY | BOOL_NUM }, { "2920", END_ONLY | BOOL_NUM },   /* Keithley 29xx: END alone ends a reply */
        { "E8247C", BOOL_NUM }, { "E8257D", BOOL_NUM }, { "E8267D", BOOL_NUM },   /* booleans answered 1 or 0 */
        { "11713", ROUTE | BOOL_NUM },               /* 11713B/C: paths answered per channel (see route), TTL as 1 or 0 */
        { "N9010A", PLUS_NO_ERROR }, { "N9020A", PLUS_NO_ERROR }, { "N9030A", PLUS_NO_ERROR }, { "N9040B", PLUS_NO_ERROR },
        { "N4010A", PLUS_NO_ERROR }, { "N6705", PLUS_NO_ERROR },   /* Keysight X-series, N4010A, N6705: +0,"No error" */
        { "4899", ICS4899 }, { "942", WATLOW942 } };   /* a Watlow F4 behind an ICS 4899, a Watlow 942 (Synergy 488) */
    const char *idn = getState(in, "*IDN"), *m = idn ? strchr(idn, ',') : NULL;
    if (!m) return 0;
    char model[128]; snprintf(model, sizeof(model), "%.*s", (int)strcspn(m + 1, ","), m + 1);
    for (size_t k = 0; k < sizeof(models) / sizeof(models[0]); k++) if (strstr(model, models[k].model)) return models[k].form;
    return 0;
}

/* Room in the output buffer for n more reply bytes. */
static void room(Instr *in, size_t n) {
    if (in->outLen + n <= in->outCap) return;
    while (in->outCap < in->outLen + n) in->outCap = in->outCap ? in->outCap * 2 : 8192;
    in->out = realloc(in->out, in->outCap);
}

static void reply(Instr *in, const char *text) {
    size_t n = strlen(text);
    int crlf = (replyForm(in) & CRLF) != 0;
    if (in->reading) in->outLen = in->outBlock = in->outPartial = in->reading = 0;
    room(in, n + 2);
    memcpy(in->out + in->outLen, text, n); in->outLen += n;
    if (crlf) in->out[in->outLen++] = '\r';
    in->out[in->outLen++] = '\n';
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
        { "GHZ", 1e9 }, { "MHZ", 1e6 }, { "KHZ", 1e3 }, { "HZ", 1 }, { "GZ", 1e9 }, { "MZ", 1e6 }, { "KZ", 1e3 }, { "MS", 1e-3 }, { "US", 1e-6 },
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

static void clearState(Instr *in, const char *prefix) {
    for (Entry **e = &in->state; *e; ) {
        if (strncmp((*e)->key, prefix, strlen(prefix)) == 0) { Entry *d = *e; *e = d->next; free(d->key); free(d->value); free(d); }
        else e = &(*e)->next;
    }
}

static void unquote(const char *text, char *dst, size_t size) {
    while (*text == ' ' || *text == '"' || *text == '\'') text++;
    size_t n = strcspn(text, "\"',");
    if (n >= size) n = size - 1;
    memcpy(dst, text, n); dst[n] = 0;
}

static File *findFile(Instr *in, const char *name) {
    for (File *f = in->files; f; f = f->next) if (strcasecmp(f->name, name) == 0) return f;
    return NULL;
}

/* A file's full name: "<dir>:<name>" and "\..." names as written, "<name>@<dir>" as "<dir>:<name>", another name in
   the current folder (MMEM:CDIR), in its sub-folder sub ("" or "<folder>\"). */
static void filePath(Instr *in, const char *args, const char *sub, char *dst, size_t size) {
    char name[512], dir[512] = ""; unquote(args, name, sizeof(name));
    char *at = strchr(name, '@');
    if (at) { *at = 0; snprintf(dst, size, "%s:%s", at + 1, name); return; }
    const char *cdir = getState(in, "MMEM:CDIR");
    if (cdir) unquote(cdir, dir, sizeof(dir));
    if (strchr(name, ':') || name[0] == '\\') snprintf(dst, size, "%s", name);
    else snprintf(dst, size, "%s%s%s%s", dir, dir[0] ? "\\" : "", sub, name);
}

static void putFile(Instr *in, const char *name, const void *data, size_t len) {
    File *f = findFile(in, name);
    if (!f) { f = calloc(1, sizeof(File)); f->name = dupstr(name); f->next = in->files; in->files = f; }
    free(f->data); f->data = malloc(len + 1); memcpy(f->data, data, len); f->len = len;
}

/* MMEM:DATA "<dir>:<name>",<block>: the file is kept (replacing one of that name). */
static void keepFile(Instr *in, const char *args) {
    char name[1100]; filePath(in, args, "", name, sizeof(name));
    putFile(in, name, in->block, in->blockLen);
}

/* MMEM:COPY and MEM:COPY:NAME "<from>","<to>": a copy of the file; MMEM:DEL:<dir> removes the files of that folder. */
static void copyFile(Instr *in, const char *args) {
    char from[1100], to[1100]; const char *comma = strchr(args, ',');
    filePath(in, args, "", from, sizeof(from)); filePath(in, comma ? comma + 1 : "", "", to, sizeof(to));
    File *f = findFile(in, from);
    if (!f || !comma) { pushError(in, "-256,\"File name not found\""); return; }
    putFile(in, to, f->data, f->len);
}
static void clearFolder(Instr *in, const char *dir) {
    size_t dl = strlen(dir);
    for (File **p = &in->files; *p; ) {
        File *f = *p;
        if (strncasecmp(f->name, dir, dl) == 0 && f->name[dl] == ':') { *p = f->next; free(f->name); free(f->data); free(f); }
        else p = &f->next;
    }
}

/* A file as a definite-length block reply. */
static void sendBlock(Instr *in, File *f) {
    char len[32], head[32];
    snprintf(len, sizeof(len), "%zu", f->len);
    size_t h = (size_t)snprintf(head, sizeof(head), "#%zu%s", strlen(len), len);
    room(in, h + f->len + 1);
    memcpy(in->out + in->outLen, head, h); memcpy(in->out + in->outLen + h, f->data, f->len);
    in->outLen += h + f->len; in->out[in->outLen++] = '\n';
}

/* MMEM:DATA? "<name>": the file as a definite-length block; MMEM:DEL "<name>" removes it. */
static void sendFile(Instr *in, const char *args, int remove) {
    char name[1100]; filePath(in, args, "", name, sizeof(name));
    File **p = &in->files;
    while (*p && strcasecmp((*p)->name, name) != 0) p = &(*p)->next;
    if (!*p) { pushError(in, "-256,\"File name not found\""); return; }
    File *f = *p;
    if (remove) { *p = f->next; free(f->name); free(f->data); free(f); return; }
    sendBlock(in, f);
}

/* The screen: the stand-in draws none, so a stored screen or a hardcopy is a blank (black) image of
   SCREEN_W x SCREEN_H pixels, written by code in the format asked. */
#define SCREEN_W 32   /* picked */
#define SCREEN_H 24   /* picked */
static unsigned char *le(unsigned char *p, unsigned v, int n) { for (int k = 0; k < n; k++) *p++ = (unsigned char)(v >> 8 * k); return p; }
static unsigned char *be(unsigned char *p, unsigned v) { for (int k = 3; k >= 0; k--) *p++ = (unsigned char)(v >> 8 * k); return p; }

/* BMP: 24 bits a pixel, uncompressed (as HCIMAG COL and HCCMPRS OFF ask), rows of a multiple of 4 bytes. */
static size_t bmpImage(unsigned char *b) {
    unsigned row = (SCREEN_W * 3 + 3) & ~3u, size = 54 + row * SCREEN_H;
    unsigned char *p = b; memset(b, 0, size);
    *p++ = 'B'; *p++ = 'M'; p = le(p, size, 4); p = le(p, 0, 4); p = le(p, 54, 4);
    p = le(p, 40, 4); p = le(p, SCREEN_W, 4); p = le(p, SCREEN_H, 4); p = le(p, 1, 2); p = le(p, 24, 2);
    p = le(p, 0, 4); p = le(p, row * SCREEN_H, 4); p = le(p, 2835, 4); p = le(p, 2835, 4);
    return size;
}

/* PNG: 8-bit RGB, its pixels in one stored (uncompressed) deflate block. */
static unsigned crc32(const unsigned char *p, size_t n) {
    unsigned c = 0xFFFFFFFFu;
    while (n--) { c ^= *p++; for (int k = 0; k < 8; k++) c = (c >> 1) ^ (0xEDB88320u & (0u - (c & 1))); }
    return ~c;
}
static unsigned char *pngChunk(unsigned char *p, const char *type, const unsigned char *data, unsigned n) {
    p = be(p, n); memcpy(p, type, 4); memmove(p + 4, data, n);
    unsigned crc = crc32(p, n + 4); return be(p + 4 + n, crc);
}
static size_t pngImage(unsigned char *b) {
    unsigned char ihdr[13], idat[8192], *p = ihdr, *q = idat;
    unsigned raw = SCREEN_H * (1 + SCREEN_W * 3), a = 1, d = 0;
    p = be(p, SCREEN_W); p = be(p, SCREEN_H); *p++ = 8; *p++ = 2; *p++ = 0; *p++ = 0; *p++ = 0;
    *q++ = 0x78; *q++ = 0x01; *q++ = 1; q = le(q, raw, 2); q = le(q, ~raw & 0xFFFF, 2);
    memset(q, 0, raw); q += raw;   /* each row: filter 0, then black pixels */
    for (unsigned k = 0; k < raw; k++) { a = a % 65521; d = (d + a) % 65521; }
    q = be(q, d << 16 | a);
    memcpy(b, "\x89PNG\r\n\x1a\n", 8);
    p = pngChunk(b + 8, "IHDR", ihdr, 13); p = pngChunk(p, "IDAT", idat, (unsigned)(q - idat)); p = pngChunk(p, "IEND", (const unsigned char *)"", 0);
    return (size_t)(p - b);
}

/* GIF: a 16-colour global table (the 48 bytes after the 13-byte header that the E44xxB and FSV drivers rewrite to
   reverse it), every pixel colour 0; the LZW codes (5 bits) are the pixels one by one, a clear code before every 8
   so that the code width never grows. */
static size_t gifImage(unsigned char *b) {
    unsigned char lzw[2048] = { 0 }, *p = b; size_t bits = 0;
    memcpy(p, "GIF89a", 6); p = le(p + 6, SCREEN_W, 2); p = le(p, SCREEN_H, 2); *p++ = 0xF3; *p++ = 0; *p++ = 0;
    memset(p, 0, 48); p += 48;
    *p++ = 0x2C; p = le(p, 0, 4); p = le(p, SCREEN_W, 2); p = le(p, SCREEN_H, 2); *p++ = 0; *p++ = 4;
    for (unsigned px = 0; px <= SCREEN_W * SCREEN_H; px++) {
        unsigned codes[2] = { 16, px < SCREEN_W * SCREEN_H ? 0u : 17u };   /* clear, then the pixel (end at the last) */
        for (int c = px % 8 ? 1 : 0; c < 2; c++)
            for (int k = 0; k < 5; k++, bits++) if (codes[c] >> k & 1) lzw[bits / 8] |= (unsigned char)(1 << bits % 8);
    }
    for (size_t at = 0, n = (bits + 7) / 8; at < n; at += 255) {
        size_t len = n - at < 255 ? n - at : 255;
        *p++ = (unsigned char)len; memcpy(p, lzw + at, len); p += len;
    }
    *p++ = 0; *p++ = 0x3B;
    return (size_t)(p - b);
}

/* MMEM:STOR:SCR "<file>": the screen kept as a file in the format of its extension (.PNG, .GIF, .BMP). */
static void storeScreen(Instr *in, const char *args) {
    char name[1100]; unsigned char img[8192]; size_t n;
    filePath(in, args, "", name, sizeof(name));
    const char *ext = strrchr(name, '.');
    if (ext && strcasecmp(ext, ".PNG") == 0) n = pngImage(img);
    else if (ext && strcasecmp(ext, ".GIF") == 0) n = gifImage(img);
    else if (ext && strcasecmp(ext, ".BMP") == 0) n = bmpImage(img);
    else { pushError(in, "-257,\"File name error\""); return; }
    putFile(in, name, img, n);
}

/* A hardcopy query (BMP?): the image as it is, no block header; it is the only reply waiting (each reply is read
   before the next query), so its length, not a line feed inside it, ends it. */
static void sendImage(Instr *in, const unsigned char *img, size_t n) {
    if (in->reading) in->outLen = in->outBlock = in->outPartial = in->reading = 0;
    if (in->outLen) { pushError(in, "-410,\"Query INTERRUPTED\""); return; }
    room(in, n + 1); memcpy(in->out, img, n); in->out[n] = '\n'; in->outLen = n + 1; in->outBlock = n;
}

/* MMEM:CAT? "<dir>", "<dir>:" or a path "C:\": bytes used, bytes free, then "name,BIN,size" for each file of the folder. */
static void catalog(Instr *in, const char *args) {
    char dir[512], text[8000]; unquote(args, dir, sizeof(dir));
    size_t used = 0, dl = strlen(dir), n;
    if (!dl || !strchr(":\\/", dir[dl - 1])) dir[dl++] = ':', dir[dl] = 0;
    for (File *f = in->files; f; f = f->next) used += f->len;
    n = (size_t)snprintf(text, sizeof(text), "%zu,%zu", used, (size_t)512000000 - used);
    for (File *f = in->files; f; f = f->next)
        if (strncasecmp(f->name, dir, dl) == 0 && !strpbrk(f->name + dl, "\\") && n < sizeof(text))
            n += (size_t)snprintf(text + n, sizeof(text) - n, ",\"%s,BIN,%zu\"", f->name + dl, f->len);
    reply(in, text);
}

static int isOn(const char *v) { return v && (strcasecmp(v, "ON") == 0 || strcmp(v, "1") == 0); }
static double number(Instr *in, const char *key, double dflt) { const char *v = getState(in, key); return v ? atof(v) : dflt; }

/* MMEM:STOR:RES:PTAB "<file>" while the peak table is on: a CSV file in the results folder of the current folder,
   as the X-series analyzers store it (a title, DATA, a blank line, then "<n>,<Hz>,<dBm>" a peak): the points of
   trace 1 (TRAC:DATA TRACE1,<dBm>,...) above the one before and not below the one after, in frequency order over
   the span (FREQ:STAR/STOP, or FREQ:CENT and FREQ:SPAN). */
static void storePeakTable(Instr *in, const char *args) {
    const char *trace = getState(in, "TRAC:DATA TRACE1");
    if (!isOn(getState(in, "CALC:MARK:PEAK:TABL:STAT")) || !trace) { pushError(in, "-221,\"Settings conflict\""); return; }
    double y[1024], start, stop; size_t n = 0, len; char *end, text[8000], name[1100];
    for (const char *p = trace; n < 1024; p = end + 1) { y[n++] = strtod(p, &end); if (*end != ',') break; }
    start = number(in, "FREQ:STAR", number(in, "FREQ:CENT", 0) - number(in, "FREQ:SPAN", 0) / 2);
    stop = number(in, "FREQ:STOP", number(in, "FREQ:CENT", 0) + number(in, "FREQ:SPAN", 0) / 2);
    len = (size_t)snprintf(text, sizeof(text), "Peak Table\r\nDATA\r\n\r\n");
    for (size_t k = 1, peak = 0; k + 1 < n && len + 100 < sizeof(text); k++)
        if (y[k] > y[k - 1] && y[k] >= y[k + 1])
            len += (size_t)snprintf(text + len, sizeof(text) - len, "%zu,%.10g,%.3f\r\n", ++peak, start + (stop - start) * k / (n - 1), y[k]);
    filePath(in, args, "results\\", name, sizeof(name));
    putFile(in, name, text, len);
}

/* MMEM:STOR:TRAC TRACE<n>|ALL,"<file>": the trace (each trace set, for ALL) as a line "TRACE<n>,<point>,...", lines
   joined by CR LF. */
static void storeTrace(Instr *in, char *args) {
    char text[8000], key[32], name[1100]; size_t len = 0; char *comma = strchr(args, ',');
    if (!comma) { pushError(in, "-109,\"Missing parameter\""); return; }
    *comma = 0; trim(args);
    for (int t = 1; t <= 6; t++) {
        snprintf(key, sizeof(key), "TRACE%d", t);
        const char *v; char k2[64]; snprintf(k2, sizeof(k2), "TRAC:DATA %s", key);
        if ((strcasecmp(args, "ALL") == 0 || strcasecmp(args, key) == 0) && (v = getState(in, k2)) && len + strlen(v) + 20 < sizeof(text))
            len += (size_t)snprintf(text + len, sizeof(text) - len, "%s%s,%s", len ? "\r\n" : "", key, v);
    }
    filePath(in, comma + 1, "", name, sizeof(name));
    putFile(in, name, text, len);
}

/* What the digital analysis captures: the source's ARB waveform (big-endian 16-bit I,Q pairs at the ARB clock),
   played at the source's level (the waveform's mean power over the file) and frequency, heard at the front end's
   frequency within the analysis bandwidth; the burst is where the envelope is within 20 dB of its peak. */
typedef struct { double *i, *q, *p; size_t n, b0, b1; double fs, offsetHz, dbOffset, sps; } Capture;

static int capture(Instr *in, Capture *c) {
    const char *out = getState(in, "OUTP"), *wave = getState(in, "RAD:ARB:WAV");
    if (!out) out = getState(in, "OUTP:STAT");
    if (!isOn(out) || !isOn(getState(in, "RAD:ARB:STAT")) || !wave) return 0;
    char name[512]; unquote(wave, name, sizeof(name));
    File *f = findFile(in, name);
    c->fs = number(in, "RAD:ARB:CLOC:SRAT", 0);
    c->offsetHz = number(in, "FREQ", 0) - number(in, "DIAG:HW:FEA:FREQ", 0);
    if (!f || f->len < 8 || c->fs <= 0 || fabs(c->offsetHz) > number(in, "DIAG:HW:DAP:BAND", 1e9) / 2) return 0;
    c->n = f->len / 4; c->sps = c->fs * 1e-6;
    c->i = malloc(c->n * sizeof(double)); c->q = malloc(c->n * sizeof(double)); c->p = malloc(c->n * sizeof(double));
    double mean = 0, peak = 0;
    for (size_t k = 0; k < c->n; k++) {
        const unsigned char *d = f->data + 4 * k;
        c->i[k] = (short)(d[0] << 8 | d[1]); c->q[k] = (short)(d[2] << 8 | d[3]);
        c->p[k] = c->i[k] * c->i[k] + c->q[k] * c->q[k]; mean += c->p[k] / c->n;
        if (c->p[k] > peak) peak = c->p[k];
    }
    if (peak == 0) { free(c->i); free(c->q); free(c->p); return 0; }
    for (c->b0 = 0; c->p[c->b0] < peak / 100; c->b0++) {}
    for (c->b1 = c->n; c->p[c->b1 - 1] < peak / 100; c->b1--) {}
    c->dbOffset = number(in, "POW", 0) - 10 * log10(mean)
        + (isOn(getState(in, "CORR:LOSS:STAT")) ? number(in, "CORR:LOSS:FIX", 0) : 0);
    return 1;
}

/* Power (dBm at the DUT, the fixed loss added back) over [a, b) of the span, a and b in percent. */
static void power(Capture *c, size_t from, size_t to, double a, double b, double *avg, double *peak) {
    size_t k0 = from + (size_t)((to - from) * a / 100), k1 = from + (size_t)((to - from) * b / 100);
    double sum = 0, max = 0;
    for (size_t k = k0; k < k1; k++) { sum += c->p[k]; if (c->p[k] > max) max = c->p[k]; }
    *avg = 10 * log10(sum / (k1 > k0 ? k1 - k0 : 1)) + c->dbOffset; *peak = 10 * log10(max) + c->dbOffset;
}

/* Instantaneous frequency (Hz) at sample k, from its phase step to the next sample. */
static double freqAt(Capture *c, size_t k) {
    double re = c->i[k + 1] * c->i[k] + c->q[k + 1] * c->q[k], im = c->q[k + 1] * c->i[k] - c->i[k + 1] * c->q[k];
    return atan2(im, re) * c->fs / (2 * M_PI);
}
static double meanFreq(Capture *c, size_t from, size_t to) {
    double sum = 0; size_t n = 0;
    for (size_t k = from; k < to && k + 1 < c->b1; k++, n++) sum += freqAt(c, k);
    return n ? sum / n + c->offsetHz : c->offsetHz;
}

/* One measurement on a new capture; the numbers go to DIAG:HW:DAP:READ:<m> (as the N4010A reads them, a status 0
   first). Basic rate at 1 Msymbol/s: the preamble is the burst's first 4 us; an EDR packet (DAP:PACK:BT EDR_...)
   switches to DPSK 131 us in (access code, header, guard). */
static void dapMeasure(Instr *in, const char *m, char *args) {
    clearState(in, "DIAG:HW:DAP:READ:");
    if (strcmp(m, "RES") == 0) return;
    Capture c; char r[512], key[1100];
    double a[4] = { 0, 100, 0, 100 };
    sscanf(args, "%lf,%lf,%lf,%lf", &a[0], &a[1], &a[2], &a[3]);
    if (!capture(in, &c)) { pushError(in, "-230,\"Data corrupt or stale\""); return; }
    size_t pre = c.b0 + (size_t)(4 * c.sps), dpsk = c.b0 + (size_t)(131 * c.sps);
    const char *pack = getState(in, "DIAG:HW:DAP:PACK:BT");
    int edr = pack && strncasecmp(pack, "EDR", 3) == 0 && dpsk + 2 * c.sps < c.b1;
    double initial = meanFreq(&c, c.b0, pre), avg, peak, avg2, peak2;
    r[0] = 0;
    if (strcmp(m, "BT:OPOW") == 0) { power(&c, c.b0, c.b1, a[0], a[1], &avg, &peak); snprintf(r, sizeof(r), "0,%.6f,%.6f", peak, avg); }
    else if (strcmp(m, "BT:EDR:RPOW") == 0 && edr) {
        power(&c, c.b0, dpsk - (size_t)(5 * c.sps), a[0], a[1], &avg, &peak); power(&c, dpsk, c.b1, a[2], a[3], &avg2, &peak2);
        snprintf(r, sizeof(r), "0,%.6f,%.6f,%.6f", avg, avg2, avg2 - avg);
    }
    else if (strcmp(m, "BT:ICFT") == 0) snprintf(r, sizeof(r), "0,%.3f", initial);
    else if (strcmp(m, "BT:MCH") == 0) {
        /* each bit's frequency (over its middle half) against the mean of its 8-bit block: max, min, average
           (DF1 and DF2 alike) */
        double max = 0, min = 1e12, sum = 0; size_t n = 0, bit = (size_t)c.sps;
        for (size_t b = c.b0; b + 8 * bit <= c.b1; b += 8 * bit) {
            double block = meanFreq(&c, b, b + 8 * bit);
            for (size_t k = b; k < b + 8 * bit; k += bit, n++) {
                double d = fabs(meanFreq(&c, k + bit / 4, k + 3 * bit / 4) - block);
                sum += d;
                if (d > max) max = d;
                if (d < min) min = d;
            }
        }
        if (!n) n = 1;
        snprintf(r, sizeof(r), "0,%.3f,%.3f,%.3f", max, min, sum / n);
        snprintf(key, sizeof(key), "DIAG:HW:DAP:READ:%s:DF1", m); setState(in, key, r);
        snprintf(key, sizeof(key), "DIAG:HW:DAP:READ:%s:DF2", m);
    }
    else if (strcmp(m, "BT:CFDR") == 0) {
        /* drift: the 10-bit group after the preamble farthest from the preamble's frequency; rate: the largest change
           between groups 50 us apart */
        double g[4096], drift = 0, rate = 0; size_t n = 0;
        for (size_t k = pre; k + (size_t)(10 * c.sps) <= c.b1 && n < 4096; k += (size_t)(10 * c.sps)) g[n++] = meanFreq(&c, k, k + (size_t)(10 * c.sps));
        for (size_t k = 0; k < n; k++) {
            if (fabs(g[k] - initial) > fabs(drift)) drift = g[k] - initial;
            if (k >= 5 && fabs(g[k] - g[k - 5]) > fabs(rate)) rate = g[k] - g[k - 5];
        }
        snprintf(r, sizeof(r), "0,%.3f,%.3f,%.3f", initial, drift, rate);
    }
    else if (strcmp(m, "BT:EDR:CFSM") == 0 && edr) {
        /* DPSK symbols at their centres: each one's phase step against the nearest multiple of pi/4; per 50-symbol
           block the mean phase error (frequency error, omega o) is taken out and the differential error vector's rms
           is the block's DEVM */
        double wo = 0, devmSum = 0, devmPeak = 0; size_t blocks = 0;
        for (double t0 = dpsk + c.sps / 2; t0 + c.sps < c.b1; t0 += 50 * c.sps, blocks++) {
            double e[50], mag[50], phase = 0, norm = 0, sq = 0; int n = 0;
            for (double t = t0 + c.sps; t < c.b1 && n < 50; t += c.sps, n++) {
                size_t k = (size_t)t, j = (size_t)(t - c.sps);
                double re = c.i[k] * c.i[j] + c.q[k] * c.q[j], im = c.q[k] * c.i[j] - c.i[k] * c.q[j], step = atan2(im, re);
                e[n] = step - round(step / (M_PI / 4)) * (M_PI / 4); mag[n] = sqrt(re * re + im * im);
                phase += e[n]; norm += mag[n];
            }
            phase /= n; norm /= n;
            for (int k = 0; k < n; k++) {
                double x = mag[k] / norm * cos(e[k] - phase) - 1, y = mag[k] / norm * sin(e[k] - phase), v = sqrt(x * x + y * y);
                sq += v * v / n; if (v > devmPeak) devmPeak = v;
            }
            double fo = phase / (2 * M_PI * 1e-6);
            if (fabs(fo) > fabs(wo)) wo = fo;
            devmSum += sqrt(sq);
        }
        snprintf(r, sizeof(r), "0,%.3f,%.3f,%.3f,%.4f,%.4f", initial, wo, initial + wo, 100 * devmSum / blocks, 100 * devmPeak);
    }
    free(c.i); free(c.q); free(c.p);
    if (!r[0]) { pushError(in, "-221,\"Settings conflict\""); return; }
    if (strcmp(m, "BT:MCH") != 0) snprintf(key, sizeof(key), "DIAG:HW:DAP:READ:%s", m);
    setState(in, key, r);
}

/* The headers that read the error queue: one ending in SYST:ERR, SYST:ERR:NEXT or SYST:ERR:ALL; ERR:ALL; ERR or a
   subsystem's ERR (LitePoint ":QCOM:WLAN:ERR?"), unless written to. whole: 0 any ending, 1 the whole key, 2 the whole key
   or its last node. */
static int errorQuery(Instr *in, const char *key) {
    static const struct { const char *suffix; int whole, unlessWritten; } forms[] = {
        { "SYST:ERR", 0, 0 }, { "SYST:ERR:NEXT", 0, 0 }, { "SYST:ERR:ALL", 0, 0 }, { "ERR:ALL", 1, 0 }, { "ERR", 2, 1 } };
    size_t kl = strlen(key);
    for (size_t f = 0; f < sizeof(forms) / sizeof(forms[0]); f++) {
        size_t sl = strlen(forms[f].suffix);
        if (kl < sl || strcmp(key + kl - sl, forms[f].suffix) != 0) continue;
        if (forms[f].whole && kl > sl && (forms[f].whole == 1 || key[kl - sl - 1] != ':')) continue;
        if (!forms[f].unlessWritten || !getState(in, key)) return 1;
    }
    return 0;
}

/* A Watlow F4 behind an ICS 4899 GPIB-to-Modbus bridge: "W <register>, <value>" writes a register, "R <register>, <count>"
   answers count registers from it, joined by ','. The registers mean what they mean to the F4 (as in
   stubs/SerialInstruments/WatlowF4.cs): 100 input 1 (the chamber), 108 input 3, 300 set point 1, 602 and 603 its limits
   are temperatures, kept in Celsius and passed as whole numbers in the units of 901 (0 Fahrenheit, 1 Celsius) with the
   decimal places of 606 (Celsius and tenths until written); others are kept as written. A register never written answers
   nothing (the bench writes the inputs and limits the chamber has). */
static const char *f4Register(Instr *in, int r) {
    char key[32]; snprintf(key, sizeof(key), "F4 %d", r);
    const char *v = getState(in, key);
    return v ? v : (r == 606 || r == 901) ? "1" : NULL;
}
static int f4Temperature(int r) { return r == 100 || r == 108 || r == 300 || r == 602 || r == 603; }
static void watlowF4(Instr *in, int write, const char *args) {
    int r = atoi(args), celsius = atoi(f4Register(in, 901));
    const char *comma = strchr(args, ',');
    double n = comma ? atof(comma + 1) : 1, scale = pow(10, atoi(f4Register(in, 606)));
    char key[32], text[1024] = "";
    if (write) {
        if (f4Temperature(r)) { n /= scale; if (!celsius) n = (n - 32) * 5 / 9; }
        snprintf(key, sizeof(key), "F4 %d", r); snprintf(text, sizeof(text), "%.12g", n); setState(in, key, text);
        return;
    }
    for (int k = 0; k < (int)n; k++) {
        const char *v = f4Register(in, r + k);
        if (!v) { pushError(in, "-222,\"Data out of range\""); return; }
        double d = atof(v);
        if (f4Temperature(r + k)) d = round((celsius ? d : d * 9 / 5 + 32) * scale);
        snprintf(text + strlen(text), sizeof(text) - strlen(text), "%s%.12g", k ? "," : "", d);
    }
    reply(in, text);
}

/* A Watlow 942 behind a Synergy 488 GPIB bridge: "= <name> <value>" sets a parameter ("= SP1 25" set point 1; the bench
   gives the process input as "= C1 23.4"), "? <name>" answers it. */
static void watlow942(Instr *in, int query, char *args) {
    char name[64]; snprintf(name, sizeof(name), "%.*s", (int)strcspn(args, " \t"), args);
    for (char *c = name; *c; c++) *c = (char)toupper((unsigned char)*c);
    if (!query) { char *v = args + strlen(name); trim(v); setState(in, name, v); return; }
    const char *v = getState(in, name);
    if (!v) { pushError(in, "-113,\"Undefined header\""); return; }
    reply(in, v);
}

/* An 11713B/C's paths: ROUT:CLOS (@<channel>,...) and ROUT:OPEN close and open each channel of the list, ROUT:CLOS:ALL and
   ROUT:OPEN:ALL every channel; ROUT:CLOS? and ROUT:OPEN? (@<channel>,...) answer 1 or 0 for each, from what was written
   (a channel never written is open: picked). */
static void route(Instr *in, const char *key, int query, const char *args) {
    int close = key[5] == 'C';
    char list[512], text[1024] = "", k2[600];
    const char *at = strstr(args, "(@"), *v;
    if (!query && key[9]) { clearState(in, "ROUT:CLOS (@"); setState(in, "ROUT:CLOS:ALL", close ? "1" : "0"); return; }
    if (key[9] || !at) { pushError(in, "-109,\"Missing parameter\""); return; }
    snprintf(list, sizeof(list), "%.*s", (int)strcspn(at + 2, ")"), at + 2);
    char *save = NULL;
    for (char *ch = strtok_r(list, ", ", &save); ch; ch = strtok_r(NULL, ", ", &save)) {
        snprintf(k2, sizeof(k2), "ROUT:CLOS (@%s)", ch);
        if (!query) { setState(in, k2, close ? "1" : "0"); continue; }
        int closed = ((v = getState(in, k2)) || (v = getState(in, "ROUT:CLOS:ALL"))) && *v == '1';
        snprintf(text + strlen(text), sizeof(text) - strlen(text), "%s%d", *text ? "," : "", close ? closed : !closed);
    }
    if (query) reply(in, text);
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
    /* a query mark set apart from its header ("SWE:TIME ?", as the R&S FSQ3 driver asks) is that header's query */
    if (!query && strcmp(args, "?") == 0) { query = 1; args[0] = 0; }
    shortForm(hdr, key);

    if (strcmp(key, "*CLS") == 0) { in->errors[0] = 0; in->esr = 0; in->stb = 0; return; }
    /* *OPC sets the operation-complete bit (bit 0) of *ESR? at once, as nothing is pending; reading clears it */
    if (!query && strcmp(key, "*OPC") == 0) { in->esr |= 1; return; }
    if (query && strcmp(key, "*ESR") == 0) { char v[8]; snprintf(v, sizeof(v), "%u", in->esr); in->esr = 0; reply(in, v); return; }
    size_t kl = strlen(key);
    /* *OPC? and a subsystem's OPC? (LitePoint ":QCOM:WLAN:SYST:OPC?") */
    if (query && (strcmp(key, "*OPC") == 0 || (kl >= 4 && strcmp(key + kl - 4, ":OPC") == 0))) { reply(in, "1"); return; }
    /* status byte: bit 2 (4) set while the error queue holds entries, and the bits a 437B-language meter sets */
    if (query && strcmp(key, "*STB") == 0) { char v[8]; snprintf(v, sizeof(v), "%u", (in->errors[0] ? 4u : 0u) | in->stb); reply(in, v); return; }
    if (query && errorQuery(in, key)) {
        int all = key[kl - 1] == 'L';
        if (!in->errors[0]) { reply(in, replyForm(in) & PLUS_NO_ERROR ? "+0,\"No error\"" : "0,\"No error\""); return; }
        if (all) { for (char *c = in->errors; *c; c++) if (*c == ';') *c = ','; reply(in, in->errors); in->errors[0] = 0; return; }
        char *semi = strchr(in->errors, ';');
        if (semi) { *semi = 0; reply(in, in->errors); memmove(in->errors, semi + 1, strlen(semi + 1) + 1); }
        else { reply(in, in->errors); in->errors[0] = 0; }
        return;
    }
    if (query && strcmp(key, "MMEM:CAT") == 0) { catalog(in, args); return; }
    if (!query && strcmp(key, "MMEM:DATA") == 0 && in->block) { keepFile(in, args); return; }
    if ((query && strcmp(key, "MMEM:DATA") == 0) || (!query && strcmp(key, "MMEM:DEL") == 0)) { sendFile(in, args, !query); return; }
    if (!query && strcmp(key, "MMEM:STOR:RES:PTAB") == 0) { storePeakTable(in, args); return; }
    if (!query && strcmp(key, "MMEM:STOR:TRAC") == 0) { storeTrace(in, args); return; }
    if (!query && strcmp(key, "MMEM:STOR:SCR") == 0) { storeScreen(in, args); return; }
    if (query && strcmp(key, "BMP") == 0) { unsigned char img[8192]; sendImage(in, img, bmpImage(img)); return; }
    if (!query && (strcmp(key, "MMEM:COPY") == 0 || strcmp(key, "MEM:COPY:NAME") == 0)) { copyFile(in, args); return; }
    if (!query && strncmp(key, "MMEM:DEL:", 9) == 0) { clearFolder(in, strrchr(hdr, ':') + 1); return; }
    /* CAPT:SEGM<n>:STOR '<file>' (LitePoint): the segment's capture kept as that file ('/Capture/x' is \Capture\x); what
       the segment captured is the block the bench wrote under CAPT:SEGM<n> (picked) */
    if (!query && strncmp(key, "CAPT:SEGM", 9) == 0 && strlen(key) > 5 && strcmp(key + strlen(key) - 5, ":STOR") == 0) {
        char segment[1100], name[1100]; snprintf(segment, sizeof(segment), "\001%.*s", (int)(strlen(key) - 5), key);
        File *f = findFile(in, segment);
        if (!f) { pushError(in, "-230,\"Data corrupt or stale\""); return; }
        for (char *c = args; *c; c++) if (*c == '/') *c = '\\';
        filePath(in, args, "", name, sizeof(name));
        putFile(in, name, f->data, f->len);
        return;
    }
    /* the current folder: the root until MMEM:CDIR names one */
    if (query && strcmp(key, "MMEM:CDIR") == 0 && !getState(in, key)) { reply(in, "\"\""); return; }
    /* a block written under another header (the bench's "TRAC:IQ:DATA:MEM #<n><length><bytes>": what the instrument
       captured) is kept as a file of its own, and the header's query answers it as a block */
    char blockName[1100]; snprintf(blockName, sizeof(blockName), "\001%s", key);
    if (!query && in->block && !*args) { putFile(in, blockName, in->block, in->blockLen); return; }
    if (query && findFile(in, blockName)) { sendBlock(in, findFile(in, blockName)); return; }
    /* HP 437B-language power meters (HP 437B, Giga-tronics 8541C): TR1, TR2 and TR3 trigger a reading, which takes the
       place of what waits to be read, as the reply to a query takes the place of an unread reading (the meter's output
       buffer holds one message); the reading is the power at the sensor (FETC, as the bench sets it for every meter).
       PKH answers the highest reading since the last PKH and starts the peak hold over. */
    if (!query && (strcmp(key, "TR1") == 0 || strcmp(key, "TR2") == 0 || strcmp(key, "TR3") == 0)) {
        const char *p = getState(in, "FETC"), *peak = getState(in, "PKH");
        if (!p) { pushError(in, "-230,\"Data corrupt or stale\""); return; }
        in->reading = 1; reply(in, p); in->reading = 1;
        if (!peak || atof(p) > atof(peak)) setState(in, "PKH", p);
        return;
    }
    if (!query && strcmp(key, "PKH") == 0) {
        const char *peak = getState(in, "PKH");
        if (!peak) { pushError(in, "-230,\"Data corrupt or stale\""); return; }
        reply(in, peak); clearState(in, "PKH");
        return;
    }
    /* 437B-language zero and calibration: CS clears the status byte, ZE zeroes the sensor, CL then EN calibrates it;
       each is done at once and sets bit 1 (2) of the status byte, which the drivers poll (*STB?) as done. AE runs the
       commands that follow it ("AE ZE", "AE CL EN": the Giga-tronics 8541C). */
    if (!query && strcmp(key, "CS") == 0) { in->stb = 0; return; }
    if (!query && (strcmp(key, "ZE") == 0 || (strcmp(key, "EN") == 0 && in->calibrating))) { in->stb |= 2; in->calibrating = 0; return; }
    if (!query && strcmp(key, "CL") == 0) { in->calibrating = 1; return; }
    if (!query && strcmp(key, "AE") == 0) {
        char *save = NULL;
        for (char *w = strtok_r(args, " \t", &save); w; w = strtok_r(NULL, " \t", &save)) executeUnit(in, w);
        return;
    }
    /* measurements (R&S CMW): INIT:<node> runs the measurement of that node, which completes at once (RDY), or repeats
       until stopped (RUN) when CONF:<node>:REP CONT is set; STOP:<node> halts it with its results (RDY), ABOR:<node>
       ends it (OFF); FETC:<node>:STAT? tells the state, OFF before any INIT. A result (FETC:<node>:<result>?) answers
       what the bench wrote as that result, reliability indicator first, as measured; READ:<node>:<result>? answers what
       the bench wrote under READ, else as FETC does. */
    if (!query && !*args && (strncmp(key, "INIT:", 5) == 0 || strncmp(key, "STOP:", 5) == 0 || strncmp(key, "ABOR:", 5) == 0)) {
        char k2[1100]; snprintf(k2, sizeof(k2), "CONF:%s:REP", key + 5);
        const char *rep = getState(in, k2);
        const char *state = key[0] == 'A' ? "OFF" : key[0] == 'I' && rep && strncasecmp(rep, "CONT", 4) == 0 ? "RUN" : "RDY";
        snprintf(k2, sizeof(k2), "FETC:%s:STAT", key + 5); setState(in, k2, state);
    }
    if (query && strncmp(key, "READ:", 5) == 0 && !getState(in, key)) memcpy(key, "FETC", 4);
    if (query && strncmp(key, "FETC:", 5) == 0 && kl > 10 && strcmp(key + kl - 5, ":STAT") == 0 && !getState(in, key)) { reply(in, "OFF"); return; }
    int form = replyForm(in);
    if ((form & ROUTE) && (strncmp(key, "ROUT:CLOS", 9) == 0 || strncmp(key, "ROUT:OPEN", 9) == 0) && (!key[9] || strcmp(key + 9, ":ALL") == 0)) {
        route(in, key, query, args); return;
    }
    if ((form & ICS4899) && (strcmp(key, "W") == 0 || strcmp(key, "R") == 0)) { watlowF4(in, key[0] == 'W', args); return; }
    if ((form & WATLOW942) && (strcmp(key, "=") == 0 || (query && !*key))) { watlow942(in, query, args); return; }
    if (query) {
        const char *h0 = hdr[0] == ':' ? hdr + 1 : hdr;
        char k2[3072];
        if (*args) snprintf(k2, sizeof(k2), "%s %s", key, args); else snprintf(k2, sizeof(k2), "%s", key);
        const char *v = getState(in, k2);
        char *comma = strchr(args, ',');
        if (!v && comma) {   /* "HEADER? a,b" answers what followed "a,b," in the last "HEADER a,b,..." write */
            size_t rl = strlen(comma + 1);
            snprintf(k2, sizeof(k2), "%s %.*s", key, (int)(comma - args), args);
            v = getState(in, k2);
            if (v && strncmp(v, comma + 1, rl) == 0 && v[rl] == ',') v += rl + 1; else v = NULL;
        }
        if (!v && strcmp(key, "*IDN") == 0) { char idn[600]; snprintf(idn, sizeof(idn), "Stand-in,VISA instrument,%s,1.0", in->resource); reply(in, idn); return; }
        if (!v && (form & MARCONI) && !*args) {
            /* a Marconi node answers the settings it holds in the instrument's order, then whether it is on:
               ":CFRQ:VALUE 100000000;INC 25000", ":RFLV:UNITS DBM;TYPE PD;VALUE -10;INC 1;ON", ":MOD:ON" */
            static const char *const fields[] = { "UNITS", "TYPE", "VALUE", "INC", "ON", "OFF" };
            char node[4096], field[16]; size_t n = (size_t)snprintf(node, sizeof(node), ":%s:", h0), first = n;
            for (size_t f = 0; f < sizeof(fields) / sizeof(fields[0]); f++) {
                shortForm(fields[f], field); snprintf(k2, sizeof(k2), "%s:%s", key, field);
                if ((v = getState(in, k2)) && n < sizeof(node))
                    n += (size_t)snprintf(node + n, sizeof(node) - n, "%s%s%s%s", n > first ? ";" : "", fields[f], *v ? " " : "", v);
            }
            if (n > first) { reply(in, node); return; }
            v = NULL;
        }
        if (!v) { pushError(in, "-113,\"Undefined header\""); return; }
        if ((form & BOOL_NUM) && (strcasecmp(v, "ON") == 0 || strcasecmp(v, "OFF") == 0)) v = strcasecmp(v, "ON") == 0 ? "1" : "0";
        if ((form & (ECHO | MARCONI)) && key[0] != '*') {
            /* the reply names its header: "V1 12.000" (TTi), ":MODE FM" (Marconi) */
            char echo[3072]; snprintf(echo, sizeof(echo), "%s%s %s", form & MARCONI ? ":" : "", h0, v); reply(in, echo);
            return;
        }
        reply(in, v);
        return;
    }
    baseUnit(args);
    if (form & MARCONI) {
        /* a number written to a node is its value ("RFLV -10" is RFLV:VALUE -10); switching it on or off ("RFLV:ON")
           undoes the other */
        char *end, *colon = strrchr(key, ':'), other[1100]; strtod(args, &end);
        if (*args && !*end && !colon && key[0] != '*') strcat(key, ":VAL");
        if (!*args && colon && (strcmp(colon, ":ON") == 0 || strcmp(colon, ":OFF") == 0)) {
            snprintf(other, sizeof(other), "%.*s:%s", (int)(colon - key), key, colon[2] == 'N' ? "OFF" : "ON");
            clearState(in, other);
        }
    }
    setState(in, key, args);
    /* CONF:<measurement>[:...] chooses the measurement that CONF? names */
    if (strncmp(key, "CONF:", 5) == 0) { char m[64]; snprintf(m, sizeof(m), "%.*s", (int)strcspn(key + 5, ":"), key + 5); setState(in, "CONF", m); }
    if (strncmp(key, "DIAG:HW:DAP:MEAS:", 17) == 0) dapMeasure(in, key + 17, args);
    char *comma = strchr(args, ','), *list = NULL;
    for (char *l = strstr(args, "(@"); l; l = strstr(l + 1, "(@")) list = l;
    char *before = list; while (before && before > args && before[-1] == ' ') before--;
    if (list && before > args && before[-1] == ',') {
        /* a channel list last ("VOLT 3.3,(@1)") sets those channels: "VOLT? (@1)" answers 3.3 */
        char k2[3072], v[2048];
        snprintf(v, sizeof(v), "%.*s", (int)(before - 1 - args), args); trim(v);
        snprintf(k2, sizeof(k2), "%s %s", key, list);
        setState(in, k2, v);
    }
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
    /* the bytes of replies waiting to be read */
    if (name == VI_ATTR_ASRL_AVAIL_NUM && !s->isRM) { *value = (unsigned)s->instr->outLen; return VI_SUCCESS; }
    for (int i = 0; i < s->nattr; i++) if (s->names[i] == name) { *value = s->values[i]; return VI_SUCCESS; }
    return VI_ERROR_INV_OBJECT;
}

static unsigned attribute(Session *s, unsigned name, unsigned dflt) {
    for (int i = 0; i < s->nattr; i++) if (s->names[i] == name) return s->values[i];
    return dflt;
}

static void append(Instr *in, unsigned char b) {
    if (in->inLen + 2 > in->inCap) { in->inCap = in->inCap ? in->inCap * 2 : 4096; in->in = realloc(in->in, in->inCap); }
    in->in[in->inLen++] = (char)b;
}

/* After a digit: does the message end in a block header "#<n><n digits>"? Then the next bytes are the block. */
static void blockHeader(Instr *in) {
    size_t p = in->inLen;
    while (p > in->scanFrom && in->in[p - 1] != '#') p--;
    if (p == in->scanFrom || p >= in->inLen || in->in[p] < '1' || in->in[p] > '9') return;
    int quotes = 0; for (size_t k = in->scanFrom; k < p; k++) quotes += in->in[k] == '"';
    if (quotes % 2) return;
    size_t n = (size_t)(in->in[p] - '0');
    if (in->inLen != p + 1 + n) return;
    for (size_t k = p + 1; k < in->inLen; k++) if (!isdigit((unsigned char)in->in[k])) return;
    char len[10]; memcpy(len, in->in + p + 1, n); len[n] = 0;
    in->blockAt = p - 1; in->blockData = in->inLen; in->blockLen = in->blockLeft = strtoul(len, NULL, 10);
    if (!in->blockLeft) in->scanFrom = in->inLen;
}

static void endMessage(Instr *in) {
    append(in, 0); in->inLen--;
    if (in->blockAt) { in->block = (unsigned char *)in->in + in->blockData; in->blockLen = in->inLen - in->blockData < in->blockLen ? in->inLen - in->blockData : in->blockLen; in->in[in->blockAt] = 0; }
    /* a reply left unread when the next message comes is dropped, and Query INTERRUPTED queued (IEEE 488.2); a meter's
       reading waits until a reply takes its place, and a line end alone is no message */
    if (in->outLen && !in->reading && in->in[strspn(in->in, " \t\r")]) { in->outLen = in->outBlock = in->outPartial = 0; pushError(in, "-410,\"Query INTERRUPTED\""); }
    execute(in, in->in);
    in->inLen = in->scanFrom = in->blockAt = in->blockLeft = 0; in->block = NULL;
}

int viWrite(unsigned vi, const unsigned char *buf, unsigned count, unsigned *written) {
    Session *s = get(vi);
    if (!s || s->isRM) return VI_ERROR_INV_OBJECT;
    Instr *in = s->instr;
    for (unsigned i = 0; i < count; i++) {
        if (in->blockLeft) { append(in, buf[i]); if (!--in->blockLeft) in->scanFrom = in->inLen; }
        else if (buf[i] == '\n') endMessage(in);
        else { append(in, buf[i]); if (isdigit(buf[i])) blockHeader(in); }
    }
    /* A write ends its message when END goes with its last byte (VI_ATTR_SEND_END_EN, on by default). */
    if (in->inLen > 0 && attribute(s, VI_ATTR_SEND_END_EN, 1)) endMessage(in);
    *written = count;
    return VI_SUCCESS;
}

int viRead(unsigned vi, unsigned char *buf, unsigned count, unsigned *got) {
    Session *s = get(vi);
    *got = 0;
    if (!s || s->isRM) return VI_ERROR_INV_OBJECT;
    Instr *in = s->instr;
    if (in->outLen == 0) return VI_ERROR_TMO;
    /* a reply ends at its line feed; one that is a definite-length block ends at the line feed after the block */
    if (!in->outPartial && in->out[0] == '#' && in->out[1] > '0' && in->out[1] <= '9') {
        char len[10]; size_t d = (size_t)(in->out[1] - '0');
        memcpy(len, in->out + 2, d); len[d] = 0; in->outBlock = 2 + d + strtoul(len, NULL, 10);
    }
    size_t line = in->outBlock < in->outLen ? in->outBlock : in->outLen;
    while (line < in->outLen && in->out[line] != '\n') line++;
    size_t n = line + 1, skip = 0;   /* the reply and its line feed */
    int status = VI_SUCCESS_TERM_CHAR;
    if (!in->outBlock && (replyForm(in) & END_ONLY)) { n = line; skip = 1; status = VI_SUCCESS; }   /* END alone ends it */
    if (n > count) { n = count; skip = 0; status = VI_SUCCESS_MAX_CNT; }
    memcpy(buf, in->out, n);
    memmove(in->out, in->out + n + skip, in->outLen - n - skip); in->outLen -= n + skip;
    in->outBlock = in->outBlock > n ? in->outBlock - n : 0; in->outPartial = status == VI_SUCCESS_MAX_CNT;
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
