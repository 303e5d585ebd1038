/*
 * Presents the vendor-specific multi-advertising enable command as three ordered field entries:
 * sub-opcode, enable flag and instance. The constructor fills them through
 * UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo uses the same positions to write hex
 * strings back, and refuses position 0, the sub-opcode.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeMultiAdvtSetAdvtEnableMultiInfo : PacketInfoBase
    {
        public LeMultiAdvtSetAdvtEnableMultiInfo(LeMultiAdvtSetAdvtEnableMulti packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Multi Advt Set Advt Enable Multi";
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
            LeMultiAdvtSetAdvtEnableMulti packet = (LeMultiAdvtSetAdvtEnableMulti)this.packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Multi_advt_opcode", "Set_Advt_Enable_Multi_Sub_Cmd", 8, FormatValue(packet.UserFields.MultiAdvtOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Default));
            // The enable flag is shown raw and as text from the packet's own nested value-to-enum
            // and enum-to-string helpers.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Enable", LeMultiAdvtSetAdvtEnableMulti.UserFieldsWrapper.AdvertisingEnableInfo.AdvertisingEnableToDescription(), 8, FormatValue(packet.UserFields.AdvertisingEnable, 8, false), LeMultiAdvtSetAdvtEnableMulti.UserFieldsWrapper.AdvertisingEnableInfo.AdvertisingEnableToString(LeMultiAdvtSetAdvtEnableMulti.UserFieldsWrapper.AdvertisingEnableInfo.ValueToAdvertisingEnable(packet.UserFields.AdvertisingEnable)), "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Instance", "Specifies the applicability of the above parameters to an instance.", 8, FormatValue(packet.UserFields.AdvertisingInstance, 8, false), "", "01", "", true, false, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeMultiAdvtSetAdvtEnableMulti packet = (LeMultiAdvtSetAdvtEnableMulti)this.packet;

            // Starting at -1 and pre-incrementing makes the branches test 0, 1 and 2; larger
            // indexes fall through silently.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                throw new Exception("Tried to set non-settable field MultiAdvtOpcode");
            }
            else if (index == ++currentIndex)
            {
                // Parsed from hex, so "01" stores 1.
                packet.UserFields.AdvertisingEnable = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // Same parsing, so "0A" selects instance 10.
                packet.UserFields.AdvertisingInstance = Convert.ToUInt32(value, 16);
            }
        }
    }
}
