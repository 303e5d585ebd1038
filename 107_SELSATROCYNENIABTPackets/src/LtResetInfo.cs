/*
 * Shows an LtReset packet as a single fixed Sub OpCode field. The constructor fills the list, and
 * the setter offers no way to change any field.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LtResetInfo : PacketInfoBase
    {
        public LtResetInfo(LtReset packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Lt Reset";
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
            LtReset LtReset = (LtReset)packet;
            fieldInfoList.Clear();
            // Sub OpCode is the only entry, and its first flag is false.
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "Reset Lower Tester State", 8, FormatValue(LtReset.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.BasicRadix16));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LtReset LtReset = (LtReset)packet;
            // Index 0 throws and every other index falls through untouched, so no value in this
            // packet can be edited through this method.
            int field = -1;

            if (index == ++field)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }
}
