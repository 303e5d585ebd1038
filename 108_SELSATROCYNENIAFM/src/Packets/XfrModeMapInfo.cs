/*
 * Translates between raw numeric transfer-mode codes and XfrModeMapEnum members, and turns those
 * members and the whole code table into text. One method maps an incoming uint to a member and its
 * counterpart maps a member back to that uint. Two more produce text: a fixed name for each
 * member, and a listing of every code with its name. All four hold the same 118 entries as
 * separate hand-written tables with no shared state, so an entry added, removed or renamed in one
 * must be changed in all four to keep round trips and listings in step. Every WRITE code is its
 * READ partner's code plus 0x80.
 */
namespace SELSATRO.CYNENIA.FM.Packets
{
    /// <summary>
    /// XfrModeMap Info
    /// </summary>
    public static class XfrModeMapInfo
    {
        /// <summary>
        /// Convert uint value to XfrModeMapEnum
        /// </summary>
        /// <param name="value">the uint value</param>
        /// <returns>XfrModeMapEnum</returns>
        public static XfrModeMapEnum ValueToXfrModeMap(uint value)
        {
            // The switch compares the whole uint against each constant, with no masking or range
            // check first, so only the exact listed codes are recognised. For example, 0x8F gives
            // RDS_CONFIG_WRITE, while 0x10F has the same low byte but matches no case and falls to
            // the default. Unknown input never throws; it comes back as the InvalidXfrModeMapValue
            // member.
            switch (value)
            {
                // The first READ run starts at 0x1. Zero has no case, so a value of 0 is reported
                // as InvalidXfrModeMapValue rather than as any register access. From here up to
                // 0x1B the codes rise by one with no gaps, which makes the READ list easy to check
                // against the WRITE list below.
                case 0x1: return XfrModeMapEnum.RDS_PS_0_READ;
                case 0x2: return XfrModeMapEnum.RDS_PS_1_READ;
                case 0x3: return XfrModeMapEnum.RDS_PS_2_READ;
                case 0x4: return XfrModeMapEnum.RDS_PS_3_READ;
                case 0x5: return XfrModeMapEnum.RDS_PS_4_READ;
                case 0x6: return XfrModeMapEnum.RDS_PS_5_READ;
                case 0x7: return XfrModeMapEnum.RDS_PS_6_READ;
                // The RDS_RT entries follow straight after the seven RDS_PS entries at 0x1 to 0x7,
                // so RDS_RT_0_READ is 0x8 and the five RDS_RT codes occupy 0x8 to 0xC.
                case 0x8: return XfrModeMapEnum.RDS_RT_0_READ;
                case 0x9: return XfrModeMapEnum.RDS_RT_1_READ;
                case 0xA: return XfrModeMapEnum.RDS_RT_2_READ;
                case 0xB: return XfrModeMapEnum.RDS_RT_3_READ;
                case 0xC: return XfrModeMapEnum.RDS_RT_4_READ;
                case 0xD: return XfrModeMapEnum.RDS_AF_0_READ;
                case 0xE: return XfrModeMapEnum.RDS_AF_1_READ;
                case 0xF: return XfrModeMapEnum.RDS_CONFIG_READ;
                // 0xF to 0x10 is a single step, so RDS_TX_GROUPS_READ directly follows
                // RDS_CONFIG_READ, and the run carries on through 0x1B without a break.
                case 0x10: return XfrModeMapEnum.RDS_TX_GROUPS_READ;
                case 0x11: return XfrModeMapEnum.RDS_COUNT_0_READ;
                case 0x12: return XfrModeMapEnum.RDS_COUNT_1_READ;
                case 0x13: return XfrModeMapEnum.RDS_COUNT_2_READ;
                case 0x14: return XfrModeMapEnum.RADIO_CONFIG_READ;
                case 0x15: return XfrModeMapEnum.RX_CONFIG_READ;
                case 0x16: return XfrModeMapEnum.RX_TIMERS_READ;
                case 0x17: return XfrModeMapEnum.RX_STATIONS_0_READ;
                case 0x18: return XfrModeMapEnum.RX_STATIONS_1_READ;
                case 0x19: return XfrModeMapEnum.INT_CTRL_READ;
                case 0x1A: return XfrModeMapEnum.ERROR_READ;
                // 0x1B closes the first READ run. The four codes 0x1C, 0x1D, 0x1E and 0x1F have no
                // case, so they reach the default and give InvalidXfrModeMapValue.
                case 0x1B: return XfrModeMapEnum.CHIPID_READ;
                // A second contiguous READ run starts at 0x20 and ends at 0x3F, 32 codes in all.
                // With the 27 codes of the first run, that makes 59 READ codes.
                case 0x20: return XfrModeMapEnum.CAL_DAT_0_READ;
                case 0x21: return XfrModeMapEnum.CAL_DAT_1_READ;
                case 0x22: return XfrModeMapEnum.CAL_DAT_2_READ;
                case 0x23: return XfrModeMapEnum.CAL_DAT_3_READ;
                case 0x24: return XfrModeMapEnum.CAL_CFG_0_READ;
                case 0x25: return XfrModeMapEnum.CAL_CFG_1_READ;
                case 0x26: return XfrModeMapEnum.DIG_INTF_0_READ;
                case 0x27: return XfrModeMapEnum.DIG_INTF_1_READ;
                case 0x28: return XfrModeMapEnum.DIG_AGC_0_READ;
                case 0x29: return XfrModeMapEnum.DIG_AGC_1_READ;
                case 0x2A: return XfrModeMapEnum.DIG_AGC_2_READ;
                case 0x2B: return XfrModeMapEnum.DIG_AUDIO_0_READ;
                case 0x2C: return XfrModeMapEnum.DIG_AUDIO_1_READ;
                case 0x2D: return XfrModeMapEnum.DIG_AUDIO_2_READ;
                case 0x2E: return XfrModeMapEnum.DIG_AUDIO_3_READ;
                case 0x2F: return XfrModeMapEnum.DIG_AUDIO_4_READ;
                case 0x30: return XfrModeMapEnum.DIG_RXRDS_0_READ;
                case 0x31: return XfrModeMapEnum.DIG_DCC_READ;
                case 0x32: return XfrModeMapEnum.DIG_SPUR_READ;
                case 0x33: return XfrModeMapEnum.DIG_PILOT_READ;
                case 0x34: return XfrModeMapEnum.DIG_RX_READ;
                case 0x35: return XfrModeMapEnum.DIG_INTF_2_READ;
                case 0x36: return XfrModeMapEnum.DIG_INTF_3_READ;
                case 0x37: return XfrModeMapEnum.DIG_TX_0_READ;
                case 0x38: return XfrModeMapEnum.DIG_TX_1_READ;
                // DIG_RXRDS_1_READ sits at 0x39, well apart from DIG_RXRDS_0_READ at 0x30, just as
                // DIG_INTF_2_READ at 0x35 is apart from DIG_INTF_1_READ at 0x27. Numbered members
                // sharing a name are not always next to each other, so only this table fixes their
                // codes.
                case 0x39: return XfrModeMapEnum.DIG_RXRDS_1_READ;
                case 0x3A: return XfrModeMapEnum.RDS_CUSTOM_READ;
                // RESERVED_READ is an ordinary case. 0x3B returns the RESERVED_READ member, not
                // InvalidXfrModeMapValue, so code that treats only the invalid member as bad input
                // will accept it.
                case 0x3B: return XfrModeMapEnum.RESERVED_READ;
                case 0x3C: return XfrModeMapEnum.PHY_CONFIG_READ;
                case 0x3D: return XfrModeMapEnum.PHY_TXBLOCK_READ;
                case 0x3E: return XfrModeMapEnum.PHY_TCB_READ;
                // 0x3F is the highest READ code. Everything from 0x40 up to 0x80 inclusive has no
                // case and yields InvalidXfrModeMapValue.
                case 0x3F: return XfrModeMapEnum.XFR_EXT_READ;
                // Each WRITE code is the READ code of the same register with bit 7 (0x80) set. For
                // example, 0x1 for RDS_PS_0_READ becomes 0x81 for RDS_PS_0_WRITE, and 0x3F for
                // XFR_EXT_READ becomes 0xBF. The WRITE cases repeat the READ layout exactly,
                // including its gaps.
                case 0x81: return XfrModeMapEnum.RDS_PS_0_WRITE;
                case 0x82: return XfrModeMapEnum.RDS_PS_1_WRITE;
                case 0x83: return XfrModeMapEnum.RDS_PS_2_WRITE;
                case 0x84: return XfrModeMapEnum.RDS_PS_3_WRITE;
                case 0x85: return XfrModeMapEnum.RDS_PS_4_WRITE;
                case 0x86: return XfrModeMapEnum.RDS_PS_5_WRITE;
                case 0x87: return XfrModeMapEnum.RDS_PS_6_WRITE;
                case 0x88: return XfrModeMapEnum.RDS_RT_0_WRITE;
                case 0x89: return XfrModeMapEnum.RDS_RT_1_WRITE;
                case 0x8A: return XfrModeMapEnum.RDS_RT_2_WRITE;
                case 0x8B: return XfrModeMapEnum.RDS_RT_3_WRITE;
                case 0x8C: return XfrModeMapEnum.RDS_RT_4_WRITE;
                case 0x8D: return XfrModeMapEnum.RDS_AF_0_WRITE;
                case 0x8E: return XfrModeMapEnum.RDS_AF_1_WRITE;
                case 0x8F: return XfrModeMapEnum.RDS_CONFIG_WRITE;
                case 0x90: return XfrModeMapEnum.RDS_TX_GROUPS_WRITE;
                case 0x91: return XfrModeMapEnum.RDS_COUNT_0_WRITE;
                case 0x92: return XfrModeMapEnum.RDS_COUNT_1_WRITE;
                case 0x93: return XfrModeMapEnum.RDS_COUNT_2_WRITE;
                case 0x94: return XfrModeMapEnum.RADIO_CONFIG_WRITE;
                case 0x95: return XfrModeMapEnum.RX_CONFIG_WRITE;
                case 0x96: return XfrModeMapEnum.RX_TIMERS_WRITE;
                case 0x97: return XfrModeMapEnum.RX_STATIONS_0_WRITE;
                case 0x98: return XfrModeMapEnum.RX_STATIONS_1_WRITE;
                case 0x99: return XfrModeMapEnum.INT_CTRL_WRITE;
                case 0x9A: return XfrModeMapEnum.ERROR_WRITE;
                // 0x9B, which is 0x1B plus 0x80, ends the first WRITE run. So 0x9C to 0x9F are
                // unmapped, just as 0x1C to 0x1F are on the READ side.
                case 0x9B: return XfrModeMapEnum.CHIPID_WRITE;
                // The second WRITE run mirrors the READ run that starts at 0x20: 0x20 plus 0x80
                // gives 0xA0, and 0x3F plus 0x80 gives 0xBF.
                case 0xA0: return XfrModeMapEnum.CAL_DAT_0_WRITE;
                case 0xA1: return XfrModeMapEnum.CAL_DAT_1_WRITE;
                case 0xA2: return XfrModeMapEnum.CAL_DAT_2_WRITE;
                case 0xA3: return XfrModeMapEnum.CAL_DAT_3_WRITE;
                case 0xA4: return XfrModeMapEnum.CAL_CFG_0_WRITE;
                case 0xA5: return XfrModeMapEnum.CAL_CFG_1_WRITE;
                case 0xA6: return XfrModeMapEnum.DIG_INTF_0_WRITE;
                case 0xA7: return XfrModeMapEnum.DIG_INTF_1_WRITE;
                case 0xA8: return XfrModeMapEnum.DIG_AGC_0_WRITE;
                case 0xA9: return XfrModeMapEnum.DIG_AGC_1_WRITE;
                case 0xAA: return XfrModeMapEnum.DIG_AGC_2_WRITE;
                case 0xAB: return XfrModeMapEnum.DIG_AUDIO_0_WRITE;
                case 0xAC: return XfrModeMapEnum.DIG_AUDIO_1_WRITE;
                case 0xAD: return XfrModeMapEnum.DIG_AUDIO_2_WRITE;
                case 0xAE: return XfrModeMapEnum.DIG_AUDIO_3_WRITE;
                case 0xAF: return XfrModeMapEnum.DIG_AUDIO_4_WRITE;
                case 0xB0: return XfrModeMapEnum.DIG_RXRDS_0_WRITE;
                case 0xB1: return XfrModeMapEnum.DIG_DCC_WRITE;
                case 0xB2: return XfrModeMapEnum.DIG_SPUR_WRITE;
                case 0xB3: return XfrModeMapEnum.DIG_PILOT_WRITE;
                case 0xB4: return XfrModeMapEnum.DIG_RX_WRITE;
                case 0xB5: return XfrModeMapEnum.DIG_INTF_2_WRITE;
                case 0xB6: return XfrModeMapEnum.DIG_INTF_3_WRITE;
                case 0xB7: return XfrModeMapEnum.DIG_TX_0_WRITE;
                case 0xB8: return XfrModeMapEnum.DIG_TX_1_WRITE;
                case 0xB9: return XfrModeMapEnum.DIG_RXRDS_1_WRITE;
                case 0xBA: return XfrModeMapEnum.RDS_CUSTOM_WRITE;
                // As on the READ side, 0xBB maps to the RESERVED_WRITE member rather than to the
                // invalid value.
                case 0xBB: return XfrModeMapEnum.RESERVED_WRITE;
                case 0xBC: return XfrModeMapEnum.PHY_CONFIG_WRITE;
                case 0xBD: return XfrModeMapEnum.PHY_TXBLOCK_WRITE;
                case 0xBE: return XfrModeMapEnum.PHY_TCB_WRITE;
                // 0xBF is the largest code that has a case. Any larger value, up to and including
                // uint.MaxValue, reaches the default below.
                case 0xBF: return XfrModeMapEnum.XFR_EXT_WRITE;
                // The default covers 0, the gaps 0x1C to 0x1F, 0x40 to 0x80 and 0x9C to 0x9F, and
                // everything above 0xBF. Because a member is returned instead of an exception,
                // every caller has to compare the result with InvalidXfrModeMapValue before using
                // it.
                default: return XfrModeMapEnum.InvalidXfrModeMapValue;
            }
        }

