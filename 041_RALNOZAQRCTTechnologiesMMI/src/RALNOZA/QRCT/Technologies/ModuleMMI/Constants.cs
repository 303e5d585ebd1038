/*
 * Enumerations whose numeric values are the codes passed to the target, each with a Description
 * attribute giving its display text. The ffbm control loads eBootMode and eSubBootMode into its
 * combo boxes and parses the selected value with byte.Parse.
 */
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.ModuleMMI
{
    public class Constants
    {
        public enum Technology
        {      
            MMI = 0x10
        }

        /// <summary>
        /// Values must fit in a byte, because SetMode parses the selection into the byte field
        /// nBootMode.
        /// </summary>
        public enum eBootMode
        {
            [Description("HLOS")]
            eBootModeHLOS = 0x00,
            [Description("FFBM")]
            eBootModeFFBM = 0x01,
            [Description("QMMI")]
            eBootModeQMMI = 0x02
        }

        /// <summary>
        /// Parsed into the byte field nSubBootMode in the same way as eBootMode.
        /// </summary>
        public enum eSubBootMode
        {
            [Description("MMI+Modem")]
            eSubBootModeMMI = 0x00,
            [Description("Modem")]
            eSubBootModeModen = 0x01
        }

        public enum eUtilityType
        {
            [Description("Auto start")]
            eTypeAutoStart = 0x00,
            [Description("WLAN")]
            eTypeWlan = 0x01,
            [Description("Blue Tooth")]
            eTypeBT = 0x02,
            [Description("Charger")]
            eTypeCharger = 0x03,
            [Description("NFC")]
            eTypeNFC = 0x04,
            [Description("Ship mode")]
            eTypeShipMode = 0x05
        }

        public enum eUtilityOnOff
        {
            [Description("Off")]
            eUtilityOff = 0x00,
            [Description("On")]
            eUtilityOn = 0x01
        }

        /// <summary>
        /// Fail is 0x00 and Pass is 0x01, so declaration order differs from numeric order.
        /// </summary>
        public enum eWriteFlag
        {
            [Description("Pass")]
            eFlagPass = 0x01,
            [Description("Fail")]
            eFlagFail = 0x00,
            [Description("No change")]
            eFlagNoChange = 0x02
        }
    }
}
