namespace RALNOZA.TILib.Kratos
{
    /// <summary>
    /// Each value sets the voltage and current ranges together.
    /// </summary>
    public enum PowerSupplyRange
    {
        LO, // configures voltage and current ranges to "LO"
        HI // configure voltage and current ranges to "HI"
    };
}
