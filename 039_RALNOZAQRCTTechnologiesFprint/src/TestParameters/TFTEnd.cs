using System;

namespace RALNOZA.QRCT.Technologies.Fprint.TestParameters
{
    /// <summary>
    /// The end bias voltage for the TFT test, with ID 2.
    /// </summary>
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

        /// <summary>
        /// Checks that the text parses as a number from 0 to 65.535 V, the range that
        /// ToUshort can convert.
        /// </summary>
        public override bool isValid()
        {
            double value;
            return double.TryParse(Value, out value) && value >= 0 && value <= 65.535;
        }
    }
}
