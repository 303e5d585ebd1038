/*
 * Groups an MCS index, a channel bandwidth and an oversampling factor into one value type.
 */
using RALNOZA.TILib;


namespace RALNOZA.TILib.WCNTester
{
    #region Structure for CustomMCSIndex
    public struct CustomConfigMCSIndex
    {
        public uint mcsindex;
        public double channelbw;
        public int oversamplingfactor;
        /// <summary>
        /// Sets all three fields; because this is a struct, each assignment copies them.
        /// </summary>
        public CustomConfigMCSIndex(uint mcsindex, double channelbw, int oversamplingfactor)
        {
            this.mcsindex = mcsindex;
            this.channelbw = channelbw;
            this.oversamplingfactor = oversamplingfactor;
        }
    }
    #endregion
}
