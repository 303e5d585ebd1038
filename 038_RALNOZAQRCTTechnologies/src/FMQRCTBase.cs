/*
 * Serves as a WPF UserControl base for FM panels. It holds the delegate through which messages
 * reach the host and routes commands through TargetFactory.Target.QDLTarget.CallAPI. After each
 * call it logs the sent and received text through that delegate. Failures are caught and logged as
 * error messages instead of being thrown to the caller.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies
{
    public class FMQRCTBase : UserControl
    {
        #region Messaging target

        /// <summary>
        /// Method through which messages will be sent to the host
        /// </summary>
        public virtual InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// The base version ignores its arguments and returns false; derived controls override it
        /// to handle host messages.
        /// </summary>
        public virtual bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        #endregion

        #region calling api

        /// <summary>
        /// Passes every optional argument unchanged to the target's CallAPI. Because the method
        /// returns nothing and catches exceptions, a caller cannot tell from the call alone whether
        /// it succeeded.
        /// </summary>
        public void CallAPI(string ApiName,
                                    IList<PropertyInfo> SortedPropertiesIn = null,
                                    object CommandObjectIn = null,
                                    IList<PropertyInfo> SortedPropertiesOut = null,
                                    object CommandObjectOut = null,
                                    bool ConvertByteArrToVoidRef = false,
                                    bool IsRfTestPropArrayInput = false,
                                    bool GetLargeParamByteArray = false)
        {
            // Initialize the variables first
            string SentMessage = string.Empty;
            // Both strings start empty and are passed by ref, so after a failure the error log
            // shows whatever the target wrote into SentMessage before throwing, or an empty
            // string.
            string ReceivedMessage = string.Empty;
            try
            {
                // Call QMSL Wrapper API
                TargetFactory.Target.QDLTarget.CallAPI(ApiName,
                                                    ref SentMessage,
                                                    ref ReceivedMessage,
                                                    SortedPropertiesIn,
                                                    CommandObjectIn,
                                                    SortedPropertiesOut,
                                                    CommandObjectOut,
                                                    ConvertByteArrToVoidRef,
                                                    IsRfTestPropArrayInput,
                                                    GetLargeParamByteArray);

                // Add the message for displaying in output messages window
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + SentMessage);
                // The REC line is only logged when the target call returns normally.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + ReceivedMessage);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "SEND: " + SentMessage);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + ApiName);
                // The exception text is logged only when its Source is "QMSL_CommandCenter"; for
                // other sources the log shows just the SEND text and the failed API name.
                if (ex.Source.Equals(@"QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", ex.Message);
                }
            }
        }

        #endregion

    }
}
