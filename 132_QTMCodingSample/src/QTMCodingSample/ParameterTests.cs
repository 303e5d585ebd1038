/*
 * Binds eight input properties, four bool and four int, to the BoolParameters test through
 * TestList. Each has a matching default string and one of no hint, TRUEFALSE, ONOFF or YESNO. The
 * test reads them through the properties, logs every value to the Parameters window, and reduces
 * them to one pass or fail result.
 */
using System;
using RALNOZA.QTMDotNetKernelInterface;

    namespace QTMCodingSample
    {
        class ParameterTests
        {
            /// <summary>
            /// Backing fields for the properties below; each is read and written only by its own
            /// property.
            /// </summary>
            bool boolNative;
            bool boolTrFal;
            bool boolOnOff;
            bool boolYesNo;
            int intNative;
            int intTrFal;
            int intOnOff;
            int intYesNo;

            /// <summary>
            /// The native bool has no DisplayHint; the other three bools differ only in their hint
            /// and in the default text True, ON or YES.
            /// </summary>
            [QTMParameter(IOType = ParameterIOType.Input, DefaultValue = "True", TestList = "BoolParameters")]
            public bool BoolNative
            {
                get
                {
                    return boolNative;
                }

                set
                {
                    boolNative = value;
                }

            }

            [QTMParameter(IOType = ParameterIOType.Input, DisplayHint=DisplayHints.TRUEFALSE, DefaultValue = "True", TestList = "BoolParameters")]
            public bool BoolTrFal
            {
                get
                {
                    return boolTrFal;
                }

                set
                {
                    boolTrFal = value;
                }

            }
            [QTMParameter(IOType = ParameterIOType.Input, DisplayHint=DisplayHints.ONOFF, DefaultValue = "ON", TestList = "BoolParameters")]
            public bool BoolOnOff
            {
                get
                {
                    return boolOnOff;
                }

                set
                {
                    boolOnOff = value;
                }

            }
            [QTMParameter(IOType = ParameterIOType.Input, DisplayHint=DisplayHints.YESNO, DefaultValue = "YES", TestList = "BoolParameters")]
            public bool BoolYesNo
            {
                get
                {
                    return boolYesNo;
                }

                set
                {
                    boolYesNo = value;
                }

            }
            /// <summary>
            /// The int properties use the same four hint choices, with defaults 1, TRUE, ON and
            /// YES.
            /// </summary>
            [QTMParameter(IOType = ParameterIOType.Input, DefaultValue = "1", TestList = "BoolParameters")]
            public int IntNative
            {
                get
                {
                    return intNative;
                }

                set
                {
                    intNative = value;
                }

            }

            [QTMParameter(IOType = ParameterIOType.Input, DisplayHint=DisplayHints.TRUEFALSE, DefaultValue = "TRUE", TestList = "BoolParameters")]
            public int IntTrFal
            {
                get
                {
                    return intTrFal;
                }

                set
                {
                    intTrFal = value;
                }

            }
            [QTMParameter(IOType = ParameterIOType.Input, DisplayHint=DisplayHints.ONOFF, DefaultValue = "ON", TestList = "BoolParameters")]
            public int IntOnOff
            {
                get
                {
                    return intOnOff;
                }

                set
                {
                    intOnOff = value;
                }

            }
            [QTMParameter(IOType = ParameterIOType.Input, DisplayHint=DisplayHints.YESNO, DefaultValue = "YES", TestList = "BoolParameters")]
            public int IntYesNo
            {
                get
                {
                    return intYesNo;
                }

                set
                {
                    intYesNo = value;
                }

            }
            /// <summary>
            /// Reads the eight properties as they stand when called; an unset property other than
            /// IntNative keeps its field default of false or 0 and makes the result false.
            /// </summary>
            [QTMTest()]
            public bool BoolParameters()
            {
                // Each value is written before the result is decided, so the log shows all eight
                // even when the check fails; the int lines appear in the order IntNative,
                // IntOnOff, IntTrFal, IntYesNo.
                DebugMessage.Write("Parameters", "BoolNative = "  + BoolNative.ToString());
                DebugMessage.Write("Parameters", "BoolTrFal = "  + BoolTrFal.ToString());
                DebugMessage.Write("Parameters", "BoolOnOff = " + BoolOnOff.ToString());
                DebugMessage.Write("Parameters", "BoolYesNo = " + BoolYesNo.ToString());
                DebugMessage.Write("Parameters", "IntNative = " + IntNative.ToString());
                DebugMessage.Write("Parameters", "IntOnOff = " + IntOnOff.ToString());
                DebugMessage.Write("Parameters", "IntTrFal = " + IntTrFal.ToString());
                DebugMessage.Write("Parameters", "IntYesNo = " + IntYesNo.ToString());

                // Convert.ToBoolean returns the bool BoolOnOff unchanged and maps each int to true
                // when it is non-zero, so IntOnOff = 2 passes and 0 fails; && stops at the first
                // false operand, and IntNative takes no part, so IntNative = 0 with all others
                // true still returns true.
                if (BoolNative && BoolTrFal && BoolYesNo && Convert.ToBoolean(BoolOnOff) && Convert.ToBoolean(IntOnOff) && Convert.ToBoolean(IntTrFal) && (Convert.ToBoolean(IntYesNo)))
                    return true;
                else
                    return false;
            }


        }
    }
