/*
 * Shows a Mlme Rx Enable confirmation packet as an ordered list of five fields and writes edited
 * hex text back into it. The constructor fills the list at once. UpdateFieldInfoFromPacket
 * rebuilds the list from the packet's UserFields. UpdatePacketFromFieldInfo maps a list position
 * back to the same UserFields member. Both methods must keep the order PacketLength, ProtocolID,
 * Event Code, Length, Status, or edits land in the wrong field.
 */
#region Using Directives

using System;
using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    public class MlmeRxEnableConfirmationInfo : PacketInfoBase
    {
        #region Construction and Destruction

        public MlmeRxEnableConfirmationInfo(MlmeRxEnableConfirmation packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Public Properties

        public override string Name
        {
            get
            {
                return "Mlme Rx Enable Confirmation";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "MLME Confirmation Packets";
            }
        }

        #endregion

        #region Public Methods

        public override void UpdateFieldInfoFromPacket()
        {
            MlmeRxEnableConfirmation packetTemp = (MlmeRxEnableConfirmation)packet;

            // Clearing first makes repeated calls replace the five entries rather than append
            // another set.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("PacketLength", "", 32, FormatValue(packetTemp.UserFields.Packetlength, 32, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(packetTemp.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(packetTemp.UserFields.Protocolid)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(packetTemp.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetTemp.UserFields.EventCode))));
            fieldInfoList.Add(new PacketFieldInfo("Length", "Payload Length", 16, FormatValue(packetTemp.UserFields.Length, 16, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", "Status\r\n\r\n" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetTemp.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetTemp.UserFields.Status)), "", "", true));
        }

        /// <summary>
        /// Changes only the packet; the field list shows the old value until
        /// UpdateFieldInfoFromPacket is called again.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            MlmeRxEnableConfirmation packetTemp = (MlmeRxEnableConfirmation)packet;
            // i starts at -1 and every test pre-increments it, so index 3 reaches the fourth test
            // with i equal to 3 and sets Length. An index above 4 matches nothing and changes
            // nothing.
            int i = -1;

            if (index == ++i)
            {
                // The text is parsed as hexadecimal, so "1F" stores 31; non-hex text or a value
                // over 32 bits makes Convert throw.
                packetTemp.UserFields.Packetlength = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packetTemp.UserFields.Protocolid = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field EventCode");
            }
            if (index == ++i)
            {
                packetTemp.UserFields.Length = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packetTemp.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
        }

        #endregion
    }
}
