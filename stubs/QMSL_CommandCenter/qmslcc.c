/* Stand-in for the native half of QMSL_CommandCenter.dll (the QMSL phone library behind the
 * ELBERIA.QMSL_CommandCenter managed classes) and for the phone it talks to. The phone keeps the
 * state the commands set (connection, modes, RFFE registers, EFS files, NV items, logs, F3 message filters, and the test
 * settings of its ANT, Bluetooth, FM, 802.15.4, GNSS, fingerprint, boot-mode and antenna tuner parts, and the
 * cellular FTM mode, band helper and LTE non-signaling call, the RF pages' transmit power override, offsets and
 * QEPROM rows, its audio paths and tones, camera, NFC controller, AGPS engine, thermistors, IM2 codes,
 * calibration results, PMIC and the settings of the set-only RF pages, its crystal trim, cdma2000
 * non-signaling call, MediaFLO flows, xPT captures, the BER pages' GSM, EGPRS, WCDMA, TD-SCDMA and HSDPA
 * non-signaling calls with their SE BER log, and the level the receiver measures from the bench
 * signal) and answers
 * from it. The licence check always refuses. Built with gcc into libqmslcc.so. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#include "qmslcc.h" /* the dispatcher; the log packets, Tx status and sequencer (qmslcc_logs.c) */

/* ---- the phone ---- */
static int phone_port = -1;                 /* COM port the phone sits on */
static int connected, com_port = -1, library_mode, target_type, diag_type, phone_mode = 2 /* MODE_RESET_F */, ftm_boot, ftm_protocol;
static int64_t esn = 0x80A1B2C3;
typedef struct { int ch, slave, addr; uint32_t val; } reg_t;
static reg_t regs[1024]; static int nregs;
typedef struct { char path[260]; unsigned char *data; long len; int dir; } efs_t;
static efs_t efs[256]; static int nefs;
typedef struct { int id; char name[64]; char value[256]; } nv_t;
static nv_t nv[2048]; static int nnv;
typedef struct { char *line[256]; int n; } queue_t;  /* lines the library hands out oldest first */
static queue_t text_log; static int text_logging; static char text_log_file[260];
static queue_t f3_log; static int f3_logging; static struct { int ssid, mask; } f3_filter[64]; static int nf3_filter;
static int bt_payload, bt_rx_packets;
static int gnss_nav_mask, mmi_next_mode, mmi_next_sub, fp_params[64], tuner_count; static unsigned char tuner[16][35];
static int ant_tx_packets, ant_rx_packets, fm_mute, zb_rx_channel, zb_rx_on; static int64_t fm_station;
/* cellular (037): FTM mode id, the LTE non-signaling call (0 off, 1 enabled, 2 idle, 3 DL acquired,
   4 data path up) with its band, channel and BLER counters */
static int ftm_mode_id = -1, lte_ns_state, lte_ns_band; static int64_t lte_ns_dl_chan, lte_blocks, lte_block_errors, lte_tput;

/* Resource id under which the phone answers a user defined transport (UDT). */
static const char *udt_resource(void) { const char *r = getenv("QMSL_STANDIN_UDT_RESOURCE"); return r ? r : "standin"; }

static int port_of_phone(void)
{
    if (phone_port < 0) { const char *p = getenv("QMSL_STANDIN_COMPORT"); phone_port = p ? atoi(p) : 5; }
    return phone_port;
}

static void queue_push(queue_t *q, const char *line) { if (q->n < 256) q->line[q->n++] = strdup(line); }
static int queue_pop(queue_t *q, char *buf, int len)
{
    if (q->n == 0) { buf[0] = 0; return 0; }
    snprintf(buf, len, "%s", q->line[0]); free(q->line[0]);
    memmove(q->line, q->line + 1, (--q->n) * sizeof q->line[0]); return 1;
}

/* A QMSL text log line: "time, log code (a QMSL_TEXT_LOG_CODE name), message". */
static void log_line(const char *code, const char *fmt, const char *a, int b)
{
    char line[300], msg[256]; struct timespec t; struct tm tm;
    if (!text_logging) return;
    clock_gettime(CLOCK_REALTIME, &t); localtime_r(&t.tv_sec, &tm);
    snprintf(msg, sizeof msg, fmt, a, b);
    snprintf(line, sizeof line, "%02d:%02d:%02d.%03ld, %s, %s", tm.tm_hour, tm.tm_min, tm.tm_sec, t.tv_nsec / 1000000, code, msg);
    queue_push(&text_log, line);
    if (text_log_file[0]) { FILE *f = fopen(text_log_file, "a"); if (f) { fprintf(f, "%s\n", line); fclose(f); } }
}

/* F3 messages: while F3 logging is on, the phone reports each command it runs, FTM commands under SSID
   23, the others under SSID 14 (picked from the F3 page's permissible SSIDs), at mask 4 when done and 8
   when refused (picked). It sends those whose level the SSID's message filter lets through
   (QLIB_DIAG_SetMessageFilter: SSID, mask). A message is "time@SSID@mask@file@line@text", the time in
   1.25 ms ticks since the GPS epoch (6 Jan 1980) above 16 sub-tick bits. */
static void f3_command(const char *name, int status)
{
    const char *n = strncmp(name, "QLIB_", 5) == 0 ? name + 5 : name;
    int ssid = strncmp(n, "FTM_", 4) == 0 ? 23 : 14, mask = status ? 4 : 8, k;
    char msg[300]; struct timespec t;
    for (k = 0; k < nf3_filter && f3_filter[k].ssid != ssid; k++) { }
    if (!f3_logging || k == nf3_filter || !(f3_filter[k].mask & mask)) return;
    clock_gettime(CLOCK_REALTIME, &t);
    int64_t ticks = ((int64_t)t.tv_sec - 315964800) * 800 + t.tv_nsec / 1250000;
    snprintf(msg, sizeof msg, "%lld@%d@%d@qmslcc.c@%d@%s %s", (long long)(ticks << 16), ssid, mask, __LINE__, n, status ? "done" : "refused");
    queue_push(&f3_log, msg);
}
static int set_message_filter(int ssid, int mask)
{
    int k;
    for (k = 0; k < nf3_filter && f3_filter[k].ssid != ssid; k++) { }
    if (k == 64) return 0;
    if (k == nf3_filter) nf3_filter++;
    f3_filter[k].ssid = ssid; f3_filter[k].mask = mask; return 1;
}

/* ---- dispatcher ---- */
void *qcc_new_dispatcher(void) { return calloc(1, sizeof(dispatcher_t)); }
void *qcc_new_log_manager(void) { return calloc(1, 16); }
void *qcc_alloc(uint32_t size) { return calloc(1, size); }
void qcc_free(void *p) { free(p); }

static void free_values(value_t *v, int n) { for (int k = 0; k < n; k++) { free(v[k].s); free(v[k].b); memset(&v[k], 0, sizeof v[k]); } }

uint8_t qcc_clear(dispatcher_t *d)
{
    free_values(d->in, d->nin); free_values(d->out, d->nout);
    d->nin = d->nout = d->outpos = 0;
    return 1;
}

static value_t *add_in(dispatcher_t *d) { return d->nin < MAXV ? &d->in[d->nin++] : NULL; }
/* an integer of size bytes (its size places it in a SendSync request) */
uint8_t qcc_add_int(dispatcher_t *d, int64_t v, int size) { value_t *x = add_in(d); if (!x) return 0; x->kind = 0; x->i = v; x->blen = size; return 1; }
uint8_t qcc_add_double(dispatcher_t *d, double v) { value_t *x = add_in(d); if (!x) return 0; x->kind = 1; x->d = v; return 1; }
uint8_t qcc_add_string(dispatcher_t *d, const char *v) { value_t *x = add_in(d); if (!x) return 0; x->kind = 2; x->s = strdup(v ? v : ""); return 1; }
uint8_t qcc_add_bytes(dispatcher_t *d, const unsigned char *v, int len)
{
    value_t *x = add_in(d); if (!x) return 0;
    x->kind = 3; x->b = malloc(len > 0 ? len : 1); x->blen = len; if (len > 0) memcpy(x->b, v, len);
    return 1;
}
uint8_t qcc_add_ptr(dispatcher_t *d, void *p) { return qcc_add_int(d, (int64_t)(intptr_t)p, sizeof p); }

int64_t in_int(dispatcher_t *d, int k) { return k < d->nin ? (d->in[k].kind == 1 ? (int64_t)d->in[k].d : d->in[k].i) : 0; }
static double in_dbl(dispatcher_t *d, int k) { return k < d->nin && d->in[k].kind == 1 ? d->in[k].d : (double)in_int(d, k); }
const char *in_str(dispatcher_t *d, int k) { return k < d->nin && d->in[k].kind == 2 ? d->in[k].s : ""; }
void out_int(dispatcher_t *d, int64_t v) { if (d->nout < MAXV) { d->out[d->nout].kind = 0; d->out[d->nout++].i = v; } }
static void out_bytes(dispatcher_t *d, const unsigned char *v, int len) { if (d->nout < MAXV) { value_t *x = &d->out[d->nout++]; x->kind = 3; x->b = malloc(len); memcpy(x->b, v, len); x->blen = len; } }
static void out_dbl(dispatcher_t *d, double v) { if (d->nout < MAXV) { d->out[d->nout].kind = 1; d->out[d->nout++].d = v; } }
static void out_str(dispatcher_t *d, const char *v) { if (d->nout < MAXV) { d->out[d->nout].kind = 2; d->out[d->nout++].s = strdup(v); } }

static reg_t *find_reg(int ch, int slave, int addr, int create)
{
    for (int k = 0; k < nregs; k++) if (regs[k].ch == ch && regs[k].slave == slave && regs[k].addr == addr) return &regs[k];
    if (!create || nregs >= 1024) return NULL;
    regs[nregs].ch = ch; regs[nregs].slave = slave; regs[nregs].addr = addr; regs[nregs].val = 0;
    return &regs[nregs++];
}

static efs_t *find_efs(const char *path)
{
    for (int k = 0; k < nefs; k++) if (strcmp(efs[k].path, path) == 0) return &efs[k];
    return NULL;
}

/* Puts data into a file of the phone's file system (made when missing). */
static int efs_set(const char *remote, const unsigned char *data, long len)
{
    efs_t *e = find_efs(remote);
    if (!e) { if (nefs >= 256) return 0; e = &efs[nefs++]; snprintf(e->path, sizeof e->path, "%s", remote); }
    free(e->data); e->data = malloc(len > 0 ? len : 1); e->len = len; if (len > 0) memcpy(e->data, data, len); e->dir = 0; return 1;
}

/* Copies a file of this machine into the phone's file system. */
static int efs_put(const char *local, const char *remote)
{
    FILE *f = fopen(local, "rb"); unsigned char *data; long len; int ok; if (!f) return 0;
    fseek(f, 0, SEEK_END); len = ftell(f); fseek(f, 0, SEEK_SET);
    data = malloc(len > 0 ? len : 1); len = (long)fread(data, 1, len, f); fclose(f);
    ok = efs_set(remote, data, len); free(data); return ok;
}

static const char *mode_name(int mode)
{
    switch (mode) { case 0: return "OFFLINE_A"; case 1: return "OFFLINE_D"; case 2: return "RESET"; case 3: return "FTM"; case 4: return "ONLINE"; default: return "UNKNOWN"; }
}

/* ---- the phone's WLAN part (044): FTM TLV commands ----
 * TLV_Create/TLV2_Create(16) open a command, AddParam/AddParamBlock add its keyed parameters, Complete
 * runs it and GetRspParam reads the keys of its response. Commands: 1 starts a transmission with the
 * settings given; 2 stops it and reports the packets sent (numPackets of the start) and the gain
 * settings it ran with; 16 is the NV memory, whose action 6 writes the MAC address block NVMEM_MAC and
 * action 7 reads it back as text. */
#define WLAN_MAXP 48
typedef struct { char key[48]; char val[96]; unsigned char blk[64]; int blklen; } wlan_param_t;
static int wlan_op; static wlan_param_t wlan_cmd[WLAN_MAXP], wlan_tx[WLAN_MAXP], wlan_rsp[WLAN_MAXP]; static int wlan_ncmd, wlan_ntx, wlan_nrsp, wlan_tx_on;
static unsigned char wlan_mac[6];

static wlan_param_t *wlan_find(wlan_param_t *p, int n, const char *key)
{
    for (int k = 0; k < n; k++) if (strcmp(p[k].key, key) == 0) return &p[k];
    return NULL;
}

static const char *wlan_tx_val(const char *key) { wlan_param_t *p = wlan_find(wlan_tx, wlan_ntx, key); return p ? p->val : "0"; }

static void wlan_answer(const char *key, const char *val)
{
    if (wlan_nrsp >= WLAN_MAXP) return;
    snprintf(wlan_rsp[wlan_nrsp].key, sizeof wlan_rsp[0].key, "%s", key);
    snprintf(wlan_rsp[wlan_nrsp++].val, sizeof wlan_rsp[0].val, "%s", val);
}

static int wlan_complete(void)
{
    wlan_nrsp = 0;
    if (wlan_op == 1) { memcpy(wlan_tx, wlan_cmd, sizeof wlan_cmd); wlan_ntx = wlan_ncmd; wlan_tx_on = 1; return 1; }
    if (wlan_op == 2)
    {
        wlan_answer("goodPackets", wlan_tx_on ? wlan_tx_val("numPackets") : "0");
        wlan_answer("gainIdx", wlan_tx_val("gainIdx"));
        wlan_answer("dacGain", wlan_tx_val("dacGain"));
        wlan_answer("paCfg", wlan_tx_val("paConfig"));
        wlan_tx_on = 0;
        return 1;
    }
    if (wlan_op == 16)
    {
        wlan_param_t *action = wlan_find(wlan_cmd, wlan_ncmd, "NVMEM_actions"), *mac = wlan_find(wlan_cmd, wlan_ncmd, "NVMEM_MAC");
        if (!action) return 0;
        if (atoi(action->val) == 6) { if (!mac || mac->blklen != 6) return 0; memcpy(wlan_mac, mac->blk, 6); return 1; }
        if (atoi(action->val) == 7)
        {
            char text[18]; snprintf(text, sizeof text, "%02X:%02X:%02X:%02X:%02X:%02X", wlan_mac[0], wlan_mac[1], wlan_mac[2], wlan_mac[3], wlan_mac[4], wlan_mac[5]);
            wlan_answer("NVMEM_MAC", text); return 1;
        }
        return 0;
    }
    return 0;
}

/* The legacy (Pritebex) chips keep a MAC address in each of 8 locations and one in their OTP memory,
 * whose bytes ReadSegmentOTP reads as hex text and DumpOTPToFile writes to a file. */
static unsigned char wlan_loc_mac[8][6], wlan_otp[256]; static wlan_param_t wlan_sticky[WLAN_MAXP]; static int wlan_nsticky;

static int run_pritebex_more(dispatcher_t *d, const char *f), run_wlan_gen6_more(dispatcher_t *d, const char *c);
static int run_wlan_legacy(dispatcher_t *d, const char *f)
{
    if (strcmp(f, "WRITE_MAC_ADDRESS") == 0 || strcmp(f, "SET_OTP_MAC_ADDRESS") == 0)
    {
        unsigned char *to = wlan_otp;
        if (f[0] == 'W') { int loc = (int)in_int(d, 6); if (loc < 0 || loc >= 8) return 0; to = wlan_loc_mac[loc]; }
        for (int k = 0; k < 6; k++) to[k] = (unsigned char)in_int(d, k);
        return 1;
    }
    if (strcmp(f, "READ_MAC_ADDRESS") == 0)
    {
        int loc = (int)in_int(d, 0); if (loc < 0 || loc >= 8) return 0;
        for (int k = 0; k < 6; k++) out_int(d, wlan_loc_mac[loc][k]);
        return 1;
    }
    if (strcmp(f, "DumpOTPToFile") == 0) { FILE *out = fopen(in_str(d, 0), "wb"); if (!out) return 0; fwrite(wlan_otp, 1, sizeof wlan_otp, out); fclose(out); return 1; }
    /* sticky register fields ("Register.Field"): written values stay until cleared */
    if (strcmp(f, "StickyWrite") == 0 || strcmp(f, "StickyClear") == 0) {
        const char *field = in_str(d, 0); int k;
        if (!strchr(field, '.')) return 0;
        for (k = 0; k < wlan_nsticky && strcmp(wlan_sticky[k].key, field); k++) ;
        if (f[6] == 'C') { if (k == wlan_nsticky) return 0; wlan_sticky[k] = wlan_sticky[--wlan_nsticky]; return 1; }
        if (k == WLAN_MAXP) return 0; if (k == wlan_nsticky) wlan_nsticky++;
        snprintf(wlan_sticky[k].key, sizeof wlan_sticky[k].key, "%s", field); snprintf(wlan_sticky[k].val, sizeof wlan_sticky[k].val, "%lld", (long long)in_int(d, 1)); return 1; }
    if (strcmp(f, "ReadSegmentOTP") == 0)
    {
        int offset = (int)in_int(d, 0), length = (int)in_int(d, 1);
        if (offset < 0 || length < 0 || offset + length > 256) return 0;
        for (int k = 0; k < length; k++) { char text[4]; snprintf(text, sizeof text, "%02X", wlan_otp[offset + k]); out_str(d, text); }
        return 1;
    }
    return run_pritebex_more(d, f); /* driver, DUT, sleep, self-init cal, spectral scan, NV MAC (123) */
}

/* Runs a WLAN TLV or legacy chip function; -1 when the name is none of them. */
static int run_wlan(dispatcher_t *d, const char *n)
{
    if (strncmp(n, "FTM_WLAN_Pritebex_", 18) == 0) return run_wlan_legacy(d, n + 18);
    if (strncmp(n, "FTM_WLAN_TLV", 12) != 0) return -1;
    const char *f = n[12] == '2' ? n + 14 : n + 13;
    if (strcmp(f, "Create") == 0 || strcmp(f, "Create16") == 0) { wlan_op = (int)in_int(d, 0); wlan_ncmd = 0; return 1; }
    if (strcmp(f, "AddParam") == 0 || strcmp(f, "AddParamBlock") == 0)
    {
        if (wlan_ncmd >= WLAN_MAXP) return 0;
        wlan_param_t *p = &wlan_cmd[wlan_ncmd++]; memset(p, 0, sizeof *p);
        snprintf(p->key, sizeof p->key, "%s", in_str(d, 0));
        if (strcmp(f, "AddParam") == 0) snprintf(p->val, sizeof p->val, "%s", in_str(d, 1));
        else if (d->nin > 2 && d->in[2].kind == 3) { p->blklen = d->in[2].blen < 64 ? d->in[2].blen : 64; memcpy(p->blk, d->in[2].b, p->blklen); }
        return 1;
    }
    if (strcmp(f, "Complete") == 0) return wlan_complete();
    if (strcmp(f, "GetRspParam") == 0) { wlan_param_t *p = wlan_find(wlan_rsp, wlan_nrsp, in_str(d, 0)); if (!p) return 0; out_str(d, p->val); return 1; }
    return 0;
}

/* ---- the QRCT WLAN pages (123: pageWLANGen6PTT, pageWLANPritebexQC) ----
 * GEN6_START puts the chip given (its part number) in test mode and answers the version byte of its NV
 * (QMSL_STANDIN_WLAN_NV_VERSION, the NV on the bench; 2 when unset); GEN6_STOP leaves test mode. In test
 * mode the chip keeps its MAC addresses and the chains enabled, and measures the bench level as each
 * chain's RSSI.
 * Pritebex_GET_THERM reads the chip's thermistor (QMSL_STANDIN_WLAN_THERM, 25 when unset). */
static int wlan_gen6_chip; static unsigned char wlan_gen6_mac[4][6];
static int wlan_therm(void) { const char *t = getenv("QMSL_STANDIN_WLAN_THERM"); return t ? atoi(t) : 25; }
static int keep_setting(dispatcher_t *d, const char *name);

static int run_wlan_pages(dispatcher_t *d, const char *n)
{
    if (strcmp(n, "FTM_WLAN_GEN6_START") == 0)
    {
        int chip = (int)in_int(d, 0); const char *nv = getenv("QMSL_STANDIN_WLAN_NV_VERSION");
        if (chip != 1312 && chip != 1314 && chip != 3620 && chip != 3660 && chip != 3680) return 0;
        wlan_gen6_chip = chip; out_int(d, nv ? atoi(nv) : 2); return 1;
    }
    if (strcmp(n, "FTM_WLAN_GEN6_STOP") == 0) { if (!wlan_gen6_chip) return 0; wlan_gen6_chip = 0; return 1; }
    if (strncmp(n, "FTM_WLAN_GEN6_", 14) == 0 && wlan_gen6_chip) {
        const char *c = n + 14; int v2 = strstr(c, "_V2") != NULL, sel = v2 ? (int)in_int(d, 0) : 0;
        { int more = run_wlan_gen6_more(d, c); if (more >= 0) return more; } /* Tx, TPC, Rx counts, versions */
        /* MAC addresses: one, or (V2, NV3) one per selector 0-3; the six bytes in order */
        if (strncmp(c, "SET_MAC_ADDR", 12) == 0 || strncmp(c, "GET_MAC_ADDR", 12) == 0) {
            if (sel < 0 || sel > 3) return 0;
            for (int k = 0; k < 6; k++) if (c[0] == 'S') wlan_gen6_mac[sel][k] = (unsigned char)in_int(d, v2 + k); else out_int(d, wlan_gen6_mac[sel][k]);
            return 1; }
        /* the RSSI of each chain: the bench level (dBm) */
        if (strcmp(c, "GET_RX_RSSI_VAL") == 0 || strcmp(c, "GET_UNICAST_MAC_PKT_RSSI") == 0) { out_int(d, bench_dbm10() / 10); out_int(d, bench_dbm10() / 10); return 1; }
        if (strcmp(c, "ENABLE_CHAINS") == 0) return keep_setting(d, "FTM_WLAN_GEN6_ENABLE_CHAINS");
    }
    if (strcmp(n, "FTM_WLAN_Pritebex_GET_THERM") == 0) { out_int(d, wlan_therm()); return 1; }
    return -1;
}

/* ---- more of the QRCT WLAN pages (123): Gen6 Tx packets, waveform, TPC, Rx counts, versions; Pritebex
 * driver, DUT, sleep, self-init cal, spectral scan, NV MAC ----
 * Gen6 (in test mode): SET_TX_FRAME(_V2) sets the frame (packets, …, rate, preamble); TX_PKT_START_STOP(1)
 * sends the frame's packets at once (picked: a burst takes no time) and stays on until (0). QUERY_TX_STATUS
 * answers on/off, the power detector and the packets sent since the last query in the slot of the frame's
 * preamble (OFDM legacy, SHORTB, LONGB, GREENFIELD, MIXED) and in the total. While the chip transmits
 * (packets or the CW/waveform generator) the detector reads 16 counts a dBm of the closed-loop power with the
 * TPC loop closed, else 8 counts a step of the waveform/packet gain (both picked). From a receive chain's enabling
 * (or the last reset) the bench sends a packet a millisecond (picked): at or above -85 dBm all are good, from -95 dBm the PHY
 * counts them and the MAC fails them all, below nothing is heard (picked). The firmware version is
 * QMSL_STANDIN_WLAN_FW_VERSION (major.minor.maint.build, 1.0.0.0 when unset); driver 3.0.0.1 and API 1.2
 * (picked). */
