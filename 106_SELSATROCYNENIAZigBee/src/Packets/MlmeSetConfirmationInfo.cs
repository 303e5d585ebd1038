/*
 * Shows an MlmeSetConfirmation packet as seven editable field rows, from PacketLength through
 * PIBAttributeIndex, and writes edited hex values back into its UserFields.
 * UpdateFieldInfoFromPacket, first run from the constructor, fixes the row order.
 * UpdatePacketFromFieldInfo maps an index to a field by counting through that same order, so both
 * methods must list the fields identically. The Event Code row cannot be written.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>
    /// Used to attempt to write the given MAC PIB attribute.
    /// </summary>
    public class MlmeSetConfirmationInfo : PacketInfoBase
    {
        /// <summary>
        /// Mlme Set Confirmation Packet Info class
        /// </summary>
        public MlmeSetConfirmationInfo(MlmeSetConfirmation packet) : base(packet)
        {
            // Ensures the seven rows exist as soon as the instance is constructed.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Mlme Set Confirmation packet name
        /// </summary>
        public override string Name
        {
            get
            {
                return "Mlme Set Confirmation";
            }
        }

        /// <summary>
        /// Mlme Set Confirmation packet display group name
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

            MlmeSetConfirmation packet = (MlmeSetConfirmation)this.packet;
            // Clearing before adding keeps the list at exactly seven rows however often it is
            // refreshed.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("PacketLength", "", 32, FormatValue(packet.UserFields.Packetlength, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID" + "\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(packet.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(packet.UserFields.Protocolid)), "", "", true, false, false));
            // Index 2, the only row whose write branch throws.
            fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(packet.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.EventCode)), "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Length", "Payload Length", 16, FormatValue(packet.UserFields.Length, 16, false), "", "", "", true, true, false));
            // Status is shown as hex plus the name ErrorCodeInfo gives it.
            fieldInfoList.Add(new PacketFieldInfo("Status", "Status" + "\r\n\r\n" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false));
            // The attribute identifier is decoded through PibattributeInfo so the row shows its
            // name, and the full attribute description is appended to its help text.
            fieldInfoList.Add(new PacketFieldInfo("PIBAttribute", "The identifier of the PIB attribute to write" + "\r\n\r\n" + PibattributeInfo.PibattributeToDescription(), 8, FormatValue(packet.UserFields.Pibattribute, 8, false), PibattributeInfo.PibattributeToString(PibattributeInfo.ValueToPibattribute(packet.UserFields.Pibattribute)), "", "", true, false, false));
            // PIBAttributeIndex is shown only as a hex value, with no name lookup; it is the last
            // row, index 6.
            fieldInfoList.Add(new PacketFieldInfo("PIBAttributeIndex", "", 8, FormatValue(packet.UserFields.Pibattributeindex, 8, false), "", "", "", true, false, false));
        }

        /// <summary>
        /// FieldInfo to Packet update 
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // The counter starts at -1 and is pre-incremented in each test, so the branches check
            // 0 to 6 in row order; index 5 fails five tests and lands on Pibattribute.
            int fieldIndex = -1;

            MlmeSetConfirmation packet = (MlmeSetConfirmation)this.packet;
            if (index == ++fieldIndex) 
            {
                // Parses hexadecimal text into 32 bits; non-hex input or too many digits throws,
                // and the field keeps its old value.
                packet.UserFields.Packetlength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                packet.UserFields.Protocolid = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                // Index 2 always throws, so the Event Code cannot be changed through this method.
                throw new Exception("Tried to set non-settable field EventCode");
            }
            else if (index == ++fieldIndex) 
            {
                packet.UserFields.Length = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                // The stored value is not checked against the 8-bit width shown on its row or
                // against known attribute identifiers; any 32-bit hex value is kept.
                packet.UserFields.Pibattribute = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                // Any index other than 0 to 6 falls through every test and is ignored; the row
                // list is not rebuilt by this method.
                packet.UserFields.Pibattributeindex = Convert.ToUInt32(value, 16);
            }
        }
    }
}
