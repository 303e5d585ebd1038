using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.CustomException;

namespace RALNOZA.TILib.PowerSupply
{
    /// <summary>
    /// Three-output model; only the channel bounds and Header are defined here.
    /// </summary>
    public class PS_KeysightE36313A : PS_KeysightE36300
    {
        /// <summary>
        /// Ends in ": " to separate it from the method names added to e.Source.
        /// </summary>
        public override string Header { get { return "PS_KeysightE36313A: "; } }

        public override int ChannelMax
        {
	        get
			{
				// per manual, this instrument has 3 channel max.
				return 3;
			}
        }

		public override int ChannelMin
        {
	        get
			{
				// Value is always 1 for instrument.
				return 1;
			}
        }

        //Constructor is here.
        public PS_KeysightE36313A()
        {
        }
    }
}