static long now_ms(void);
static struct { int tx_on, cw_on, closed, preamble, gain; int64_t frame_pkts, sent, rx_ms; double clpc_dbm; } g6 = { .rx_ms = -1 };
static int run_wlan_gen6_more(dispatcher_t *d, const char *c)
{
    if (strcmp(c, "ENABLE_CHAINS") == 0) { int64_t ch = in_int(d, 0); g6.rx_ms = ch <= 2 || ch == 4 ? (g6.rx_ms >= 0 ? g6.rx_ms : now_ms()) : -1; return -1; }
    if (strcmp(c, "RESET_RX_PACKET_STATISTICS") == 0) { if (g6.rx_ms >= 0) g6.rx_ms = now_ms(); return 1; }
    if (strcmp(c, "GET_RX_PACKET_COUNTS") == 0) {
        int64_t n = g6.rx_ms >= 0 && bench_dbm10() >= -950 ? now_ms() - g6.rx_ms : 0, good = bench_dbm10() >= -850;
        out_int(d, n); out_int(d, good ? n : 0); out_int(d, good ? 0 : n); return 1; }
    if (strcmp(c, "GET_BUILD_RELEASE_NUMBER") == 0) {
        unsigned v[4] = { 1, 0, 0, 0 }; const char *fw = getenv("QMSL_STANDIN_WLAN_FW_VERSION");
        if (fw) sscanf(fw, "%u.%u.%u.%u", &v[0], &v[1], &v[2], &v[3]);
        for (int k = 0; k < 4; k++) out_int(d, v[k]);
        out_int(d, 3); out_int(d, 0); out_int(d, 0); out_int(d, 1); out_int(d, 1); out_int(d, 2); return 1; }
    if (strncmp(c, "SET_TX_FRAME", 12) == 0) { g6.frame_pkts = in_int(d, 0); g6.preamble = (int)(in_int(d, d->nin - 1) & 0xF); return 1; }
    if (strcmp(c, "TX_PKT_START_STOP") == 0) { g6.tx_on = in_int(d, 0) != 0; if (g6.tx_on) g6.sent += g6.frame_pkts; return 1; }
    if (strcmp(c, "QUERY_TX_ONOFF") == 0) { out_int(d, g6.tx_on); return 1; }
    if (strcmp(c, "QUERY_TX_STATUS") == 0) {
        static const int slot[5] = { 2, 5, 7, 3, 4 }; int64_t v[11] = { 0 };
        v[0] = g6.tx_on;
        if (g6.tx_on || g6.cw_on) v[1] = g6.closed ? (int64_t)(g6.clpc_dbm * 16) : (int64_t)g6.gain * 8;
        if (g6.preamble < 5) v[slot[g6.preamble]] = g6.sent;
        v[10] = g6.sent; g6.sent = 0;
        for (int k = 0; k < 11; k++) out_int(d, v[k]);
        return 1; }
    if (strcmp(c, "GEN_CW") == 0 || strcmp(c, "START_WAVEFORM") == 0) { g6.cw_on = 1; return 1; }
    if (strcmp(c, "STOP_WAVEFORM") == 0) { g6.cw_on = 0; return 1; }
    /* (V2: the RF gain in the high 16 bits above the digital gain; the detector follows the RF gain) */
    if (strncmp(c, "SET_TX_WAVEFORM_GAIN", 20) == 0) { g6.gain = (int)(strstr(c, "_V2") ? (in_int(d, 0) >> 16) & 0xFFFF : in_int(d, 0)); return 1; }
    if (strcmp(c, "FORCE_PKT_TX_GAIN") == 0) { if (in_int(d, 0)) g6.gain = (int)in_int(d, 1); return 1; }
    if (strncmp(c, "CLOSE_TPC_LOOP", 14) == 0) { g6.closed = in_int(d, 0) != 0; return 1; }
    if (strcmp(c, "SET_CLOSED_LOOP_POWER") == 0) { g6.clpc_dbm = in_dbl(d, 0); return 1; }
    if (strcmp(c, "SET_PWR_INDEX_SOURCE") == 0 || strcmp(c, "UPDATE_TPC_SPLIT_LUT") == 0) return keep_setting(d, c);
    return -1;
}

/* Pritebex: Load_Driver (0 load, 1 unload, 2 auto; loaded until unloaded, picked); LoadDUT (device library,
 * board data file, time-out, device id) needs the driver and the board data file; V3_SLEEP_WAKE (1 wake,
 * 2 sleep, 3 deep sleep) needs the DUT. SELF_INIT_CAL (channel, chain mask) runs on an awake DUT and reads
 * the thermistor into each calibrated chain's thermal cal; GET_SELF_INIT_CAL_RESULT answers the cal of that
 * channel and mask only, per chain (0 for chains not calibrated): OLPC gain delta 2, thermal cal, CMAC OLPC
 * 100, CMAC PSAT 120, OLPC PC DAC 40, PSAT PC DAC 60, PSAT parameter 7 (picked); SELF_INIT_COMMIT (3 OTP,
 * 5 NV bin) needs a cal. GetSpectralScan (bandwidth MHz, noise floor dBm) answers a bin a MHz (picked)
 * centred on the channel, as offsets in MHz: the bench level in the centre bin, the noise floor elsewhere.
 * SET_NV_MAC_ADDRESS (count, then each address's six bytes last first) keeps up to 4 addresses. */
static struct { int unloaded, dut, sleep, cal_chan, cal_mask, cal_therm; unsigned char nv_mac[4][6]; char device[260]; } ptx = { .cal_mask = -1 };
static int run_pritebex_more(dispatcher_t *d, const char *f)
{
    if (strcmp(f, "Load_Driver") == 0) { if ((uint64_t)in_int(d, 0) > 2) return 0; ptx.unloaded = in_int(d, 0) == 1; if (ptx.unloaded) ptx.dut = 0; return 1; }
    if (strcmp(f, "LoadDUT") == 0) {
        FILE *board = fopen(in_str(d, 1), "rb"); if (ptx.unloaded || !board) { if (board) fclose(board); return 0; }
        fclose(board); snprintf(ptx.device, sizeof ptx.device, "%s", in_str(d, 0)); ptx.dut = 1; ptx.sleep = 1; return 1; }
    if (strcmp(f, "V3_SLEEP_WAKE") == 0) { if (!ptx.dut || in_int(d, 0) < 1 || in_int(d, 0) > 3) return 0; ptx.sleep = (int)in_int(d, 0); return 1; }
    if (strcmp(f, "SELF_INIT_CAL") == 0) {
        if (!ptx.dut || ptx.sleep != 1 || (in_int(d, 1) & 3) == 0) return 0;
        ptx.cal_chan = (int)in_int(d, 0); ptx.cal_mask = (int)in_int(d, 1); ptx.cal_therm = wlan_therm(); return 1; }
    if (strcmp(f, "GET_SELF_INIT_CAL_RESULT") == 0) {
        const int picked[7] = { 2, 0, 100, 120, 40, 60, 7 };
        if (in_int(d, 0) != ptx.cal_chan || in_int(d, 1) != ptx.cal_mask) return 0;
        for (int k = 0; k < 14; k++) out_int(d, ptx.cal_mask & (1 << (k & 1)) ? (k / 2 == 1 ? ptx.cal_therm : picked[k / 2]) : 0);
        return 1; }
    if (strcmp(f, "SELF_INIT_COMMIT") == 0) return ptx.cal_mask > 0 && (in_int(d, 0) == 3 || in_int(d, 0) == 5);
    if (strcmp(f, "GetSpectralScan") == 0) {
        int bw = (int)in_int(d, 0); double floor_dbm = in_dbl(d, 1);
        char data[2048] = "", freq[2048] = "";
        if (!ptx.dut || bw <= 0 || bw > 160) return 0;
        for (int k = 0; k < bw; k++) {
            int off = k - bw / 2;
            snprintf(data + strlen(data), sizeof data - strlen(data), "%s%.1f", k ? "," : "", off == 0 ? bench_dbm10() / 10.0 : floor_dbm);
            snprintf(freq + strlen(freq), sizeof freq - strlen(freq), "%s%d", k ? "," : "", off); }
        out_int(d, bw); out_str(d, data); out_str(d, freq); return 1; }
    if (strcmp(f, "SET_NV_MAC_ADDRESS") == 0) {
        int n = (int)in_int(d, 0); if (n < 1 || n > 4 || d->nin != 1 + 6 * n) return 0;
        for (int a = 0; a < n; a++) for (int k = 0; k < 6; k++) ptx.nv_mac[a][k] = (unsigned char)in_int(d, 1 + 6 * a + 5 - k);
        return 1; }
    return -1;
}

/* Band helper: downlink and uplink MHz of a channel. tech 0 CDMA (band class 0, 1), 1 WCDMA band I, 2 GSM
   (0/1 900, 2 PCS 1900, 3 DCS 1800, 4 850), 3 LTE (band index: band - 1), 4 TD-SCDMA; an LTE channel at or
   above the band's uplink offset is an uplink EARFCN. */
typedef struct { int band; double fdl, ful; int ndl, nul; } lte_band_t;
static const lte_band_t lte_bands[] = { {1,2110,1920,0,18000}, {2,1930,1850,600,18600}, {3,1805,1710,1200,19200}, {4,2110,1710,1950,19950},
    {5,869,824,2400,20400}, {7,2620,2500,2750,20750}, {8,925,880,3450,21450}, {12,729,699,5010,23010}, {13,746,777,5180,23180},
    {17,734,704,5730,23730}, {20,791,832,6150,24150}, {38,2570,2570,37750,37750}, {40,2300,2300,38650,38650}, {41,2496,2496,39650,39650} };
static int band_freq(int tech, int band, int64_t ch, double *dl, double *ul)
{
    if (tech == 3) {
        for (unsigned k = 0; k < sizeof lte_bands / sizeof lte_bands[0]; k++) {
            const lte_band_t *b = &lte_bands[k]; if (b->band != band + 1) continue;
            if (b->ndl == b->nul) { *dl = *ul = b->fdl + 0.1 * (ch - b->ndl); return 1; }
            if (ch >= b->nul) { *ul = b->ful + 0.1 * (ch - b->nul); *dl = b->fdl + 0.1 * (ch - b->nul); }
            else { *dl = b->fdl + 0.1 * (ch - b->ndl); *ul = b->ful + 0.1 * (ch - b->ndl); }
            return 1; }
        return 0; }
    if (tech == 2) {
        if (band <= 1) { *ul = 890 + 0.2 * (ch >= 975 ? ch - 1024 : ch); *dl = *ul + 45; return 1; }
        if (band == 2) { *ul = 1850.2 + 0.2 * (ch - 512); *dl = *ul + 80; return 1; }
        if (band == 3) { *ul = 1710.2 + 0.2 * (ch - 512); *dl = *ul + 95; return 1; }
        if (band == 4) { *ul = 824.2 + 0.2 * (ch - 128); *dl = *ul + 45; return 1; }
        return 0; }
    if (tech == 0 && band == 0) { *ul = 825 + 0.03 * ch; *dl = *ul + 45; return 1; }
    if (tech == 0 && band == 1) { *ul = 1850 + 0.05 * ch; *dl = *ul + 80; return 1; }
    if (tech == 1) { if (ch >= 10562) { *dl = ch / 5.0; *ul = *dl - 190; } else { *ul = ch / 5.0; *dl = *ul + 190; } return 1; }
    if (tech == 4) { *dl = *ul = ch / 5.0; return 1; }
    return 0;
}

/* RF modes of Helper_CalculateFrequency (the FTM RF mode numbers) as technology and band. */
static int rf_mode_band(int mode, int *tech, int *band)
{
    static const int map[][3] = { {5,0,0}, {6,0,1}, {9,1,0}, {10,2,1}, {11,2,3}, {12,2,2}, {18,2,4}, {34,3,0}, {43,3,1}, {44,3,2},
        {42,3,3}, {45,3,4}, {35,3,6}, {47,3,7}, {38,3,37}, {39,3,39}, {90,4,33}, {91,4,38}, {92,4,39} };
    for (unsigned k = 0; k < sizeof map / sizeof map[0]; k++) if (map[k][0] == mode) { *tech = map[k][1]; *band = map[k][2]; return 1; }
    return 0;
}

static const char *lte_ns_status(void)
{
    static const char *names[] = { "DISABLED", "ENABLED", "IDLE", "ACQUIRED", "CONNECTED" };
    return names[lte_ns_state];
}

/* The cellular FTM commands: mode selection, band helper, LTE non-signaling call and BLER, send sync. */
static int run_cellular(dispatcher_t *d, const char *n)
{
    double dl, ul; int tech, band;
#define API(x) if (strcmp(n, x) == 0)
    API("FTM_SET_MODE_ID") { ftm_mode_id = (int)in_int(d, 0); return 1; }
    API("BandHelper_CalculateULChannel") {
        int64_t ch = in_int(d, 2); if (!band_freq((int)in_int(d, 0), (int)in_int(d, 1), ch, &dl, &ul)) return 0;
        if (in_int(d, 0) == 3) for (unsigned k = 0; k < sizeof lte_bands / sizeof lte_bands[0]; k++)
            if (lte_bands[k].band == in_int(d, 1) + 1 && ch < lte_bands[k].nul) ch += lte_bands[k].nul - lte_bands[k].ndl;
        out_int(d, ch); return 1; }
    API("BandHelper_CalculateFrequency") {
        if (!band_freq((int)in_int(d, 0), (int)in_int(d, 1), in_int(d, 2), &dl, &ul)) return 0;
        out_dbl(d, dl); out_dbl(d, ul); return 1; }
    API("Helper_CalculateFrequency") {
        if (!rf_mode_band((int)in_int(d, 0), &tech, &band) || !band_freq(tech, band, in_int(d, 1), &dl, &ul)) return 0;
        out_dbl(d, dl); out_dbl(d, ul); return 1; }
    API("SendSync_String") { out_str(d, in_str(d, 2)); return 1; } /* timeout, hex format, request: FTM echoes the request */
    if (strncmp(n, "LTE_NS_", 7) != 0) return -1;
    n += 7;
    API("ENABLE") { lte_ns_state = 1; out_str(d, lte_ns_status()); return 1; }
    API("DISABLE") { lte_ns_state = 0; out_str(d, lte_ns_status()); return 1; }
    API("IDLE") { if (lte_ns_state < 1) return 0; lte_ns_state = 2; out_str(d, lte_ns_status()); return 1; }
    /* band (index), DL EARFCN: only a channel of the band is acquired */
    API("ACQUIRE_DL_SIGNAL") {
        if (lte_ns_state < 1 || !band_freq(3, (int)in_int(d, 0), in_int(d, 1), &dl, &ul)) return 0;
        lte_ns_band = (int)in_int(d, 0); lte_ns_dl_chan = in_int(d, 1); lte_ns_state = 3; out_str(d, lte_ns_status()); return 1; }
    /* C-RNTI, network signalling value, max Tx power, DL and UL logical channels */
    if (strcmp(n, "START_DATA_PATH") == 0 || strcmp(n, "START_DATA_PATH_ENH") == 0) {
        if (lte_ns_state < 3) return 0;
        lte_ns_state = 4; lte_blocks = lte_block_errors = lte_tput = 0; out_str(d, lte_ns_status()); return 1; }
    API("IS_CALL_UP") { out_str(d, lte_ns_state == 4 ? "CALL UP" : "NO CALL"); return 1; }
    /* block count, time-out (ms): the phone receives every block of the measurement */
    API("MEASURE_THROUGHPUT") {
        if (lte_ns_state != 4 || in_int(d, 1) <= 0) return 0;
        lte_blocks += in_int(d, 0); lte_tput = in_int(d, 0) * 1000 / in_int(d, 1); out_str(d, "SUCCESS"); out_int(d, lte_tput); return 1; }
    API("GET_BLER") {
        if (lte_ns_state != 4) return 0;
        out_str(d, "SUCCESS"); out_int(d, lte_blocks); out_int(d, lte_block_errors); out_int(d, lte_tput);
        out_dbl(d, lte_blocks ? 100.0 * lte_block_errors / lte_blocks : 0); return 1; }
    API("RESET_BLER") { lte_blocks = lte_block_errors = lte_tput = 0; out_str(d, "SUCCESS"); return 1; }
#undef API
    return 0;
}

/* The RF test pages of the QRCT application (123): the transmitter's power override and the level the
   receiver measures. The signal at the receiver is the bench generator's, QMSL_STANDIN_RX_DBM10 (tenths
   of dBm); with none the receiver measures its noise floor, -110 dBm. The AGC reading is the 1x scale:
   tenths of dB above -63.2 dBm. */
static int tx_power_on, tx_power_dbm;
/* The RF mode pages: QLIB_FTM_SET_MODE takes an FTM phone mode whose band the band table knows and forgets
   the channel; QLIB_FTM_SET_CHAN takes a channel of that band; the synthesizer is locked ("1") once both
   are set. Helper_IsValidULChannel: is the channel an uplink channel of the mode's band (WCDMA below the
   downlink UARFCNs, LTE from the band's uplink offset; GSM, CDMA and TD-SCDMA channels are both).
   QLIB_FTM_SET_PDM keeps the value of each PDM. */
static int rf_mode = -1; static int64_t rf_chan = -1; static int pdm[8], lna_offset[8];
static int rx_agc(void) { return bench_dbm10() + 632; }
static int ul_channel(int mode, int64_t ch)
{
    int tech, band; double dl, ul;
    if (!rf_mode_band(mode, &tech, &band) || !band_freq(tech, band, ch, &dl, &ul)) return 0;
    if (tech == 1) return ch < 10562;
    if (tech == 3) for (unsigned k = 0; k < sizeof lte_bands / sizeof lte_bands[0]; k++)
        if (lte_bands[k].band == band + 1) return ch >= lte_bands[k].nul;
    return 1;
}
static int run_rf_pages(dispatcher_t *d, const char *n)
{
    int tech, band; double dl, ul;
    if (strcmp(n, "FTM_SET_MODE") == 0) { if (!rf_mode_band((int)in_int(d, 0), &tech, &band)) return 0; rf_mode = (int)in_int(d, 0); rf_chan = -1; return 1; }
    if (strcmp(n, "FTM_SET_CHAN") == 0) {
        if (!rf_mode_band(rf_mode, &tech, &band) || !band_freq(tech, band, in_int(d, 0), &dl, &ul)) return 0;
        rf_chan = in_int(d, 0); return 1; }
    if (strcmp(n, "Helper_IsValidULChannel") == 0) return ul_channel((int)in_int(d, 0), in_int(d, 1));
    if (strcmp(n, "FTM_GET_SYNTH_STATE") == 0) { out_str(d, rf_mode >= 0 && rf_chan >= 0 ? "1" : "0"); return 1; }
    /* LNA offsets per LNA state: the offset to get is the one set plus what the receiver measures above the
       AGC expected at the bench level. Helper_ConvertDbmToAgc (mode, dBm) uses the receiver's AGC scale. */
    if (strcmp(n, "FTM_SET_LNA_OFFSET") == 0) { int i = (int)in_int(d, 0); if (i < 0 || i >= 8) return 0; lna_offset[i] = (int16_t)in_int(d, 1); return 1; }
    if (strcmp(n, "FTM_GET_LNA_OFFSET") == 0) { int i = (int)in_int(d, 0); if (i < 0 || i >= 8) return 0; out_int(d, lna_offset[i] + rx_agc() - in_int(d, 1)); return 1; }
    if (strcmp(n, "Helper_ConvertDbmToAgc") == 0) { double dbm = in_dbl(d, 1); double agc = dbm * 10 + 632; out_int(d, (int64_t)(agc < 0 ? agc - 0.5 : agc + 0.5)); return 1; }
    if (strcmp(n, "Helper_ConvertAgcToDbm") == 0) { double agc = in_dbl(d, 1); out_dbl(d, (agc - 632) / 10); return 1; }
    if (strcmp(n, "FTM_SET_PDM") == 0) { int id = (int)in_int(d, 0); if (id < 0 || id >= 8) return 0; pdm[id] = (int)in_int(d, 1); return 1; }
    if (strcmp(n, "FTM_SET_TX_POWER_DBM") == 0) { tx_power_on = (int)in_int(d, 0); tx_power_dbm = (int)in_int(d, 1); return 1; }
    /* the cdma2000 page's Rx level: chain 0 or 1 (both see the bench signal), AGC then level */
    if (strcmp(n, "FTM_GET_RX_LEVEL_DBM") == 0 || strcmp(n, "FTM_CDMA2000_RX_LEVEL_REQ") == 0) {
        if (n[4] == 'C' && (uint64_t)in_int(d, 0) > 1) return 0;
        out_int(d, rx_agc()); out_int(d, rx_agc() - 632); return 1; }
    return -1;
}

/* QRCT pages, second set (123): the DVT script page's strings, the GSM and MediaFLO polling pages,
   MediaFLO settings, LTE Tx waveform, Bluetooth list mode.
   QMCC_HWTC_SEND_DVT_STRING runs a DVT command string on the phone, which hands back the string it ran
   (the parameter is in/out). The GSM RSSI is the received bench level in tenths of dB above -160 dBm
   (the scale is picked). MediaFLO: QLIB_FTM_MF_TUNE_PLL locks the synthesizer; the Rx RSSI is the bench
   level in dBm, the AGC state the LNA gain state for it (0 above -50 dBm, then one a 20 dB step, to 3)
   and the DVGA the rest of the level in tenths of dB. */
static int dvt_runs, mf_pll_locked; static char dvt_last[256];
static int mf_demod[7], mf_jd_mode, mf_ns[4], lte_tx_mod, lte_tx_wf = -1, bt_list_tx, bt_list_rx, bt_list_ch, bt_list_rot; static unsigned char bt_bd_addr[6];
int bench_dbm10(void) { const char *bench = getenv("QMSL_STANDIN_RX_DBM10"); return bench ? atoi(bench) : -1100; }
/* the MediaFLO AGC's gain state for a level (dBm x 10): 0 above -50 dBm, one more each 20 dB below, to 3 */
static int mf_gain_state(int lvl) { int s = lvl > -500 ? 0 : (-500 - lvl) / 200 + 1; return s > 3 ? 3 : s; }
/* The GPS IQ captures: the phone writes ksamples x 1024 IQ pairs (signed bytes) of the bench tone, an
   eighth of the sample rate off the centre, its amplitude the level above -130 dBm in dB. */
