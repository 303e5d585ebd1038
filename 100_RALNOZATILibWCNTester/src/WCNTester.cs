namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Declaration order sets the underlying values, so False is 0 and True is 1.
    /// </summary>
    public enum TrueOrFalse { False, True }
    public enum DsssRefPulseShapingFilterType 
    { 
        FilterRectangular,
        FilterRaisedCosine,
        FilterRootRaisedCosine,
        FilterGaussian
    }
    /// <summary>
    /// Standard is 0 and Instantaneous is 1, the same values as the OFDM option below.
    /// </summary>
    public enum DsssDemodPhaseTrackingOption { Standard, Instantaneous }
    public enum OfdmDemodPhaseTrackingOption { Standard, Instantaneous }
}
