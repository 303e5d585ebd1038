namespace RALNOZA.TILib.Instrument
{
    /// <summary>
    /// Returns true when the running operation should stop.
    /// </summary>
    public delegate bool CheckForStopDelegate();

    /// <summary>
    /// This interface exists because MathNet cannot set properties inline, e.g., can't do new IV34401{ LongProperty = 34; }
    /// </summary>
    public interface ICheckForStop
    {
        CheckForStopDelegate CheckForStop { get; set; }
    }
}
