// Stand-in for Module1, the native half of the C++/CLI assembly QMSL_CommandCenter.dll (its C++
// command dispatcher, log packet managers and log collectors). The managed classes of 122_ELBERIA
// call it as they call the original; each call goes to libqmslcc.so (qmslcc.c), which plays the
// QMSL library and the phone behind it.
using System;
using System.Runtime.InteropServices;
using System.Text;

internal struct CCommandDispacher { }
internal struct CSingleLogPacketManager { }
internal struct CMultipleLogPacketManager { }
internal struct CTextLoggingPacketManager { }
internal struct CLogCollector { }
internal struct CFTMLogCollector { }

internal static unsafe partial class Module1
{
    private const string Lib = "qmslcc";

    [DllImport(Lib)] private static extern CCommandDispacher* qcc_new_dispatcher();
    [DllImport(Lib)] private static extern void* qcc_new_log_manager();
    [DllImport(Lib)] private static extern void* qcc_alloc(uint size);
    [DllImport(Lib)] private static extern void qcc_free(void* p);
    [DllImport(Lib)] private static extern byte qcc_clear(CCommandDispacher* c);
    [DllImport(Lib)] private static extern byte qcc_add_int(CCommandDispacher* c, long v, int size);
    [DllImport(Lib)] private static extern byte qcc_add_double(CCommandDispacher* c, double v);
    [DllImport(Lib)] private static extern byte qcc_add_string(CCommandDispacher* c, string v);
    [DllImport(Lib)] private static extern byte qcc_add_bytes(CCommandDispacher* c, byte[] v, int len);
    [DllImport(Lib)] private static extern byte qcc_add_ptr(CCommandDispacher* c, void* p);
    [DllImport(Lib)] private static extern byte qcc_dispatch(CCommandDispacher* c, string name);
    [DllImport(Lib)] private static extern byte qcc_exists(CCommandDispacher* c, string name);
    [DllImport(Lib)] internal static extern long qcc_get_int(CCommandDispacher* c);
    [DllImport(Lib)] internal static extern double qcc_get_double(CCommandDispacher* c);
    [DllImport(Lib)] private static extern int qcc_get_string(CCommandDispacher* c, StringBuilder buf, int len);
    [DllImport(Lib)] internal static extern byte qcc_get_bytes(CCommandDispacher* c, byte[] buf, int len);
    [DllImport(Lib)] internal static extern long qcc_resp_int(CCommandDispacher* c, int offset, int size);
    [DllImport(Lib)] internal static extern byte qcc_enable_text_log(string file, uint type);
    [DllImport(Lib)] internal static extern byte qcc_disable_text_log();
    [DllImport(Lib)] private static extern uint qcc_num_text_logs();
    [DllImport(Lib)] private static extern int qcc_pop_text_log(StringBuilder buf, int len);
    [DllImport(Lib)] internal static extern byte qcc_enable_f3(int enable);
    [DllImport(Lib)] internal static extern uint qcc_num_f3();
    [DllImport(Lib)] private static extern int qcc_pop_f3(StringBuilder buf, int len);
    [DllImport(Lib)] internal static extern byte qcc_log_start(int code);
    [DllImport(Lib)] internal static extern byte qcc_log_stop(int code);
    [DllImport(Lib)] internal static extern byte qcc_log_stop_all_diag();
    [DllImport(Lib)] internal static extern byte qcc_ftm_log_get(int code, ushort* size, uint* count);
    [DllImport(Lib)] internal static extern byte qcc_single_log_get(int logCode, int id, ushort* size);
    [DllImport(Lib)] internal static extern uint qcc_ftm_log_field(uint index, int offset, int bytes);
    [DllImport(Lib)] internal static extern byte qcc_nv_clear_values();
    [DllImport(Lib)] internal static extern byte qcc_nv_clear_defs();
    [DllImport(Lib)] internal static extern byte qcc_nv_load_defs(string path, int* count, int* err);
    [DllImport(Lib)] internal static extern byte qcc_nv_load_values(string path, int* count, int* err);
    [DllImport(Lib)] internal static extern byte qcc_nv_write_values(string path, int* err);
    [DllImport(Lib)] internal static extern byte qcc_nv_num_defs(int* count);
    [DllImport(Lib)] internal static extern byte qcc_nv_name(int index, StringBuilder buf, int len, int* rc);
    [DllImport(Lib)] internal static extern byte qcc_nv_definition(int index, StringBuilder buf, int len, int* rc);
    [DllImport(Lib)] internal static extern byte qcc_nv_get(int index, int byId, StringBuilder buf, int len, int* rc);
    [DllImport(Lib)] internal static extern byte qcc_nv_set(int index, int byId, sbyte* value, int* rc);
    [DllImport(Lib)] internal static extern byte qcc_nv_size(int index, int* size, int* rc);

