using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Editor description for Le Set Periodic Advertising Enable: the enable byte first, then the
    /// advertising handle.
    /// </summary>
    public class LeSetPeriodicAdvertisingEnableInfo : PacketInfoBase
    {
        #region Public Constructors
        public LeSetPeriodicAdvertisingEnableInfo(LeSetPeriodicAdvertisingEnable packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Public Properties

        public override string Name
        {
            get
            {
                return "Le Set Periodic Advertising Enable";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        #endregion


        #region Public Functions

        /// <summary>
        /// Enable comes before the handle here. The setter relies on that: index 0 is Enable and
        /// index 1 is the handle.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LeSetPeriodicAdvertisingEnable fieldPacket = (LeSetPeriodicAdvertisingEnable)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Enable", LeSetPeriodicAdvertisingEnable.UserFieldsWrapper.EnableInfo.EnableToDescription(), 8, FormatValue(fieldPacket.UserFields.Enable, 8), LeSetPeriodicAdvertisingEnable.UserFieldsWrapper.EnableInfo.EnableToString(LeSetPeriodicAdvertisingEnable.UserFieldsWrapper.EnableInfo.ValueToEnable(fieldPacket.UserFields.Enable)), "", "", true , false, false));
            // The handle is limited to 0x00 through 0xEF by the min and max strings passed here.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Handle", "Used to identify an advertising set", 8, FormatValue(fieldPacket.UserFields.AdvertisingHandle, 8), "", "00", "EF", true , false, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetPeriodicAdvertisingEnable fieldPacket = (LeSetPeriodicAdvertisingEnable)packet;
            int index2 = -1;
            // Any index other than 0 or 1 falls through both checks and leaves the packet
            // unchanged.
            if (index == ++index2)
            {
                fieldPacket.UserFields.Enable = Convert.ToUInt32(value, 16);
            }
            else if (index == ++index2)
            {
                fieldPacket.UserFields.AdvertisingHandle = Convert.ToUInt32(value, 16);
            }
        }

        #endregion

    }
}
