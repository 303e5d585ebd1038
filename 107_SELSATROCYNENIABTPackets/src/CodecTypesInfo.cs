using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// CodecTypesEnum Info
    /// </summary>
    public static class CodecTypesInfo
    {
        /// <summary>
        /// CodecTypesEnum value match.
        /// </summary>
        /// <param name="value">CodecTypes value.</param>
        /// <returns>CodecTypesEnum.</returns>
        public static CodecTypesEnum ValueToCodecTypes(uint value)
        {
            // Codec codes are sparse: 1, 3, 5, 6 and 7 have no case and return
            // InvalidCodecTypesValue.
            if (value == 0)
                 return CodecTypesEnum.SBC;  //0x0 = SBC

            if (value == 2)
                 return CodecTypesEnum.AAC;  //0x2 = AAC

            if (value == 4)
                 return CodecTypesEnum.LDAC;  //0x4 = LDAC

            // 8 to 11 are a run of consecutive codes; only 0, 2 and 4 below them are used.
            if (value == 8)
                 return CodecTypesEnum.APTX;  //0x8 = APT-X

            if (value == 9)
                 return CodecTypesEnum.APTX_HD;  //0x9 = APT-X HD

            if (value == 10)
                 return CodecTypesEnum.APTX_ADAPTIVE;  //0xA = APT-X ADAPTIVE

            if (value == 11)
                 return CodecTypesEnum.APTX_TWS;  //0xB = APT-X TWS

            // Anything not in {0, 2, 4, 8, 9, 10, 11} ends here, including the gaps between the
            // listed codes.
            return CodecTypesEnum.InvalidCodecTypesValue;
        }

        /// <summary>
        /// CodecTypesEnum as uint value.
        /// </summary>
        /// <param name="enumItem">CodecTypesEnum item.</param>
        /// <returns>value.</returns>
        public static uint CodecTypesToValue(CodecTypesEnum enumItem)
        {
            // Inverse of ValueToCodecTypes; each item must return the same code the other
            // direction accepts.
            if (enumItem == CodecTypesEnum.SBC)
                return 0;  //0x0 = SBC

            if (enumItem == CodecTypesEnum.AAC)
                return 2;  //0x2 = AAC

            if (enumItem == CodecTypesEnum.LDAC)
                return 4;  //0x4 = LDAC

            if (enumItem == CodecTypesEnum.APTX)
                return 8;  //0x8 = APT-X

            if (enumItem == CodecTypesEnum.APTX_HD)
                return 9;  //0x9 = APT-X HD

            if (enumItem == CodecTypesEnum.APTX_ADAPTIVE)
                return 10;  //0xA = APT-X ADAPTIVE

            if (enumItem == CodecTypesEnum.APTX_TWS)
                return 11;  //0xB = APT-X TWS

            // UInt32.MaxValue marks an item with no codec code and is never sent as one.
            return UInt32.MaxValue;
        }

        /// <summary>
        /// CodecTypesEnum to string 
        /// </summary>
        /// <param name="enumItem">CodecTypesEnum item.</param>
        /// <returns>string.</returns>
        public static string CodecTypesToString(CodecTypesEnum enumItem)
        {
            if (enumItem == CodecTypesEnum.SBC)
                 return "SBC";  //0x0 = SBC

            if (enumItem == CodecTypesEnum.AAC)
                 return "AAC";  //0x2 = AAC

            if (enumItem == CodecTypesEnum.LDAC)
                 return "LDAC";  //0x4 = LDAC

            if (enumItem == CodecTypesEnum.APTX)
                 return "APT-X";  //0x8 = APT-X

            if (enumItem == CodecTypesEnum.APTX_HD)
                 return "APT-X HD";  //0x9 = APT-X HD

            if (enumItem == CodecTypesEnum.APTX_ADAPTIVE)
                 return "APT-X ADAPTIVE";  //0xA = APT-X ADAPTIVE

            if (enumItem == CodecTypesEnum.APTX_TWS)
                 return "APT-X TWS";  //0xB = APT-X TWS

            return "Invalid CodecTypes Value";
        }

        /// <summary>
        /// CodecTypesEnum Descriptive strings.
        /// </summary>
        /// <returns>string.</returns>
        public static string CodecTypesToDescription()
        {
            // Hex is used, so 10 and 11 appear as 0xA and 0xB; the gaps at 1, 3, 5 to 7 are not
            // listed.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(@"0x0 = SBC");
            sb.AppendLine(@"0x2 = AAC");
            sb.AppendLine(@"0x4 = LDAC");
            sb.AppendLine(@"0x8 = APT-X");
            sb.AppendLine(@"0x9 = APT-X HD");
            sb.AppendLine(@"0xA = APT-X ADAPTIVE");
            sb.AppendLine(@"0xB = APT-X TWS");
            return sb.ToString();
        }
    }
}
