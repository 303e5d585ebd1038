/*
 * Extends IWlanDut with register and named-field reads and writes, gain table sweeps, and sticky
 * register settings.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public interface IWlanReg:IWlanDut
    {
        void RegRead(uint regAddr, out uint regValue);
        void RegWrite(uint regAddr, uint regValue);
        void FieldRead(string fieldName, out uint fieldValue);
        void FieldWrite(string fieldName, uint fieldValue);
        uint GainTblSweepFileSet(string GTblFName);
        void GainTblSweepRun(uint GTblIdx);
        /// <summary>
        /// StickyWrite and StickyClear work by field name, while sticky takes a raw address with
        /// mask, flags and value.
        /// </summary>
        void StickyWrite(string regField, uint value, int prePost);
        void StickyClear(string regField);
        void sticky(uint regAddr, uint regMask, uint stickyFlags, uint regVal);
    }
}
