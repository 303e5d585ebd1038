/*
 * Shows an LtPastExtremTimingRound packet as a fixed Sub OpCode and a Round value with its decoded
 * name, and writes an edited Round back into UserFields. The constructor fills the list, and
 * UpdatePacketFromFieldInfo follows the same positions, 0 for Sub OpCode and 1 for Round.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LtPastExtremTimingRoundInfo : PacketInfoBase
    {
        public LtPastExtremTimingRoundInfo(LtPastExtremTimingRound packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Lt Past Extrem Timing Round";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LtPastExtremTimingRound LtPastExtremTimingRound = (LtPastExtremTimingRound)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "PAST Extreme Timing test case", 8, FormatValue(LtPastExtremTimingRound.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.BasicRadix16));
            // The decoded name comes from converting the raw Round value with ValueToRound and
            // then RoundToString.
            fieldInfoList.Add(new PacketFieldInfo("Round", LtPastExtremTimingRound.UserFieldsWrapper.RoundInfo.RoundToDescription(), 8, FormatValue(LtPastExtremTimingRound.UserFields.Round, 8, false), LtPastExtremTimingRound.UserFieldsWrapper.RoundInfo.RoundToString(LtPastExtremTimingRound.UserFieldsWrapper.RoundInfo.ValueToRound(LtPastExtremTimingRound.UserFields.Round)), "", "", true, false, false, DataEntryMode.BasicRadix16));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LtPastExtremTimingRound LtPastExtremTimingRound = (LtPastExtremTimingRound)packet;
            // Pre-incrementing from -1 checks index 0 then 1. Index 0 throws, and any index other
            // than 0 or 1 is ignored.
            int field = -1;

            if (index == ++field)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++field)
            {
                // "05" parses to 5, and non-hex text throws FormatException. The list is not
                // refreshed here.
                LtPastExtremTimingRound.UserFields.Round = Convert.ToUInt32(value, 16);
            }
        }
    }
}