        /// <summary>
        /// Convert XfrModeMapEnum to uint value
        /// </summary>
        /// <param name="enumItem">XfrModeMapEnum</param>
        /// <returns>uint value</returns>
        public static uint XfrModeMapToValue(XfrModeMapEnum enumItem)
        {
            // Inverse of ValueToXfrModeMap: each case returns the code that the forward switch
            // maps to that member. Converting a valid code to a member and back therefore gives
            // the original code, e.g. 0x94 to RADIO_CONFIG_WRITE and back to 0x94. The result
            // comes only from the case labels; the member's underlying number is never read.
            switch (enumItem)
            {
                // The cases appear in the same order as those of ValueToXfrModeMap, READ members
                // by rising code first and then WRITE members. This lets the two tables be
                // compared line by line when an entry changes.
                case XfrModeMapEnum.RDS_PS_0_READ: return 0x1;
                case XfrModeMapEnum.RDS_PS_1_READ: return 0x2;
                case XfrModeMapEnum.RDS_PS_2_READ: return 0x3;
                case XfrModeMapEnum.RDS_PS_3_READ: return 0x4;
                case XfrModeMapEnum.RDS_PS_4_READ: return 0x5;
                case XfrModeMapEnum.RDS_PS_5_READ: return 0x6;
                case XfrModeMapEnum.RDS_PS_6_READ: return 0x7;
                case XfrModeMapEnum.RDS_RT_0_READ: return 0x8;
                case XfrModeMapEnum.RDS_RT_1_READ: return 0x9;
                case XfrModeMapEnum.RDS_RT_2_READ: return 0xA;
                case XfrModeMapEnum.RDS_RT_3_READ: return 0xB;
                case XfrModeMapEnum.RDS_RT_4_READ: return 0xC;
                case XfrModeMapEnum.RDS_AF_0_READ: return 0xD;
                case XfrModeMapEnum.RDS_AF_1_READ: return 0xE;
                case XfrModeMapEnum.RDS_CONFIG_READ: return 0xF;
                case XfrModeMapEnum.RDS_TX_GROUPS_READ: return 0x10;
                case XfrModeMapEnum.RDS_COUNT_0_READ: return 0x11;
                case XfrModeMapEnum.RDS_COUNT_1_READ: return 0x12;
                case XfrModeMapEnum.RDS_COUNT_2_READ: return 0x13;
                case XfrModeMapEnum.RADIO_CONFIG_READ: return 0x14;
                case XfrModeMapEnum.RX_CONFIG_READ: return 0x15;
                case XfrModeMapEnum.RX_TIMERS_READ: return 0x16;
                case XfrModeMapEnum.RX_STATIONS_0_READ: return 0x17;
                case XfrModeMapEnum.RX_STATIONS_1_READ: return 0x18;
                case XfrModeMapEnum.INT_CTRL_READ: return 0x19;
                case XfrModeMapEnum.ERROR_READ: return 0x1A;
                // CHIPID_READ returns 0x1B, the top of the first READ run. The next READ member,
                // CAL_DAT_0_READ, jumps to 0x20, matching the gap in the forward table.
                case XfrModeMapEnum.CHIPID_READ: return 0x1B;
                case XfrModeMapEnum.CAL_DAT_0_READ: return 0x20;
                case XfrModeMapEnum.CAL_DAT_1_READ: return 0x21;
                case XfrModeMapEnum.CAL_DAT_2_READ: return 0x22;
                case XfrModeMapEnum.CAL_DAT_3_READ: return 0x23;
                case XfrModeMapEnum.CAL_CFG_0_READ: return 0x24;
                case XfrModeMapEnum.CAL_CFG_1_READ: return 0x25;
                case XfrModeMapEnum.DIG_INTF_0_READ: return 0x26;
                case XfrModeMapEnum.DIG_INTF_1_READ: return 0x27;
                case XfrModeMapEnum.DIG_AGC_0_READ: return 0x28;
                case XfrModeMapEnum.DIG_AGC_1_READ: return 0x29;
                case XfrModeMapEnum.DIG_AGC_2_READ: return 0x2A;
                case XfrModeMapEnum.DIG_AUDIO_0_READ: return 0x2B;
                case XfrModeMapEnum.DIG_AUDIO_1_READ: return 0x2C;
                case XfrModeMapEnum.DIG_AUDIO_2_READ: return 0x2D;
                case XfrModeMapEnum.DIG_AUDIO_3_READ: return 0x2E;
                case XfrModeMapEnum.DIG_AUDIO_4_READ: return 0x2F;
                case XfrModeMapEnum.DIG_RXRDS_0_READ: return 0x30;
                case XfrModeMapEnum.DIG_DCC_READ: return 0x31;
                case XfrModeMapEnum.DIG_SPUR_READ: return 0x32;
                case XfrModeMapEnum.DIG_PILOT_READ: return 0x33;
                case XfrModeMapEnum.DIG_RX_READ: return 0x34;
                case XfrModeMapEnum.DIG_INTF_2_READ: return 0x35;
                case XfrModeMapEnum.DIG_INTF_3_READ: return 0x36;
                case XfrModeMapEnum.DIG_TX_0_READ: return 0x37;
                case XfrModeMapEnum.DIG_TX_1_READ: return 0x38;
                case XfrModeMapEnum.DIG_RXRDS_1_READ: return 0x39;
                case XfrModeMapEnum.RDS_CUSTOM_READ: return 0x3A;
                case XfrModeMapEnum.RESERVED_READ: return 0x3B;
                case XfrModeMapEnum.PHY_CONFIG_READ: return 0x3C;
                case XfrModeMapEnum.PHY_TXBLOCK_READ: return 0x3D;
                case XfrModeMapEnum.PHY_TCB_READ: return 0x3E;
                case XfrModeMapEnum.XFR_EXT_READ: return 0x3F;
                // From here each WRITE member returns its READ partner's value plus 0x80. For
                // example, RDS_PS_0_WRITE gives 0x81 against 0x1 for RDS_PS_0_READ.
                case XfrModeMapEnum.RDS_PS_0_WRITE: return 0x81;
                case XfrModeMapEnum.RDS_PS_1_WRITE: return 0x82;
                case XfrModeMapEnum.RDS_PS_2_WRITE: return 0x83;
                case XfrModeMapEnum.RDS_PS_3_WRITE: return 0x84;
                case XfrModeMapEnum.RDS_PS_4_WRITE: return 0x85;
                case XfrModeMapEnum.RDS_PS_5_WRITE: return 0x86;
                case XfrModeMapEnum.RDS_PS_6_WRITE: return 0x87;
                case XfrModeMapEnum.RDS_RT_0_WRITE: return 0x88;
                case XfrModeMapEnum.RDS_RT_1_WRITE: return 0x89;
                case XfrModeMapEnum.RDS_RT_2_WRITE: return 0x8A;
                case XfrModeMapEnum.RDS_RT_3_WRITE: return 0x8B;
                case XfrModeMapEnum.RDS_RT_4_WRITE: return 0x8C;
                case XfrModeMapEnum.RDS_AF_0_WRITE: return 0x8D;
                case XfrModeMapEnum.RDS_AF_1_WRITE: return 0x8E;
                case XfrModeMapEnum.RDS_CONFIG_WRITE: return 0x8F;
                case XfrModeMapEnum.RDS_TX_GROUPS_WRITE: return 0x90;
                case XfrModeMapEnum.RDS_COUNT_0_WRITE: return 0x91;
                case XfrModeMapEnum.RDS_COUNT_1_WRITE: return 0x92;
                case XfrModeMapEnum.RDS_COUNT_2_WRITE: return 0x93;
                case XfrModeMapEnum.RADIO_CONFIG_WRITE: return 0x94;
                case XfrModeMapEnum.RX_CONFIG_WRITE: return 0x95;
                case XfrModeMapEnum.RX_TIMERS_WRITE: return 0x96;
                case XfrModeMapEnum.RX_STATIONS_0_WRITE: return 0x97;
                case XfrModeMapEnum.RX_STATIONS_1_WRITE: return 0x98;
                case XfrModeMapEnum.INT_CTRL_WRITE: return 0x99;
                case XfrModeMapEnum.ERROR_WRITE: return 0x9A;
                case XfrModeMapEnum.CHIPID_WRITE: return 0x9B;
                case XfrModeMapEnum.CAL_DAT_0_WRITE: return 0xA0;
                case XfrModeMapEnum.CAL_DAT_1_WRITE: return 0xA1;
                case XfrModeMapEnum.CAL_DAT_2_WRITE: return 0xA2;
                case XfrModeMapEnum.CAL_DAT_3_WRITE: return 0xA3;
                case XfrModeMapEnum.CAL_CFG_0_WRITE: return 0xA4;
                case XfrModeMapEnum.CAL_CFG_1_WRITE: return 0xA5;
                case XfrModeMapEnum.DIG_INTF_0_WRITE: return 0xA6;
                case XfrModeMapEnum.DIG_INTF_1_WRITE: return 0xA7;
                case XfrModeMapEnum.DIG_AGC_0_WRITE: return 0xA8;
                case XfrModeMapEnum.DIG_AGC_1_WRITE: return 0xA9;
                case XfrModeMapEnum.DIG_AGC_2_WRITE: return 0xAA;
                case XfrModeMapEnum.DIG_AUDIO_0_WRITE: return 0xAB;
                case XfrModeMapEnum.DIG_AUDIO_1_WRITE: return 0xAC;
                case XfrModeMapEnum.DIG_AUDIO_2_WRITE: return 0xAD;
                case XfrModeMapEnum.DIG_AUDIO_3_WRITE: return 0xAE;
                case XfrModeMapEnum.DIG_AUDIO_4_WRITE: return 0xAF;
                case XfrModeMapEnum.DIG_RXRDS_0_WRITE: return 0xB0;
                case XfrModeMapEnum.DIG_DCC_WRITE: return 0xB1;
                case XfrModeMapEnum.DIG_SPUR_WRITE: return 0xB2;
                case XfrModeMapEnum.DIG_PILOT_WRITE: return 0xB3;
                case XfrModeMapEnum.DIG_RX_WRITE: return 0xB4;
                case XfrModeMapEnum.DIG_INTF_2_WRITE: return 0xB5;
                case XfrModeMapEnum.DIG_INTF_3_WRITE: return 0xB6;
                case XfrModeMapEnum.DIG_TX_0_WRITE: return 0xB7;
                case XfrModeMapEnum.DIG_TX_1_WRITE: return 0xB8;
                case XfrModeMapEnum.DIG_RXRDS_1_WRITE: return 0xB9;
                case XfrModeMapEnum.RDS_CUSTOM_WRITE: return 0xBA;
                // RESERVED_WRITE has a real code, 0xBB, so its result cannot be confused with the
                // invalid result.
                case XfrModeMapEnum.RESERVED_WRITE: return 0xBB;
                case XfrModeMapEnum.PHY_CONFIG_WRITE: return 0xBC;
                case XfrModeMapEnum.PHY_TXBLOCK_WRITE: return 0xBD;
                case XfrModeMapEnum.PHY_TCB_WRITE: return 0xBE;
                case XfrModeMapEnum.XFR_EXT_WRITE: return 0xBF;
                // InvalidXfrModeMapValue, and any other member or cast number without a case,
                // gives uint.MaxValue. That value lies far above 0xBF, so passing it to
                // ValueToXfrModeMap yields InvalidXfrModeMapValue again, keeping the invalid case
                // stable across a round trip.
                default: return uint.MaxValue;
            }
        }

