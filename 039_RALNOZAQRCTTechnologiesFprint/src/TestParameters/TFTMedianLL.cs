/*
 * Test parameter 4 is the lower limit on the TFT test's median voltage. It is entered in volts and
 * converted to millivolts by TestParameterMillivolts.
 */
using System;

namespace RALNOZA.QRCT.Technologies.Fprint.TestParameters
{
    class TFTMedianLL : TestParameterMillivolts
    {
        public override string Description
        {
            get
            {
                return "Sets the lower limit for the median voltage result of teh TFT test";
            }
        }

        public override string Name
        {
            get
            {
                return "TEST_MEDIAN_LL";
            }
        }
        public override UInt16 ID
        {
            get
            {
                return 4;
            }
        }
    }

}
