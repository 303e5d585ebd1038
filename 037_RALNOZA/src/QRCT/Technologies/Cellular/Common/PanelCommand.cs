using System;
using RALNOZA.QRCT.ModuleLib.Targets;

namespace RALNOZA.QRCT.Technologies.Cellular.Common
{
    /// <summary>
    /// How the panels written for this module send a command: the named QMSL function with the
    /// input object's fields, the reply read into the output object, and the exchange logged as
    /// SEND and then REC (success, status 1) or Failed with the command name. A failing call logs
    /// only the Failed line.
    /// </summary>
    internal static class PanelCommand
    {
        public static byte Send(string command, object input, object output, Action<string> log)
        {
            try
            {
                string request = string.Empty, response = string.Empty;
                byte status = TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref request, ref response,
                    input == null ? null : CommandObjectParser.GetSortedListFromCommandObject(input), input,
                    output == null ? null : CommandObjectParser.GetSortedListFromCommandObject(output), output);
                log("SEND: " + request);
                log(status == 1 ? "REC: " + response : "Failed: " + command);
                return status;
            }
            catch (Exception)
            {
                log("Failed: " + command);
                return 0;
            }
        }
    }
}
