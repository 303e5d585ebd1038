// Enumerations the packet info classes of the same names (XInfo) convert to and from; their members are the
// names those classes map, the invalid-value sentinel last.
// AdvertisingTxPowerInfo's levels are those of ExtendedAdvertisingTxPowerEnum.
global using AdvertisingTxPowerEnum = SELSATRO.CYNENIA.BT.Packets.ExtendedAdvertisingTxPowerEnum;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>A bit of a packet-type mask: asserted (Set, may be used) or not.</summary>
    public enum AssertBitEnum { Not_Set = 0, Set = 1, NotSet = Not_Set, maynotBeUsed = Not_Set, maybeUsed = Set }

    public static class AssertBitInfo
    {
        public static AssertBitEnum ValueToAssertBit(uint value) { return value == 1 ? AssertBitEnum.Set : AssertBitEnum.Not_Set; }
        public static uint AssertBitToValue(AssertBitEnum enumItem) { return enumItem == AssertBitEnum.Set ? 1u : 0u; }
        public static string AssertBitToString(AssertBitEnum enumItem) { return enumItem == AssertBitEnum.Set ? "Set" : "Not Set"; }
        public static string AssertBitToDescription() { return "0x0 = Not Set" + System.Environment.NewLine + "0x1 = Set" + System.Environment.NewLine; }
    }

    public enum AdvertisingRssiEnum
    {
        RSSI_0_dBm,
        RSSI_1_dBm,
        RSSI_2_dBm,
        RSSI_3_dBm,
        RSSI_4_dBm,
        RSSI_5_dBm,
        RSSI_6_dBm,
        RSSI_7_dBm,
        RSSI_8_dBm,
        RSSI_9_dBm,
        RSSI_10_dBm,
        RSSI_11_dBm,
        RSSI_12_dBm,
        RSSI_13_dBm,
        RSSI_14_dBm,
        RSSI_15_dBm,
        RSSI_16_dBm,
        RSSI_17_dBm,
        RSSI_18_dBm,
        RSSI_19_dBm,
        RSSI_20_dBm,
        Reserved_for_future_use,
        RSSI_is_not_available,
        RSSI_MINUS_127_dBm,
        RSSI_MINUS_126_dBm,
        RSSI_MINUS_125_dBm,
        RSSI_MINUS_124_dBm,
        RSSI_MINUS_123_dBm,
        RSSI_MINUS_122_dBm,
        RSSI_MINUS_121_dBm,
        RSSI_MINUS_120_dBm,
        RSSI_MINUS_119_dBm,
        RSSI_MINUS_118_dBm,
        RSSI_MINUS_117_dBm,
        RSSI_MINUS_116_dBm,
        RSSI_MINUS_115_dBm,
        RSSI_MINUS_114_dBm,
        RSSI_MINUS_113_dBm,
        RSSI_MINUS_112_dBm,
        RSSI_MINUS_111_dBm,
        RSSI_MINUS_110_dBm,
        RSSI_MINUS_109_dBm,
        RSSI_MINUS_108_dBm,
        RSSI_MINUS_107_dBm,
        RSSI_MINUS_106_dBm,
        RSSI_MINUS_105_dBm,
        RSSI_MINUS_104_dBm,
        RSSI_MINUS_103_dBm,
        RSSI_MINUS_102_dBm,
        RSSI_MINUS_101_dBm,
        RSSI_MINUS_100_dBm,
        RSSI_MINUS_99_dBm,
        RSSI_MINUS_98_dBm,
        RSSI_MINUS_97_dBm,
        RSSI_MINUS_96_dBm,
        RSSI_MINUS_95_dBm,
        RSSI_MINUS_94_dBm,
        RSSI_MINUS_93_dBm,
        RSSI_MINUS_92_dBm,
        RSSI_MINUS_91_dBm,
        RSSI_MINUS_90_dBm,
        RSSI_MINUS_89_dBm,
        RSSI_MINUS_88_dBm,
        RSSI_MINUS_87_dBm,
        RSSI_MINUS_86_dBm,
        RSSI_MINUS_85_dBm,
        RSSI_MINUS_84_dBm,
        RSSI_MINUS_83_dBm,
        RSSI_MINUS_82_dBm,
        RSSI_MINUS_81_dBm,
        RSSI_MINUS_80_dBm,
        RSSI_MINUS_79_dBm,
        RSSI_MINUS_78_dBm,
        RSSI_MINUS_77_dBm,
        RSSI_MINUS_76_dBm,
        RSSI_MINUS_75_dBm,
        RSSI_MINUS_74_dBm,
        RSSI_MINUS_73_dBm,
        RSSI_MINUS_72_dBm,
        RSSI_MINUS_71_dBm,
        RSSI_MINUS_70_dBm,
        RSSI_MINUS_69_dBm,
        RSSI_MINUS_68_dBm,
        RSSI_MINUS_67_dBm,
        RSSI_MINUS_66_dBm,
        RSSI_MINUS_65_dBm,
        RSSI_MINUS_64_dBm,
        RSSI_MINUS_63_dBm,
        RSSI_MINUS_62_dBm,
        RSSI_MINUS_61_dBm,
        RSSI_MINUS_60_dBm,
        RSSI_MINUS_59_dBm,
        RSSI_MINUS_58_dBm,
        RSSI_MINUS_57_dBm,
        RSSI_MINUS_56_dBm,
        RSSI_MINUS_55_dBm,
        RSSI_MINUS_54_dBm,
        RSSI_MINUS_53_dBm,
        RSSI_MINUS_52_dBm,
        RSSI_MINUS_51_dBm,
        RSSI_MINUS_50_dBm,
        RSSI_MINUS_49_dBm,
        RSSI_MINUS_48_dBm,
        RSSI_MINUS_47_dBm,
        RSSI_MINUS_46_dBm,
        RSSI_MINUS_45_dBm,
        RSSI_MINUS_44_dBm,
        RSSI_MINUS_43_dBm,
        RSSI_MINUS_42_dBm,
        RSSI_MINUS_41_dBm,
        RSSI_MINUS_40_dBm,
        RSSI_MINUS_39_dBm,
        RSSI_MINUS_38_dBm,
        RSSI_MINUS_37_dBm,
        RSSI_MINUS_36_dBm,
        RSSI_MINUS_35_dBm,
        RSSI_MINUS_34_dBm,
        RSSI_MINUS_33_dBm,
        RSSI_MINUS_32_dBm,
        RSSI_MINUS_31_dBm,
        RSSI_MINUS_30_dBm,
        RSSI_MINUS_29_dBm,
        RSSI_MINUS_28_dBm,
        RSSI_MINUS_27_dBm,
        RSSI_MINUS_26_dBm,
        RSSI_MINUS_25_dBm,
        RSSI_MINUS_24_dBm,
        RSSI_MINUS_23_dBm,
        RSSI_MINUS_22_dBm,
        RSSI_MINUS_21_dBm,
        RSSI_MINUS_20_dBm,
        RSSI_MINUS_19_dBm,
        RSSI_MINUS_18_dBm,
        RSSI_MINUS_17_dBm,
        RSSI_MINUS_16_dBm,
        RSSI_MINUS_15_dBm,
        RSSI_MINUS_14_dBm,
        RSSI_MINUS_13_dBm,
        RSSI_MINUS_12_dBm,
        RSSI_MINUS_11_dBm,
        RSSI_MINUS_10_dBm,
        RSSI_MINUS_9_dBm,
        RSSI_MINUS_8_dBm,
        RSSI_MINUS_7_dBm,
        RSSI_MINUS_6_dBm,
        RSSI_MINUS_5_dBm,
        RSSI_MINUS_4_dBm,
        RSSI_MINUS_3_dBm,
        RSSI_MINUS_2_dBm,
        RSSI_MINUS_1_dBm,
        InvalidAdvertisingRssiValue,
    }

    public enum AdvertisingSidEnum
    {
        Value_of_the_Advertising_SID_subfield_in_the_ADI_field_of_the_PDU,
        Reserved_for_future_use,
        InvalidAdvertisingSidValue,
    }

    public enum AfhChannelAssessmentModeEnum
    {
        Controller_channel_assessment_disabled,
        Controller_channel_assessment_enabled,
        RESERVED,
        InvalidAfhChannelAssessmentModeValue,
    }

    public enum AodSupplementalTypeEnum
    {
        AoA_Supplemental,
        AoD_Supplemental_with_1us_slots,
        AoD_Supplemental_with_2us_slots,
        Reserved_for_future_use,
        InvalidAodSupplementalTypeValue,
    }

    public enum AssignedNumbersEnum
    {
        BT_CORE_10B,
        BT_CORE_11,
        BT_CORE_12,
        BT_CORE_20_EDR,
        BT_CORE_21_EDR,
        BT_CORE_30_HS,
        BT_CORE_40,
        BT_CORE_41,
        BT_CORE_42,
        RESERVED,
        InvalidAssignedNumbersValue,
    }

    public enum PowerThresholdEnum
    {
        Tx_PWR_Level_0_dBm,
        Tx_PWR_Level_1_dBm,
        Tx_PWR_Level_2_dBm,
        Tx_PWR_Level_3_dBm,
        Tx_PWR_Level_4_dBm,
        Tx_PWR_Level_5_dBm,
        Tx_PWR_Level_6_dBm,
        Tx_PWR_Level_7_dBm,
        Tx_PWR_Level_8_dBm,
        Tx_PWR_Level_9_dBm,
        Tx_PWR_Level_10_dBm,
        Tx_PWR_Level_11_dBm,
        Tx_PWR_Level_12_dBm,
        Tx_PWR_Level_13_dBm,
        Tx_PWR_Level_14_dBm,
        Tx_PWR_Level_15_dBm,
        Tx_PWR_Level_16_dBm,
        Tx_PWR_Level_17_dBm,
        Tx_PWR_Level_18_dBm,
        Tx_PWR_Level_19_dBm,
        Tx_PWR_Level_20_dBm,
        Tx_PWR_Level_21_dBm,
        Tx_PWR_Level_22_dBm,
        Tx_PWR_Level_23_dBm,
        Tx_PWR_Level_24_dBm,
        Tx_PWR_Level_25_dBm,
        Tx_PWR_Level_26_dBm,
        Tx_PWR_Level_27_dBm,
        Tx_PWR_Level_28_dBm,
        Tx_PWR_Level_29_dBm,
        Tx_PWR_Level_30_dBm,
        Tx_PWR_Level_31_dBm,
        Tx_PWR_Level_32_dBm,
        Tx_PWR_Level_33_dBm,
        Tx_PWR_Level_34_dBm,
        Tx_PWR_Level_35_dBm,
        Tx_PWR_Level_36_dBm,
        Tx_PWR_Level_37_dBm,
        Tx_PWR_Level_38_dBm,
        Tx_PWR_Level_39_dBm,
        Tx_PWR_Level_40_dBm,
        Tx_PWR_Level_41_dBm,
        Tx_PWR_Level_42_dBm,
        Tx_PWR_Level_43_dBm,
        Tx_PWR_Level_44_dBm,
        Tx_PWR_Level_45_dBm,
        Tx_PWR_Level_46_dBm,
        Tx_PWR_Level_47_dBm,
        Tx_PWR_Level_48_dBm,
        Tx_PWR_Level_49_dBm,
        Tx_PWR_Level_50_dBm,
        Tx_PWR_Level_51_dBm,
        Tx_PWR_Level_52_dBm,
        Tx_PWR_Level_53_dBm,
        Tx_PWR_Level_54_dBm,
        Tx_PWR_Level_55_dBm,
        Tx_PWR_Level_56_dBm,
        Tx_PWR_Level_57_dBm,
        Tx_PWR_Level_58_dBm,
        Tx_PWR_Level_59_dBm,
        Tx_PWR_Level_60_dBm,
        Tx_PWR_Level_61_dBm,
        Tx_PWR_Level_62_dBm,
        Tx_PWR_Level_63_dBm,
        Tx_PWR_Level_64_dBm,
        Tx_PWR_Level_65_dBm,
        Tx_PWR_Level_66_dBm,
        Tx_PWR_Level_67_dBm,
        Tx_PWR_Level_68_dBm,
        Tx_PWR_Level_69_dBm,
        Tx_PWR_Level_70_dBm,
        Tx_PWR_Level_71_dBm,
        Tx_PWR_Level_72_dBm,
        Tx_PWR_Level_73_dBm,
        Tx_PWR_Level_74_dBm,
        Tx_PWR_Level_75_dBm,
        Tx_PWR_Level_76_dBm,
        Tx_PWR_Level_77_dBm,
        Tx_PWR_Level_78_dBm,
        Tx_PWR_Level_79_dBm,
        Tx_PWR_Level_80_dBm,
        Tx_PWR_Level_81_dBm,
        Tx_PWR_Level_82_dBm,
        Tx_PWR_Level_83_dBm,
        Tx_PWR_Level_84_dBm,
        Tx_PWR_Level_85_dBm,
        Tx_PWR_Level_86_dBm,
        Tx_PWR_Level_87_dBm,
        Tx_PWR_Level_88_dBm,
        Tx_PWR_Level_89_dBm,
        Tx_PWR_Level_90_dBm,
        Tx_PWR_Level_91_dBm,
        Tx_PWR_Level_92_dBm,
        Tx_PWR_Level_93_dBm,
        Tx_PWR_Level_94_dBm,
        Tx_PWR_Level_95_dBm,
        Tx_PWR_Level_96_dBm,
        Tx_PWR_Level_97_dBm,
        Tx_PWR_Level_98_dBm,
        Tx_PWR_Level_99_dBm,
        Tx_PWR_Level_100_dBm,
        Tx_PWR_Level_101_dBm,
        Tx_PWR_Level_102_dBm,
        Tx_PWR_Level_103_dBm,
        Tx_PWR_Level_104_dBm,
        Tx_PWR_Level_105_dBm,
        Tx_PWR_Level_106_dBm,
        Tx_PWR_Level_107_dBm,
        Tx_PWR_Level_108_dBm,
        Tx_PWR_Level_109_dBm,
        Tx_PWR_Level_110_dBm,
        Tx_PWR_Level_111_dBm,
        Tx_PWR_Level_112_dBm,
        Tx_PWR_Level_113_dBm,
        Tx_PWR_Level_114_dBm,
        Tx_PWR_Level_115_dBm,
        Tx_PWR_Level_116_dBm,
        Tx_PWR_Level_117_dBm,
        Tx_PWR_Level_118_dBm,
        Tx_PWR_Level_119_dBm,
        Tx_PWR_Level_120_dBm,
        Tx_PWR_Level_121_dBm,
        Tx_PWR_Level_122_dBm,
        Tx_PWR_Level_123_dBm,
        Tx_PWR_Level_124_dBm,
        Tx_PWR_Level_125_dBm,
        Tx_PWR_Level_126_dBm,
        Tx_PWR_Level_127_dBm,
        Tx_PWR_Level_MINUS_128_dBm,
        Tx_PWR_Level_MINUS_127_dBm,
        Tx_PWR_Level_MINUS_126_dBm,
        Tx_PWR_Level_MINUS_125_dBm,
        Tx_PWR_Level_MINUS_124_dBm,
        Tx_PWR_Level_MINUS_123_dBm,
        Tx_PWR_Level_MINUS_122_dBm,
        Tx_PWR_Level_MINUS_121_dBm,
        Tx_PWR_Level_MINUS_120_dBm,
        Tx_PWR_Level_MINUS_119_dBm,
        Tx_PWR_Level_MINUS_118_dBm,
        Tx_PWR_Level_MINUS_117_dBm,
        Tx_PWR_Level_MINUS_116_dBm,
        Tx_PWR_Level_MINUS_115_dBm,
        Tx_PWR_Level_MINUS_114_dBm,
        Tx_PWR_Level_MINUS_113_dBm,
        Tx_PWR_Level_MINUS_112_dBm,
        Tx_PWR_Level_MINUS_111_dBm,
        Tx_PWR_Level_MINUS_110_dBm,
        Tx_PWR_Level_MINUS_109_dBm,
        Tx_PWR_Level_MINUS_108_dBm,
        Tx_PWR_Level_MINUS_107_dBm,
        Tx_PWR_Level_MINUS_106_dBm,
        Tx_PWR_Level_MINUS_105_dBm,
        Tx_PWR_Level_MINUS_104_dBm,
        Tx_PWR_Level_MINUS_103_dBm,
        Tx_PWR_Level_MINUS_102_dBm,
        Tx_PWR_Level_MINUS_101_dBm,
        Tx_PWR_Level_MINUS_100_dBm,
        Tx_PWR_Level_MINUS_99_dBm,
        Tx_PWR_Level_MINUS_98_dBm,
        Tx_PWR_Level_MINUS_97_dBm,
        Tx_PWR_Level_MINUS_96_dBm,
        Tx_PWR_Level_MINUS_95_dBm,
        Tx_PWR_Level_MINUS_94_dBm,
        Tx_PWR_Level_MINUS_93_dBm,
        Tx_PWR_Level_MINUS_92_dBm,
        Tx_PWR_Level_MINUS_91_dBm,
        Tx_PWR_Level_MINUS_90_dBm,
        Tx_PWR_Level_MINUS_89_dBm,
        Tx_PWR_Level_MINUS_88_dBm,
        Tx_PWR_Level_MINUS_87_dBm,
        Tx_PWR_Level_MINUS_86_dBm,
        Tx_PWR_Level_MINUS_85_dBm,
        Tx_PWR_Level_MINUS_84_dBm,
        Tx_PWR_Level_MINUS_83_dBm,
        Tx_PWR_Level_MINUS_82_dBm,
        Tx_PWR_Level_MINUS_81_dBm,
        Tx_PWR_Level_MINUS_80_dBm,
        Tx_PWR_Level_MINUS_79_dBm,
        Tx_PWR_Level_MINUS_78_dBm,
        Tx_PWR_Level_MINUS_77_dBm,
        Tx_PWR_Level_MINUS_76_dBm,
        Tx_PWR_Level_MINUS_75_dBm,
        Tx_PWR_Level_MINUS_74_dBm,
        Tx_PWR_Level_MINUS_73_dBm,
        Tx_PWR_Level_MINUS_72_dBm,
        Tx_PWR_Level_MINUS_71_dBm,
        Tx_PWR_Level_MINUS_70_dBm,
        Tx_PWR_Level_MINUS_69_dBm,
        Tx_PWR_Level_MINUS_68_dBm,
        Tx_PWR_Level_MINUS_67_dBm,
        Tx_PWR_Level_MINUS_66_dBm,
        Tx_PWR_Level_MINUS_65_dBm,
        Tx_PWR_Level_MINUS_64_dBm,
        Tx_PWR_Level_MINUS_63_dBm,
        Tx_PWR_Level_MINUS_62_dBm,
        Tx_PWR_Level_MINUS_61_dBm,
        Tx_PWR_Level_MINUS_60_dBm,
        Tx_PWR_Level_MINUS_59_dBm,
        Tx_PWR_Level_MINUS_58_dBm,
        Tx_PWR_Level_MINUS_57_dBm,
        Tx_PWR_Level_MINUS_56_dBm,
        Tx_PWR_Level_MINUS_55_dBm,
        Tx_PWR_Level_MINUS_54_dBm,
        Tx_PWR_Level_MINUS_53_dBm,
        Tx_PWR_Level_MINUS_52_dBm,
        Tx_PWR_Level_MINUS_51_dBm,
        Tx_PWR_Level_MINUS_50_dBm,
        Tx_PWR_Level_MINUS_49_dBm,
        Tx_PWR_Level_MINUS_48_dBm,
        Tx_PWR_Level_MINUS_47_dBm,
        Tx_PWR_Level_MINUS_46_dBm,
        Tx_PWR_Level_MINUS_45_dBm,
        Tx_PWR_Level_MINUS_44_dBm,
        Tx_PWR_Level_MINUS_43_dBm,
        Tx_PWR_Level_MINUS_42_dBm,
        Tx_PWR_Level_MINUS_41_dBm,
        Tx_PWR_Level_MINUS_40_dBm,
        Tx_PWR_Level_MINUS_39_dBm,
        Tx_PWR_Level_MINUS_38_dBm,
        Tx_PWR_Level_MINUS_37_dBm,
        Tx_PWR_Level_MINUS_36_dBm,
        Tx_PWR_Level_MINUS_35_dBm,
        Tx_PWR_Level_MINUS_34_dBm,
        Tx_PWR_Level_MINUS_33_dBm,
        Tx_PWR_Level_MINUS_32_dBm,
        Tx_PWR_Level_MINUS_31_dBm,
        Tx_PWR_Level_MINUS_30_dBm,
        Tx_PWR_Level_MINUS_29_dBm,
        Tx_PWR_Level_MINUS_28_dBm,
        Tx_PWR_Level_MINUS_27_dBm,
        Tx_PWR_Level_MINUS_26_dBm,
        Tx_PWR_Level_MINUS_25_dBm,
        Tx_PWR_Level_MINUS_24_dBm,
        Tx_PWR_Level_MINUS_23_dBm,
        Tx_PWR_Level_MINUS_22_dBm,
        Tx_PWR_Level_MINUS_21_dBm,
        Tx_PWR_Level_MINUS_20_dBm,
        Tx_PWR_Level_MINUS_19_dBm,
        Tx_PWR_Level_MINUS_18_dBm,
        Tx_PWR_Level_MINUS_17_dBm,
        Tx_PWR_Level_MINUS_16_dBm,
        Tx_PWR_Level_MINUS_15_dBm,
        Tx_PWR_Level_MINUS_14_dBm,
        Tx_PWR_Level_MINUS_13_dBm,
        Tx_PWR_Level_MINUS_12_dBm,
        Tx_PWR_Level_MINUS_11_dBm,
        Tx_PWR_Level_MINUS_10_dBm,
        Tx_PWR_Level_MINUS_9_dBm,
        Tx_PWR_Level_MINUS_8_dBm,
        Tx_PWR_Level_MINUS_7_dBm,
        Tx_PWR_Level_MINUS_6_dBm,
        Tx_PWR_Level_MINUS_5_dBm,
        Tx_PWR_Level_MINUS_4_dBm,
        Tx_PWR_Level_MINUS_3_dBm,
        Tx_PWR_Level_MINUS_2_dBm,
        Tx_PWR_Level_MINUS_1_dBm,
        InvalidPowerThresholdValue,
    }

    public enum ProductIdEnum
    {
        SYS_CFG_PROD_ARM_SIW_4000,
        SYS_CFG_PROD_ARM_SIW_4100,
        SYS_CFG_PROD_ARM_SIW_4120,
        SYS_CFG_PROD_ARM_BTS_4025,
        SYS_CFG_PROD_ARM_BTS_4054,
        SYS_CFG_PROD_ARM_BT_65,
        SYS_CFG_PROD_ARM_BT_6501,
        SYS_CFG_PROD_ARM_BT_QCA6174,
        SYS_CFG_PROD_ARM_BT_QCA3685,
        SYS_CFG_PROD_ARM_BT_WCN3990,
        SYS_CFG_PROD_ARM_BT_QCA4020,
        SYS_CFG_PROD_ARM_BT_QCA9379,
        SYS_CFG_PROD_ARM_BT_QCA6290,
        SYS_CFG_PROD_ARM_BT_ZEAGLE,
        SYS_CFG_PROD_ARM_BT_WCN3950,
        SYS_CFG_PROD_ARM_BT_QCC5140,
        InvalidProductIdValue,
    }

    public enum QhsFPhyPreferenceEnum
    {
        The_Host_prefers_not_to_use_the_QHS_F_PHY,
        The_Host_prefers_to_use_the_QHS_F_PHY_possibly_among_others,
        InvalidQhsFPhyPreferenceValue,
    }

    public enum QhsPPhyPreferenceEnum
    {
        The_Host_prefers_not_to_use_the_QHS_P_PHY,
        The_Host_prefers_to_use_the_QHS_P_PHY_possibly_among_others,
        InvalidQhsPPhyPreferenceValue,
    }

    public enum TransmitPowerLevelFlagEnum
    {
        min_level,
        max_level,
        InvalidTransmitPowerLevelFlagValue,
    }

    /// <summary>Test mode values of the AR3002 test commands (0x0 to 0xB), by number.</summary>
    public enum Ar3002TestModeEnum { Value0x0, Value0x1, Value0x2, Value0x3, Value0x4, Value0x5, Value0x6, Value0x7, Value0x8, Value0x9, Value0xA, Value0xB, InvalidAr3002TestModeValue }

    public static class Ar3002TestModeInfo
    {
        public static Ar3002TestModeEnum ValueToAr3002TestMode(uint value) { return value <= 0xB ? (Ar3002TestModeEnum)value : Ar3002TestModeEnum.InvalidAr3002TestModeValue; }
        public static uint Ar3002TestModeToValue(Ar3002TestModeEnum enumItem) { return enumItem < Ar3002TestModeEnum.InvalidAr3002TestModeValue ? (uint)enumItem : 0xFFFFFFFF; }
        public static string Ar3002TestModeToString(Ar3002TestModeEnum enumItem) { return enumItem < Ar3002TestModeEnum.InvalidAr3002TestModeValue ? "Test mode 0x" + ((uint)enumItem).ToString("X") : "Invalid Test mode Value"; }
        public static string Ar3002TestModeToDescription() { return "0x0-0xB = Test mode"; }
    }

    /// <summary>Packet type values of the AR3002 test commands (0x0 to 0xD), by number.</summary>
    public enum Ar3002PacketTypeEnum { Value0x0, Value0x1, Value0x2, Value0x3, Value0x4, Value0x5, Value0x6, Value0x7, Value0x8, Value0x9, Value0xA, Value0xB, Value0xC, Value0xD, InvalidAr3002PacketTypeValue }

    public static class Ar3002PacketTypeInfo
    {
        public static Ar3002PacketTypeEnum ValueToAr3002PacketType(uint value) { return value <= 0xD ? (Ar3002PacketTypeEnum)value : Ar3002PacketTypeEnum.InvalidAr3002PacketTypeValue; }
        public static uint Ar3002PacketTypeToValue(Ar3002PacketTypeEnum enumItem) { return enumItem < Ar3002PacketTypeEnum.InvalidAr3002PacketTypeValue ? (uint)enumItem : 0xFFFFFFFF; }
        public static string Ar3002PacketTypeToString(Ar3002PacketTypeEnum enumItem) { return enumItem < Ar3002PacketTypeEnum.InvalidAr3002PacketTypeValue ? "Packet type 0x" + ((uint)enumItem).ToString("X") : "Invalid Packet type Value"; }
        public static string Ar3002PacketTypeToDescription() { return "0x0-0xD = Packet type"; }
    }

    // Conversions between the wire values and the enumerations above and in the XEnum.cs files.
    public static class AdvertisingEnableInfo
    {
        public static AdvertisingEnableEnum ValueToAdvertisingEnable(uint value)
        {
            if (value == 0x0) return AdvertisingEnableEnum.Advertising_is_disabled;
            if (value == 0x1) return AdvertisingEnableEnum.Advertising_is_enabled;
            if (value == 0x2) return AdvertisingEnableEnum.Reserved_for_future_use;
            return AdvertisingEnableEnum.InvalidAdvertisingEnableValue;
        }
        public static uint AdvertisingEnableToValue(AdvertisingEnableEnum enumItem)
        {
            if (enumItem == AdvertisingEnableEnum.Advertising_is_disabled) return 0x0;
            if (enumItem == AdvertisingEnableEnum.Advertising_is_enabled) return 0x1;
            if (enumItem == AdvertisingEnableEnum.Reserved_for_future_use) return 0x2;
            return 0xFFFFFFFF;
        }
        public static string AdvertisingEnableToString(AdvertisingEnableEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string AdvertisingEnableToDescription() { return "0x0 = Advertising is disabled" + System.Environment.NewLine + "0x1 = Advertising is enabled" + System.Environment.NewLine + "0x2 = Reserved for future use" + System.Environment.NewLine; }
    }

    public static class AdvertisingFilterPolicyInfo
    {
        public static AdvertisingFilterPolicyEnum ValueToAdvertisingFilterPolicy(uint value)
        {
            if (value == 0x0) return AdvertisingFilterPolicyEnum.Process_scan_and_connection_requests_from_all_devices;
            if (value == 0x1) return AdvertisingFilterPolicyEnum.Process_connection_requests_from_all_devices_and_only_scan_requests_from_devices_that_are_in_the_White_List;
            if (value == 0x2) return AdvertisingFilterPolicyEnum.Process_scan_requests_from_all_devices_and_only_connection_requests_from_devices_that_are_in_the_White_List;
            if (value == 0x3) return AdvertisingFilterPolicyEnum.Process_scan_and_connection_requests_only_from_devices_in_the_White_List;
            if (value == 0x4) return AdvertisingFilterPolicyEnum.Reserved_for_future_use;
            return AdvertisingFilterPolicyEnum.InvalidAdvertisingFilterPolicyValue;
        }
        public static uint AdvertisingFilterPolicyToValue(AdvertisingFilterPolicyEnum enumItem)
        {
            if (enumItem == AdvertisingFilterPolicyEnum.Process_scan_and_connection_requests_from_all_devices) return 0x0;
            if (enumItem == AdvertisingFilterPolicyEnum.Process_connection_requests_from_all_devices_and_only_scan_requests_from_devices_that_are_in_the_White_List) return 0x1;
            if (enumItem == AdvertisingFilterPolicyEnum.Process_scan_requests_from_all_devices_and_only_connection_requests_from_devices_that_are_in_the_White_List) return 0x2;
            if (enumItem == AdvertisingFilterPolicyEnum.Process_scan_and_connection_requests_only_from_devices_in_the_White_List) return 0x3;
            if (enumItem == AdvertisingFilterPolicyEnum.Reserved_for_future_use) return 0x4;
            return 0xFFFFFFFF;
        }
        public static string AdvertisingFilterPolicyToString(AdvertisingFilterPolicyEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string AdvertisingFilterPolicyToDescription() { return "0x0 = Process scan and connection requests from all devices" + System.Environment.NewLine + "0x1 = Process connection requests from all devices and only scan requests from devices that are in the White List" + System.Environment.NewLine + "0x2 = Process scan requests from all devices and only connection requests from devices that are in the White List" + System.Environment.NewLine + "0x3 = Process scan and connection requests only from devices in the White List" + System.Environment.NewLine + "0x4 = Reserved for future use" + System.Environment.NewLine; }
    }

    public static class AdvertisingReportAddressTypeInfo
    {
        public static AdvertisingReportAddressTypeEnum ValueToAdvertisingReportAddressType(uint value)
        {
            if (value == 0x0) return AdvertisingReportAddressTypeEnum.Public_Device_Address;
            if (value == 0x1) return AdvertisingReportAddressTypeEnum.Random_Device_Address;
            if (value == 0x2) return AdvertisingReportAddressTypeEnum.Public_Identity_Address_corresponds_to_Resolved_Private_Address;
            if (value == 0x3) return AdvertisingReportAddressTypeEnum.Random_static_Identity_Address_corresponds_to_Resolved_Private_Address;
            if (value == 0x4) return AdvertisingReportAddressTypeEnum.Reserved_for_future_use;
            if (value == 0x5) return AdvertisingReportAddressTypeEnum.No_address_provided_anonymous_advertisement;
            return AdvertisingReportAddressTypeEnum.InvalidAdvertisingReportAddressTypeValue;
        }
        public static uint AdvertisingReportAddressTypeToValue(AdvertisingReportAddressTypeEnum enumItem)
        {
            if (enumItem == AdvertisingReportAddressTypeEnum.Public_Device_Address) return 0x0;
            if (enumItem == AdvertisingReportAddressTypeEnum.Random_Device_Address) return 0x1;
            if (enumItem == AdvertisingReportAddressTypeEnum.Public_Identity_Address_corresponds_to_Resolved_Private_Address) return 0x2;
            if (enumItem == AdvertisingReportAddressTypeEnum.Random_static_Identity_Address_corresponds_to_Resolved_Private_Address) return 0x3;
            if (enumItem == AdvertisingReportAddressTypeEnum.Reserved_for_future_use) return 0x4;
            if (enumItem == AdvertisingReportAddressTypeEnum.No_address_provided_anonymous_advertisement) return 0x5;
            return 0xFFFFFFFF;
        }
        public static string AdvertisingReportAddressTypeToString(AdvertisingReportAddressTypeEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string AdvertisingReportAddressTypeToDescription() { return "0x0 = Public Device Address" + System.Environment.NewLine + "0x1 = Random Device Address" + System.Environment.NewLine + "0x2 = Public Identity Address corresponds to Resolved Private Address" + System.Environment.NewLine + "0x3 = Random static Identity Address corresponds to Resolved Private Address" + System.Environment.NewLine + "0x4 = Reserved for future use" + System.Environment.NewLine + "0x5 = No address provided anonymous advertisement" + System.Environment.NewLine; }
    }

    public enum AdvertisingTypeEnum { InvalidAdvertisingTypeValue }

    public static class AdvertisingTypeInfo
    {
        public static AdvertisingTypeEnum ValueToAdvertisingType(uint value)
        {
            return AdvertisingTypeEnum.InvalidAdvertisingTypeValue;
        }
        public static uint AdvertisingTypeToValue(AdvertisingTypeEnum enumItem)
        {
            return 0xFFFFFFFF;
        }
        public static string AdvertisingTypeToString(AdvertisingTypeEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string AdvertisingTypeToDescription() { return ""; }
    }

    public enum AuthenticationRequirementsEnum { InvalidAuthenticationRequirementsValue }

    public static class AuthenticationRequirementsInfo
    {
        public static AuthenticationRequirementsEnum ValueToAuthenticationRequirements(uint value)
        {
            return AuthenticationRequirementsEnum.InvalidAuthenticationRequirementsValue;
        }
        public static uint AuthenticationRequirementsToValue(AuthenticationRequirementsEnum enumItem)
        {
            return 0xFFFFFFFF;
        }
        public static string AuthenticationRequirementsToString(AuthenticationRequirementsEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string AuthenticationRequirementsToDescription() { return ""; }
    }

    public static class CfgTypeOtpAccessInfo
    {
        public static CfgTypeOtpAccessEnum ValueToCfgTypeOtpAccess(uint value)
        {
            if (value == 0x0) return CfgTypeOtpAccessEnum.OTP_ACCESS_CFG_TYPE_PROD_RSAKEY;
            if (value == 0x1) return CfgTypeOtpAccessEnum.OTP_ACCESS_CFG_TYPE_PRIMARY_BD_ADDRESS;
            if (value == 0x2) return CfgTypeOtpAccessEnum.OTP_ACCESS_CFG_TYPE_BTCusBDAddr1;
            if (value == 0x3) return CfgTypeOtpAccessEnum.OTP_ACCESS_CFG_TYPE_BTCusBDAddr2;
            if (value == 0x4) return CfgTypeOtpAccessEnum.OTP_ACCESS_CFG_TYPE_BOARD_ID;
            return CfgTypeOtpAccessEnum.InvalidCfgTypeOtpAccessValue;
        }
        public static uint CfgTypeOtpAccessToValue(CfgTypeOtpAccessEnum enumItem)
        {
            if (enumItem == CfgTypeOtpAccessEnum.OTP_ACCESS_CFG_TYPE_PROD_RSAKEY) return 0x0;
            if (enumItem == CfgTypeOtpAccessEnum.OTP_ACCESS_CFG_TYPE_PRIMARY_BD_ADDRESS) return 0x1;
            if (enumItem == CfgTypeOtpAccessEnum.OTP_ACCESS_CFG_TYPE_BTCusBDAddr1) return 0x2;
            if (enumItem == CfgTypeOtpAccessEnum.OTP_ACCESS_CFG_TYPE_BTCusBDAddr2) return 0x3;
            if (enumItem == CfgTypeOtpAccessEnum.OTP_ACCESS_CFG_TYPE_BOARD_ID) return 0x4;
            return 0xFFFFFFFF;
        }
        public static string CfgTypeOtpAccessToString(CfgTypeOtpAccessEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string CfgTypeOtpAccessToDescription() { return "0x0 = OTP ACCESS CFG TYPE PROD RSAKEY" + System.Environment.NewLine + "0x1 = OTP ACCESS CFG TYPE PRIMARY BD ADDRESS" + System.Environment.NewLine + "0x2 = OTP ACCESS CFG TYPE BTCusBDAddr1" + System.Environment.NewLine + "0x3 = OTP ACCESS CFG TYPE BTCusBDAddr2" + System.Environment.NewLine + "0x4 = OTP ACCESS CFG TYPE BOARD ID" + System.Environment.NewLine; }
    }

    public enum CodecTransportEnum { InvalidCodecTransportValue }

    public static class CodecTransportInfo
    {
        public static CodecTransportEnum ValueToCodecTransport(uint value)
        {
            return CodecTransportEnum.InvalidCodecTransportValue;
        }
        public static uint CodecTransportToValue(CodecTransportEnum enumItem)
        {
            return 0xFFFFFFFF;
        }
        public static string CodecTransportToString(CodecTransportEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string CodecTransportToDescription() { return ""; }
    }

    public static class CsrPacketTypeInfo
    {
        public static CsrPacketTypeEnum ValueToCsrPacketType(uint value)
        {
            if (value == 0x0) return CsrPacketTypeEnum.DH1;
            if (value == 0x1) return CsrPacketTypeEnum.DH3;
            if (value == 0x2) return CsrPacketTypeEnum.DH5;
            if (value == 0x3) return CsrPacketTypeEnum.TWO_DH1;
            if (value == 0x4) return CsrPacketTypeEnum.TWO_DH3;
            if (value == 0x5) return CsrPacketTypeEnum.TWO_DH5;
            if (value == 0x6) return CsrPacketTypeEnum.THREE_DH1;
            if (value == 0x7) return CsrPacketTypeEnum.THREE_DH3;
            if (value == 0x8) return CsrPacketTypeEnum.THREE_DH5;
            return CsrPacketTypeEnum.InvalidCsrPacketTypeValue;
        }
        public static uint CsrPacketTypeToValue(CsrPacketTypeEnum enumItem)
        {
            if (enumItem == CsrPacketTypeEnum.DH1) return 0x0;
            if (enumItem == CsrPacketTypeEnum.DH3) return 0x1;
            if (enumItem == CsrPacketTypeEnum.DH5) return 0x2;
            if (enumItem == CsrPacketTypeEnum.TWO_DH1) return 0x3;
            if (enumItem == CsrPacketTypeEnum.TWO_DH3) return 0x4;
            if (enumItem == CsrPacketTypeEnum.TWO_DH5) return 0x5;
            if (enumItem == CsrPacketTypeEnum.THREE_DH1) return 0x6;
            if (enumItem == CsrPacketTypeEnum.THREE_DH3) return 0x7;
            if (enumItem == CsrPacketTypeEnum.THREE_DH5) return 0x8;
            return 0xFFFFFFFF;
        }
        public static string CsrPacketTypeToString(CsrPacketTypeEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string CsrPacketTypeToDescription() { return "0x0 = DH1" + System.Environment.NewLine + "0x1 = DH3" + System.Environment.NewLine + "0x2 = DH5" + System.Environment.NewLine + "0x3 = TWO DH1" + System.Environment.NewLine + "0x4 = TWO DH3" + System.Environment.NewLine + "0x5 = TWO DH5" + System.Environment.NewLine + "0x6 = THREE DH1" + System.Environment.NewLine + "0x7 = THREE DH3" + System.Environment.NewLine + "0x8 = THREE DH5" + System.Environment.NewLine; }
    }

    public static class DeviceAddressTypeInfo
    {
        public static DeviceAddressTypeEnum ValueToDeviceAddressType(uint value)
        {
            if (value == 0x0) return DeviceAddressTypeEnum.Public_Device_Address;
            if (value == 0x1) return DeviceAddressTypeEnum.Random_Device_Address;
            if (value == 0x2) return DeviceAddressTypeEnum.Reserved_for_future_use;
            return DeviceAddressTypeEnum.InvalidDeviceAddressTypeValue;
        }
        public static uint DeviceAddressTypeToValue(DeviceAddressTypeEnum enumItem)
        {
            if (enumItem == DeviceAddressTypeEnum.Public_Device_Address) return 0x0;
            if (enumItem == DeviceAddressTypeEnum.Random_Device_Address) return 0x1;
            if (enumItem == DeviceAddressTypeEnum.Reserved_for_future_use) return 0x2;
            return 0xFFFFFFFF;
        }
        public static string DeviceAddressTypeToString(DeviceAddressTypeEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string DeviceAddressTypeToDescription() { return "0x0 = Public Device Address" + System.Environment.NewLine + "0x1 = Random Device Address" + System.Environment.NewLine + "0x2 = Reserved for future use" + System.Environment.NewLine; }
    }

    public static class EnableBitInfo
    {
        public static EnableBitEnum ValueToEnableBit(uint value)
        {
            if (value == 0x0) return EnableBitEnum.Disabled;
            if (value == 0x1) return EnableBitEnum.Enabled;
            return EnableBitEnum.InvalidEnableBitValue;
        }
        public static uint EnableBitToValue(EnableBitEnum enumItem)
        {
            if (enumItem == EnableBitEnum.Disabled) return 0x0;
            if (enumItem == EnableBitEnum.Enabled) return 0x1;
            return 0xFFFFFFFF;
        }
        public static string EnableBitToString(EnableBitEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string EnableBitToDescription() { return "0x0 = Disabled" + System.Environment.NewLine + "0x1 = Enabled" + System.Environment.NewLine; }
    }

    public static class IoCapabilityInfo
    {
        public static IoCapabilityEnum ValueToIoCapability(uint value)
        {
            if (value == 0x0) return IoCapabilityEnum.DisplayOnly;
            if (value == 0x1) return IoCapabilityEnum.DisplayYesNo;
            if (value == 0x2) return IoCapabilityEnum.KeyboardOnly;
            if (value == 0x3) return IoCapabilityEnum.NoInputNoOutput;
            if (value == 0x4) return IoCapabilityEnum.RESERVED_FOR_FUTURE_USE;
            return IoCapabilityEnum.InvalidIoCapabilityValue;
        }
        public static uint IoCapabilityToValue(IoCapabilityEnum enumItem)
        {
            if (enumItem == IoCapabilityEnum.DisplayOnly) return 0x0;
            if (enumItem == IoCapabilityEnum.DisplayYesNo) return 0x1;
            if (enumItem == IoCapabilityEnum.KeyboardOnly) return 0x2;
            if (enumItem == IoCapabilityEnum.NoInputNoOutput) return 0x3;
            if (enumItem == IoCapabilityEnum.RESERVED_FOR_FUTURE_USE) return 0x4;
            return 0xFFFFFFFF;
        }
        public static string IoCapabilityToString(IoCapabilityEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string IoCapabilityToDescription() { return "0x0 = DisplayOnly" + System.Environment.NewLine + "0x1 = DisplayYesNo" + System.Environment.NewLine + "0x2 = KeyboardOnly" + System.Environment.NewLine + "0x3 = NoInputNoOutput" + System.Environment.NewLine + "0x4 = RESERVED FOR FUTURE USE" + System.Environment.NewLine; }
    }

    public static class LeScanEnableInfo
    {
        public static LeScanEnableEnum ValueToLeScanEnable(uint value)
        {
            if (value == 0x0) return LeScanEnableEnum.Scanning_disabled;
            if (value == 0x1) return LeScanEnableEnum.Scanning_enabled;
            if (value == 0x2) return LeScanEnableEnum.Reserved_for_future_use;
            return LeScanEnableEnum.InvalidLeScanEnableValue;
        }
        public static uint LeScanEnableToValue(LeScanEnableEnum enumItem)
        {
            if (enumItem == LeScanEnableEnum.Scanning_disabled) return 0x0;
            if (enumItem == LeScanEnableEnum.Scanning_enabled) return 0x1;
            if (enumItem == LeScanEnableEnum.Reserved_for_future_use) return 0x2;
            return 0xFFFFFFFF;
        }
        public static string LeScanEnableToString(LeScanEnableEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string LeScanEnableToDescription() { return "0x0 = Scanning disabled" + System.Environment.NewLine + "0x1 = Scanning enabled" + System.Environment.NewLine + "0x2 = Reserved for future use" + System.Environment.NewLine; }
    }

    public static class ListModeRxPacketTypeInfo
    {
        public static ListModeRxPacketTypeEnum ValueToListModeRxPacketType(uint value)
        {
            if (value == 0x0) return ListModeRxPacketTypeEnum.DM1;
            if (value == 0x1) return ListModeRxPacketTypeEnum.DH1;
            if (value == 0x2) return ListModeRxPacketTypeEnum.DH5;
            if (value == 0x3) return ListModeRxPacketTypeEnum.TWO_DH5;
            if (value == 0x4) return ListModeRxPacketTypeEnum.THREE_DH5;
            if (value == 0x5) return ListModeRxPacketTypeEnum.LE;
            return ListModeRxPacketTypeEnum.InvalidListModeRxPacketTypeValue;
        }
        public static uint ListModeRxPacketTypeToValue(ListModeRxPacketTypeEnum enumItem)
        {
            if (enumItem == ListModeRxPacketTypeEnum.DM1) return 0x0;
            if (enumItem == ListModeRxPacketTypeEnum.DH1) return 0x1;
            if (enumItem == ListModeRxPacketTypeEnum.DH5) return 0x2;
            if (enumItem == ListModeRxPacketTypeEnum.TWO_DH5) return 0x3;
            if (enumItem == ListModeRxPacketTypeEnum.THREE_DH5) return 0x4;
            if (enumItem == ListModeRxPacketTypeEnum.LE) return 0x5;
            return 0xFFFFFFFF;
        }
        public static string ListModeRxPacketTypeToString(ListModeRxPacketTypeEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string ListModeRxPacketTypeToDescription() { return "0x0 = DM1" + System.Environment.NewLine + "0x1 = DH1" + System.Environment.NewLine + "0x2 = DH5" + System.Environment.NewLine + "0x3 = TWO DH5" + System.Environment.NewLine + "0x4 = THREE DH5" + System.Environment.NewLine + "0x5 = LE" + System.Environment.NewLine; }
    }

    public static class ListModeRxPayloadTypeInfo
    {
        public static ListModeRxPayloadTypeEnum ValueToListModeRxPayloadType(uint value)
        {
            if (value == 0x0) return ListModeRxPayloadTypeEnum.ALL_ZEROS;
            if (value == 0x1) return ListModeRxPayloadTypeEnum.ALL_ONES;
            if (value == 0x2) return ListModeRxPayloadTypeEnum.ALTERNATE_BITS;
            if (value == 0x3) return ListModeRxPayloadTypeEnum.ALTERNATE_NIBBLES;
            if (value == 0x4) return ListModeRxPayloadTypeEnum.PSEUDO_RANDOM;
            return ListModeRxPayloadTypeEnum.InvalidListModeRxPayloadTypeValue;
        }
        public static uint ListModeRxPayloadTypeToValue(ListModeRxPayloadTypeEnum enumItem)
        {
            if (enumItem == ListModeRxPayloadTypeEnum.ALL_ZEROS) return 0x0;
            if (enumItem == ListModeRxPayloadTypeEnum.ALL_ONES) return 0x1;
            if (enumItem == ListModeRxPayloadTypeEnum.ALTERNATE_BITS) return 0x2;
            if (enumItem == ListModeRxPayloadTypeEnum.ALTERNATE_NIBBLES) return 0x3;
            if (enumItem == ListModeRxPayloadTypeEnum.PSEUDO_RANDOM) return 0x4;
            return 0xFFFFFFFF;
        }
        public static string ListModeRxPayloadTypeToString(ListModeRxPayloadTypeEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string ListModeRxPayloadTypeToDescription() { return "0x0 = ALL ZEROS" + System.Environment.NewLine + "0x1 = ALL ONES" + System.Environment.NewLine + "0x2 = ALTERNATE BITS" + System.Environment.NewLine + "0x3 = ALTERNATE NIBBLES" + System.Environment.NewLine + "0x4 = PSEUDO RANDOM" + System.Environment.NewLine; }
    }

    public static class NumberOfReportsInfo
    {
        public static NumberOfReportsEnum ValueToNumberOfReports(uint value)
        {
            if (value == 0x0) return NumberOfReportsEnum.Reserved_for_future_use;
            if (value == 0x1) return NumberOfReportsEnum.Number_of_responses_in_event;
            return NumberOfReportsEnum.InvalidNumberOfReportsValue;
        }
        public static uint NumberOfReportsToValue(NumberOfReportsEnum enumItem)
        {
            if (enumItem == NumberOfReportsEnum.Reserved_for_future_use) return 0x0;
            if (enumItem == NumberOfReportsEnum.Number_of_responses_in_event) return 0x1;
            return 0xFFFFFFFF;
        }
        public static string NumberOfReportsToString(NumberOfReportsEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string NumberOfReportsToDescription() { return "0x0 = Reserved for future use" + System.Environment.NewLine + "0x1 = Number of responses in event" + System.Environment.NewLine; }
    }

    public static class OwnAddressTypeInfo
    {
        public static OwnAddressTypeEnum ValueToOwnAddressType(uint value)
        {
            if (value == 0x0) return OwnAddressTypeEnum.Public_Device_Address;
            if (value == 0x1) return OwnAddressTypeEnum.Random_Device_Address;
            if (value == 0x2) return OwnAddressTypeEnum.Resolvable_Private_Address_OR_Public_Address;
            if (value == 0x3) return OwnAddressTypeEnum.Resolvable_Private_Address_OR_LE_Set_Random_Address;
            if (value == 0x4) return OwnAddressTypeEnum.Reserved_for_future_use;
            return OwnAddressTypeEnum.InvalidOwnAddressTypeValue;
        }
        public static uint OwnAddressTypeToValue(OwnAddressTypeEnum enumItem)
        {
            if (enumItem == OwnAddressTypeEnum.Public_Device_Address) return 0x0;
            if (enumItem == OwnAddressTypeEnum.Random_Device_Address) return 0x1;
            if (enumItem == OwnAddressTypeEnum.Resolvable_Private_Address_OR_Public_Address) return 0x2;
            if (enumItem == OwnAddressTypeEnum.Resolvable_Private_Address_OR_LE_Set_Random_Address) return 0x3;
            if (enumItem == OwnAddressTypeEnum.Reserved_for_future_use) return 0x4;
            return 0xFFFFFFFF;
        }
        public static string OwnAddressTypeToString(OwnAddressTypeEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string OwnAddressTypeToDescription() { return "0x0 = Public Device Address" + System.Environment.NewLine + "0x1 = Random Device Address" + System.Environment.NewLine + "0x2 = Resolvable Private Address OR Public Address" + System.Environment.NewLine + "0x3 = Resolvable Private Address OR LE Set Random Address" + System.Environment.NewLine + "0x4 = Reserved for future use" + System.Environment.NewLine; }
    }

    public static class PageScanRepetitionModeInfo
    {
        public static PageScanRepetitionModeEnum ValueToPageScanRepetitionMode(uint value)
        {
            if (value == 0x0) return PageScanRepetitionModeEnum.R0;
            if (value == 0x1) return PageScanRepetitionModeEnum.R1;
            if (value == 0x2) return PageScanRepetitionModeEnum.R2;
            if (value == 0x3) return PageScanRepetitionModeEnum.RESERVED;
            return PageScanRepetitionModeEnum.InvalidPageScanRepetitionModeValue;
        }
        public static uint PageScanRepetitionModeToValue(PageScanRepetitionModeEnum enumItem)
        {
            if (enumItem == PageScanRepetitionModeEnum.R0) return 0x0;
            if (enumItem == PageScanRepetitionModeEnum.R1) return 0x1;
            if (enumItem == PageScanRepetitionModeEnum.R2) return 0x2;
            if (enumItem == PageScanRepetitionModeEnum.RESERVED) return 0x3;
            return 0xFFFFFFFF;
        }
        public static string PageScanRepetitionModeToString(PageScanRepetitionModeEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string PageScanRepetitionModeToDescription() { return "0x0 = R0" + System.Environment.NewLine + "0x1 = R1" + System.Environment.NewLine + "0x2 = R2" + System.Environment.NewLine + "0x3 = RESERVED" + System.Environment.NewLine; }
    }

    public static class PeerAddressTypeInfo
    {
        public static PeerAddressTypeEnum ValueToPeerAddressType(uint value)
        {
            if (value == 0x0) return PeerAddressTypeEnum.Public_Device_Address_or_Public_Identity_Address;
            if (value == 0x1) return PeerAddressTypeEnum.Random_Device_Address_or_Random_static_Identity_Address;
            if (value == 0x2) return PeerAddressTypeEnum.Reserved_for_future_use;
            return PeerAddressTypeEnum.InvalidPeerAddressTypeValue;
        }
        public static uint PeerAddressTypeToValue(PeerAddressTypeEnum enumItem)
        {
            if (enumItem == PeerAddressTypeEnum.Public_Device_Address_or_Public_Identity_Address) return 0x0;
            if (enumItem == PeerAddressTypeEnum.Random_Device_Address_or_Random_static_Identity_Address) return 0x1;
            if (enumItem == PeerAddressTypeEnum.Reserved_for_future_use) return 0x2;
            return 0xFFFFFFFF;
        }
        public static string PeerAddressTypeToString(PeerAddressTypeEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string PeerAddressTypeToDescription() { return "0x0 = Public Device Address or Public Identity Address" + System.Environment.NewLine + "0x1 = Random Device Address or Random static Identity Address" + System.Environment.NewLine + "0x2 = Reserved for future use" + System.Environment.NewLine; }
    }

    public static class PeerIdentityAddressTypeInfo
    {
        public static PeerIdentityAddressTypeEnum ValueToPeerIdentityAddressType(uint value)
        {
            if (value == 0x0) return PeerIdentityAddressTypeEnum.Public_Identity_Address;
            if (value == 0x1) return PeerIdentityAddressTypeEnum.Random_static_Identity_Address;
            if (value == 0x2) return PeerIdentityAddressTypeEnum.Reserved_for_future_use;
            return PeerIdentityAddressTypeEnum.InvalidPeerIdentityAddressTypeValue;
        }
        public static uint PeerIdentityAddressTypeToValue(PeerIdentityAddressTypeEnum enumItem)
        {
            if (enumItem == PeerIdentityAddressTypeEnum.Public_Identity_Address) return 0x0;
            if (enumItem == PeerIdentityAddressTypeEnum.Random_static_Identity_Address) return 0x1;
            if (enumItem == PeerIdentityAddressTypeEnum.Reserved_for_future_use) return 0x2;
            return 0xFFFFFFFF;
        }
        public static string PeerIdentityAddressTypeToString(PeerIdentityAddressTypeEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string PeerIdentityAddressTypeToDescription() { return "0x0 = Public Identity Address" + System.Environment.NewLine + "0x1 = Random static Identity Address" + System.Environment.NewLine + "0x2 = Reserved for future use" + System.Environment.NewLine; }
    }

    public static class PeerResolvableAddressTypeInfo
    {
        public static PeerResolvableAddressTypeEnum ValueToPeerResolvableAddressType(uint value)
        {
            if (value == 0x0) return PeerResolvableAddressTypeEnum.Public_Device_Address;
            if (value == 0x1) return PeerResolvableAddressTypeEnum.Random_Device_Address;
            if (value == 0x2) return PeerResolvableAddressTypeEnum.Public_Identity_Address_corresponds_to_Resolved_Private_Address;
            if (value == 0x3) return PeerResolvableAddressTypeEnum.Random_static_Identity_Address_corresponds_to_Resolved_Private_Address;
            if (value == 0x4) return PeerResolvableAddressTypeEnum.Reserved_for_future_use;
            return PeerResolvableAddressTypeEnum.InvalidPeerResolvableAddressTypeValue;
        }
        public static uint PeerResolvableAddressTypeToValue(PeerResolvableAddressTypeEnum enumItem)
        {
            if (enumItem == PeerResolvableAddressTypeEnum.Public_Device_Address) return 0x0;
            if (enumItem == PeerResolvableAddressTypeEnum.Random_Device_Address) return 0x1;
            if (enumItem == PeerResolvableAddressTypeEnum.Public_Identity_Address_corresponds_to_Resolved_Private_Address) return 0x2;
            if (enumItem == PeerResolvableAddressTypeEnum.Random_static_Identity_Address_corresponds_to_Resolved_Private_Address) return 0x3;
            if (enumItem == PeerResolvableAddressTypeEnum.Reserved_for_future_use) return 0x4;
            return 0xFFFFFFFF;
        }
        public static string PeerResolvableAddressTypeToString(PeerResolvableAddressTypeEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string PeerResolvableAddressTypeToDescription() { return "0x0 = Public Device Address" + System.Environment.NewLine + "0x1 = Random Device Address" + System.Environment.NewLine + "0x2 = Public Identity Address corresponds to Resolved Private Address" + System.Environment.NewLine + "0x3 = Random static Identity Address corresponds to Resolved Private Address" + System.Environment.NewLine + "0x4 = Reserved for future use" + System.Environment.NewLine; }
    }

    public static class ScanningFilterPolicyInfo
    {
        public static ScanningFilterPolicyEnum ValueToScanningFilterPolicy(uint value)
        {
            if (value == 0x0) return ScanningFilterPolicyEnum.Accept_all_except_directed;
            if (value == 0x1) return ScanningFilterPolicyEnum.Accept_only;
            if (value == 0x2) return ScanningFilterPolicyEnum.Accept_all_undirected;
            if (value == 0x3) return ScanningFilterPolicyEnum.Accept_all_advertising_WhiteList;
            if (value == 0x4) return ScanningFilterPolicyEnum.Reserved_for_future_use;
            return ScanningFilterPolicyEnum.InvalidScanningFilterPolicyValue;
        }
        public static uint ScanningFilterPolicyToValue(ScanningFilterPolicyEnum enumItem)
        {
            if (enumItem == ScanningFilterPolicyEnum.Accept_all_except_directed) return 0x0;
            if (enumItem == ScanningFilterPolicyEnum.Accept_only) return 0x1;
            if (enumItem == ScanningFilterPolicyEnum.Accept_all_undirected) return 0x2;
            if (enumItem == ScanningFilterPolicyEnum.Accept_all_advertising_WhiteList) return 0x3;
            if (enumItem == ScanningFilterPolicyEnum.Reserved_for_future_use) return 0x4;
            return 0xFFFFFFFF;
        }
        public static string ScanningFilterPolicyToString(ScanningFilterPolicyEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string ScanningFilterPolicyToDescription() { return "0x0 = Accept all except directed" + System.Environment.NewLine + "0x1 = Accept only" + System.Environment.NewLine + "0x2 = Accept all undirected" + System.Environment.NewLine + "0x3 = Accept all advertising WhiteList" + System.Environment.NewLine + "0x4 = Reserved for future use" + System.Environment.NewLine; }
    }

    public static class SupportBitInfo
    {
        public static SupportBitEnum ValueToSupportBit(uint value)
        {
            if (value == 0x0) return SupportBitEnum.Not_Supported;
            if (value == 0x1) return SupportBitEnum.Supported;
            return SupportBitEnum.InvalidSupportBitValue;
        }
        public static uint SupportBitToValue(SupportBitEnum enumItem)
        {
            if (enumItem == SupportBitEnum.Not_Supported) return 0x0;
            if (enumItem == SupportBitEnum.Supported) return 0x1;
            return 0xFFFFFFFF;
        }
        public static string SupportBitToString(SupportBitEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string SupportBitToDescription() { return "0x0 = Not Supported" + System.Environment.NewLine + "0x1 = Supported" + System.Environment.NewLine; }
    }

    public enum VoiceSettingMapEnum { InvalidVoiceSettingMapValue }

    public static class VoiceSettingMapInfo
    {
        public static VoiceSettingMapEnum ValueToVoiceSettingMap(uint value)
        {
            return VoiceSettingMapEnum.InvalidVoiceSettingMapValue;
        }
        public static uint VoiceSettingMapToValue(VoiceSettingMapEnum enumItem)
        {
            return 0xFFFFFFFF;
        }
        public static string VoiceSettingMapToString(VoiceSettingMapEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string VoiceSettingMapToDescription() { return ""; }
    }

    public static class WhiteListAddressTypeInfo
    {
        public static WhiteListAddressTypeEnum ValueToWhiteListAddressType(uint value)
        {
            if (value == 0x0) return WhiteListAddressTypeEnum.Public_Device_Address;
            if (value == 0x1) return WhiteListAddressTypeEnum.Random_Device_Address;
            if (value == 0x2) return WhiteListAddressTypeEnum.Reserved_for_future_use;
            if (value == 0x3) return WhiteListAddressTypeEnum.Devices_sending_anonymous_advertisements;
            return WhiteListAddressTypeEnum.InvalidWhiteListAddressTypeValue;
        }
        public static uint WhiteListAddressTypeToValue(WhiteListAddressTypeEnum enumItem)
        {
            if (enumItem == WhiteListAddressTypeEnum.Public_Device_Address) return 0x0;
            if (enumItem == WhiteListAddressTypeEnum.Random_Device_Address) return 0x1;
            if (enumItem == WhiteListAddressTypeEnum.Reserved_for_future_use) return 0x2;
            if (enumItem == WhiteListAddressTypeEnum.Devices_sending_anonymous_advertisements) return 0x3;
            return 0xFFFFFFFF;
        }
        public static string WhiteListAddressTypeToString(WhiteListAddressTypeEnum enumItem) { return enumItem.ToString().Replace("_", " "); }
        public static string WhiteListAddressTypeToDescription() { return "0x0 = Public Device Address" + System.Environment.NewLine + "0x1 = Random Device Address" + System.Environment.NewLine + "0x2 = Reserved for future use" + System.Environment.NewLine + "0x3 = Devices sending anonymous advertisements" + System.Environment.NewLine; }
    }

    // Readable forms of timing, RSSI and channel values that the packet info classes show beside the raw value.
    public static class ValueTimes0p625MsecExpression
    {
        public static string ValueTimes0p625MsecToString(uint value) { return (value * 0.625m).ToString(System.Globalization.CultureInfo.InvariantCulture) + " msec"; }
    }

    public static class ValueTimes1p25MsecExpression
    {
        public static string ValueTimes1p25MsecToString(uint value) { return (value * 1.25m).ToString(System.Globalization.CultureInfo.InvariantCulture) + " msec"; }
    }

    public static class ValueTimes1p28MsecExpression
    {
        public static string ValueTimes1p28MsecToString(uint value) { return (value * 1.28m).ToString(System.Globalization.CultureInfo.InvariantCulture) + " msec"; }
    }

    public static class ValueTimes10MsecExpression
    {
        public static string ValueTimes10MsecToString(uint value) { return (value * 10m).ToString(System.Globalization.CultureInfo.InvariantCulture) + " msec"; }
    }

    public static class ValueTimes1MsecExpression
    {
        public static string ValueTimes1MsecToString(uint value) { return (value * 1m).ToString(System.Globalization.CultureInfo.InvariantCulture) + " msec"; }
    }

    public static class Rssi2bytesExpression
    {
        /// <summary>A signed 16-bit value in 0.1 dBm units.</summary>
        public static string Rssi2bytesToString(uint value) { return ((short)(ushort)value / 10m).ToString(System.Globalization.CultureInfo.InvariantCulture) + " dBm"; }
    }

    public static class CteFrequencyValueExpression
    {
        /// <summary>RF channel N is at 2402 + 2N MHz.</summary>
        public static string CteFrequencyValueToString(uint value) { return (2402 + 2 * value) + " MHz"; }
    }

    // The value conversions of the info classes that list only their descriptions in their own files.
    public static partial class ExtAdvIntervalInfo
    {
        public static uint ValueToExtAdvInterval(uint value) { return value; }
        public static string ExtAdvIntervalToString(uint value) { return ValueTimes0p625MsecExpression.ValueTimes0p625MsecToString(value); }
    }

    public static partial class SupervisionTimeoutInfo
    {
        public static uint ValueToSupervisionTimeout(uint value) { return value; }
        public static string SupervisionTimeoutToString(uint value) { return ValueTimes10MsecExpression.ValueTimes10MsecToString(value); }
    }

    public static partial class RfPathCompensationInfo
    {
        public static uint ValueToRfPathCompensation(uint value) { return value; }
        /// <summary>A signed 16-bit value in 0.1 dB units.</summary>
        public static string RfPathCompensationToString(uint value) { return ((short)(ushort)value / 10m).ToString(System.Globalization.CultureInfo.InvariantCulture) + " dB"; }
    }
}
