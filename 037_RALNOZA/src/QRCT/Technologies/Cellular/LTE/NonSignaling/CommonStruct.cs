/*
 * Declares byte-packed layouts for secondary-cell downlink and uplink configuration records. Every
 * field is pinned to an explicit offset, so the structures carry no padding. Each uint channel
 * sits at offset 1, directly after a one-byte band, which makes the records 5, 7 and 11 bytes
 * long.
 */
using System;
using System.Runtime.InteropServices;


namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    [StructLayout(LayoutKind.Explicit, Pack=1)]
    public struct MULTI_SCC_DL_CFG
    {
        [FieldOffset(0)]
        public byte scc_dl_band;

        [FieldOffset(1)]
        public uint scc_dl_chan;
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct MULTI_SCC_DL_V2_CFG
    {
        [FieldOffset(0)]
        public byte scc_dl_band;

        [FieldOffset(1)]
        public uint scc_dl_chan;

        /// <summary>
        /// The V2 layout keeps the band and channel offsets of the first one and adds bandwidth and
        /// receive-chain count at offsets 5 and 6.
        /// </summary>
        [FieldOffset(5)]
        public byte scc_dl_bandwidth;

        [FieldOffset(6)]
        public byte scc_dl_num_rx_chain;

    }

    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct MULTI_SCC_UL_CFG
    {
        [FieldOffset(0)]
        public byte scc_ul_band;

        [FieldOffset(1)]
        public uint scc_ul_chan;

        [FieldOffset(5)]
        public UInt16 c_rnti;

        [FieldOffset(7)]
        public byte ns_val;

        [FieldOffset(8)]
        public byte ul_lcid_val;

        [FieldOffset(9)]
        public byte pwr_limit;

        [FieldOffset(10)]
        public byte ul_bandwidth;
    }
}
