/*
 * Test parameter 3 is the step between TFT test bias voltages, entered in volts; a Value of "0.05"
 * converts to 50 through TestParameterMillivolts.
 */
using System;

namespace RALNOZA.QRCT.Technologies.Fprint.TestParameters
{
    class TFTStep : TestParameterMillivolts
    {
        public override string Description
        {
            get
            {
                return "Sets the voltage step for the bias voltage used for the tft test";
            }
        }

        public override string Name
        {
            get
            {
                return "TEST_TFT_STEP";
            }
        }
        public override UInt16 ID
        {
            get
            {
                return 3;
            }
        }
    }
}
