using System;

namespace RALNOZA.QRCT.Technologies.Fprint.TestParameters
{
    /// <summary>
    /// The start bias voltage for the TFT test, with ID 1.
    /// </summary>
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

        /// <summary>
        /// Checks that the text parses as a number from 0 to 65.535 V, the range ToUshort can
        /// convert.
        /// </summary>
        public override bool isValid()
        {
            double value;
            return double.TryParse(Value, out value) && value >= 0 && value <= 65.535;
        }
    }
}
