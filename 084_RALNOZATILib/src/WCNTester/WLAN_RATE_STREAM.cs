/*
 * Lists stream counts, where each value equals its stream number and 0 means no stream.
 */
namespace RALNOZA.TILib.WCNTester
{
    public enum WLAN_RATE_STREAM
    {
       no_stream__cw = 0,
       stream1__a_b_g_n_ac_ax = 1,
       stream2__n_ac_ax = 2,
       stream3__n_ac_ax = 3,
       stream4__n_ac_ax = 4,
       stream5__ac_ax = 5,
       stream6__ac_ax = 6,
       stream7__ac_ax = 7,
       stream8__ac_ax = 8
    }
}
