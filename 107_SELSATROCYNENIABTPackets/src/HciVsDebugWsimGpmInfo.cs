using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// ProGUI PacketInfo derived class.
    /// </summary>
    public class HciVsDebugWsimGpmInfo : PacketInfoBase
    {
        /// <summary>
        /// HciVsDebugWsimGpmInfo constructor.
        /// </summary>
        /// <param name="packet">Reference to the associated packet object.</param>
        public HciVsDebugWsimGpmInfo(HciVsDebugWsimGpm packet)
            : base(packet)
        {
            // The list is built at construction so its GPM entry already has the current byte
            // count.
            UpdateFieldInfoFromPacket();
        }
        /// <summary>
        /// Packet Name.
        /// </summary>
        public override String Name { get { return "Hci Vs Debug Wsim Gpm"; } }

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
            HciVsDebugWsimGpm myPacket = (HciVsDebugWsimGpm)packet;

            // GPM_data must stay at index 1, since the setter matches it by position.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode", //Name
                "", //Description
                8, //Size
                FormatValue(myPacket.UserFields.Subopcode,8,false), //Value,
                "", //Interpretation,
"", //List of possible values
"", //Modified,
false,//ReadOnly,
false,//ContainsSubFields,
false,
DataEntryMode.Hex//Data Representation
));
            // The size is the list count times 8 bits, so four GPM bytes give a 32-bit field; an
            // empty list gives size 0.
            fieldInfoList.Add(new PacketFieldInfo("GPM_data", //Name
                "Fake WSI GPM data", //Description
                (int)myPacket.UserFields.GpmDataList.Count * 8, //Size
                FormatValue(myPacket.UserFields.GpmDataList,(int)myPacket.UserFields.GpmDataList.Count * 8,false), //Value,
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

            HciVsDebugWsimGpm myPacket = (HciVsDebugWsimGpm)packet;

            int fieldInfoIndex = -1;
            if (index == (++fieldInfoIndex)) // 0 : SubOpCode
            {
                throw new Exception("Tried to set non-settable field Subopcode"); // Cannot f set the field
            }
            if (index == (++fieldInfoIndex)) // 1 : GPM_data
            {
                // The text is padded to the list's byte count before slicing, so every step below
                // reads a full pair of hex digits.
                value = AddLeadingZerosAndCheckValueStringLength(value, myPacket.UserFields.GpmDataList.Count);
                int gpmDataPosition = 0;
                // Each pass takes two hex digits as one byte and writes it to the next slot;
                // "0A1B" stores 10 in slot 0 and 27 in slot 1.
                while (value.Length > 0)
                {
                    string newByte = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // The list is indexed, not appended to, so its length stays the same and only
                    // existing entries are replaced.
                    myPacket.UserFields.GpmDataList[gpmDataPosition] = Convert.ToUInt32(newByte, 16);
                    ++gpmDataPosition;
                }
                return;
            }
        }
    }
}
