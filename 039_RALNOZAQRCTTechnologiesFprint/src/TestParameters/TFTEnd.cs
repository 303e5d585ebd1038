/*
 * Test parameter 2 is the end bias voltage of the TFT test; its unit, range check and
 * volts-to-millivolts conversion come from TestParameterMillivolts.
 */
using System;

namespace RALNOZA.QRCT.Technologies.Fprint.TestParameters
{
    class TFTEnd : TestParameterMillivolts
    {
        public override string Description
        {
            get
            {
                return "Sets the end bias voltage for the TFT test";
            }
        }
        
        public override UInt16 ID
        {
            get
            {
                return 2;
            }
        }

        public override string Name
        {
            get
            {
                return "TEST_TFT_END";
            }
        }
    }
}
