/*
 * Contract for recording usage, taking either one UsageInfo record or a sequence of them.
 */
using RALNOZA.QRCT.ModuleLib.UsageLogger;
using System.Collections.Generic;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface IUsageLogger
    {
        void TrackUsage(UsageInfo usageInfo);
        void TrackUsage(IEnumerable<UsageInfo> usageInfoList);                              
    }
}
