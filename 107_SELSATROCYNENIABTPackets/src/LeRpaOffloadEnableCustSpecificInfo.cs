/*
 * Presents the RPA offload customer-specific enable command as two ordered entries: the sub-opcode
 * and the feature-set flag. The constructor fills them through UpdateFieldInfoFromPacket.
 * UpdatePacketFromFieldInfo writes by position, throwing for the sub-opcode at 0 and parsing a hex
 * string for the flag at 1.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeRpaOffloadEnableCustSpecificInfo : PacketInfoBase
    {
        public LeRpaOffloadEnableCustSpecificInfo(LeRpaOffloadEnableCustSpecific packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Rpa Offload Enable Cust Specific";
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
            LeRpaOffloadEnableCustSpecific packet = (LeRpaOffloadEnableCustSpecific)this.packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("RPA_offload_opcode", "Enable customer specific feature", 8, FormatValue(packet.UserFields.RpaOffloadOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Default));
            // The flag entry shows the raw byte and its name from the packet's nested lookup
            // helpers.
            fieldInfoList.Add(new PacketFieldInfo("Enable_customer_specific_feature_set", LeRpaOffloadEnableCustSpecific.UserFieldsWrapper.EnableCustomerSpecificFeatureSetInfo.EnableCustomerSpecificFeatureSetToDescription(), 8, FormatValue(packet.UserFields.EnableCustomerSpecificFeatureSet, 8, false), LeRpaOffloadEnableCustSpecific.UserFieldsWrapper.EnableCustomerSpecificFeatureSetInfo.EnableCustomerSpecificFeatureSetToString(LeRpaOffloadEnableCustSpecific.UserFieldsWrapper.EnableCustomerSpecificFeatureSetInfo.ValueToEnableCustomerSpecificFeatureSet(packet.UserFields.EnableCustomerSpecificFeatureSet)), "", "", true, false, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeRpaOffloadEnableCustSpecific packet = (LeRpaOffloadEnableCustSpecific)this.packet;

            // The first branch tests 0 and the second tests 1; any other index does nothing.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                throw new Exception("Tried to set non-settable field RpaOffloadOpcode");
            }
            else if (index == ++currentIndex)
            {
                // "01" stores 1 and "00" stores 0.
                packet.UserFields.EnableCustomerSpecificFeatureSet = Convert.ToUInt32(value, 16);
            }
        }
    }
}
