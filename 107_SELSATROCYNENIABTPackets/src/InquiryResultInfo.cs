using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Inquiry Result (HCI_Event)
    /// </summary>
    public class InquiryResultInfo : PacketInfoBase
    {
#region Attributes
        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name { get { return "Inquiry Result"; } }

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
        public InquiryResultInfo(InquiryResult packet) : base(packet)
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
            // The cast assumes the base holds an InquiryResult packet.
            InquiryResult packet = (InquiryResult)this.packet;

            // Clearing first matters because the number of entries follows ResponseList.Count and
            // can change between refreshes.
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

            // Entries are added per item in ResponseList, not per the Num Responses value, so the
            // two can disagree. Each response adds six entries.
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

                fieldInfoList.Add(new PacketFieldInfo("Reserved 0[" + i.ToString() + "]",
			                      "",
			                      8,
			                      FormatValue(packet.UserFields.ResponseList[i].Reserved0, 8, false),
                            "",
			                      "",
			                      "",
			                      true,
			                      false));

                fieldInfoList.Add(new PacketFieldInfo("Reserved 1[" + i.ToString() + "]",
			                      "",
			                      8,
			                      FormatValue(packet.UserFields.ResponseList[i].Reserved1, 8, false),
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
            }
        }

        /// <summary>
        /// Update the packet object's fields based on the field value info list.
        /// </summary>
        /// <param name='index'>Index of the field.</param>
        /// <param name='value'>Value to set the field to.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // The cast assumes the base holds an InquiryResult packet.
            InquiryResult packet = (InquiryResult)this.packet;

            // Index 0 is Num Responses. Response i then covers indexes 1+6i through 6+6i, so index
            // 7 is the BD_ADDR of response 1.
            int tempIndex = -1;
            if (index == ++tempIndex) packet.UserFields.NumResponses = Convert.ToUInt32(value, 16);
            else
            {
                // The loop keeps advancing tempIndex through every response, so the matching
                // branch is found however far in the index lies.
                for (int i=0; i<packet.UserFields.ResponseList.Count; i++)
                {
                    // BD_ADDR is 48 bits, so it is parsed as UInt64; the other fields fit in
                    // UInt32.
                    if (index == ++tempIndex) packet.UserFields.ResponseList[i].BdAddr = Convert.ToUInt64(value, 16);
                    else if (index == ++tempIndex) packet.UserFields.ResponseList[i].PageScanRepetitionMode = Convert.ToUInt32(value, 16);
                    else if (index == ++tempIndex) packet.UserFields.ResponseList[i].Reserved0 = Convert.ToUInt32(value, 16);
                    else if (index == ++tempIndex) packet.UserFields.ResponseList[i].Reserved1 = Convert.ToUInt32(value, 16);
                    else if (index == ++tempIndex) packet.UserFields.ResponseList[i].ClassOfDevice = Convert.ToUInt32(value, 16);
                    else if (index == ++tempIndex) packet.UserFields.ResponseList[i].ClockOffset = Convert.ToUInt32(value, 16);
                }
            }
        }
#endregion Methods
    }
}
