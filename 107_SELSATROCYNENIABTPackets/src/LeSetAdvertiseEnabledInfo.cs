/*
 * Shows the LE Set Advertise Enabled command as a single editable field. The constructor builds
 * the one-entry list from the packet. UpdatePacketFromFieldInfo writes hexadecimal text back when
 * the index is 0. The label next to the value comes from converting the stored number through
 * AdvertisingEnableInfo.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeSetAdvertiseEnabledInfo : PacketInfoBase
    {
        public LeSetAdvertiseEnabledInfo(LeSetAdvertiseEnabled packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Set Advertise Enabled"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeSetAdvertiseEnabled theData = (LeSetAdvertiseEnabled)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Advertising_Enable", AdvertisingEnableInfo.AdvertisingEnableToDescription(), 8, FormatValue(theData.UserFields.AdvertisingEnable, 8), AdvertisingEnableInfo.AdvertisingEnableToString(AdvertisingEnableInfo.ValueToAdvertisingEnable(theData.UserFields.AdvertisingEnable)), "", "", true));
        }

        /// <summary>
        /// Only index 0 exists. "1" stores 1, and any other index is ignored without error.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetAdvertiseEnabled theData = (LeSetAdvertiseEnabled)packet;
            
            if (index == 0)
            {
                theData.UserFields.AdvertisingEnable = Convert.ToUInt32(value, 16);
            }
        }
    }
}
