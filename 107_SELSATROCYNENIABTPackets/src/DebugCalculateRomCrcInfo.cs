using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// ProGUI PacketInfo derived class.
    /// </summary>
    public class DebugCalculateRomCrcInfo : PacketInfoBase
    {
        /// <summary>
        /// DebugCalculateRomCrcInfo constructor.
        /// </summary>
        /// <param name="packet">Reference to the associated packet object.</param>
        public DebugCalculateRomCrcInfo(DebugCalculateRomCrc packet)
            : base(packet)
        {
            // The list holds a single entry and is built once at construction.
            UpdateFieldInfoFromPacket();
        }
        /// <summary>
        /// Packet Name.
        /// </summary>
        public override String Name { get { return "Debug Calculate Rom Crc"; } }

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
            DebugCalculateRomCrc myPacket = (DebugCalculateRomCrc)packet;

            // Sub OpCode is the only field, so its position is index 0.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", //Name
                DebugCalculateRomCrc.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), //Description
                8, //Size
                FormatValue(myPacket.UserFields.SubOpcode,8,false), //Value,
                DebugCalculateRomCrc.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(DebugCalculateRomCrc.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(myPacket.UserFields.SubOpcode)), //Interpretation,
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

            DebugCalculateRomCrc myPacket = (DebugCalculateRomCrc)packet;

            // Index 0 always throws and no other index matches, so this packet cannot be changed
            // through this method.
            int fieldInfoIndex = -1;
            if (index == (++fieldInfoIndex)) // 0 : Sub OpCode
            {
                throw new Exception("Tried to set non-settable field SubOpcode"); // Cannot f set the field
            }
        }
    }
}
