/*
 * Shows a CleDebugEvent packet as three ordered hex fields and writes edited text back into it.
 * The constructor builds the list right away. UpdateFieldInfoFromPacket rebuilds the list from
 * UserFields, and UpdatePacketFromFieldInfo maps each list position to the same field, so both
 * methods must keep one field order.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CleDebugEventInfo : PacketInfoBase
    {
        public CleDebugEventInfo(CleDebugEvent packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Cle Debug Event";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CleDebugEvent CleDebugEvent = (CleDebugEvent)packet;
            // Clearing first lets this run again after an edit without adding duplicate entries.
            fieldInfoList.Clear();
            // Sub_Opcode is entry 0 and the only entry with the first flag false, which matches
            // the setter refusing index 0.
            fieldInfoList.Add(new PacketFieldInfo("Sub_Opcode", "", 8, FormatValue(CleDebugEvent.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.BasicRadix16));
            fieldInfoList.Add(new PacketFieldInfo("CLE_opcode", "", 8, FormatValue(CleDebugEvent.UserFields.CleOpcode, 8, false), "", "", "", true, false, false, DataEntryMode.BasicRadix16));
            fieldInfoList.Add(new PacketFieldInfo("CLE_paylen", "", 8, FormatValue(CleDebugEvent.UserFields.ClePaylen, 8, false), "", "", "", true, false, false, DataEntryMode.BasicRadix16));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CleDebugEvent CleDebugEvent = (CleDebugEvent)packet;
            int field = -1;

            // field starts at -1 and each test pre-increments it, so the branches check index 0, 1
            // and 2 in list order; index 3 or more matches nothing and changes nothing.
            if (index == ++field)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++field)
            {
                // Hex text such as "2F" parses to 47; text that is not hex makes Convert throw
                // FormatException.
                CleDebugEvent.UserFields.CleOpcode = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field)
            {
                CleDebugEvent.UserFields.ClePaylen = Convert.ToUInt32(value, 16);
            }
        }
    }
}
