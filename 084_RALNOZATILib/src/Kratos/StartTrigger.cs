namespace RALNOZA.TILib.Kratos
{
    /// <summary>
    /// Sets what starts a measurement once the power analyzer is armed.
    /// </summary>
    public enum StartTrigger
    {
        IMMEDIATE, // automatically send the start trigger when arm command is sent to PA
        MANUAL, // measurement starts when external PA start trigger is received (e.g. GPIB trigger)
        EXTERNAL // an external trigger is required to arm the PA
    }
}
