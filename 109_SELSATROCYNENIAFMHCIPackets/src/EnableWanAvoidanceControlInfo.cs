/*
 * Lays out the enable WAN avoidance control packet as editable rows and writes edited rows back.
 * UpdateFieldInfoFromPacket emits a count row, then four rows for each entry of
 * ForbiddenFrequencyListList. UpdatePacketFromFieldInfo walks the same list in the same order to
 * turn a flat row index into an entry and a member. Both methods walk the list's Count rather than
 * NumberOfForbiddenFrequencies, so the two layouts agree only while the list is unchanged between
 * building the rows and applying an edit.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class EnableWanAvoidanceControlInfo : PacketInfoBase
    {
        public EnableWanAvoidanceControlInfo(EnableWanAvoidanceControl packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Enable Wan Avoidance Control";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Receiver Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EnableWanAvoidanceControl packetTyped = (EnableWanAvoidanceControl)packet;

            fieldInfoList.Clear();
            // The count row is built on its own. The rows below follow the list's Count, so the
            // list is shown in full whatever this count holds.
            fieldInfoList.Add(new PacketFieldInfo("Number Of Forbidden Frequencies", "", 8, FormatValue(packetTyped.UserFields.NumberOfForbiddenFrequencies, 8), "", "", "10", true, false));
            // Entry i occupies rows 1 + 4i to 4 + 4i, so with two entries, rows 5 to 8 belong to
            // entry 1.
            for (int i = 0; i < packetTyped.UserFields.ForbiddenFrequencyListList.Count; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo("Forbidden Frequency Index[" + i.ToString() + "]", "", 8, FormatValue(packetTyped.UserFields.ForbiddenFrequencyListList[i].ForbiddenFrequencyIndex, 8), "", "", "", true, false));
                fieldInfoList.Add(new PacketFieldInfo("LO Shift[" + i.ToString() + "]", EnableWanAvoidanceControl.ForbiddenFrequencyListSubField.LoShiftInfo.LoShiftToDescription(), 8, FormatValue(packetTyped.UserFields.ForbiddenFrequencyListList[i].LoShift, 8), EnableWanAvoidanceControl.ForbiddenFrequencyListSubField.LoShiftInfo.LoShiftToString(EnableWanAvoidanceControl.ForbiddenFrequencyListSubField.LoShiftInfo.ValueToLoShift(packetTyped.UserFields.ForbiddenFrequencyListList[i].LoShift)), "", "4", true, false));
                // The minimum row also passes a hex-string entry mode. Both frequency rows are 32
                // bits wide.
                fieldInfoList.Add(new PacketFieldInfo("Forbidden Frequency Minimum In kHz[" + i.ToString() + "]", "", 32, FormatValue(packetTyped.UserFields.ForbiddenFrequencyListList[i].ForbiddenFrequencyMinimumInKhz, 32), "", "", "", true, true, false, DataEntryMode.HexString));
                fieldInfoList.Add(new PacketFieldInfo("Forbidden Frequency Maximum In kHz[" + i.ToString() + "]", "", 32, FormatValue(packetTyped.UserFields.ForbiddenFrequencyListList[i].ForbiddenFrequencyMaximumInKhz, 32), "", "", "", true, true));
            }
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EnableWanAvoidanceControl packetTyped = (EnableWanAvoidanceControl)packet;
            int itemIndex = -1;

            if (index == ++itemIndex) { packetTyped.UserFields.NumberOfForbiddenFrequencies = Convert.ToUInt32(value, 16); return; }
            // Each pass uses four indices. Index 6 skips entry 0 (indices 1 to 4), reaches 5 at
            // entry 1's frequency index and sets entry 1's LoShift at 6. An index beyond the last
            // row falls out of the loop and changes nothing.
            for (int i = 0; i < packetTyped.UserFields.ForbiddenFrequencyListList.Count; i++)
            {
                if (index == ++itemIndex) { packetTyped.UserFields.ForbiddenFrequencyListList[i].ForbiddenFrequencyIndex = Convert.ToUInt32(value, 16); return; }
                if (index == ++itemIndex) { packetTyped.UserFields.ForbiddenFrequencyListList[i].LoShift = Convert.ToUInt32(value, 16); return; }
                if (index == ++itemIndex) { packetTyped.UserFields.ForbiddenFrequencyListList[i].ForbiddenFrequencyMinimumInKhz = Convert.ToUInt32(value, 16); return; }
                if (index == ++itemIndex) { packetTyped.UserFields.ForbiddenFrequencyListList[i].ForbiddenFrequencyMaximumInKhz = Convert.ToUInt32(value, 16); return; }
            }
        }
    }
}
