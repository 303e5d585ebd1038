using RALNOZA.TILib;

namespace RALNOZA.TILib.PowerSupply
{
    /// <summary>
    /// Access to PM2813 PowerSupply Module.
    /// </summary>
    public class PS_FlukePM2813 : PS_FlukePM281X
    {
        #region public members
        /// <summary>
        ///	Header string for exception sources
        /// </summary>	
        public override string Header
        {
            get { return "PS_FlukePM2813"; }
        }

        /// <summary>
        /// Return maximum channel number
        /// </summary>
        public override int ChannelMax
        {
            // Channels 1 to 3 are valid, and EnableAllOutput walks all three.
            get{return 3;}
        }

        /// <summary>
        /// Return minimum channel number
        /// </summary>
        public override int ChannelMin
        {
            get{return 1;}
        }
        #endregion public members
    }
}
