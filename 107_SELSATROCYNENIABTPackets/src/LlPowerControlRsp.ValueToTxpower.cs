/*
 * Declares a response packet type that stamps each new instance with a fixed opcode and service
 * number, and lets callers turn a raw transmit power field into a named level in dBm. The
 * translation reads the field as a signed byte. Inputs 128 to 255 become the members named minus
 * 128 through minus 1 dBm, and inputs 0 to 126 become plus 0 through plus 126 dBm. Everything
 * else, including 127 and any value above 255, becomes the sentinel InvalidTxpowerValue. The enum
 * and the lookup live in a nested wrapper class and share no state with the packet object, so the
 * conversion can be called without constructing a packet, and constructing a packet never runs the
 * conversion.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Derives from PacketBase and adds only a constructor and a nested type scope. The class is
    /// not declared partial, so _Opcode and _Service cannot be declared in another piece of this
    /// class; they are members inherited from PacketBase or one of its bases. The nested helper
    /// types are reached through the class name alone and never read or write anything on an
    /// instance of this class.
    /// </summary>
    public class LlPowerControlRsp : PacketBase
    {
		#region Opcode & Service

		/// <summary>
		/// Parameterless constructor, and the only code here that runs per instance. C# runs the
		/// PacketBase constructor before this body, so the two values set here replace any opcode
		/// or service value the base assigns. Every instance therefore starts with the same opcode
		/// and service pair.
		/// </summary>
		public LlPowerControlRsp()
		{
            // Fixed opcode given to every instance of this packet type. Changing this literal
            // changes the identifier each new instance carries, and no other line in this class
            // refers to it, so nothing else here has to change with it.
            _Opcode = 0xFC4F;
            // C# has no implicit conversion from an enum to an integer type, so the explicit
            // ushort cast is what lets the ServiceType member be stored. The member's numeric
            // value is kept when it fits in 16 bits; unless checked arithmetic is enabled, a
            // larger value would be cut to its low 16 bits without an error.
            _Service = (ushort)PacketAttribute.ServiceType.xModem;
		}

		#endregion

		#region UserFieldsWrapper

		/// <summary>
		/// Scope class for the field-level helper types. It declares no fields or methods of its
		/// own, so creating an instance gains nothing, and callers use names such as
		/// LlPowerControlRsp.UserFieldsWrapper.TxpowerEnum. The enum inside has the default int
		/// underlying type and stores each level as its raw byte, not as the dBm number:
		/// minus_10_dBm is 246 and plus_10_dBm is 10. Casting a member to int therefore gives the
		/// byte, and sorting members by numeric value puts every negative level after every
		/// positive one.
		/// </summary>
		public class UserFieldsWrapper
		{
            #region Txpower

            /// <summary>
            /// Description of TxpowerEnum.
            /// </summary>
            public enum TxpowerEnum
            {
                // Unmarked value
                InvalidTxpowerValue = 0xFFFF,

                /// <summary>
                /// minus_128_dBm
                /// minus_128_dBm
                /// </summary>
                minus_128_dBm = 0x80,

                /// <summary>
                /// minus_127_dBm
                /// minus_127_dBm
                /// </summary>
                minus_127_dBm = 129,

                /// <summary>
                /// minus_126_dBm
                /// minus_126_dBm
                /// </summary>
                minus_126_dBm = 130,

                /// <summary>
                /// minus_125_dBm
                /// minus_125_dBm
                /// </summary>
                minus_125_dBm = 131,

                /// <summary>
                /// minus_124_dBm
                /// minus_124_dBm
                /// </summary>
                minus_124_dBm = 132,

                /// <summary>
                /// minus_123_dBm
                /// minus_123_dBm
                /// </summary>
                minus_123_dBm = 133,

                /// <summary>
                /// minus_122_dBm
                /// minus_122_dBm
                /// </summary>
                minus_122_dBm = 134,

                /// <summary>
                /// minus_121_dBm
                /// minus_121_dBm
                /// </summary>
                minus_121_dBm = 135,

                /// <summary>
                /// minus_120_dBm
                /// minus_120_dBm
                /// </summary>
                minus_120_dBm = 136,

                /// <summary>
                /// minus_119_dBm
                /// minus_119_dBm
                /// </summary>
                minus_119_dBm = 137,

                /// <summary>
                /// minus_118_dBm
                /// minus_118_dBm
                /// </summary>
                minus_118_dBm = 138,

                /// <summary>
                /// minus_117_dBm
                /// minus_117_dBm
                /// </summary>
                minus_117_dBm = 139,

                /// <summary>
                /// minus_116_dBm
                /// minus_116_dBm
                /// </summary>
                minus_116_dBm = 140,

                /// <summary>
                /// minus_115_dBm
                /// minus_115_dBm
                /// </summary>
                minus_115_dBm = 141,

                /// <summary>
                /// minus_114_dBm
                /// minus_114_dBm
                /// </summary>
                minus_114_dBm = 142,

                /// <summary>
                /// minus_113_dBm
                /// minus_113_dBm
                /// </summary>
                minus_113_dBm = 143,

                /// <summary>
                /// minus_112_dBm
                /// minus_112_dBm
                /// </summary>
                minus_112_dBm = 144,

                /// <summary>
                /// minus_111_dBm
                /// minus_111_dBm
                /// </summary>
                minus_111_dBm = 145,

                /// <summary>
                /// minus_110_dBm
                /// minus_110_dBm
                /// </summary>
                minus_110_dBm = 146,

                /// <summary>
                /// minus_109_dBm
                /// minus_109_dBm
                /// </summary>
                minus_109_dBm = 147,

                /// <summary>
                /// minus_108_dBm
                /// minus_108_dBm
                /// </summary>
                minus_108_dBm = 148,

                /// <summary>
                /// minus_107_dBm
                /// minus_107_dBm
                /// </summary>
                minus_107_dBm = 149,

                /// <summary>
                /// minus_106_dBm
                /// minus_106_dBm
                /// </summary>
                minus_106_dBm = 150,

                /// <summary>
                /// minus_105_dBm
                /// minus_105_dBm
                /// </summary>
                minus_105_dBm = 151,

                /// <summary>
                /// minus_104_dBm
                /// minus_104_dBm
                /// </summary>
                minus_104_dBm = 152,

                /// <summary>
                /// minus_103_dBm
                /// minus_103_dBm
                /// </summary>
                minus_103_dBm = 153,

                /// <summary>
                /// minus_102_dBm
                /// minus_102_dBm
                /// </summary>
                minus_102_dBm = 154,

                /// <summary>
                /// minus_101_dBm
                /// minus_101_dBm
                /// </summary>
                minus_101_dBm = 155,

                /// <summary>
                /// minus_100_dBm
                /// minus_100_dBm
                /// </summary>
                minus_100_dBm = 156,

                /// <summary>
                /// minus_99_dBm
                /// minus_99_dBm
                /// </summary>
                minus_99_dBm = 157,

                /// <summary>
                /// minus_98_dBm
                /// minus_98_dBm
                /// </summary>
                minus_98_dBm = 158,

                /// <summary>
                /// minus_97_dBm
                /// minus_97_dBm
                /// </summary>
                minus_97_dBm = 159,

                /// <summary>
                /// minus_96_dBm
                /// minus_96_dBm
                /// </summary>
                minus_96_dBm = 160,

                /// <summary>
                /// minus_95_dBm
                /// minus_95_dBm
                /// </summary>
                minus_95_dBm = 161,

                /// <summary>
                /// minus_94_dBm
                /// minus_94_dBm
                /// </summary>
                minus_94_dBm = 162,

                /// <summary>
                /// minus_93_dBm
                /// minus_93_dBm
                /// </summary>
                minus_93_dBm = 163,

                /// <summary>
                /// minus_92_dBm
                /// minus_92_dBm
                /// </summary>
                minus_92_dBm = 164,

                /// <summary>
                /// minus_91_dBm
                /// minus_91_dBm
                /// </summary>
                minus_91_dBm = 165,

                /// <summary>
                /// minus_90_dBm
                /// minus_90_dBm
                /// </summary>
                minus_90_dBm = 166,

                /// <summary>
                /// minus_89_dBm
                /// minus_89_dBm
                /// </summary>
                minus_89_dBm = 167,

                /// <summary>
                /// minus_88_dBm
                /// minus_88_dBm
                /// </summary>
                minus_88_dBm = 168,

                /// <summary>
                /// minus_87_dBm
                /// minus_87_dBm
                /// </summary>
                minus_87_dBm = 169,

                /// <summary>
                /// minus_86_dBm
                /// minus_86_dBm
                /// </summary>
                minus_86_dBm = 170,

                /// <summary>
                /// minus_85_dBm
                /// minus_85_dBm
                /// </summary>
                minus_85_dBm = 171,

                /// <summary>
                /// minus_84_dBm
                /// minus_84_dBm
                /// </summary>
                minus_84_dBm = 172,

                /// <summary>
                /// minus_83_dBm
                /// minus_83_dBm
                /// </summary>
                minus_83_dBm = 173,

                /// <summary>
                /// minus_82_dBm
                /// minus_82_dBm
                /// </summary>
                minus_82_dBm = 174,

                /// <summary>
                /// minus_81_dBm
                /// minus_81_dBm
                /// </summary>
                minus_81_dBm = 175,

                /// <summary>
                /// minus_80_dBm
                /// minus_80_dBm
                /// </summary>
                minus_80_dBm = 176,

                /// <summary>
                /// minus_79_dBm
                /// minus_79_dBm
                /// </summary>
                minus_79_dBm = 177,

                /// <summary>
                /// minus_78_dBm
                /// minus_78_dBm
                /// </summary>
                minus_78_dBm = 178,

                /// <summary>
                /// minus_77_dBm
                /// minus_77_dBm
                /// </summary>
                minus_77_dBm = 179,

                /// <summary>
                /// minus_76_dBm
                /// minus_76_dBm
                /// </summary>
                minus_76_dBm = 180,

                /// <summary>
                /// minus_75_dBm
                /// minus_75_dBm
                /// </summary>
                minus_75_dBm = 181,

                /// <summary>
                /// minus_74_dBm
                /// minus_74_dBm
                /// </summary>
                minus_74_dBm = 182,

                /// <summary>
                /// minus_73_dBm
                /// minus_73_dBm
                /// </summary>
                minus_73_dBm = 183,

                /// <summary>
                /// minus_72_dBm
                /// minus_72_dBm
                /// </summary>
                minus_72_dBm = 184,

                /// <summary>
                /// minus_71_dBm
                /// minus_71_dBm
                /// </summary>
                minus_71_dBm = 185,

                /// <summary>
                /// minus_70_dBm
                /// minus_70_dBm
                /// </summary>
                minus_70_dBm = 186,

                /// <summary>
                /// minus_69_dBm
                /// minus_69_dBm
                /// </summary>
                minus_69_dBm = 187,

                /// <summary>
                /// minus_68_dBm
                /// minus_68_dBm
                /// </summary>
                minus_68_dBm = 188,

                /// <summary>
                /// minus_67_dBm
                /// minus_67_dBm
                /// </summary>
                minus_67_dBm = 189,

                /// <summary>
                /// minus_66_dBm
                /// minus_66_dBm
                /// </summary>
                minus_66_dBm = 190,

                /// <summary>
                /// minus_65_dBm
                /// minus_65_dBm
                /// </summary>
                minus_65_dBm = 191,

                /// <summary>
                /// minus_64_dBm
                /// minus_64_dBm
                /// </summary>
                minus_64_dBm = 192,

                /// <summary>
                /// minus_63_dBm
                /// minus_63_dBm
                /// </summary>
                minus_63_dBm = 193,

                /// <summary>
                /// minus_62_dBm
                /// minus_62_dBm
                /// </summary>
                minus_62_dBm = 194,

                /// <summary>
                /// minus_61_dBm
                /// minus_61_dBm
                /// </summary>
                minus_61_dBm = 195,

                /// <summary>
                /// minus_60_dBm
                /// minus_60_dBm
                /// </summary>
                minus_60_dBm = 196,

                /// <summary>
                /// minus_59_dBm
                /// minus_59_dBm
                /// </summary>
                minus_59_dBm = 197,

                /// <summary>
                /// minus_58_dBm
                /// minus_58_dBm
                /// </summary>
                minus_58_dBm = 198,

                /// <summary>
                /// minus_57_dBm
                /// minus_57_dBm
                /// </summary>
                minus_57_dBm = 199,

                /// <summary>
                /// minus_56_dBm
                /// minus_56_dBm
                /// </summary>
                minus_56_dBm = 200,

                /// <summary>
                /// minus_55_dBm
                /// minus_55_dBm
                /// </summary>
                minus_55_dBm = 201,

                /// <summary>
                /// minus_54_dBm
                /// minus_54_dBm
                /// </summary>
                minus_54_dBm = 202,

                /// <summary>
                /// minus_53_dBm
                /// minus_53_dBm
                /// </summary>
                minus_53_dBm = 203,

                /// <summary>
                /// minus_52_dBm
                /// minus_52_dBm
                /// </summary>
                minus_52_dBm = 204,

                /// <summary>
                /// minus_51_dBm
                /// minus_51_dBm
                /// </summary>
                minus_51_dBm = 205,

                /// <summary>
                /// minus_50_dBm
                /// minus_50_dBm
                /// </summary>
                minus_50_dBm = 206,

                /// <summary>
                /// minus_49_dBm
                /// minus_49_dBm
                /// </summary>
                minus_49_dBm = 207,

                /// <summary>
                /// minus_48_dBm
                /// minus_48_dBm
                /// </summary>
                minus_48_dBm = 208,

                /// <summary>
                /// minus_47_dBm
                /// minus_47_dBm
                /// </summary>
                minus_47_dBm = 209,

                /// <summary>
                /// minus_46_dBm
                /// minus_46_dBm
                /// </summary>
                minus_46_dBm = 210,

                /// <summary>
                /// minus_45_dBm
                /// minus_45_dBm
                /// </summary>
                minus_45_dBm = 211,

                /// <summary>
                /// minus_44_dBm
                /// minus_44_dBm
                /// </summary>
                minus_44_dBm = 212,

                /// <summary>
                /// minus_43_dBm
                /// minus_43_dBm
                /// </summary>
                minus_43_dBm = 213,

                /// <summary>
                /// minus_42_dBm
                /// minus_42_dBm
                /// </summary>
                minus_42_dBm = 214,

                /// <summary>
                /// minus_41_dBm
                /// minus_41_dBm
                /// </summary>
                minus_41_dBm = 215,

                /// <summary>
                /// minus_40_dBm
                /// minus_40_dBm
                /// </summary>
                minus_40_dBm = 216,

                /// <summary>
                /// minus_39_dBm
                /// minus_39_dBm
                /// </summary>
                minus_39_dBm = 217,

                /// <summary>
                /// minus_38_dBm
                /// minus_38_dBm
                /// </summary>
                minus_38_dBm = 218,

                /// <summary>
                /// minus_37_dBm
                /// minus_37_dBm
                /// </summary>
                minus_37_dBm = 219,

                /// <summary>
                /// minus_36_dBm
                /// minus_36_dBm
                /// </summary>
                minus_36_dBm = 220,

                /// <summary>
                /// minus_35_dBm
                /// minus_35_dBm
                /// </summary>
                minus_35_dBm = 221,

                /// <summary>
                /// minus_34_dBm
                /// minus_34_dBm
                /// </summary>
                minus_34_dBm = 222,

                /// <summary>
                /// minus_33_dBm
                /// minus_33_dBm
                /// </summary>
                minus_33_dBm = 223,

                /// <summary>
                /// minus_32_dBm
                /// minus_32_dBm
                /// </summary>
                minus_32_dBm = 224,

                /// <summary>
                /// minus_31_dBm
                /// minus_31_dBm
                /// </summary>
                minus_31_dBm = 225,

                /// <summary>
                /// minus_30_dBm
                /// minus_30_dBm
                /// </summary>
                minus_30_dBm = 226,

                /// <summary>
                /// minus_29_dBm
                /// minus_29_dBm
                /// </summary>
                minus_29_dBm = 227,

                /// <summary>
                /// minus_28_dBm
                /// minus_28_dBm
                /// </summary>
                minus_28_dBm = 228,

                /// <summary>
                /// minus_27_dBm
                /// minus_27_dBm
                /// </summary>
                minus_27_dBm = 229,

                /// <summary>
                /// minus_26_dBm
                /// minus_26_dBm
                /// </summary>
                minus_26_dBm = 230,

                /// <summary>
                /// minus_25_dBm
                /// minus_25_dBm
                /// </summary>
                minus_25_dBm = 231,

                /// <summary>
                /// minus_24_dBm
                /// minus_24_dBm
                /// </summary>
                minus_24_dBm = 232,

                /// <summary>
                /// minus_23_dBm
                /// minus_23_dBm
                /// </summary>
                minus_23_dBm = 233,

                /// <summary>
                /// minus_22_dBm
                /// minus_22_dBm
                /// </summary>
                minus_22_dBm = 234,

                /// <summary>
                /// minus_21_dBm
                /// minus_21_dBm
                /// </summary>
                minus_21_dBm = 235,

                /// <summary>
                /// minus_20_dBm
                /// minus_20_dBm
                /// </summary>
                minus_20_dBm = 236,

                /// <summary>
                /// minus_19_dBm
                /// minus_19_dBm
                /// </summary>
                minus_19_dBm = 237,

                /// <summary>
                /// minus_18_dBm
                /// minus_18_dBm
                /// </summary>
                minus_18_dBm = 238,

                /// <summary>
                /// minus_17_dBm
                /// minus_17_dBm
                /// </summary>
                minus_17_dBm = 239,

                /// <summary>
                /// minus_16_dBm
                /// minus_16_dBm
                /// </summary>
                minus_16_dBm = 240,

                /// <summary>
                /// minus_15_dBm
                /// minus_15_dBm
                /// </summary>
                minus_15_dBm = 241,

                /// <summary>
                /// minus_14_dBm
                /// minus_14_dBm
                /// </summary>
                minus_14_dBm = 242,

                /// <summary>
                /// minus_13_dBm
                /// minus_13_dBm
                /// </summary>
                minus_13_dBm = 243,

                /// <summary>
                /// minus_12_dBm
                /// minus_12_dBm
                /// </summary>
                minus_12_dBm = 244,

                /// <summary>
                /// minus_11_dBm
                /// minus_11_dBm
                /// </summary>
                minus_11_dBm = 245,

                /// <summary>
                /// minus_10_dBm
                /// minus_10_dBm
                /// </summary>
                minus_10_dBm = 246,

                /// <summary>
                /// minus_9_dBm
                /// minus_9_dBm
                /// </summary>
                minus_9_dBm = 247,

                /// <summary>
                /// minus_8_dBm
                /// minus_8_dBm
                /// </summary>
                minus_8_dBm = 248,

                /// <summary>
                /// minus_7_dBm
                /// minus_7_dBm
                /// </summary>
                minus_7_dBm = 249,

                /// <summary>
                /// minus_6_dBm
                /// minus_6_dBm
                /// </summary>
                minus_6_dBm = 250,

                /// <summary>
                /// minus_5_dBm
                /// minus_5_dBm
                /// </summary>
                minus_5_dBm = 251,

                /// <summary>
                /// minus_4_dBm
                /// minus_4_dBm
                /// </summary>
                minus_4_dBm = 252,

                /// <summary>
                /// minus_3_dBm
                /// minus_3_dBm
                /// </summary>
                minus_3_dBm = 253,

                /// <summary>
                /// minus_2_dBm
                /// minus_2_dBm
                /// </summary>
                minus_2_dBm = 254,

                /// <summary>
                /// minus_1_dBm
                /// minus_1_dBm
                /// </summary>
                minus_1_dBm = 255,

                /// <summary>
                /// plus_0_dBm
                /// plus_0_dBm
                /// </summary>
                plus_0_dBm = 0x0,

                /// <summary>
                /// plus_1_dBm
                /// plus_1_dBm
                /// </summary>
                plus_1_dBm = 0x1,

                /// <summary>
                /// plus_2_dBm
                /// plus_2_dBm
                /// </summary>
                plus_2_dBm = 0x2,

                /// <summary>
                /// plus_3_dBm
                /// plus_3_dBm
                /// </summary>
                plus_3_dBm = 0x3,

                /// <summary>
                /// plus_4_dBm
                /// plus_4_dBm
                /// </summary>
                plus_4_dBm = 0x4,

                /// <summary>
                /// plus_5_dBm
                /// plus_5_dBm
                /// </summary>
                plus_5_dBm = 0x5,

                /// <summary>
                /// plus_6_dBm
                /// plus_6_dBm
                /// </summary>
                plus_6_dBm = 0x6,

                /// <summary>
                /// plus_7_dBm
                /// plus_7_dBm
                /// </summary>
                plus_7_dBm = 0x7,

                /// <summary>
                /// plus_8_dBm
                /// plus_8_dBm
                /// </summary>
                plus_8_dBm = 0x8,

                /// <summary>
                /// plus_9_dBm
                /// plus_9_dBm
                /// </summary>
                plus_9_dBm = 0x9,

                /// <summary>
                /// plus_10_dBm
                /// plus_10_dBm
                /// </summary>
                plus_10_dBm = 0xa,

                /// <summary>
                /// plus_11_dBm
                /// plus_11_dBm
                /// </summary>
                plus_11_dBm = 0xb,

                /// <summary>
                /// plus_12_dBm
                /// plus_12_dBm
                /// </summary>
                plus_12_dBm = 0xc,

                /// <summary>
                /// plus_13_dBm
                /// plus_13_dBm
                /// </summary>
                plus_13_dBm = 0xd,

                /// <summary>
                /// plus_14_dBm
                /// plus_14_dBm
                /// </summary>
                plus_14_dBm = 0xe,

                /// <summary>
                /// plus_15_dBm
                /// plus_15_dBm
                /// </summary>
                plus_15_dBm = 0xf,

                /// <summary>
                /// plus_16_dBm
                /// plus_16_dBm
                /// </summary>
                plus_16_dBm = 0x10,

                /// <summary>
                /// plus_17_dBm
                /// plus_17_dBm
                /// </summary>
                plus_17_dBm = 0x11,

                /// <summary>
                /// plus_18_dBm
                /// plus_18_dBm
                /// </summary>
                plus_18_dBm = 0x12,

                /// <summary>
                /// plus_19_dBm
                /// plus_19_dBm
                /// </summary>
                plus_19_dBm = 0x13,

                /// <summary>
                /// plus_20_dBm
                /// plus_20_dBm
                /// </summary>
                plus_20_dBm = 0x14,

                /// <summary>
                /// plus_21_dBm
                /// plus_21_dBm
                /// </summary>
                plus_21_dBm = 0x15,

                /// <summary>
                /// plus_22_dBm
                /// plus_22_dBm
                /// </summary>
                plus_22_dBm = 0x16,

                /// <summary>
                /// plus_23_dBm
                /// plus_23_dBm
                /// </summary>
                plus_23_dBm = 0x17,

                /// <summary>
                /// plus_24_dBm
                /// plus_24_dBm
                /// </summary>
                plus_24_dBm = 0x18,

                /// <summary>
                /// plus_25_dBm
                /// plus_25_dBm
                /// </summary>
                plus_25_dBm = 0x19,

                /// <summary>
                /// plus_26_dBm
                /// plus_26_dBm
                /// </summary>
                plus_26_dBm = 0x1a,

                /// <summary>
                /// plus_27_dBm
                /// plus_27_dBm
                /// </summary>
                plus_27_dBm = 0x1b,

                /// <summary>
                /// plus_28_dBm
                /// plus_28_dBm
                /// </summary>
                plus_28_dBm = 0x1c,

                /// <summary>
                /// plus_29_dBm
                /// plus_29_dBm
                /// </summary>
                plus_29_dBm = 0x1d,

                /// <summary>
                /// plus_30_dBm
                /// plus_30_dBm
                /// </summary>
                plus_30_dBm = 0x1e,

                /// <summary>
                /// plus_31_dBm
                /// plus_31_dBm
                /// </summary>
                plus_31_dBm = 0x1f,

                /// <summary>
                /// plus_32_dBm
                /// plus_32_dBm
                /// </summary>
                plus_32_dBm = 0x20,

                /// <summary>
                /// plus_33_dBm
                /// plus_33_dBm
                /// </summary>
                plus_33_dBm = 0x21,

                /// <summary>
                /// plus_34_dBm
                /// plus_34_dBm
                /// </summary>
                plus_34_dBm = 0x22,

                /// <summary>
                /// plus_35_dBm
                /// plus_35_dBm
                /// </summary>
                plus_35_dBm = 0x23,

                /// <summary>
                /// plus_36_dBm
                /// plus_36_dBm
                /// </summary>
                plus_36_dBm = 0x24,

                /// <summary>
                /// plus_37_dBm
                /// plus_37_dBm
                /// </summary>
                plus_37_dBm = 0x25,

                /// <summary>
                /// plus_38_dBm
                /// plus_38_dBm
                /// </summary>
                plus_38_dBm = 0x26,

                /// <summary>
                /// plus_39_dBm
                /// plus_39_dBm
                /// </summary>
                plus_39_dBm = 0x27,

                /// <summary>
                /// plus_40_dBm
                /// plus_40_dBm
                /// </summary>
                plus_40_dBm = 0x28,

                /// <summary>
                /// plus_41_dBm
                /// plus_41_dBm
                /// </summary>
                plus_41_dBm = 0x29,

                /// <summary>
                /// plus_42_dBm
                /// plus_42_dBm
                /// </summary>
                plus_42_dBm = 0x2a,

                /// <summary>
                /// plus_43_dBm
                /// plus_43_dBm
                /// </summary>
                plus_43_dBm = 0x2b,

                /// <summary>
                /// plus_44_dBm
                /// plus_44_dBm
                /// </summary>
                plus_44_dBm = 0x2c,

                /// <summary>
                /// plus_45_dBm
                /// plus_45_dBm
                /// </summary>
                plus_45_dBm = 0x2d,

                /// <summary>
                /// plus_46_dBm
                /// plus_46_dBm
                /// </summary>
                plus_46_dBm = 0x2e,

                /// <summary>
                /// plus_47_dBm
                /// plus_47_dBm
                /// </summary>
                plus_47_dBm = 0x2f,

                /// <summary>
                /// plus_48_dBm
                /// plus_48_dBm
                /// </summary>
                plus_48_dBm = 0x30,

                /// <summary>
                /// plus_49_dBm
                /// plus_49_dBm
                /// </summary>
                plus_49_dBm = 49,

                /// <summary>
                /// plus_50_dBm
                /// plus_50_dBm
                /// </summary>
                plus_50_dBm = 50,

                /// <summary>
                /// plus_51_dBm
                /// plus_51_dBm
                /// </summary>
                plus_51_dBm = 51,

                /// <summary>
                /// plus_52_dBm
                /// plus_52_dBm
                /// </summary>
                plus_52_dBm = 52,

                /// <summary>
                /// plus_53_dBm
                /// plus_53_dBm
                /// </summary>
                plus_53_dBm = 53,

                /// <summary>
                /// plus_54_dBm
                /// plus_54_dBm
                /// </summary>
                plus_54_dBm = 54,

                /// <summary>
                /// plus_55_dBm
                /// plus_55_dBm
                /// </summary>
                plus_55_dBm = 55,

                /// <summary>
                /// plus_56_dBm
                /// plus_56_dBm
                /// </summary>
                plus_56_dBm = 56,

                /// <summary>
                /// plus_57_dBm
                /// plus_57_dBm
                /// </summary>
                plus_57_dBm = 57,

                /// <summary>
                /// plus_58_dBm
                /// plus_58_dBm
                /// </summary>
                plus_58_dBm = 58,

                /// <summary>
                /// plus_59_dBm
                /// plus_59_dBm
                /// </summary>
                plus_59_dBm = 59,

                /// <summary>
                /// plus_60_dBm
                /// plus_60_dBm
                /// </summary>
                plus_60_dBm = 60,

                /// <summary>
                /// plus_61_dBm
                /// plus_61_dBm
                /// </summary>
                plus_61_dBm = 61,

                /// <summary>
                /// plus_62_dBm
                /// plus_62_dBm
                /// </summary>
                plus_62_dBm = 62,

                /// <summary>
                /// plus_63_dBm
                /// plus_63_dBm
                /// </summary>
                plus_63_dBm = 63,

                /// <summary>
                /// plus_64_dBm
                /// plus_64_dBm
                /// </summary>
                plus_64_dBm = 64,

                /// <summary>
                /// plus_65_dBm
                /// plus_65_dBm
                /// </summary>
                plus_65_dBm = 65,

                /// <summary>
                /// plus_66_dBm
                /// plus_66_dBm
                /// </summary>
                plus_66_dBm = 66,

                /// <summary>
                /// plus_67_dBm
                /// plus_67_dBm
                /// </summary>
                plus_67_dBm = 67,

                /// <summary>
                /// plus_68_dBm
                /// plus_68_dBm
                /// </summary>
                plus_68_dBm = 68,

                /// <summary>
                /// plus_69_dBm
                /// plus_69_dBm
                /// </summary>
                plus_69_dBm = 69,

                /// <summary>
                /// plus_70_dBm
                /// plus_70_dBm
                /// </summary>
                plus_70_dBm = 70,

                /// <summary>
                /// plus_71_dBm
                /// plus_71_dBm
                /// </summary>
                plus_71_dBm = 71,

                /// <summary>
                /// plus_72_dBm
                /// plus_72_dBm
                /// </summary>
                plus_72_dBm = 72,

                /// <summary>
                /// plus_73_dBm
                /// plus_73_dBm
                /// </summary>
                plus_73_dBm = 73,

                /// <summary>
                /// plus_74_dBm
                /// plus_74_dBm
                /// </summary>
                plus_74_dBm = 74,

                /// <summary>
                /// plus_75_dBm
                /// plus_75_dBm
                /// </summary>
                plus_75_dBm = 75,

                /// <summary>
                /// plus_76_dBm
                /// plus_76_dBm
                /// </summary>
                plus_76_dBm = 76,

                /// <summary>
                /// plus_77_dBm
                /// plus_77_dBm
                /// </summary>
                plus_77_dBm = 77,

                /// <summary>
                /// plus_78_dBm
                /// plus_78_dBm
                /// </summary>
                plus_78_dBm = 78,

                /// <summary>
                /// plus_79_dBm
                /// plus_79_dBm
                /// </summary>
                plus_79_dBm = 79,

                /// <summary>
                /// plus_80_dBm
                /// plus_80_dBm
                /// </summary>
                plus_80_dBm = 80,

                /// <summary>
                /// plus_81_dBm
                /// plus_81_dBm
                /// </summary>
                plus_81_dBm = 81,

                /// <summary>
                /// plus_82_dBm
                /// plus_82_dBm
                /// </summary>
                plus_82_dBm = 82,

                /// <summary>
                /// plus_83_dBm
                /// plus_83_dBm
                /// </summary>
                plus_83_dBm = 83,

                /// <summary>
                /// plus_84_dBm
                /// plus_84_dBm
                /// </summary>
                plus_84_dBm = 84,

                /// <summary>
                /// plus_85_dBm
                /// plus_85_dBm
                /// </summary>
                plus_85_dBm = 85,

                /// <summary>
                /// plus_86_dBm
                /// plus_86_dBm
                /// </summary>
                plus_86_dBm = 86,

                /// <summary>
                /// plus_87_dBm
                /// plus_87_dBm
                /// </summary>
                plus_87_dBm = 87,

                /// <summary>
                /// plus_88_dBm
                /// plus_88_dBm
                /// </summary>
                plus_88_dBm = 88,

                /// <summary>
                /// plus_89_dBm
                /// plus_89_dBm
                /// </summary>
                plus_89_dBm = 89,

                /// <summary>
                /// plus_90_dBm
                /// plus_90_dBm
                /// </summary>
                plus_90_dBm = 90,

                /// <summary>
                /// plus_91_dBm
                /// plus_91_dBm
                /// </summary>
                plus_91_dBm = 91,

                /// <summary>
                /// plus_92_dBm
                /// plus_92_dBm
                /// </summary>
                plus_92_dBm = 92,

                /// <summary>
                /// plus_93_dBm
                /// plus_93_dBm
                /// </summary>
                plus_93_dBm = 93,

                /// <summary>
                /// plus_94_dBm
                /// plus_94_dBm
                /// </summary>
                plus_94_dBm = 94,

                /// <summary>
                /// plus_95_dBm
                /// plus_95_dBm
                /// </summary>
                plus_95_dBm = 95,

                /// <summary>
                /// plus_96_dBm
                /// plus_96_dBm
                /// </summary>
                plus_96_dBm = 96,

                /// <summary>
                /// plus_97_dBm
                /// plus_97_dBm
                /// </summary>
                plus_97_dBm = 97,

                /// <summary>
                /// plus_98_dBm
                /// plus_98_dBm
                /// </summary>
                plus_98_dBm = 98,

                /// <summary>
                /// plus_99_dBm
                /// plus_99_dBm
                /// </summary>
                plus_99_dBm = 99,

                /// <summary>
                /// plus_100_dBm
                /// plus_100_dBm
                /// </summary>
                plus_100_dBm = 100,

                /// <summary>
                /// plus_101_dBm
                /// plus_101_dBm
                /// </summary>
                plus_101_dBm = 101,

                /// <summary>
                /// plus_102_dBm
                /// plus_102_dBm
                /// </summary>
                plus_102_dBm = 102,

                /// <summary>
                /// plus_103_dBm
                /// plus_103_dBm
                /// </summary>
                plus_103_dBm = 103,

                /// <summary>
                /// plus_104_dBm
                /// plus_104_dBm
                /// </summary>
                plus_104_dBm = 104,

                /// <summary>
                /// plus_105_dBm
                /// plus_105_dBm
                /// </summary>
                plus_105_dBm = 105,

                /// <summary>
                /// plus_106_dBm
                /// plus_106_dBm
                /// </summary>
                plus_106_dBm = 106,

                /// <summary>
                /// plus_107_dBm
                /// plus_107_dBm
                /// </summary>
                plus_107_dBm = 107,

                /// <summary>
                /// plus_108_dBm
                /// plus_108_dBm
                /// </summary>
                plus_108_dBm = 108,

                /// <summary>
                /// plus_109_dBm
                /// plus_109_dBm
                /// </summary>
                plus_109_dBm = 109,

                /// <summary>
                /// plus_110_dBm
                /// plus_110_dBm
                /// </summary>
                plus_110_dBm = 110,

                /// <summary>
                /// plus_111_dBm
                /// plus_111_dBm
                /// </summary>
                plus_111_dBm = 111,

                /// <summary>
                /// plus_112_dBm
                /// plus_112_dBm
                /// </summary>
                plus_112_dBm = 112,

                /// <summary>
                /// plus_113_dBm
                /// plus_113_dBm
                /// </summary>
                plus_113_dBm = 113,

                /// <summary>
                /// plus_114_dBm
                /// plus_114_dBm
                /// </summary>
                plus_114_dBm = 114,

                /// <summary>
                /// plus_115_dBm
                /// plus_115_dBm
                /// </summary>
                plus_115_dBm = 115,

                /// <summary>
                /// plus_116_dBm
                /// plus_116_dBm
                /// </summary>
                plus_116_dBm = 116,

                /// <summary>
                /// plus_117_dBm
                /// plus_117_dBm
                /// </summary>
                plus_117_dBm = 117,

                /// <summary>
                /// plus_118_dBm
                /// plus_118_dBm
                /// </summary>
                plus_118_dBm = 118,

                /// <summary>
                /// plus_119_dBm
                /// plus_119_dBm
                /// </summary>
                plus_119_dBm = 119,

                /// <summary>
                /// plus_120_dBm
                /// plus_120_dBm
                /// </summary>
                plus_120_dBm = 120,

                /// <summary>
                /// plus_121_dBm
                /// plus_121_dBm
                /// </summary>
                plus_121_dBm = 121,

                /// <summary>
                /// plus_122_dBm
                /// plus_122_dBm
                /// </summary>
                plus_122_dBm = 122,

                /// <summary>
                /// plus_123_dBm
                /// plus_123_dBm
                /// </summary>
                plus_123_dBm = 123,

                /// <summary>
                /// plus_124_dBm
                /// plus_124_dBm
                /// </summary>
                plus_124_dBm = 124,

                /// <summary>
                /// plus_125_dBm
                /// plus_125_dBm
                /// </summary>
                plus_125_dBm = 125,

                /// <summary>
                /// plus_126_dBm
                /// plus_126_dBm
                /// </summary>
                plus_126_dBm = 126,

            }

            /// <summary>
            /// Static holder for the conversion. Being static, it cannot be instantiated, and it
            /// keeps no fields, so ValueToTxpower depends only on its argument and gives the same
            /// result for the same input however often or in whatever order it is called. It builds
            /// TxpowerEnum values from explicit cases rather than from a cast, so a number without
            /// a case never comes out as an unnamed enum value.
            /// </summary>
            public static class TxpowerInfo
            {
                /// <summary>
                /// Retrieve the TxpowerEnum output of this packet.
                /// Returns TxpowerEnum.InvalidTxpowerValue if the value is not marked in the specification.
                /// </summary>
                /// <param name="value">Output value of this packet.</param>
                /// <returns>TxpowerEnum value if the value is marked in the specification, else TxpowerEnum.InvalidTxpowerValue.</returns>
                public static TxpowerEnum ValueToTxpower(uint value)
                {
                    // Matches the whole 32-bit argument against constant labels. Each label is an
                    // int literal that converts to uint because all are non-negative. The method
                    // expects the field already reduced to its unsigned byte: 246 yields
                    // minus_10_dBm, but a signed -10 widened to int and then cast to uint arrives
                    // as 4294967286, matches nothing, and yields InvalidTxpowerValue. Inputs such
                    // as 256 are not masked down to a byte either, so they also reach the default.
                    // C# rejects two case labels with the same value at compile time, so a
                    // duplicated mapping cannot appear here, although the enum itself would accept
                    // two members with one value.
                    switch (value)
                    {
                        // Lowest level and start of the negative block. 0x80 is 128, and 128 - 256
                        // = -128, which matches the member name. Every label from here up to 255
                        // follows the same rule: the input minus 256 equals the dBm in the name.
                        case 0x80:
                            // The returned member's numeric value is 128, the same as the input.
                            // For every matched input the result equals a plain cast of the input
                            // to TxpowerEnum; only unmatched inputs differ, because they return
                            // the sentinel.
                            return TxpowerEnum.minus_128_dBm;
                        // Labels change from hex to decimal here with no gap in the sequence. 129
                        // follows 0x80 (128), and 129 - 256 = -127.
                        case 129:
                            return TxpowerEnum.minus_127_dBm;
                        case 130:
                            return TxpowerEnum.minus_126_dBm;
                        case 131:
                            return TxpowerEnum.minus_125_dBm;
                        case 132:
                            return TxpowerEnum.minus_124_dBm;
                        case 133:
                            return TxpowerEnum.minus_123_dBm;
                        case 134:
                            return TxpowerEnum.minus_122_dBm;
                        case 135:
                            return TxpowerEnum.minus_121_dBm;
                        // 136 - 256 = -120. Across this block, each increase of one in the input
                        // raises the named level by one dBm, so 136 and 156 are twenty dBm apart.
                        case 136:
                            return TxpowerEnum.minus_120_dBm;
                        case 137:
                            return TxpowerEnum.minus_119_dBm;
                        case 138:
                            return TxpowerEnum.minus_118_dBm;
                        case 139:
                            return TxpowerEnum.minus_117_dBm;
                        case 140:
                            return TxpowerEnum.minus_116_dBm;
                        case 141:
                            return TxpowerEnum.minus_115_dBm;
                        case 142:
                            return TxpowerEnum.minus_114_dBm;
                        case 143:
                            return TxpowerEnum.minus_113_dBm;
                        case 144:
                            return TxpowerEnum.minus_112_dBm;
                        case 145:
                            return TxpowerEnum.minus_111_dBm;
                        case 146:
                            return TxpowerEnum.minus_110_dBm;
                        case 147:
                            return TxpowerEnum.minus_109_dBm;
                        case 148:
                            return TxpowerEnum.minus_108_dBm;
                        case 149:
                            return TxpowerEnum.minus_107_dBm;
                        case 150:
                            return TxpowerEnum.minus_106_dBm;
                        case 151:
                            return TxpowerEnum.minus_105_dBm;
                        case 152:
                            return TxpowerEnum.minus_104_dBm;
                        case 153:
                            return TxpowerEnum.minus_103_dBm;
                        case 154:
                            return TxpowerEnum.minus_102_dBm;
                        case 155:
                            return TxpowerEnum.minus_101_dBm;
                        // Worked example inside the block: 156 - 256 = -100, so input 156 returns
                        // minus_100_dBm, whose own numeric value stays 156.
                        case 156:
                            return TxpowerEnum.minus_100_dBm;
                        case 157:
                            return TxpowerEnum.minus_99_dBm;
                        case 158:
                            return TxpowerEnum.minus_98_dBm;
                        case 159:
                            return TxpowerEnum.minus_97_dBm;
                        case 160:
                            return TxpowerEnum.minus_96_dBm;
                        case 161:
                            return TxpowerEnum.minus_95_dBm;
                        case 162:
                            return TxpowerEnum.minus_94_dBm;
                        case 163:
                            return TxpowerEnum.minus_93_dBm;
                        case 164:
                            return TxpowerEnum.minus_92_dBm;
                        case 165:
                            return TxpowerEnum.minus_91_dBm;
                        // The reverse direction uses the same offset. Adding 256 to the dBm in a
                        // negative member's name gives its byte, so -90 + 256 = 166 is the label
                        // that returns minus_90_dBm.
                        case 166:
                            return TxpowerEnum.minus_90_dBm;
                        case 167:
                            return TxpowerEnum.minus_89_dBm;
                        case 168:
                            return TxpowerEnum.minus_88_dBm;
                        case 169:
                            return TxpowerEnum.minus_87_dBm;
                        case 170:
                            return TxpowerEnum.minus_86_dBm;
                        case 171:
                            return TxpowerEnum.minus_85_dBm;
                        case 172:
                            return TxpowerEnum.minus_84_dBm;
                        case 173:
                            return TxpowerEnum.minus_83_dBm;
                        case 174:
                            return TxpowerEnum.minus_82_dBm;
                        case 175:
                            return TxpowerEnum.minus_81_dBm;
                        case 176:
                            // Returned members keep their raw values. Code that compares two
                            // results numerically therefore sees minus_80_dBm (176) as greater
                            // than plus_50_dBm (50). Power order holds only within the negative
                            // block or within the non-negative block, not across them.
                            return TxpowerEnum.minus_80_dBm;
                        case 177:
                            return TxpowerEnum.minus_79_dBm;
                        case 178:
                            return TxpowerEnum.minus_78_dBm;
                        case 179:
                            return TxpowerEnum.minus_77_dBm;
                        case 180:
                            return TxpowerEnum.minus_76_dBm;
                        case 181:
                            return TxpowerEnum.minus_75_dBm;
                        case 182:
                            return TxpowerEnum.minus_74_dBm;
                        case 183:
                            return TxpowerEnum.minus_73_dBm;
                        case 184:
                            return TxpowerEnum.minus_72_dBm;
                        case 185:
                            return TxpowerEnum.minus_71_dBm;
                        // No two labels return the same member, and no member is reached by two
                        // labels. Casting a returned level back to int therefore recovers the
                        // input, 186 here for minus_70_dBm.
                        case 186:
                            return TxpowerEnum.minus_70_dBm;
                        case 187:
                            return TxpowerEnum.minus_69_dBm;
                        case 188:
                            return TxpowerEnum.minus_68_dBm;
                        case 189:
                            return TxpowerEnum.minus_67_dBm;
                        case 190:
                            return TxpowerEnum.minus_66_dBm;
                        case 191:
                            return TxpowerEnum.minus_65_dBm;
                        case 192:
                            return TxpowerEnum.minus_64_dBm;
                        case 193:
                            return TxpowerEnum.minus_63_dBm;
                        case 194:
                            return TxpowerEnum.minus_62_dBm;
                        case 195:
                            return TxpowerEnum.minus_61_dBm;
                        // Each case returns directly, so there is no fall-through between labels,
                        // and the order in which cases are written has no effect on which one
                        // matches. 196 reaches minus_60_dBm (196 - 256 = -60) wherever its case
                        // sits.
                        case 196:
                            return TxpowerEnum.minus_60_dBm;
                        case 197:
                            return TxpowerEnum.minus_59_dBm;
                        case 198:
                            return TxpowerEnum.minus_58_dBm;
                        case 199:
                            return TxpowerEnum.minus_57_dBm;
                        case 200:
                            return TxpowerEnum.minus_56_dBm;
                        case 201:
                            return TxpowerEnum.minus_55_dBm;
                        case 202:
                            return TxpowerEnum.minus_54_dBm;
                        case 203:
                            return TxpowerEnum.minus_53_dBm;
                        case 204:
                            return TxpowerEnum.minus_52_dBm;
                        case 205:
                            return TxpowerEnum.minus_51_dBm;
                        // 206 - 256 = -50. Labels and member values must agree by hand: if this
                        // label and the member's number ever differed, the returned member would
                        // no longer equal a cast of the input.
                        case 206:
                            return TxpowerEnum.minus_50_dBm;
                        case 207:
                            return TxpowerEnum.minus_49_dBm;
                        case 208:
                            return TxpowerEnum.minus_48_dBm;
                        case 209:
                            return TxpowerEnum.minus_47_dBm;
                        case 210:
                            return TxpowerEnum.minus_46_dBm;
                        case 211:
                            return TxpowerEnum.minus_45_dBm;
                        case 212:
                            return TxpowerEnum.minus_44_dBm;
                        case 213:
                            return TxpowerEnum.minus_43_dBm;
                        case 214:
                            return TxpowerEnum.minus_42_dBm;
                        case 215:
                            return TxpowerEnum.minus_41_dBm;
                        // A TxpowerEnum member added without a matching label here can never be
                        // returned by this method. The switch and the enum have to be kept in step
                        // manually, as with 216 and minus_40_dBm.
                        case 216:
                            return TxpowerEnum.minus_40_dBm;
                        case 217:
                            return TxpowerEnum.minus_39_dBm;
                        case 218:
                            return TxpowerEnum.minus_38_dBm;
                        case 219:
                            return TxpowerEnum.minus_37_dBm;
                        case 220:
                            return TxpowerEnum.minus_36_dBm;
                        case 221:
                            return TxpowerEnum.minus_35_dBm;
                        case 222:
                            return TxpowerEnum.minus_34_dBm;
                        case 223:
                            return TxpowerEnum.minus_33_dBm;
                        case 224:
                            return TxpowerEnum.minus_32_dBm;
                        case 225:
                            return TxpowerEnum.minus_31_dBm;
                        // 226 - 256 = -30. Every input in 128 to 255 is handled alike; no value in
                        // the negative block is treated specially or rejected.
                        case 226:
                            return TxpowerEnum.minus_30_dBm;
                        case 227:
                            return TxpowerEnum.minus_29_dBm;
                        case 228:
                            return TxpowerEnum.minus_28_dBm;
                        case 229:
                            return TxpowerEnum.minus_27_dBm;
                        case 230:
                            return TxpowerEnum.minus_26_dBm;
                        case 231:
                            return TxpowerEnum.minus_25_dBm;
                        case 232:
                            return TxpowerEnum.minus_24_dBm;
                        case 233:
                            return TxpowerEnum.minus_23_dBm;
                        case 234:
                            return TxpowerEnum.minus_22_dBm;
                        case 235:
                            return TxpowerEnum.minus_21_dBm;
                        // 236 - 256 = -20. Higher inputs mean higher power within this block, so
                        // 236 and 246 (minus_10_dBm) are ten dBm apart.
                        case 236:
                            return TxpowerEnum.minus_20_dBm;
                        case 237:
                            return TxpowerEnum.minus_19_dBm;
                        case 238:
                            return TxpowerEnum.minus_18_dBm;
                        case 239:
                            return TxpowerEnum.minus_17_dBm;
                        case 240:
                            return TxpowerEnum.minus_16_dBm;
                        case 241:
                            return TxpowerEnum.minus_15_dBm;
                        case 242:
                            return TxpowerEnum.minus_14_dBm;
                        case 243:
                            return TxpowerEnum.minus_13_dBm;
                        case 244:
                            return TxpowerEnum.minus_12_dBm;
                        case 245:
                            return TxpowerEnum.minus_11_dBm;
                        case 246:
                            return TxpowerEnum.minus_10_dBm;
                        case 247:
                            return TxpowerEnum.minus_9_dBm;
                        case 248:
                            return TxpowerEnum.minus_8_dBm;
                        case 249:
                            return TxpowerEnum.minus_7_dBm;
                        case 250:
                            return TxpowerEnum.minus_6_dBm;
                        case 251:
                            return TxpowerEnum.minus_5_dBm;
                        case 252:
                            return TxpowerEnum.minus_4_dBm;
                        case 253:
                            return TxpowerEnum.minus_3_dBm;
                        case 254:
                            return TxpowerEnum.minus_2_dBm;
                        // Top of the byte range: 255 - 256 = -1. Inputs from 256 upward have no
                        // label and go to the default, so 255 is the last value that can map to a
                        // negative level.
                        case 255:
                            return TxpowerEnum.minus_1_dBm;
                        // Wrap point of the signed reading. After 255 (minus 1 dBm), the next
                        // level, 0 dBm, is stored as 0x00, so the cases run 128 to 255 and then 0
                        // to 126 to walk the levels from lowest to highest. An input of zero is a
                        // valid level here, not an empty or missing value.
                        case 0x0:
                            return TxpowerEnum.plus_0_dBm;
                        // From here on, each label equals the dBm in the name directly, with no
                        // offset subtracted. Input 1 returns plus_1_dBm.
                        case 0x1:
                            return TxpowerEnum.plus_1_dBm;
                        case 0x2:
                            return TxpowerEnum.plus_2_dBm;
                        case 0x3:
                            return TxpowerEnum.plus_3_dBm;
                        case 0x4:
                            return TxpowerEnum.plus_4_dBm;
                        case 0x5:
                            return TxpowerEnum.plus_5_dBm;
                        case 0x6:
                            return TxpowerEnum.plus_6_dBm;
                        case 0x7:
                            return TxpowerEnum.plus_7_dBm;
                        case 0x8:
                            return TxpowerEnum.plus_8_dBm;
                        case 0x9:
                            return TxpowerEnum.plus_9_dBm;
                        // Hex label: 0xa is 10, so input 10 returns plus_10_dBm, whose numeric
                        // value is also 10.
                        case 0xa:
                            return TxpowerEnum.plus_10_dBm;
                        case 0xb:
                            return TxpowerEnum.plus_11_dBm;
                        case 0xc:
                            return TxpowerEnum.plus_12_dBm;
                        case 0xd:
                            return TxpowerEnum.plus_13_dBm;
                        case 0xe:
                            return TxpowerEnum.plus_14_dBm;
                        case 0xf:
                            return TxpowerEnum.plus_15_dBm;
                        case 0x10:
                            return TxpowerEnum.plus_16_dBm;
                        case 0x11:
                            return TxpowerEnum.plus_17_dBm;
                        case 0x12:
                            return TxpowerEnum.plus_18_dBm;
                        case 0x13:
                            return TxpowerEnum.plus_19_dBm;
                        // 0x14 is 20, so input 20 returns plus_20_dBm. In this block the byte, the
                        // member's value and the dBm in the name are the same number.
                        case 0x14:
                            return TxpowerEnum.plus_20_dBm;
                        case 0x15:
                            return TxpowerEnum.plus_21_dBm;
                        case 0x16:
                            return TxpowerEnum.plus_22_dBm;
                        case 0x17:
                            return TxpowerEnum.plus_23_dBm;
                        case 0x18:
                            return TxpowerEnum.plus_24_dBm;
                        case 0x19:
                            return TxpowerEnum.plus_25_dBm;
                        case 0x1a:
                            return TxpowerEnum.plus_26_dBm;
                        case 0x1b:
                            return TxpowerEnum.plus_27_dBm;
                        case 0x1c:
                            return TxpowerEnum.plus_28_dBm;
                        case 0x1d:
                            return TxpowerEnum.plus_29_dBm;
                        // 0x1e is 30, giving plus_30_dBm. It sits exactly 256 above minus_30_dBm's
                        // offset reading, since 226 - 256 = -30 and 30 + 0 = 30.
                        case 0x1e:
                            return TxpowerEnum.plus_30_dBm;
                        case 0x1f:
                            return TxpowerEnum.plus_31_dBm;
                        case 0x20:
                            return TxpowerEnum.plus_32_dBm;
                        case 0x21:
                            return TxpowerEnum.plus_33_dBm;
                        case 0x22:
                            return TxpowerEnum.plus_34_dBm;
                        case 0x23:
                            return TxpowerEnum.plus_35_dBm;
                        case 0x24:
                            return TxpowerEnum.plus_36_dBm;
                        case 0x25:
                            return TxpowerEnum.plus_37_dBm;
                        case 0x26:
                            return TxpowerEnum.plus_38_dBm;
                        case 0x27:
                            return TxpowerEnum.plus_39_dBm;
                        case 0x28:
                            return TxpowerEnum.plus_40_dBm;
                        case 0x29:
                            return TxpowerEnum.plus_41_dBm;
                        case 0x2a:
                            return TxpowerEnum.plus_42_dBm;
                        case 0x2b:
                            return TxpowerEnum.plus_43_dBm;
                        case 0x2c:
                            return TxpowerEnum.plus_44_dBm;
                        case 0x2d:
                            return TxpowerEnum.plus_45_dBm;
                        case 0x2e:
                            return TxpowerEnum.plus_46_dBm;
                        case 0x2f:
                            return TxpowerEnum.plus_47_dBm;
                        // Last hex label: 0x30 is 48 and returns plus_48_dBm. Labels are decimal
                        // again from 49 onward, so the sequence has no gap at the change of
                        // notation.
                        case 0x30:
                            return TxpowerEnum.plus_48_dBm;
                        // First decimal label of the non-negative block; 49 returns plus_49_dBm,
                        // one above the preceding 0x30.
                        case 49:
                            return TxpowerEnum.plus_49_dBm;
                        case 50:
                            return TxpowerEnum.plus_50_dBm;
                        case 51:
                            return TxpowerEnum.plus_51_dBm;
                        case 52:
                            return TxpowerEnum.plus_52_dBm;
                        case 53:
                            return TxpowerEnum.plus_53_dBm;
                        case 54:
                            return TxpowerEnum.plus_54_dBm;
                        case 55:
                            return TxpowerEnum.plus_55_dBm;
                        case 56:
                            return TxpowerEnum.plus_56_dBm;
                        case 57:
                            return TxpowerEnum.plus_57_dBm;
                        case 58:
                            return TxpowerEnum.plus_58_dBm;
                        case 59:
                            return TxpowerEnum.plus_59_dBm;
                        // 60 returns plus_60_dBm. Numeric comparison of two results both taken
                        // from this block, such as this one and plus_20_dBm, matches their power
                        // order.
                        case 60:
                            return TxpowerEnum.plus_60_dBm;
                        case 61:
                            return TxpowerEnum.plus_61_dBm;
                        case 62:
                            return TxpowerEnum.plus_62_dBm;
                        case 63:
                            return TxpowerEnum.plus_63_dBm;
                        case 64:
                            return TxpowerEnum.plus_64_dBm;
                        case 65:
                            return TxpowerEnum.plus_65_dBm;
                        case 66:
                            return TxpowerEnum.plus_66_dBm;
                        case 67:
                            return TxpowerEnum.plus_67_dBm;
                        case 68:
                            return TxpowerEnum.plus_68_dBm;
                        case 69:
                            return TxpowerEnum.plus_69_dBm;
                        case 70:
                            return TxpowerEnum.plus_70_dBm;
                        case 71:
                            return TxpowerEnum.plus_71_dBm;
                        case 72:
                            return TxpowerEnum.plus_72_dBm;
                        case 73:
                            return TxpowerEnum.plus_73_dBm;
                        case 74:
                            return TxpowerEnum.plus_74_dBm;
                        case 75:
                            return TxpowerEnum.plus_75_dBm;
                        case 76:
                            return TxpowerEnum.plus_76_dBm;
                        case 77:
                            return TxpowerEnum.plus_77_dBm;
                        case 78:
                            return TxpowerEnum.plus_78_dBm;
                        case 79:
                            return TxpowerEnum.plus_79_dBm;
                        // 80 returns plus_80_dBm. Its numeric value, 80, is smaller than that of
                        // any negative-level member, which are all 128 or more.
                        case 80:
                            return TxpowerEnum.plus_80_dBm;
                        case 81:
                            return TxpowerEnum.plus_81_dBm;
                        case 82:
                            return TxpowerEnum.plus_82_dBm;
                        case 83:
                            return TxpowerEnum.plus_83_dBm;
                        case 84:
                            return TxpowerEnum.plus_84_dBm;
                        case 85:
                            return TxpowerEnum.plus_85_dBm;
                        case 86:
                            return TxpowerEnum.plus_86_dBm;
                        case 87:
                            return TxpowerEnum.plus_87_dBm;
                        case 88:
                            return TxpowerEnum.plus_88_dBm;
                        case 89:
                            return TxpowerEnum.plus_89_dBm;
                        case 90:
                            return TxpowerEnum.plus_90_dBm;
                        case 91:
                            return TxpowerEnum.plus_91_dBm;
                        case 92:
                            return TxpowerEnum.plus_92_dBm;
                        case 93:
                            return TxpowerEnum.plus_93_dBm;
                        case 94:
                            return TxpowerEnum.plus_94_dBm;
                        case 95:
                            return TxpowerEnum.plus_95_dBm;
                        case 96:
                            return TxpowerEnum.plus_96_dBm;
                        case 97:
                            return TxpowerEnum.plus_97_dBm;
                        case 98:
                            return TxpowerEnum.plus_98_dBm;
                        case 99:
                            return TxpowerEnum.plus_99_dBm;
                        // Three-digit inputs in this block still map one to one with no offset:
                        // 100 returns plus_100_dBm.
                        case 100:
                            return TxpowerEnum.plus_100_dBm;
                        case 101:
                            return TxpowerEnum.plus_101_dBm;
                        case 102:
                            return TxpowerEnum.plus_102_dBm;
                        case 103:
                            return TxpowerEnum.plus_103_dBm;
                        case 104:
                            return TxpowerEnum.plus_104_dBm;
                        case 105:
                            return TxpowerEnum.plus_105_dBm;
                        case 106:
                            return TxpowerEnum.plus_106_dBm;
                        case 107:
                            return TxpowerEnum.plus_107_dBm;
                        case 108:
                            return TxpowerEnum.plus_108_dBm;
                        case 109:
                            return TxpowerEnum.plus_109_dBm;
                        // 110 returns plus_110_dBm. Both blocks together cover every byte value
                        // except one, which the last label below leaves out.
                        case 110:
                            return TxpowerEnum.plus_110_dBm;
                        case 111:
                            return TxpowerEnum.plus_111_dBm;
                        case 112:
                            return TxpowerEnum.plus_112_dBm;
                        case 113:
                            return TxpowerEnum.plus_113_dBm;
                        case 114:
                            return TxpowerEnum.plus_114_dBm;
                        case 115:
                            return TxpowerEnum.plus_115_dBm;
                        case 116:
                            return TxpowerEnum.plus_116_dBm;
                        case 117:
                            return TxpowerEnum.plus_117_dBm;
                        case 118:
                            return TxpowerEnum.plus_118_dBm;
                        case 119:
                            return TxpowerEnum.plus_119_dBm;
                        // 120 returns plus_120_dBm. Six labels remain before the top of the
                        // non-negative block.
                        case 120:
                            return TxpowerEnum.plus_120_dBm;
                        case 121:
                            return TxpowerEnum.plus_121_dBm;
                        case 122:
                            return TxpowerEnum.plus_122_dBm;
                        case 123:
                            return TxpowerEnum.plus_123_dBm;
                        case 124:
                            return TxpowerEnum.plus_124_dBm;
                        case 125:
                            return TxpowerEnum.plus_125_dBm;
                        // Highest label in the non-negative block. The next byte value, 127
                        // (0x7F), has no case and no enum member, so it goes to the default and
                        // returns InvalidTxpowerValue. The levels this method can return therefore
                        // run from -128 to +126 dBm: 128 negative plus 127 non-negative, 255 named
                        // levels in all.
                        case 126:
                            return TxpowerEnum.plus_126_dBm;
                        // Catches 127, every value from 256 up to uint.MaxValue, and any other
                        // number without a label. InvalidTxpowerValue is 0xFFFF, above every byte,
                        // so it never collides with a real level. An input of exactly 0xFFFF also
                        // lands here and returns that same member, so the result alone does not
                        // show whether the input was 65535 or some other unmatched number.
                        default:
                            // Returns the sentinel rather than throwing, so the method raises no
                            // exception for any uint. Callers that need to reject unknown inputs
                            // must compare the result with InvalidTxpowerValue themselves before
                            // using it as a level.
                            return TxpowerEnum.InvalidTxpowerValue;
                    }
                }
            }

            #endregion
		}

		#endregion
    }
}
