using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// End Of HCI Inquiry Event (HCI_Event)
    /// </summary>
    public class InquiryCompleteInfo : PacketInfoBase
    {
#region Attributes
        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name { get { return "Inquiry Complete"; } }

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
        public InquiryCompleteInfo(InquiryComplete packet) : base(packet)
        {
            // The field list is built at construction so it can be shown right away.
            UpdateFieldInfoFromPacket();
        }
#endregion Constructors

#region Methods
        /// <summary>
        /// Update the field value info list from the packet object's fields.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast assumes the base holds an InquiryComplete packet.
            InquiryComplete packet = (InquiryComplete)this.packet;

            // Clearing first keeps the list to one Status entry on each refresh.
            fieldInfoList.Clear();

            // Status indicates whether the HCI command command has
            // failed or been successful.  Types of errors vary 
            // between commands.
            fieldInfoList.Add(new PacketFieldInfo("Status",
                            ErrorCodeInfo.ErrorCodeToDescription(),
			                      8,
			                      FormatValue(packet.UserFields.Status, 8, false),
                            ErrorCodeInfo.ErrorCodeToString(
                            ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)),
			                      "",
			                      "",
			                      true,
                            false));
        }

        /// <summary>
        /// Update the packet object's fields based on the field value info list.
        /// </summary>
        /// <param name='index'>Index of the field.</param>
        /// <param name='value'>Value to set the field to.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // The cast assumes the base holds an InquiryComplete packet.
            InquiryComplete packet = (InquiryComplete)this.packet;

            // The only index is 0 for Status; any other index is ignored.
            int tempIndex = -1;
            if (index == ++tempIndex) packet.UserFields.Status = Convert.ToUInt32(value, 16);
        }
#endregion Methods
    }
}
