using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Shows an LE path loss threshold event as four display fields and writes edited hex values
    /// back into the wrapped packet.
    /// </summary>
    public class LePathLossThresholdEventInfo : PacketInfoBase
    {
        public LePathLossThresholdEventInfo(LePathLossThresholdEvent packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Path Loss Threshold Event"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        /// <summary>
        /// Rebuilds the list from scratch, so field order here must match the index order used in
        /// UpdatePacketFromFieldInfo.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LePathLossThresholdEvent leplt = (LePathLossThresholdEvent)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", "Subevent code for the LE_Path_Loss_Threshold event", 8, FormatValue(leplt.UserFields.SubeventCode, 8), "", "", ""));
            fieldInfoList.Add(new PacketFieldInfo("Connection Handle", "Handle of LE connection receiving power report", 16, FormatValue(leplt.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true));
            // The text column shows the decoded path loss name for the raw byte; the range 00 to
            // FF covers every 8-bit value.
            fieldInfoList.Add(new PacketFieldInfo("Current Path Loss", "Current path loss (always zero or positive). Units: dB" + "\r\n\r\n" + LePathLossThresholdEvent.UserFieldsWrapper.CurrentPathLossInfo.CurrentPathLossToDescription(), 8, FormatValue(leplt.UserFields.CurrentPathLoss, 8), LePathLossThresholdEvent.UserFieldsWrapper.CurrentPathLossInfo.CurrentPathLossToString(LePathLossThresholdEvent.UserFieldsWrapper.CurrentPathLossInfo.ValueToCurrentPathLoss(leplt.UserFields.CurrentPathLoss)), "00", "FF", true));
            fieldInfoList.Add(new PacketFieldInfo("Zone_Entered", "Indicates which zone was entered." + "\r\n\r\n" + LePathLossThresholdEvent.UserFieldsWrapper.ZoneEnteredInfo.ZoneEnteredToDescription(), 8, FormatValue(leplt.UserFields.ZoneEntered, 8), LePathLossThresholdEvent.UserFieldsWrapper.ZoneEnteredInfo.ZoneEnteredToString(LePathLossThresholdEvent.UserFieldsWrapper.ZoneEnteredInfo.ValueToZoneEntered(leplt.UserFields.ZoneEntered)), "", "", true));
        }

        /// <summary>
        /// The index is the position of the field in fieldInfoList, and the value is parsed as hex,
        /// so "1A" becomes 26.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LePathLossThresholdEvent leplt = (LePathLossThresholdEvent)packet;

            int idx = -1;
            // Each test pre-increments idx, so the checks map to indices 0, 1, 2, 3 in list order;
            // the subevent code is fixed and always refused.
            if(index == ++idx) { throw new Exception("Tried to set non-settable field SubeventCode"); }
            if(index == ++idx) { leplt.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); }
            if(index == ++idx) { leplt.UserFields.CurrentPathLoss = Convert.ToUInt32(value, 16); }
            if(index == ++idx) { leplt.UserFields.ZoneEntered = Convert.ToUInt32(value, 16); }
        }
    }
}
