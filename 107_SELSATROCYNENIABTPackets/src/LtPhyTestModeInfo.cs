/*
 * Shows an LtPhyTestMode packet as five hex fields and writes edits back into UserFields. The
 * fields are a fixed Sub OpCode, Enable and PHY test mode with decoded names, and the two PHY
 * direction values. The constructor builds the list through UpdateFieldInfoFromPacket, and
 * UpdatePacketFromFieldInfo maps positions 0 to 4 to the same fields in the same order.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LtPhyTestModeInfo : PacketInfoBase
    {
        public LtPhyTestModeInfo(LtPhyTestMode packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Lt Phy Test Mode";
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
            LtPhyTestMode LtPhyTestMode = (LtPhyTestMode)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "Set PHY test parameters", 8, FormatValue(LtPhyTestMode.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.BasicRadix16));
            // Enable and PHY_Test_Mode each get a decoded string from their lookup class nested in
            // UserFieldsWrapper.
            fieldInfoList.Add(new PacketFieldInfo("Enable", LtPhyTestMode.UserFieldsWrapper.EnableInfo.EnableToDescription(), 8, FormatValue(LtPhyTestMode.UserFields.Enable, 8, false), LtPhyTestMode.UserFieldsWrapper.EnableInfo.EnableToString(LtPhyTestMode.UserFieldsWrapper.EnableInfo.ValueToEnable(LtPhyTestMode.UserFields.Enable)), "", "", true, false, false, DataEntryMode.BasicRadix16));
            fieldInfoList.Add(new PacketFieldInfo("PHY_Test_Mode", LtPhyTestMode.UserFieldsWrapper.PhyTestModeInfo.PhyTestModeToDescription(), 8, FormatValue(LtPhyTestMode.UserFields.PhyTestMode, 8, false), LtPhyTestMode.UserFieldsWrapper.PhyTestModeInfo.PhyTestModeToString(LtPhyTestMode.UserFieldsWrapper.PhyTestModeInfo.ValueToPhyTestMode(LtPhyTestMode.UserFields.PhyTestMode)), "", "", true, false, false, DataEntryMode.BasicRadix16));
            // PHY_M2S and PHY_S2M carry "01" and "04" in the two string slots that the other
            // entries leave empty; the setter does not check input against them.
            fieldInfoList.Add(new PacketFieldInfo("PHY_M2S", "", 8, FormatValue(LtPhyTestMode.UserFields.PhyM2s, 8, false), "", "01", "04", true, false, false, DataEntryMode.BasicRadix16));
            fieldInfoList.Add(new PacketFieldInfo("PHY_S2M", "", 8, FormatValue(LtPhyTestMode.UserFields.PhyS2m, 8, false), "", "01", "04", true, false, false, DataEntryMode.BasicRadix16));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LtPhyTestMode LtPhyTestMode = (LtPhyTestMode)packet;
            // Index 0 throws, 1 to 4 set Enable, PhyTestMode, PhyM2s and PhyS2m in that order, and
            // 5 or more does nothing.
            int field = -1;

            if (index == ++field)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++field)
            {
                LtPhyTestMode.UserFields.Enable = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field)
            {
                LtPhyTestMode.UserFields.PhyTestMode = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field)
            {
                // "04" parses to 4. Values outside "01" to "04", up to FFFFFFFF, are stored as
                // given.
                LtPhyTestMode.UserFields.PhyM2s = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field)
            {
                // The list is not rebuilt after the write, so the displayed value stays stale
                // until UpdateFieldInfoFromPacket runs.
                LtPhyTestMode.UserFields.PhyS2m = Convert.ToUInt32(value, 16);
            }
        }
    }
}
