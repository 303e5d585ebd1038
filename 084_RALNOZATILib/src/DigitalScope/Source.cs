namespace RALNOZA.TILib.DigitalScope
{
    /// <summary>
    /// Values start at 1, so Ch1 through Ch4 equal their channel numbers and the default 0 is not a
    /// valid source.
    /// </summary>
    public enum Source
    {
        Ch1 = 1, // Ch1 is used in the Source commands as well as the saving/retrieval of protected instrument states
        Ch2,
        Ch3,
        Ch4,
        Math1,
        Math2,
        Math3,
        Math4,
        Ref1,
        Ref2,
        Ref3,
        Ref4,
        Histogram,
    }
}
