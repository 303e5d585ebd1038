/* Stand-in for the phone's log packets beyond the AGC logs, its transmitter status and its FTM sequencer
 * (the QMSL library and phone behind ELBERIA.QMSL_CommandCenter; the rest of the phone is qmslcc.c).
 * The phone notes the settings its packets carry as each command succeeds (mode, channel, Tx power
 * override, PA range, LTE waveform and network signalling value, GSM power level and frame matrix, Tx on
 * or off) and builds each packet from them and from the bench signal, QMSL_STANDIN_RX_DBM10; the
 * firmware generation of its TD-SCDMA Rx AGC log (0x1120) is QMSL_STANDIN_TDSCDMA_RX_AGC_LOG. The
 * sequencer keeps its queue (waits and timing markers), runs it on its own clock and sends a log packet
 * for each item it ran. Built with qmslcc.c into libqmslcc.so. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "qmslcc.h"

/* ---- the settings the packets carry ---- */
static int mode_id = -1, rf_mode = -1, tx_on, tx_mode = -1, tx_override, tx_dbm, pa_range, ns_value, pcl;
static int64_t channel = -1;
static int lte_start_rb, lte_num_rbs;
typedef struct { int on, power, mcs; } slot_t;
static slot_t slots[8];
static uint32_t frame_no;

static int is_lte(int m) { return m == 29 || m == 35 || m == 47 || m == 48 || m == 65; }
static int is_gsm(int m) { return m == 2 || m == 17 || m == 49 || m == 50; }
static int is_tds(int m) { return m == 42 || m == 43; }

void log_note(dispatcher_t *d, const char *name)
{
    const char *n = strncmp(name, "QLIB_", 5) == 0 ? name + 5 : name;
#define NOTE(x) if (strcmp(n, x) == 0)
    NOTE("FTM_SET_MODE_ID") { mode_id = (int)in_int(d, 0); return; }
    NOTE("FTM_SET_MODE") { rf_mode = (int)in_int(d, 0); channel = -1; return; }
    NOTE("FTM_SET_CHAN") { channel = in_int(d, 0); return; }
    NOTE("FTM_RF_MODE_EXIT") { rf_mode = -1; channel = -1; tx_on = tx_override = 0; return; }
    NOTE("FTM_SET_TX_ON") { tx_on = 1; tx_mode = mode_id; frame_no = 0; return; }
    NOTE("FTM_SET_TX_OFF") { tx_on = 0; return; }
    /* the GSM Tx page's continuous or burst transmission */
    if (strcmp(n, "FTM_SET_TRANSMIT_CONT") == 0 || strcmp(n, "FTM_SET_TRANSMIT_BURST") == 0) { tx_on = 1; tx_mode = mode_id; frame_no = 0; return; }
    NOTE("FTM_SET_TX_POWER_DBM") { tx_override = (int)in_int(d, 0); tx_dbm = (int16_t)in_int(d, 1); return; }
    NOTE("FTM_SET_PA_RANGE") { pa_range = (int)in_int(d, 0); return; }
    NOTE("FTM_LTE_SET_NET_SIG_VALUE") { ns_value = (int)in_int(d, 0); return; }
    /* waveform, PUSCH RBs, PUCCH RBs, PUSCH start RB */
    NOTE("FTM_LTE_SET_TX_WAVEFORM") { lte_num_rbs = (int)in_int(d, 1); lte_start_rb = (int)in_int(d, 3); return; }
    NOTE("FTM_SET_TX_POWER_LEVEL") { pcl = (int)in_int(d, 0); return; }
    /* slot, on (1), off (0) or don't care (99: unchanged), power (dB/100), MCS (0-8) */
    NOTE("FTM_SET_TX_FRAME_MATRIX") {
        slot_t *s = &slots[in_int(d, 0) & 7];
        if (in_int(d, 1) != 99) s->on = (int)in_int(d, 1);
        s->power = (int)in_int(d, 2); s->mcs = (int)in_int(d, 3); return; }
#undef NOTE
}

