/*
 * Runs one named target API command with optional input and output parameter objects, and reports
 * the outcome to the log area through the supplied delegate. Each parameter object is turned into
 * an ordered property list by CommandObjectParser, and both the list and the object go to the MSM
 * target's CallAPI, which also takes the send and receive strings by ref. Any exception is caught
 * and logged here, not rethrown.
 */
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace RALNOZA.QRCT.Technologies.Fprint.Common
{
    internal class QMCCHelper
    {
        #region public functions

        internal static void ExecuteQMCCCommand(string command, object input_parameters, object output_parameters, InitiateMessageSendDelegate InitiateMessageSend)
        {
            byte Result = 0;
            string sendString = "";
            string recString = "";

            IList<PropertyInfo> inputParamList = null;
            IList<PropertyInfo> outputParamList = null;

            // A null parameter object leaves its list null, so a command without inputs or outputs
            // passes null for both the object and the list.
            if (input_parameters != null)
            {
                inputParamList = CommandObjectParser.GetSortedListFromCommandObject(input_parameters);
            }
            if (output_parameters != null)
            {
                outputParamList = CommandObjectParser.GetSortedListFromCommandObject(output_parameters);
            }
             
            try
            {
                Result = TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref sendString, ref recString, inputParamList, input_parameters, outputParamList, output_parameters, false, false, false);
                InitiateMessageSend(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "SEND: " + sendString);
                // Only a result of 1 counts as success; the sent text is logged either way.
                if (Result == 1)
                {
                    InitiateMessageSend(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "REC: " + recString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + command + "()");
                }
            }
            catch (System.Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + command + "()");
                // Exception text is shown only when it came from the QMSL_CommandCenter source;
                // other exceptions log just the command name.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, ex.Message);
                }
            }            
        }
        #endregion
    }
}
