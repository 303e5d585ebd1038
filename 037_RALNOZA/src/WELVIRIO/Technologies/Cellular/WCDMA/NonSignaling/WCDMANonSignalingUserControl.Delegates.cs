using System;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.Cellular.WCDMA.NonSignaling
{
    public partial class WCDMANonSignalingUserControl
    {
        /// <summary>What the panel hands its option pickers to log through (SendMessage).</summary>
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, Object suppliedData);
    }
}
