namespace RALNOZA.TILib.WiGigTester
{
    public enum ChannelEstimationOption
    {
        preambleOnly = 1,
        fullpacketEstimate = 3
    }
}