/* ---- the FTM sequencer ----
 * Mode 0 embedded, 1 PC. The queue holds waits (ms) and timing markers; executing it runs each item in
 * turn on the sequencer's clock (ms): an item starts when the one before it ends, a wait lasts its time,
 * a marker none. Each item run gets the next ID and a log packet; with capture on, it is also kept for
 * the debug file. A sequence file is a line "SEQ <format version> <user version>", then one line an
 * item ("WAIT <ms>" or "MARKER"). FTM error codes: 0 done, 1 the queue is full. */
#define SEQ_MAX 64
typedef struct { int wait; uint32_t ms; } seq_item_t;
typedef struct { uint32_t id, expected, actual, duration; } seq_run_t;
static seq_item_t seq_queue[SEQ_MAX]; static int seq_n, seq_mode, seq_batch, seq_capture;
static seq_run_t seq_sent[SEQ_MAX], seq_debug[SEQ_MAX]; static int seq_nsent, seq_ndebug;
static uint32_t seq_next_id, seq_clock;

static int seq_add(int wait, uint32_t ms)
{
    if (seq_n >= SEQ_MAX) return 1;
    seq_queue[seq_n].wait = wait; seq_queue[seq_n++].ms = ms; return 0;
}

static void seq_execute(void)
{
    for (int k = 0; k < seq_n; k++)
    {
        seq_run_t r = { seq_next_id++, seq_clock, seq_clock, seq_queue[k].wait ? seq_queue[k].ms : 0 };
        seq_clock += r.duration;
        if (seq_nsent < SEQ_MAX) seq_sent[seq_nsent++] = r;
        if (seq_capture && seq_ndebug < SEQ_MAX) seq_debug[seq_ndebug++] = r;
    }
    seq_n = 0;
}

static int seq_store(const char *path, int format, int user)
{
    FILE *f = fopen(path, "w"); if (!f) return 0;
    fprintf(f, "SEQ %d %d\n", format, user);
    for (int k = 0; k < seq_n; k++) if (seq_queue[k].wait) fprintf(f, "WAIT %u\n", seq_queue[k].ms); else fprintf(f, "MARKER\n");
    fclose(f); return 1;
}

static int seq_load(const char *path)
{
    char line[64]; FILE *f = fopen(path, "r"); int format, user;
    if (!f) return 0;
    if (!fgets(line, sizeof line, f) || sscanf(line, "SEQ %d %d", &format, &user) != 2) { fclose(f); return 0; }
    seq_n = 0;
    while (fgets(line, sizeof line, f)) { unsigned ms; if (sscanf(line, "WAIT %u", &ms) == 1) seq_add(1, ms); else if (strncmp(line, "MARKER", 6) == 0) seq_add(0, 0); }
    fclose(f); return 1;
}

