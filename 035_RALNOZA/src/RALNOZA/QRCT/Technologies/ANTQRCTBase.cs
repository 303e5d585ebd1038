/*
 * Gives ANT test controls a shared base: a delegate property for posting log messages and a
 * CallAPI helper that passes an API name and its reflected input and output properties to the
 * current QDL target. CallAPI then logs the sent and received text. Derived controls must assign
 * InitiateMessageSend before calling CallAPI, and may override OnMessageRecieved.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.WPF.Controls.CustomControls;
using RALNOZA.QRCT.ModuleLib.Targets;


namespace RALNOZA.QRCT.Technologies
{
    /// <summary>
    /// This class performs all ANT-specific tasks.
    /// This class provides the base methods that could be used by any classes inheriting from this class
    /// </summary>
    /// 
    public class ANTQRCTBase : QUserControl
    {
        public virtual InitiateMessageSendDelegate InitiateMessageSend { set; get; }

        /// <summary>
        /// The base version ignores both arguments and returns false for every message type.
        /// </summary>
        public virtual bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        /// <summary>
        /// Exceptions are caught and logged rather than rethrown, so callers get no failure signal
        /// from the return value.
        /// </summary>
        public void CallAPI(string ApiName, IList<System.Reflection.PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<System.Reflection.PropertyInfo> SortedPropertiesOut = null, object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false)
        {
            string sendStr = string.Empty;
            string recStr = string.Empty;
            try
            {
                // The if guards only the next statement: with no QDL target, no call is made, yet
                // SEND and REC are still logged with empty strings.
                if(TargetFactory.Target.QDLTarget != null)
                
                TargetFactory.Target.QDLTarget.CallAPI(ApiName, ref sendStr, ref recStr, SortedPropertiesIn, CommandObjectIn, SortedPropertiesOut, CommandObjectOut, ConvertByteArrToVoidRef, IsRfTestPropArrayInput, GetLargeParamByteArray);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + sendStr);
               InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + recStr);
            }
            catch (Exception exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "SEND: " + sendStr);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + ApiName);
                // The exception's own message is logged only when its Source is exactly
                // "QMSL_CommandCenter"; other failures log just the sent text and API name.
                if (exception.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", exception.Message);
                }
            }
        }
    }
}
