using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// ProGUI PacketInfo derived class.
    /// </summary>
    public class CommandCompleteForDebugConfigureCxmLogInfo : PacketInfoBase
    {
        /// <summary>
        /// CommandCompleteForDebugConfigureCxmLogInfo constructor.
        /// </summary>
        /// <param name="packet">Reference to the associated packet object.</param>
        public CommandCompleteForDebugConfigureCxmLogInfo(CommandCompleteForDebugConfigureCxmLog packet)
            : base(packet)
        {
            // Filling the list at construction gives the display entries before the first edit.
            UpdateFieldInfoFromPacket();
        }
        /// <summary>
        /// Packet Name.
        /// </summary>
        public override String Name { get { return "Command Complete For Debug Configure Cxm Log"; } }

        /// <summary>
        /// Display group to place packet into.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }


        /// <summary>
        /// Copies all fields from the associated packet object into the packet field info objects.
        /// This should be called when the associated packet is changed.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForDebugConfigureCxmLog myPacket = (CommandCompleteForDebugConfigureCxmLog)packet;

            // Clearing first keeps the four entries from repeating on refresh; their order fixes
            // the indexes 0 to 3.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", //Name
                "", //Description
                8, //Size
                FormatValue(myPacket.UserFields.NumHciCommandPackets,8,false), //Value,
                "", //Interpretation,
"", //List of possible values
"", //Modified,
true,//ReadOnly,
false,//ContainsSubFields,
false,
DataEntryMode.Hex//Data Representation
));
            // The opcode entry is 16 bits and is marked as having subfields.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", //Name
                CommandOpcodeInfo.CommandOpcodeToDescription(), //Description
                16, //Size
                FormatValue(myPacket.UserFields.CommandOpcode,16,false), //Value,
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(myPacket.UserFields.CommandOpcode)), //Interpretation,
"", //List of possible values
"", //Modified,
false,//ReadOnly,
true,//ContainsSubFields,
false,
DataEntryMode.Hex//Data Representation
));
            fieldInfoList.Add(new PacketFieldInfo("Status", //Name
                ErrorCodeInfo.ErrorCodeToDescription(), //Description
                8, //Size
                FormatValue(myPacket.UserFields.Status,8,false), //Value,
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(myPacket.UserFields.Status)), //Interpretation,
"", //List of possible values
"", //Modified,
true,//ReadOnly,
false,//ContainsSubFields,
false,
DataEntryMode.Hex//Data Representation
));
            // The description names the CXM log command instead of looking the value up in a
            // table.
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", //Name
                "HCI_VS_DEBUG_CXM_LOG_CMD", //Description
                8, //Size
                FormatValue(myPacket.UserFields.SubOpcode,8,false), //Value,
                "", //Interpretation,
"", //List of possible values
"", //Modified,
false,//ReadOnly,
false,//ContainsSubFields,
false,
DataEntryMode.Hex//Data Representation
));
        }

        /// <summary>
        /// Changes the associated packet object using the values from the packet field info objects.
        /// This should be called when the user has changed the packet field info objects.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {

            CommandCompleteForDebugConfigureCxmLog myPacket = (CommandCompleteForDebugConfigureCxmLog)packet;

            // The counter is pre-incremented, so the first branch matches 0; the branches must
            // stay in the same order as the Add calls.
            int fieldInfoIndex = -1;
            if (index == (++fieldInfoIndex)) // 0 : Num HCI Command Packets
            {
                // Hex input such as "01" gives 1, and text that is not valid hex throws.
                myPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == (++fieldInfoIndex)) // 1 : Command OpCode
            {
                // Indexes 1 and 3 always throw, so those two fields can only be read.
                throw new Exception("Tried to set non-settable field CommandOpcode"); // Cannot f set the field
            }
            if (index == (++fieldInfoIndex)) // 2 : Status
            {
                myPacket.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == (++fieldInfoIndex)) // 3 : Sub OpCode
            {
                throw new Exception("Tried to set non-settable field SubOpcode"); // Cannot f set the field
            }
        }
    }
}
