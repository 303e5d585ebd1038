/*
 * Test parameter 1 is the start bias voltage of the TFT test; its unit, range check and
 * volts-to-millivolts conversion come from TestParameterMillivolts.
 */
using System;

namespace RALNOZA.QRCT.Technologies.Fprint.TestParameters
{
    class TFTStart : TestParameterMillivolts
    {
        public override string Description
        {
            get
            {
                return "Sets the start bias voltage for the TFT test";
            }
        }
        
        public override string Name
        {
            get
            {
                return "TEST_TFT_START";
            }
        }
        public override UInt16 ID
        {
            get
            {
                return 1;
            }
        }
    }
}
