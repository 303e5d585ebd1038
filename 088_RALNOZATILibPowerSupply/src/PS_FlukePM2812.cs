namespace RALNOZA.TILib.PowerSupply
{
    /// <summary>
    /// Access to PM2812 PowerSupply Module.
    /// </summary>
    public class PS_FlukePM2812 : PS_FlukePM281X
    {
        #region public members
        /// <summary>
        ///	Header string for exception sources
        /// </summary>	
        public override string Header
        {
            get { return "PS_FlukePM2812"; }
        }

        /// <summary>
        /// Return maximum channel number
        /// </summary>
        public override int ChannelMax
        {
            // Channels 1 and 2 are valid; the Channel setter rejects any other value.
            get{return 2;}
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
