namespace RALNOZA.TestResource
{
    public enum QTACalAntennaPath
    {
        /// <summary>
        /// Starts at 10 like QTAAuxCalPath, so 0 is not a member.
        /// </summary>
        VPol_Gain = 10,      // V Pol in chamber, TotalPower measured
        HPol_Gain = 11,      // H Pol in chamber, TotalPower measured
    }
}
