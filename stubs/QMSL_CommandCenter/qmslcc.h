/* Shared by the phone stand-in's files: qmslcc.c (the phone and its commands) and qmslcc_logs.c (its
 * log packets, transmitter status and FTM sequencer). */
#ifndef QMSLCC_H
#define QMSLCC_H
#include <stdint.h>

typedef struct { int kind; int64_t i; double d; char *s; unsigned char *b; int blen; } value_t; /* kind: 0 int, 1 double, 2 string, 3 bytes */

#define MAXV 256
typedef struct { value_t in[MAXV]; int nin; value_t out[MAXV]; int nout; int outpos; unsigned char resp[512]; int resplen; } dispatcher_t;

/* qmslcc.c */
int64_t in_int(dispatcher_t *d, int k);
const char *in_str(dispatcher_t *d, int k);
void out_int(dispatcher_t *d, int64_t v);
int bench_dbm10(void);

/* qmslcc_logs.c */
#define FTM_PKT_MAX 256
int run_logs(dispatcher_t *d, const char *n);
void log_note(dispatcher_t *d, const char *name);
int log_layout(unsigned char *pkt, int log_code, int code);
int log_streams(int log_code);
int tx_state(int *dbm10);
#endif