static int write_iq(const char *path, int64_t ksamples)
{
    static const int cos16[16] = { 1000, 924, 707, 383, 0, -383, -707, -924, -1000, -924, -707, -383, 0, 383, 707, 924 };
    int a = (bench_dbm10() + 1300) / 10; FILE *f;
    if (ksamples <= 0 || !path[0] || !(f = fopen(path, "wb"))) return 0;
    a = a < 0 ? 0 : a > 127 ? 127 : a;
    for (int64_t k = 0; k < ksamples * 1024; k++) { signed char iq[2] = { (signed char)(a * cos16[(k * 2) % 16] / 1000), (signed char)(a * cos16[(k * 2 + 12) % 16] / 1000) }; fwrite(iq, 1, 2, f); }
    fclose(f); return 1;
}
static double agps_iq[3][1024]; static int agps_n, agps_fetched;
static int ap_tests, ap_run, gps_sa_rf, gps_dwells, gps_wb_running, qmsl_timeouts[16], tx_sweep_step = 8 /* picked */, tx_sweep_interval, tx_sweep_avg, tx_swept, tx_hdet[32];
static int run_qrct_pages2(dispatcher_t *d, const char *n)
{
    /* Tx calibration sweep: 32 steps down from PDM 511 by the step size; the HDET (a square-law
       detector, 12 bits) of each step is kept once the sweep has run. */
    if (strcmp(n, "FTM_SET_TX_SWEEP_STEP_SIZE") == 0) { if (in_int(d, 0) <= 0) return 0; tx_sweep_step = (int)in_int(d, 0); return 1; }
    if (strcmp(n, "FTM_CONFIGURE_TX_SWEEP_CAL") == 0) { tx_sweep_interval = (int)in_int(d, 0); tx_sweep_avg = (int)in_int(d, 1); return 1; }
    if (strcmp(n, "FTM_TX_SWEEP_CAL") == 0) {
        tx_swept = in_int(d, 0) != 0;
        for (int k = 0; k < 32; k++) { int pdm = 511 - k * tx_sweep_step; pdm = pdm < 0 ? 0 : pdm; tx_hdet[k] = pdm * pdm / 64 > 4095 ? 4095 : pdm * pdm / 64; }
        return 1; }
    if (strcmp(n, "FTM_GET_HDET_FROM_TX_SWEEP_CAL") == 0) { if (!tx_swept || (uint64_t)in_int(d, 0) >= 32) return 0; out_int(d, tx_hdet[in_int(d, 0)]); return 1; }
    if (strcmp(n, "FTM_GET_ALL_HDET_FROM_TX_SWEEP_CAL") == 0 || strcmp(n, "FTM_GET_ALL_HDET_FROM_TX_SWEEP_CAL_V2") == 0) {
        for (int k = 0; tx_swept && k < 32; k++) out_int(d, tx_hdet[k]);
        return tx_swept; }
    /* AGPS IQ capture (the external IQ page): 1024 samples of the bench tone, fetched into the library,
       then given as time-domain I, Q and time (doubles, at 2.048 MHz) with the I and Q mean and
       standard deviation. */
    if (strcmp(n, "FTM_AGPS_IQ_CAPTURE") == 0) {
        static const int cos16[16] = { 1000, 924, 707, 383, 0, -383, -707, -924, -1000, -924, -707, -383, 0, 383, 707, 924 };
        int a = (bench_dbm10() + 1300) / 10; a = a < 0 ? 0 : a;
        agps_n = 1024; agps_fetched = 0;
        for (int k = 0; k < agps_n; k++) { agps_iq[0][k] = a * cos16[(k * 2) % 16] / 1000.0; agps_iq[1][k] = a * cos16[(k * 2 + 12) % 16] / 1000.0; agps_iq[2][k] = k / 2.048e6; }
        out_int(d, agps_n); return 1; }
    if (strcmp(n, "FTM_AGPS_Get_IQ_Data") == 0) { if (!agps_n || in_int(d, 0) != agps_n) return 0; agps_fetched = 1; return 1; }
    if (strcmp(n, "QMCC_HWTC_IQ_Capture_GetFFTRecordSize") == 0) { if (!agps_fetched) return 0; out_int(d, agps_n); return 1; }
    if (strcmp(n, "QMCC_HWTC_IQ_Capture_GetTimeDomain") == 0) {
        if (!agps_fetched) return 0;
        out_int(d, agps_n);
        for (int c = 0; c < 3; c++) out_bytes(d, (const unsigned char *)agps_iq[c], agps_n * (int)sizeof(double));
        for (int c = 0; c < 2; c++) {
            double sum = 0, sq = 0, mean, var;
            for (int k = 0; k < agps_n; k++) { sum += agps_iq[c][k]; sq += agps_iq[c][k] * agps_iq[c][k]; }
            mean = sum / agps_n; var = sq / agps_n - mean * mean; out_dbl(d, mean);
            { double r = var > 0 ? var : 0; for (int it = 0; it < 40 && r > 0; it++) r = 0.5 * (r + var / r); out_dbl(d, r); } }
        return 1; }
    /* FTM AP (the phone's test application): files written to the phone go to its file system; a
       sequence selected there has one test a non-empty line; the phone passes every test it runs. */
    if (strcmp(n, "FTM_AP_WRITE_FILE") == 0) { if (!efs_put(in_str(d, 1), in_str(d, 0))) return 0; out_int(d, 0); return 1; }
    if (strcmp(n, "FTM_AP_SELECT_SEQUENCE") == 0) {
        efs_t *e = find_efs(in_str(d, 0)); int tests = 0, text = 0;
        for (long k = 0; e && k < e->len; k++) { if (e->data[k] == '\n') { tests += text; text = 0; } else if (e->data[k] > ' ') text = 1; }
        ap_tests = e ? tests + text : 0; out_int(d, e ? 0 : 1); out_int(d, ap_tests); return 1; }
    if (strcmp(n, "FTM_AP_EXECUTE_ALL_TESTS") == 0) { out_int(d, ap_tests ? 0 : 1); ap_run += ap_tests; return 1; }
    if (strcmp(n, "FTM_AP_CLEAR_RESULTS") == 0) { ap_run = 0; out_int(d, 0); return 1; }
    if (strcmp(n, "FTM_AP_TEST_APP_STATUS") == 0) { out_int(d, 0); out_int(d, 0); out_int(d, 0); return 1; }
    if (strcmp(n, "ConfigureTimeOut") == 0) { if ((uint64_t)in_int(d, 0) >= 16) return 0; qmsl_timeouts[in_int(d, 0)] = (int)in_int(d, 1); return 1; }
    /* Gen8 wideband: control 0 starts a capture of samples (index 7) into the IQ file (index 11), 1 stops it. */
    if (strcmp(n, "DIAG_GPS_GEN8_START_IQ_TEST_CollectResults") == 0) {
        if (in_int(d, 0) == 1) { if (!gps_wb_running) return 0; gps_wb_running = 0; return 1; }
        gps_wb_running = write_iq(in_str(d, 11), in_int(d, 7)); return gps_wb_running; }
    /* GPS standalone RF verification mode: 1 enters it, 0 leaves it; the answer is the mode the GPS
       engine is in. */
    if (strcmp(n, "DIAG_GPS_SA_RF_VERIF_MODE_SWITCH_WithWait") == 0) { if ((uint64_t)in_int(d, 0) > 1) return 0; gps_sa_rf = (int)in_int(d, 0); out_str(d, gps_sa_rf ? "SA RF VERIF" : "NORMAL"); return 1; }
    /* Gen8 prescribed dwell: a GPS dwell (GPS command at index 0) searches one satellite, its SV id
       (index 7) one of the 32 GPS satellites. */
    if (strcmp(n, "DIAG_GPS_GEN8_PRESCRIBED_DWELL_WithWait") == 0) { if (in_int(d, 0) && (in_int(d, 7) < 1 || in_int(d, 7) > 32)) return 0; gps_dwells++; return 1; }
    /* narrow band: kilo-samples at index 12, IQ file at index 27 */
    if (strcmp(n, "DIAG_GPS_START_IQ_TEST_CollectResults") == 0) return write_iq(in_str(d, 27), in_int(d, 12));
    if (strcmp(n, "QMCC_HWTC_SEND_DVT_STRING") == 0) {
        if (!in_str(d, 0)[0]) return 0;
        snprintf(dvt_last, sizeof dvt_last, "%s", in_str(d, 0)); dvt_runs++; out_str(d, dvt_last); return 1; }
    if (strcmp(n, "FTM_GET_RSSI") == 0) { int r = bench_dbm10() + 1600; out_int(d, r > 0 ? r : 0); return 1; }
    /* MediaFLO band helper: the centre (MHz) of a 6 MHz television channel, VHF 7-13 from 174 MHz,
       UHF and US 14-69 from 470 MHz; the L band has no such channels. */
    if (strcmp(n, "Helper_MediafloConvertChannelToFreq") == 0) {
        int64_t band = d->nin == 1 ? 2 : in_int(d, 0), ch = in_int(d, d->nin == 1 ? 0 : 1); /* channel alone: the US band (picked) */
        if (band == 0 && ch >= 7 && ch <= 13) { out_dbl(d, 177 + 6.0 * (ch - 7)); return 1; }
        if ((band == 1 || band == 2) && ch >= 14 && ch <= 69) { out_dbl(d, 473 + 6.0 * (ch - 14)); return 1; }
        return 0; }
    if (strcmp(n, "FTM_MF_TUNE_PLL") == 0) { mf_pll_locked = 1; return 1; }
    if (strcmp(n, "FTM_MF_SYNTH_LOCK") == 0) { out_int(d, mf_pll_locked); return 1; }
    if (strcmp(n, "FTM_MF_GET_RX_RSSI") == 0) { out_int(d, bench_dbm10() / 10); return 1; }
    if (strcmp(n, "FTM_MF_GET_AGC_STATE") == 0) {
        int lvl = bench_dbm10(), state = mf_gain_state(lvl);
        out_int(d, state); out_int(d, (lvl + 500 + 200 * state) & 0x7FFF); return 1; }
    /* MediaFLO demodulator and network-stack settings the phone keeps: the jammer detector reports the
       mode set (auto: mode 1) and a jammer (state 1) while the bench level is above -30 dBm. */
    if (strcmp(n, "FTM_UBM_MF_SET_DEMOD_CONFIG") == 0) { for (int k = 0; k < 7; k++) mf_demod[k] = (int)in_int(d, k); return 1; }
    if (strcmp(n, "FTM_MFLO_NS_SET_JAMMER_DETECT_MODE") == 0) { if ((uint64_t)in_int(d, 0) > 2) return 0; mf_jd_mode = (int)in_int(d, 0); return 1; }
    if (strcmp(n, "FTM_MFLO_NS_GET_JAMMER_DETECT_STATE") == 0) { int jam = bench_dbm10() > -300; out_int(d, mf_jd_mode ? mf_jd_mode : 1); out_int(d, jam); out_int(d, jam ? mf_jd_mode : 0); return 1; }
    if (strcmp(n, "FTM_MFLO_NS_FREEZE_GAIN_STATE") == 0) { mf_ns[0] = (int)in_int(d, 0); return 1; }
    if (strcmp(n, "FTM_MFLO_NS_SET_FLO_SLEEP") == 0) { if ((uint64_t)in_int(d, 0) > 3) return 0; mf_ns[1] = (int)in_int(d, 0); return 1; }
    if (strcmp(n, "FTM_MFLO_NS_ENABLE_AFC_OUTER_LOOP") == 0) { mf_ns[2] = (int)in_int(d, 0); return 1; }
    if (strcmp(n, "FTM_MFLO_NS_DISABLE_AGC_GAIN_TRACKING") == 0) { mf_ns[3] = (int)in_int(d, 0); return 1; }
    /* LTE Tx: the modulation and waveform the phone sends; a PUSCH must fit the 100 resource blocks of
       20 MHz from its start block. */
    if (strcmp(n, "FTM_LTE_SET_TX_MODULATION_TYPE") == 0) { if ((uint64_t)in_int(d, 0) > 2) return 0; lte_tx_mod = (int)in_int(d, 0); return 1; }
    if (strcmp(n, "FTM_LTE_SET_TX_WAVEFORM") == 0) {
        if (in_int(d, 0) == 1 && in_int(d, 3) + in_int(d, 1) > 100) return 0;
        lte_tx_wf = (int)in_int(d, 0); return 1; }
    if (strcmp(n, "FTM_LTE_STOP_TX_WAVEFORM") == 0) { lte_tx_wf = -1; return 1; }
    /* Bluetooth: the BD address set is the one read back. List mode: in Rx the phone receives each packet type (DH1, DH5, 2DH5, 3DH5, LE) once a
       rotation, all of them good; the status is its summary line, then the counters per type. */
    if (strcmp(n, "FTM_BT_SET_BD_ADDR") == 0) { for (int k = 0; k < 6; k++) bt_bd_addr[k] = (unsigned char)in_int(d, k); return 1; }
    if (strcmp(n, "FTM_BT_GET_BD_ADDR") == 0) { for (int k = 0; k < 6; k++) out_int(d, bt_bd_addr[k]); return 1; }
    if (strcmp(n, "FTM_BT_PROD_TEST_SUBCOMMAND_TEST_SEQ_TX") == 0) { bt_list_rx = 0; bt_list_tx = 1; return 1; }
    if (strcmp(n, "FTM_BT_PROD_TEST_SUBCOMMAND_TEST_SEQ_RX") == 0) { bt_list_tx = 0; bt_list_rx = 1; bt_list_ch = (int)in_int(d, 0); bt_list_rot = (int)in_int(d, 3); return 1; }
    if (strcmp(n, "QMCC_FTM_BT_HCI_Reset") == 0) { bt_list_rx = bt_list_tx = 0; bt_list_rot = 0; return 1; }
    if (strcmp(n, "FTM_BT_PROD_TEST_SUBCOMMAND_TEST_SEQ_RX_STATUS") == 0) {
        char line[64]; if (!bt_list_rx) return 0;
        snprintf(line, sizeof line, "Rx list mode, channel %d, %d rotations", bt_list_ch, bt_list_rot); out_str(d, line);
        for (int t = 0; t < 4; t++) { for (int k = 0; k < 6; k++) out_int(d, bt_list_rot); out_int(d, 0); }
        for (int k = 0; k < 6; k++) out_int(d, bt_list_rot);
        return 1; }
    return -1;
}

/* QRCT basic views (123): the IQ capture view. QLIB_FTM_GET_MODE_ID answers the mode QLIB_FTM_SET_MODE_ID
   set; QLIB_FTM_IQ_CAPTURE_GET_CONFIG answers the IQ capture block of the receive path asked (0 or 1): max
   record size, sample format (0: 8-bit I and Q), sampling frequency (Hz), max record size per diag packet,
   status (0). The block's figures are the stand-in's own (picked). */
static int run_qrct_views(dispatcher_t *d, const char *n)
{
    if (strcmp(n, "FTM_GET_MODE_ID") == 0) { out_int(d, ftm_mode_id); return 1; }
    if (strcmp(n, "FTM_IQ_CAPTURE_GET_CONFIG") == 0) {
        if ((uint64_t)in_int(d, 0) > 1) return 0;
        out_int(d, 8192); out_int(d, 0); out_int(d, 7680000); out_int(d, 512); out_int(d, 0); return 1; }
    return -1;
}

/* QRCT pages, third set (123): Rx readings and DVGA offsets of the RF pages, the GSM Rx level, MediaFLO
   synthesizer lock as text. The Rx AGC is the 1x scale sent as 10 bits (both carriers of a dual-carrier
   receiver see the bench signal); C/N is the bench level above the noise floor, in dB. The DVGA offsets
   (the single-carrier and the dual-carrier path) are got as the LNA offsets are: the one set plus what the
   receiver measures above the AGC expected. GSM: the Rx burst is set up for an expected level, then the
   level measured is the bench level in dBm/16 with its raw RSSI (the GSM RSSI scale). */
static int dvga_offset[2], gsm_rx_setup; static uint32_t qeprom[256][2];
static int run_qrct_pages3(dispatcher_t *d, const char *n)
{
    int dc = strstr(n, "DUAL_CARRIER_DVGA") != NULL;
    if (strcmp(n, "FTM_GET_RX_AGC") == 0 || strcmp(n, "FTM_GET_CAGC_DUAL_CARRIER_RX_AGC") == 0) { out_int(d, rx_agc() & 0x3FF); return 1; }
    if (strcmp(n, "FTM_GET_CTON") == 0) { int cn = (bench_dbm10() + 1100) / 10; out_int(d, cn > 0 ? cn : 0); return 1; }
    if (strcmp(n, "FTM_SET_DVGA_OFFSET") == 0 || strcmp(n, "FTM_SET_DUAL_CARRIER_DVGA_OFFSET") == 0) { dvga_offset[dc] = (int16_t)in_int(d, 0); return 1; }
    if (strcmp(n, "FTM_GET_DVGA_OFFSET") == 0 || strcmp(n, "FTM_GET_DUAL_CARRIER_DVGA_OFFSET") == 0) { out_int(d, dvga_offset[dc] + rx_agc() - in_int(d, 0)); return 1; }
    if (strcmp(n, "FTM_GSM_SETUP_RX_BURST_FOR_EXPECTED_PWR") == 0) { if (in_int(d, 1) <= 0) return 0; gsm_rx_setup = 1; return 1; }
    if (strcmp(n, "FTM_GSM_GET_MEAS_PWR") == 0) { int r = bench_dbm10() + 1600; if (!gsm_rx_setup) return 0; out_int(d, bench_dbm10() * 16 / 10); out_int(d, r > 0 ? r : 0); return 1; }
    /* QEPROM: one-time programmable rows (fuses), a write only sets bits; read gives the raw row and the
       corrected one (the phone corrects nothing), status 0 and its message. */
    if (strcmp(n, "FTM_QEPROM_WRITE") == 0 || strcmp(n, "FTM_QEPROM_READ") == 0) {
        uint64_t row = (uint64_t)in_int(d, 0); int w = strcmp(n, "FTM_QEPROM_WRITE") == 0; if (row >= 256) return 0;
        if (w) { qeprom[row][0] |= (uint32_t)in_int(d, 1); qeprom[row][1] |= (uint32_t)in_int(d, 2); }
        else for (int k = 0; k < 4; k++) out_int(d, qeprom[row][k % 2]);
        out_int(d, 0); out_str(d, "SUCCESS"); return 1; }
    /* GPS C/No of the bench signal (dB-Hz): its level above the thermal noise floor (-174 dBm/Hz) less the
       receiver's noise figure, 2 dB (picked); the generator sits on the GPS frequency (offset 0 Hz). */
    if (strcmp(n, "DIAG_CGPS_GET_EMBEDDED_CALCULATED_CTON") == 0 || strcmp(n, "DIAG_GEN8_GET_EMBEDDED_CALCULATED_CTON") == 0) {
        out_dbl(d, bench_dbm10() / 10.0 + 174 - 2); out_int(d, 0); return 1; }
    /* the MediaFLO network stack's RSSI: its validity, then the bench level in 1/100 dB */
    if (strcmp(n, "FTM_MFLO_NS_GET_RSSI") == 0) { out_str(d, "VALID"); out_int(d, bench_dbm10() * 10); return 1; }
    if (strcmp(n, "FTM_MF_SYNTH_LOCK_As_String") == 0) { out_str(d, mf_pll_locked ? "1" : "0"); return 1; }
    return -1;
}

/* QRCT pages, fourth set (123): audio, camera, NFC, AGPS, Bluetooth EPTM and LE, thermistors, IM2, the
   calibration pages and the set-only pages. Figures the pages' code does not fix are the stand-in's own
   and marked "picked". */
static double since(double t0) { struct timespec t; clock_gettime(CLOCK_MONOTONIC, &t); return t.tv_sec + t.tv_nsec / 1e9 - t0; }
static double sine(double x) /* sin(x) for the tones, without libm */
{
    const double pi = 3.14159265358979; double x2, term, sum; int k;
    x -= 2 * pi * (int64_t)(x / (2 * pi)); if (x > pi) x -= 2 * pi; if (x < -pi) x += 2 * pi;
    x2 = x * x; term = sum = x;
    for (k = 1; k < 12; k++) { term *= -x2 / ((2 * k) * (2 * k + 1)); sum += term; }
    return sum;
}
static const char *bench_env(const char *name, const char *dflt) { const char *v = getenv(name); return v ? v : dflt; }

/* Audio: the path, volume, loopbacks, tone and noise suppressor set. The microphone hears the tone the
   speaker plays when a loopback (DSP or PCM) is on, at the volume set (0 to 255 of full scale), else
   silence; a capture writes what it hears, 16-bit mono at 8 kHz (PCM enable: the rate, channels and
   width asked), as WAV when asked. */
