/*
 * Shows a headless-mode-enable command as its fixed sub-opcode plus an LPM_WAKEUP_METHOD field,
 * and lets the wake-up method be edited. Names and descriptions for the method come from the
 * LpmWakeupMethodInfo helper nested in the packet's UserFieldsWrapper. The setter relies on the
 * sub-opcode being at position 0 and the method at position 1.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HeadlessModeEnableInfo : PacketInfoBase
    {
        public HeadlessModeEnableInfo(HeadlessModeEnable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Headless Mode Enable";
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
            HeadlessModeEnable headlessModeEnable = (HeadlessModeEnable)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HEADLESS_ENABLE", 8, FormatValue(headlessModeEnable.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.NONE));
            // The raw 8-bit value is shown next to the name that ValueToLpmWakeupMethod and
            // LpmWakeupMethodToString produce for it. The description text also comes from the
            // same helper.
            fieldInfoList.Add(new PacketFieldInfo("LPM_WAKEUP_METHOD", HeadlessModeEnable.UserFieldsWrapper.LpmWakeupMethodInfo.LpmWakeupMethodToDescription(), 8, FormatValue(headlessModeEnable.UserFields.LpmWakeupMethod, 8, false), HeadlessModeEnable.UserFieldsWrapper.LpmWakeupMethodInfo.LpmWakeupMethodToString(HeadlessModeEnable.UserFieldsWrapper.LpmWakeupMethodInfo.ValueToLpmWakeupMethod(headlessModeEnable.UserFields.LpmWakeupMethod)), "", "", true, false, false, DataEntryMode.NONE));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HeadlessModeEnable headlessModeEnable = (HeadlessModeEnable)packet;
            int num = -1;
            // Index 0 throws because the sub-opcode is fixed, index 1 sets the wake-up method, and
            // any other index is ignored.
            if (index == ++num)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            if (index == ++num)
            {
                // The text is read as hex, so "02" stores 2. Invalid hex throws and keeps the
                // previous method.
                headlessModeEnable.UserFields.LpmWakeupMethod = Convert.ToUInt32(value, 16);
            }
        }
    }
}
