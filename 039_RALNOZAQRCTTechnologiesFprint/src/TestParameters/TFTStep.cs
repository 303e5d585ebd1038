using System;

namespace RALNOZA.QRCT.Technologies.Fprint.TestParameters
{
    /// <summary>
    /// The bias voltage step for the TFT test, with ID 3.
    /// </summary>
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
        /// <summary>
        /// Checks that the text parses as a number within 0 to 65.535 V, the range ToUshort accepts.
        /// </summary>
        public override bool isValid()
        {
            double value;
            return double.TryParse(Value, out value) && value >= 0 && value <= 65.535;
        }

    }
}