static int audio_path = -1, audio_vol, audio_dsp_lb, audio_pcm_lb, audio_ns, tone_on, tone_hi, tone_lo, audio_in = -1, audio_out = -1;
/* The header of a PCM WAV file of frames samples a channel. */
static void wav_header(FILE *f, int64_t frames, int rate, int chans, int width)
{
    int bytes = width / 8; uint32_t data = (uint32_t)(frames * chans * bytes), u32; uint16_t u16;
    fwrite("RIFF", 1, 4, f); u32 = 36 + data; fwrite(&u32, 4, 1, f); fwrite("WAVEfmt ", 1, 8, f);
    u32 = 16; fwrite(&u32, 4, 1, f); u16 = 1; fwrite(&u16, 2, 1, f); u16 = (uint16_t)chans; fwrite(&u16, 2, 1, f);
    u32 = (uint32_t)rate; fwrite(&u32, 4, 1, f); u32 = (uint32_t)(rate * chans * bytes); fwrite(&u32, 4, 1, f);
    u16 = (uint16_t)(chans * bytes); fwrite(&u16, 2, 1, f); u16 = (uint16_t)width; fwrite(&u16, 2, 1, f);
    fwrite("data", 1, 4, f); fwrite(&data, 4, 1, f);
}
static int write_pcm(const char *path, int64_t frames, int rate, int chans, int width, int wav)
{
    FILE *f; int bytes = width / 8; double amp = (audio_dsp_lb || audio_pcm_lb) && tone_on ? audio_vol / 255.0 : 0;
    if (frames <= 0 || !path[0] || rate <= 0 || chans <= 0 || (width != 8 && width != 16 && width != 24 && width != 32) || !(f = fopen(path, "wb"))) return 0;
    if (wav) wav_header(f, frames, rate, chans, width);
    for (int64_t k = 0; k < frames; k++) {
        double t = (double)k / rate, s = amp * (tone_lo ? 0.5 * (sine(2 * 3.14159265358979 * tone_hi * t) + sine(2 * 3.14159265358979 * tone_lo * t)) : sine(2 * 3.14159265358979 * tone_hi * t));
        int32_t v = (int32_t)(s * ((1u << (width - 1)) - 1));
        if (width == 8) v += 128; /* 8-bit PCM is unsigned */
        for (int c = 0; c < chans; c++) fwrite(&v, 1, bytes, f); }
    fclose(f); return 1;
}
static int run_audio(dispatcher_t *d, const char *n)
{
    if (strncmp(n, "FTM_AUDIO_", 10) != 0) return -1;
    n += 10;
    if (strcmp(n, "SET_PATH") == 0) { int p = (int)in_int(d, 0); if (p < 0 || p > 31 || (p > 20 && p < 28 && p % 2)) return 0; audio_path = p; return 1; }
    if (strcmp(n, "SET_VOLUME") == 0) { audio_vol = (int)in_int(d, 0); return 1; }
    if (strcmp(n, "DSP_LOOPBACK") == 0) { audio_dsp_lb = in_int(d, 0) != 0; return 1; }
    if (strcmp(n, "PCM_LOOPBACK") == 0) { audio_pcm_lb = in_int(d, 0) != 0; return 1; }
    if (strcmp(n, "NS_CONTROL") == 0) { audio_ns = in_int(d, 0) != 0; return 1; }
    /* high, low (0: one tone), sound method; a tone above the 4 kHz a path carries at 8 kHz is refused */
    if (strcmp(n, "TONES_PLAY") == 0) { if (audio_path < 0 || in_int(d, 0) <= 0 || in_int(d, 0) >= 4000 || in_int(d, 1) >= 4000) return 0; tone_hi = (int)in_int(d, 0); tone_lo = (int)in_int(d, 1); tone_on = 1; return 1; }
    if (strcmp(n, "TONES_STOP") == 0) { tone_on = 0; return 1; }
    /* buffers of 160 samples, WAV?, file */
    if (strcmp(n, "CapturePCMandTransferData") == 0) return audio_path >= 0 && write_pcm(in_str(d, 2), in_int(d, 0) * 160, 8000, 1, 16, in_int(d, 1) != 0);
    /* input device (0-13), output device (0-16): status 0 when the codec has both */
    if (strcmp(n, "SET_PATH_INPUT_OUTPUT") == 0) {
        int ok = (uint64_t)in_int(d, 0) <= 13 && (uint64_t)in_int(d, 1) <= 16;
        if (ok) { audio_in = (int)in_int(d, 0); audio_out = (int)in_int(d, 1); }
        out_int(d, ok ? 0 : 1); return 1; }
    /* buffers, rate, channels, width, frame size (samples a buffer), file name, folder: status 0 once written */
    if (strcmp(n, "PCM_ENABLE_WITH_PARAMS") == 0) {
        char path[520]; const char *dir = in_str(d, 6);
        snprintf(path, sizeof path, "%s%s%s", dir, dir[0] && dir[strlen(dir) - 1] != '/' && dir[strlen(dir) - 1] != '\\' ? "/" : "", in_str(d, 5));
        out_int(d, audio_in >= 0 && write_pcm(path, in_int(d, 0) * in_int(d, 4), (int)in_int(d, 1), (int)in_int(d, 2), (int)in_int(d, 3), 1) ? 0 : 1); return 1; }
    return 0;
}

/* Camera: the sensor (SET_SENSOR_ID) started, its parameters (id 0 state: 0 stopped, 1 started, 2
   previewing; id 1 the last command; the rest settable within their range), the picture and display
   dimensions and the picture taken. A raw picture is 4:2:2 YCbCr, 2 bytes a pixel (the sensor's colour
   bars); the encoder is not modelled: a JPEG picture is the raw size times (quality + 10) / 1000 (picked) of
   the frame's first bytes. */
static int cam_sensor, cam_state, cam_cmd, cam_w, cam_h, cam_lcd, cam_fmt; static int64_t cam_size; static unsigned char *cam_pic;
#define CAM_DEFAULTS { 0, 0, 0, 0, 0, 5, 5, 5, 0, 0, 0, 0, 15, 0, 0, 0, 0, 0, 0, 0, 0, 90 } /* picked */
static const int64_t cam_dflt[22] = CAM_DEFAULTS; static int64_t cam_parm[22] = CAM_DEFAULTS;
static const int cam_range[22][3] = { {0,2,1}, {0,20,1}, {0,10,1}, {0,270,90}, {0,1,1}, {0,10,1}, {0,10,1}, {0,10,1}, {0,4,1}, {0,5,1}, {0,7,1},
    {0,3,1}, {5,30,1}, {0,2,1}, {0,1,1}, {0,1,1}, {0,3,1}, {0,1,1}, {0,3,1}, {0,640,16}, {0,480,16}, {1,99,1} }; /* min, max, step (picked) */
static const int cam_presets[10][2] = { {48,80}, {160,120}, {176,144}, {320,240}, {352,288}, {640,480}, {1024,768}, {1280,968}, {1280,1024}, {1600,1200} };
static int cam_take(int64_t quality, int fmt)
{
    static const unsigned char bars[8][3] = { {235,128,128}, {210,16,146}, {170,166,16}, {145,54,34}, {106,202,222}, {81,90,240}, {41,240,110}, {16,128,128} };
    int64_t raw = (int64_t)cam_w * cam_h * 2;
    if (cam_state != 2 || raw <= 0 || (fmt == 1 && (quality < 1 || quality > 99)) || fmt > 1) return 0;
    free(cam_pic); cam_pic = malloc(raw); cam_fmt = fmt;
    for (int64_t k = 0; k < raw; k += 2) { int x = (int)((k / 2) % cam_w), bar = x * 8 / cam_w; cam_pic[k] = bars[bar][0]; cam_pic[k + 1] = bars[bar][(k / 2) % 2 ? 2 : 1]; }
    cam_size = fmt == 1 ? raw * (quality + 10) / 1000 : raw; return 1;
}
static int run_camera(dispatcher_t *d, const char *n)
{
    if (strcmp(n, "QMCC_Camera_Get_Recommended_Settings") == 0) { if ((uint64_t)in_int(d, 0) > 9) return 0; out_int(d, cam_presets[in_int(d, 0)][0]); out_int(d, cam_presets[in_int(d, 0)][1]); return 1; }
    if (strncmp(n, "FTM_CAMERA_", 11) != 0) return -1;
    n += 11; cam_cmd++;
    if (strcmp(n, "SET_SENSOR_ID") == 0) { if (cam_state) return 0; cam_sensor = (int)in_int(d, 0); return 1; }
    if (strcmp(n, "START") == 0) { cam_state = cam_state ? cam_state : 1; return 1; }
    if (strcmp(n, "STOP") == 0) { cam_state = 0; return 1; }
    if (strcmp(n, "SET_PARM") == 0) {
        int id = (int)in_int(d, 0); int64_t v = in_int(d, 1);
        if (!cam_state || id < 2 || id > 21 || v < cam_range[id][0] || v > cam_range[id][1] || (v - cam_range[id][0]) % cam_range[id][2]) return 0;
        cam_parm[id] = v; return 1; }
    if (strcmp(n, "GET_PARM") == 0) {
        int id = (int)in_int(d, 0); if (!cam_state || id < 0 || id > 21) return 0;
        cam_parm[0] = cam_state; cam_parm[1] = cam_cmd;
        for (int k = 0; k < 3; k++) out_int(d, cam_range[id][k]);
        out_int(d, cam_dflt[id]); out_int(d, cam_parm[id]); return 1; }
    /* picture width, height, display width */
    if (strcmp(n, "SET_DIMENSIONS") == 0) { if (!cam_state || in_int(d, 0) <= 0 || in_int(d, 1) <= 0 || in_int(d, 0) > 4096 || in_int(d, 1) > 4096) return 0; cam_w = (int)in_int(d, 0); cam_h = (int)in_int(d, 1); cam_lcd = (int)in_int(d, 2); return 1; }
    if (strcmp(n, "START_PREVIEW") == 0) { if (!cam_state || !cam_w) return 0; cam_state = 2; return 1; }
    if (strcmp(n, "STOP_PREVIEW") == 0) { if (cam_state != 2) return 0; cam_state = 1; return 1; }
    if (strcmp(n, "TAKE_PICTURE_AND_ENCODE") == 0) { if (!cam_take(in_int(d, 0), (int)in_int(d, 1))) return 0; out_int(d, cam_size); return 1; }
    /* auto size?, width, height, delay (ms), quality, format: start, size, preview, take, stop */
    if (strcmp(n, "PerformTakePictureSequence") == 0) {
        if (in_int(d, 1) <= 0 || in_int(d, 2) <= 0) return 0;
        cam_state = 2; cam_w = (int)in_int(d, 1); cam_h = (int)in_int(d, 2);
        if (!cam_take(in_int(d, 4), (int)in_int(d, 5))) { cam_state = 0; return 0; }
        cam_state = 0; out_int(d, cam_size); return 1; }
    /* file, data size (the picture's), transfer size (bytes a packet) */
    if (strcmp(n, "GetEntirePicture") == 0) {
        FILE *f; if (!cam_pic || in_int(d, 1) != cam_size || in_int(d, 2) <= 0 || !in_str(d, 0)[0] || !(f = fopen(in_str(d, 0), "wb"))) return 0;
        for (int64_t k = 0; k < cam_size; k += in_int(d, 2)) fwrite(cam_pic + k, 1, (size_t)(cam_size - k < in_int(d, 2) ? cam_size - k : in_int(d, 2)), f);
        fclose(f); return 1; }
    return 0;
}

/* NFC controller: polling (types A, B, F) finds the bench's tag (QMSL_STANDIN_NFC_TAG: A, B or F; none
   when unset), listening finds the bench reader's field (QMSL_STANDIN_NFC_READER) and SWP1 the UICC
   (QMSL_STANDIN_NFC_UICC=1). Each find is a notification kept in the log while logs are on. NCI
   commands get the response of their group and opcode with status OK; the self test measures the RF
   oscillator at 122880 (picked) against the limits and the SWP links asked for. The controller's I2C
   slaves keep the registers written (lists of hex bytes). */
static int nfc_mode, nfc_types, nfc_logs, nfc_cw; static char nfc_log[2048]; static unsigned char nfc_i2c[128][256];
static void nfc_notify(const char *ntf)
{
    if (!nfc_logs || strlen(nfc_log) + strlen(ntf) + 2 >= sizeof nfc_log) return;
    strcat(nfc_log, ntf); strcat(nfc_log, "\n");
}
static const char *nci_name(int gid, int oid)
{
    static const char *core[] = { "CORE_RESET", "CORE_INIT", "CORE_SET_CONFIG", "CORE_GET_CONFIG", "CORE_CONN_CREATE", "CORE_CONN_CLOSE" };
    static const char *rf[] = { "RF_DISCOVER_MAP", "RF_SET_LISTEN_MODE_ROUTING", "RF_GET_LISTEN_MODE_ROUTING", "RF_DISCOVER", "RF_DISCOVER_SELECT", "", "RF_DEACTIVATE" };
    if (gid == 0 && oid < 6) return core[oid];
    if (gid == 1 && oid < 7 && rf[oid][0]) return rf[oid];
    return NULL;
}
/* An NCI command packet (hex bytes, spaces between): its response packet and the two names; 0 when it is no command. */
static int nci_run(const char *cmd, char *rsp, int rsplen, char *cname, char *rname)
{
    unsigned char b[258]; int nb = 0; const char *p = cmd, *name; char *end;
    while (*p && nb < 258) { long v = strtol(p, &end, 16); if (end == p) break; b[nb++] = (unsigned char)v; p = end; }
    if (nb < 3 || (b[0] >> 5) != 1 || nb != 3 + b[2] || !(name = nci_name(b[0] & 0x0F, b[1] & 0x3F))) return 0;
    /* CORE_RESET answers the NCI version 1.0 and the reset type asked; the rest answer the status alone */
    if ((b[0] & 0x0F) == 0 && b[1] == 0) snprintf(rsp, rsplen, "40 00 03 00 10 %02X", nb > 3 ? b[3] : 0);
    else snprintf(rsp, rsplen, "%02X %02X 01 00", 0x40 | (b[0] & 0x0F), b[1] & 0x3F);
    snprintf(cname, 64, "%s_CMD", name); snprintf(rname, 64, "%s_RSP", name); return 1;
}
static int i2c_list(const char *text, int *v, int max)
{
    int n = 0; const char *p = text; char *end;
    while (*p && n < max) { while (*p == ' ' || *p == ',') p++; if (!*p) break; long x = strtol(p, &end, 16); if (end == p || x < 0 || x > 255) return -1; v[n++] = (int)x; p = end; }
    return n;
}
static int run_nfc(dispatcher_t *d, const char *n)
{
    char rsp[800], cname[64], rname[64], text[600]; const char *tag;
    if (strncmp(n, "FTM_NFC_", 8) != 0) return -1;
    n += 8;
    if (strcmp(n, "SetPollingMode") == 0 || strcmp(n, "SetListeningMode") == 0) { nfc_mode = n[3] == 'P' ? 1 : 2; nfc_types = 0; return 1; }
    if (strncmp(n, "PollType", 8) == 0 || strncmp(n, "ListenType", 10) == 0) {
        if (nfc_mode != (n[0] == 'P' ? 1 : 2)) return 0;
        nfc_types |= 1 << (n[strlen(n) - 1] - 'A'); return 1; }
    if (strcmp(n, "DetectTag") == 0 || strcmp(n, "DetectField") == 0) {
        int field = n[6] == 'F'; tag = bench_env(field ? "QMSL_STANDIN_NFC_READER" : "QMSL_STANDIN_NFC_TAG", "");
        if (nfc_mode != (field ? 2 : 1)) return 0;
        if (tag[0] >= 'A' && tag[0] <= 'F' && (nfc_types >> (tag[0] - 'A') & 1)) {
            snprintf(text, sizeof text, field ? "Type %c reader field detected" : "Type %c tag detected", tag[0]);
            nfc_notify(field ? "RF_FIELD_INFO_NTF" : "RF_INTF_ACTIVATED_NTF"); }
        else snprintf(text, sizeof text, field ? "No field detected" : "No tag detected");
        out_str(d, text); return 1; }
    if (strcmp(n, "SWP1_Detect") == 0) { int uicc = atoi(bench_env("QMSL_STANDIN_NFC_UICC", "0")); out_str(d, uicc ? "SWP1 UICC detected" : "SWP1 no UICC"); if (uicc) nfc_notify("NFCEE_DISCOVER_NTF"); return 1; }
    /* SWP1?, SWP2?, oscillator lower and upper limits */
    if (strcmp(n, "Self_Test") == 0) {
        int uicc = atoi(bench_env("QMSL_STANDIN_NFC_UICC", "0")), osc = 122880, pass = osc >= in_int(d, 2) && osc <= in_int(d, 3);
        int swp = (!in_int(d, 0) || uicc) && (!in_int(d, 1) || uicc);
        snprintf(text, sizeof text, "RF oscillator %d: %s; SWP: %s", osc, pass ? "PASS" : "FAIL", swp ? "PASS" : "FAIL"); out_str(d, text); return 1; }
    if (strcmp(n, "EnableLogs") == 0) { nfc_logs = 1; return 1; }
    if (strcmp(n, "ClearNtfLogs") == 0) { nfc_log[0] = 0; return 1; }
    if (strcmp(n, "GetAllNtfLogs_String") == 0) { out_str(d, nfc_log); return 1; }
    if (strcmp(n, "NFCC_CMD_RSP") == 0) { if (!nci_run(in_str(d, 0), rsp, sizeof rsp, cname, rname)) return 0; out_str(d, rsp); out_str(d, cname); out_str(d, rname); return 1; }
    /* a sequence file: one command packet a line; the output lists each command's response */
    if (strcmp(n, "ExecuteNciSequenceFile") == 0) {
        FILE *f = fopen(in_str(d, 0), "r"); char line[800], all[4096] = ""; int ok = 1;
        if (!f) return 0;
        while (fgets(line, sizeof line, f)) {
            line[strcspn(line, "\r\n")] = 0; if (!line[0]) continue;
            if (!nci_run(line, rsp, sizeof rsp, cname, rname)) { ok = 0; break; }
            if (strlen(all) + strlen(rname) + strlen(rsp) + 4 < sizeof all) { strcat(all, rname); strcat(all, ": "); strcat(all, rsp); strcat(all, "\n"); } }
        fclose(f); if (!ok) return 0; out_str(d, all); return 1; }
    if (strcmp(n, "I2C_SLAVE_WRITE") == 0 || strcmp(n, "I2C_SLAVE_READ") == 0) {
        int slave = (int)in_int(d, 0), regs[15], vals[15], nr = i2c_list(in_str(d, 1), regs, 15), nv = 0; char a[64] = "", v[64] = "", one[8];
        if (slave < 0 || slave > 127 || nr <= 0) return 0;
        if (n[10] == 'W') { nv = i2c_list(in_str(d, 2), vals, 15); if (nv != nr) return 0; for (int k = 0; k < nr; k++) nfc_i2c[slave][regs[k]] = (unsigned char)vals[k]; out_int(d, 0); return 1; }
        for (int k = 0; k < nr; k++) { snprintf(one, sizeof one, "%s%02X", k ? " " : "", regs[k]); strcat(a, one); snprintf(one, sizeof one, "%s%02X", k ? " " : "", nfc_i2c[slave][regs[k]]); strcat(v, one); }
        out_int(d, 0); out_str(d, a); out_str(d, v); return 1; }
    if (strcmp(n, "Turn_Tx_CW_On") == 0 || strcmp(n, "Turn_Tx_CW_Off") == 0) { nfc_cw = strcmp(n + 11, "On") == 0; return 1; }
    return 0;
}

/* Bluetooth production tests (EPTM) and LE direct tests. The tester on the bench sends at the bench
   level (QMSL_STANDIN_RX_DBM10); the receiver hears it from -90 dBm (picked), every packet good: a
   receive burst of the packets configured (0: continuous, one packet each 1.25 ms slot since the
   receive started), LE one packet each 625 us. */
static int bt_chip, bt_legacy_log, bt_eptm_tx, bt_eptm_rx, bt_burst, bt_txc, bt_le_rx, bt_le_tx; static double bt_rx_t0;
static int bt_hears(void) { return bench_dbm10() >= -900; }
static int bt_channels(const char *text)
{
    int n = 0; const char *p = text; char *end;
    while (*p) { long c = strtol(p, &end, 10); if (end == p) break; if (c < 0 || c > 78) return 0; n++; p = end; }
    return n == 5;
}
static int run_bt(dispatcher_t *d, const char *n)
{
    if (strcmp(n, "FTM_BT_SET_CHIP_ID") == 0) { bt_chip = (int)in_int(d, 0); return 1; }
    if (strcmp(n, "FTM_BT_SET_LegacyLoggingMode") == 0) { bt_legacy_log = (int)in_int(d, 0); return 1; }
    /* hop channels (5), pattern, packet type, whitening, power, Rx high gain, BD address, hopping, payload length, LT address */
    if (strcmp(n, "FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TX") == 0 || strcmp(n, "FTM_BT_PROD_TEST_SUBCOMMAND_TEST_RX_ONLY") == 0) {
        int rx = n[strlen(n) - 1] == 'Y'; int64_t plen = in_int(d, 8);
        if (!bt_channels(in_str(d, 0)) || plen < 0 || plen > 1021) return 0;
        bt_eptm_tx = !rx; bt_eptm_rx = rx; bt_txc = 0; if (rx) bt_rx_t0 = since(0); return 1; }
    if (strcmp(n, "FTM_BT_PROD_TEST_SUBCOMMAND_TEST_RX_BURST_CONFIG") == 0) { bt_burst = (int)in_int(d, 0); return 1; }
    if (strcmp(n, "FTM_BT_PROD_TEST_SUBCOMMAND_TEST_STATS") == 0) {
        char line[96]; int64_t all = bt_burst ? bt_burst : (int64_t)(since(bt_rx_t0) / 1.25e-3);
        if (!bt_eptm_rx) return 0;
        snprintf(line, sizeof line, "Rx test: %s, RSSI %d dBm", bt_hears() ? "tester heard" : "no signal", bench_dbm10() / 10); out_str(d, line);
        for (int r = 0; r < 5; r++) {
            out_int(d, bench_dbm10() / 10); for (int k = 0; k < 6; k++) out_int(d, 0);
            out_int(d, !bt_hears() ? 0 : bt_burst ? bt_burst : r == 0 ? all : 0); }
        if (!bt_burst) bt_rx_t0 = since(0);
        return 1; }
    /* channel (0-78), power, test type, pattern length, pattern */
    if (strcmp(n, "FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY") == 0 || strcmp(n, "FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TXC_AR3002") == 0) {
        if ((uint64_t)in_int(d, 0) > 78) return 0; bt_txc = 1; bt_eptm_tx = bt_eptm_rx = 0; return 1; }
    /* packet type: the packets received and those with CRC errors since the receive started */
    if (strcmp(n, "FTM_BT_PROD_TEST_HCI_GET_PER_AR3002") == 0) {
        if (!bt_eptm_rx) return 0; out_int(d, bt_hears() ? (int64_t)(since(bt_rx_t0) / 1.25e-3) : 0); out_int(d, 0); return 1; }
    /* LE: channel 0-39; transmitter also the payload length (0-37) and pattern (0-7) */
    if (strcmp(n, "FTM_BT_LE_HCI_RECEIVER_TEST") == 0) { if ((uint64_t)in_int(d, 0) > 39) return 0; bt_le_rx = 1; bt_le_tx = 0; bt_rx_t0 = since(0); return 1; }
    if (strcmp(n, "FTM_BT_LE_HCI_TRANSMITTER_TEST") == 0) { if ((uint64_t)in_int(d, 0) > 39 || (uint64_t)in_int(d, 1) > 37 || (uint64_t)in_int(d, 2) > 7) return 0; bt_le_tx = 1; bt_le_rx = 0; return 1; }
    if (strcmp(n, "FTM_BT_LE_HCI_TEST_END") == 0) {
        int64_t got = bt_le_rx && bt_hears() ? (int64_t)(since(bt_rx_t0) / 625e-6) : 0;
        if (!bt_le_rx && !bt_le_tx) return 0;
        bt_le_rx = bt_le_tx = 0; out_int(d, got > 65535 ? 65535 : got); return 1; }
    return -1;
}

/* AGPS: test mode on, standalone mode, tracking one satellite of the bench's GPS signal; C/N in 1/10 dB
   is the GPS C/No of the bench level (as the CGPS pages'). The self test checks the memory and signal
   processor and gives the checksum of the boot code (the build id text, CRC-16/CCITT). */