static int run_sequencer(dispatcher_t *d, const char *n)
{
#define SEQ(x) if (strcmp(n, x) == 0)
    SEQ("SetSequencerMode") { if ((uint64_t)in_int(d, 0) > 1) return 0; seq_mode = (int)in_int(d, 0); return 1; }
    SEQ("ActivateBatchMode") { seq_batch = 1; return 1; }
    SEQ("DeactivateBatchMode") { seq_batch = 0; return 1; }
    SEQ("CAPTURE_CONTROL") { seq_capture = in_int(d, 0) != 0; if (seq_capture) seq_ndebug = 0; out_int(d, 0); return 1; }
    SEQ("EXECUTE_QUEUE") { seq_execute(); out_int(d, 0); out_int(d, 1); return 1; }
    SEQ("CLEAR_QUEUE") { seq_n = 0; out_int(d, 0); return 1; }
    /* error code, items queued, executing (the queue runs to its end at once), next ID, clock */
    SEQ("STATUS") { out_int(d, 0); out_int(d, seq_n); out_int(d, 0); out_int(d, seq_next_id); out_int(d, seq_clock); return 1; }
    SEQ("ADD_WAIT") { out_int(d, seq_add(1, (uint32_t)in_int(d, 0))); return 1; }
    SEQ("ADD_TIMING_MARKER") { out_int(d, seq_add(0, 0)); return 1; }
    SEQ("LOAD_QUEUE_FROM_FILE") { if (!seq_load(in_str(d, 0))) return 0; out_int(d, 0); return 1; }
    SEQ("STORE_QUEUE_TO_FILE") { if (!seq_store(in_str(d, 2), (int)in_int(d, 0), (int)in_int(d, 1))) return 0; out_int(d, 0); return 1; }
    SEQ("CreateSequenceFile") { int n_was = seq_n, ok; seq_n = 0; ok = seq_store(in_str(d, 0), (int)in_int(d, 1), 0); seq_n = n_was; return ok; }
    SEQ("STORE_DEBUG_INFO_TO_FILE") {
        FILE *f = fopen(in_str(d, 0), "w"); if (!f) return 0;
        for (int k = 0; k < seq_ndebug; k++) fprintf(f, "%u,%u,%u,%u\n", seq_debug[k].id, seq_debug[k].expected, seq_debug[k].actual, seq_debug[k].duration);
        fclose(f); out_int(d, 0); return 1; }
    /* the stand-in sends each command as it comes: there is nothing buffered to flush */
    SEQ("Flush_Command_Buffer") return 1;
#undef SEQ
    return 0;
}

/* The commands of this file; -1 when the name is none of them. The Tx and GSM commands are taken here
   (slot 0-7, PCL 0-31) and noted by log_note. */
int run_logs(dispatcher_t *d, const char *n)
{
    if (strncmp(n, "FTM_SEQ_", 8) == 0) return run_sequencer(d, n + 8);
    if (strcmp(n, "FTM_SET_TX_ON") == 0 || strcmp(n, "FTM_SET_TX_OFF") == 0) return mode_id >= 0;
    if (strcmp(n, "FTM_SET_TX_POWER_LEVEL") == 0) return (uint64_t)in_int(d, 0) <= 31;
    if (strcmp(n, "FTM_SET_TX_FRAME_MATRIX") == 0) return (uint64_t)in_int(d, 0) < 8 && (uint64_t)in_int(d, 3) <= 8;
    return -1;
}

/* ---- the log packets ----
 * pkt holds the header (length, log code, time stamp, FTM log id); the fields start at 14. Levels are in
 * dBm/10. The LNA state follows the bench level: 0 above -50 dBm, one more each 10 dB below, to 5
 * (picked). */
static void put8(unsigned char *p, int off, int v) { p[off] = (unsigned char)v; }
static void put16(unsigned char *p, int off, int v) { put8(p, off, v); put8(p, off + 1, v >> 8); }
static void put32(unsigned char *p, int off, int64_t v) { put16(p, off, (int)v); put16(p, off + 2, (int)(v >> 16)); }
static int lna_state(void) { int s = bench_dbm10() > -500 ? 0 : (-500 - bench_dbm10()) / 100 + 1; return s > 5 ? 5 : s; }
static int tx_dbm10(void) { return tx_override ? tx_dbm * 10 : -700; } /* no override: its least power, -70 dBm (picked) */

/* One receive path: version 1, chain, LNA state, level. */
static void rx_path(unsigned char *p, int off, int chain)
{
    put8(p, off, 1); put8(p, off + 1, chain); put8(p, off + 2, lna_state()); put16(p, off + 3, bench_dbm10());
}