    internal static CCommandDispacher* AllocateNewCommandDispatcher() { return qcc_new_dispatcher(); }
    internal static CCommandDispacher* GetDispatcher() { return qcc_new_dispatcher(); }
    internal static CSingleLogPacketManager* AllocNewLogPacketManager() { return (CSingleLogPacketManager*)qcc_new_log_manager(); }
    internal static CMultipleLogPacketManager* AllocNewMultipleLogPacketManager() { return (CMultipleLogPacketManager*)qcc_new_log_manager(); }
    internal static CTextLoggingPacketManager* InstanceOfTextLoggingPktMngr() { return null; }
    internal static uint GetNumTextLogsPending(CTextLoggingPacketManager* manager) { return qcc_num_text_logs(); }
    internal static void* @new(uint size) { return qcc_alloc(size); }
    internal static void delete(void* p) { qcc_free(p); }
    internal static CLogCollector* ConstructAndRegisterLogCollector(CLogCollector* collector) { return collector; }
    internal static CFTMLogCollector* ConstructAndRegisterFTMLogCollector(CFTMLogCollector* collector) { return collector; }

    internal static byte DispatchCommand(CCommandDispacher* c, string apiName) { return qcc_dispatch(c, apiName); }
    internal static byte CommandExists(CCommandDispacher* c, string apiName) { return qcc_exists(c, apiName); }
    internal static byte ClearParams(CCommandDispacher* c) { return qcc_clear(c); }
    internal static byte AddCommandParam(CCommandDispacher* c, sbyte p) { return qcc_add_int(c, p, 1); }
    internal static byte AddCommandParam(CCommandDispacher* c, byte p) { return qcc_add_int(c, p, 1); }
    internal static byte AddCommandParam(CCommandDispacher* c, short p) { return qcc_add_int(c, p, 2); }
    internal static byte AddCommandParam(CCommandDispacher* c, ushort p) { return qcc_add_int(c, p, 2); }
    internal static byte AddCommandParam(CCommandDispacher* c, int p) { return qcc_add_int(c, p, 4); }
    internal static byte AddCommandParam(CCommandDispacher* c, uint p) { return qcc_add_int(c, p, 4); }
    internal static byte AddCommandParam(CCommandDispacher* c, long p) { return qcc_add_int(c, p, 8); }
    internal static byte AddCommandParam(CCommandDispacher* c, ulong p) { return qcc_add_int(c, (long)p, 8); }
    internal static byte AddCommandParam(CCommandDispacher* c, double p) { return qcc_add_double(c, p); }
    internal static byte AddCommandParam(CCommandDispacher* c, string p) { return qcc_add_string(c, p); }
    internal static byte AddCommandParam(CCommandDispacher* c, byte[] p, int length) { return qcc_add_bytes(c, p, length); }
    internal static byte AddParamUIntRaw(CCommandDispacher* c, uint p) { return qcc_add_int(c, p, 4); }
    internal static byte AddParamIntRaw(CCommandDispacher* c, int p) { return qcc_add_int(c, p, 4); }
    internal static byte AddPointerParam(CCommandDispacher* c, void* p) { return qcc_add_ptr(c, p); }

    internal static string GetStringParam(CCommandDispacher* c)
    {
        var buffer = new StringBuilder(4096);
        qcc_get_string(c, buffer, buffer.Capacity);
        return buffer.ToString();
    }

    internal static string PopTextLog() { return Pop(qcc_pop_text_log); }
    internal static string PopF3Message() { return Pop(qcc_pop_f3); }

    private delegate int PopLine(StringBuilder buf, int len);

    private static string Pop(PopLine pop)
    {
        var buffer = new StringBuilder(1024);
        pop(buffer, buffer.Capacity);
        return buffer.ToString();
    }
}
