using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    /// <summary>
    /// Playback runs continuously at zero or triggers instantly at one.
    /// </summary>
    public enum PlaybackOptions
    {
         Continuous = 0,
         InstantTrigger = 1,
    }
}
