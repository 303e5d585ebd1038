/*
 * Shows the Command Complete for the data-block-size read as six fixed rows and writes hex edits
 * back to the packet. UpdateFieldInfoFromPacket lists the fields in a set order.
 * UpdatePacketFromFieldInfo finds a field by counting through that same order, so the two must
 * stay aligned.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadDataBlockSizeInfo : PacketInfoBase
    {
        /// <summary>
        /// Fills the row list at once, so the object is ready to display as soon as it exists.
        /// </summary>
        public CommandCompleteForReadDataBlockSizeInfo(CommandCompleteForReadDataBlockSize packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Read Data Block Size"; }
        }

		public override string DisplayGroup
		{
			get { return "Information Parameters"; }
		}

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadDataBlockSize cCCompleteForReadDataBlockSize = (CommandCompleteForReadDataBlockSize)packet;

            // Clearing makes repeated calls rebuild the six rows rather than add to them.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(cCCompleteForReadDataBlockSize.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(cCCompleteForReadDataBlockSize.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(cCCompleteForReadDataBlockSize.UserFields.CommandOpcode)), "", "", false, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(cCCompleteForReadDataBlockSize.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(cCCompleteForReadDataBlockSize.UserFields.Status)), "", "", true, false, false, default(DataEntryMode)));
            // The three buffer figures are 16-bit rows. FormatValue gets the same width as the
            // row, so the shown text and the declared width agree.
            fieldInfoList.Add(new PacketFieldInfo("Max_ACL_Data_Packet_Length", "Maximum length (in octets) of the data portion of an HCI ACL Data Packet that the Controller is able to accept for transmission. For AMP Controllers this always equals to Max_PDU_Size.", 16, FormatValue(cCCompleteForReadDataBlockSize.UserFields.MaxAclDataPacketLength, 16, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Data_Block_Length", "Maximum length (in octets) of the data portion of each HCI ACL Data Packet that the Controller is able to hold in each of its data block buffers.", 16, FormatValue(cCCompleteForReadDataBlockSize.UserFields.DataBlockLength, 16, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Total_Num_Data_Blocks", "Total number of data block buffers available in the Controller for the storage of data packets scheduled for transmission.", 16, FormatValue(cCCompleteForReadDataBlockSize.UserFields.TotalNumDataBlocks, 16, false), "", "", "", true, true, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadDataBlockSize cCCompleteForReadDataBlockSize = (CommandCompleteForReadDataBlockSize)packet;

            // Index 0 is the command-packet count, 1 the opcode, 2 the status, and 3 to 5 the
            // three buffer figures. Any other index falls through and nothing changes.
            int i = -1;

            /* Num HCI Command Packets */
            if (index == ++i)
            {
                // Values arrive as hex text, so "FF" stores 255. Non-hex text makes
                // Convert.ToUInt32 throw FormatException before anything is stored, and text past
                // 32 bits throws OverflowException.
                cCCompleteForReadDataBlockSize.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }

            /* Command OpCode */
            if (index == ++i)
            {
                // The opcode is the one row that can't be edited; its index throws rather than
                // returning.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            /* Status */
            if (index == ++i)
            {
                cCCompleteForReadDataBlockSize.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }

            /* Max ACL Data Packet Length */
            if (index == ++i)
            {
                // This method doesn't hold the value to the row's 16 bits; any hex that fits in 32
                // bits is handed to the packet.
                cCCompleteForReadDataBlockSize.UserFields.MaxAclDataPacketLength = Convert.ToUInt32(value, 16);
                return;
            }

            /* Data Block Length */
            if (index == ++i)
            {
                cCCompleteForReadDataBlockSize.UserFields.DataBlockLength = Convert.ToUInt32(value, 16);
                return;
            }

            /* Total Num Data Blocks */
            if (index == ++i)
            {
                cCCompleteForReadDataBlockSize.UserFields.TotalNumDataBlocks = Convert.ToUInt32(value, 16);
                return;
            }

        }
    }
}
