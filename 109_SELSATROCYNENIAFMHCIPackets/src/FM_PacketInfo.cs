/*
 * Converts between raw 32-bit codes and three enumerations (mute mode, signal threshold, default
 * data mode), and renders them as readable text. Each of the three static classes follows one
 * pattern: ValueTo… decodes a number into an enum member, …ToValue encodes a member back into its
 * number, …ToString gives the label for one member, and …ToDescription lists every accepted code
 * with its label, one per line. A code missing from a table decodes to that enum's Invalid…
 * member, and that member encodes to 0xFFFFFFFF, so a bad code that is decoded and then re-encoded
 * comes back as 0xFFFFFFFF rather than its original number. No class holds state, so the methods
 * can be called in any order.
 */
using System;
using System.Text;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
	/// <summary>
	/// Mute mode table with four codes, 0x0 to 0x3. The same pairs are repeated in all four methods
	/// below, so they must be edited together to keep decoding, encoding and the text listing in
	/// agreement.
	/// </summary>
	public static class MuteModeInfo
	{
		/// <summary>
		/// Decodes by exact match. For example, 0x2 gives MUTE_ONLY_RIGHT, while 0x4 or any larger
		/// code falls to the default branch; the parameter is unsigned, so there is no negative
		/// case.
		/// </summary>
		public static MuteModeEnum ValueToMuteMode(UInt32 value)
		{
			switch (value)
			{
				case 0x0:		return MuteModeEnum.UNMUTE_BOTH;
				case 0x1:		return MuteModeEnum.MUTE_ONLY_LEFT;
				case 0x2:		return MuteModeEnum.MUTE_ONLY_RIGHT;
				case 0x3:		return MuteModeEnum.MUTE_BOTH;
				// An unknown code does not throw. Callers must compare the result with
				// InvalidMuteModeValue themselves to detect bad input.
				default:		return MuteModeEnum.InvalidMuteModeValue;
			}
		}

		/// <summary>
		/// Inverse of ValueToMuteMode for the four valid members: MUTE_BOTH encodes to 0x3, and
		/// ValueToMuteMode(0x3) gives MUTE_BOTH again.
		/// </summary>
		public static UInt32 MuteModeToValue(MuteModeEnum enumItem)
		{
			switch (enumItem)
			{
				case MuteModeEnum.UNMUTE_BOTH:		return 0x0;
				case MuteModeEnum.MUTE_ONLY_LEFT:	return 0x1;
				case MuteModeEnum.MUTE_ONLY_RIGHT:	return 0x2;
				case MuteModeEnum.MUTE_BOTH:		return 0x3;
				// 0xFFFFFFFF is UInt32.MaxValue, which matches no decoder case, so passing it back
				// through ValueToMuteMode yields InvalidMuteModeValue. This branch covers the
				// Invalid member and any other integer cast into the enum.
				default:							return 0xFFFFFFFF;
			}
		}

		/// <summary>
		/// Returns the sentence for one member. It matches the text after "=" in
		/// MuteModeToDescription, so a wording change has to be made in both places.
		/// </summary>
		public static String MuteModeToString(MuteModeEnum enumItem)
		{
			switch (enumItem)
			{
				case MuteModeEnum.UNMUTE_BOTH:		return "Unmute both audio channels";
				case MuteModeEnum.MUTE_ONLY_LEFT:	return "Mute only the left audio channel";
				case MuteModeEnum.MUTE_ONLY_RIGHT:	return "Mute only the right audio channel";
				case MuteModeEnum.MUTE_BOTH:		return "Mute both audio channels";
				// Used for InvalidMuteModeValue and for any enum value without a case above; it
				// returns fixed text instead of throwing.
				default:							return "Invalid MuteMode Value";
			}
		}

		/// <summary>
		/// Takes no argument and lists every accepted code with its meaning, in ascending code
		/// order.
		/// </summary>
		public static String MuteModeToDescription()
		{
			// Each AppendLine ends its entry with Environment.NewLine, so the result holds four
			// lines and ends with a line break.
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("0x0 = Unmute both audio channels");
			sb.AppendLine("0x1 = Mute only the left audio channel");
			sb.AppendLine("0x2 = Mute only the right audio channel");
			sb.AppendLine("0x3 = Mute both audio channels");
			return sb.ToString();
		}
	}

	/// <summary>
	/// Signal threshold table with five codes, 0x0 to 0x4. It uses the same decode, encode, label
	/// and listing pattern as the mute mode table.
	/// </summary>
	public static class SignalThresholdInfo
	{
		/// <summary>
		/// For example, 0x3 decodes to STRONG_ACCEPTABLE, and 0x5 or anything above it decodes to
		/// InvalidSignalThresholdValue.
		/// </summary>
		public static SignalThresholdEnum ValueToSignalThreshold(UInt32 value)
		{
			switch (value)
			{
				case 0x0:		return SignalThresholdEnum.VERY_WEAK_ACCEPTABLE;
				case 0x1:		return SignalThresholdEnum.RELATIVELY_WEAK_ACCEPTABLE;
				case 0x2:		return SignalThresholdEnum.WEAK_ACCEPTABLE;
				case 0x3:		return SignalThresholdEnum.STRONG_ACCEPTABLE;
				case 0x4:		return SignalThresholdEnum.VERY_STRONG_ACCEPTABLE;
				default:		return SignalThresholdEnum.InvalidSignalThresholdValue;
			}
		}

		/// <summary>
		/// Inverse of ValueToSignalThreshold for the five valid members; for example,
		/// WEAK_ACCEPTABLE encodes to 0x2 and decodes back from it.
		/// </summary>
		public static UInt32 SignalThresholdToValue(SignalThresholdEnum enumItem)
		{
			switch (enumItem)
			{
				case SignalThresholdEnum.VERY_WEAK_ACCEPTABLE:			return 0x0;
				case SignalThresholdEnum.RELATIVELY_WEAK_ACCEPTABLE:	return 0x1;
				case SignalThresholdEnum.WEAK_ACCEPTABLE:				return 0x2;
				case SignalThresholdEnum.STRONG_ACCEPTABLE:				return 0x3;
				case SignalThresholdEnum.VERY_STRONG_ACCEPTABLE:		return 0x4;
				// Same marker as the mute mode encoder. A decoded invalid code such as 0x9
				// re-encodes as 0xFFFFFFFF rather than 0x9.
				default:												return 0xFFFFFFFF;
			}
		}

        /// <summary>
        /// Each label is the same sentence that follows "=" in SignalThresholdToDescription, so the
        /// two methods must change together.
        /// </summary>
        public static String SignalThresholdToString(SignalThresholdEnum enumItem)
        {
            switch (enumItem)
            {
                case SignalThresholdEnum.VERY_WEAK_ACCEPTABLE:          return "FM driver will consider stations with a very weak signal level to be acceptable";
                case SignalThresholdEnum.RELATIVELY_WEAK_ACCEPTABLE:    return "FM driver will consider stations with a relatively weak signal level to be acceptable";
                case SignalThresholdEnum.WEAK_ACCEPTABLE:               return "FM driver will consider stations with a weak signal level to be acceptable";
                case SignalThresholdEnum.STRONG_ACCEPTABLE:             return "FM driver will consider stations with a strong signal level to be acceptable";
                case SignalThresholdEnum.VERY_STRONG_ACCEPTABLE:        return "FM driver will consider stations with a very strong signal level to be acceptable";
                // Reached by InvalidSignalThresholdValue and by any integer cast into the enum
                // that matches no listed member.
                default:                                                return "Invalid SignalThreshold Value";
            }
        }

		/// <summary>
		/// Lists the five codes in ascending order, one line each, with a trailing line break after
		/// the last entry.
		/// </summary>
		public static String SignalThresholdToDescription()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("0x0 = FM driver will consider stations with a very weak signal level to be acceptable");
			sb.AppendLine("0x1 = FM driver will consider stations with a relatively weak signal level to be acceptable");
			sb.AppendLine("0x2 = FM driver will consider stations with a weak signal level to be acceptable");
			sb.AppendLine("0x3 = FM driver will consider stations with a strong signal level to be acceptable");
			sb.AppendLine("0x4 = FM driver will consider stations with a very strong signal level to be acceptable");
			return sb.ToString();
		}
	}

	/// <summary>
	/// Default data mode table. Its codes run from 0x0 to 0x40 with gaps, so a value inside that
	/// span can still be invalid.
	/// </summary>
	public static class DefaultDataModeInfo
	{
		/// <summary>
		/// Decodes by exact match against the listed codes. For example, 0x20 gives CAL_DAT_0,
		/// while 0x1C, which sits between CHIPID at 0x1B and CAL_DAT_0 at 0x20, has no case and
		/// falls to the default branch; any code above 0x40 is invalid too.
		/// </summary>
		public static DefaultDataModeEnum ValueToDefaultDataMode(UInt32 value)
		{
			switch (value)
			{
				case 0x0:		return DefaultDataModeEnum.CUSTOM;
				case 0x1:		return DefaultDataModeEnum.RDS_PS_0;
				case 0x2:		return DefaultDataModeEnum.RDS_PS_1;
				case 0x3:		return DefaultDataModeEnum.RDS_PS_2;
				case 0x4:		return DefaultDataModeEnum.RDS_PS_3;
				case 0x5:		return DefaultDataModeEnum.RDS_PS_4;
				case 0x6:		return DefaultDataModeEnum.RDS_PS_5;
				case 0x7:		return DefaultDataModeEnum.RDS_PS_6;
				case 0x8:		return DefaultDataModeEnum.RDS_RT_0;
				case 0x9:		return DefaultDataModeEnum.RDS_RT_1;
				case 0xA:		return DefaultDataModeEnum.RDS_RT_2;
				case 0xB:		return DefaultDataModeEnum.RDS_RT_3;
				case 0xC:		return DefaultDataModeEnum.RDS_RT_4;
				case 0xD:		return DefaultDataModeEnum.RDS_CONFIG;
				case 0xE:		return DefaultDataModeEnum.RX_CONFIG;
				case 0xF:		return DefaultDataModeEnum.RX_TIMERS;
				case 0x10:		return DefaultDataModeEnum.RDS_TX_GROUPS;
				case 0x11:		return DefaultDataModeEnum.RDS_COUNT_0;
				case 0x12:		return DefaultDataModeEnum.RDS_COUNT_1;
				case 0x13:		return DefaultDataModeEnum.RDS_COUNT_2;
				case 0x14:		return DefaultDataModeEnum.RADIO_CONFIG;
				case 0x15:		return DefaultDataModeEnum.RX_CONFIG;
				case 0x16:		return DefaultDataModeEnum.RX_TIMERS;
				case 0x17:		return DefaultDataModeEnum.RX_STATIONS_0;
				case 0x18:		return DefaultDataModeEnum.RX_STATIONS_1;
				case 0x19:		return DefaultDataModeEnum.INT_CTRL;
				case 0x1A:		return DefaultDataModeEnum.ERROR;
				case 0x1B:		return DefaultDataModeEnum.CHIPID;
				// This block starts after the unused run 0x1C to 0x1F. A new code placed in a gap
				// needs matching entries in the encoder, the label method and the description
				// listing.
				case 0x20:		return DefaultDataModeEnum.CAL_DAT_0;
				case 0x21:		return DefaultDataModeEnum.CAL_DAT_1;
				case 0x22:		return DefaultDataModeEnum.CAL_DAT_2;
				case 0x23:		return DefaultDataModeEnum.CAL_DAT_3;
				case 0x24:		return DefaultDataModeEnum.CAL_CFG_0;
				case 0x25:		return DefaultDataModeEnum.CAL_CFG_1;
				case 0x26:		return DefaultDataModeEnum.DIG_INTF_0;
				case 0x27:		return DefaultDataModeEnum.DIG_INTF_1;
				case 0x28:		return DefaultDataModeEnum.DIG_AGC_0;
				case 0x29:		return DefaultDataModeEnum.DIG_AGC_1;
				case 0x2A:		return DefaultDataModeEnum.DIG_AGC_2;
				case 0x2B:		return DefaultDataModeEnum.DIG_AUDIO_0;
				case 0x2C:		return DefaultDataModeEnum.DIG_AUDIO_1;
				case 0x2E:		return DefaultDataModeEnum.DIG_AUDIO_3;
				case 0x30:		return DefaultDataModeEnum.DIG_RXRDS_0;
				case 0x31:		return DefaultDataModeEnum.DIG_DCC;
				case 0x32:		return DefaultDataModeEnum.DIG_SPUR;
				case 0x33:		return DefaultDataModeEnum.DIG_PILOT;
				case 0x34:		return DefaultDataModeEnum.DIG_RX;
				case 0x35:		return DefaultDataModeEnum.DIG_INTF_2;
				case 0x36:		return DefaultDataModeEnum.DIG_INTF_3;
				case 0x37:		return DefaultDataModeEnum.DIG_TX_0;
				case 0x38:		return DefaultDataModeEnum.DIG_TX_1;
				case 0x39:		return DefaultDataModeEnum.DIG_RXRDS_1;
				case 0x3A:		return DefaultDataModeEnum.RDS_CUSTOM;
				case 0x3B:		return DefaultDataModeEnum.CLK_SPUR;
				case 0x3C:		return DefaultDataModeEnum.PHY_CONFIG;
				case 0x3D:		return DefaultDataModeEnum.PHY_TXBLOCK;
				case 0x3E:		return DefaultDataModeEnum.PHY_TCB;
				case 0x3F:		return DefaultDataModeEnum.EXT_MODE;
				case 0x40:		return DefaultDataModeEnum.LOG;
				// Unlisted codes return InvalidDefaultDataModeValue rather than throwing, so
				// callers must check for it.
				default:		return DefaultDataModeEnum.InvalidDefaultDataModeValue;
			}
		}

		/// <summary>
		/// Encodes a member back to its code. For example, DIG_PILOT gives 0x33 and LOG gives 0x40,
		/// the highest code in the table.
		/// </summary>
		public static UInt32 DefaultDataModeToValue(DefaultDataModeEnum enumItem)
		{
			switch (enumItem)
			{
				case DefaultDataModeEnum.CUSTOM:				return 0x0;
				case DefaultDataModeEnum.RDS_PS_0:				return 0x1;
				case DefaultDataModeEnum.RDS_PS_1:				return 0x2;
				case DefaultDataModeEnum.RDS_PS_2:				return 0x3;
				case DefaultDataModeEnum.RDS_PS_3:				return 0x4;
				case DefaultDataModeEnum.RDS_PS_4:				return 0x5;
				case DefaultDataModeEnum.RDS_PS_5:				return 0x6;
				case DefaultDataModeEnum.RDS_PS_6:				return 0x7;
				case DefaultDataModeEnum.RDS_RT_0:				return 0x8;
				case DefaultDataModeEnum.RDS_RT_1:				return 0x9;
				case DefaultDataModeEnum.RDS_RT_2:				return 0xA;
				case DefaultDataModeEnum.RDS_RT_3:				return 0xB;
				case DefaultDataModeEnum.RDS_RT_4:				return 0xC;
				case DefaultDataModeEnum.RDS_CONFIG:			return 0xD;
				case DefaultDataModeEnum.RX_CONFIG:				return 0xE;
				case DefaultDataModeEnum.RX_TIMERS:				return 0xF;
				case DefaultDataModeEnum.RDS_TX_GROUPS:			return 0x10;
				case DefaultDataModeEnum.RDS_COUNT_0:			return 0x11;
				case DefaultDataModeEnum.RDS_COUNT_1:			return 0x12;
				case DefaultDataModeEnum.RDS_COUNT_2:			return 0x13;
				case DefaultDataModeEnum.RADIO_CONFIG:			return 0x14;
				case DefaultDataModeEnum.RX_STATIONS_0:			return 0x17;
				case DefaultDataModeEnum.RX_STATIONS_1:			return 0x18;
				case DefaultDataModeEnum.INT_CTRL:				return 0x19;
				case DefaultDataModeEnum.ERROR:					return 0x1A;
				case DefaultDataModeEnum.CHIPID:				return 0x1B;
				case DefaultDataModeEnum.CAL_DAT_0:				return 0x20;
				case DefaultDataModeEnum.CAL_DAT_1:				return 0x21;
				case DefaultDataModeEnum.CAL_DAT_2:				return 0x22;
				case DefaultDataModeEnum.CAL_DAT_3:				return 0x23;
				case DefaultDataModeEnum.CAL_CFG_0:				return 0x24;
				case DefaultDataModeEnum.CAL_CFG_1:				return 0x25;
				case DefaultDataModeEnum.DIG_INTF_0:			return 0x26;
				case DefaultDataModeEnum.DIG_INTF_1:			return 0x27;
				case DefaultDataModeEnum.DIG_AGC_0:				return 0x28;
				case DefaultDataModeEnum.DIG_AGC_1:				return 0x29;
				case DefaultDataModeEnum.DIG_AGC_2:				return 0x2A;
				case DefaultDataModeEnum.DIG_AUDIO_0:			return 0x2B;
				case DefaultDataModeEnum.DIG_AUDIO_1:			return 0x2C;
				case DefaultDataModeEnum.DIG_AUDIO_3:			return 0x2E;
				case DefaultDataModeEnum.DIG_RXRDS_0:			return 0x30;
				case DefaultDataModeEnum.DIG_DCC:				return 0x31;
				case DefaultDataModeEnum.DIG_SPUR:				return 0x32;
				case DefaultDataModeEnum.DIG_PILOT:				return 0x33;
				case DefaultDataModeEnum.DIG_RX:				return 0x34;
				case DefaultDataModeEnum.DIG_INTF_2:			return 0x35;
				case DefaultDataModeEnum.DIG_INTF_3:			return 0x36;
				case DefaultDataModeEnum.DIG_TX_0:				return 0x37;
				case DefaultDataModeEnum.DIG_TX_1:				return 0x38;
				case DefaultDataModeEnum.DIG_RXRDS_1:			return 0x39;
				case DefaultDataModeEnum.RDS_CUSTOM:			return 0x3A;
				case DefaultDataModeEnum.CLK_SPUR:				return 0x3B;
				case DefaultDataModeEnum.PHY_CONFIG:			return 0x3C;
				case DefaultDataModeEnum.PHY_TXBLOCK:			return 0x3D;
				case DefaultDataModeEnum.PHY_TCB:				return 0x3E;
				case DefaultDataModeEnum.EXT_MODE:				return 0x3F;
				case DefaultDataModeEnum.LOG:					return 0x40;
				// UInt32.MaxValue lies past 0x40, so re-decoding it through ValueToDefaultDataMode
				// returns InvalidDefaultDataModeValue.
				default:										return 0xFFFFFFFF;
			}
		}

        /// <summary>
        /// Each label is the member's own name written out as a literal rather than produced by the
        /// enum's ToString, so renaming a member does not change the text returned here.
        /// </summary>
        public static String DefaultDataModeToString(DefaultDataModeEnum enumItem)
        {
            switch (enumItem)
            {
                case DefaultDataModeEnum.CUSTOM:                return "CUSTOM";
                case DefaultDataModeEnum.RDS_PS_0:              return "RDS_PS_0";
                case DefaultDataModeEnum.RDS_PS_1:              return "RDS_PS_1";
                case DefaultDataModeEnum.RDS_PS_2:              return "RDS_PS_2";
                case DefaultDataModeEnum.RDS_PS_3:              return "RDS_PS_3";
                case DefaultDataModeEnum.RDS_PS_4:              return "RDS_PS_4";
                case DefaultDataModeEnum.RDS_PS_5:              return "RDS_PS_5";
                case DefaultDataModeEnum.RDS_PS_6:              return "RDS_PS_6";
                case DefaultDataModeEnum.RDS_RT_0:              return "RDS_RT_0";
                case DefaultDataModeEnum.RDS_RT_1:              return "RDS_RT_1";
                case DefaultDataModeEnum.RDS_RT_2:              return "RDS_RT_2";
                case DefaultDataModeEnum.RDS_RT_3:              return "RDS_RT_3";
                case DefaultDataModeEnum.RDS_RT_4:              return "RDS_RT_4";
                case DefaultDataModeEnum.RDS_CONFIG:            return "RDS_CONFIG";
                case DefaultDataModeEnum.RX_CONFIG:             return "RX_CONFIG";
                case DefaultDataModeEnum.RX_TIMERS:             return "RX_TIMERS";
                case DefaultDataModeEnum.RDS_TX_GROUPS:         return "RDS_TX_GROUPS";
                case DefaultDataModeEnum.RDS_COUNT_0:           return "RDS_COUNT_0";
                case DefaultDataModeEnum.RDS_COUNT_1:           return "RDS_COUNT_1";
                case DefaultDataModeEnum.RDS_COUNT_2:           return "RDS_COUNT_2";
                case DefaultDataModeEnum.RADIO_CONFIG:          return "RADIO_CONFIG";
                case DefaultDataModeEnum.RX_STATIONS_0:         return "RX_STATIONS_0";
                case DefaultDataModeEnum.RX_STATIONS_1:         return "RX_STATIONS_1";
                case DefaultDataModeEnum.INT_CTRL:              return "INT_CTRL";
                case DefaultDataModeEnum.ERROR:                 return "ERROR";
                case DefaultDataModeEnum.CHIPID:                return "CHIPID";
                case DefaultDataModeEnum.CAL_DAT_0:             return "CAL_DAT_0";
                case DefaultDataModeEnum.CAL_DAT_1:             return "CAL_DAT_1";
                case DefaultDataModeEnum.CAL_DAT_2:             return "CAL_DAT_2";
                case DefaultDataModeEnum.CAL_DAT_3:             return "CAL_DAT_3";
                case DefaultDataModeEnum.CAL_CFG_0:             return "CAL_CFG_0";
                case DefaultDataModeEnum.CAL_CFG_1:             return "CAL_CFG_1";
                case DefaultDataModeEnum.DIG_INTF_0:            return "DIG_INTF_0";
                case DefaultDataModeEnum.DIG_INTF_1:            return "DIG_INTF_1";
                case DefaultDataModeEnum.DIG_AGC_0:             return "DIG_AGC_0";
                case DefaultDataModeEnum.DIG_AGC_1:             return "DIG_AGC_1";
                case DefaultDataModeEnum.DIG_AGC_2:             return "DIG_AGC_2";
                case DefaultDataModeEnum.DIG_AUDIO_0:           return "DIG_AUDIO_0";
                case DefaultDataModeEnum.DIG_AUDIO_1:           return "DIG_AUDIO_1";
                case DefaultDataModeEnum.DIG_AUDIO_3:           return "DIG_AUDIO_3";
                case DefaultDataModeEnum.DIG_RXRDS_0:           return "DIG_RXRDS_0";
                case DefaultDataModeEnum.DIG_DCC:               return "DIG_DCC";
                case DefaultDataModeEnum.DIG_SPUR:              return "DIG_SPUR";
                case DefaultDataModeEnum.DIG_PILOT:             return "DIG_PILOT";
                case DefaultDataModeEnum.DIG_RX:                return "DIG_RX";
                case DefaultDataModeEnum.DIG_INTF_2:            return "DIG_INTF_2";
                case DefaultDataModeEnum.DIG_INTF_3:            return "DIG_INTF_3";
                case DefaultDataModeEnum.DIG_TX_0:              return "DIG_TX_0";
                case DefaultDataModeEnum.DIG_TX_1:              return "DIG_TX_1";
                case DefaultDataModeEnum.DIG_RXRDS_1:           return "DIG_RXRDS_1";
                case DefaultDataModeEnum.RDS_CUSTOM:            return "RDS_CUSTOM";
                case DefaultDataModeEnum.CLK_SPUR:              return "CLK_SPUR";
                case DefaultDataModeEnum.PHY_CONFIG:            return "PHY_CONFIG";
                case DefaultDataModeEnum.PHY_TXBLOCK:           return "PHY_TXBLOCK";
                case DefaultDataModeEnum.PHY_TCB:               return "PHY_TCB";
                case DefaultDataModeEnum.EXT_MODE:              return "EXT_MODE";
                case DefaultDataModeEnum.LOG:                   return "LOG";
                // Covers InvalidDefaultDataModeValue and any enum value that has no case in this
                // switch.
                default:                                        return "Invalid DefaultDataMode Value";
            }
        }

		/// <summary>
		/// Lists the codes in ascending hex order with the same labels as DefaultDataModeToString.
		/// Codes with no decoder case, such as 0x1C, do not appear.
		/// </summary>
		public static String DefaultDataModeToDescription()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("0x0 = CUSTOM");
			sb.AppendLine("0x1 = RDS_PS_0");
			sb.AppendLine("0x2 = RDS_PS_1");
			sb.AppendLine("0x3 = RDS_PS_2");
			sb.AppendLine("0x4 = RDS_PS_3");
			sb.AppendLine("0x5 = RDS_PS_4");
			sb.AppendLine("0x6 = RDS_PS_5");
			sb.AppendLine("0x7 = RDS_PS_6");
			sb.AppendLine("0x8 = RDS_RT_0");
			sb.AppendLine("0x9 = RDS_RT_1");
			sb.AppendLine("0xA = RDS_RT_2");
			sb.AppendLine("0xB = RDS_RT_3");
			sb.AppendLine("0xC = RDS_RT_4");
			sb.AppendLine("0xD = RDS_CONFIG");
			sb.AppendLine("0xE = RX_CONFIG");
			sb.AppendLine("0xF = RX_TIMERS");
			sb.AppendLine("0x10 = RDS_TX_GROUPS");
			sb.AppendLine("0x11 = RDS_COUNT_0");
			sb.AppendLine("0x12 = RDS_COUNT_1");
			sb.AppendLine("0x13 = RDS_COUNT_2");
			sb.AppendLine("0x14 = RADIO_CONFIG");
			sb.AppendLine("0x15 = RX_CONFIG");
			sb.AppendLine("0x16 = RX_TIMERS");
			sb.AppendLine("0x17 = RX_STATIONS_0");
			sb.AppendLine("0x18 = RX_STATIONS_1");
			sb.AppendLine("0x19 = INT_CTRL");
			sb.AppendLine("0x1A = ERROR");
			sb.AppendLine("0x1B = CHIPID");
			sb.AppendLine("0x20 = CAL_DAT_0");
			sb.AppendLine("0x21 = CAL_DAT_1");
			sb.AppendLine("0x22 = CAL_DAT_2");
			sb.AppendLine("0x23 = CAL_DAT_3");
			sb.AppendLine("0x24 = CAL_CFG_0");
			sb.AppendLine("0x25 = CAL_CFG_1");
			sb.AppendLine("0x26 = DIG_INTF_0");
			sb.AppendLine("0x27 = DIG_INTF_1");
			sb.AppendLine("0x28 = DIG_AGC_0");
			sb.AppendLine("0x29 = DIG_AGC_1");
			sb.AppendLine("0x2A = DIG_AGC_2");
			sb.AppendLine("0x2B = DIG_AUDIO_0");
			sb.AppendLine("0x2C = DIG_AUDIO_1");
			sb.AppendLine("0x2E = DIG_AUDIO_3");
			sb.AppendLine("0x30 = DIG_RXRDS_0");
			sb.AppendLine("0x31 = DIG_DCC");
			sb.AppendLine("0x32 = DIG_SPUR");
			sb.AppendLine("0x33 = DIG_PILOT");
			sb.AppendLine("0x34 = DIG_RX");
			sb.AppendLine("0x35 = DIG_INTF_2");
			sb.AppendLine("0x36 = DIG_INTF_3");
			sb.AppendLine("0x37 = DIG_TX_0");
			sb.AppendLine("0x38 = DIG_TX_1");
			sb.AppendLine("0x39 = DIG_RXRDS_1");
			sb.AppendLine("0x3A = RDS_CUSTOM");
			sb.AppendLine("0x3B = CLK_SPUR");
			sb.AppendLine("0x3C = PHY_CONFIG");
			sb.AppendLine("0x3D = PHY_TXBLOCK");
			sb.AppendLine("0x3E = PHY_TCB");
			sb.AppendLine("0x3F = EXT_MODE");
			sb.AppendLine("0x40 = LOG");
			// The result ends with a line break after the LOG entry, so text appended by a caller
			// starts on a new line.
			return sb.ToString();
		}
	}
}
