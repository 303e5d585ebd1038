using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    /// <summary>
    /// Playback steps load, start and stop, numbered zero to two.
    /// </summary>
    public enum PlaybackMode
    {
        Load = 0,
        Start = 1,
        Stop = 2
    }
}