        /// <summary>
        /// Convert XfrModeMapEnum to string
        /// </summary>
        /// <param name="enumItem">XfrModeMapEnum</param>
        /// <returns>string</returns>
        public static string XfrModeMapToString(XfrModeMapEnum enumItem)
        {
            // Each case returns a string literal written out by hand rather than calling ToString
            // on the member. Renaming a member therefore does not change its text, and the literal
            // must be edited alongside it. For every listed member the literal spells the member
            // name exactly, e.g. DIG_PILOT_WRITE gives "DIG_PILOT_WRITE".
            switch (enumItem)
            {
                // Cases follow the same READ-then-WRITE order as the two numeric conversions.
                // These strings carry no code values; XfrModeMapToDescription is the method that
                // shows names together with codes.
                case XfrModeMapEnum.RDS_PS_0_READ: return "RDS_PS_0_READ";
                case XfrModeMapEnum.RDS_PS_1_READ: return "RDS_PS_1_READ";
                case XfrModeMapEnum.RDS_PS_2_READ: return "RDS_PS_2_READ";
                case XfrModeMapEnum.RDS_PS_3_READ: return "RDS_PS_3_READ";
                case XfrModeMapEnum.RDS_PS_4_READ: return "RDS_PS_4_READ";
                case XfrModeMapEnum.RDS_PS_5_READ: return "RDS_PS_5_READ";
                case XfrModeMapEnum.RDS_PS_6_READ: return "RDS_PS_6_READ";
                case XfrModeMapEnum.RDS_RT_0_READ: return "RDS_RT_0_READ";
                case XfrModeMapEnum.RDS_RT_1_READ: return "RDS_RT_1_READ";
                case XfrModeMapEnum.RDS_RT_2_READ: return "RDS_RT_2_READ";
                case XfrModeMapEnum.RDS_RT_3_READ: return "RDS_RT_3_READ";
                case XfrModeMapEnum.RDS_RT_4_READ: return "RDS_RT_4_READ";
                case XfrModeMapEnum.RDS_AF_0_READ: return "RDS_AF_0_READ";
                case XfrModeMapEnum.RDS_AF_1_READ: return "RDS_AF_1_READ";
                case XfrModeMapEnum.RDS_CONFIG_READ: return "RDS_CONFIG_READ";
                case XfrModeMapEnum.RDS_TX_GROUPS_READ: return "RDS_TX_GROUPS_READ";
                case XfrModeMapEnum.RDS_COUNT_0_READ: return "RDS_COUNT_0_READ";
                case XfrModeMapEnum.RDS_COUNT_1_READ: return "RDS_COUNT_1_READ";
                case XfrModeMapEnum.RDS_COUNT_2_READ: return "RDS_COUNT_2_READ";
                case XfrModeMapEnum.RADIO_CONFIG_READ: return "RADIO_CONFIG_READ";
                case XfrModeMapEnum.RX_CONFIG_READ: return "RX_CONFIG_READ";
                case XfrModeMapEnum.RX_TIMERS_READ: return "RX_TIMERS_READ";
                case XfrModeMapEnum.RX_STATIONS_0_READ: return "RX_STATIONS_0_READ";
                case XfrModeMapEnum.RX_STATIONS_1_READ: return "RX_STATIONS_1_READ";
                case XfrModeMapEnum.INT_CTRL_READ: return "INT_CTRL_READ";
                case XfrModeMapEnum.ERROR_READ: return "ERROR_READ";
                case XfrModeMapEnum.CHIPID_READ: return "CHIPID_READ";
                case XfrModeMapEnum.CAL_DAT_0_READ: return "CAL_DAT_0_READ";
                case XfrModeMapEnum.CAL_DAT_1_READ: return "CAL_DAT_1_READ";
                case XfrModeMapEnum.CAL_DAT_2_READ: return "CAL_DAT_2_READ";
                case XfrModeMapEnum.CAL_DAT_3_READ: return "CAL_DAT_3_READ";
                case XfrModeMapEnum.CAL_CFG_0_READ: return "CAL_CFG_0_READ";
                case XfrModeMapEnum.CAL_CFG_1_READ: return "CAL_CFG_1_READ";
                case XfrModeMapEnum.DIG_INTF_0_READ: return "DIG_INTF_0_READ";
                case XfrModeMapEnum.DIG_INTF_1_READ: return "DIG_INTF_1_READ";
                case XfrModeMapEnum.DIG_AGC_0_READ: return "DIG_AGC_0_READ";
                case XfrModeMapEnum.DIG_AGC_1_READ: return "DIG_AGC_1_READ";
                case XfrModeMapEnum.DIG_AGC_2_READ: return "DIG_AGC_2_READ";
                case XfrModeMapEnum.DIG_AUDIO_0_READ: return "DIG_AUDIO_0_READ";
                case XfrModeMapEnum.DIG_AUDIO_1_READ: return "DIG_AUDIO_1_READ";
                case XfrModeMapEnum.DIG_AUDIO_2_READ: return "DIG_AUDIO_2_READ";
                case XfrModeMapEnum.DIG_AUDIO_3_READ: return "DIG_AUDIO_3_READ";
                case XfrModeMapEnum.DIG_AUDIO_4_READ: return "DIG_AUDIO_4_READ";
                case XfrModeMapEnum.DIG_RXRDS_0_READ: return "DIG_RXRDS_0_READ";
                case XfrModeMapEnum.DIG_DCC_READ: return "DIG_DCC_READ";
                case XfrModeMapEnum.DIG_SPUR_READ: return "DIG_SPUR_READ";
                case XfrModeMapEnum.DIG_PILOT_READ: return "DIG_PILOT_READ";
                case XfrModeMapEnum.DIG_RX_READ: return "DIG_RX_READ";
                case XfrModeMapEnum.DIG_INTF_2_READ: return "DIG_INTF_2_READ";
                case XfrModeMapEnum.DIG_INTF_3_READ: return "DIG_INTF_3_READ";
                case XfrModeMapEnum.DIG_TX_0_READ: return "DIG_TX_0_READ";
                case XfrModeMapEnum.DIG_TX_1_READ: return "DIG_TX_1_READ";
                case XfrModeMapEnum.DIG_RXRDS_1_READ: return "DIG_RXRDS_1_READ";
                case XfrModeMapEnum.RDS_CUSTOM_READ: return "RDS_CUSTOM_READ";
                case XfrModeMapEnum.RESERVED_READ: return "RESERVED_READ";
                case XfrModeMapEnum.PHY_CONFIG_READ: return "PHY_CONFIG_READ";
                case XfrModeMapEnum.PHY_TXBLOCK_READ: return "PHY_TXBLOCK_READ";
                case XfrModeMapEnum.PHY_TCB_READ: return "PHY_TCB_READ";
                case XfrModeMapEnum.XFR_EXT_READ: return "XFR_EXT_READ";
                // WRITE names start here. Each is the READ name with the READ suffix replaced by
                // WRITE, so the text alone shows which of the two runs a member comes from.
                case XfrModeMapEnum.RDS_PS_0_WRITE: return "RDS_PS_0_WRITE";
                case XfrModeMapEnum.RDS_PS_1_WRITE: return "RDS_PS_1_WRITE";
                case XfrModeMapEnum.RDS_PS_2_WRITE: return "RDS_PS_2_WRITE";
                case XfrModeMapEnum.RDS_PS_3_WRITE: return "RDS_PS_3_WRITE";
                case XfrModeMapEnum.RDS_PS_4_WRITE: return "RDS_PS_4_WRITE";
                case XfrModeMapEnum.RDS_PS_5_WRITE: return "RDS_PS_5_WRITE";
                case XfrModeMapEnum.RDS_PS_6_WRITE: return "RDS_PS_6_WRITE";
                case XfrModeMapEnum.RDS_RT_0_WRITE: return "RDS_RT_0_WRITE";
                case XfrModeMapEnum.RDS_RT_1_WRITE: return "RDS_RT_1_WRITE";
                case XfrModeMapEnum.RDS_RT_2_WRITE: return "RDS_RT_2_WRITE";
                case XfrModeMapEnum.RDS_RT_3_WRITE: return "RDS_RT_3_WRITE";
                case XfrModeMapEnum.RDS_RT_4_WRITE: return "RDS_RT_4_WRITE";
                case XfrModeMapEnum.RDS_AF_0_WRITE: return "RDS_AF_0_WRITE";
                case XfrModeMapEnum.RDS_AF_1_WRITE: return "RDS_AF_1_WRITE";
                case XfrModeMapEnum.RDS_CONFIG_WRITE: return "RDS_CONFIG_WRITE";
                case XfrModeMapEnum.RDS_TX_GROUPS_WRITE: return "RDS_TX_GROUPS_WRITE";
                case XfrModeMapEnum.RDS_COUNT_0_WRITE: return "RDS_COUNT_0_WRITE";
                case XfrModeMapEnum.RDS_COUNT_1_WRITE: return "RDS_COUNT_1_WRITE";
                case XfrModeMapEnum.RDS_COUNT_2_WRITE: return "RDS_COUNT_2_WRITE";
                case XfrModeMapEnum.RADIO_CONFIG_WRITE: return "RADIO_CONFIG_WRITE";
                case XfrModeMapEnum.RX_CONFIG_WRITE: return "RX_CONFIG_WRITE";
                case XfrModeMapEnum.RX_TIMERS_WRITE: return "RX_TIMERS_WRITE";
                case XfrModeMapEnum.RX_STATIONS_0_WRITE: return "RX_STATIONS_0_WRITE";
                case XfrModeMapEnum.RX_STATIONS_1_WRITE: return "RX_STATIONS_1_WRITE";
                case XfrModeMapEnum.INT_CTRL_WRITE: return "INT_CTRL_WRITE";
                case XfrModeMapEnum.ERROR_WRITE: return "ERROR_WRITE";
                case XfrModeMapEnum.CHIPID_WRITE: return "CHIPID_WRITE";
                case XfrModeMapEnum.CAL_DAT_0_WRITE: return "CAL_DAT_0_WRITE";
                case XfrModeMapEnum.CAL_DAT_1_WRITE: return "CAL_DAT_1_WRITE";
                case XfrModeMapEnum.CAL_DAT_2_WRITE: return "CAL_DAT_2_WRITE";
                case XfrModeMapEnum.CAL_DAT_3_WRITE: return "CAL_DAT_3_WRITE";
                case XfrModeMapEnum.CAL_CFG_0_WRITE: return "CAL_CFG_0_WRITE";
                case XfrModeMapEnum.CAL_CFG_1_WRITE: return "CAL_CFG_1_WRITE";
                case XfrModeMapEnum.DIG_INTF_0_WRITE: return "DIG_INTF_0_WRITE";
                case XfrModeMapEnum.DIG_INTF_1_WRITE: return "DIG_INTF_1_WRITE";
                case XfrModeMapEnum.DIG_AGC_0_WRITE: return "DIG_AGC_0_WRITE";
                case XfrModeMapEnum.DIG_AGC_1_WRITE: return "DIG_AGC_1_WRITE";
                case XfrModeMapEnum.DIG_AGC_2_WRITE: return "DIG_AGC_2_WRITE";
                case XfrModeMapEnum.DIG_AUDIO_0_WRITE: return "DIG_AUDIO_0_WRITE";
                case XfrModeMapEnum.DIG_AUDIO_1_WRITE: return "DIG_AUDIO_1_WRITE";
                case XfrModeMapEnum.DIG_AUDIO_2_WRITE: return "DIG_AUDIO_2_WRITE";
                case XfrModeMapEnum.DIG_AUDIO_3_WRITE: return "DIG_AUDIO_3_WRITE";
                case XfrModeMapEnum.DIG_AUDIO_4_WRITE: return "DIG_AUDIO_4_WRITE";
                case XfrModeMapEnum.DIG_RXRDS_0_WRITE: return "DIG_RXRDS_0_WRITE";
                case XfrModeMapEnum.DIG_DCC_WRITE: return "DIG_DCC_WRITE";
                case XfrModeMapEnum.DIG_SPUR_WRITE: return "DIG_SPUR_WRITE";
                case XfrModeMapEnum.DIG_PILOT_WRITE: return "DIG_PILOT_WRITE";
                case XfrModeMapEnum.DIG_RX_WRITE: return "DIG_RX_WRITE";
                case XfrModeMapEnum.DIG_INTF_2_WRITE: return "DIG_INTF_2_WRITE";
                case XfrModeMapEnum.DIG_INTF_3_WRITE: return "DIG_INTF_3_WRITE";
                case XfrModeMapEnum.DIG_TX_0_WRITE: return "DIG_TX_0_WRITE";
                case XfrModeMapEnum.DIG_TX_1_WRITE: return "DIG_TX_1_WRITE";
                case XfrModeMapEnum.DIG_RXRDS_1_WRITE: return "DIG_RXRDS_1_WRITE";
                case XfrModeMapEnum.RDS_CUSTOM_WRITE: return "RDS_CUSTOM_WRITE";
                // RESERVED_WRITE gets its own name like any other member, so only the default
                // branch produces the invalid text.
                case XfrModeMapEnum.RESERVED_WRITE: return "RESERVED_WRITE";
                case XfrModeMapEnum.PHY_CONFIG_WRITE: return "PHY_CONFIG_WRITE";
                case XfrModeMapEnum.PHY_TXBLOCK_WRITE: return "PHY_TXBLOCK_WRITE";
                case XfrModeMapEnum.PHY_TCB_WRITE: return "PHY_TCB_WRITE";
                case XfrModeMapEnum.XFR_EXT_WRITE: return "XFR_EXT_WRITE";
                // The default text, "Invalid XfrModeMap Value", contains spaces and is not the
                // same as the member name InvalidXfrModeMapValue, so comparing it against the name
                // will not match it back to that member. It is also returned for any number cast
                // to the enum that has no case here.
                default: return "Invalid XfrModeMap Value";
            }
        }

