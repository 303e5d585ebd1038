/*
 * Shows an LtMep23TestMode packet as a fixed Sub OpCode and a Mode value with decoded text, and
 * writes an edited Mode back into UserFields. The constructor builds the list, and both update
 * methods use position 0 for Sub OpCode and position 1 for Mode.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LtMep23TestModeInfo : PacketInfoBase
    {
        public LtMep23TestModeInfo(LtMep23TestMode packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Lt Mep23 Test Mode";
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
            LtMep23TestMode LtMep23TestMode = (LtMep23TestMode)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "Used for MEP23 test", 8, FormatValue(LtMep23TestMode.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.BasicRadix16));
            // The Mode text shown next to the raw value comes from ValueToMode followed by
            // ModeToString.
            fieldInfoList.Add(new PacketFieldInfo("Mode", LtMep23TestMode.UserFieldsWrapper.ModeInfo.ModeToDescription(), 8, FormatValue(LtMep23TestMode.UserFields.Mode, 8, false), LtMep23TestMode.UserFieldsWrapper.ModeInfo.ModeToString(LtMep23TestMode.UserFieldsWrapper.ModeInfo.ValueToMode(LtMep23TestMode.UserFields.Mode)), "", "", true, false, false, DataEntryMode.BasicRadix16));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LtMep23TestMode LtMep23TestMode = (LtMep23TestMode)packet;
            // Index 0 throws, index 1 sets Mode from hex, and other indexes change nothing.
            int field = -1;

            if (index == ++field)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++field)
            {
                // "0C" parses to 12. The field list keeps the previous strings until
                // UpdateFieldInfoFromPacket is called again.
                LtMep23TestMode.UserFields.Mode = Convert.ToUInt32(value, 16);
            }
        }
    }
}
