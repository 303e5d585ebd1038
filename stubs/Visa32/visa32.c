/* Stand-in for the VISA library Visa32.dll (NI-VISA / Keysight IO Libraries): the calls
   RALNOZA.VISA.Visa32 makes through DllImport. Each resource string is one instrument that keeps
   the state its SCPI writes set ("HEADER value") and answers queries ("HEADER?") from it; a query
   with an argument ("HEADER? a") answers what followed "a," in the last "HEADER a,..." write.
   Headers compare in SCPI short form (SOURce = SOUR), an unknown query queues -113 and answers
   nothing, so the read times out; SYST:ERR?, a subsystem's ERR? not written to (LitePoint), SYST:ERR:ALL? and ERR:ALL? read the error queue, *CLS clears it, *STB? answers 4 while it holds errors.
   A number written with a unit is answered in the base unit (FREQ 2412MHz: FREQ? answers 2.412e+09).
   A message holds units joined by ';' (outside quotes), each run in turn; *OPC? and a subsystem's OPC? answer 1, as every
   command is complete when the next one is read. The no-error reply is 0,"No error" (R&S, Anritsu), or the text of the
   environment variable VISA32_NO_ERROR_REPLY when it is set (Keysight answers +0,"No error").
   A message ends at a line feed, or with the write while VI_ATTR_SEND_END_EN is on (the default); a definite-length
   block (#<n><length><bytes>) is taken whole, and what follows it in the message is dropped. MMEM:DATA "<dir>:<name>",<block>
   keeps a file in the instrument's memory, MMEM:CAT? "<dir>" lists that folder (used,free,"name,BIN,size",...).
   The N4010A's digital analysis (DIAG:HW:DAP:MEAS:<m>) captures the instrument's own source looped back to its input
   (see dapMeasure) and keeps its results for DIAG:HW:DAP:READ:<m>?. */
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

/* MMEM:DATA "<dir>:<name>",<block>: the file is kept (replacing one of that name). */
static void keepFile(Instr *in, const char *args) {
    char name[512]; unquote(args, name, sizeof(name));
    File *f = findFile(in, name);
    if (!f) { f = calloc(1, sizeof(File)); f->name = dupstr(name); f->next = in->files; in->files = f; }
    free(f->data); f->data = malloc(in->blockLen + 1); memcpy(f->data, in->block, in->blockLen); f->len = in->blockLen;
}

/* MMEM:CAT? "<dir>": bytes used, bytes free, then "name,BIN,size" for each file of the folder. */
static void catalog(Instr *in, const char *args) {
    char dir[512], text[8000]; unquote(args, dir, sizeof(dir));
    size_t used = 0, dl = strlen(dir), n;
    for (File *f = in->files; f; f = f->next) used += f->len;
    n = (size_t)snprintf(text, sizeof(text), "%zu,%zu", used, (size_t)512000000 - used);
    for (File *f = in->files; f; f = f->next)
        if (strncasecmp(f->name, dir, dl) == 0 && f->name[dl] == ':' && n < sizeof(text))
            n += (size_t)snprintf(text + n, sizeof(text) - n, ",\"%s,BIN,%zu\"", f->name + dl + 1, f->len);
    reply(in, text);
}

static int isOn(const char *v) { return v && (strcasecmp(v, "ON") == 0 || strcmp(v, "1") == 0); }
static double number(Instr *in, const char *key, double dflt) { const char *v = getState(in, key); return v ? atof(v) : dflt; }

/* What the digital analysis captures: the source's ARB waveform (big-endian 16-bit I,Q pairs at the ARB clock),
   played at the source's level (the waveform's mean power over the file) and frequency, heard at the front end's
   frequency within the analysis bandwidth; the burst is where the envelope is within 20 dB of its peak. */
typedef struct { double *i, *q, *p; size_t n, b0, b1; double fs, offsetHz, dbOffset, sps; } Capture;

static int capture(Instr *in, Capture *c) {
    const char *out = getState(in, "OUTP"), *wave = getState(in, "SOUR:RAD:ARB:WAV");
    if (!out) out = getState(in, "OUTP:STAT");
    if (!isOn(out) || !isOn(getState(in, "SOUR:RAD:ARB:STAT")) || !wave) return 0;
    char name[512]; unquote(wave, name, sizeof(name));
    File *f = findFile(in, name);
    c->fs = number(in, "SOUR:RAD:ARB:CLOC:SRAT", 0);
    c->offsetHz = number(in, "SOUR:FREQ:FIX", 0) - number(in, "DIAG:HW:FEA:FREQ", 0);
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
    c->dbOffset = number(in, "SOUR:POW:LEV:IMM:AMPL", 0) - 10 * log10(mean)
        + (isOn(getState(in, "SENS:CORR:LOSS:STAT")) ? number(in, "SENS:CORR:LOSS:FIX", 0) : 0);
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
        const char *none = getenv("VISA32_NO_ERROR_REPLY");
        if (!in->errors[0]) { reply(in, none && *none ? none : "0,\"No error\""); return; }
        if (all) { for (char *c = in->errors; *c; c++) if (*c == ';') *c = ','; reply(in, in->errors); in->errors[0] = 0; return; }
        char *semi = strchr(in->errors, ';');
        if (semi) { *semi = 0; reply(in, in->errors); memmove(in->errors, semi + 1, strlen(semi + 1) + 1); }
        else { reply(in, in->errors); in->errors[0] = 0; }
        return;
    }
    if (query && strcmp(key, "MMEM:CAT") == 0) { catalog(in, args); return; }
    if (!query && strcmp(key, "MMEM:DATA") == 0 && in->block) { keepFile(in, args); return; }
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
    if (strncmp(key, "DIAG:HW:DAP:MEAS:", 17) == 0) dapMeasure(in, key + 17, args);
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
