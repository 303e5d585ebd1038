/*
 * Channel estimation modes. INVALID is 0, so a default-initialised value is INVALID.
 */
namespace RALNOZA.TILib.WiGigTester
{
    public enum ChannelEstimationOption
    {
        INVALID = 0,
        preambleOnly = 1,
        fullpacketEstimate = 3
    }
}