static int agps_test, agps_standalone, agps_sv;
static int run_agps(dispatcher_t *d, const char *n)
{
    if (strncmp(n, "FTM_AGPS_", 9) != 0) return -1;
    n += 9;
    if (strcmp(n, "SET_TEST_MODE") == 0) { agps_test = in_int(d, 0) != 0; if (!agps_test) agps_standalone = agps_sv = 0; return 1; }
    if (strcmp(n, "IDLE_MODE") == 0) { if (!agps_test) return 0; agps_standalone = agps_sv = 0; return 1; }
    if (strcmp(n, "STANDALONE_TEST_MODE") == 0) { if (!agps_test) return 0; agps_standalone = 1; return 1; }
    if (strcmp(n, "SV_TRACKING") == 0) { if (!agps_standalone || in_int(d, 0) < 1 || in_int(d, 0) > 32) return 0; agps_sv = (int)in_int(d, 0); return 1; }
    if (strcmp(n, "GET_CTON") == 0) { if (!agps_sv) return 0; out_int(d, bench_dbm10() + 1720); return 1; }
    if (strcmp(n, "SELF_TEST") == 0) {
        char sw[64], sum[8]; uint16_t crc = 0xFFFF;
        if (!agps_test) return 0;
        snprintf(sw, sizeof sw, "STANDIN.%s.%d", mode_name(phone_mode), com_port);
        for (const char *p = sw; *p; p++) { crc ^= (uint16_t)(*p << 8); for (int k = 0; k < 8; k++) crc = crc & 0x8000 ? (uint16_t)(crc << 1 ^ 0x1021) : (uint16_t)(crc << 1); }
        snprintf(sum, sizeof sum, "%04X", crc); out_str(d, "PASS"); out_str(d, "PASS"); out_str(d, sum); return 1; }
    return -1;
}

/* Thermistors: the phone's temperature is the bench's (QMSL_STANDIN_PHONE_TEMP_C, 25 when unset); the
   NTC reading falls 400 counts a degree from 32768 at 25 C (16 bits, picked); the legacy reading is its
   top byte. The unified read takes a device of the two transceivers (picked). */
static int64_t therm_counts(void) { int64_t c = 32768 - 400 * (atoi(bench_env("QMSL_STANDIN_PHONE_TEMP_C", "25")) - 25); return c < 0 ? 0 : c > 65535 ? 65535 : c; }

/* IM2 of the receivers: the second-order product is least at the codes I 128, Q 128, transconductor 64
   (picked); the suppression is 70 dB less a quarter dB a code away in I and Q and an eighth in GM, and 0
   with the IM2 circuit off. The phone's IM2 calibration finds those codes; the DC update answers the DC
   DACs that cancel what the codes set leave (2048 + 2 a code in I, 2 a code in Q). */
static int im2_on = 1, im2_code[3] = { 128, 128, 64 };
static int64_t im2_suppression(int64_t i, int64_t q, int64_t gm)
{
    int64_t di = i > 128 ? i - 128 : 128 - i, dq = q > 128 ? q - 128 : 128 - q, dg = gm > 64 ? gm - 64 : 64 - gm, s = 70 - di / 4 - dq / 4 - dg / 8;
    return !im2_on || s < 0 ? 0 : s;
}

/* Calibration pages. MediaFLO RSSI cal points: in gain state g the raw RSSI (1/10 dB) is the bench level
   plus the state's gain, 60 dB less 20 dB a state (picked); the point taken (level told, raw) is kept
   per state and written to NV when asked. GSM Rx gain ranges: each range asked reads the bench level on
   the GSM RSSI scale less 10 dB a range (picked). The GSM Tx detector cal steps the VGA from 0 until the
   detector (2 counts a VGA step, picked) is within the tolerance of the value asked. */
static int mf_cal_taken[4], mf_cal_raw[4], mf_cal_level[4], mf_cal_written, cal_state, cdma_cal_pending, cdma_cal_band = -1, internal_cal_done, tx_internal_cal[8], gsm_det_vga = -1;
static int64_t mf_ubm_freq;

/* Set-only commands: the phone keeps each one's arguments (and its first string) as its setting. */
typedef struct { char name[48]; int64_t a[12]; int n; char s[260]; } setting_t;
static setting_t settings[128]; static int nsettings;
static const char *set_only[] = { "FTM_SELECT_RX_ANTENNA", "FTM_SET_BLOCK_MASK", "FTM_SET_SECONDARY_CHAIN", "FTM_SECOND_CHAIN_TEST_CALL",
    "FTM_SET_PA_RANGE", "FTM_SET_PA_STATE", "FTM_SET_HDET_TRACKING", "FTM_SET_LNA_RANGE", "FTM_SET_PA_DAC_INPUT", "FTM_SET_PA_START_DELTA",
    "FTM_SET_PA_STOP_DELTA", "FTM_SET_PDM_signed", "FTM_SET_OPLL_BW", "FTM_SET_TWOTONE_FREQ_OFFSET", "FTM_GSM_SET_LINEAR_RGI",
    "FTM_SET_RX_BURST", "FTM_SET_RX_CONTINUOUS", "FTM_LTE_SET_NET_SIG_VALUE", "FTM_LTE_SET_TX_BANDWIDTH", "FTM_LTE_SET_RX_BANDWIDTH",
    "FTM_LTE_SET_TDD_PARAMS", "FTM_SET_MULTI_CHAN", "FTM_PMIC_AMUX_CONFIG", "FTM_PMIC_CHG_SET_SWITCH_STATE", "FTM_PMIC_CONFIG_BATT_ALARM",
    "FTM_PMIC_CONFIG_COIN_CELL_CHGR", "FTM_PMIC_CONFIG_PWR_CTRL_LIMIT", "FTM_PMIC_CONFIG_TRICKLE_CHARGER", "FTM_PMIC_CONFIG_USB_TRANSISTOR_LIMITS",
    "FTM_PMIC_CONFIG_WALL_CHGR_TRANSISTOR_LIMITS", "FTM_PMIC_CONFIG_WALL_PULSE_CHGR", "FTM_PMIC_CONFIG_WALL_PULSE_CHGR_VBAT_DET",
    "FTM_PMIC_SPKR_CONFIG", "FTM_SET_PMIC_DRIVE_LEVEL", "FTM_PMIC_VREG_CONFIG_LDO_PD_SW", "FTM_PMIC_VREG_CONFIG_LP_MODE_CONTROL",
    "FTM_PMIC_VREG_CONFIG_SMPS_MODE", "FTM_PMIC_VREG_SMPS_CLK_CONFIG", "FTM_MF_LNA_SELECT", "FTM_MF_RF_SWITCH_CONFIG", "FTM_UBM_MF_SET_LNA",
    "FTM_UBM_MF_LNA_SELECT_2", "FTM_UBM_MF_RF_SET_ANT_TUNE_2", "QMCC_HWTC_MF_LO_TEST_OUT", "FTM_XPT_TXAGC_OVERRIDE", "FTM_LOAD_DPD_TBLS",
    "FTM_SET_SMPS_PA_BIAS_OVERRIDE", "FTM_SET_SMPS_PA_BIAS_VAL", "FTM_SET_FREQ_ADJUST", "FTM_SET_RF_POWER_MODE",
    "FTM_EVDO_DEMOD_FWD_WITH_NO_REV", "FTM_EVDO_MOD_REVERSE_TRA", "FTM_EVDO_CHANGE_DRC", "FTM_EVDO_MOD_ACC", "FTM_EVDO_REV_A_DEMOD_FWD_WITH_NO_REV",
    "FTM_EVDO_REV_A_MOD_TRA", "FTM_EVDO_REV_A_CONF_MAC_FOR_FWD_CC_MAC_FTC", "FTM_EVDO_REV_A_MOD_ACC", "FTM_TDSCDMA_BURST_TX", "FTM_TDSCDMA_BURST_RX",
    "FTM_TDSCDMA_SET_BURST_TX_PARAMS", "FTM_CDMA_CW_WAVEFORM", "FTM_SET_OFFSET_CW", "QMCC_FTM_CDMA_CW_WAVEFORM_SELECTOR", "FTM_DO_DC_CAL", NULL };
static setting_t *setting(const char *name)
{
    for (int k = 0; k < nsettings; k++) if (strcmp(settings[k].name, name) == 0) return &settings[k];
    return NULL;
}
static int keep_setting(dispatcher_t *d, const char *name)
{
    setting_t *s = setting(name);
    if (!s) { if (nsettings >= 128) return 0; s = &settings[nsettings++]; snprintf(s->name, sizeof s->name, "%s", name); }
    s->n = d->nin < 12 ? d->nin : 12; s->s[0] = 0;
    for (int k = 0; k < s->n; k++) { s->a[k] = in_int(d, k); if (!s->s[0] && d->in[k].kind == 2) snprintf(s->s, sizeof s->s, "%s", d->in[k].s); }
    return 1;
}
static int64_t setting_arg(const char *name, int k, int64_t dflt) { setting_t *s = setting(name); return s && k < s->n ? s->a[k] : dflt; }

/* PMIC: regulators (enable mask, level in mV per regulator), interrupts (the real-time status of the
   battery status IRQ, 9 (picked), is set while the battery, QMSL_STANDIN_VBAT_MV (3800 when unset), is
   outside the battery alarm's limits (mV); a cleared IRQ stays clear), the microphone bias (on/off, level
   2.00, 1.93, 1.80 or 1.73 V). */
static uint32_t vreg_on, vreg_ext_on; static int vreg_mv[64], mic_on, mic_level, irq_cleared[64];
static int run_cal_and_settings(dispatcher_t *d, const char *n)
{
    for (int k = 0; set_only[k]; k++) if (strcmp(n, set_only[k]) == 0) return keep_setting(d, n);
    if (strcmp(n, "QMCC_FTM_GET_THERM_Both") == 0) { out_int(d, in_int(d, 0) ? therm_counts() : therm_counts() >> 8); return 1; }
    if (strcmp(n, "FTM_GET_UNIFIED_ENH_THERM") == 0) { if ((uint64_t)in_int(d, 1) > 1) return 0; out_int(d, therm_counts()); return 1; }
    if (strcmp(n, "FTM_GET_CDMA_IM2") == 0) { if (ftm_mode_id < 0) return 0; for (int k = 0; k < 3; k++) out_int(d, im2_code[k]); return 1; }
    if (strcmp(n, "FTM_MF_GET_IM2") == 0) { im2_code[0] = im2_code[1] = 128; im2_code[2] = 64; out_int(d, im2_suppression(128, 128, 64)); for (int k = 0; k < 3; k++) out_int(d, im2_code[k]); return 1; }
    if (strcmp(n, "QMCC_HWTC_MF_ENABLE_IM2_CIRCUIT") == 0) { im2_on = in_int(d, 0) != 0; return 1; }
    if (strcmp(n, "QMCC_HWTC_MF_SET_IM2") == 0) { for (int k = 0; k < 3; k++) im2_code[k] = (int)in_int(d, k); return 1; }
    if (strcmp(n, "QMCC_HWTC_MF_GET_IM2_SUPPRESSION") == 0) { out_int(d, im2_suppression(in_int(d, 0), in_int(d, 1), in_int(d, 2))); return 1; }
    if (strcmp(n, "QMCC_HWTC_MF_FORCE_DC_UPDATE") == 0) { out_int(d, 2048 + 2 * (im2_code[0] - 128)); out_int(d, 2 * (im2_code[1] - 128)); return 1; }
    /* gain state, level told (1/10 dBm)[, averages]: the raw RSSI */
    if (strcmp(n, "FTM_MF_GET_RSSI_CAL_POINT") == 0 || strcmp(n, "FTM_UBM_MF_GET_RSSI_CAL_POINT") == 0) {
        int g = (int)in_int(d, 0); if (g < 0 || g > 3 || (n[4] == 'U' && in_int(d, 2) <= 0)) return 0;
        mf_cal_raw[g] = bench_dbm10() + 600 - 200 * g; mf_cal_level[g] = (int)in_int(d, 1); mf_cal_taken[g] = 1; out_int(d, mf_cal_raw[g]); return 1; }
    if (strcmp(n, "FTM_MF_WRITE_CAL_DATA") == 0) { if (!(mf_cal_taken[0] | mf_cal_taken[1] | mf_cal_taken[2] | mf_cal_taken[3])) return 0; mf_cal_written |= 1 << in_int(d, 0); return 1; }
    /* item (0 the cal channel list: the channel the RF is tuned to; 1 the RSSI cal points), gain state */
    if (strcmp(n, "FTM_UBM_MF_WRITE_CAL_DATA_TO_NV") == 0) {
        int64_t item = in_int(d, 0), g = in_int(d, 1);
        if (item == 0 ? !mf_ubm_freq : item != 1 || (uint64_t)g > 3 || !mf_cal_taken[g]) return 0; mf_cal_written |= 1 << (8 + item); return 1; }
    /* RF mode, frequency (kHz), bandwidth */
    if (strcmp(n, "FTM_UBM_MF_RF_INITIALIZE") == 0) { if (in_int(d, 1) <= 0) return 0; mf_ubm_freq = in_int(d, 1); mf_pll_locked = 1; return 1; }
    if (strcmp(n, "FTM_UBM_MF_SYNTH_LOCK_As_String") == 0) { out_str(d, mf_pll_locked ? "1" : "0"); return 1; }
    if (strcmp(n, "FTM_UBM_MF_SET_RF_ON") == 0) { mf_pll_locked = mf_pll_locked && in_int(d, 0) != 0; return keep_setting(d, n); }
    if (strcmp(n, "FTM_UBM_MF_TOGGLE_TCXO_ON") == 0) return keep_setting(d, n);
    /* a gain state forced (SET_GAIN_STATE) holds; otherwise the AGC picks it from the bench level (as FTM_MF_GET_AGC_STATE) */
    if (strcmp(n, "FTM_MF_SET_GAIN_STATE") == 0 || strcmp(n, "FTM_UBM_MF_SET_GAIN_STATE") == 0) { if ((uint64_t)in_int(d, 0) > 3) return 0; return keep_setting(d, "FTM_MF_SET_GAIN_STATE"); }
    if (strcmp(n, "FTM_UBM_MF_GET_AGC_STATE") == 0) {
        int lvl = bench_dbm10(), state = (int)setting_arg("FTM_MF_SET_GAIN_STATE", 0, mf_gain_state(lvl));
        out_int(d, (lvl + 500 + 200 * state) & 0x7FFF); out_int(d, state); return 1; }
    if (strcmp(n, "FTM_UBM_MF_GET_RSSI") == 0) { out_int(d, mf_pll_locked); out_int(d, mf_pll_locked ? bench_dbm10() / 10 : 0); return 1; }
    if (strcmp(n, "FTM_SET_CALIBRATION_STATE") == 0) { cal_state = in_int(d, 0) != 0; return 1; }
    /* Intelliceiver (CDMA API2) cal, path 0-4 at the level told (dBm): the DVGA offset is what the receiver
       measures above the AGC expected (1/10 dB), an LNA gain step's the same less its 16 dB step (picked);
       the IM2 cal finds the IM2 codes; the Intelliceiver cal gives the jammer detector's level, 30 dB over
       the bench signal (picked). The results wait for the commit of their band. */
    if (strncmp(n, "FTM_CDMA_API2_", 14) == 0) {
        const char *c = n + 14; char text[96]; int path = (int)in_int(d, 0), off = bench_dbm10() - 10 * (int)in_int(d, 1);
        if (strcmp(c, "COMMIT_RF_TO_NV") == 0) { if (!cdma_cal_pending) return 0; cdma_cal_pending = 0; cdma_cal_band = (int)in_int(d, 0); return 1; }
        if (path < 0 || path > 4) return 0;
        if (strcmp(c, "CALIBRATE_DVGA_Return_String") == 0) snprintf(text, sizeof text, "C%d DVGA offset %d", path, off);
        else if (strcmp(c, "CALIBRATE_LNA_Return_String") == 0) { if ((uint64_t)in_int(d, 2) > 3) return 0; snprintf(text, sizeof text, "C%d LNA step %d offset %d", path, (int)in_int(d, 2), off - 160 * (int)in_int(d, 2)); }
        else if (strcmp(c, "CALIBRATE_IM2_Return_String") == 0) { out_int(d, im2_suppression(128, 128, 64)); snprintf(text, sizeof text, "C%d IM2 I %d Q %d GM %d", path, 128, 128, 64); }
        else if (strcmp(c, "CALIBRATE_INTELLICEIVER_Return_String") == 0) snprintf(text, sizeof text, "C%d jammer detector %d dBm", path, bench_dbm10() / 10 + 30);
        else return 0;
        cdma_cal_pending = 1; out_str(d, text); return 1; }
    if (strcmp(n, "FTM_DO_INTERNAL_DEVICE_CAL") == 0) { internal_cal_done = 1; return 1; }
    /* technology, band, device (0-7) */
    if (strcmp(n, "FTM_DO_TX_INTERNAL_CAL") == 0) { if ((uint64_t)in_int(d, 2) >= 8) return 0; tx_internal_cal[in_int(d, 2)] = (int)in_int(d, 1) + 1; return 1; }
    /* 8 gain range flags, averages, toggle Rx: the RSSI of each range asked */
    if (strcmp(n, "FTM_RX_GAIN_RANGE_CAL") == 0) {
        if (ftm_mode_id < 0 || in_int(d, 8) <= 0) return 0;
        for (int r = 0; r < 8; r++) { int rssi = bench_dbm10() + 1600 - 100 * r; out_int(d, in_int(d, r) && rssi > 0 ? rssi : 0); }
        return 1; }
    /* detector value asked, tolerance, store?: VGA, detector, status (0 found, 1 not) */
    if (strcmp(n, "FTM_GSM_DO_TX_DETECTOR_CAL") == 0) {
        int64_t want = in_int(d, 0), tol = in_int(d, 1); int vga = 0;
        while (vga < 255 && 2 * vga < want - tol) vga++;
        int det = 2 * vga > 255 ? 255 : 2 * vga, found = det >= want - tol && det <= want + tol;
        if (found && in_int(d, 2)) gsm_det_vga = vga;
        out_int(d, vga); out_int(d, det); out_int(d, found ? 0 : 1); return 1; }
    /* path delay (echoed as the phone took it) */
    if (strcmp(n, "FTM_SET_PATH_DELAY") == 0) { keep_setting(d, n); out_int(d, in_int(d, 0)); return 1; }
    /* the LNA state for the expected downlink level (dBm x 10): 0 above -50 dBm, then one a 12 dB step, to 5 (picked) */
    if (strcmp(n, "FTM_LTE_SET_LNA_STATE_DBM") == 0) { int64_t lvl = in_int(d, 0), st = lvl > -500 ? 0 : (-500 - lvl) / 120 + 1; keep_setting(d, n); out_int(d, st > 5 ? 5 : st); return 1; }
    if (strcmp(n, "FTM_RF_MODE_EXIT") == 0) { rf_mode = -1; rf_chan = -1; tx_power_on = 0; return 1; }
    if (strcmp(n, "FTM_LOAD_RF_NV") == 0) { char text[48]; snprintf(text, sizeof text, "RF NV loaded: %d items", nnv); out_str(d, text); return 1; }
    /* override?, 0, code 1, code 2, switch: error code 0 and the codes in effect */
    if (strcmp(n, "FTM_SET_TUNER_TUNE_CODE_OVERRIDE") == 0) {
        keep_setting(d, n); out_int(d, 0); out_int(d, in_int(d, 0) ? in_int(d, 2) : 0); out_int(d, in_int(d, 0) ? in_int(d, 3) : 0); return 1; }
    /* PMIC regulators: operation (1 on, 0 off), mask */
    if (strcmp(n, "FTM_PMIC_VREG_CONTROL") == 0 || strcmp(n, "FTM_PMIC_VREG_CONTROL_EXT") == 0) {
        uint32_t *on = n[strlen(n) - 1] == 'T' ? &vreg_ext_on : &vreg_on; if (in_int(d, 0)) *on |= (uint32_t)in_int(d, 1); else *on &= ~(uint32_t)in_int(d, 1); return 1; }
    if (strcmp(n, "FTM_PMIC_VREG_SET_LEVEL") == 0) { if ((uint64_t)in_int(d, 0) >= 64) return 0; vreg_mv[in_int(d, 0)] = (int)in_int(d, 1); return 1; }
    if (strcmp(n, "FTM_PMIC_VREG_GET_LEVEL") == 0) { if ((uint64_t)in_int(d, 0) >= 64) return 0; out_int(d, vreg_mv[in_int(d, 0)]); return 1; }
    if (strcmp(n, "FTM_PMIC_INT_GET_RT_STATUS") == 0 || strcmp(n, "FTM_PMIC_INT_IRQ_CLR") == 0) {
        int id = (int)in_int(d, 0), vbat = atoi(bench_env("QMSL_STANDIN_VBAT_MV", "3800")); setting_t *alarm = setting("FTM_PMIC_CONFIG_BATT_ALARM");
        int raised = alarm && (vbat < alarm->a[0] || vbat > alarm->a[1]); if (id < 0 || id >= 64) return 0;
        if (strstr(n, "IRQ_CLR")) { irq_cleared[id] = 1; return 1; }
        out_int(d, id == 9 && raised && !irq_cleared[id]); return 1; }
    if (strcmp(n, "FTM_PMIC_TEST_HARD_RESET") == 0) { vreg_on = vreg_ext_on = 0; memset(vreg_mv, 0, sizeof vreg_mv); memset(irq_cleared, 0, sizeof irq_cleared); mic_on = mic_level = 0; return 1; }
    if (strcmp(n, "FTM_PMIC_TEST_MIC_ENABLE") == 0) { mic_on = in_int(d, 0) != 0; out_str(d, mic_on ? "Mic bias enabled" : "Mic bias disabled"); return 1; }
    /* 0 get (level, status), 1 set (level index) */
    if (strcmp(n, "FTM_PMIC_TEST_MIC_SET_GET_VOLTAGE_LEVEL") == 0) {
        static const int mic_mv[4] = { 2000, 1930, 1800, 1730 }; char text[32];
        if (in_int(d, 0)) { if ((uint64_t)in_int(d, 1) > 3) return 0; mic_level = (int)in_int(d, 1); out_str(d, "SUCCESS"); return 1; }
        snprintf(text, sizeof text, "%d mV", mic_on ? mic_mv[mic_level] : 0); out_str(d, text); out_str(d, "SUCCESS"); return 1; }
    return -1;
}

/* QRCT pages, fifth set (123): the ADC, GNSS XO factory cal, WCDMA ICI cal, xPT IQ capture and DPD file,
   GSM Tx set and cdma2000 non-signaling pages. */
static int xo_trim = 64, xo_err = 1024; /* the crystal's trim code and its error (HRPPM) at that code (picked) */
static long now_ms(void) { return (long)(since(0) * 1000); }
/* The cdma2000 non-signaling call: 0 none, 1 pilot acquired, 2 sync, 3 forward traffic (FCH demodulated);
   the FCH is received without error at or above -104 dBm (the sensitivity, picked), a frame each 20 ms;
   a full-rate frame 384 symbols, halved each rate step below (picked). */
