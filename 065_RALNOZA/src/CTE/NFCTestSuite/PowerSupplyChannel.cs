using RALNOZA.TILib.PowerSupply;

namespace RALNOZA.CTE.NFCTestSuite
{
    public partial class PowerSupply
    {
        /// <summary>
        /// Selects channelForMultipleChannelPs on a multiple-channel supply; a single-channel supply has
        /// nothing to select.
        /// </summary>
        private void SetChannel()
        {
            IMultiChannelPS multiChannelPs = ps as IMultiChannelPS;
            if (multiChannelPs != null)
            {
                multiChannelPs.Channel = channelForMultipleChannelPs;
            }
        }
    }
}
