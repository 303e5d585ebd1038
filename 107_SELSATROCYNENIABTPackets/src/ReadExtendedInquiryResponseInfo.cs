/*
 * Describes a read-extended-inquiry-response command that exposes no editable fields. The list is
 * cleared and left empty, and write-back ignores every index.
 */
#region Using Directives

using System.Windows.Forms;

using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadExtendedInquiryResponseInfo : PacketInfoBase
    {
        public ReadExtendedInquiryResponseInfo(ReadExtendedInquiryResponse packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Read Extended Inquiry Response"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        /// <summary>
        /// Leaves the list empty, so callers see zero fields and have no index to send to the
        /// write-back method.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            ReadExtendedInquiryResponse packet = (ReadExtendedInquiryResponse)base.packet;
            fieldInfoList.Clear();
        }

        /// <summary>
        /// The empty body matches the empty field list: no index changes the packet.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