static int bench_heard(void) { return bench_dbm10() >= -1040; }
static int c2k_ns_on, c2k_state, c2k_band, c2k_chan, c2k_ser_rate; static long c2k_stat_ms;
static int c2k_tune(int64_t band, int64_t chan) { double dl, ul; if (!band_freq(0, (int)band, chan, &dl, &ul)) return 0; c2k_band = (int)band; c2k_chan = (int)chan; return 1; }
static int run_cdma2000_ns(dispatcher_t *d, const char *c)
{
    int heard = bench_heard();
    if (strcmp(c, "NS_Start") == 0) { if ((uint64_t)in_int(d, 0) > 1) return 0; c2k_ns_on = 1; return 1; }
    if (strcmp(c, "NS_Stop") == 0) { c2k_ns_on = 0; return 1; }
    if (!c2k_ns_on) return 0;
    if (strcmp(c, "NS_SetSER_RCandRS") == 0) { if ((uint64_t)in_int(d, 1) > 3) return 0; c2k_ser_rate = (int)in_int(d, 1); return 1; }
    if (strcmp(c, "PILOT_ACQ") == 0) { if (!c2k_tune(in_int(d, 0), in_int(d, 1)) || !heard) return 0; c2k_state = 1; return 1; }
    if (strcmp(c, "DEMOD_SYNC") == 0) { if (c2k_state < 1 || !heard) return 0; c2k_state = 2; return 1; }
    /* band, channel, radio configuration, Walsh code, power control: straight to traffic */
    if (strcmp(c, "GOTO_FWD_TRAFFIC_STATE") == 0) { if (!c2k_tune(in_int(d, 0), in_int(d, 1)) || !heard) return 0; c2k_state = 3; c2k_stat_ms = now_ms(); return keep_setting(d, "FTM_CDMA2000_DEMOD_FCH"); }
    if (strcmp(c, "DEMOD_FCH") == 0) { if (c2k_state < 2) return 0; c2k_state = 3; c2k_stat_ms = now_ms(); return keep_setting(d, "FTM_CDMA2000_DEMOD_FCH"); }
    if (c2k_state < 3) return 0;
    if (strcmp(c, "FTM_FWD_HHO_SC") == 0) { if (!c2k_tune(in_int(d, 0), in_int(d, 1))) return 0; return 1; }
    if (strcmp(c, "CMD_RELEASE") == 0) { c2k_state = 2; return 1; }
    if (strcmp(c, "RESET_FCH_STAT") == 0) { c2k_stat_ms = now_ms(); return 1; }
    if (strcmp(c, "GET_FCH_STAT") == 0) {
        int64_t frames = (now_ms() - c2k_stat_ms) / 20, errors = heard ? 0 : frames, syms = frames * (384 >> c2k_ser_rate), sym_errors = errors * (384 >> c2k_ser_rate);
        out_int(d, frames); out_int(d, errors); out_dbl(d, frames ? 100.0 * errors / frames : 0);
        out_int(d, syms); out_int(d, sym_errors); out_dbl(d, syms ? 100.0 * sym_errors / syms : 0); return 1; }
    if (strcmp(c, "DEMOD_DCCH") == 0 || strcmp(c, "DEMOD_FSCH") == 0 || strcmp(c, "MOD_FCH") == 0 || strcmp(c, "MOD_DCCH") == 0
        || strcmp(c, "MOD_SCH") == 0 || strcmp(c, "SET_REV_PWR") == 0) { char name[48]; snprintf(name, sizeof name, "FTM_CDMA2000_%s", c); return keep_setting(d, name); }
    /* a loopback needs the channels it loops: the forward one demodulated, the reverse one modulated */
    if (strcmp(c, "FCH_LOOPBACK") == 0) return setting("FTM_CDMA2000_MOD_FCH") != NULL;
    if (strcmp(c, "DCCH_LOOPBACK") == 0) return setting("FTM_CDMA2000_DEMOD_DCCH") && setting("FTM_CDMA2000_MOD_DCCH");
    if (strcmp(c, "SCH_LOOPBACK") == 0) return setting("FTM_CDMA2000_DEMOD_FSCH") && setting("FTM_CDMA2000_MOD_SCH");
    return 0;
}

/* The MediaFLO network stack's flow (the MediaFLO NS pages): the RF is initialised on a frequency (kHz;
   the tune call takes Hz, as its page's default does), NS mode started, the FLO system acquired while the
   bench level is at or above -95 dBm (the sensitivity, picked), then flows activated (20 at most). A flow's
   MLC is its id's low 7 bits, its stream the binding type mod 3; NRT media and datacast are byte
   interleaved, ids from 0x8000 local, the others wide (all picked). */
static const char *mf_bindings[] = { "MFLO_OVERHEAD", "RT_VIDEO_CODEC", "RT_AUDIO_CODEC", "NRT_MEDIA", "DATACAST", "TAP", "FIXED_TAP" };
static int64_t mf_ns_khz, mf_flow[20]; static int mf_ns_mode, mf_acquired, mf_flow_binding[20], mf_nflows;
static int mf_flow_index(int64_t id) { for (int k = 0; k < mf_nflows; k++) if (mf_flow[k] == id) return k; return -1; }
static void mf_stream_info(dispatcher_t *d, int k)
{
    int b = mf_flow_binding[k];
    out_int(d, mf_flow[k] & 0x7F); out_int(d, b % 3); out_str(d, "NO"); out_str(d, b == 3 || b == 4 ? "YES" : "NO"); out_str(d, mf_flow[k] >= 0x8000 ? "LOCAL" : "WIDE");
}
static int run_mediaflo_ns(dispatcher_t *d, const char *c)
{
    const char *ois = mf_acquired ? "ACQUIRED" : "NOT ACQUIRED";
    int k, lvl = bench_dbm10(), state = mf_gain_state(lvl);
    if (strcmp(c, "SET_CONFIG_OPTIONS") == 0) return keep_setting(d, "FTM_MFLO_NS_SET_CONFIG_OPTIONS");
    if (strcmp(c, "INITIALIZE_RF") == 0 || strcmp(c, "TUNE_FREQ_AND_BW") == 0) {
        int tune = c[0] == 'T'; int64_t khz = tune ? in_int(d, 0) / 1000 : in_int(d, 1);
        if (khz < 470000 || khz > 1700000 || (uint64_t)in_int(d, tune ? 1 : 2) > 3 || (tune && !mf_ns_khz)) return 0;
        mf_ns_khz = khz; mf_pll_locked = 1; mf_acquired = 0; mf_nflows = 0; return 1; }
    if (strcmp(c, "SET_NS_MODE") == 0) { if (!mf_ns_khz) return 0; mf_ns_mode = 1; return 1; }
    if (strcmp(c, "ACQUIRE_FLO_SYSTEM") == 0) { if (!mf_ns_mode || lvl < -950) return 0; mf_acquired = 1; out_str(d, "ACQUIRED"); out_str(d, "ACQUIRED"); return 1; }
    if (strcmp(c, "GET_OIS_STATE") == 0) { out_str(d, ois); out_str(d, ois); return 1; }
    /* the AIS channel of the frequency tuned (UHF: 6 MHz channels from 14 at 473 MHz) */
    if (strcmp(c, "GET_AIS_CHANNEL") == 0) { if (mf_ns_khz < 470000 || mf_ns_khz >= 806000) return 0; out_int(d, (mf_ns_khz - 470000) / 6000 + 14); return 1; }
    if (strcmp(c, "GET_RSSI_AND_GAIN_STATE") == 0) { out_int(d, state); out_int(d, lvl * 10); out_str(d, "VALID"); return 1; }
    if (strcmp(c, "ACTIVATE_FLOW") == 0) {
        if (!mf_acquired || (uint64_t)in_int(d, 2) > 6 || ((k = mf_flow_index(in_int(d, 1))) < 0 && mf_nflows >= 20)) return 0;
        if (k < 0) k = mf_nflows++;
        mf_flow[k] = in_int(d, 1); mf_flow_binding[k] = (int)in_int(d, 2); mf_stream_info(d, k); return 1; }
    if (strcmp(c, "DEACTIVATE_FLOW") == 0) { if ((k = mf_flow_index(in_int(d, 0))) < 0) return 0; mf_flow[k] = mf_flow[--mf_nflows]; mf_flow_binding[k] = mf_flow_binding[mf_nflows]; return 1; }
    if (strcmp(c, "DEACTIVATE_ALL_FLOWS") == 0) { mf_nflows = 0; return 1; }
    if (strcmp(c, "GET_STREAM_INFO") == 0) { if ((k = mf_flow_index(in_int(d, 0))) < 0) return 0; out_str(d, mf_bindings[mf_flow_binding[k]]); mf_stream_info(d, k); return 1; }
    if (strcmp(c, "GET_ALL_ACTIVE_FLOW_IDS") == 0) { out_int(d, mf_nflows); for (k = 0; k < 20; k++) out_int(d, k < mf_nflows ? mf_flow[k] : 0); return 1; }
    return -1;
}

/* The FM page's receiver and transmitter: the band (kHz limits) and channel spacing (200, 100, 50 kHz) the
   receiver is enabled with; a search steps from the station by the spacing (up or down, wrapping at the
   band's ends) to the bench FM generator's carrier, QMSL_STANDIN_FM_KHZ (none when unset), when its level
   is at least the signal threshold (very weak to very strong: -105, -95, -85, -75 dBm, picked); else it
   stays. Tuned to it, the RDS decoder counts 11.4 groups a second (half type 0, a quarter type 2) and
   reads its program service name, QMSL_STANDIN_FM_PS. The timers and thresholds read back as set. */
static int fm_rx_on, fm_tx_on, fm_spacing_khz = 200, fm_threshold, fm_rssi_timer, fm_pi_timer, fm_af_threshold, fm_tone; static int64_t fm_min, fm_max, fm_tx_station; static long fm_rds_ms;
static int64_t fm_bench_khz(void) { return atoi(bench_env("QMSL_STANDIN_FM_KHZ", "0")); }
static int run_fm(dispatcher_t *d, const char *c)
{
    static const int spacing[3] = { 200, 100, 50 }, threshold_dbm10[4] = { -1050, -950, -850, -750 };
    int64_t groups = fm_rx_on && fm_station == fm_bench_khz() ? (now_ms() - fm_rds_ms) * 114 / 10000 : 0;
    /* band, emphasis, spacing, RDS standard, lowest and highest frequency (kHz) */
    if (strcmp(c, "RX_ENABLE_RECEIVER") == 0 || strcmp(c, "RX_CONFIGURE_RECEIVER") == 0 || strcmp(c, "TX_ENABLE_TRANSMITTER") == 0 || strcmp(c, "TX_CONFIGURE_TRANSMITTER") == 0) {
        int tx = c[0] == 'T', *on = tx ? &fm_tx_on : &fm_rx_on;
        if ((uint64_t)in_int(d, 2) > 2 || in_int(d, 4) >= in_int(d, 5) || (strstr(c, "CONFIGURE") && !*on)) return 0;
        *on = 1; if (!tx) { fm_spacing_khz = spacing[in_int(d, 2)]; fm_min = in_int(d, 4); fm_max = in_int(d, 5); fm_rds_ms = now_ms(); }
        return 1; }
    if (strcmp(c, "RX_DISABLE_RECEIVER") == 0) { fm_rx_on = 0; return 1; }
    if (strcmp(c, "TX_DISABLE_TRANSMITTER") == 0) { fm_tx_on = 0; return 1; }
    if (strcmp(c, "TX_SET_STATION") == 0) { if (!fm_tx_on) return 0; fm_tx_station = in_int(d, 0); return 1; }
    if (strcmp(c, "TX_SET_INTERNAL_TONE") == 0) { if (!fm_tx_on || (uint64_t)in_int(d, 0) > 5) return 0; fm_tone = (int)in_int(d, 0); return 1; }
    if (!fm_rx_on) return 0;
    /* mode, dwell, direction (0 up, 1 down) */
    if (strcmp(c, "RX_SEARCH_STATIONS") == 0) {
        int64_t f = fm_station < fm_min || fm_station > fm_max ? fm_min : fm_station, target = fm_bench_khz(), step = in_int(d, 2) ? -fm_spacing_khz : fm_spacing_khz;
        if (target < fm_min || target > fm_max || bench_dbm10() < threshold_dbm10[fm_threshold]) return 1;
        for (int64_t k = 0; k <= (fm_max - fm_min) / fm_spacing_khz; k++) {
            f += step; if (f > fm_max) f = fm_min; if (f < fm_min) f = fm_max;
            if (f == target) { fm_station = f; fm_rds_ms = now_ms(); break; } }
        return 1; }
    if (strcmp(c, "RX_CANCEL_SEARCH") == 0) return 1;
    /* reset?: block errors, groups, type 0, type 2, block B, processed type 0 and 2, filtered, change filtered */
    if (strcmp(c, "RX_READ_RDS_GROUP_COUNTERS") == 0) {
        out_int(d, 0); out_int(d, groups); out_int(d, groups / 2); out_int(d, groups / 4); out_int(d, groups); out_int(d, groups / 2); out_int(d, groups / 4); out_int(d, 0); out_int(d, 0);
        if (in_int(d, 0)) fm_rds_ms = now_ms(); return 1; }
    if (strcmp(c, "RX_GET_RDS_PS") == 0) { if (!groups) return 0; out_str(d, bench_env("QMSL_STANDIN_FM_PS", "")); return 1; }
    if (strcmp(c, "RX_SET_SIGNAL_THRESHOLD") == 0) { if ((uint64_t)in_int(d, 0) > 3) return 0; fm_threshold = (int)in_int(d, 0); return 1; }
    if (strcmp(c, "RX_GET_SIGNAL_THRESHOLD") == 0) { out_int(d, fm_threshold); return 1; }
    if (strcmp(c, "RX_SET_RSSI_CHECK_TIMER") == 0) { fm_rssi_timer = (int)in_int(d, 0); return 1; }
    if (strcmp(c, "RX_GET_RSSI_CHECK_TIMER") == 0) { out_int(d, fm_rssi_timer); return 1; }
    if (strcmp(c, "RX_SET_RDS_PI_TIMER") == 0) { fm_pi_timer = (int)in_int(d, 0); return 1; }
    if (strcmp(c, "RX_GET_RDS_PI_TIMER") == 0) { out_int(d, fm_pi_timer); return 1; }
    if (strcmp(c, "RX_SET_AF_THRESHOLD") == 0) { fm_af_threshold = (int)in_int(d, 0); return 1; }
    if (strcmp(c, "RX_GET_AF_THRESHOLD") == 0) { out_int(d, fm_af_threshold); return 1; }
    if (strcmp(c, "RX_SET_STEREO_MODE") == 0 || strcmp(c, "RX_ENABLE_NOTCH") == 0 || strcmp(c, "RX_SET_HLSI") == 0 || strcmp(c, "RX_SET_SOFTMUTE") == 0
        || strcmp(c, "RX_SET_ANTENNA") == 0 || strcmp(c, "RX_RDS_GROUP_PROC_OPTIONS") == 0 || strcmp(c, "RX_ENABLE_AUDIO") == 0 || strcmp(c, "RX_DISABLE_AUDIO") == 0
        || strcmp(c, "RX_SET_AUDIO_VOLUME") == 0 || strcmp(c, "NOTIFY_WAN") == 0 || strcmp(c, "SET_ROUTE_AUDIO") == 0) { char name[48]; snprintf(name, sizeof name, "FTM_FM_%s", c); return keep_setting(d, name); }
    return -1;
}

/* The FM page's WCNSS audio capture and pin connectivity. The capture (file, duration in ms) records what
   the receiver hears, as WAV, 16-bit stereo at 48 kHz (picked): the bench FM generator's 1 kHz tone at
   full scale (picked) while the receiver is tuned to its carrier at -105 dBm or more (the weakest signal
   threshold), else silence; a channel the mute mode mutes (1 left, 2 right, 3 both) is silent. It answers
   the missed packets (none) and the total, one packet each 10 ms (picked). Pin connectivity answers, BT
   then FM, the mask of the core's pins that read back, a pin only while its part is on (picked bits): FM
   bit 0 the wired headset or bit 1 the PWB antenna input, as set, while the receiver is on, bit 2 the
   transmitter's output while it is on; BT bit 0 while a Bluetooth test (EPTM Tx, Rx, TXC or LE) runs. */
static int run_fm_more(dispatcher_t *d, const char *n)
{
    if (strcmp(n, "WCNSS_Audio_Capture_FM_RX") == 0) {
        int64_t ms = in_int(d, 1), frames = ms * 48; FILE *f; uint16_t u16[2];
        int heard = fm_bench_khz() > 0 && fm_station == fm_bench_khz() && bench_dbm10() >= -1050;
        if (!fm_rx_on || ms <= 0 || !in_str(d, 0)[0] || !(f = fopen(in_str(d, 0), "wb"))) return 0;
        wav_header(f, frames, 48000, 2, 16);
        for (int64_t k = 0; k < frames; k++) {
            int16_t s = heard ? (int16_t)(32767 * sine(2 * 3.14159265358979 * 1000 * k / 48000.0)) : 0;
            u16[0] = (uint16_t)(fm_mute & 1 ? 0 : s); u16[1] = (uint16_t)(fm_mute & 2 ? 0 : s); fwrite(u16, 2, 2, f); }
        fclose(f); out_int(d, 0); out_int(d, ms / 10); return 1; }
    if (strcmp(n, "FTM_FM_GET_PIN_CONNECTIVITY") == 0) {
        out_int(d, bt_eptm_tx || bt_eptm_rx || bt_txc || bt_le_rx || bt_le_tx);
        out_int(d, (fm_rx_on ? (setting_arg("FTM_FM_RX_SET_ANTENNA", 0, 0) ? 2 : 1) : 0) | (fm_tx_on ? 4 : 0));
        return 1; }
    return -1;
}

/* xPT DPD tables: 16 AM-AM then 16 AM-PM entries (16 bits each); the PA expands an entry k by k x k
   counts a dB of output above 0 dBm, the phase k x k / 4 (picked). */
#define DPD_N 16
static int run_qrct_pages5(dispatcher_t *d, const char *n)
{
    int dbm10;
    if (strncmp(n, "FTM_CDMA2000_", 13) == 0) return run_cdma2000_ns(d, n + 13);
    if (strncmp(n, "FTM_MFLO_NS_", 12) == 0) return run_mediaflo_ns(d, n + 12);
    { int fm = run_fm_more(d, n); if (fm >= 0) return fm; } /* the FM page's audio capture and pins */
    if (strncmp(n, "FTM_FM_", 7) == 0) return run_fm(d, n + 7);
    /* ADC channels (16 bits, picked): 0 the battery (0-5000 mV), 1 the thermistor, 2 the Tx power
       detector (64 counts a dB above -57 dBm, 0 with Tx off) */
    if (strcmp(n, "FTM_GET_ADC_VAL") == 0) {
        int64_t ch = in_int(d, 0), v;
        if (ch == 0) v = (int64_t)atoi(bench_env("QMSL_STANDIN_VBAT_MV", "3800")) * 65535 / 5000;
        else if (ch == 1) v = therm_counts();
        else if (ch == 2) { int on = tx_state(&dbm10); v = on ? 64 * (dbm10 + 570) / 10 : 0; v = v < 0 ? 0 : v > 65535 ? 65535 : v; }
        else return 0;
        out_int(d, v); return 1; }
    /* centre (kHz), offset (Hz), power (dBm), crystal type: the GNSS measures the crystal's error on the
       bench tone (its C/No the bench level above -172 dBm/Hz), the coarse cal moves the trim a code per
       128 HRPPM (picked); below 30 dB-Hz (picked) it fails and keeps the trim. */
    if (strcmp(n, "GNSS_XO_Factory_Cal_Request_WithWait") == 0) {
        int cno = bench_dbm10() / 10 + 172, init_trim = xo_trim, init_err = xo_err, temp = atoi(bench_env("QMSL_STANDIN_PHONE_TEMP_C", "25")), ok = cno >= 30, step;
        if ((uint64_t)in_int(d, 3) > 2 || in_int(d, 0) <= 0) return 0;
        if (ok) { step = (xo_err >= 0 ? xo_err + 64 : xo_err - 64) / 128; xo_trim += step; xo_err -= 128 * step; }
        out_int(d, init_err); out_int(d, xo_err); out_dbl(d, temp); out_dbl(d, temp);
        /* the crystal's temperature curve: C3..C1 its nominal ones (picked), C0 the error left */
        out_int(d, 25); out_int(d, 0); out_int(d, -300); out_int(d, ok ? xo_err : init_err); out_int(d, temp); out_int(d, temp); out_int(d, 0);
        out_int(d, cno); out_int(d, init_trim); out_int(d, xo_trim); out_str(d, ok ? "NONE" : "LOW C/NO"); out_str(d, ok ? "GOOD" : "BAD"); return 1; }
    /* RF mode, secondary chain, multi-carrier, carrier: needs the channel and the LNA range set; the SNR
       of the bench signal after the cal is its level above the noise floor (-110 dBm) */
    if (strcmp(n, "QMCC_RFCAL_Rx_ICI_Calibration_Sequence") == 0) {
        char text[80];
        if (in_int(d, 0) != rf_mode || rf_chan < 0 || !setting("FTM_SET_LNA_RANGE") || (uint64_t)in_int(d, 3) > (in_int(d, 2) ? 1u : 0u)) return 0;
        snprintf(text, sizeof text, "ICI cal done: chain %d, carrier %d", (int)in_int(d, 1), (int)in_int(d, 3));
        out_dbl(d, (bench_dbm10() + 1100) / 10.0); out_str(d, text); return 1; }
    /* device, feedback device, xPT type (0 EPT, 1 ET), samples, first, last, process, leakage, save, IQ file,
       DPD file: the feedback receiver captures the Tx signal (its amplitude 100 counts a dB above -60 dBm,
       picked), the processing makes the DPD tables; both go to the phone's file system when saved. */
    if (strcmp(n, "FTM_XPT_Cal_Config_IQ_Capture") == 0) {
        int64_t samples = in_int(d, 3); int on = tx_state(&dbm10), amp = (dbm10 + 600) * 10; int16_t *iq; uint16_t dpd[2 * DPD_N];
        if (!on || samples <= 0 || in_int(d, 0) == in_int(d, 1) || (uint64_t)in_int(d, 2) > 1) return 0;
        amp = amp < 0 ? 0 : amp > 32767 ? 32767 : amp;
        iq = malloc(samples * 4);
        { static const int cos8[8] = { 1000, 707, 0, -707, -1000, -707, 0, 707 };
          for (int64_t k = 0; k < samples; k++) { iq[2 * k] = (int16_t)(amp * cos8[k % 8] / 1000); iq[2 * k + 1] = (int16_t)(amp * cos8[(k + 6) % 8] / 1000); } }
        for (int k = 0; k < DPD_N; k++) { dpd[k] = (uint16_t)(k * 2048 + k * k * (dbm10 > 0 ? dbm10 / 10 : 0)); dpd[DPD_N + k] = (uint16_t)(k * k / 4); }
        if (in_int(d, 8) && (!efs_set(in_str(d, 9), (unsigned char *)iq, (long)samples * 4) || (in_int(d, 6) && !efs_set(in_str(d, 10), (unsigned char *)dpd, sizeof dpd)))) { free(iq); return 0; }
        free(iq); return 1; }
    /* EFS DPD file, add detrough?, EFS detrough file (its entries as text), scale?, QPOET Vd min and max (V),
       ET Vd min (V), PA bias (V x 1000), output file: the tables as text, AMAM, AMPM and DET lines; a scaled
       detrough entry is its QPOET voltage (no lower than the ET Vd min) as a part of 32768 of the PA bias */
    if (strcmp(n, "FTM_XPT_Get_Qrct_DPD_File") == 0) {
        efs_t *e = find_efs(in_str(d, 0)), *det = in_int(d, 1) ? find_efs(in_str(d, 2)) : NULL; FILE *f; const uint16_t *t;
        double vmin = d->in[4].d, vmax = d->in[5].d, etmin = d->in[6].d, bias = d->in[7].d / 1000;
        if (!e || e->len < (long)(4 * DPD_N) || (in_int(d, 1) && !det) || !(f = fopen(in_str(d, 8), "w"))) return 0;
        t = (const uint16_t *)e->data;
        fprintf(f, "AMAM"); for (int k = 0; k < DPD_N; k++) fprintf(f, "\t%u", t[k]);
        fprintf(f, "\nAMPM"); for (int k = 0; k < DPD_N; k++) fprintf(f, "\t%u", t[DPD_N + k]);
        fprintf(f, "\n");
        if (det) {
            char *text = calloc(1, det->len + 1), *p, *end; memcpy(text, det->data, det->len);
            fprintf(f, "DET");
            for (p = text; ; p = end) {
                long v = strtol(p, &end, 10); double vd;
                if (end == p) break;
                if (in_int(d, 3)) { vd = vmin + (vmax - vmin) * v / 32768; vd = vd < etmin ? etmin : vd; v = bias > 0 ? (long)(32768 * vd / bias + 0.5) : 0; v = v > 32767 ? 32767 : v; }
                fprintf(f, "\t%ld", v); }
            fprintf(f, "\n"); free(text); }
        fclose(f); return 1; }
    /* slot (0-7), data source, TSC (0-7), bursts, duration */
    if (strcmp(n, "FTM_SET_TRANSMIT_CONT") == 0 || strcmp(n, "FTM_SET_TRANSMIT_BURST") == 0) {
        if ((uint64_t)in_int(d, 0) > 7 || (uint64_t)in_int(d, 2) > 7 || ftm_mode_id < 0) return 0; return keep_setting(d, n); }
    /* the polar 4x FMOD sweep: symbols a step (at least one), trigger DAC level */
    if (strcmp(n, "FTM_GSM_TX_4X_FMOD_SWEEP") == 0) { if (in_int(d, 0) <= 0) return 0; return keep_setting(d, n); }
    /* the PA profile file of this machine: the phone keeps its name */
    if (strcmp(n, "FTM_SET_PA_PROFILE") == 0) { FILE *f = fopen(in_str(d, 0), "rb"); if (!f) return 0; fclose(f); return keep_setting(d, n); }
    return -1;
}

