using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// ProGUI PacketInfo derived class.
    /// </summary>
    public class CommandCompleteForHciVsDebugPinTestCmdInfo : PacketInfoBase
    {
        /// <summary>
        /// CommandCompleteForHciVsDebugPinTestCmdInfo constructor.
        /// </summary>
        /// <param name="packet">Reference to the associated packet object.</param>
        public CommandCompleteForHciVsDebugPinTestCmdInfo(CommandCompleteForHciVsDebugPinTestCmd packet)
            : base(packet)
        {
            // Populating the list here means a freshly built object already lists all five fields.
            UpdateFieldInfoFromPacket();
        }
        /// <summary>
        /// Packet Name.
        /// </summary>
        public override String Name { get { return "Command Complete For Hci Vs Debug Pin Test Cmd"; } }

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
            CommandCompleteForHciVsDebugPinTestCmd myPacket = (CommandCompleteForHciVsDebugPinTestCmd)packet;

            // The five entries below are addressed by position, 0 to 4, in
            // UpdatePacketFromFieldInfo, so inserting or reordering one shifts every later index.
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
            // The opcode description is prefixed with the command name and a blank line, ahead of
            // the generic opcode description text.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", //Name
           "HCI_VS_DEBUG_PIN_TEST_CMD\r\n\r\n" + CommandOpcodeInfo.CommandOpcodeToDescription(), //Description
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
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", //Name
                "", //Description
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
            // Interface ID keeps the same command-name prefix as Command OpCode.
            fieldInfoList.Add(new PacketFieldInfo("Interface ID", //Name
                "HCI_VS_DEBUG_PIN_TEST_CMD\r\n\r\n" + PinConnectivityInterfaceIdInfo.PinConnectivityInterfaceIdToDescription(), //Description
                8, //Size
                FormatValue(myPacket.UserFields.InterfaceId,8,false), //Value,
                PinConnectivityInterfaceIdInfo.PinConnectivityInterfaceIdToString(PinConnectivityInterfaceIdInfo.ValueToPinConnectivityInterfaceId(myPacket.UserFields.InterfaceId)), //Interpretation,
                "", //List of possible values
                "", //Modified,
                true,//ReadOnly,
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

            CommandCompleteForHciVsDebugPinTestCmd myPacket = (CommandCompleteForHciVsDebugPinTestCmd)packet;

            // Each branch pre-increments the counter, so the tested index follows the order of the
            // Add calls.
            int fieldInfoIndex = -1;
            if (index == (++fieldInfoIndex)) // 0 : Num HCI Command Packets
            {
                // Hex text such as "01" sets the count to 1; text that is not valid hex throws
                // from Convert.
                myPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == (++fieldInfoIndex)) // 1 : Command OpCode
            {
                // Indexes 1 and 3 always throw, so those two fields can only be read.
                throw new Exception("Tried to set non-settable field CommandOpcode");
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
            if (index == (++fieldInfoIndex)) // 4 : Interface ID
            {
                // Index 4 is the last field; any higher index falls through with no change.
                myPacket.UserFields.InterfaceId = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
