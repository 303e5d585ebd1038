using System;

namespace RALNOZA.QRCT.Technologies.Fprint.TestParameters
{
    /// <summary>
    /// The lower limit for the median result of the TFT test, with ID 4.
    /// </summary>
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

        /// <summary>
        /// Checks that the text parses as a number within the range that ToUshort can convert.
        /// </summary>
        public override bool isValid()
        {
            double value;
            return double.TryParse(Value, out value) && value >= 0 && value <= UInt16.MaxValue / 1000.0;
        }

    }

}