        /// <summary>
        /// Convert XfrModeMapToDescription to string
        /// </summary>
        /// <returns>string</returns>
        public static string XfrModeMapToDescription()
        {
            // Builds a readable table of every code and its name. Nothing is cached: each call
            // fills a new StringBuilder and returns a separate string with the same content.
            System.Text.StringBuilder description = new System.Text.StringBuilder();

            // Each line has the form code, " = ", name. The code is written as 0x followed by
            // upper-case hex digits with no zero padding, so single-digit codes appear as 0x1 to
            // 0xF. AppendLine ends each line with Environment.NewLine, so line endings follow the
            // platform.
            description.AppendLine("0x1 = RDS_PS_0_READ");
            description.AppendLine("0x2 = RDS_PS_1_READ");
            description.AppendLine("0x3 = RDS_PS_2_READ");
            description.AppendLine("0x4 = RDS_PS_3_READ");
            description.AppendLine("0x5 = RDS_PS_4_READ");
            description.AppendLine("0x6 = RDS_PS_5_READ");
            description.AppendLine("0x7 = RDS_PS_6_READ");
            description.AppendLine("0x8 = RDS_RT_0_READ");
            description.AppendLine("0x9 = RDS_RT_1_READ");
            description.AppendLine("0xA = RDS_RT_2_READ");
            description.AppendLine("0xB = RDS_RT_3_READ");
            description.AppendLine("0xC = RDS_RT_4_READ");
            description.AppendLine("0xD = RDS_AF_0_READ");
            description.AppendLine("0xE = RDS_AF_1_READ");
            description.AppendLine("0xF = RDS_CONFIG_READ");
            description.AppendLine("0x10 = RDS_TX_GROUPS_READ");
            description.AppendLine("0x11 = RDS_COUNT_0_READ");
            description.AppendLine("0x12 = RDS_COUNT_1_READ");
            description.AppendLine("0x13 = RDS_COUNT_2_READ");
            description.AppendLine("0x14 = RADIO_CONFIG_READ");
            description.AppendLine("0x15 = RX_CONFIG_READ");
            description.AppendLine("0x16 = RX_TIMERS_READ");
            description.AppendLine("0x17 = RX_STATIONS_0_READ");
            description.AppendLine("0x18 = RX_STATIONS_1_READ");
            description.AppendLine("0x19 = INT_CTRL_READ");
            description.AppendLine("0x1A = ERROR_READ");
            description.AppendLine("0x1B = CHIPID_READ");
            // The listing jumps from 0x1B straight to 0x20 because the four codes in between have
            // no name. The description shows exactly the codes that ValueToXfrModeMap accepts.
            description.AppendLine("0x20 = CAL_DAT_0_READ");
            description.AppendLine("0x21 = CAL_DAT_1_READ");
            description.AppendLine("0x22 = CAL_DAT_2_READ");
            description.AppendLine("0x23 = CAL_DAT_3_READ");
            description.AppendLine("0x24 = CAL_CFG_0_READ");
            description.AppendLine("0x25 = CAL_CFG_1_READ");
            description.AppendLine("0x26 = DIG_INTF_0_READ");
            description.AppendLine("0x27 = DIG_INTF_1_READ");
            description.AppendLine("0x28 = DIG_AGC_0_READ");
            description.AppendLine("0x29 = DIG_AGC_1_READ");
            description.AppendLine("0x2A = DIG_AGC_2_READ");
            description.AppendLine("0x2B = DIG_AUDIO_0_READ");
            description.AppendLine("0x2C = DIG_AUDIO_1_READ");
            description.AppendLine("0x2D = DIG_AUDIO_2_READ");
            description.AppendLine("0x2E = DIG_AUDIO_3_READ");
            description.AppendLine("0x2F = DIG_AUDIO_4_READ");
            description.AppendLine("0x30 = DIG_RXRDS_0_READ");
            description.AppendLine("0x31 = DIG_DCC_READ");
            description.AppendLine("0x32 = DIG_SPUR_READ");
            description.AppendLine("0x33 = DIG_PILOT_READ");
            description.AppendLine("0x34 = DIG_RX_READ");
            description.AppendLine("0x35 = DIG_INTF_2_READ");
            description.AppendLine("0x36 = DIG_INTF_3_READ");
            description.AppendLine("0x37 = DIG_TX_0_READ");
            description.AppendLine("0x38 = DIG_TX_1_READ");
            description.AppendLine("0x39 = DIG_RXRDS_1_READ");
            description.AppendLine("0x3A = RDS_CUSTOM_READ");
            // 0x3B appears with the name RESERVED_READ, consistent with the conversions treating
            // it as a real member.
            description.AppendLine("0x3B = RESERVED_READ");
            description.AppendLine("0x3C = PHY_CONFIG_READ");
            description.AppendLine("0x3D = PHY_TXBLOCK_READ");
            description.AppendLine("0x3E = PHY_TCB_READ");
            description.AppendLine("0x3F = XFR_EXT_READ");
            // WRITE lines follow all READ lines, starting at 0x81. In the listing, each WRITE code
            // equals the code of the READ line with the same register name plus 0x80.
            description.AppendLine("0x81 = RDS_PS_0_WRITE");
            description.AppendLine("0x82 = RDS_PS_1_WRITE");
            description.AppendLine("0x83 = RDS_PS_2_WRITE");
            description.AppendLine("0x84 = RDS_PS_3_WRITE");
            description.AppendLine("0x85 = RDS_PS_4_WRITE");
            description.AppendLine("0x86 = RDS_PS_5_WRITE");
            description.AppendLine("0x87 = RDS_PS_6_WRITE");
            description.AppendLine("0x88 = RDS_RT_0_WRITE");
            description.AppendLine("0x89 = RDS_RT_1_WRITE");
            description.AppendLine("0x8A = RDS_RT_2_WRITE");
            description.AppendLine("0x8B = RDS_RT_3_WRITE");
            description.AppendLine("0x8C = RDS_RT_4_WRITE");
            description.AppendLine("0x8D = RDS_AF_0_WRITE");
            description.AppendLine("0x8E = RDS_AF_1_WRITE");
            description.AppendLine("0x8F = RDS_CONFIG_WRITE");
            description.AppendLine("0x90 = RDS_TX_GROUPS_WRITE");
            description.AppendLine("0x91 = RDS_COUNT_0_WRITE");
            description.AppendLine("0x92 = RDS_COUNT_1_WRITE");
            description.AppendLine("0x93 = RDS_COUNT_2_WRITE");
            description.AppendLine("0x94 = RADIO_CONFIG_WRITE");
            description.AppendLine("0x95 = RX_CONFIG_WRITE");
            description.AppendLine("0x96 = RX_TIMERS_WRITE");
            description.AppendLine("0x97 = RX_STATIONS_0_WRITE");
            description.AppendLine("0x98 = RX_STATIONS_1_WRITE");
            description.AppendLine("0x99 = INT_CTRL_WRITE");
            description.AppendLine("0x9A = ERROR_WRITE");
            description.AppendLine("0x9B = CHIPID_WRITE");
            // The second WRITE run begins at 0xA0, after the unnamed gap 0x9C to 0x9F.
            description.AppendLine("0xA0 = CAL_DAT_0_WRITE");
            description.AppendLine("0xA1 = CAL_DAT_1_WRITE");
            description.AppendLine("0xA2 = CAL_DAT_2_WRITE");
            description.AppendLine("0xA3 = CAL_DAT_3_WRITE");
            description.AppendLine("0xA4 = CAL_CFG_0_WRITE");
            description.AppendLine("0xA5 = CAL_CFG_1_WRITE");
            description.AppendLine("0xA6 = DIG_INTF_0_WRITE");
            description.AppendLine("0xA7 = DIG_INTF_1_WRITE");
            description.AppendLine("0xA8 = DIG_AGC_0_WRITE");
            description.AppendLine("0xA9 = DIG_AGC_1_WRITE");
            description.AppendLine("0xAA = DIG_AGC_2_WRITE");
            description.AppendLine("0xAB = DIG_AUDIO_0_WRITE");
            description.AppendLine("0xAC = DIG_AUDIO_1_WRITE");
            description.AppendLine("0xAD = DIG_AUDIO_2_WRITE");
            description.AppendLine("0xAE = DIG_AUDIO_3_WRITE");
            description.AppendLine("0xAF = DIG_AUDIO_4_WRITE");
            description.AppendLine("0xB0 = DIG_RXRDS_0_WRITE");
            description.AppendLine("0xB1 = DIG_DCC_WRITE");
            description.AppendLine("0xB2 = DIG_SPUR_WRITE");
            description.AppendLine("0xB3 = DIG_PILOT_WRITE");
            description.AppendLine("0xB4 = DIG_RX_WRITE");
            description.AppendLine("0xB5 = DIG_INTF_2_WRITE");
            description.AppendLine("0xB6 = DIG_INTF_3_WRITE");
            description.AppendLine("0xB7 = DIG_TX_0_WRITE");
            description.AppendLine("0xB8 = DIG_TX_1_WRITE");
            description.AppendLine("0xB9 = DIG_RXRDS_1_WRITE");
            description.AppendLine("0xBA = RDS_CUSTOM_WRITE");
            description.AppendLine("0xBB = RESERVED_WRITE");
            description.AppendLine("0xBC = PHY_CONFIG_WRITE");
            description.AppendLine("0xBD = PHY_TXBLOCK_WRITE");
            description.AppendLine("0xBE = PHY_TCB_WRITE");
            // 0xBF is the final entry, so the listing holds 118 lines: 59 READ and 59 WRITE.
            description.AppendLine("0xBF = XFR_EXT_WRITE");

            // Because the last call is AppendLine, the returned string ends with a line break. No
            // line is written for InvalidXfrModeMapValue, since it has no code.
            return description.ToString();
        }
    }
}
