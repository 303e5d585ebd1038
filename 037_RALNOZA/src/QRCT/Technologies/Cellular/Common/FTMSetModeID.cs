using System;
using RALNOZA.QRCT.ModuleLib.Targets;

namespace RALNOZA.QRCT.Technologies.Cellular.Common
{
    /// <summary>
    /// Selects the FTM mode ID (the radio path) that the following FTM commands act on, through
    /// QLIB_FTM_SET_MODE_ID. The panels pass the mode from whichever QMSL_FTM_MODE_ID enum they
    /// hold (cellular, modem shared); its number is what is sent.
    /// </summary>
    public class FTMSetModeID
    {
        private class SetModeIDIn
        {
            [Order(1)]
            public short ModeID { get; set; }
        }

        public byte SetModeID(Enum modeID, ref string request, ref string response)
        {
            SetModeIDIn setModeIDIn = new SetModeIDIn { ModeID = Convert.ToInt16(modeID) };
            return TargetFactory.Target.MSMMDMTarget.CallAPI("QLIB_FTM_SET_MODE_ID", ref request, ref response,
                CommandObjectParser.GetSortedListFromCommandObject(setModeIDIn), setModeIDIn, null, null);
        }
    }
}
