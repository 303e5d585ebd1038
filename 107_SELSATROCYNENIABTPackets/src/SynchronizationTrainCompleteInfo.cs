/*
 * Shows the Synchronization Train Complete event, whose only field is an 8-bit Status decoded
 * through the error-code table. Edits to that field are written back into the packet. The
 * constructor builds the one-entry list, and the setter accepts only position 0.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SynchronizationTrainCompleteInfo : PacketInfoBase
    {
        public
            SynchronizationTrainCompleteInfo(SynchronizationTrainComplete packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }//public SynchronizationTrainCompleteInfo(SynchronizationTrainComplete packet)

        public override string Name { get { return "Synchronization Train Complete"; } }
        public override string DisplayGroup { get { return "Link Control"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            SynchronizationTrainComplete cc = (SynchronizationTrainComplete)packet;

            fieldInfoList.Clear();

            // Status at position 0 is the only entry, shown raw and with its error-code text.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8,
                                                  FormatValue(cc.UserFields.Status, 8, false),
                                                  ErrorCodeInfo.ErrorCodeToString(
                                                      ErrorCodeInfo.ValueToErrorCode(cc.UserFields.Status)), "", "",
                                                  true, false, false));
        }//public override void UpdateFieldInfoFromPacket()

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SynchronizationTrainComplete cc = (SynchronizationTrainComplete)packet;

            // Only index 0 matches. Its hex input, such as "00" or "0C", is parsed into Status,
            // and any other index changes nothing.
            int i = -1;

            // Status
            if (index == ++i)
                cc.UserFields.Status = Convert.ToUInt32(value, 16);
        }//public override void UpdatePacketFromFieldInfo(int index, string value)
    }
}
