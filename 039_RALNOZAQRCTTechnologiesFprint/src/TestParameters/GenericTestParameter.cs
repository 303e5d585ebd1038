/*
 * Base for the concrete test parameters: each one supplies an ID, name, unit and description, and
 * converts between its text Value and a 16-bit number.
 */
using System;

namespace RALNOZA.QRCT.Technologies.Fprint.TestParameters
{
    abstract class GenericTestParameter : ITestParameter
    {
        public GenericTestParameter()
        {
            // Value starts as "0", so ToUshort and isValid have text to parse before any input.
            Value = "0";
        }
        public string Value { get; set; }
        /// <summary>
        /// Returning the name lets instances be shown directly by controls that display ToString.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public abstract string Description
        {
            get;
        }

        public abstract UInt16 ID
        {
            get;
        }

        public abstract string Name
        {
            get;
        }
        public abstract string Unit
        {
            get;
        }

        public abstract void FromUshort(UInt16 value);
        public abstract bool isValid();
        public abstract UInt16 ToUshort();
    }
}
