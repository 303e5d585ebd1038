using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// ProGUI PacketInfo derived class.
    /// </summary>
    public class CommandCompleteForWsimResetFakeMasterInfo : PacketInfoBase
    {
        /// <summary>
        /// CommandCompleteForWsimResetFakeMasterInfo constructor.
        /// </summary>
        /// <param name="packet">Reference to the associated packet object.</param>
        public CommandCompleteForWsimResetFakeMasterInfo(CommandCompleteForWsimResetFakeMaster packet)
            : base(packet)
        {
            // The field list is filled once at construction so the display has entries before any
            // edit arrives.
            UpdateFieldInfoFromPacket();
        }
        /// <summary>
        /// Packet Name.
        /// </summary>
        public override String Name { get { return "Command Complete For Wsim Reset Fake Master"; } }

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
            CommandCompleteForWsimResetFakeMaster myPacket = (CommandCompleteForWsimResetFakeMaster)packet;

            // Clearing first keeps the list from growing on each refresh; the order of the Add
            // calls below fixes the index that UpdatePacketFromFieldInfo matches against.
            fieldInfoList.Clear();
            // The ReadOnly flag here is true, yet UpdatePacketFromFieldInfo still writes this
            // field at index 0; the flag and the setter are kept as they stand.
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
            // The opcode is 16 bits wide, unlike the 8-bit fields around it, and its
            // interpretation text comes from looking the raw value up in CommandOpcodeInfo.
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
            // The interpretation is taken from the packet's own SubopcodeInfo table instead of a
            // shared one.
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode", //Name
                CommandCompleteForWsimResetFakeMaster.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(), //Description
                8, //Size
                FormatValue(myPacket.UserFields.Subopcode,8,false), //Value,
                CommandCompleteForWsimResetFakeMaster.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForWsimResetFakeMaster.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(myPacket.UserFields.Subopcode)), //Interpretation,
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

            CommandCompleteForWsimResetFakeMaster myPacket = (CommandCompleteForWsimResetFakeMaster)packet;

            // Each test increments the counter before comparing, so the first branch matches 0,
            // the next 1, and so on; the branches must stay in the same order as the Add calls.
            int fieldInfoIndex = -1;
            if (index == (++fieldInfoIndex)) // 0 : Num HCI Command Packets
            {
                // The edited text is read as hexadecimal, so "0A" stores 10; a non-hex string
                // makes Convert throw FormatException and an out-of-range one OverflowException.
                myPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == (++fieldInfoIndex)) // 1 : Command OpCode
            {
                // Indexes 1 and 3 always throw, so the opcode fields can be shown but never
                // written back through this method.
                throw new Exception("Tried to set non-settable field CommandOpcode"); // Cannot f set the field
            }
            if (index == (++fieldInfoIndex)) // 2 : Status
            {
                myPacket.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == (++fieldInfoIndex)) // 3 : SubOpCode
            {
                throw new Exception("Tried to set non-settable field Subopcode"); // Cannot f set the field
            }
        }
    }
}
