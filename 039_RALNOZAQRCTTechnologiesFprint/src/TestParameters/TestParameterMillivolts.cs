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
    }
}
