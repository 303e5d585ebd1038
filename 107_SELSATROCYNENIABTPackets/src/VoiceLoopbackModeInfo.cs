using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// VoiceLoopbackModeEnum Info
    /// </summary>
    public static class VoiceLoopbackModeInfo
    {
        /// <summary>
        /// VoiceLoopbackModeEnum value match.
        /// </summary>
        /// <param name="value">VoiceLoopbackMode value.</param>
        /// <returns>VoiceLoopbackModeEnum.</returns>
        public static VoiceLoopbackModeEnum ValueToVoiceLoopbackMode(uint value)
        {
            // Values 3 and 4 have no case, so they fall through to InvalidVoiceLoopbackModeValue
            // like any other unlisted number; the accepted codes are exactly 0, 1, 2 and 5.
            if (value == 0)
                 return VoiceLoopbackModeEnum.Disabled;  //0x0 = Disable loopback mode

            if (value == 1)
                 return VoiceLoopbackModeEnum.Local_At_ACI;  //0x1 = Local loopback at ACI

            if (value == 2)
                 return VoiceLoopbackModeEnum.Local_At_CODEC;  //0x2 = Local loopback at CODEC

            // Code 5 is named Local_At_OTA here while its label and table entry read "at BB"; the
            // enum name and the text must be changed together with the other three methods.
            if (value == 5)
                 return VoiceLoopbackModeEnum.Local_At_OTA;  //0x5 = Local loopback at BB

            // Any value other than 0, 1, 2 or 5, including UInt32.MaxValue, lands here, so a round
            // trip through VoiceLoopbackModeToValue of an invalid item maps back to the invalid
            // item.
            return VoiceLoopbackModeEnum.InvalidVoiceLoopbackModeValue;
        }

        /// <summary>
        /// VoiceLoopbackModeEnum as uint value.
        /// </summary>
        /// <param name="enumItem">VoiceLoopbackModeEnum item.</param>
        /// <returns>value.</returns>
        public static uint VoiceLoopbackModeToValue(VoiceLoopbackModeEnum enumItem)
        {
            // Must stay the exact inverse of ValueToVoiceLoopbackMode: each enum item returns the
            // one code that maps back to it.
            if (enumItem == VoiceLoopbackModeEnum.Disabled)
                return 0;  //0x0 = Disable loopback mode

            if (enumItem == VoiceLoopbackModeEnum.Local_At_ACI)
                return 1;  //0x1 = Local loopback at ACI

            if (enumItem == VoiceLoopbackModeEnum.Local_At_CODEC)
                return 2;  //0x2 = Local loopback at CODEC

            if (enumItem == VoiceLoopbackModeEnum.Local_At_OTA)
                return 5;  //0x5 = Local loopback at BB

            // UInt32.MaxValue marks an enum item with no wire code; callers have to test for it
            // before sending, since it is not a valid mode.
            return UInt32.MaxValue;
        }

        /// <summary>
        /// VoiceLoopbackModeEnum to string 
        /// </summary>
        /// <param name="enumItem">VoiceLoopbackModeEnum item.</param>
        /// <returns>string.</returns>
        public static string VoiceLoopbackModeToString(VoiceLoopbackModeEnum enumItem)
        {
            if (enumItem == VoiceLoopbackModeEnum.Disabled)
                 return "Disable loopback mode";  //0x0 = Disable loopback mode

            if (enumItem == VoiceLoopbackModeEnum.Local_At_ACI)
                 return "Local loopback at ACI";  //0x1 = Local loopback at ACI

            if (enumItem == VoiceLoopbackModeEnum.Local_At_CODEC)
                 return "Local loopback at CODEC";  //0x2 = Local loopback at CODEC

            if (enumItem == VoiceLoopbackModeEnum.Local_At_OTA)
                 return "Local loopback at BB";  //0x5 = Local loopback at BB

            return "Invalid VoiceLoopbackMode Value";
        }

        /// <summary>
        /// VoiceLoopbackModeEnum Descriptive strings.
        /// </summary>
        /// <returns>string.</returns>
        public static string VoiceLoopbackModeToDescription()
        {
            // This table is kept by hand in step with the three methods above; a new mode needs a
            // line here as well.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(@"0x0 = Disable loopback mode");
            sb.AppendLine(@"0x1 = Local loopback at ACI");
            sb.AppendLine(@"0x2 = Local loopback at CODEC");
            sb.AppendLine(@"0x5 = Local loopback at BB");
            return sb.ToString();
        }
    }
}
