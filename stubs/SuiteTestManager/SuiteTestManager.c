/* Stand-in for SuiteTestManager.dll, the native suite test manager that loads an RF calibration
 * server assembly and runs its tests. It keeps the assemblies, the test table with each test's
 * parameters, the environment and the log name that the client sets, and on execution reports
 * the test through the client's event handler (1 debug, 2 log, 3 error). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { int index; char name[512]; char fileAndPath[512]; } stm_assembly_info;
typedef void (*evt_handler)(void *context, int type, const char *msg);

typedef struct { char name[256]; char value[256]; char upper[256]; char lower[256]; char mode[64]; } param_t;
typedef struct { char name[256]; char realName[256]; int nParams; param_t params[64]; } test_t;

typedef struct {
    int nAssemblies; stm_assembly_info assemblies[8];
    int nTests; test_t tests[256];
    int nEnv; char envKey[32][128]; char envValue[32][256];
    char logName[512];
    void *context; evt_handler handler;
} stm_t;

static void say(stm_t *s, int type, const char *msg)
{
    if (s->handler) s->handler(s->context, type, msg);
}

static const char *env(stm_t *s, const char *key)
{
    for (int i = 0; i < s->nEnv; i++)
        if (strcmp(s->envKey[i], key) == 0) return s->envValue[i];
    return "";
}

void *stm_create_suite_manager_interface(void) { return calloc(1, sizeof(stm_t)); }

void stm_release_suite_manager_interface(void **iface) { free(*iface); *iface = NULL; }

/* Windows takes '\\' as a folder separator: a path the literal name misses is tried with '/'. */
static FILE *open_windows_path(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (f) return f;
    char unixPath[1024];
    snprintf(unixPath, sizeof unixPath, "%s", path);
    for (char *c = unixPath; *c; c++) if (*c == '\\') *c = '/';
    return fopen(unixPath, "rb");
}

int stm_add_reference_assembly(stm_t *s, const char *name, const char *fileAndPath)
{
    FILE *f = open_windows_path(fileAndPath);
    if (!f || s->nAssemblies == 8) { if (f) fclose(f); return 0; }
    fclose(f);
    stm_assembly_info *a = &s->assemblies[s->nAssemblies];
    a->index = s->nAssemblies++;
    snprintf(a->name, sizeof a->name, "%s", name);
    snprintf(a->fileAndPath, sizeof a->fileAndPath, "%s", fileAndPath);
    return 1;
}

int stm_create_application(stm_t *s, const char *name, stm_assembly_info *info)
{
    for (int i = 0; i < s->nAssemblies; i++)
        if (strcmp(s->assemblies[i].name, name) == 0) { *info = s->assemblies[i]; return 1; }
    return 0;
}

void stm_clear_assembly_tbl(stm_t *s) { s->nAssemblies = 0; }

void stm_clear_test_db(stm_t *s, stm_assembly_info *info) { s->nTests = 0; }

void stm_set_environment_var(stm_t *s, stm_assembly_info *info, const char *key, const char *value)
{
    int i = 0;
    while (i < s->nEnv && strcmp(s->envKey[i], key) != 0) i++;
    if (i == 32) return;
    if (i == s->nEnv) s->nEnv++;
    snprintf(s->envKey[i], sizeof s->envKey[i], "%s", key);
    snprintf(s->envValue[i], sizeof s->envValue[i], "%s", value);
}

void stm_set_log_filename(stm_t *s, stm_assembly_info *info, const char *name)
{
    snprintf(s->logName, sizeof s->logName, "%s", name);
}

void stm_register_system_event_handler(stm_t *s, stm_assembly_info *info, void *context, evt_handler handler)
{
    s->context = context;
    s->handler = handler;
}

int stm_add_test(stm_t *s, stm_assembly_info *info, const char *testName, const char *realName)
{
    if (s->nTests == 256) return -1;
    test_t *t = &s->tests[s->nTests];
    memset(t, 0, sizeof *t);
    snprintf(t->name, sizeof t->name, "%s", testName);
    snprintf(t->realName, sizeof t->realName, "%s", realName ? realName : "");
    return s->nTests++;
}

void stm_add_parameter(stm_t *s, stm_assembly_info *info, int testId, const char *name, const char *value,
    const char *upper, const char *lower, const char *mode)
{
    if (testId < 0 || testId >= s->nTests || s->tests[testId].nParams == 64) return;
    param_t *p = &s->tests[testId].params[s->tests[testId].nParams++];
    snprintf(p->name, sizeof p->name, "%s", name ? name : "");
    snprintf(p->value, sizeof p->value, "%s", value ? value : "");
    snprintf(p->upper, sizeof p->upper, "%s", upper ? upper : "");
    snprintf(p->lower, sizeof p->lower, "%s", lower ? lower : "");
    snprintf(p->mode, sizeof p->mode, "%s", mode ? mode : "");
}

/* 0 when the test ran; 1 for a test id the table does not hold. */
int stm_execute_test_id(stm_t *s, stm_assembly_info *info, int testId)
{
    char msg[1024];
    if (testId < 0 || testId >= s->nTests) {
        snprintf(msg, sizeof msg, "%s: no test with id %d", info->name, testId);
        say(s, 3, msg);
        return 1;
    }
    test_t *t = &s->tests[testId];
    snprintf(msg, sizeof msg, "%s: %s (%s) SN=%s DUT=%s", info->name, t->name, t->realName, env(s, "SN"), env(s, "DUT_INDEX"));
    say(s, 1, msg);
    for (int i = 0; i < t->nParams; i++) {
        param_t *p = &t->params[i];
        snprintf(msg, sizeof msg, "%s %s=%s %s=%s mode=%s log=%s", t->name, p->name, p->value, p->upper, p->lower, p->mode, s->logName);
        say(s, 2, msg);
    }
    return 0;
}
