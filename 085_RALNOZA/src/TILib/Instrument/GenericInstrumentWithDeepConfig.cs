namespace RALNOZA.TILib.Instrument
{
    /// <summary>
    /// Base of the drivers that take their whole set-up from the optional configuration items
    /// instead of a bus session (the NI Trident testers); the driver keeps its own hardware
    /// interface and configuration list.
    /// </summary>
    public abstract class GenericInstrumentWithDeepConfig
    {
    }
}
