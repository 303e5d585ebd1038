/*
 * Provides test steps that pause the current thread and format the current local time as text. The
 * time steps join unpadded numeric parts with a caller-chosen separator.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Threading;

using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.CTE.QSPRWCNUtility
{
    [QTMTestClass]
    public class General
    {
        #region DelayAndTimeQtmTest

        [QTMParameter(ArgumentName = "delay", Description = "Delay in ms",
            DefaultValue = "0", IOType = ParameterIOType.Input, UnitOfMeasure = "ms")]
        public void Sleep(int delay)
        {
            // Blocks the calling thread; -1 waits forever and any other negative value throws.
            Thread.Sleep(delay);
        }

        [QTMParameter(ArgumentName = "separator", Description = "Separator for time",
            DefaultValue = "_", IOType = ParameterIOType.Input)]
        public string GetSystemTime(string separator)
        {
            DateTime sysDateNTime = DateTime.Now;
            // The parts are not zero-padded: at 9:05:03.007 with "_" this returns "9_5_3_7".
            return sysDateNTime.Hour.ToString() + separator + sysDateNTime.Minute.ToString() +
                                        separator + sysDateNTime.Second.ToString() + separator + sysDateNTime.Millisecond.ToString();
        }

        [QTMParameter(ArgumentName = "separator", Description = "Separator for date time",
            DefaultValue = "_", IOType = ParameterIOType.Input)]
        public string GetSystemDateTime(string separator)
        {
            DateTime sysDateNTime = DateTime.Now;
            // The order is month, day, year, then the time parts, each unpadded and joined by the
            // separator.
            return sysDateNTime.Month.ToString() + separator + sysDateNTime.Day.ToString() + separator + 
                   sysDateNTime.Year.ToString() +  separator + sysDateNTime.Hour.ToString() + separator + sysDateNTime.Minute.ToString() +
                                        separator + sysDateNTime.Second.ToString() + separator + sysDateNTime.Millisecond.ToString();
        }
        #endregion DelayAndTimeQtmTest

    }
}
