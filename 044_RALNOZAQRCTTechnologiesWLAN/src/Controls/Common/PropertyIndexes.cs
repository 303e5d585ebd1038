namespace RALNOZA.QRCT.Technologies.WLAN.Controls.Common
{
    /// <summary>
    /// Index of each TX setting in the property records the TX pages send (PropertyType of TxControlProperties_Lithium).
    /// </summary>
    public enum property_index_t : ulong
    {
        rf_mode_idx,
        phy_id_idx,
        tx_mode_idx,
        chan_idx,
        channel2_idx,
        tx_pwr_ctrl_idx,
        tx_pwr_idx,
        data_rate_idx,
        gi_idx,
        duty_cycle_idx,
        num_tx_frames_idx,
        ani_en_idx,
        scrambler_en_idx,
        aifsn_en_idx,
        pkt_size_idx,
        antenna_idx,
        broadcast_idx,
        aggregate_en_idx,
        tx_pattern_idx,
        custom_gain_idx,
        custom_dcc_index_idx,
        custom_pac_idx,
        custom_chain1_pwr_idx,
        custom_chain2_pwr_idx,
        region_domain_idx
    }

    /// <summary>Type codes of the RX settings (RxControlProperties).</summary>
    public static class EnumProperty
    {
        public const ulong RFMode = 1;
        public const ulong PhyID = 2;
        public const ulong RXMode = 3;
        public const ulong Channel = 4;
        public const ulong Channel2 = 5;
        public const ulong HTMode = 6;
        public const ulong Anti_Noise = 7;
        public const ulong DataRate = 8;
        public const ulong Antenna = 9;
        public const ulong RxChain = 10;
    }

    /// <summary>Type codes of the RX report measurements (RxReportProperties).</summary>
    public static class RxMeasPropType
    {
        public const ulong MeasPktCnt = 1;
        public const ulong MeasTotalPkt = 2;
        public const ulong MeasCRCError = 3;
        public const ulong MeasSecError = 4;
        public const ulong MeasThroughput = 5;
        public const ulong MeasRSSI = 6;
        public const ulong MeasRSSIC = 7;
        public const ulong MeasEVM = 8;
        public const ulong MeasNoiseFloor = 9;
        public const ulong MeasPilotEVMS0 = 10;
        public const ulong MeasPilotEVMS1 = 11;
        public const ulong MeasPilotEVMS2 = 12;
        public const ulong MeasPilotEVMS3 = 13;
        public const ulong MeasOtherError = 14;
    }

    /// <summary>Type codes of the Load DUT items (LoadDUTProperties).</summary>
    public static class PropertyTypes
    {
        public const ulong ItemChipset = 0;
        public const ulong ItemRFCalData = 1;
        public const ulong ItemBDF = 2;
        public const ulong ItemInstance = 3;
    }
}
