using System;

namespace RALNOZA.QRCT.Technologies.Fprint.TestParameters
{
    /// <summary>
    /// Values are stored in volts and sent in millivolts. For example, "1.25" becomes 1250, and
    /// 1250 becomes "1.25".
    /// </summary>
    abstract class TestParameterMillivolts : GenericTestParameter
    {
        public override void FromUshort(UInt16 ushort_value)
        {
            Value = ((ushort_value/1000.0)).ToString();
        }
        public override string Unit
        {
            get
            {
                return "V";
            }
        }

        
        public override UInt16 ToUshort()
        {
            // Convert.ToUInt16 rounds to the nearest whole number and throws an exception outside
            // 0 to 65535. So "70" volts, which is 70000 millivolts, throws.
            return Convert.ToUInt16(double.Parse(Value) * 1000.0);
        }

        /// <summary>
        /// Checks that the text parses as a number from 0 to 65.535 V, the range that ToUshort
        /// can convert.
        /// </summary>
        public override bool isValid()
        {
            double value;
            return double.TryParse(Value, out value) && value >= 0 && value <= 65.535;
        }
    }
}
