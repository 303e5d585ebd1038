/*
 * Outgoing messages go through the settable InitiateMessageSend delegate, and incoming ones arrive
 * through OnMessageRecieved with a bool result.
 */
using RALNOZA.QRCT.ModuleLib.Constants;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface ICommunication 
    {
        InitiateMessageSendDelegate InitiateMessageSend { get; set; }
        bool OnMessageRecieved(string messageType, object suppliedData); 
    }
}
