using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Extended Inquiry Result (HCI_Event)
    /// </summary>
    public class ExtendedInquiryResultInfo : PacketInfoBase
    {
#region Attributes
        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name { get { return "Extended Inquiry Result"; } }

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
        public ExtendedInquiryResultInfo(ExtendedInquiryResult packet) : base(packet)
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
            // The cast assumes the base holds an ExtendedInquiryResult packet.
            ExtendedInquiryResult packet = (ExtendedInquiryResult)this.packet;

            // Clearing first matters because the entry count depends on ResponseList.Count.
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

            // Each response adds six entries, so the trailing response bytes land at index
            // 1+6*Count.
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


                // The RSSI is stored raw in 8 bits; the dBm range in the description is a signed
                // reading of it.
                fieldInfoList.Add(new PacketFieldInfo("RSSI[" + i.ToString() + "]",
                            "Range is -127dBm to +20dBm\r\n\r\n" +
                            ExtendedInquiryResult.ResponseSubField.RssiInfo.RssiToDescription(),
			                      8,
			                      FormatValue(packet.UserFields.ResponseList[i].Rssi, 8, false),
                            ExtendedInquiryResult.ResponseSubField.RssiInfo.RssiToString(
                            ExtendedInquiryResult.ResponseSubField.RssiInfo.ValueToRssi(
                            packet.UserFields.ResponseList[i].Rssi)),
			                      "",
			                      "",
			                      true,
			                      false));
            }

            // The Extended Inquiry Response.
            fieldInfoList.Add(new PacketFieldInfo("Extended Inquiry Response",
			                      "",
			                      packet.UserFields.ExtendedInquiryResponseList.Count * 8,
			                      FormatValue(packet.UserFields.ExtendedInquiryResponseList, 
			                        packet.UserFields.ExtendedInquiryResponseList.Count * 8, false),
                          "",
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
            // The cast assumes the base holds an ExtendedInquiryResult packet.
            ExtendedInquiryResult packet = (ExtendedInquiryResult)this.packet;

            // Index 0 is Num Responses, response i covers 1+6i through 6+6i, and the Extended
            // Inquiry Response bytes follow.
            int tempIndex = -1;
            // When this branch matches, tempIndex stays 0, so the check after the else block
            // cannot match again.
            if (index == ++tempIndex) packet.UserFields.NumResponses = Convert.ToUInt32(value, 16);
            else
            {
                // After this loop tempIndex equals 6*Count, so the next ++tempIndex gives the
                // response byte entry index 1+6*Count. With one response that is 7.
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

            // Update the Extended Inquiry Response
            if (index == ++tempIndex)
            {
                // The value is fitted to the existing list length so the loop can take two hex
                // digits per byte.
                value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.ExtendedInquiryResponseList.Count);

                // List slots are overwritten in place and the list length never changes.
                int i = 0;
                while (value.Length > 0)
                {
                    string data = value.Substring(0, 2);                // Pull off one byte of data.
                    value = value.Remove(0, 2);                         // Remove that byte from the value string.
                    packet.UserFields.ExtendedInquiryResponseList[i] = Convert.ToUInt32(data, 16);      // Update the packet.
                    i++;
                }
            }
        }
#endregion Methods
    }
}
