namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;
    using System.Windows.Forms;

    /// <summary>
    /// Describes the five editable fields of this packet, with hex bounds for the timing and LAP
    /// fields.
    /// </summary>
    public class PeriodicInquiryModeInfo : PacketInfoBase
    {
        public PeriodicInquiryModeInfo(PeriodicInquiryMode packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Periodic Inquiry Mode"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The base packet reference is cast on each call so the list always reflects the
            // packet's current field values.
            PeriodicInquiryMode thisPacket = (PeriodicInquiryMode)packet;
            fieldInfoList.Clear();
            // The range strings are hex and match the field width: 0003 to FFFF here, 0002 to FFFE
            // for the minimum below, so the minimum's upper bound sits one below the maximum's.
            fieldInfoList.Add(new PacketFieldInfo("Max Period Length", "Maximum amount of time specified between consecutive inquiries (N * 1.28 sec).", 16, FormatValue(thisPacket.UserFields.MaxPeriodLength, 16, false), "", "0003", "FFFF", true, true, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Min Period Length", "Minimum amount of time specified between consecutive inquiries (N * 1.28 sec).", 16, FormatValue(thisPacket.UserFields.MinPeriodLength, 16, false), "", "0002", "FFFE", true, true, false, DataEntryMode.ETypeRB));
            // The LAP is 24 bits, so its value and bounds carry six hex digits, for example 9E8B00
            // to 9E8B3F.
            fieldInfoList.Add(new PacketFieldInfo("LAP", "LAP from which the inquiry access code should be derived when the inquiry procedure is made; see Bluetooth Assigned Numbers.", 24, FormatValue(thisPacket.UserFields.Lap, 24, false), "", "9E8B00", "9E8B3F", true, true, false, DataEntryMode.ETypeRB));
            // Bounds 01 to 30 hex give 1 to 48 units; at 1.28 sec per unit that is 1.28 to 61.44
            // sec.
            fieldInfoList.Add(new PacketFieldInfo("Inquiry Length", "Maximum amount of time specified before the Inquiry is halted (N * 1.28 sec).", 8, FormatValue(thisPacket.UserFields.InquiryLength, 8, false), "", "01", "30", true, false, false, DataEntryMode.ETypeRB));
            fieldInfoList.Add(new PacketFieldInfo("Num Responses", PeriodicInquiryMode.UserFieldsWrapper.NumResponsesInfo.NumResponsesToDescription(), 8, FormatValue(thisPacket.UserFields.NumResponses, 8, false), PeriodicInquiryMode.UserFieldsWrapper.NumResponsesInfo.NumResponsesToString(PeriodicInquiryMode.UserFieldsWrapper.NumResponsesInfo.ValueToNumResponses(thisPacket.UserFields.NumResponses)), "", "", true, false, false, DataEntryMode.ETypeRB));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            PeriodicInquiryMode thisPacket = (PeriodicInquiryMode)packet;
            int i = -1;
            // Indices 0 to 4 follow the order fields were added above; every field here is
            // settable, so no index throws for being fixed.
            if (index == ++i) thisPacket.UserFields.MaxPeriodLength = Convert.ToUInt32(value, 16);
            else if (index == ++i) thisPacket.UserFields.MinPeriodLength = Convert.ToUInt32(value, 16);
            else if (index == ++i) thisPacket.UserFields.Lap = Convert.ToUInt32(value, 16);
            else if (index == ++i) thisPacket.UserFields.InquiryLength = Convert.ToUInt32(value, 16);
            else if (index == ++i) thisPacket.UserFields.NumResponses = Convert.ToUInt32(value, 16);
        }

    }
}
