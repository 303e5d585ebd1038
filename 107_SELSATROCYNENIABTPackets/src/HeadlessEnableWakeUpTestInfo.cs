/*
 * Displays a command whose only field is the sub-opcode with the fixed text
 * HCI_VSC_ENABLE_WAKE_UP_TEST. The constructor fills that single-entry list, and
 * UpdatePacketFromFieldInfo offers no editable field.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HeadlessEnableWakeUpTestInfo : PacketInfoBase
    {
        public HeadlessEnableWakeUpTestInfo(HeadlessEnableWakeUpTest packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Headless Enable Wake Up Test";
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
            HeadlessEnableWakeUpTest headlessEnableWakeUpTest = (HeadlessEnableWakeUpTest)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_ENABLE_WAKE_UP_TEST", 8, FormatValue(headlessEnableWakeUpTest.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.NONE));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HeadlessEnableWakeUpTest headlessEnableWakeUpTest = (HeadlessEnableWakeUpTest)packet;
            // With one field, only index 0 is checked and it always throws. Every other index
            // returns without effect, so no edit can change this packet.
            int i = -1;
            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }
}
