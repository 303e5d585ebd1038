/*
 * Declares delete, add, list and commit operations on PCIe register items, each scoped by an
 * iNVOption byte; regPatchSize values equal their byte widths.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public interface IWlanPCIe
    {
        void PCIeDelItem(byte iNVOption, string regAddr, regPatchSize numBytes);
        void PCIeAddItem(byte iNVOption, string regAddr, string regValue, regPatchSize numBytes);
        void PCIeList(byte iNVOption, out string listValue);
        void PCIeCommit(byte iNVOption);
    }
    public enum regPatchSize
    {
        oneByte = 1,
        twoBytes = 2,
        fourBytes = 4
    }
}
