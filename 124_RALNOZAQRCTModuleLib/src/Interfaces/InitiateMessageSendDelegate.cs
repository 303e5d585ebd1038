/*
 * Signature for starting a message send, given a control area, a message type name and any
 * supplied data.
 */
namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public delegate void InitiateMessageSendDelegate(ControlArea controlArea, string messageType, object suppliedData);
}
