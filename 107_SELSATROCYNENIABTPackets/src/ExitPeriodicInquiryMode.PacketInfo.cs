namespace SELSATRO.CYNENIA.BT.Packets
{
    using SELSATRO.Framework;
    using System.Windows.Forms;

    /// <summary>
    /// This packet carries no user fields, so the list stays empty.
    /// </summary>
    public class ExitPeriodicInquiryModeInfo : PacketInfoBase
    {
        public ExitPeriodicInquiryModeInfo(ExitPeriodicInquiryMode packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Exit Periodic Inquiry Mode"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ExitPeriodicInquiryMode thisPacket = (ExitPeriodicInquiryMode)packet;
            // Clearing still matters so that a refresh leaves no entries behind.
            fieldInfoList.Clear();
        }

        /// <summary>
        /// With no fields there is no index to write, so every call does nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }

    }
}
