/*
 * Shared base for the Bluetooth pages: it gives them an overridable message-send hook and one
 * CallAPI helper. The helper forwards a command to the Bluetooth target and reports the sent and
 * received strings, or the failure, to the log area through that hook.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;

namespace RALNOZA.QRCT.Technologies
{
    public class BluetoothQRCTBase :UserControl
    {       

        public virtual InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public virtual bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        /// <summary>
        /// InitiateMessageSend must be set before calling, since the catch block uses it too.
        /// Exceptions from the target are caught here and not rethrown, so callers carry on and
        /// read whatever the output object holds.
        /// </summary>
        public void CallAPI(string ApiName, IList<PropertyInfo> SortedPropertiesIn = null,
                      Object CommandObjectIn = null,
                      IList<PropertyInfo> SortedPropertiesOut = null,
                      Object CommandObjectOut = null,
                      bool ConvertByteArrToVoidRef = false,
                      bool IsRfTestPropArrayInput = false,
                      bool GetLargeParamByteArray = false)
        {
            // Both strings are filled by the target through ref; if it throws before setting
            // cmdSort, the error log shows an empty SEND line.
            string cmdSort = string.Empty;
            string resSort = string.Empty;
            try
            {
                TargetFactory.Target.UDTBluetoothTarget.CallAPI(ApiName, ref cmdSort, ref resSort, SortedPropertiesIn, CommandObjectIn, SortedPropertiesOut, CommandObjectOut, ConvertByteArrToVoidRef, IsRfTestPropArrayInput, GetLargeParamByteArray);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + cmdSort);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + resSort);
            }
            catch (Exception ex)
            {                
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "SEND: " + cmdSort);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + ApiName);
                // The exception text is logged only when its Source is QMSL_CommandCenter; any
                // other failure is logged with just the API name.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", ex.Message);
                }
            }
        }

    }
}
