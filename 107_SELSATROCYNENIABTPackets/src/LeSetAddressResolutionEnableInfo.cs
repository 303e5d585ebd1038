/*
 * Presents a request with one 8-bit enable value as a single field, shown as hex and as a name
 * from AddressResolutionEnableInfo, and writes an edited value back to the packet.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeSetAddressResolutionEnableInfo: PacketInfoBase
    {
        public LeSetAddressResolutionEnableInfo(LeSetAddressResolutionEnable packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Set Address Resolution Enable"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeSetAddressResolutionEnable p = (LeSetAddressResolutionEnable) packet;

            //
            // On purpose, not attempting to preserve any valid values
            //
            fieldInfoList.Clear();
            // valueName is computed only when the list is rebuilt. After an edit through
            // UpdatePacketFromFieldInfo, it keeps the old name until UpdateFieldInfoFromPacket
            // runs again.
            fieldInfoList.Add(new
                PacketFieldInfo(
                    fieldName: "Address_Resolution_Enable",
                    description: LeSetAddressResolutionEnable.UserFieldsWrapper.AddressResolutionEnableInfo
                        .AddressResolutionEnableToDescription(),
                    valueBitLength: 8,
                    value: base.FormatValue(p.UserFields.AddressResolutionEnable, 8),
                    valueName: LeSetAddressResolutionEnable.UserFieldsWrapper.AddressResolutionEnableInfo
                        .AddressResolutionEnableToString(
                            LeSetAddressResolutionEnable.UserFieldsWrapper.AddressResolutionEnableInfo
                                .ValueToAddressResolutionEnable(p.UserFields.AddressResolutionEnable)))
            );
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetAddressResolutionEnable p = (LeSetAddressResolutionEnable) packet;
            // Index 0 is the only one handled: hex such as "01" stores 1, and every other index
            // returns with no change.
            int i = -1;

            if (index == ++i) { p.UserFields.AddressResolutionEnable = Convert.ToUInt32(value, 16); return; }
        }
    }
}
