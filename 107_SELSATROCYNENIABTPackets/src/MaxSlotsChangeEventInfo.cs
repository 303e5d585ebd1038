/*
 * Shows a MaxSlotsChangeEvent packet as a 16-bit connection-handle row and an 8-bit LMP_MAX_SLOTS
 * row. Neither row uses lookup tables. The constructor fills the rows, and
 * UpdatePacketFromFieldInfo writes a hex string to the field at a given position.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class MaxSlotsChangeEventInfo : PacketInfoBase
    {
        public MaxSlotsChangeEventInfo(MaxSlotsChangeEvent packet) : base(packet) { UpdateFieldInfoFromPacket(); }
		
        public override string Name { get { return "Max Slots Change Event"; } }
        public override string DisplayGroup { get { return "Link Control"; } }
        public override void UpdateFieldInfoFromPacket()
        {
            MaxSlotsChangeEvent p = packet as MaxSlotsChangeEvent;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Connection Handle", "Connection handle",
                16, FormatValue(p.UserFields.ConnectionHandle, 16), "",
                "", "0EFF", 
                true, 
                true));
            // Unlike most 8-bit rows here, this one passes true as its last argument and "05" as
            // its seventh.
            fieldInfoList.Add(new PacketFieldInfo("LMP_MAX_SLOTS", "LMP_MAX_SLOTS",
                8, FormatValue(p.UserFields.LmpMaxSlots, 8), "",
                "", "05", 
                true, 
                true));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            MaxSlotsChangeEvent p = packet as MaxSlotsChangeEvent;
            // Index 0 sets the handle and 1 the slot count. "05" parses to 5, and the parser
            // applies no 8-bit limit.
            int i = -1;
            if (index == ++i) { p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.LmpMaxSlots = Convert.ToUInt32(value, 16); }
        }
    }
}
