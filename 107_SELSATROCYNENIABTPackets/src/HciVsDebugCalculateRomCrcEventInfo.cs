using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// ProGUI PacketInfo derived class.
    /// </summary>
    public class HciVsDebugCalculateRomCrcEventInfo : PacketInfoBase
    {
        /// <summary>
        /// HciVsDebugCalculateRomCrcEventInfo constructor.
        /// </summary>
        /// <param name="packet">Reference to the associated packet object.</param>
        public HciVsDebugCalculateRomCrcEventInfo(HciVsDebugCalculateRomCrcEvent packet)
            : base(packet)
        {
            // Filling the list at construction gives the display entries before the first edit.
            UpdateFieldInfoFromPacket();
        }
        /// <summary>
        /// Packet Name.
        /// </summary>
        public override String Name { get { return "Hci Vs Debug Calculate Rom Crc Event"; } }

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
            HciVsDebugCalculateRomCrcEvent myPacket = (HciVsDebugCalculateRomCrcEvent)packet;

            // The setter matches entries by position: Sub OpCode at 0, Status at 1, ROM_CRC at 2.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", //Name
                HciVsDebugCalculateRomCrcEvent.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), //Description
                8, //Size
                FormatValue(myPacket.UserFields.SubOpcode,8,false), //Value,
                HciVsDebugCalculateRomCrcEvent.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(HciVsDebugCalculateRomCrcEvent.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(myPacket.UserFields.SubOpcode)), //Interpretation,
"", //List of possible values
"", //Modified,
false,//ReadOnly,
false,//ContainsSubFields,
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
            // ROM_CRC is 32 bits wide, four times the other fields.
            fieldInfoList.Add(new PacketFieldInfo("ROM_CRC", //Name
                "", //Description
                32, //Size
                FormatValue(myPacket.UserFields.RomCrc,32,false), //Value,
                "", //Interpretation,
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

            HciVsDebugCalculateRomCrcEvent myPacket = (HciVsDebugCalculateRomCrcEvent)packet;

            // The counter is pre-incremented, so the first branch matches 0.
            int fieldInfoIndex = -1;
            if (index == (++fieldInfoIndex)) // 0 : Sub OpCode
            {
                // Index 0 always throws, so Sub OpCode can only be read.
                throw new Exception("Tried to set non-settable field SubOpcode"); // Cannot f set the field
            }
            if (index == (++fieldInfoIndex)) // 1 : Status
            {
                myPacket.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == (++fieldInfoIndex)) // 2 : ROM_CRC
            {
                // A 32-bit hex string such as "DEADBEEF" fits into UInt32; nine or more
                // significant digits throw OverflowException.
                myPacket.UserFields.RomCrc = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
