/*
 * Presents an MlmeGtsConfirmation packet as a list of editable field rows and writes edited rows
 * back into the packet's UserFields. The constructor builds the rows at once through
 * UpdateFieldInfoFromPacket, which emits six rows in a fixed order. UpdatePacketFromFieldInfo maps
 * a row index back to a field by counting through that same order, so the two methods must be
 * changed together. Edited values are parsed as hexadecimal, and the Event Code row cannot be
 * written.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>
    /// Used to report the results of GTS management. This primitive is also used to determine whether CAP maintenance has been performed.
    /// </summary>
    public class MlmeGtsConfirmationInfo : PacketInfoBase
    {
        /// <summary>
        /// Mlme Gts Confirmation Packet Info class
        /// </summary>
        public MlmeGtsConfirmationInfo(MlmeGtsConfirmation packet) : base(packet)
        {
            // Fills the row list before the object is handed out, so a new instance already
            // mirrors the packet; the override in this class is the one that runs.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Mlme Gts Confirmation packet name
        /// </summary>
        public override string Name
        {
            get
            {
                return "Mlme Gts Confirmation";
            }
        }

        /// <summary>
        /// Mlme Gts Confirmation packet display group name
        /// </summary>
        public override string DisplayGroup
        {
            get
            {
                // All five confirmation info classes here return this same group string.
                return "MLME Confirmation Packets";
            }
        }

        /// <summary>
        /// Packet to FieldInfo update 
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {

            MlmeGtsConfirmation packet = (MlmeGtsConfirmation)this.packet;
            // Clearing first lets the method run again after an edit without duplicating rows.
            // Rows are then appended as indexes 0 to 5, the numbering UpdatePacketFromFieldInfo
            // counts through.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("PacketLength", "", 32, FormatValue(packet.UserFields.Packetlength, 32, false), "", "", "", true, true, false));
            // The raw value goes through ValueToProtocolId and then ProtocolIdToString, so the row
            // shows a name beside the hex value; the full ProtocolId description is appended to
            // the row's help text.
            fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID" + "\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(packet.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(packet.UserFields.Protocolid)), "", "", true, false, false));
            // Event Code is row 2, the index that UpdatePacketFromFieldInfo rejects, so moving
            // this row means moving that branch too.
            fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(packet.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.EventCode)), "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Length", "Payload Length", 16, FormatValue(packet.UserFields.Length, 16, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("GTSCharacteristics", "The characteristics of the GTS request, including whether the request is for the allocation of a new GTS or the deallocation of an existing GTS", 8, FormatValue(packet.UserFields.Gtscharacteristics, 8, false), "", "", "", true, false, false));
            // Status is decoded the same way as ProtocolID, through ErrorCodeInfo.
            fieldInfoList.Add(new PacketFieldInfo("Status", "Status" + "\r\n\r\n" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false));
        }

        /// <summary>
        /// FieldInfo to Packet update 
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Starting at -1 and pre-incrementing before each test makes the branches check 0, 1,
            // 2 and so on in row order; for example, index 4 fails three tests and lands on
            // Gtscharacteristics.
            int fieldIndex = -1;

            MlmeGtsConfirmation packet = (MlmeGtsConfirmation)this.packet;
            if (index == ++fieldIndex) 
            {
                // Base 16 parsing accepts text such as "1A" or "0x1A"; non-hex text throws
                // FormatException and more than 32 bits throws OverflowException, leaving the
                // field unchanged. The narrower widths shown on the rows are not checked here.
                packet.UserFields.Packetlength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                packet.UserFields.Protocolid = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                // Index 2 always throws, so callers must treat the Event Code row as read-only.
                throw new Exception("Tried to set non-settable field EventCode");
            }
            else if (index == ++fieldIndex) 
            {
                packet.UserFields.Length = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                packet.UserFields.Gtscharacteristics = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                // Last row, index 5; a negative index or one above 5 falls through every test and
                // changes nothing, and the row list is not rebuilt by this method.
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
