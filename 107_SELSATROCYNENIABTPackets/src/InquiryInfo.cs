using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Inquiry (HCI_Inquiry)
    /// </summary>
    public class InquiryInfo : PacketInfoBase
    {
#region Attributes
        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name { get { return "Inquiry"; } }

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
        public InquiryInfo(Inquiry packet) : base(packet)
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
            // The cast assumes the base holds the Inquiry packet passed to the constructor.
            Inquiry packet = (Inquiry)this.packet;

            // Clearing first means each call rebuilds the three entries and never appends to
            // earlier ones.
            fieldInfoList.Clear();

            // LAP (Lower Address Part) from which the inquiry access code
            // is derived.  Valid range is "9E8B00" to "9E8B3F".
            fieldInfoList.Add(new PacketFieldInfo("LAP",
                        "LAP from which the inquiry access code " + 
                        "should be derived when the inquiry procedure is made; " + 
                        "see Bluetooth Assigned Numbers.",
			                  24,
			                  FormatValue(packet.UserFields.Lap, 24, false),
                        "",
			                  "9E8B00",
			                  "9E8B3F",
			                  true,
			                  true));

            // Inquiry Length.  This is how long to do inquiries if 
            // you don't perform an Inquiry cancel.  The length is
            // expressed in 1.28 sec increments.  Range is 01 - 30.
            fieldInfoList.Add(new PacketFieldInfo("Inquiry Length",
                        "Maximum amount of time specified before the Inquiry is halted (N * 1.28 sec).",
			                  8,
			                  FormatValue(packet.UserFields.InquiryLength, 8, false),
                        "",
			                  "01",
			                  "30",
			                  true,
			                  false));

            // This is the Number of responses to stop the Inquiry
            // if you don't perform an Inquiry cancel.  If the field is set to 0,
            // then there is no limit (except for the Inquiry Length).
            fieldInfoList.Add(new PacketFieldInfo("Num Responses",
                        Inquiry.UserFieldsWrapper.NumResponsesInfo.NumResponsesToDescription(),
			                  8,
			                  FormatValue(packet.UserFields.NumResponses, 8, false),
                        Inquiry.UserFieldsWrapper.NumResponsesInfo.NumResponsesToString(
                        Inquiry.UserFieldsWrapper.NumResponsesInfo.ValueToNumResponses(
                        packet.UserFields.NumResponses)),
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
            // The cast assumes the base holds an Inquiry packet.
            Inquiry packet = (Inquiry)this.packet;

            // Indexes follow the build order: LAP 0, Inquiry Length 1, Num Responses 2. Values are
            // parsed as hex, so "30" stores 0x30, and no range check is done here.
            int tempIndex = -1;
            if (index == ++tempIndex) packet.UserFields.Lap = Convert.ToUInt32(value, 16);
            else if (index == ++tempIndex) packet.UserFields.InquiryLength = Convert.ToUInt32(value, 16);
            else if (index == ++tempIndex) packet.UserFields.NumResponses = Convert.ToUInt32(value, 16);
        }
#endregion Methods
    }
}
