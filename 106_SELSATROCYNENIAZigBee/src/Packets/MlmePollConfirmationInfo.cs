/*
 * Shows an MlmePollConfirmation packet as five editable field rows and writes edited values back
 * into its UserFields. UpdateFieldInfoFromPacket, run once from the constructor, fixes the row
 * order; UpdatePacketFromFieldInfo counts through that same order to find which field an index
 * means. Values are parsed as hexadecimal, and the Event Code row is read-only.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>
    /// Used to obtain a data frame from the coordinator via the data request command in slotted CSMA-CA in a beacon-enabled network or unslotted CSMA-CA in non-beacon networks.
    /// </summary>
    public class MlmePollConfirmationInfo : PacketInfoBase
    {
        /// <summary>
        /// Mlme Poll Confirmation Packet Info class
        /// </summary>
        public MlmePollConfirmationInfo(MlmePollConfirmation packet) : base(packet)
        {
            // Builds the rows immediately so a new instance matches its packet.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Mlme Poll Confirmation packet name
        /// </summary>
        public override string Name
        {
            get
            {
                return "Mlme Poll Confirmation";
            }
        }

        /// <summary>
        /// Mlme Poll Confirmation packet display group name
        /// </summary>
        public override string DisplayGroup
        {
            get
            {
                return "MLME Confirmation Packets";
            }
        }

        /// <summary>
        /// Packet to FieldInfo update 
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {

            MlmePollConfirmation packet = (MlmePollConfirmation)this.packet;
            // Clearing first means repeated refreshes replace the rows instead of appending
            // duplicates.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("PacketLength", "", 32, FormatValue(packet.UserFields.Packetlength, 32, false), "", "", "", true, true, false));
            // The protocol value is shown both as hex and as the name found through
            // ProtocolIdInfo.
            fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID" + "\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(packet.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(packet.UserFields.Protocolid)), "", "", true, false, false));
            // Row 2; its write branch throws, so its position here must match that branch.
            fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(packet.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.EventCode)), "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Length", "Payload Length", 16, FormatValue(packet.UserFields.Length, 16, false), "", "", "", true, true, false));
            // Status is the last row, index 4, shown as hex plus its ErrorCodeInfo name.
            fieldInfoList.Add(new PacketFieldInfo("Status", "Status" + "\r\n\r\n" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false));
        }

        /// <summary>
        /// FieldInfo to Packet update 
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Each test pre-increments fieldIndex from -1, so the chain compares 0, 1, 2, 3, 4 in
            // turn; index 3 reaches Length after three failed tests.
            int fieldIndex = -1;

            MlmePollConfirmation packet = (MlmePollConfirmation)this.packet;
            if (index == ++fieldIndex) 
            {
                // Hex text, with or without a "0x" prefix, is parsed into 32 bits; bad text or
                // overflow throws before the field changes.
                packet.UserFields.Packetlength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                packet.UserFields.Protocolid = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                // Writing index 2 always fails; the Event Code stays as received.
                throw new Exception("Tried to set non-settable field EventCode");
            }
            else if (index == ++fieldIndex) 
            {
                packet.UserFields.Length = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                // Any index other than 0 to 4 matches nothing and is ignored; the row list is not
                // refreshed here.
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
