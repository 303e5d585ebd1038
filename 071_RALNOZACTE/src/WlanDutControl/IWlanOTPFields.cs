/*
 * Declares paired set and get operations for the regulatory domain, the BD address, and PCIe, top
 * and BT config values picked by enum parameter.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public interface IWlanOTPFields
    {
        /// <summary>
        /// regDomainSet takes uint values while regDomainGet returns int values, so callers convert
        /// between the two.
        /// </summary>
        void regDomainSet(uint[] aiRegDmn);
        void regDomainGet(out int[] aiRegDmn);
        void BDAddressSet(byte[] aiBD_Address);
        void BDAddressGet(out byte[] aiBD_Address);
        void pcieConfigSet(PcieConfigParam cfgParamID, uint cfgValue);
        void topConfigSet(TopConfigParam cfgParamID, uint cfgValue);
        void BTConfigSet(BTConfigParam cfgParamID, uint cfgValue);
        void pcieConfigGet(PcieConfigParam cfgParamID, out uint cfgValue);
        void topConfigGet(TopConfigParam cfgParamID, out uint cfgValue);
        void BTConfigGet(BTConfigParam cfgParamID, out uint cfgValue);
    }
}
