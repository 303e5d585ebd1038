/*
 * Exposes the single PageNumber field of the Read Local Extended Features command for display and
 * editing. The list has one entry, so only index 0 writes to the packet and any other index does
 * nothing.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    // The _Info class is used by the packet editor UI to visualize and edit the packet
    public class ReadLocalExtendedFeaturesInfo : PacketInfoBase
    {
        public ReadLocalExtendedFeaturesInfo(ReadLocalExtendedFeatures packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Read Local Extended Features"; } }
        public override string DisplayGroup { get { return "Information Parameters"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadLocalExtendedFeatures tPacket = (ReadLocalExtendedFeatures)packet;

            fieldInfoList.Clear();

            // The page number is shown as hex and decoded through the PageNumberInfo type nested
            // in this packet's UserFieldsWrapper.
            fieldInfoList.Add(new PacketFieldInfo("Page Number", ReadLocalExtendedFeatures.UserFieldsWrapper.PageNumberInfo.PageNumberToDescription(), 8,
                FormatValue(tPacket.UserFields.PageNumber, 8, false),
                ReadLocalExtendedFeatures.UserFieldsWrapper.PageNumberInfo.PageNumberToString(ReadLocalExtendedFeatures.UserFieldsWrapper.PageNumberInfo.ValueToPageNumber(tPacket.UserFields.PageNumber)),
                "", "", true, false, false, DataEntryMode.TextBox));

        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {

            ReadLocalExtendedFeatures tPacket = (ReadLocalExtendedFeatures)packet;

            int c = -1;

            if (index == ++c)
            {
                // The text is read as hex, so "1" stores 1; the decoded page text changes only on
                // the next UpdateFieldInfoFromPacket.
                tPacket.UserFields.PageNumber = Convert.ToUInt32(value, 16);
            }
        }
    }
}
