/*
 * Declares stream patch handling: items are added, listed as text, then committed by a call
 * without arguments.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public interface IWlanOTPStream
    {
        /// <summary>
        /// patchMode is a ushort, so StreamPatchMode values must be cast when passed here.
        /// </summary>
        void otpStreamAddItem(StreamPatchType iStreamID, string regAddr, string regValue, ushort patchMode, regPatchSize numBytes);
        void otpStreamList(out string listValue);
        void otpStreamCommit();
    }
    public enum StreamPatchMode
    {
        PatchModeWrite = 0,
        PatchModeOr = 1,
        PatchModeAnd = 2,
        PatchModeNand = 3
    }
}
