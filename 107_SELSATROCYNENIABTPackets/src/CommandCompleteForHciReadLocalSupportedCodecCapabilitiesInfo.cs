/*
 * Shows the Command Complete for the codec-capabilities read as a list of editable rows and writes
 * edited rows back into the packet. UpdateFieldInfoFromPacket rebuilds fieldInfoList from the
 * packet's UserFields. It adds four fixed rows, then two rows for each entry of
 * CodecCapabilitiesList. UpdatePacketFromFieldInfo takes a row index and a hex string and counts
 * through the same order to find the field that row stands for. The two methods share only the
 * packet and that row order, so a row added to one must be added at the same place in the other.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForHciReadLocalSupportedCodecCapabilitiesInfo : PacketInfoBase
    {
        /// <summary>
        /// Builds the rows at construction, so a new instance can be shown without a separate
        /// refresh call.
        /// </summary>
        public CommandCompleteForHciReadLocalSupportedCodecCapabilitiesInfo(CommandCompleteForHciReadLocalSupportedCodecCapabilities packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Hci Read Local Supported Codec Capabilities"; }
        }

		public override string DisplayGroup
		{
			get { return "Information Parameters"; }
		}

        public override void UpdateFieldInfoFromPacket()
        {
			CommandCompleteForHciReadLocalSupportedCodecCapabilities cCCompleteForHciReadLocalSupportedCodecCapabilities = (CommandCompleteForHciReadLocalSupportedCodecCapabilities)packet;

            // Clearing first makes every call a full rebuild; without it each refresh would append
            // a second copy of the rows.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(cCCompleteForHciReadLocalSupportedCodecCapabilities.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
            // The opcode row passes different flags from its neighbours, and its number is also
            // turned into a command name through CommandOpcodeInfo.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(cCCompleteForHciReadLocalSupportedCodecCapabilities.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(cCCompleteForHciReadLocalSupportedCodecCapabilities.UserFields.CommandOpcode)), "", "", false, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(cCCompleteForHciReadLocalSupportedCodecCapabilities.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(cCCompleteForHciReadLocalSupportedCodecCapabilities.UserFields.Status)), "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Num_Codec_Capabilities", "Total number of codec capabilities returned.", 8, FormatValue(cCCompleteForHciReadLocalSupportedCodecCapabilities.UserFields.NumCodecCapabilities, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
            // Rows follow the list's actual length, not NumCodecCapabilities, so the two can
            // disagree after the count is edited. Each entry adds a length row and a bytes row.
            for(int i = 0 ; i < cCCompleteForHciReadLocalSupportedCodecCapabilities.UserFields.CodecCapabilitiesList.Count ; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Codec_Capability_Length[{0}]", i), "Length of the Codec_Capability field.", 8, FormatValue(cCCompleteForHciReadLocalSupportedCodecCapabilities.UserFields.CodecCapabilitiesList[i].CodecCapabilityLength, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
                // The width is eight bits per stored octet: a three-octet capability shows as a
                // 24-bit value, and an empty one gets width 0.
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Codec_Capability[{0}]", i), "", cCCompleteForHciReadLocalSupportedCodecCapabilities.UserFields.CodecCapabilitiesList[i].CodecCapabilityList.Count * 8, FormatValue(cCCompleteForHciReadLocalSupportedCodecCapabilities.UserFields.CodecCapabilitiesList[i].CodecCapabilityList, cCCompleteForHciReadLocalSupportedCodecCapabilities.UserFields.CodecCapabilitiesList[i].CodecCapabilityList.Count * 8, false), "", "", "", true, false, false, default(DataEntryMode)));
            }
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
			CommandCompleteForHciReadLocalSupportedCodecCapabilities cCCompleteForHciReadLocalSupportedCodecCapabilities = (CommandCompleteForHciReadLocalSupportedCodecCapabilities)packet;

            // i starts at -1 and is pre-incremented before each test, so rows match in the order
            // they were listed. An index past the last row matches nothing, and the method returns
            // with no change.
            int i = -1;

            /* Num HCI Command Packets */
            if (index == ++i)
            {
                cCCompleteForHciReadLocalSupportedCodecCapabilities.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }

            /* Command OpCode */
            if (index == ++i)
            {
                // The opcode can't be set this way; its index throws instead of returning.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            /* Status */
            if (index == ++i)
            {
                cCCompleteForHciReadLocalSupportedCodecCapabilities.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }

            /* Num Codec Capabilities */
            if (index == ++i)
            {
                cCCompleteForHciReadLocalSupportedCodecCapabilities.UserFields.NumCodecCapabilities = Convert.ToUInt32(value, 16);
                return;
            }

            /* Codec Capabilities */
            for (int j = 0; j < cCCompleteForHciReadLocalSupportedCodecCapabilities.UserFields.CodecCapabilitiesList.Count; j++)
            {
                // Each entry takes two indices. With two entries, 4 and 5 address entry 0's length
                // and bytes, and 6 and 7 address entry 1's. Editing the length stores the number
                // only and doesn't resize CodecCapabilityList.
                if (index == ++i)
                {
                    /* Codec Capability Length */
                    cCCompleteForHciReadLocalSupportedCodecCapabilities.UserFields.CodecCapabilitiesList[j].CodecCapabilityLength = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++i)
                {
                    /* Codec Capability */
                    /* Add leading zeros if necessary */
                    value = AddLeadingZerosAndCheckValueStringLength(value, cCCompleteForHciReadLocalSupportedCodecCapabilities.UserFields.CodecCapabilitiesList[j].CodecCapabilityList.Count);

                    // The padded hex text is consumed two characters at a time, and each pair is
                    // written by position. For a three-octet list, "0A0B0C" sets elements 0, 1 and
                    // 2 to 0x0A, 0x0B and 0x0C. Existing elements are overwritten and none are
                    // added.
                    int k = 0;
                    while (value.Length > 0)
                    {
                        string octet = value.Substring(0, 2);
                        value = value.Remove(0, 2);
                        cCCompleteForHciReadLocalSupportedCodecCapabilities.UserFields.CodecCapabilitiesList[j].CodecCapabilityList[k] = Convert.ToUInt32(octet, 16);
                        k++;
                    }

                    return;
                }

            }
        }
    }
}
