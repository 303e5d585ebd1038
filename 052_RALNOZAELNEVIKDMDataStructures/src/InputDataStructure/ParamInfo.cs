using System;

namespace RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure
{
    /// <summary>
    /// One parameter value of a test run: a number (NaN when the value is text), its text and unit
    /// </summary>
    public class ParamInfo
    {
        private Double val = Double.NaN;
        private String strVal;
        private String paramUnit;

        public Double Val
        {
            get { return val; }
            set { val = value; }
        }

        public String StrVal
        {
            get { return strVal; }
            set { strVal = value; }
        }

        public String ParamUnit
        {
            get { return paramUnit; }
            set { paramUnit = value; }
        }

        /// <summary>
        /// A plain parameter carries no limits, so it never fails
        /// </summary>
        public virtual bool HasParamFailed()
        {
            return false;
        }
    }
}
