/*
 * Converts a raw UInt32 power-level value into a member of TransmitPowerLevelGfskEnum, which is
 * nested inside CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper. The single
 * static method compares its input against 121 fixed constants in turn and returns on the first
 * exact match. Inputs 0x00 through 0x14 give the non-negative dBm members, and inputs 0x9c through
 * 0xff give the negative ones, read as signed bytes. Anything else falls through to
 * InvalidTransmitPowerLevelGfskValue. The method keeps no state, touches no fields and needs no
 * earlier call, so its result depends only on its argument.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
   using System;

   using SELSATRO.Framework;
   using SELSATRO.CYNENIA.BT;


   /// <summary>
   /// CommandComplete_HCI_Command_for_Read_Enhanced_Transmit_Power_Level
   /// </summary>
   public partial class CommandCompleteForReadEnhancedTransmitPowerLevel : PacketBase
   {
      #region Public Method

      public partial class UserFieldsWrapper
      {

                public static partial class TransmitPowerLevelGfskInfo
                {
          /// <summary>
          /// Each accepted input fits in one byte, but the method compares the whole 32-bit value,
          /// with no masking or truncation first. The returned member names a power in whole dBm.
          /// Non-negative levels map directly: value n gives n dBm for n from 0 to 20. Negative
          /// levels follow the signed-byte rule of value minus 256, which gives -100 to -1 dBm. Any
          /// other input yields InvalidTransmitPowerLevelGfskValue rather than an exception.
          /// </summary>
          public static TransmitPowerLevelGfskEnum ValueToTransmitPowerLevelGfsk(UInt32 value)
                    {
                        // Zero is the first case tested and stands for 0 dBm. Every test is an
                        // exact equality against a distinct constant, so the order of the branches
                        // changes only how many comparisons run before a return, not which member
                        // is chosen.
                        if (value == 0x00000000)
                        {
                            // Each return names the enum through its full chain of outer classes.
                            // Because the enum is a member of UserFieldsWrapper, which encloses
                            // this class, the short name TransmitPowerLevelGfskEnum would resolve
                            // to the same type from here.
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_0_dBm;
                        }
                        // From here up to 0x14 the mapping is the identity: the input's numeric
                        // value equals the dBm figure in the returned member's name. For example,
                        // 0x01 returns the 1 dBm member, and 0x03 returns 3 dBm two tests later.
                        if (value == 0x00000001)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_1_dBm;
                        }
                        if (value == 0x00000002)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_2_dBm;
                        }
                        if (value == 0x00000003)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_3_dBm;
                        }
                        if (value == 0x00000004)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_4_dBm;
                        }
                        // Worked trace for input 5: the tests for 0, 1, 2, 3 and 4 fail, and this
                        // one matches on the sixth comparison, returning the 5 dBm member.
                        if (value == 0x00000005)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_5_dBm;
                        }
                        if (value == 0x00000006)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_6_dBm;
                        }
                        if (value == 0x00000007)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_7_dBm;
                        }
                        if (value == 0x00000008)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_8_dBm;
                        }
                        if (value == 0x00000009)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_9_dBm;
                        }
                        // Hex letters start here: 0x0a is decimal 10, so it yields the 10 dBm
                        // member, and 0x0f further down is 15. Reading each constant in decimal
                        // gives the level directly throughout the non-negative range.
                        if (value == 0x0000000a)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_10_dBm;
                        }
                        if (value == 0x0000000b)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_11_dBm;
                        }
                        if (value == 0x0000000c)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_12_dBm;
                        }
                        if (value == 0x0000000d)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_13_dBm;
                        }
                        if (value == 0x0000000e)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_14_dBm;
                        }
                        if (value == 0x0000000f)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_15_dBm;
                        }
                        // 0x10 is decimal 16, not 10, so it returns the 16 dBm member. Anyone
                        // adding or checking cases in this range needs to convert each hex
                        // constant to decimal before comparing it with the member name.
                        if (value == 0x00000010)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_16_dBm;
                        }
                        if (value == 0x00000011)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_17_dBm;
                        }
                        // 0x12 is decimal 18 and returns the 18 dBm member. The 12 dBm member
                        // comes from 0x0c, earlier in the chain.
                        if (value == 0x00000012)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_18_dBm;
                        }
                        if (value == 0x00000013)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_19_dBm;
                        }
                        // 0x14, decimal 20, is the highest non-negative level accepted. Inputs 21
                        // through 155 (0x15 through 0x9b) match no branch, fail every remaining
                        // test and end at the invalid member at the bottom. For example, 0x15 runs
                        // all 121 comparisons before falling through.
                        if (value == 0x00000014)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_20_dBm;
                        }
                        // The negative range starts here. Each constant from 0x9c to 0xff is a
                        // byte with its top bit set, and reading it as a signed 8-bit number
                        // (value minus 256) gives the dBm level. For example, 0x9c is 156, and 156
                        // - 256 = -100, which matches the MINUS_100 member returned below.
                        if (value == 0x0000009c)
                        {
                            // This is the lowest level the method can return. An input of 0x9b
                            // (155) would be -101 by the same rule, but no branch tests it, so
                            // that input yields the invalid member.
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_100_dBm;
                        }
                        if (value == 0x0000009d)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_99_dBm;
                        }
                        if (value == 0x0000009e)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_98_dBm;
                        }
                        if (value == 0x0000009f)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_97_dBm;
                        }
                        // Worked trace: 0xa0 is 160, and 160 - 256 = -96, the MINUS_96 member. An
                        // input of 160 reaches this test after the 21 non-negative tests and the
                        // four tests for 0x9c to 0x9f have failed, so it matches on the 26th
                        // comparison.
                        if (value == 0x000000a0)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_96_dBm;
                        }
                        if (value == 0x000000a1)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_95_dBm;
                        }
                        if (value == 0x000000a2)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_94_dBm;
                        }
                        if (value == 0x000000a3)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_93_dBm;
                        }
                        if (value == 0x000000a4)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_92_dBm;
                        }
                        if (value == 0x000000a5)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_91_dBm;
                        }
                        // 0xa6 is 166, and 166 - 256 = -90. Within this block each step of one in
                        // the input raises the level by one dBm. So the member for any value here
                        // is the value in decimal minus 256.
                        if (value == 0x000000a6)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_90_dBm;
                        }
                        if (value == 0x000000a7)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_89_dBm;
                        }
                        if (value == 0x000000a8)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_88_dBm;
                        }
                        if (value == 0x000000a9)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_87_dBm;
                        }
                        if (value == 0x000000aa)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_86_dBm;
                        }
                        if (value == 0x000000ab)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_85_dBm;
                        }
                        if (value == 0x000000ac)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_84_dBm;
                        }
                        // 0xad is 173, which gives -83 dBm. The constants are compared as UInt32,
                        // so the sign-extended 32-bit form of -83 (0xffffffad) does not equal 0xad
                        // and does not reach this return. Only the bare byte value does.
                        if (value == 0x000000ad)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_83_dBm;
                        }
                        if (value == 0x000000ae)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_82_dBm;
                        }
                        if (value == 0x000000af)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_81_dBm;
                        }
                        if (value == 0x000000b0)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_80_dBm;
                        }
                        // 0xb1 is 177, and 177 - 256 = -79, so the MINUS_79 member is returned.
                        if (value == 0x000000b1)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_79_dBm;
                        }
                        if (value == 0x000000b2)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_78_dBm;
                        }
                        if (value == 0x000000b3)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_77_dBm;
                        }
                        // 0xb4 is 180, and 180 - 256 = -76. Negative-range cases appear in
                        // ascending order of raw value, which is also ascending order of dBm. A
                        // missing or repeated case would therefore show up as a break in the
                        // one-dBm step between neighbouring returns.
                        if (value == 0x000000b4)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_76_dBm;
                        }
                        if (value == 0x000000b5)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_75_dBm;
                        }
                        if (value == 0x000000b6)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_74_dBm;
                        }
                        if (value == 0x000000b7)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_73_dBm;
                        }
                        if (value == 0x000000b8)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_72_dBm;
                        }
                        if (value == 0x000000b9)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_71_dBm;
                        }
                        if (value == 0x000000ba)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_70_dBm;
                        }
                        if (value == 0x000000bb)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_69_dBm;
                        }
                        // 0xbc is 188, so the result is -68 dBm. An input here has already been
                        // compared against the 21 non-negative constants and the 32 negative ones
                        // from 0x9c through 0xbb, so it matches on the 54th comparison.
                        if (value == 0x000000bc)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_68_dBm;
                        }
                        if (value == 0x000000bd)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_67_dBm;
                        }
                        if (value == 0x000000be)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_66_dBm;
                        }
                        if (value == 0x000000bf)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_65_dBm;
                        }
                        if (value == 0x000000c0)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_64_dBm;
                        }
                        if (value == 0x000000c1)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_63_dBm;
                        }
                        if (value == 0x000000c2)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_62_dBm;
                        }
                        if (value == 0x000000c3)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_61_dBm;
                        }
                        // 0xc4 is 196, and 196 - 256 = -60. Each constant appears in exactly one
                        // branch and each member name in exactly one return, so this member comes
                        // from no other input.
                        if (value == 0x000000c4)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_60_dBm;
                        }
                        if (value == 0x000000c5)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_59_dBm;
                        }
                        if (value == 0x000000c6)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_58_dBm;
                        }
                        if (value == 0x000000c7)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_57_dBm;
                        }
                        if (value == 0x000000c8)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_56_dBm;
                        }
                        if (value == 0x000000c9)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_55_dBm;
                        }
                        if (value == 0x000000ca)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_54_dBm;
                        }
                        if (value == 0x000000cb)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_53_dBm;
                        }
                        if (value == 0x000000cc)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_52_dBm;
                        }
                        if (value == 0x000000cd)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_51_dBm;
                        }
                        // 0xce is 206, and 206 - 256 = -50, the midpoint of the negative block.
                        // That block holds 100 consecutive values from 0x9c to 0xff.
                        if (value == 0x000000ce)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_50_dBm;
                        }
                        if (value == 0x000000cf)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_49_dBm;
                        }
                        if (value == 0x000000d0)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_48_dBm;
                        }
                        if (value == 0x000000d1)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_47_dBm;
                        }
                        // 0xd2 is 210, which gives the MINUS_46 member after 21 + 54 failed
                        // comparisons.
                        if (value == 0x000000d2)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_46_dBm;
                        }
                        if (value == 0x000000d3)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_45_dBm;
                        }
                        if (value == 0x000000d4)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_44_dBm;
                        }
                        if (value == 0x000000d5)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_43_dBm;
                        }
                        if (value == 0x000000d6)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_42_dBm;
                        }
                        if (value == 0x000000d7)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_41_dBm;
                        }
                        // 0xd8 is 216, which gives -40 dBm. To find the raw value that produces a
                        // given member, reverse the rule: add 256 to a negative dBm figure, or use
                        // a non-negative figure as it stands. For example, -40 + 256 = 216.
                        if (value == 0x000000d8)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_40_dBm;
                        }
                        if (value == 0x000000d9)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_39_dBm;
                        }
                        if (value == 0x000000da)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_38_dBm;
                        }
                        if (value == 0x000000db)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_37_dBm;
                        }
                        if (value == 0x000000dc)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_36_dBm;
                        }
                        if (value == 0x000000dd)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_35_dBm;
                        }
                        if (value == 0x000000de)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_34_dBm;
                        }
                        if (value == 0x000000df)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_33_dBm;
                        }
                        if (value == 0x000000e0)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_32_dBm;
                        }
                        if (value == 0x000000e1)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_31_dBm;
                        }
                        // 0xe2 is 226, and 226 - 256 = -30. The cost grows with position: 70
                        // negative constants come before this one, so this input matches on the
                        // 92nd comparison.
                        if (value == 0x000000e2)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_30_dBm;
                        }
                        if (value == 0x000000e3)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_29_dBm;
                        }
                        if (value == 0x000000e4)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_28_dBm;
                        }
                        if (value == 0x000000e5)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_27_dBm;
                        }
                        if (value == 0x000000e6)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_26_dBm;
                        }
                        if (value == 0x000000e7)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_25_dBm;
                        }
                        if (value == 0x000000e8)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_24_dBm;
                        }
                        if (value == 0x000000e9)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_23_dBm;
                        }
                        if (value == 0x000000ea)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_22_dBm;
                        }
                        if (value == 0x000000eb)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_21_dBm;
                        }
                        // 0xec is 236, which gives -20 dBm. The returned member is a fixed enum
                        // constant, so no subtraction happens at run time. The minus-256 rule only
                        // explains how the table's constants line up with the member names.
                        if (value == 0x000000ec)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_20_dBm;
                        }
                        if (value == 0x000000ed)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_19_dBm;
                        }
                        if (value == 0x000000ee)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_18_dBm;
                        }
                        if (value == 0x000000ef)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_17_dBm;
                        }
                        // 0xf0 is 240, and 240 - 256 = -16, so the MINUS_16 member is returned.
                        if (value == 0x000000f0)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_16_dBm;
                        }
                        if (value == 0x000000f1)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_15_dBm;
                        }
                        if (value == 0x000000f2)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_14_dBm;
                        }
                        if (value == 0x000000f3)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_13_dBm;
                        }
                        if (value == 0x000000f4)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_12_dBm;
                        }
                        if (value == 0x000000f5)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_11_dBm;
                        }
                        // 0xf6 is 246, and 246 - 256 = -10. Ten more branches remain in the chain
                        // before the fallback.
                        if (value == 0x000000f6)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_10_dBm;
                        }
                        if (value == 0x000000f7)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_9_dBm;
                        }
                        if (value == 0x000000f8)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_8_dBm;
                        }
                        if (value == 0x000000f9)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_7_dBm;
                        }
                        // 0xfa is 250, which gives -6 dBm by the same signed-byte reading.
                        if (value == 0x000000fa)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_6_dBm;
                        }
                        if (value == 0x000000fb)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_5_dBm;
                        }
                        if (value == 0x000000fc)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_4_dBm;
                        }
                        if (value == 0x000000fd)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_3_dBm;
                        }
                        // 0xfe is 254, which gives -2 dBm. It is the second-to-last constant in
                        // the chain.
                        if (value == 0x000000fe)
                        {
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_2_dBm;
                        }
                        // 0xff, the largest value one byte can hold, is 255 and reads as -1 as a
                        // signed byte. It is the last constant tested. Any input above 0xff, such
                        // as 0x100, fails every comparison, including this one.
                        if (value == 0x000000ff)
                        {
                            // Returns the -1 dBm member, the highest negative level. There is no
                            // separate case for negative zero, because 0 dBm comes only from input
                            // 0 at the top of the chain.
                            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_1_dBm;
                        }

            // This is the fallback for every input that matched none of the 121 constants: 21
            // through 155, and every value above 255. Because the method returns a designated enum
            // member instead of throwing, a caller can decode any UInt32 without a try block. A
            // caller that must reject bad input has to compare the result with
            // InvalidTransmitPowerLevelGfskValue before treating it as a real power level.
            return CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelGfskEnum.InvalidTransmitPowerLevelGfskValue;
                    }

                    }
  
                  
      }
      #endregion
   }
}
