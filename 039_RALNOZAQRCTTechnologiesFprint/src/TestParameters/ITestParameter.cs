namespace RALNOZA.QRCT.Technologies.Fprint.TestParameters
{
    internal interface ITestParameter
    {
        string Name { get; }
        ushort ID { get; }
        string Unit { get; }
        string Description { get; }

        /// <summary>
        /// The String used by the UI user to enter the parameter.
        /// Will be parsed into the correct format boolean, signed integer and unsigned integer).
        /// </summary>
        string Value { get; set; }

        ushort ToUshort();
        void FromUshort(ushort value);
        bool isValid();
    }
}
