/*
 * Builds the editable field list for the Read Local Extended Features command-complete packet and
 * writes edited hex values back by list position. Six entries are added in a fixed order that
 * UpdatePacketFromFieldInfo mirrors with its counter. The sixth entry depends on PageNumber: its
 * description and decoded text come from a different feature table for pages 0, 1 and 2, and from
 * none for any other page. PageNumber therefore decides how ExtendedLmpFeatures is read.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    // The _Info class is used by the packet editor UI to visualize and edit the packet
    public class CommandCompleteForReadLocalExtendedFeaturesInfo : PacketInfoBase
    {
        public CommandCompleteForReadLocalExtendedFeaturesInfo(CommandCompleteForReadLocalExtendedFeatures packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Read Local Extended Features"; } }
        public override string DisplayGroup { get { return "Information Parameters"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadLocalExtendedFeatures tPacket = (CommandCompleteForReadLocalExtendedFeatures)packet;

            // Clearing first keeps the six positions stable, which the setter's counter depends
            // on.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8,
                FormatValue(tPacket.UserFields.NumHciCommandPackets, 8, false), "",
                "", "", true, false, false, DataEntryMode.TextBox));

            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16,
                FormatValue(tPacket.UserFields.CommandOpcode, 16, false),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(tPacket.UserFields.CommandOpcode)),
                "", "", false, true, false, DataEntryMode.TextBox));

            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8,
                FormatValue(tPacket.UserFields.Status, 8, false),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tPacket.UserFields.Status)),
                "", "", true, false, false, DataEntryMode.TextBox));

            // PageNumber is decoded through the PageNumberInfo type nested in this packet's
            // UserFieldsWrapper, not through a shared table.
            fieldInfoList.Add(new PacketFieldInfo("Page Number", CommandCompleteForReadLocalExtendedFeatures.UserFieldsWrapper.PageNumberInfo.PageNumberToDescription(), 8,
                FormatValue(tPacket.UserFields.PageNumber, 8, false),
                CommandCompleteForReadLocalExtendedFeatures.UserFieldsWrapper.PageNumberInfo.PageNumberToString(CommandCompleteForReadLocalExtendedFeatures.UserFieldsWrapper.PageNumberInfo.ValueToPageNumber(tPacket.UserFields.PageNumber)),
                "", "", true, false, false, DataEntryMode.TextBox));

            fieldInfoList.Add(new PacketFieldInfo("Maximum Page Number", "The highest features page number which contains non-zero bits for the local device.", 8,
                FormatValue(tPacket.UserFields.MaximumPageNumber, 8, false), "",
                "", "", true, false, false, DataEntryMode.TextBox));

            // The nested conditional picks one of four entries. PageNumber 0 uses
            // SupportedFeaturesInfo, 1 uses ExtendedFeaturesPage1Info and 2 uses
            // ExtendedFeaturesPage2Info. Any other value, such as 3, gets the plain description
            // and an empty decoded string. Every branch keeps the same name, 64-bit width and hex
            // value, so only the description and decoded text change, and the entry stays at index
            // 5.
            fieldInfoList.Add(tPacket.UserFields.PageNumber == 0 ? new PacketFieldInfo("Extended LMP Features", "Bit map of requested page of LMP features. See LMP specification for details.\r\n\r\n" +
                        SupportedFeaturesInfo.SupportedFeaturesToDescription(), 64, FormatValue(tPacket.UserFields.ExtendedLmpFeatures, 64, false),
                SupportedFeaturesInfo.SupportedFeaturesToString(SupportedFeaturesInfo.ValueToSupportedFeatures(tPacket.UserFields.ExtendedLmpFeatures)),
                "", "", true, true, false, DataEntryMode.TextBox) :
            (tPacket.UserFields.PageNumber == 1 ? new PacketFieldInfo("Extended LMP Features", "Bit map of requested page of LMP features. See LMP specification for details.\r\n\r\n" +
                        ExtendedFeaturesPage1Info.ExtendedFeaturesPage1ToDescription(), 64, FormatValue(tPacket.UserFields.ExtendedLmpFeatures, 64, false),
                ExtendedFeaturesPage1Info.ExtendedFeaturesPage1ToString(ExtendedFeaturesPage1Info.ValueToExtendedFeaturesPage1(tPacket.UserFields.ExtendedLmpFeatures)),
                "", "", true, true, false, DataEntryMode.TextBox) :
            (tPacket.UserFields.PageNumber == 2 ? new PacketFieldInfo("Extended LMP Features", "Bit map of requested page of LMP features. See LMP specification for details.\r\n\r\n" +
                        ExtendedFeaturesPage2Info.ExtendedFeaturesPage2ToDescription(), 64, FormatValue(tPacket.UserFields.ExtendedLmpFeatures, 64, false),
                ExtendedFeaturesPage2Info.ExtendedFeaturesPage2ToString(ExtendedFeaturesPage2Info.ValueToExtendedFeaturesPage2(tPacket.UserFields.ExtendedLmpFeatures)),
                "", "", true, true, false, DataEntryMode.TextBox) :

                new PacketFieldInfo("Extended LMP Features", "Bit map of requested page of LMP features. See LMP specification for details.", 64, FormatValue(tPacket.UserFields.ExtendedLmpFeatures, 64, false),
                                                                            "",
                                                                            "", "", true, true, false, DataEntryMode.TextBox))));

        }
        /// <summary>
        /// Writes one field chosen by list position. Changing PageNumber here does not re-pick the
        /// feature table for the sixth entry; that happens only when UpdateFieldInfoFromPacket
        /// rebuilds the list.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {

            CommandCompleteForReadLocalExtendedFeatures tPacket = (CommandCompleteForReadLocalExtendedFeatures)packet;

            // Each ++c below advances to the next index, so the branches match positions 0 to 5 in
            // the order the entries were added.
            int c = -1;

            if (index == ++c)
            {
                tPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++c)
            {
                // Index 1, the opcode, is refused with an exception instead of being parsed.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++c)
            {
                tPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++c)
            {
                // For example, "2" stores 2, so the next rebuild decodes the feature bitmap
                // through the page-2 table.
                tPacket.UserFields.PageNumber = Convert.ToUInt32(value, 16);
            }
            else if (index == ++c)
            {
                tPacket.UserFields.MaximumPageNumber = Convert.ToUInt32(value, 16);
            }
            else if (index == ++c)
            {
                // Index 5 is the full 64-bit bitmap, parsed with ToUInt64 from up to 16 hex
                // digits; "8000000000000000" sets only the top bit.
                tPacket.UserFields.ExtendedLmpFeatures = Convert.ToUInt64(value, 16);
            }
        }
    }
}
