/*
 * Defines the named values used for the fields of an LlPowerChangeInd packet, nested inside
 * UserFieldsWrapper within a partial class that derives from PacketBase. Two small enums name the
 * log id and the opcode. Two 256-member enums list transmit-power levels from -128 to +126 dBm,
 * each followed by an Invalid sentinel. TxpowerInfo.TxpowerToDescription builds a text table that
 * pairs each single-byte hexadecimal code with its signed dBm reading. Every enum here uses
 * implicit ordinals counted from zero, so a power member's number is its dBm value plus 128, not
 * the raw byte shown in the table.
 */
using System.Text;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public partial class LlPowerChangeInd : SELSATRO.Framework.PacketBase
    {
        public partial class UserFieldsWrapper
        {
            /// <summary>
            /// Members get implicit ordinals 0, 1 and 2 in declaration order. Inserting a member
            /// before InvalidLogIdValue shifts the sentinel's number, so any code that stores or
            /// compares the numeric value instead of the name would then read a different meaning.
            /// </summary>
            public enum LogIdEnum
            {
                /// <summary>
                /// Ordinal 0 is also default(LogIdEnum), so a field of this type that was never
                /// assigned reads as this member rather than as InvalidLogIdValue.
                /// </summary>
                OTA_LE_CTRL_RX_PDU,
                /// <summary>
                /// Ordinal 1. Swapping this line with the one above would swap the numbers of
                /// receive and transmit wherever the value is kept as an integer.
                /// </summary>
                OTA_LE_CTRL_TX_PDU,
                /// <summary>
                /// Sentinel at ordinal 2. C# lets any int be cast to an enum, so (LogIdEnum)7
                /// compiles and runs yet equals no member, not even this one; a range check is
                /// needed to tell such values apart from this name.
                /// </summary>
                InvalidLogIdValue,
            }
            /// <summary>
            /// Only two members: the single named opcode at ordinal 0 and the sentinel at ordinal
            /// 1.
            /// </summary>
            public enum OpcodeEnum
            {
                /// <summary>
                /// Being ordinal 0, this is also default(OpcodeEnum), so an unset opcode field
                /// looks like a valid opcode rather than InvalidOpcodeValue.
                /// </summary>
                LL_POWER_CHANGE_IND,
                /// <summary>
                /// Ordinal 1; values of 2 or more cast into this enum have no name.
                /// </summary>
                InvalidOpcodeValue,
            }
            /// <summary>
            /// There are 256 names: 128 negative levels, 0 dBm, 126 positive levels and one
            /// sentinel, with ordinal = dBm + 128. For example minus_128_dBm is 0, minus_1_dBm is
            /// 127, plus_0_dBm is 128, plus_126_dBm is 254 and InvalidTxpowerValue is 255. Casting
            /// a raw code from the description table straight to this enum picks the wrong level:
            /// 0x80 is listed as -128dBm, but (TxpowerEnum)0x80 is ordinal 128, plus_0_dBm. A
            /// signed byte value s lines up with ordinal s + 128.
            /// </summary>
            public enum TxpowerEnum
            {
                /// <summary>
                /// Ordinal 0 and therefore default(TxpowerEnum); it matches the table's first line,
                /// 0x80 = -128dBm.
                /// </summary>
                minus_128_dBm,
                minus_127_dBm,
                minus_126_dBm,
                minus_125_dBm,
                minus_124_dBm,
                minus_123_dBm,
                minus_122_dBm,
                minus_121_dBm,
                minus_120_dBm,
                minus_119_dBm,
                minus_118_dBm,
                minus_117_dBm,
                minus_116_dBm,
                minus_115_dBm,
                minus_114_dBm,
                minus_113_dBm,
                minus_112_dBm,
                minus_111_dBm,
                minus_110_dBm,
                minus_109_dBm,
                minus_108_dBm,
                minus_107_dBm,
                minus_106_dBm,
                minus_105_dBm,
                minus_104_dBm,
                minus_103_dBm,
                minus_102_dBm,
                minus_101_dBm,
                minus_100_dBm,
                minus_99_dBm,
                minus_98_dBm,
                minus_97_dBm,
                minus_96_dBm,
                minus_95_dBm,
                minus_94_dBm,
                minus_93_dBm,
                minus_92_dBm,
                minus_91_dBm,
                minus_90_dBm,
                minus_89_dBm,
                minus_88_dBm,
                minus_87_dBm,
                minus_86_dBm,
                minus_85_dBm,
                minus_84_dBm,
                minus_83_dBm,
                minus_82_dBm,
                minus_81_dBm,
                minus_80_dBm,
                minus_79_dBm,
                minus_78_dBm,
                minus_77_dBm,
                minus_76_dBm,
                minus_75_dBm,
                minus_74_dBm,
                minus_73_dBm,
                minus_72_dBm,
                minus_71_dBm,
                minus_70_dBm,
                minus_69_dBm,
                minus_68_dBm,
                minus_67_dBm,
                minus_66_dBm,
                minus_65_dBm,
                minus_64_dBm,
                minus_63_dBm,
                minus_62_dBm,
                minus_61_dBm,
                minus_60_dBm,
                minus_59_dBm,
                minus_58_dBm,
                minus_57_dBm,
                minus_56_dBm,
                minus_55_dBm,
                minus_54_dBm,
                minus_53_dBm,
                minus_52_dBm,
                minus_51_dBm,
                minus_50_dBm,
                minus_49_dBm,
                minus_48_dBm,
                minus_47_dBm,
                minus_46_dBm,
                minus_45_dBm,
                minus_44_dBm,
                minus_43_dBm,
                minus_42_dBm,
                minus_41_dBm,
                minus_40_dBm,
                minus_39_dBm,
                minus_38_dBm,
                minus_37_dBm,
                minus_36_dBm,
                minus_35_dBm,
                minus_34_dBm,
                minus_33_dBm,
                minus_32_dBm,
                minus_31_dBm,
                minus_30_dBm,
                minus_29_dBm,
                minus_28_dBm,
                minus_27_dBm,
                minus_26_dBm,
                minus_25_dBm,
                minus_24_dBm,
                minus_23_dBm,
                minus_22_dBm,
                minus_21_dBm,
                minus_20_dBm,
                minus_19_dBm,
                minus_18_dBm,
                minus_17_dBm,
                minus_16_dBm,
                minus_15_dBm,
                minus_14_dBm,
                minus_13_dBm,
                minus_12_dBm,
                minus_11_dBm,
                minus_10_dBm,
                minus_9_dBm,
                minus_8_dBm,
                minus_7_dBm,
                minus_6_dBm,
                minus_5_dBm,
                minus_4_dBm,
                minus_3_dBm,
                minus_2_dBm,
                /// <summary>
                /// Ordinal 127, the last negative level, matching the table's 0xFF = -1dBm line.
                /// </summary>
                minus_1_dBm,
                /// <summary>
                /// Ordinal 128. This number equals the raw code 0x80 that the table gives to -128
                /// dBm, which is the easiest place to confuse ordinal with wire code.
                /// </summary>
                plus_0_dBm,
                /// <summary>
                /// From here the ordinal keeps rising by one per dBm: plus_1_dBm is 129,
                /// plus_10_dBm is 138.
                /// </summary>
                plus_1_dBm,
                plus_2_dBm,
                plus_3_dBm,
                plus_4_dBm,
                plus_5_dBm,
                plus_6_dBm,
                plus_7_dBm,
                plus_8_dBm,
                plus_9_dBm,
                plus_10_dBm,
                plus_11_dBm,
                plus_12_dBm,
                plus_13_dBm,
                plus_14_dBm,
                plus_15_dBm,
                plus_16_dBm,
                plus_17_dBm,
                plus_18_dBm,
                plus_19_dBm,
                plus_20_dBm,
                plus_21_dBm,
                plus_22_dBm,
                plus_23_dBm,
                plus_24_dBm,
                plus_25_dBm,
                plus_26_dBm,
                plus_27_dBm,
                plus_28_dBm,
                plus_29_dBm,
                plus_30_dBm,
                plus_31_dBm,
                plus_32_dBm,
                plus_33_dBm,
                plus_34_dBm,
                plus_35_dBm,
                plus_36_dBm,
                plus_37_dBm,
                plus_38_dBm,
                plus_39_dBm,
                plus_40_dBm,
                plus_41_dBm,
                plus_42_dBm,
                plus_43_dBm,
                plus_44_dBm,
                plus_45_dBm,
                plus_46_dBm,
                plus_47_dBm,
                plus_48_dBm,
                plus_49_dBm,
                plus_50_dBm,
                plus_51_dBm,
                plus_52_dBm,
                plus_53_dBm,
                plus_54_dBm,
                plus_55_dBm,
                plus_56_dBm,
                plus_57_dBm,
                plus_58_dBm,
                plus_59_dBm,
                plus_60_dBm,
                plus_61_dBm,
                plus_62_dBm,
                plus_63_dBm,
                plus_64_dBm,
                plus_65_dBm,
                plus_66_dBm,
                plus_67_dBm,
                plus_68_dBm,
                plus_69_dBm,
                plus_70_dBm,
                plus_71_dBm,
                plus_72_dBm,
                plus_73_dBm,
                plus_74_dBm,
                plus_75_dBm,
                plus_76_dBm,
                plus_77_dBm,
                plus_78_dBm,
                plus_79_dBm,
                plus_80_dBm,
                plus_81_dBm,
                plus_82_dBm,
                plus_83_dBm,
                plus_84_dBm,
                plus_85_dBm,
                plus_86_dBm,
                plus_87_dBm,
                plus_88_dBm,
                plus_89_dBm,
                plus_90_dBm,
                plus_91_dBm,
                plus_92_dBm,
                plus_93_dBm,
                plus_94_dBm,
                plus_95_dBm,
                plus_96_dBm,
                plus_97_dBm,
                plus_98_dBm,
                plus_99_dBm,
                plus_100_dBm,
                plus_101_dBm,
                plus_102_dBm,
                plus_103_dBm,
                plus_104_dBm,
                plus_105_dBm,
                plus_106_dBm,
                plus_107_dBm,
                plus_108_dBm,
                plus_109_dBm,
                plus_110_dBm,
                plus_111_dBm,
                plus_112_dBm,
                plus_113_dBm,
                plus_114_dBm,
                plus_115_dBm,
                plus_116_dBm,
                plus_117_dBm,
                plus_118_dBm,
                plus_119_dBm,
                plus_120_dBm,
                plus_121_dBm,
                plus_122_dBm,
                plus_123_dBm,
                plus_124_dBm,
                plus_125_dBm,
                plus_126_dBm,
                /// <summary>
                /// Ordinal 255. The run of dBm names stops at +126, so this slot goes to the
                /// sentinel; code 0x7F has neither a member nor a line in the description table.
                /// Because it sits last, it is also the largest defined value, and appending
                /// further members after it would give them ordinals above 255.
                /// </summary>
                InvalidTxpowerValue,
            }
            /// <summary>
            /// Same 256 names in the same order as TxpowerEnum, so ordinals match member for
            /// member: (DeltaEnum)(int)TxpowerEnum.plus_5_dBm is DeltaEnum.plus_5_dBm, both 133.
            /// That equality only holds while the two lists stay identical; adding or removing a
            /// name in one list alone breaks numeric conversion between them. The two are still
            /// distinct types, so an explicit cast is required to move a value across.
            /// </summary>
            public enum DeltaEnum
            {
                /// <summary>
                /// Ordinal 0 and default(DeltaEnum), the same position as minus_128_dBm in
                /// TxpowerEnum.
                /// </summary>
                minus_128_dBm,
                minus_127_dBm,
                minus_126_dBm,
                minus_125_dBm,
                minus_124_dBm,
                minus_123_dBm,
                minus_122_dBm,
                minus_121_dBm,
                minus_120_dBm,
                minus_119_dBm,
                minus_118_dBm,
                minus_117_dBm,
                minus_116_dBm,
                minus_115_dBm,
                minus_114_dBm,
                minus_113_dBm,
                minus_112_dBm,
                minus_111_dBm,
                minus_110_dBm,
                minus_109_dBm,
                minus_108_dBm,
                minus_107_dBm,
                minus_106_dBm,
                minus_105_dBm,
                minus_104_dBm,
                minus_103_dBm,
                minus_102_dBm,
                minus_101_dBm,
                minus_100_dBm,
                minus_99_dBm,
                minus_98_dBm,
                minus_97_dBm,
                minus_96_dBm,
                minus_95_dBm,
                minus_94_dBm,
                minus_93_dBm,
                minus_92_dBm,
                minus_91_dBm,
                minus_90_dBm,
                minus_89_dBm,
                minus_88_dBm,
                minus_87_dBm,
                minus_86_dBm,
                minus_85_dBm,
                minus_84_dBm,
                minus_83_dBm,
                minus_82_dBm,
                minus_81_dBm,
                minus_80_dBm,
                minus_79_dBm,
                minus_78_dBm,
                minus_77_dBm,
                minus_76_dBm,
                minus_75_dBm,
                minus_74_dBm,
                minus_73_dBm,
                minus_72_dBm,
                minus_71_dBm,
                minus_70_dBm,
                minus_69_dBm,
                minus_68_dBm,
                minus_67_dBm,
                minus_66_dBm,
                minus_65_dBm,
                minus_64_dBm,
                minus_63_dBm,
                minus_62_dBm,
                minus_61_dBm,
                minus_60_dBm,
                minus_59_dBm,
                minus_58_dBm,
                minus_57_dBm,
                minus_56_dBm,
                minus_55_dBm,
                minus_54_dBm,
                minus_53_dBm,
                minus_52_dBm,
                minus_51_dBm,
                minus_50_dBm,
                minus_49_dBm,
                minus_48_dBm,
                minus_47_dBm,
                minus_46_dBm,
                minus_45_dBm,
                minus_44_dBm,
                minus_43_dBm,
                minus_42_dBm,
                minus_41_dBm,
                minus_40_dBm,
                minus_39_dBm,
                minus_38_dBm,
                minus_37_dBm,
                minus_36_dBm,
                minus_35_dBm,
                minus_34_dBm,
                minus_33_dBm,
                minus_32_dBm,
                minus_31_dBm,
                minus_30_dBm,
                minus_29_dBm,
                minus_28_dBm,
                minus_27_dBm,
                minus_26_dBm,
                minus_25_dBm,
                minus_24_dBm,
                minus_23_dBm,
                minus_22_dBm,
                minus_21_dBm,
                minus_20_dBm,
                minus_19_dBm,
                minus_18_dBm,
                minus_17_dBm,
                minus_16_dBm,
                minus_15_dBm,
                minus_14_dBm,
                minus_13_dBm,
                minus_12_dBm,
                minus_11_dBm,
                minus_10_dBm,
                minus_9_dBm,
                minus_8_dBm,
                minus_7_dBm,
                minus_6_dBm,
                minus_5_dBm,
                minus_4_dBm,
                minus_3_dBm,
                minus_2_dBm,
                /// <summary>
                /// Ordinal 127, the last negative entry, just as in TxpowerEnum.
                /// </summary>
                minus_1_dBm,
                /// <summary>
                /// Ordinal 128, so a zero change is not the default value of this type;
                /// default(DeltaEnum) is minus_128_dBm.
                /// </summary>
                plus_0_dBm,
                plus_1_dBm,
                plus_2_dBm,
                plus_3_dBm,
                plus_4_dBm,
                plus_5_dBm,
                plus_6_dBm,
                plus_7_dBm,
                plus_8_dBm,
                plus_9_dBm,
                plus_10_dBm,
                plus_11_dBm,
                plus_12_dBm,
                plus_13_dBm,
                plus_14_dBm,
                plus_15_dBm,
                plus_16_dBm,
                plus_17_dBm,
                plus_18_dBm,
                plus_19_dBm,
                plus_20_dBm,
                plus_21_dBm,
                plus_22_dBm,
                plus_23_dBm,
                plus_24_dBm,
                plus_25_dBm,
                plus_26_dBm,
                plus_27_dBm,
                plus_28_dBm,
                plus_29_dBm,
                plus_30_dBm,
                plus_31_dBm,
                plus_32_dBm,
                plus_33_dBm,
                plus_34_dBm,
                plus_35_dBm,
                plus_36_dBm,
                plus_37_dBm,
                plus_38_dBm,
                plus_39_dBm,
                plus_40_dBm,
                plus_41_dBm,
                plus_42_dBm,
                plus_43_dBm,
                plus_44_dBm,
                plus_45_dBm,
                plus_46_dBm,
                plus_47_dBm,
                plus_48_dBm,
                plus_49_dBm,
                plus_50_dBm,
                plus_51_dBm,
                plus_52_dBm,
                plus_53_dBm,
                plus_54_dBm,
                plus_55_dBm,
                plus_56_dBm,
                plus_57_dBm,
                plus_58_dBm,
                plus_59_dBm,
                plus_60_dBm,
                plus_61_dBm,
                plus_62_dBm,
                plus_63_dBm,
                plus_64_dBm,
                plus_65_dBm,
                plus_66_dBm,
                plus_67_dBm,
                plus_68_dBm,
                plus_69_dBm,
                plus_70_dBm,
                plus_71_dBm,
                plus_72_dBm,
                plus_73_dBm,
                plus_74_dBm,
                plus_75_dBm,
                plus_76_dBm,
                plus_77_dBm,
                plus_78_dBm,
                plus_79_dBm,
                plus_80_dBm,
                plus_81_dBm,
                plus_82_dBm,
                plus_83_dBm,
                plus_84_dBm,
                plus_85_dBm,
                plus_86_dBm,
                plus_87_dBm,
                plus_88_dBm,
                plus_89_dBm,
                plus_90_dBm,
                plus_91_dBm,
                plus_92_dBm,
                plus_93_dBm,
                plus_94_dBm,
                plus_95_dBm,
                plus_96_dBm,
                plus_97_dBm,
                plus_98_dBm,
                plus_99_dBm,
                plus_100_dBm,
                plus_101_dBm,
                plus_102_dBm,
                plus_103_dBm,
                plus_104_dBm,
                plus_105_dBm,
                plus_106_dBm,
                plus_107_dBm,
                plus_108_dBm,
                plus_109_dBm,
                plus_110_dBm,
                plus_111_dBm,
                plus_112_dBm,
                plus_113_dBm,
                plus_114_dBm,
                plus_115_dBm,
                plus_116_dBm,
                plus_117_dBm,
                plus_118_dBm,
                plus_119_dBm,
                plus_120_dBm,
                plus_121_dBm,
                plus_122_dBm,
                plus_123_dBm,
                plus_124_dBm,
                plus_125_dBm,
                /// <summary>
                /// Ordinal 254, the highest named level here as well.
                /// </summary>
                plus_126_dBm,
                /// <summary>
                /// Ordinal 255, the sentinel; as with TxpowerEnum there is no +127 member before
                /// it.
                /// </summary>
                InvalidDeltaValue,
            }
            public static partial class TxpowerInfo
            {
                /// <summary>
                /// Builds and returns a new string on every call, with no arguments and no cached
                /// result. It appends 255 lines of the form "code = level", ordered 0x80 through
                /// 0xFF and then 0x0 through 0x7E, which is ascending dBm. That order matches the
                /// TxpowerEnum ordinals: the line at zero-based index n names the same level as the
                /// member with ordinal n, so index 0 is "0x80 = -128dBm" (minus_128_dBm) and index
                /// 128 is "0x0 = 0dBm" (plus_0_dBm). No line is written for InvalidTxpowerValue or
                /// for code 0x7F. Because each entry uses AppendLine, the result ends with a
                /// newline.
                /// </summary>
                public static string TxpowerToDescription()
                {
                    // The builder is a local, so each call fills its own buffer and no static
                    // field is read or written; the builder grows on its own as roughly 255 short
                    // lines are added.
                    StringBuilder sb = new StringBuilder();
                    // Codes are read as signed 8-bit two's complement: 0x80 is 128 unsigned, minus
                    // 256 gives -128. Each following line adds one to both the code and the dBm
                    // value.
                    sb.AppendLine("0x80 = -128dBm");
                    sb.AppendLine("0x81 = -127dBm");
                    sb.AppendLine("0x82 = -126dBm");
                    sb.AppendLine("0x83 = -125dBm");
                    sb.AppendLine("0x84 = -124dBm");
                    sb.AppendLine("0x85 = -123dBm");
                    sb.AppendLine("0x86 = -122dBm");
                    sb.AppendLine("0x87 = -121dBm");
                    sb.AppendLine("0x88 = -120dBm");
                    sb.AppendLine("0x89 = -119dBm");
                    // Hex letters are upper case. Worked value: 0x8A is 138 unsigned, 138 - 256 =
                    // -118.
                    sb.AppendLine("0x8A = -118dBm");
                    sb.AppendLine("0x8B = -117dBm");
                    sb.AppendLine("0x8C = -116dBm");
                    sb.AppendLine("0x8D = -115dBm");
                    sb.AppendLine("0x8E = -114dBm");
                    sb.AppendLine("0x8F = -113dBm");
                    sb.AppendLine("0x90 = -112dBm");
                    sb.AppendLine("0x91 = -111dBm");
                    sb.AppendLine("0x92 = -110dBm");
                    sb.AppendLine("0x93 = -109dBm");
                    sb.AppendLine("0x94 = -108dBm");
                    sb.AppendLine("0x95 = -107dBm");
                    sb.AppendLine("0x96 = -106dBm");
                    sb.AppendLine("0x97 = -105dBm");
                    sb.AppendLine("0x98 = -104dBm");
                    sb.AppendLine("0x99 = -103dBm");
                    sb.AppendLine("0x9A = -102dBm");
                    sb.AppendLine("0x9B = -101dBm");
                    sb.AppendLine("0x9C = -100dBm");
                    sb.AppendLine("0x9D = -99dBm");
                    sb.AppendLine("0x9E = -98dBm");
                    sb.AppendLine("0x9F = -97dBm");
                    sb.AppendLine("0xA0 = -96dBm");
                    sb.AppendLine("0xA1 = -95dBm");
                    sb.AppendLine("0xA2 = -94dBm");
                    sb.AppendLine("0xA3 = -93dBm");
                    sb.AppendLine("0xA4 = -92dBm");
                    sb.AppendLine("0xA5 = -91dBm");
                    sb.AppendLine("0xA6 = -90dBm");
                    sb.AppendLine("0xA7 = -89dBm");
                    sb.AppendLine("0xA8 = -88dBm");
                    sb.AppendLine("0xA9 = -87dBm");
                    sb.AppendLine("0xAA = -86dBm");
                    sb.AppendLine("0xAB = -85dBm");
                    sb.AppendLine("0xAC = -84dBm");
                    sb.AppendLine("0xAD = -83dBm");
                    sb.AppendLine("0xAE = -82dBm");
                    sb.AppendLine("0xAF = -81dBm");
                    sb.AppendLine("0xB0 = -80dBm");
                    sb.AppendLine("0xB1 = -79dBm");
                    sb.AppendLine("0xB2 = -78dBm");
                    sb.AppendLine("0xB3 = -77dBm");
                    sb.AppendLine("0xB4 = -76dBm");
                    sb.AppendLine("0xB5 = -75dBm");
                    sb.AppendLine("0xB6 = -74dBm");
                    sb.AppendLine("0xB7 = -73dBm");
                    sb.AppendLine("0xB8 = -72dBm");
                    sb.AppendLine("0xB9 = -71dBm");
                    sb.AppendLine("0xBA = -70dBm");
                    sb.AppendLine("0xBB = -69dBm");
                    sb.AppendLine("0xBC = -68dBm");
                    sb.AppendLine("0xBD = -67dBm");
                    sb.AppendLine("0xBE = -66dBm");
                    sb.AppendLine("0xBF = -65dBm");
                    // 0xC0 is 192 unsigned, 192 - 256 = -64, halfway through the negative range.
                    sb.AppendLine("0xC0 = -64dBm");
                    sb.AppendLine("0xC1 = -63dBm");
                    sb.AppendLine("0xC2 = -62dBm");
                    sb.AppendLine("0xC3 = -61dBm");
                    sb.AppendLine("0xC4 = -60dBm");
                    sb.AppendLine("0xC5 = -59dBm");
                    sb.AppendLine("0xC6 = -58dBm");
                    sb.AppendLine("0xC7 = -57dBm");
                    sb.AppendLine("0xC8 = -56dBm");
                    sb.AppendLine("0xC9 = -55dBm");
                    sb.AppendLine("0xCA = -54dBm");
                    sb.AppendLine("0xCB = -53dBm");
                    sb.AppendLine("0xCC = -52dBm");
                    sb.AppendLine("0xCD = -51dBm");
                    sb.AppendLine("0xCE = -50dBm");
                    sb.AppendLine("0xCF = -49dBm");
                    sb.AppendLine("0xD0 = -48dBm");
                    sb.AppendLine("0xD1 = -47dBm");
                    sb.AppendLine("0xD2 = -46dBm");
                    sb.AppendLine("0xD3 = -45dBm");
                    sb.AppendLine("0xD4 = -44dBm");
                    sb.AppendLine("0xD5 = -43dBm");
                    sb.AppendLine("0xD6 = -42dBm");
                    sb.AppendLine("0xD7 = -41dBm");
                    sb.AppendLine("0xD8 = -40dBm");
                    sb.AppendLine("0xD9 = -39dBm");
                    sb.AppendLine("0xDA = -38dBm");
                    sb.AppendLine("0xDB = -37dBm");
                    sb.AppendLine("0xDC = -36dBm");
                    sb.AppendLine("0xDD = -35dBm");
                    sb.AppendLine("0xDE = -34dBm");
                    sb.AppendLine("0xDF = -33dBm");
                    sb.AppendLine("0xE0 = -32dBm");
                    sb.AppendLine("0xE1 = -31dBm");
                    sb.AppendLine("0xE2 = -30dBm");
                    sb.AppendLine("0xE3 = -29dBm");
                    sb.AppendLine("0xE4 = -28dBm");
                    sb.AppendLine("0xE5 = -27dBm");
                    sb.AppendLine("0xE6 = -26dBm");
                    sb.AppendLine("0xE7 = -25dBm");
                    sb.AppendLine("0xE8 = -24dBm");
                    sb.AppendLine("0xE9 = -23dBm");
                    sb.AppendLine("0xEA = -22dBm");
                    sb.AppendLine("0xEB = -21dBm");
                    sb.AppendLine("0xEC = -20dBm");
                    sb.AppendLine("0xED = -19dBm");
                    sb.AppendLine("0xEE = -18dBm");
                    sb.AppendLine("0xEF = -17dBm");
                    sb.AppendLine("0xF0 = -16dBm");
                    sb.AppendLine("0xF1 = -15dBm");
                    sb.AppendLine("0xF2 = -14dBm");
                    sb.AppendLine("0xF3 = -13dBm");
                    sb.AppendLine("0xF4 = -12dBm");
                    sb.AppendLine("0xF5 = -11dBm");
                    sb.AppendLine("0xF6 = -10dBm");
                    sb.AppendLine("0xF7 = -9dBm");
                    sb.AppendLine("0xF8 = -8dBm");
                    sb.AppendLine("0xF9 = -7dBm");
                    sb.AppendLine("0xFA = -6dBm");
                    sb.AppendLine("0xFB = -5dBm");
                    sb.AppendLine("0xFC = -4dBm");
                    sb.AppendLine("0xFD = -3dBm");
                    sb.AppendLine("0xFE = -2dBm");
                    // 0xFF is 255 unsigned, 255 - 256 = -1, the last negative code. The next line
                    // wraps around to code zero.
                    sb.AppendLine("0xFF = -1dBm");
                    // Positive codes have no leading zero, so this reads "0x0", not "0x00", and
                    // line widths vary. Any text matching against this output must accept both
                    // one- and two-digit codes.
                    sb.AppendLine("0x0 = 0dBm");
                    sb.AppendLine("0x1 = 1dBm");
                    sb.AppendLine("0x2 = 2dBm");
                    sb.AppendLine("0x3 = 3dBm");
                    sb.AppendLine("0x4 = 4dBm");
                    sb.AppendLine("0x5 = 5dBm");
                    sb.AppendLine("0x6 = 6dBm");
                    sb.AppendLine("0x7 = 7dBm");
                    sb.AppendLine("0x8 = 8dBm");
                    sb.AppendLine("0x9 = 9dBm");
                    // 0xA = 10. Single-digit codes run up to 0xF = 15, and two digits start at
                    // 0x10.
                    sb.AppendLine("0xA = 10dBm");
                    sb.AppendLine("0xB = 11dBm");
                    sb.AppendLine("0xC = 12dBm");
                    sb.AppendLine("0xD = 13dBm");
                    sb.AppendLine("0xE = 14dBm");
                    sb.AppendLine("0xF = 15dBm");
                    // From 0x10 on the codes have two digits. Every code below 0x80 is
                    // non-negative as a signed byte, so its value equals its dBm reading directly:
                    // 0x10 is 16.
                    sb.AppendLine("0x10 = 16dBm");
                    sb.AppendLine("0x11 = 17dBm");
                    sb.AppendLine("0x12 = 18dBm");
                    sb.AppendLine("0x13 = 19dBm");
                    sb.AppendLine("0x14 = 20dBm");
                    sb.AppendLine("0x15 = 21dBm");
                    sb.AppendLine("0x16 = 22dBm");
                    sb.AppendLine("0x17 = 23dBm");
                    sb.AppendLine("0x18 = 24dBm");
                    sb.AppendLine("0x19 = 25dBm");
                    sb.AppendLine("0x1A = 26dBm");
                    sb.AppendLine("0x1B = 27dBm");
                    sb.AppendLine("0x1C = 28dBm");
                    sb.AppendLine("0x1D = 29dBm");
                    sb.AppendLine("0x1E = 30dBm");
                    sb.AppendLine("0x1F = 31dBm");
                    sb.AppendLine("0x20 = 32dBm");
                    sb.AppendLine("0x21 = 33dBm");
                    sb.AppendLine("0x22 = 34dBm");
                    sb.AppendLine("0x23 = 35dBm");
                    sb.AppendLine("0x24 = 36dBm");
                    sb.AppendLine("0x25 = 37dBm");
                    sb.AppendLine("0x26 = 38dBm");
                    sb.AppendLine("0x27 = 39dBm");
                    sb.AppendLine("0x28 = 40dBm");
                    sb.AppendLine("0x29 = 41dBm");
                    sb.AppendLine("0x2A = 42dBm");
                    sb.AppendLine("0x2B = 43dBm");
                    sb.AppendLine("0x2C = 44dBm");
                    sb.AppendLine("0x2D = 45dBm");
                    sb.AppendLine("0x2E = 46dBm");
                    sb.AppendLine("0x2F = 47dBm");
                    sb.AppendLine("0x30 = 48dBm");
                    sb.AppendLine("0x31 = 49dBm");
                    sb.AppendLine("0x32 = 50dBm");
                    sb.AppendLine("0x33 = 51dBm");
                    sb.AppendLine("0x34 = 52dBm");
                    sb.AppendLine("0x35 = 53dBm");
                    sb.AppendLine("0x36 = 54dBm");
                    sb.AppendLine("0x37 = 55dBm");
                    sb.AppendLine("0x38 = 56dBm");
                    sb.AppendLine("0x39 = 57dBm");
                    sb.AppendLine("0x3A = 58dBm");
                    sb.AppendLine("0x3B = 59dBm");
                    sb.AppendLine("0x3C = 60dBm");
                    sb.AppendLine("0x3D = 61dBm");
                    sb.AppendLine("0x3E = 62dBm");
                    sb.AppendLine("0x3F = 63dBm");
                    // 0x40 is 64 and needs no adjustment, because codes below 0x80 keep their
                    // unsigned value.
                    sb.AppendLine("0x40 = 64dBm");
                    sb.AppendLine("0x41 = 65dBm");
                    sb.AppendLine("0x42 = 66dBm");
                    sb.AppendLine("0x43 = 67dBm");
                    sb.AppendLine("0x44 = 68dBm");
                    sb.AppendLine("0x45 = 69dBm");
                    sb.AppendLine("0x46 = 70dBm");
                    sb.AppendLine("0x47 = 71dBm");
                    sb.AppendLine("0x48 = 72dBm");
                    sb.AppendLine("0x49 = 73dBm");
                    sb.AppendLine("0x4A = 74dBm");
                    sb.AppendLine("0x4B = 75dBm");
                    sb.AppendLine("0x4C = 76dBm");
                    sb.AppendLine("0x4D = 77dBm");
                    sb.AppendLine("0x4E = 78dBm");
                    sb.AppendLine("0x4F = 79dBm");
                    sb.AppendLine("0x50 = 80dBm");
                    sb.AppendLine("0x51 = 81dBm");
                    sb.AppendLine("0x52 = 82dBm");
                    sb.AppendLine("0x53 = 83dBm");
                    sb.AppendLine("0x54 = 84dBm");
                    sb.AppendLine("0x55 = 85dBm");
                    sb.AppendLine("0x56 = 86dBm");
                    sb.AppendLine("0x57 = 87dBm");
                    sb.AppendLine("0x58 = 88dBm");
                    sb.AppendLine("0x59 = 89dBm");
                    sb.AppendLine("0x5A = 90dBm");
                    sb.AppendLine("0x5B = 91dBm");
                    sb.AppendLine("0x5C = 92dBm");
                    sb.AppendLine("0x5D = 93dBm");
                    sb.AppendLine("0x5E = 94dBm");
                    sb.AppendLine("0x5F = 95dBm");
                    sb.AppendLine("0x60 = 96dBm");
                    sb.AppendLine("0x61 = 97dBm");
                    sb.AppendLine("0x62 = 98dBm");
                    sb.AppendLine("0x63 = 99dBm");
                    sb.AppendLine("0x64 = 100dBm");
                    sb.AppendLine("0x65 = 101dBm");
                    sb.AppendLine("0x66 = 102dBm");
                    sb.AppendLine("0x67 = 103dBm");
                    sb.AppendLine("0x68 = 104dBm");
                    sb.AppendLine("0x69 = 105dBm");
                    sb.AppendLine("0x6A = 106dBm");
                    sb.AppendLine("0x6B = 107dBm");
                    sb.AppendLine("0x6C = 108dBm");
                    sb.AppendLine("0x6D = 109dBm");
                    sb.AppendLine("0x6E = 110dBm");
                    sb.AppendLine("0x6F = 111dBm");
                    sb.AppendLine("0x70 = 112dBm");
                    sb.AppendLine("0x71 = 113dBm");
                    sb.AppendLine("0x72 = 114dBm");
                    sb.AppendLine("0x73 = 115dBm");
                    sb.AppendLine("0x74 = 116dBm");
                    sb.AppendLine("0x75 = 117dBm");
                    sb.AppendLine("0x76 = 118dBm");
                    sb.AppendLine("0x77 = 119dBm");
                    sb.AppendLine("0x78 = 120dBm");
                    sb.AppendLine("0x79 = 121dBm");
                    sb.AppendLine("0x7A = 122dBm");
                    sb.AppendLine("0x7B = 123dBm");
                    sb.AppendLine("0x7C = 124dBm");
                    sb.AppendLine("0x7D = 125dBm");
                    // The last entry, 0x7E = 126, lines up with plus_126_dBm at ordinal 254; no
                    // line for 0x7F follows.
                    sb.AppendLine("0x7E = 126dBm");
                    // The string is built only from literals and newlines, so its text does not
                    // depend on the current culture. The line endings follow Environment.NewLine:
                    // "\r\n" on Windows and "\n" elsewhere.
                    return sb.ToString();
                }
            }
        }
    }
}
