namespace RALNOZA.TILib.SignalGenerator
{
    #region Using directives
    using global::System;
    #endregion

    /// <summary>
    /// Mirror of the driver's niRFSGProperties; the wrapper maps each value to the driver enum by name.
    /// </summary>
    public enum niRFSGPropertiesMirror
    {
        Frequency = 1250001,
        PowerLevel = 1250002
    }

    /// <summary>
    /// Mirror of the driver's niWLANAProperties; the wrapper maps each value to the driver enum by name.
    /// </summary>
    public enum niWLANAPropertiesMirror
    {
    }

    /// <summary>
    /// Mirror of the driver's RfsgNIComplexI16 sample.
    /// </summary>
    public struct RfsgNIComplexI16Mirror
    {
        public Int16 Real;
        public Int16 Imaginary;
    }
}
