using RALNOZA.QRCT.Technologies;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Targets;
using Microsoft.Win32;
using RALNOZA.QRCT.ModuleLib.Messages;
using RALNOZA.QRCT.ModuleLib.Logging;
using RALNOZA.QRCT.ModuleLib.Helpers;
using RALNOZA.QRCT.ModuleLib.Exceptions;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies
{
    /// <summary>
    /// This is the API controller where all the functionalities offered by the module will be called from. This is also the communication channel between WELVIRIO and
    /// module.	
    /// </summary>    
    public class GenericQRCTBase : UserControl
    {
        /// <summary>
        /// Delegate reference to WELVIRIO MessageArrival function. This is set when module is instantiated.
        /// </summary>
        public virtual ModuleLib.Interfaces.InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// This function is called by WELVIRIO when a message is send to module.
        /// </summary>
        /// <param name="messageType">Type of message sent. Messages is defined in module.</param>
        /// <param name="suppliedData">Object send by WELVIRIO</param>
        /// <returns>Return true if message has been handled false otherwise</returns>
        public virtual bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // The base never handles anything: returning false marks the message as unhandled
            // unless a derived module overrides this.
            return false;
        }

        /// <summary>
        /// Posts a fixed text line to the DOCK8 area through the host delegate, so
        /// InitiateMessageSend must already be set or Invoke throws NullReferenceException.
        /// </summary>
        public void activityWindow()
        {
            // below is example call
            InitiateMessageSend.Invoke(ControlArea.Activity, ActivityMessages.ADD_QRCT_MESSAGE, "SEND: HELLO WINDOW");
        }      

        /// <summary>
        /// Hands the call to the WiGig target with every argument and flag unchanged. Outputs
        /// arrive through CommandObjectOut as described by SortedPropertiesOut.
        /// </summary>
        protected void CallAPI(string ApiName, IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null, object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false)
        {
            string zMessage = string.Empty;
            string zLogMessage = string.Empty;
           
            try
            {
                TargetFactory.Target.UDTWiGigTarget.CallAPI(ApiName, ref zMessage, ref zLogMessage, SortedPropertiesIn, CommandObjectIn, SortedPropertiesOut, CommandObjectOut, ConvertByteArrToVoidRef, IsRfTestPropArrayInput, GetLargeParamByteArray);
            }
            catch (Exception ex)
            {
                // Only exceptions from QMSL_CommandCenter are logged and rewrapped with the API
                // name in front. For example, ApiName "X" and message "timeout" give " ( X )
                // timeout". All other exceptions propagate as they are.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    // Added API name in message
                    Utils.HandleException($" ( {ApiName} ) {ex.Message}", ex.StackTrace);

                    // Does not keep pass entire exception because it often hides the actual exception we care about.
                    throw new ModuleException($" ( {ApiName} ) {ex.Message}");
                }
                else
                {
                    throw ex;
                }
            }
        }
        
    }
}
