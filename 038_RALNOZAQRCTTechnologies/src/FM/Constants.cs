/*
 * Defines the FM category name strings and a set of nested enums whose members are named _0, _1,
 * and so on. Each member carries a System.ComponentModel Description attribute that holds its
 * display text. A member's number is its position unless it is set explicitly, so _N equals N in
 * every enum except two. SearchDwellTimeOptions starts at 1, and RDSGroupProcOptions uses named
 * bit flags without descriptions. The enums are nested, so outside code refers to them as
 * Constants.AntennaOptions and so on.
 */
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.FM
{
    internal class Constants
    {
        #region Category Name
        /// <summary>
        /// Both constants hold the text "FM" but are separate names, so changing one leaves the
        /// other as it is.
        /// </summary>
        public const string CATEGORY_NAME = "FM";
        public const string TECHNOLOGY_FM = "FM";
        #endregion

        #region Enumerations

        public enum AgcControlOptions
        {
            [Description("Set gain state")]
            _0,
            [Description("Get gain states")]
            _1,
            [Description("Reset AGC")]
            _2
        };
        /// <summary>
        /// Values 0 to 4 follow the described gain order from G0 (High) down to G4 (Low), so a
        /// larger number means a lower gain state.
        /// </summary>
        public enum AgcGainStateOptions
        {
            [Description("G0 (High)")]
            _0,
            [Description("G1 (Midplus)")]
            _1,
            [Description("G2 (Mid)")]
            _2,
            [Description("G3 (Midmin)")]
            _3,
            [Description("G4 (Low)")]
            _4
        };
        public enum AntennaOptions
        {
            [Description("Wired Headset")]
            _0,
            [Description("PWB")]
            _1,
        };
        public enum AudioOutputOptions
        {
            [Description("Headset")]
            _0,
            [Description("Speaker")]
            _1,
        };
        /// <summary>
        /// Spacing narrows as the value grows, so the number is not the spacing itself. For
        /// example, _0 is 200 KHz and _2 is 50 KHz.
        /// </summary>
        public enum ChSpacingOptions
        {
            [Description("200 KHz")]
            _0,
            [Description("100 KHz")]
            _1,
            [Description("50 KHz")]
            _2
        };
        public enum DeEmphasisOptions
        {
            [Description("75 us")]
            _0,
            [Description("50 us")]
            _1
        };
        public enum HlsiOptions
        {
            [Description("Auto")]
            _0,
            [Description("Low Side")]
            _1,
            [Description("High Side")]
            _2,
        };
        public enum MuteModeOptions
        {
            [Description("No Mute")]
            _0,
            [Description("Mute Left")]
            _1,
            [Description("Mute Right")]
            _2,
            [Description("Mute Both")]
            _3,
        };
        public enum NotchControlOptions
        {

            [Description("Disable")]
            _0,
            [Description("Enable Low Pass")]
            _1,
            [Description("Enable High Pass")]
            _2,
        };
        public enum ProductOptions
        {
            [Description("WCN39xx")]
            _0,
            [Description("WCN36xx")]
            _1,
        };
        /// <summary>
        /// Member _n is described as -(70 + n), giving 32 members from 0 to 31. For example, _5 is
        /// "-75" and _31 is "-101", while the stored number stays 5 or 31.
        /// </summary>
        public enum RDSAFThresholdOptions
        {
            [Description("-70")]
            _0,
            [Description("-71")]
            _1,
            [Description("-72")]
            _2,
            [Description("-73")]
            _3,
            [Description("-74")]
            _4,
            [Description("-75")]
            _5,
            [Description("-76")]
            _6,
            [Description("-77")]
            _7,
            [Description("-78")]
            _8,
            [Description("-79")]
            _9,
            [Description("-80")]
            _10,
            [Description("-81")]
            _11,
            [Description("-82")]
            _12,
            [Description("-83")]
            _13,
            [Description("-84")]
            _14,
            [Description("-85")]
            _15,
            [Description("-86")]
            _16,
            [Description("-87")]
            _17,
            [Description("-88")]
            _18,
            [Description("-89")]
            _19,
            [Description("-90")]
            _20,
            [Description("-91")]
            _21,
            [Description("-92")]
            _22,
            [Description("-93")]
            _23,
            [Description("-94")]
            _24,
            [Description("-95")]
            _25,
            [Description("-96")]
            _26,
            [Description("-97")]
            _27,
            [Description("-98")]
            _28,
            [Description("-99")]
            _29,
            [Description("-100")]
            _30,
            [Description("-101")]
            _31
        };
        /// <summary>
        /// Each flag is a single bit in the low byte, so flags combine with OR: RADIO_TEXT_ENABLE |
        /// PROGRAM_SERVICE_ENABLE is 0x0003. The enum has no Flags attribute, so ToString on such a
        /// combination prints the number instead of the flag names.
        /// </summary>
        public enum RDSGroupProcOptions
        {
            RADIO_TEXT_ENABLE = 0x0001,
            PROGRAM_SERVICE_ENABLE = 0x0002,
            SIMPLE_PROG_SERV_ENABLE = 0x0004,
            ALT_FREQ_LIST_ENABLE = 0x0008,
            ALT_FREQ_JUMP_ENABLE = 0x0010,
            EXT_COUNTRY_CODE_ENABLE = 0x0020,
            PROG_TYPE_NAME_ENABLE = 0x0040,
            RADIO_TEXT_PLUS_ENABLE = 0x0080
        }
        public enum RDSSignalThresholdOptions
        {
            [Description("Very Weak")]
            _0,
            [Description("Weak")]
            _1,
            [Description("Strong")]
            _2,
            [Description("Very Strong")]
            _3
        };
        public enum RadioBandOptions
        {
            [Description("US-Europe")]
            _0,
            [Description("Japan Standard")]
            _1,
            [Description("Japan Wide")]
            _2,
            /// <summary>
            /// _3 is the only band described as user defined; the others name fixed regional bands.
            /// </summary>
            [Description("User defined")]
            _3
        };
        public enum RdsStandard
        {
            [Description("RBDS")]
            _0,
            [Description("RDS")]
            _1,
            /// <summary>
            /// _2 is described as NONE, so the RDS standard choice includes a setting that turns
            /// the standard off by description.
            /// </summary>
            [Description("NONE")]
            _2
        };
        public enum SearchDirectionOptions
        {
            [Description("Up")]
            _0,
            [Description("Down")]
            _1
        };
        /// <summary>
        /// The explicit _0 = 1 shifts every member up by one, so the number equals the described
        /// seconds: _0 is 1 for 1 sec., and _14 is 15 for 15 sec. Code that treats _N as N is off
        /// by one here, and the default value 0 matches no member.
        /// </summary>
        public enum SearchDwellTimeOptions
        {
            [Description("1 sec.")]
            _0 = 1,
            [Description("2 sec.")]
            _1,
            [Description("3 sec.")]
            _2,
            [Description("4 sec.")]
            _3,
            [Description("5 sec.")]
            _4,
            [Description("6 sec.")]
            _5,
            [Description("7 sec.")]
            _6,
            [Description("8 sec.")]
            _7,
            [Description("9 sec.")]
            _8,
            [Description("10 sec.")]
            _9,
            [Description("11 sec.")]
            _10,
            [Description("12 sec.")]
            _11,
            [Description("13 sec.")]
            _12,
            [Description("14 sec.")]
            _13,
            [Description("15 sec.")]
            _14,
        };
        public enum SearchModeOptions
        {
            [Description("Seek")]
            _0,
            [Description("Scan")]
            _1,
        };
        public enum SoftMuteOptions
        {
            [Description("Disabled")]
            _0,
            [Description("Enabled")]
            _1
        };
        public enum StereoModeOptions
        {
            [Description("Auto MonoStereo")]
            _0,
            [Description("Force Mono only")]
            _1
        };
        public enum TxInternalToneOptions
        {
            /// <summary>
            /// These descriptions use underscores instead of spaces, unlike the other enums.
            /// </summary>
            [Description("No_Tone")]
            _0,
            [Description("1KHZ_0DBFS_LR")]
            _1,
            [Description("1KHZ_0DBFS_LEFT")]
            _2,
            [Description("1KHZ_0DBFS_RIGHT")]
            _3,
            [Description("1KHZ_N18DBFS_LR")]
            _4,
            [Description("15KHZ_N18DBFS_LR")]
            _5
        }
        #endregion

    }
}
