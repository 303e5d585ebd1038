using System;

namespace RALNOZA.QRCT.Technologies.Fprint.TestParameters
{
    /// <summary>
    /// The upper limit for the median result of the TFT test, with ID 5.
    /// </summary>
    class TFTMedianUL : TestParameterMillivolts
    {
        public override string Description
        {
            get
            {
                return "Sets the upper limit for the median voltage result of teh TFT test";
            }
        }

        public override string Name
        {
            get
            {
                return "TEST_MEDIAN_UL";
            }
        }
        public override UInt16 ID
        {
            get
            {
                return 5;
            }
        }

        /// <summary>
        /// Checks that the text parses as a number within 0 to 65.535 V.
        /// </summary>
        public override bool isValid()
        {
            double value;
            return double.TryParse(Value, out value) && value >= 0 && value <= 65.535;
        }

    }


}
