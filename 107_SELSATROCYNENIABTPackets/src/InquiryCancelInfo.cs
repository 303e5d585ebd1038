using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Inquiry Cancel (HCI_Inquiry_Cancel)
    /// </summary>
    public class InquiryCancelInfo : PacketInfoBase
    {
#region Attributes
        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name { get { return "Inquiry Cancel"; } }

        /// <summary>
        /// Display Group.
        /// </summary>
        public override string DisplayGroup { get { return "Link Control"; } }
#endregion Attributes

#region Constructors
        /// <summary>
        /// Create the packet info.
        /// </summary>
        /// <param name='packet'>Packet that this is the info for.</param>
        public InquiryCancelInfo(InquiryCancel packet) : base(packet)
        {
            // Construction still builds the list, which for this packet is always empty.
            UpdateFieldInfoFromPacket();
        }
#endregion Constructors

#region Methods
        /// <summary>
        /// Update the field value info list from the packet object's fields.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The packet has no user fields, so the list is only cleared; the cast still requires
            // an InquiryCancel packet.
            InquiryCancel packet = (InquiryCancel)this.packet;

            fieldInfoList.Clear();
        }

        /// <summary>
        /// Update the packet object's fields based on the field value info list.
        /// </summary>
        /// <param name='index'>Index of the field.</param>
        /// <param name='value'>Value to set the field to.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
#endregion Methods
    }
}
