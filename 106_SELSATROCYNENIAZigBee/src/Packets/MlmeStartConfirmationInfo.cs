/*
 * Exposes a Mlme Start confirmation packet as five named fields for display and editing.
 * Construction builds the field list immediately from the packet's UserFields, and later calls to
 * UpdateFieldInfoFromPacket rebuild it. UpdatePacketFromFieldInfo works the other way, turning a
 * list position and a hex string into a new UserFields value. The positions it tests follow the
 * order in which the list is built, so the two methods must change together.
 */
#region Using Directives

using System;
using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    public class MlmeStartConfirmationInfo : PacketInfoBase
    {
        #region Construction and Destruction

        public MlmeStartConfirmationInfo(MlmeStartConfirmation packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Public Properties

        public override string Name
        {
            get
            {
                return "Mlme Start Confirmation";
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
            MlmeStartConfirmation packetTemp = (MlmeStartConfirmation)packet;

            // Emptying the list first keeps it at exactly five entries however often it is
            // rebuilt.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("PacketLength", "", 32, FormatValue(packetTemp.UserFields.Packetlength, 32, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(packetTemp.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(packetTemp.UserFields.Protocolid)), "", "", true));
            // Event Code is listed like the others but cannot be written back: its position throws
            // in UpdatePacketFromFieldInfo.
            fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(packetTemp.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetTemp.UserFields.EventCode))));
            fieldInfoList.Add(new PacketFieldInfo("Length", "Payload Length", 16, FormatValue(packetTemp.UserFields.Length, 16, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", "Status\r\n\r\n" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetTemp.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetTemp.UserFields.Status)), "", "", true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            MlmeStartConfirmation packetTemp = (MlmeStartConfirmation)packet;
            // Pre-incrementing from -1 numbers the tests 0 to 4 in list order. Index 4, for
            // example, passes four failed tests and sets Status, while any other index outside 0
            // to 4 falls through untouched.
            int i = -1;

            if (index == ++i)
            {
                // Convert parses base 16 here, so "FF" becomes 255; invalid or too-large text
                // throws before anything is stored.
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
