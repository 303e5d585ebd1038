using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Inquiry Result With Rssi (HCI_Event)
    /// </summary>
    public class InquiryResultWithRssiInfo : PacketInfoBase
    {
#region Attributes
        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name { get { return "Inquiry Result With Rssi"; } }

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
        public InquiryResultWithRssiInfo(InquiryResultWithRssi packet) : base(packet)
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
            // The cast assumes the base holds an InquiryResultWithRssi packet.
            InquiryResultWithRssi packet = (InquiryResultWithRssi)this.packet;

            // Clearing first matters because the number of entries follows ResponseList.Count.
            fieldInfoList.Clear();

            // Number of packets from inquiry
            fieldInfoList.Add(new PacketFieldInfo("Num Responses",
                        "Number of responses from the inquiry.",
			                  8,
			                  FormatValue(packet.UserFields.NumResponses, 8, false),
                        "",
			                  "",
			                  "",
			                  true,
                        false));

            // Each response adds six entries, ending with RSSI. The count comes from ResponseList,
            // not from the Num Responses field.
            for (int i=0; i<packet.UserFields.ResponseList.Count; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo("BD_ADDR[" + i.ToString() + "]",
			                      "",
			                      48,
			                      FormatValue(packet.UserFields.ResponseList[i].BdAddr, 48, false),
                            "",
			                      "",
			                      "",
			                      true,
			                      true));

                fieldInfoList.Add(new PacketFieldInfo("Page Scan Repetition Mode[" + i.ToString() + "]",
                            PageScanRepetitionModeInfo.PageScanRepetitionModeToDescription(),
			                      8,
			                      FormatValue(packet.UserFields.ResponseList[i].PageScanRepetitionMode, 8, false),
                            PageScanRepetitionModeInfo.PageScanRepetitionModeToString(
                            PageScanRepetitionModeInfo.ValueToPageScanRepetitionMode(
                            packet.UserFields.ResponseList[i].PageScanRepetitionMode)),
			                      "",
			                      "",
			                      true,
                            false));

                fieldInfoList.Add(new PacketFieldInfo("Reserved[" + i.ToString() + "]",
			                      "",
			                      8,
			                      FormatValue(packet.UserFields.ResponseList[i].Reserved, 8, false),
                            "",
			                      "",
			                      "",
			                      true,
			                      false));

                fieldInfoList.Add(new PacketFieldInfo("Class of Device[" + i.ToString() + "]",
			                      "",
			                      24,
			                      FormatValue(packet.UserFields.ResponseList[i].ClassOfDevice, 24, false),
                            "",
			                      "",
			                      "",
			                      true,
			                      true));

                fieldInfoList.Add(new PacketFieldInfo("Clock Offset[" + i.ToString() + "]",
                            "Bit 14-0 = Bit 16-2 of CLKNslave-CLK, Bit 15 = Reserved",
			                      16,
			                      FormatValue(packet.UserFields.ResponseList[i].ClockOffset, 16, false),
                            "",
			                      "",
			                      "",
			                      true,
			                      true));


                // The RSSI is shown as a raw 8-bit value, while the -127 to +20 dBm range in the
                // description is a signed reading of that byte.
                fieldInfoList.Add(new PacketFieldInfo("RSSI[" + i.ToString() + "]",
                            "Range is -127dBm to +20dBm\r\n\r\n" +
                            InquiryResultWithRssi.ResponseSubField.RssiInfo.RssiToDescription(),
			                      8,
			                      FormatValue(packet.UserFields.ResponseList[i].Rssi, 8, false),
                            InquiryResultWithRssi.ResponseSubField.RssiInfo.RssiToString(
                            InquiryResultWithRssi.ResponseSubField.RssiInfo.ValueToRssi(
                            packet.UserFields.ResponseList[i].Rssi)),
			                      "",
			                      "",
			                      true,
			                      false));
            }
        }

        /// <summary>
        /// Update the packet object's fields based on the field value info list.
        /// </summary>
        /// <param name='index'>Index of the field.</param>
        /// <param name='value'>Value to set the field to.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // The cast assumes the base holds an InquiryResultWithRssi packet.
            InquiryResultWithRssi packet = (InquiryResultWithRssi)this.packet;

            // Index 0 is Num Responses, and response i covers indexes 1+6i through 6+6i, in the
            // same order the entries were built.
            int tempIndex = -1;
            if (index == ++tempIndex) packet.UserFields.NumResponses = Convert.ToUInt32(value, 16);
            else
            {
                // tempIndex advances through every response, so edits past the first response
                // reach the right slot.
                for (int i=0; i<packet.UserFields.ResponseList.Count; i++)
                {
                    if (index == ++tempIndex) packet.UserFields.ResponseList[i].BdAddr = Convert.ToUInt64(value, 16);
                    else if (index == ++tempIndex) packet.UserFields.ResponseList[i].PageScanRepetitionMode = Convert.ToUInt32(value, 16);
                    else if (index == ++tempIndex) packet.UserFields.ResponseList[i].Reserved = Convert.ToUInt32(value, 16);
                    else if (index == ++tempIndex) packet.UserFields.ResponseList[i].ClassOfDevice = Convert.ToUInt32(value, 16);
                    else if (index == ++tempIndex) packet.UserFields.ResponseList[i].ClockOffset = Convert.ToUInt32(value, 16);
                    else if (index == ++tempIndex) packet.UserFields.ResponseList[i].Rssi = Convert.ToUInt32(value, 16);
                }
            }
        }
#endregion Methods
    }
}