/* Builds the packet of the log code and id from the phone's state: 1 built, 0 nothing to send now
   (the part it reports is off), -1 none of this file's. FTM log code 0x117C: 0x1111/0x1114 LTE Tx AGC
   (while Tx is on in LTE), 0x1112 LTE Rx AGC and 0x1115 CA LTE Rx AGC (in an LTE mode: the primary cell
   on both receive chains), 0x1121 TD-SCDMA Tx AGC, 0x1124 GSM Tx status (while Tx is on in
   GSM: its active slots, up to 5); each GSM or TD-SCDMA packet is the next frame. 0x1120 is the
   TD-SCDMA AGC packet: in qmslcc.c's AGC layout (the older firmware, the default), or with
   QMSL_STANDIN_TDSCDMA_RX_AGC_LOG=2 in the newer firmware's Rx AGC layout (in a TD-SCDMA mode): version 2,
   the next subframe, slot 0, antenna 0, the channel set, no frequency error or rotator, then the bench
   level and its LNA state on chains 0 and 1 with no DVGA gain (values picked). Log code 0x11BC: ids
   2 and 3 the DC loop of chain 0 and 1 (while the receiver is in an FTM mode; the loop has settled, the
   stand-in's receiver has no DC offset), 17 the sequencer (one item run each packet, oldest first). */
int log_layout(unsigned char *p, int log_code, int code)
{
    if (log_code == 0x11BC)
    {
        if (code == 2 || code == 3) { if (mode_id < 0) return 0; put8(p, 14, lna_state()); return 1; }
        if (code != 17) return -1;
        if (!seq_nsent) return 0;
        seq_run_t r = seq_sent[0];
        memmove(seq_sent, seq_sent + 1, --seq_nsent * sizeof seq_sent[0]);
        put32(p, 20, r.id); put32(p, 24, r.expected); put32(p, 28, r.actual); put32(p, 36, r.duration);
        return 1;
    }
    if (log_code != 0x117C) return -1;
    switch (code)
    {
    case 0x1111: case 0x1114:
        if (!tx_on || !is_lte(tx_mode)) return 0;
        put8(p, 14, 1); put8(p, 15, 1); put8(p, 17, lte_start_rb); put8(p, 18, lte_num_rbs); put8(p, 19, pa_range);
        put32(p, 22, tx_dbm10()); put32(p, 34, 230 /* MTPL, 23 dBm (picked) */); put8(p, 42, ns_value);
        return 1;
    case 0x1112: case 0x1115:
        if (!is_lte(mode_id)) return 0;
        put8(p, 14, 2); rx_path(p, 15, 0); rx_path(p, code == 0x1112 ? 20 : 24, 1);
        return 1;
    case 0x1120:
    {
        static uint16_t sfn;
        const char *gen = getenv("QMSL_STANDIN_TDSCDMA_RX_AGC_LOG");
        if (!gen || atoi(gen) != 2) return -1;
        if (!is_tds(mode_id)) return 0;
        put8(p, 14, 2); put16(p, 15, sfn++ & 0xFFF); put32(p, 20, channel);
        for (int c = 0; c < 2; c++) { put32(p, 32 + 17 * c, bench_dbm10()); put8(p, 36 + 17 * c, lna_state()); }
        return 1;
    }
    case 0x1121:
        if (!tx_on || !is_tds(tx_mode)) return 0;
        put8(p, 14, 1); put16(p, 15, (int)(frame_no++ & 0xFFF));
        put32(p, 19, channel); put16(p, 27, tx_dbm10()); put8(p, 45, tx_override); put16(p, 46, tx_override ? tx_dbm * 10 : 0);
        return 1;
    case 0x1124:
    {
        int n = 0;
        if (!tx_on || !is_gsm(tx_mode)) return 0;
        put32(p, 14, frame_no++); put8(p, 18, rf_mode); put16(p, 19, (int)channel);
        for (int s = 0; s < 8 && n < 5; s++)
        {
            if (!slots[s].on) continue;
            int at = 42 + 19 * n++;
            put16(p, at, pcl); put32(p, at + 2, slots[s].power); put8(p, at + 15, pa_range); put8(p, at + 18, slots[s].mcs >= 4); /* MCS5-9: 8PSK */
        }
        put8(p, 28, n);
        return 1;
    }
    }
    return -1;
}

/* Is the transmitter on; its power (1/10 dBm) */
int tx_state(int *dbm10) { *dbm10 = tx_dbm10(); return tx_on; }

/* Log code 0x11BC is the phone's FTM log for the DC loop and the sequencer: it needs no diag start. */
int log_streams(int log_code) { return log_code == 0x11BC; }
