using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// ProGUI PacketInfo derived class.
    /// </summary>
    public class CommandCompleteForHciVsDebugWsimGpmInfo : PacketInfoBase
    {
        /// <summary>
        /// CommandCompleteForHciVsDebugWsimGpmInfo constructor.
        /// </summary>
        /// <param name="packet">Reference to the associated packet object.</param>
        public CommandCompleteForHciVsDebugWsimGpmInfo(CommandCompleteForHciVsDebugWsimGpm packet)
            : base(packet)
        {
            // Filling the list at construction gives the display entries before the first edit.
            UpdateFieldInfoFromPacket();
        }
        /// <summary>
        /// Packet Name.
        /// </summary>
        public override String Name { get { return "Command Complete For Hci Vs Debug Wsim Gpm"; } }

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
            CommandCompleteForHciVsDebugWsimGpm myPacket = (CommandCompleteForHciVsDebugWsimGpm)packet;

            // Clearing keeps repeated refreshes from adding duplicate entries; the order below
            // gives indexes 0 to 3.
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
            // The name string carries a trailing space, which shows in the display as it is.
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode ", //Name
                CommandCompleteForHciVsDebugWsimGpm.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(), //Description
                8, //Size
                FormatValue(myPacket.UserFields.Subopcode,8,false), //Value,
                CommandCompleteForHciVsDebugWsimGpm.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForHciVsDebugWsimGpm.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(myPacket.UserFields.Subopcode)), //Interpretation,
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

            CommandCompleteForHciVsDebugWsimGpm myPacket = (CommandCompleteForHciVsDebugWsimGpm)packet;

            // Each branch pre-increments the counter, so the tested index follows the order of the
            // Add calls.
            int fieldInfoIndex = -1;
            if (index == (++fieldInfoIndex)) // 0 : Num HCI Command Packets
            {
                // Hex text is parsed; "01" gives 1, and text that is not valid hex throws.
                myPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == (++fieldInfoIndex)) // 1 : Command OpCode
            {
                // The opcode entries at indexes 1 and 3 always throw, so they can only be read.
                throw new Exception("Tried to set non-settable field CommandOpcode"); // Cannot f set the field
            }
            if (index == (++fieldInfoIndex)) // 2 : Status
            {
                // Status takes hex text like the count at index 0, so "0C" stores 12.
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
