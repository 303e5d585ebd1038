/*
 * Shows the command-complete event for the CIG alt parameters command as an ordered list of
 * PacketFieldInfo rows, and writes edited hex text back into the packet. The constructor fills the
 * list at once by calling UpdateFieldInfoFromPacket. That method clears the inherited
 * fieldInfoList, then adds six fixed rows and one row per entry of ConnectionHandlesList.
 * UpdatePacketFromFieldInfo takes a row index and walks the same order with a counter. Both
 * methods must therefore list the fields in the same sequence, or edits will land on the wrong
 * field.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForQbceQleSetCigAltParametersInfo : PacketInfoBase
    {
        public CommandCompleteForQbceQleSetCigAltParametersInfo(CommandCompleteForQbceQleSetCigAltParameters packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Command Complete For Qbce Qle Set Cig Alt Parameters";
            }
        }
        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForQbceQleSetCigAltParameters typedPacket = packet as CommandCompleteForQbceQleSetCigAltParameters;

            // Clearing first stops a repeated refresh from appending a second copy of every row.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(typedPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(typedPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("SubOpcode", "", 8, FormatValue(typedPacket.UserFields.Subopcode, 8)));
            fieldInfoList.Add(new PacketFieldInfo("CIG_ID", "", 8, FormatValue(typedPacket.UserFields.CigId, 8), "", "0", "EF", true));
            fieldInfoList.Add(new PacketFieldInfo("CIS_Count", "Total number of Connected Isochronous Streams.", 8, FormatValue(typedPacket.UserFields.CisCount, 8), "", "", "", true));

            // The number of rows follows the length of ConnectionHandlesList, not the CisCount
            // value, so editing CisCount alone does not add or remove handle rows here.
            for (int i = 0; i < typedPacket.UserFields.ConnectionHandlesList.Count; i++)
                fieldInfoList.Add(new PacketFieldInfo("Connection_Handle[" + i.ToString() + "]", "", 16, FormatValue(typedPacket.UserFields.ConnectionHandlesList[i].ConnectionHandle, 16), "", "0000", "0EFF", true, true));
        }
        /// <summary>
        /// Each ++curIndex stands for one row. For index 7, no entry in the fixed chain matches and
        /// curIndex ends at 5. The loop then reaches 6 for handle 0 and 7 for handle 1. An index
        /// past the last row changes nothing. Text that is not hex, or that is beyond uint range,
        /// makes Convert throw.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForQbceQleSetCigAltParameters typedPacket = packet as CommandCompleteForQbceQleSetCigAltParameters;

            int curIndex = -1;

            if (index == ++curIndex) // Num HCI Command Packets
                typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex) // Command OpCode
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++curIndex) // Status
                typedPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex) // Subopcode
                throw new Exception("Tried to set non-settable field Subopcode");
            else if (index == ++curIndex) // CIG_ID
                typedPacket.UserFields.CigId = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex) // CIS_Count
                typedPacket.UserFields.CisCount = Convert.ToUInt32(value, 16);

            for (int i = 0; i < typedPacket.UserFields.ConnectionHandlesList.Count; i++)
            {
                if (index == ++curIndex) // Connection_Handle
                    typedPacket.UserFields.ConnectionHandlesList[i].ConnectionHandle = Convert.ToUInt32(value, 16);
            }
        }
    }
}
