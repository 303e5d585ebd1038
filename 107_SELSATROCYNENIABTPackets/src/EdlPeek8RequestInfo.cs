using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Describes an EDL 8-bit peek request as an ordered list of editable fields; the list order is
    /// the index contract used by UpdatePacketFromFieldInfo.
    /// </summary>
    public class EdlPeek8RequestInfo : PacketInfoBase
    {
        public EdlPeek8RequestInfo(EdlPeek8Request packet)
            : base(packet)
        {
            // Filled at construction so the field list is never empty before the first display.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Peek8 Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlPeek8Request edlPeek8Request = (EdlPeek8Request)packet;

            // Cleared first so repeated refreshes rebuild the list instead of appending
            // duplicates.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_PEEK8_REQUEST", 8, FormatValue(edlPeek8Request.UserFields.SubOpcode, 8), "", "", "", false, false));
            fieldInfoList.Add(new PacketFieldInfo("Address", "Memory address", 32, FormatValue(edlPeek8Request.UserFields.Address, 32), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Data Length", "Length of data", 8, FormatValue(edlPeek8Request.UserFields.DataLength, 8), "", "", "", true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlPeek8Request edlPeek8Request = (EdlPeek8Request)packet;
            // Starts at -1 so the first ++i compares against index 0; each branch must stay in the
            // same order as the Add calls above.
            int i = -1;

            if (index == ++i)
            {
                // Sub OpCode is shown read-only; an edit reaching here is refused by throwing.
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++i)
            {
                // Input is parsed as hex; Convert throws FormatException on non-hex text and
                // OverflowException past 32 bits.
                edlPeek8Request.UserFields.Address = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                edlPeek8Request.UserFields.DataLength = Convert.ToUInt32(value, 16);
            }
        }
    }
}
