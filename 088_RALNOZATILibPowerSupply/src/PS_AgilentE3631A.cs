/*
 * Fixes the three-output model for the shared E363XA driver: Header prefixes exception Source
 * text, and ChannelMin 1 to ChannelMax 3 bound the Channel setter, so channel 4 throws.
 */
using RALNOZA.TILib.CustomException;

namespace RALNOZA.TILib.PowerSupply
{
    /// <summary>
    ///  E3631A GPIB-interfaced Programmable Power Supply
    /// </summary>
	public class PS_AgilentE3631A : PS_AgilentE363XA
	{
		#region Public Properties...
        public override string Header
        {
            get { return "PS_AgilentE3631A: "; }
        }

        public override int ChannelMax
        {
            get { return 3; }
        }

        public override int ChannelMin
        {
            get { return 1; }
        }
        #endregion // Public Properties ...

    }	// PS_AgilentE3631A
}	// namespace
