using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Describes an EDL 16-bit peek request; Address precedes Data Length, and list order is the
    /// edit index contract.
    /// </summary>
    public class EdlPeek16RequestInfo : PacketInfoBase
    {
        public EdlPeek16RequestInfo(EdlPeek16Request packet)
            : base(packet)
        {
            // Filled at construction so the view never starts empty.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Peek16 Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlPeek16Request edlPeek16Request = (EdlPeek16Request)packet;

            // Cleared first so refreshes do not duplicate entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_PEEK16_REQUEST", 8, FormatValue(edlPeek16Request.UserFields.SubOpcode, 8), "", "", "", false, false));
            fieldInfoList.Add(new PacketFieldInfo("Address", "Memory address", 32, FormatValue(edlPeek16Request.UserFields.Address, 32), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Data Length", "Length of data", 8, FormatValue(edlPeek16Request.UserFields.DataLength, 8), "", "", "", true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlPeek16Request edlPeek16Request = (EdlPeek16Request)packet;
            // Starts at -1 so the first ++i compares with index 0; keep in step with the Add
            // order.
            int i = -1;

            if (index == ++i)
            {
                // Sub OpCode is read-only, so an edit throws.
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++i)
            {
                // Parsed as hex; bad text or overflow past 32 bits throws from Convert.
                edlPeek16Request.UserFields.Address = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                edlPeek16Request.UserFields.DataLength = Convert.ToUInt32(value, 16);
            }
        }
    }
}