static int run_qrct_pages4(dispatcher_t *d, const char *n)
{
    int r;
    if ((r = run_audio(d, n)) >= 0 || (r = run_camera(d, n)) >= 0 || (r = run_nfc(d, n)) >= 0 || (r = run_bt(d, n)) >= 0
        || (r = run_agps(d, n)) >= 0 || (r = run_cal_and_settings(d, n)) >= 0 || (r = run_qrct_pages5(d, n)) >= 0) return r;
    return -1;
}

/* The QRCT BER session pages (123): non-signaling calls of GSM (EGPRS on its BCCH), WCDMA and TD-SCDMA,
   HSDPA on a WCDMA or TD-SCDMA channel, and the SE BER log of the call. A session started, the cell is
   found (GSM/EGPRS AssignBCCH, AcquirePilot) while the bench level is at or above -104 dBm (the
   sensitivity, the cdma2000 call's bench_heard); then the traffic channel (AssignTraffic, SetupRMC_DCH)
   and handovers on it; ReleaseTCH / DropAll go back to the cell, StopSession ends the call. Rx level: GSM
   the RSSI as the GSM RF page's (tenths of dB above -160 dBm) and dBm x 16, WCDMA/TD-SCDMA (chain 0 or 1)
   the AGC and dBm x 10; RxLev is dBm + 110 (0 to 63), RxQual 0 (7 when not heard, picked); RSCP and Ec/Io
   are given as positive numbers of -dBm and -dB, Ec/Io 3 dB on the one bench cell (picked). The SE BER
   log takes its reports at once, 1000 bits a report (picked), with no errors while the call hears the
   bench, half the bits in error when it does not (picked). Settings (loopbacks, TFCS, UL power, TPC,
   HSDPA channel configuration) are kept. */
static int ber_state[3], ber_hsdpa, egprs_dl, egprs_ul, egprs_srb, se_ber_log = -1; static int64_t se_ber_reports;
/* RxLev of a level (dBm x 10): dBm + 110, 0 to 63 */
static int rx_lev(int lvl) { int r = lvl / 10 + 110; return r < 0 ? 0 : r > 63 ? 63 : r; }
static int run_ber(dispatcher_t *d, const char *n)
{
    static const char *tech[] = { "FTM_GSM_BER_", "FTM_WCDMA_BER_", "FTM_TDSCDMA_BER_" };
    const char *c = NULL; int t, lvl = bench_dbm10();
    if (strncmp(n, "QMCC_FTM_WCDMA_BER_", 19) == 0 && strstr(n, "TFCS_Config_Req")) return keep_setting(d, n);
    if (strcmp(n, "FTM_GSM_ConfigLoopbackType") == 0 || strncmp(n, "FTM_HSDPA_BLER_Configure_", 25) == 0) return keep_setting(d, n);
    if (strncmp(n, "FTM_SE_BER_", 11) == 0) {
        c = n + 11;
        if (strcmp(c, "Configure_Bit_Reordering") == 0) return keep_setting(d, n);
        if (strcmp(c, "Start_Log") == 0) {
            if (ber_state[0] < 3 && !egprs_srb && ber_state[1] < 3 && ber_state[2] < 3) return 0;
            se_ber_log = 1; se_ber_reports = in_int(d, 0); return keep_setting(d, n); }
        if (strcmp(c, "Stop_Log") == 0) { if (se_ber_log != 1) return 0; se_ber_log = 0; return 1; }
        if (strcmp(c, "Get_Stats") == 0) {
            if (se_ber_log < 0) return 0;
            out_int(d, se_ber_reports); out_int(d, se_ber_reports * 1000); out_int(d, bench_heard() ? 0 : se_ber_reports * 500); return 1; }
        return 0; }
    if (strncmp(n, "FTM_HSDPA_BER_", 14) == 0 || strncmp(n, "FTM_HSDPA_BLER_", 15) == 0) {
        c = strchr(n + 10, '_') + 1;
        if (strcmp(c, "StartSession") == 0) { if (ber_state[1] < 3 && ber_state[2] < 3) return 0; ber_hsdpa = 1; return 1; }
        if (strcmp(c, "StopSession") == 0) { if (!ber_hsdpa) return 0; ber_hsdpa = 0; return 1; }
        if (strcmp(c, "Reconfigure_HS") == 0) { if (!ber_hsdpa) return 0; return keep_setting(d, n); }
        return 0; }
    if (strncmp(n, "FTM_EGPRS_BER_", 14) == 0) {
        c = n + 14;
        if (strcmp(c, "AssignBCCH") == 0) { if (ber_state[0] < 1 || !bench_heard()) return 0; ber_state[0] = 2; return keep_setting(d, n); }
        if (ber_state[0] < 2) return 0;
        if (strcmp(c, "Configure_DL_TBF") == 0) { egprs_dl = 1; return keep_setting(d, n); }
        if (strcmp(c, "Configure_UL_TBF") == 0) { egprs_ul = 1; return keep_setting(d, n); }
        if (strcmp(c, "Establish_SRB_LOOPBACK") == 0) { if (!egprs_dl || !egprs_ul) return 0; egprs_srb = 1; return 1; }
        if (strcmp(c, "Release_All_TBF") == 0) { egprs_dl = egprs_ul = egprs_srb = 0; return 1; }
        if (strcmp(c, "GetRxMetrics") == 0) { out_int(d, rx_lev(lvl)); return 1; }
        return 0; }
    for (t = 0; t < 3 && strncmp(n, tech[t], strlen(tech[t])) != 0; t++) { }
    if (t == 3) return -1;
    c = n + strlen(tech[t]);
    if (strstr(c, "TFCS_Config_Req")) return keep_setting(d, n);
    if (strcmp(c, "StartSession") == 0) { ber_state[t] = 1; return 1; }
    if (ber_state[t] < 1) return 0;
    if (strcmp(c, "StopSession") == 0) { ber_state[t] = 0; if (t) ber_hsdpa = 0; else egprs_dl = egprs_ul = egprs_srb = 0; return 1; }
    if (strcmp(c, "AssignBCCH") == 0 || strcmp(c, "AcquirePilot") == 0) { if (!bench_heard()) return 0; ber_state[t] = 2; return keep_setting(d, n); }
    if (ber_state[t] < 2) return 0;
    if (strcmp(c, "RX_LEVEL_REQ") == 0) {
        if (t == 0) { int r = lvl + 1600; out_int(d, r > 0 ? r : 0); out_int(d, lvl * 16 / 10); return 1; }
        if ((uint64_t)in_int(d, 0) > 1) return 0;
        out_int(d, rx_agc()); out_int(d, lvl); return 1; }
    if (strcmp(c, "RSCP") == 0) { for (int k = 0; k < 2; k++) { out_int(d, 3); out_int(d, -lvl / 10); } return 1; }
    if (strcmp(c, "GetRxMetrics") == 0) { out_int(d, rx_lev(lvl)); out_int(d, bench_heard() ? 0 : 7); return 1; }
    if (strcmp(c, "AssignTraffic") == 0 || strcmp(c, "SetupRMC_DCH") == 0) { ber_state[t] = 3; return keep_setting(d, n); }
    if (strcmp(c, "ReleaseTCH") == 0 || strcmp(c, "DropAll") == 0) { if (ber_state[t] < 3) return 0; ber_state[t] = 2; ber_hsdpa = 0; return 1; }
    if (ber_state[t] < 3) return 0;
    if (strncmp(c, "Handover", 8) == 0 || strcmp(c, "SET_UL_POWER") == 0) return keep_setting(d, n);
    if (strcmp(c, "TPC_CONTROL") == 0) { out_int(d, 0); return keep_setting(d, n); }
    return 0;
}

/* BER events (123: pageBEREventStatus, frameGSMBER's pageBEREventLog): each state change of a BER call
   above queues, per technology, the events the event page lists for it with their codes: GSM session
   started START_GSM_MODE, cell found SELECT_SPECIFIC_BCCH_CNF and START_IDLE_MODE, traffic channel
   CHANNEL_ASSIGN and SACCH (its SACCH starts, picked), released CHANNEL_RELEASE and START_IDLE_MODE,
   handover CHANNEL_ASSIGN, stopped STOP_GSM_MODE; EDGE the TBFs established and released; WCDMA and
   TD-SCDMA START, ACQ and IDLE_MODE, CPHY_SETUP and PHYCHAN_ESTABLISHED (also on a handover), IDLE_MODE
   when dropped, STOP; HSDPA start, stop, reconfiguration; a session started again stops and starts
   (picked). The status request (event, time-out) answers 1 when the event is queued, 0 when not (picked:
   no command reaches the phone while the page waits, so it answers at once); the clear empties the
   queue and answers how many it held (picked). The GSM event log's status is its GSM and EGPRS events a
   line each and the SE BER of the bits asked on the loopback type asked (GSM A, B, C on the traffic
   channel, EGPRS on the SRB loopback; errors as the SE BER log's), picked text. */
enum { EV_GSM, EV_EDGE, EV_WCDMA, EV_HSDPA, EV_TDS };
static const char *ber_ev_tech[5] = { "FTM_GSM_BER_", "FTM_EGPRS_BER_", "FTM_WCDMA_BER_", "FTM_HSDPA_BLER_", "FTM_TDSCDMA_BER_" };
static const char *ber_ev_name[5][7] = {
    { "START_GSM_MODE", "SELECT_SPECIFIC_BCCH_CNF", "START_IDLE_MODE", "CHANNEL_ASSIGN", "CHANNEL_RELEASE", "STOP_GSM_MODE", "SACCH" },
    { "BER_UL_TBF_ESTABLISHED", "BER_UL_TBF_RELEASED", "BER_DL_TBF_ESTABLISHED", "BER_DL_TBF_RELEASED" },
    { "START_WCDMA", "STOP_WCDMA", "IDLE_MODE", "ACQ", "CPHY_SETUP", "PHYCHAN_ESTABLISHED" },
    { "HS_CHANNEL_START", "HS_CHANNEL_STOP", "HS_CHANNEL_RECFG" },
    { "START_TDSCDMA", "STOP_TDSCDMA", "IDLE_MODE", "ACQ", "CPHY_SETUP", "PHYCHAN_ESTABLISHED" } };
static const int ber_ev_count[5] = { 7, 4, 6, 3, 6 };
static unsigned char ber_ev[5][64]; static int ber_nev[5];
static void ber_event(int q, int code) { if (ber_nev[q] < 64) ber_ev[q][ber_nev[q]++] = (unsigned char)code; }
static int run_ber_events(dispatcher_t *d, const char *n)
{
    int q, k, r, was[3] = { ber_state[0], ber_state[1], ber_state[2] }, hs = ber_hsdpa, dl = egprs_dl, ul = egprs_ul;
    for (q = 0; q < 5; q++) {
        size_t len = strlen(ber_ev_tech[q]);
        if (strncmp(n, ber_ev_tech[q], len) != 0 || strncmp(n + len, "EVENT_STATUS_", 13) != 0) continue;
        if (strcmp(n + len + 13, "CLEAR_REQ") == 0) { out_int(d, ber_nev[q]); ber_nev[q] = 0; return 1; }
        if (strcmp(n + len + 13, "REQ") != 0 || (uint64_t)in_int(d, 0) >= (uint64_t)ber_ev_count[q]) return 0;
        out_int(d, memchr(ber_ev[q], (int)in_int(d, 0), ber_nev[q]) != NULL); return 1; }
    if (strcmp(n, "GSM_And_EGPRS_BER_ClearStatus") == 0) { ber_nev[EV_GSM] = ber_nev[EV_EDGE] = 0; return 1; }
    if (strcmp(n, "FTM_EGPRS_BER_ClearStatus") == 0) { ber_nev[EV_EDGE] = 0; return 1; }
    if (strcmp(n, "GSM_And_EGPRS_BER_GetStatus") == 0) {
        char text[8192]; int at = 0; int64_t lb = in_int(d, 0), bits = in_int(d, 1);
        /* SE_BER_LOOPBACK_TYPE_Enum: GSM C 2, GSM A 5, GSM B 6; EGPRS SRB 5-6 3, 7-9 4, 4 12 */
        int up = lb == 2 || lb == 5 || lb == 6 ? ber_state[0] == 3 : lb == 3 || lb == 4 || lb == 12 ? egprs_srb : 0;
        for (q = EV_GSM; q <= EV_EDGE; q++)
            for (k = 0; k < ber_nev[q]; k++) at += snprintf(text + at, sizeof text - at, "%s %s\n", q == EV_GSM ? "GSM" : "EGPRS", ber_ev_name[q][ber_ev[q][k]]);
        if (up) snprintf(text + at, sizeof text - at, "SE BER: %lld bits, %lld errors\n", (long long)bits, (long long)(bench_heard() ? 0 : bits / 2));
        else snprintf(text + at, sizeof text - at, "SE BER: no loopback\n");
        out_str(d, text); return 1; }
    if ((r = run_ber(d, n)) != 1) return r;
    for (k = 0; k < 3; k++) {
        int s = ber_state[k], w = was[k], g = k == 0; q = g ? EV_GSM : k == 1 ? EV_WCDMA : EV_TDS;
        if (s == 3 && w == 3 && strstr(n, "_Handover")) { if (g) ber_event(q, 3); else { ber_event(q, 4); ber_event(q, 5); } }
        if (s < w && s <= 1) ber_event(q, g ? 5 : 1);
        if (s == 1 && s != w) ber_event(q, 0);
        if (s == 2 && w == 1) { ber_event(q, g ? 1 : 3); ber_event(q, 2); }
        if (s == 2 && w == 3) { if (g) ber_event(q, 4); ber_event(q, 2); }
        if (s == 3 && w == 2) { if (g) { ber_event(q, 3); ber_event(q, 6); } else { ber_event(q, 4); ber_event(q, 5); } } }
    if (ul != egprs_ul) ber_event(EV_EDGE, ul ? 1 : 0);
    if (dl != egprs_dl) ber_event(EV_EDGE, dl ? 3 : 2);
    if (hs != ber_hsdpa) ber_event(EV_HSDPA, hs ? 1 : 0);
    if (strstr(n, "Reconfigure_HS")) ber_event(EV_HSDPA, 2);
    return 1;
}

