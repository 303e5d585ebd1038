/*
 * Serves as the base for the ZigBee 15.4 panel and routes every command through the current QDL
 * target. CallAPI forwards the API name and the optional input and output property lists and
 * objects. It then writes the send and receive strings to the log through InitiateMessageSend. Any
 * exception is caught and logged, not passed to the caller.
 */
namespace RALNOZA.QRCT.Technologies
{
    using System.Windows;
    using System.Collections.Generic;


    using RALNOZA.WPF.Controls.CustomControls;

    using RALNOZA.QRCT.ModuleLib.Interfaces;
    using RALNOZA.QRCT.ModuleLib.Constants;
    using RALNOZA.QRCT.ModuleLib.Utilities;
    using RALNOZA.QRCT.ModuleLib.Targets;

    using System;
    using System.Reflection;

    public class ZigBee15p4QRCTBase : QUserControl
    {
        public virtual InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }

        public virtual bool OnMessageRecieved(string messageType, object suppliedData)
        { return false; }

        public void CallAPI(string ApiName
            , IList<PropertyInfo> SortedPropertiesIn = null
            , object CommandObjectIn = null
            , IList<PropertyInfo> SortedPropertiesOut = null
            , object CommandObjectOut = null
            , bool ConvertByteArrToVoidRef = false
            , bool IsRfTestPropArrayInput = false
            , bool GetLargeParamByteArray = false)
        {
            string send = string.Empty;
            // The target fills send and rec by reference, so on failure the logged send text is
            // whatever was set before the exception, possibly empty.
            string rec = string.Empty;
            try
            {
                IQDL target = TargetFactory.Target.QDLTarget;
               target.CallAPI(ApiName, ref send, ref rec, SortedPropertiesIn, CommandObjectIn, SortedPropertiesOut, CommandObjectOut, ConvertByteArrToVoidRef, IsRfTestPropArrayInput, GetLargeParamByteArray);
                InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + send);
                InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rec);          
                               
            }
            catch (Exception ex)
            {
                InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "SEND: " + send);
                InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + ApiName);
                // The exception message itself is logged only when its Source is
                // QMSL_CommandCenter; other failures log just the send text and the API name.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend.Invoke(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", ex.Message);
                }
            }
        }
    }
}
