/*
 * Sends one command string and hands back two separate response strings.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public interface IWlanNart
    {
        void SendNartCmd(string nartCommand, out string nartResponse0, out string nartResponse1);
    }
}