/* Runs the named QLIB function on the phone with the queued inputs; outputs are queued for GetParam. */
static int send_sync(dispatcher_t *d);
static int run(dispatcher_t *d, const char *name, int execute)
{
    const char *n = strncmp(name, "QLIB_", 5) == 0 ? name + 5 : name;
    int need_phone = strcmp(n, "SetLibraryMode") && strcmp(n, "SetTargetType") && strcmp(n, "SetDiagType")
                     && strcmp(n, "GetAvailablePhonesPortList") && strcmp(n, "ConnectServer") && strcmp(n, "ConnectServer_TCPIP")
                     && strcmp(n, "IsPhoneConnected") && strcmp(n, "DisconnectAllServers")
                     && strcmp(n, "ConnectServerWithUserDefinedTransport") && strcmp(n, "ConnectServerWithWaitByHandleID")
                     && strcmp(n, "ConnectServerNortenix");
#define API(x) if (strcmp(n, x) == 0)
    if (!execute)
    {
        static const char *known[] = { "SetLibraryMode", "SetTargetType", "SetDiagType", "GetAvailablePhonesPortList", "ConnectServer",
            "ConnectServer_TCPIP", "ConnectServerWithUserDefinedTransport", "ConnectServerWithWaitByHandleID", "ConnectServerNortenix", "IsPhoneConnected", "DisconnectAllServers", "DIAG_CONTROL_F", "ChangeFTM_BootMode",
            "GetPhoneOperatingMode_String", "DIAG_READ_ESN_F", "DIAG_EXT_BUILD_ID_F", "FTM_COMMON_ACTIVATE_FTM_PROTOCOL",
            "FTM_RFFE_READWRITE_CMD", "FTM_RFFE_MULTIBYTE_READWRITE_CMD", "EfsWrite", "EfsRead", "EfsMkDir", "EfsRmDir", "EfsDelete", NULL };
        for (int k = 0; known[k]; k++) if (strcmp(n, known[k]) == 0) return 1;
        return 0;
    }
    if (need_phone && !connected) return 0;
    API("SetLibraryMode") { library_mode = (int)in_int(d, 0); return 1; }
    API("SetTargetType") { target_type = (int)in_int(d, 0); return 1; }
    API("SetDiagType") { diag_type = (int)in_int(d, 0); return 1; }
    API("GetAvailablePhonesPortList") { out_int(d, 1); out_int(d, port_of_phone()); return 1; }
    API("ConnectServer") { if (in_int(d, 0) != port_of_phone()) return 0; connected = 1; com_port = (int)in_int(d, 0); return 1; }
    API("ConnectServer_TCPIP") { connected = 1; com_port = atoi(in_str(d, 0)); return 1; }
    API("ConnectServerWithUserDefinedTransport") { if (strcmp(in_str(d, 1), udt_resource()) != 0) return 0; connected = 1; com_port = -1; return 1; }
    /* The library takes the handle connection under both of these names. */
    if (strcmp(n, "ConnectServerWithWaitByHandleID") == 0 || strcmp(n, "ConnectServerNortenix") == 0) { if (in_int(d, 0) != port_of_phone() || in_int(d, 1) != 1) return 0; connected = 1; com_port = (int)in_int(d, 0); return 1; }
    API("IsPhoneConnected") { return connected; }
    API("DisconnectAllServers") { connected = 0; com_port = -1; return 1; }
    API("DIAG_CONTROL_F") { phone_mode = (int)in_int(d, 0); return 1; }
    API("ChangeFTM_BootMode") { ftm_boot = (int)in_int(d, 0); return 1; }
    API("GetPhoneOperatingMode_String") { out_str(d, mode_name(phone_mode)); return 1; }
    API("DIAG_READ_ESN_F") { out_int(d, esn); return 1; }
    API("DIAG_EXT_BUILD_ID_F") { char sw[64]; snprintf(sw, sizeof sw, "STANDIN.%s.%d", mode_name(phone_mode), com_port);
        out_int(d, 0x0950E1); out_int(d, 4020); out_str(d, sw); out_str(d, "STANDIN_PHONE"); return 1; }
    API("FTM_COMMON_ACTIVATE_FTM_PROTOCOL") { if (phone_mode != 3) return 0; ftm_protocol = 1; return 1; }
    API("FTM_RFFE_READWRITE_CMD") {
        /* mode, read?, channel, slave, address, data, speed */
        reg_t *r = find_reg((int)in_int(d, 2), (int)in_int(d, 3), (int)in_int(d, 4), in_int(d, 1) == 0);
        if (!in_int(d, 1)) r->val = (uint32_t)in_int(d, 5) & 0xFF;
        out_int(d, r ? (r->val & 0xFF) : 0); /* the data argument is in/out: it holds the register after the call */
        return 1; }
    API("FTM_RFFE_MULTIBYTE_READWRITE_CMD") {
        /* mode, read?, channel, slave, address, count, data[4], speed: count bytes from address on */
        int count = (int)in_int(d, 5), ch = (int)in_int(d, 2), slave = (int)in_int(d, 3), addr = (int)in_int(d, 4);
        for (int w = 0; w < 4; w++)
        {
            uint32_t word = 0;
            for (int k = 0; k < 4; k++)
            {
                int at = w * 4 + k; if (at >= count) break;
                reg_t *r = find_reg(ch, slave, addr + at, in_int(d, 1) == 0);
                if (in_int(d, 1)) word |= (uint32_t)(r ? r->val & 0xFF : 0) << (8 * k);
                else r->val = ((uint32_t)in_int(d, 6 + w) >> (8 * k)) & 0xFF;
            }
            if (in_int(d, 1)) out_int(d, word);
        }
        return 1; }
    API("EfsWrite") return efs_put(in_str(d, 0), in_str(d, 1));
    API("EfsRead") {
        efs_t *e = find_efs(in_str(d, 0)); if (!e || e->dir) return 0;
        FILE *f = fopen(in_str(d, 1), "wb"); if (!f) return 0; fwrite(e->data, 1, e->len, f); fclose(f); return 1; }
    API("EfsMkDir") { if (find_efs(in_str(d, 0)) || nefs >= 256) return 0; snprintf(efs[nefs].path, sizeof efs[nefs].path, "%s", in_str(d, 0)); efs[nefs++].dir = 1; return 1; }
    if (strcmp(n, "EfsRmDir") == 0 || strcmp(n, "EfsDelete") == 0) {
        efs_t *e = find_efs(in_str(d, 0)); if (!e || e->dir != (strcmp(n, "EfsRmDir") == 0)) return 0;
        free(e->data); *e = efs[--nefs]; return 1; }
    API("DIAG_SetMessageFilter") return set_message_filter((int)in_int(d, 0), (int)in_int(d, 1));
    API("SendSync") return send_sync(d);
    /* ---- the phone's short-range radios (ANT, FM, 802.15.4) in FTM test mode ---- */
    API("FTM_ANT_Reset_Test") { ant_tx_packets = ant_rx_packets = 0; return 1; }
    /* frequency offset, power, packet rate, packets, device number/type, transmission type, payload[8] */
    API("FTM_ANT_TX_TEST") { ant_tx_packets = (int)in_int(d, 3); return 1; }
    API("FTM_ANT_TX_TEST_STATUS") { out_int(d, ant_tx_packets); out_int(d, 0); return 1; }
    /* frequency offset, packet rate, packets, device number/type, transmission type, payload[8]: the
       phone hears every packet of the test. */
    API("FTM_ANT_RX_TEST") { ant_rx_packets = (int)in_int(d, 2); return 1; }
    API("FTM_ANT_RX_TEST_STATUS") { out_int(d, ant_rx_packets); out_int(d, 0); out_int(d, 0); out_int(d, 0); out_int(d, 0); out_int(d, 0); return 1; }
    /* The QRCT ANT page sends the same tests as FTM_ANT_Transmitter_Test_With_Power_Control and
       FTM_ANT_Receiver_Test (the same parameters) and reads their results with the *_Result_Status calls:
       packets, then (Rx) loss, packet error, CRC error and bit error rates as text and the sync losses,
       then the test status. */
    API("FTM_ANT_Transmitter_Test_With_Power_Control") { ant_tx_packets = (int)in_int(d, 3); return 1; }
    API("FTM_ANT_Receiver_Test") { ant_rx_packets = (int)in_int(d, 2); return 1; }
    API("FTM_ANT_Transmitter_Test_Result_Status") { out_int(d, ant_tx_packets); out_str(d, "SUCCESS"); return 1; }
    API("FTM_ANT_Receiver_Test_Result_Status") { out_int(d, ant_rx_packets); for (int k = 0; k < 4; k++) out_str(d, "0"); out_int(d, 0); out_str(d, "SUCCESS"); return 1; }
    API("FTM_FM_RX_SET_STATION") { fm_station = in_int(d, 0); return 1; }
    API("FTM_FM_RX_SET_MUTE_MODE") { fm_mute = (int)in_int(d, 0); return 1; }
    /* station, service available, RSSI, stereo, RDS sync, mute mode, scaled RSSI */
    API("FTM_FM_RX_GET_STATION_PARAMETERS") { out_int(d, fm_station); out_int(d, fm_station > 0); out_int(d, 0); out_int(d, 0); out_int(d, 0); out_int(d, fm_mute); out_int(d, 0); return 1; }
    /* flags, mode, channel, payload length, packet type: the phone listens on that channel; with no
       transmitter beside it, it counts no packets. Stats exist only while a receive test runs. */
    API("DUT_RX_TEST") { zb_rx_channel = (int)in_int(d, 2); zb_rx_on = 1; return 1; }
    API("DUT_TEST_OFF") { zb_rx_on = 0; return 1; }
    API("DUT_RX_STATS") { if (!zb_rx_on) return 0; out_int(d, 0); out_int(d, 0); out_int(d, 0); return 1; }
    /* Bluetooth CSR8811: the packet type and payload length set are those of the packets the phone
       counts in a BER test; it receives every packet of the test without error. */
    API("FTM_BT_CSR8811_WarmReset") { bt_payload = bt_rx_packets = 0; return 1; }
    API("FTM_BT_CSR8811_SetPacketType") { bt_payload = (int)in_int(d, 1); return 1; }
    API("FTM_BT_CSR8811_Rx_BER_ON") { bt_rx_packets = (int)in_int(d, 1); return 1; }
    API("FTM_BT_CSR8811_Get_Rx_Stats") { out_int(d, 0); out_int(d, (int64_t)bt_rx_packets * bt_payload * 8); return 1; }
    /* GNSS engine (GEN8C with Galileo): it supports GPS, GLONASS, BDS and Galileo (mask 0x33) and
       navigates on the supported part of the constellations asked for. */
    API("GPS_GEN8_Get_GNSS_Engine_Revision_long") { out_int(d, 56); return 1; }
    API("GPS_GEN8_Nav_Set_Config") { gnss_nav_mask = (int)in_int(d, 0) & 0x33; out_int(d, 0x33); out_int(d, gnss_nav_mask); return 1; }
    /* MMI boot modes: SetMode chooses the mode of the next boot; the phone runs HLOS (0) until then. */
    /* (The FFBM page sends them as FTM_FFBM_SET_MODE and FTM_FFBM_GET_MODE.) */
    if (strcmp(n, "FTM_FFBM_SET_MODE") == 0) n = "SetMode";
    if (strcmp(n, "FTM_FFBM_GET_MODE") == 0) n = "GetMode";
    API("SetMode") { mmi_next_mode = (int)in_int(d, 0); mmi_next_sub = (int)in_int(d, 1); out_int(d, 0); return 1; }
    API("GetMode") { out_int(d, 0); out_int(d, 0); out_int(d, 0); out_int(d, mmi_next_mode); out_int(d, mmi_next_sub); return 1; }
    /* Fingerprint sensor: its identity and the test parameters set on it (by id), read back as text. */
    API("FTM_SECURITY_ID_SENSOR_READ_SENSOR_ID") { out_str(d, "STANDIN-FPS-0001"); return 1; }
    API("FTM_SECURITY_ID_SENSOR_SET_TEST_PARAMETER") { int id = (int)in_int(d, 0); if (id < 0 || id >= 64) return 0; fp_params[id] = (int)in_int(d, 1); return 1; }
    API("FTM_SECURITY_ID_SENSOR_GET_TEST_PARAMETER") { char v[16]; int id = (int)in_int(d, 0); if (id < 0 || id >= 64) return 0; snprintf(v, sizeof v, "%d", fp_params[id]); out_str(d, v); return 1; }
    /* Antenna tuners: SetTunerProperties(version, antenna, update type, code size, code[8], impedance,
       aperture, MAAT, AT scenario) programs one antenna; QueryTunerStatus reports the antennas up to
       the highest programmed, 35 bytes each (antenna, manager, algo, code size, code[8], state, 3 algos,
       mapping[8], impedance, aperture, ASDIV, reserved[8]). */
    API("SetTunerProperties") {
        int ant = (int)in_int(d, 1); if (ant < 0 || ant >= 16) return 0;
        unsigned char *r = tuner[ant]; memset(r, 0, 35); r[0] = (unsigned char)ant; r[3] = (unsigned char)in_int(d, 3);
        for (int k = 0; k < 8; k++) r[4 + k] = (unsigned char)in_int(d, 4 + k);
        r[24] = (unsigned char)in_int(d, 12); r[25] = (unsigned char)in_int(d, 13);
        if (ant + 1 > tuner_count) tuner_count = ant + 1;
        return 1; }
    API("QueryTunerStatus") {
        int asked = (int)in_int(d, 2), n = tuner_count < asked ? tuner_count : asked;
        out_int(d, n); out_bytes(d, &tuner[0][0], 16 * 35); return 1; }
    { int cell = run_cellular(d, n); if (cell >= 0) return cell; } /* cellular (037) */
    { int page = run_wlan_pages(d, n); if (page >= 0) return page; } /* QRCT WLAN pages (123) */
    { int wlan = run_wlan(d, n); if (wlan >= 0) return wlan; } /* WLAN (044) */
    { int page = run_rf_pages(d, n); if (page >= 0) return page; } /* QRCT RF pages (123) */
    { int page = run_qrct_pages2(d, n); if (page >= 0) return page; } /* QRCT pages, second set (123) */
    { int view = run_qrct_views(d, n); if (view >= 0) return view; } /* QRCT basic views (123) */
    { int page = run_qrct_pages3(d, n); if (page >= 0) return page; } /* QRCT pages, third set (123) */
    { int logs = run_logs(d, n); if (logs >= 0) return logs; } /* Tx status and sequencer (qmslcc_logs.c) */
    { int page = run_qrct_pages4(d, n); if (page >= 0) return page; } /* QRCT pages, fourth set (123) */
    { int ber = run_ber_events(d, n); if (ber >= 0) return ber; } /* QRCT BER session pages and their events (123) */
#undef API
    return 0;
}

static int run_noted(dispatcher_t *d, const char *name)
{
    int status = run(d, name, 1);
    if (status) log_note(d, name);
    f3_command(name, status);
    return status;
}

/* QLIB_SendSync (time-out, request length, request fields): the request is its fields packed
   little-endian at their sizes; the phone answers it with the request itself. */
static int send_sync(dispatcher_t *d)
{
    unsigned char *pkt = d->resp; int len = (int)in_int(d, 1), at = 0;
    if (len < 0 || len > (int)sizeof d->resp) return 0;
    memset(pkt, 0, sizeof d->resp);
    for (int k = 2; k < d->nin; k++)
    {
        value_t *v = &d->in[k];
        int size = v->kind == 1 ? 8 : v->kind == 2 ? (int)strlen(v->s) : v->blen;
        const void *src = v->kind == 0 ? (const void *)&v->i : v->kind == 1 ? (const void *)&v->d : v->kind == 2 ? (const void *)v->s : v->b;
        if (at + size > (int)sizeof d->resp) return 0;
        memcpy(pkt + at, src, size); at += size;
    }
    d->resplen = len;
    return 1;
}

uint8_t qcc_dispatch(dispatcher_t *d, const char *name)
{
    d->resplen = 0;
    int status = run_noted(d, name);
    d->outpos = 0;
    /* The response packet of the call (a SendSync sets its own): its outputs packed little-endian. */
    for (int k = 0, own = d->resplen > 0; !own && k < d->nout && d->resplen + 8 <= (int)sizeof d->resp; k++)
        if (d->out[k].kind == 0) { memcpy(d->resp + d->resplen, &d->out[k].i, 8); d->resplen += 8; }
    log_line("LOG_FN", "%s returned %d", name, status);
    return (uint8_t)status;
}

uint8_t qcc_exists(dispatcher_t *d, const char *name) { return (uint8_t)run(d, name, 0); }

static value_t *next_out(dispatcher_t *d) { return d->outpos < d->nout ? &d->out[d->outpos++] : NULL; }
int64_t qcc_get_int(dispatcher_t *d) { value_t *v = next_out(d); return v ? (v->kind == 1 ? (int64_t)v->d : v->i) : 0; }
double qcc_get_double(dispatcher_t *d) { value_t *v = next_out(d); return v ? (v->kind == 1 ? v->d : (double)v->i) : 0; }
int qcc_get_string(dispatcher_t *d, char *buf, int len)
{
    value_t *v = next_out(d); const char *s = v && v->kind == 2 ? v->s : "";
    snprintf(buf, len, "%s", s); return (int)strlen(s);
}
uint8_t qcc_get_bytes(dispatcher_t *d, unsigned char *buf, int len)
{
    value_t *v = next_out(d); if (!v || v->kind != 3) return 0;
    memcpy(buf, v->b, v->blen < len ? v->blen : len); return 1;
}
int64_t qcc_resp_int(dispatcher_t *d, int offset, int size)
{
    int64_t v = 0;
    if (offset < 0 || offset + size > d->resplen) return 0;
    memcpy(&v, d->resp + offset, size); return v;
}

/* ---- QMSL text log and F3 messages ---- */
uint8_t qcc_enable_text_log(const char *file, uint32_t type) { (void)type; text_logging = 1; snprintf(text_log_file, sizeof text_log_file, "%s", file ? file : ""); return 1; }
uint8_t qcc_disable_text_log(void) { text_logging = 0; text_log_file[0] = 0; return 1; }
uint32_t qcc_num_text_logs(void) { return (uint32_t)text_log.n; }
int qcc_pop_text_log(char *buf, int len) { return queue_pop(&text_log, buf, len); }
uint8_t qcc_enable_f3(int enable) { if (!connected) return 0; f3_logging = enable; return 1; }
uint32_t qcc_num_f3(void) { return (uint32_t)f3_log.n; }
int qcc_pop_f3(char *buf, int len) { return queue_pop(&f3_log, buf, len); }

/* ---- NV items ---- */
/* Result codes as QMSL's NV tool set numbers them. */
enum { NV_OK = 0, NV_FAILED_TO_LOAD_DEF = 4, NV_INDEX_OUT_OF_BOUND = 8, NV_NOT_DEFINED = 9, NV_REDEFINED = 13, NV_FAILED_TO_OPEN_SRC = 14 };
static int nv_missing(int by_id) { return by_id ? NV_NOT_DEFINED : NV_INDEX_OUT_OF_BOUND; }
uint8_t qcc_nv_clear_values(void) { for (int k = 0; k < nnv; k++) nv[k].value[0] = 0; return 1; }
uint8_t qcc_nv_clear_defs(void) { nnv = 0; return 1; }

static nv_t *nv_at(int index, int by_id)
{
    if (!by_id) return index >= 0 && index < nnv ? &nv[index] : NULL;
    for (int k = 0; k < nnv; k++) if (nv[k].id == index) return &nv[k];
    return NULL;
}

/* A definition file lists items as <NvItem id="N" name="..."/>; a source file as <NvItem id="N">value</NvItem>. */
static uint8_t nv_read(const char *path, int defs, int *count, int *err)
{
    FILE *f = fopen(path, "rb"); char *text, *p; long len; int n = 0, redefined = 0;
    if (!f) { *count = 0; *err = defs ? NV_FAILED_TO_LOAD_DEF : NV_FAILED_TO_OPEN_SRC; return 0; }
    fseek(f, 0, SEEK_END); len = ftell(f); fseek(f, 0, SEEK_SET);
    text = calloc(1, len + 1); len = (long)fread(text, 1, len, f); fclose(f);
    for (p = strstr(text, "<NvItem"); p; p = strstr(p + 1, "<NvItem"))
    {
        char *id = strstr(p, "id=\""); if (!id) break;
        int nid = atoi(id + 4);
        if (defs)
        {
            nv_t *e = nv_at(nid, 1); if (e) redefined = 1; else { if (nnv >= 2048) break; e = &nv[nnv++]; e->id = nid; e->value[0] = 0; }
            char *nm = strstr(p, "name=\""); e->name[0] = 0;
            if (nm) { char *q = strchr(nm + 6, '"'); int l = q ? (int)(q - nm - 6) : 0; if (l > 63) l = 63; memcpy(e->name, nm + 6, l); e->name[l] = 0; }
            n++;
        }
        else
        {
            nv_t *e = nv_at(nid, 1); char *gt = strchr(id, '>'), *end = gt ? strstr(gt, "</NvItem>") : NULL;
            if (!e || !end) continue;
            int l = (int)(end - gt - 1); if (l > 255) l = 255; memcpy(e->value, gt + 1, l); e->value[l] = 0; n++;
        }
    }
    free(text); *count = n; *err = redefined ? NV_REDEFINED : n > 0 || defs ? NV_OK : NV_NOT_DEFINED; return 1;
}
uint8_t qcc_nv_load_defs(const char *path, int *count, int *err) { return nv_read(path, 1, count, err); }
uint8_t qcc_nv_load_values(const char *path, int *count, int *err) { return nv_read(path, 0, count, err); }
uint8_t qcc_nv_write_values(const char *path, int *err)
{
    FILE *f = fopen(path, "w"); if (!f) { *err = NV_FAILED_TO_OPEN_SRC; return 0; }
    fprintf(f, "<NvSource>\n");
    for (int k = 0; k < nnv; k++) fprintf(f, "  <NvItem id=\"%d\" name=\"%s\">%s</NvItem>\n", nv[k].id, nv[k].name, nv[k].value);
    fprintf(f, "</NvSource>\n"); fclose(f); *err = NV_OK; return 1;
}
uint8_t qcc_nv_num_defs(int *count) { *count = nnv; return 1; }
uint8_t qcc_nv_name(int index, char *buf, int len, int *rc)
{
    nv_t *e = nv_at(index, 0); if (!e) { *rc = NV_INDEX_OUT_OF_BOUND; buf[0] = 0; return 0; }
    snprintf(buf, len, "%s", e->name); *rc = NV_OK; return 1;
}
uint8_t qcc_nv_definition(int index, char *buf, int len, int *rc)
{
    nv_t *e = nv_at(index, 0); if (!e) { *rc = NV_INDEX_OUT_OF_BOUND; buf[0] = 0; return 0; }
    snprintf(buf, len, "%s,%d", e->name, e->id); *rc = NV_OK; return 1;
}
uint8_t qcc_nv_get(int index, int by_id, char *buf, int len, int *rc)
{
    nv_t *e = nv_at(index, by_id); if (!e) { *rc = nv_missing(by_id); buf[0] = 0; return 0; }
    snprintf(buf, len, "%s", e->value); *rc = NV_OK; return 1;
}
uint8_t qcc_nv_set(int index, int by_id, const char *value, int *rc)
{
    nv_t *e = nv_at(index, by_id); if (!e) { *rc = nv_missing(by_id); return 0; }
    snprintf(e->value, sizeof e->value, "%s", value); *rc = NV_OK; return 1;
}
uint8_t qcc_nv_size(int index, int *size, int *rc)
{
    nv_t *e = nv_at(index, 0); if (!e) { *rc = NV_INDEX_OUT_OF_BOUND; *size = 0; return 0; }
    *size = (int)strlen(e->value); *rc = NV_OK; return 1;
}

/* ---- exports 117 calls through DllImport("QMSL_CommandCenter.dll") / ("QMSL_MSVC10R.dll") ---- */
typedef void (*lw_log_cb)(const char *);
int LicenseCheck(const char *product, const char *feature, char *error, lw_log_cb cb)
{
    (void)product; (void)feature;
    snprintf(error, 1024, "No licence server: licence refused");
    if (cb) cb("No licence server: licence refused");
    return 0;
}
void GetLimeVersion(char *version) { snprintf(version, 16, "stand-in"); }

uint8_t GetAvailablePhonesHandleIDList(uint32_t protocol, uint32_t *n, uint64_t *devices, uint64_t *protocols, uint32_t *desc_len, char **desc, uint32_t *error)
{
    /* desc holds the caller's buffers, each desc_len bytes: the description is copied into them. */
    (void)protocol;
    if (*n < 1) { *n = 1; *error = 1; return 0; }
    devices[0] = (uint64_t)port_of_phone(); protocols[0] = 1;
    if (desc && desc[0] && *desc_len > 0) snprintf(desc[0], *desc_len, "Stand-in phone (COM%d)", port_of_phone());
    *n = 1; *error = 0; return 1;
}
uint8_t QLIB_GetAvailablePhonesHandleIDList(uint32_t protocol, uint32_t *n, uint64_t *devices, uint64_t *protocols, uint32_t *desc_len, char **desc, uint32_t *error)
{
    return GetAvailablePhonesHandleIDList(protocol, n, devices, protocols, desc_len, desc, error);
}
uint8_t QLIB_GetComPortNumber(uint32_t context, uint16_t *port) { (void)context; if (!connected) return 0; port[0] = (uint16_t)com_port; return 1; }

/* ---- log collection: the log codes the phone is asked to stream ---- */
static int active_logs[64]; static int nactive;
uint8_t qcc_log_start(int code)
{
    for (int k = 0; k < nactive; k++) if (active_logs[k] == code) return 1;
    if (!connected || nactive >= 64) return 0;
    active_logs[nactive++] = code; return 1;
}
uint8_t qcc_log_stop(int code)
{
    for (int k = 0; k < nactive; k++) if (active_logs[k] == code) { active_logs[k] = active_logs[--nactive]; return 1; }
    return 0;
}
uint8_t qcc_log_stop_all_diag(void)
{
    int stopped = 0;
    for (int k = 0; k < nactive; ) if (active_logs[k] < 0x1000000) { active_logs[k] = active_logs[--nactive]; stopped = 1; } else k++;
    return (uint8_t)stopped;
}

/* ---- FTM log packets (log code 0x1174): while an FTM log is on, each fetch gets the packet the phone
   sends at its logging interval. Layout: length (2), log code (2), time stamp (8), FTM log id (2), then
   the log's fields from offset 14. The AGC logs carry the receiver's AGC (1x scale, as a 10-bit two's
   complement value; the 16-bit HDR logs 5 and 7 in 1/640 dB, 64 times that) and the Tx AGC of the
   power override. */
static unsigned char ftm_pkt[FTM_PKT_MAX]; static int ftm_pkt_len;
static void put16(int off, int v) { ftm_pkt[off] = (unsigned char)v; ftm_pkt[off + 1] = (unsigned char)(v >> 8); }
static int ftm_log_build(int on, int log_code, int code, uint16_t *size)
{
    if (!on) return 0;
    memset(ftm_pkt, 0, sizeof ftm_pkt); ftm_pkt_len = sizeof ftm_pkt;
    put16(0, ftm_pkt_len); put16(2, log_code); put16(12, code);
    { int other = log_layout(ftm_pkt, log_code, code); if (other >= 0) { *size = (uint16_t)ftm_pkt_len; return other; } }
    int wide = code == 5 || code == 7, tx = tx_power_on ? tx_power_dbm * 10 + 632 : -512;
    put16(14, wide ? rx_agc() * 64 : rx_agc() & 0x3FF);
    put16(16, wide ? tx * 64 : tx & 0x3FF);
    *size = (uint16_t)ftm_pkt_len; return 1;
}
/* FTM logs are on from QMSL_Ext_EnableFTMLog (log code 0x117C, id); any other log code from a diag start. */
uint8_t qcc_ftm_log_get(int code, uint16_t *size, uint32_t *count)
{
    int on = 0;
    for (int k = 0; k < nactive; k++) if (active_logs[k] == (0x1000000 | code)) on = *count > 0;
    *count = (uint32_t)ftm_log_build(on, 0x117C, code, size); return (uint8_t)*count;
}
uint8_t qcc_single_log_get(int log_code, int id, uint16_t *size)
{
    int on = log_streams(log_code);
    for (int k = 0; k < nactive; k++) if (active_logs[k] < 0x1000000 && (active_logs[k] & 0xFFFF) == log_code) on = 1;
    return (uint8_t)ftm_log_build(on, log_code, id, size);
}
uint32_t qcc_ftm_log_field(uint32_t index, int offset, int bytes)
{
    uint32_t v = 0;
    if (index != 0 || offset < 0 || offset + bytes > ftm_pkt_len) return 0;
    for (int k = bytes - 1; k >= 0; k--) v = (v << 8) | ftm_pkt[offset + k];
    return v;
}
