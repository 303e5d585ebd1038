/*
 * Presents the list-mode receive statistics event as a list of named fields and writes edits back
 * into the packet. The constructor fills fieldInfoList from the packet's UserFields.
 * UpdateFieldInfoFromPacket rebuilds that list in a fixed order, and UpdatePacketFromFieldInfo
 * maps a position in the same order back to one UserFields member, parsing the text as
 * hexadecimal. The two methods share only the packet and that order, so a field added, removed or
 * moved in one must change the same way in the other. The first entry, Command, is shown but
 * cannot be set.
 */
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// The class declares no state of its own; the packet and fieldInfoList it uses are inherited
    /// from PacketInfoBase.
    /// </summary>
    public class ProdTestListModeRxStatsEventInfo : SELSATRO.Framework.PacketInfoBase
    {
        /// <summary>
        /// Building the list here means the fields are filled as soon as the object exists, without
        /// a separate refresh call.
        /// </summary>
        public ProdTestListModeRxStatsEventInfo(ProdTestListModeRxStatsEvent packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// A fixed title that does not depend on the packet's contents.
        /// </summary>
        public override string Name
        {
            get { return "Prod Test List Mode Rx Stats Event"; }
        }

        /// <summary>
        /// Every info class in this set returns this same group string.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// Rebuilds the list as 36 entries. Command is at position 0, followed by seven 32-bit
        /// values for each of DH1, DH5, Two_DH5, THREE_DH5 and LE, in that order. These blocks take
        /// positions 1–7, 8–14, 15–21, 22–28 and 29–35.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The constructor accepts only this packet type, so objects built through it pass the
            // cast; any other packet object here would raise InvalidCastException.
            ProdTestListModeRxStatsEvent p = (ProdTestListModeRxStatsEvent)packet;
            // Clearing first lets the method be called again safely. Without it, a second call
            // would append a duplicate set, and list positions would no longer match the indexes
            // UpdatePacketFromFieldInfo assigns.
            fieldInfoList.Clear();
            // Command is the only 8-bit entry. Its first flag is false where every counter passes
            // true, which matches the setter refusing position 0.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command", "", 8, FormatValue(p.UserFields.Command, 8, false), "", "", "", false, false, false));
            // Each counter entry follows one pattern: empty description, display string and
            // bounds, and 32 as both the declared width and the FormatValue width. Only the label
            // and the UserFields member change.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("DH1 Total Received Packets", "", 32, FormatValue(p.UserFields.Dh1TotalReceivedPackets, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("DH1 Received Packets With Access Ok", "", 32, FormatValue(p.UserFields.Dh1ReceivedPacketsWithAccessOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("DH1 Received Packets With HEC Ok", "", 32, FormatValue(p.UserFields.Dh1ReceivedPacketsWithHecOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("DH1 Received Packets With Pkt Type Ok", "", 32, FormatValue(p.UserFields.Dh1ReceivedPacketsWithPktTypeOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("DH1 Received Packets With CRC Ok", "", 32, FormatValue(p.UserFields.Dh1ReceivedPacketsWithCrcOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("DH1 Received Packets With Payload Ok", "", 32, FormatValue(p.UserFields.Dh1ReceivedPacketsWithPayloadOk, 32, false), "", "", "", true, true, false));
            // The BER value is shown as a raw 32-bit number like the counters, with no scaling
            // applied here.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("DH1 BER", "", 32, FormatValue(p.UserFields.Dh1Ber, 32, false), "", "", "", true, true, false));
            // The DH5 block starts at position 8, so index 8 in the setter writes
            // Dh5TotalReceivedPackets.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("DH5 Total Received Packets", "", 32, FormatValue(p.UserFields.Dh5TotalReceivedPackets, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("DH5 Received Packets With Access Ok", "", 32, FormatValue(p.UserFields.Dh5ReceivedPacketsWithAccessOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("DH5 Received Packets With HEC Ok", "", 32, FormatValue(p.UserFields.Dh5ReceivedPacketsWithHecOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("DH5 Received Packets With Pkt Type Ok", "", 32, FormatValue(p.UserFields.Dh5ReceivedPacketsWithPktTypeOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("DH5 Received Packets With CRC Ok", "", 32, FormatValue(p.UserFields.Dh5ReceivedPacketsWithCrcOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("DH5 Received Packets With Payload Ok", "", 32, FormatValue(p.UserFields.Dh5ReceivedPacketsWithPayloadOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("DH5 BER", "", 32, FormatValue(p.UserFields.Dh5Ber, 32, false), "", "", "", true, true, false));
            // The Two_DH5 block takes positions 15 to 21.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Two_DH5 Total Received Packets", "", 32, FormatValue(p.UserFields.TwoDh5TotalReceivedPackets, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Two_DH5 Received Packets With Access Ok", "", 32, FormatValue(p.UserFields.TwoDh5ReceivedPacketsWithAccessOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Two_DH5 Received Packets With HEC Ok", "", 32, FormatValue(p.UserFields.TwoDh5ReceivedPacketsWithHecOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Two_DH5 Received Packets With Pkt Type Ok", "", 32, FormatValue(p.UserFields.TwoDh5ReceivedPacketsWithPktTypeOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Two_DH5 Received Packets With CRC Ok", "", 32, FormatValue(p.UserFields.TwoDh5ReceivedPacketsWithCrcOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Two_DH5 Received Packets With Payload Ok", "", 32, FormatValue(p.UserFields.TwoDh5ReceivedPacketsWithPayloadOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Two_DH5 BER", "", 32, FormatValue(p.UserFields.TwoDh5Ber, 32, false), "", "", "", true, true, false));
            // The THREE_DH5 block takes positions 22 to 28. Label capitalisation differs between
            // blocks, but only the order matters to the setter.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("THREE_DH5 Total Received Packets", "", 32, FormatValue(p.UserFields.ThreeDh5TotalReceivedPackets, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("THREE_DH5 Received Packets With Access Ok", "", 32, FormatValue(p.UserFields.ThreeDh5ReceivedPacketsWithAccessOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("THREE_DH5 Received Packets With HEC Ok", "", 32, FormatValue(p.UserFields.ThreeDh5ReceivedPacketsWithHecOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("THREE_DH5 Received Packets With Pkt Type Ok", "", 32, FormatValue(p.UserFields.ThreeDh5ReceivedPacketsWithPktTypeOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("THREE_DH5 Received Packets With CRC Ok", "", 32, FormatValue(p.UserFields.ThreeDh5ReceivedPacketsWithCrcOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("THREE_DH5 Received Packets With Payload Ok", "", 32, FormatValue(p.UserFields.ThreeDh5ReceivedPacketsWithPayloadOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("THREE_DH5 BER", "", 32, FormatValue(p.UserFields.ThreeDh5Ber, 32, false), "", "", "", true, true, false));
            // The LE block takes positions 29 to 35 and is the last one. LE BER at 35 is the
            // highest index the setter acts on.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("LE Total Received Packets", "", 32, FormatValue(p.UserFields.LeTotalReceivedPackets, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("LE Received Packets With Access Ok", "", 32, FormatValue(p.UserFields.LeReceivedPacketsWithAccessOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("LE Received Packets With HEC Ok", "", 32, FormatValue(p.UserFields.LeReceivedPacketsWithHecOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("LE Received Packets With Pkt Type Ok", "", 32, FormatValue(p.UserFields.LeReceivedPacketsWithPktTypeOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("LE Received Packets With CRC Ok", "", 32, FormatValue(p.UserFields.LeReceivedPacketsWithCrcOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("LE Received Packets With Payload Ok", "", 32, FormatValue(p.UserFields.LeReceivedPacketsWithPayloadOk, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("LE BER", "", 32, FormatValue(p.UserFields.LeBer, 32, false), "", "", "", true, true, false));
        }

        /// <summary>
        /// Sets one UserFields member from its list position and a hex string; for example, index 3
        /// with value "1A" stores 26 in Dh1ReceivedPacketsWithHecOk. Text that is not valid hex
        /// raises FormatException, and a value above FFFFFFFF raises OverflowException; both reach
        /// the caller before any assignment. An index below 0 or above 35 matches no branch and
        /// changes nothing. fieldInfoList is not rebuilt here and keeps the old text until
        /// UpdateFieldInfoFromPacket runs again.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {

            // Same cast as in UpdateFieldInfoFromPacket, relying on the constructor's parameter
            // type.
            ProdTestListModeRxStatsEvent p = (ProdTestListModeRxStatsEvent)packet;
            // loc starts at -1, so the first ++loc yields 0. Each following else-if advances it by
            // one, so branch k handles index k, and the branch order must mirror the order of the
            // Add calls.
            int loc = -1;

            // Index 0 always throws, whatever the value, so Command cannot be changed through this
            // method.
            if (index == ++loc) throw new Exception("Tried to set non-settable field Command");
            else if (index == ++loc) p.UserFields.Dh1TotalReceivedPackets = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.Dh1ReceivedPacketsWithAccessOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.Dh1ReceivedPacketsWithHecOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.Dh1ReceivedPacketsWithPktTypeOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.Dh1ReceivedPacketsWithCrcOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.Dh1ReceivedPacketsWithPayloadOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.Dh1Ber = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.Dh5TotalReceivedPackets = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.Dh5ReceivedPacketsWithAccessOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.Dh5ReceivedPacketsWithHecOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.Dh5ReceivedPacketsWithPktTypeOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.Dh5ReceivedPacketsWithCrcOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.Dh5ReceivedPacketsWithPayloadOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.Dh5Ber = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.TwoDh5TotalReceivedPackets = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.TwoDh5ReceivedPacketsWithAccessOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.TwoDh5ReceivedPacketsWithHecOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.TwoDh5ReceivedPacketsWithPktTypeOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.TwoDh5ReceivedPacketsWithCrcOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.TwoDh5ReceivedPacketsWithPayloadOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.TwoDh5Ber = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.ThreeDh5TotalReceivedPackets = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.ThreeDh5ReceivedPacketsWithAccessOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.ThreeDh5ReceivedPacketsWithHecOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.ThreeDh5ReceivedPacketsWithPktTypeOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.ThreeDh5ReceivedPacketsWithCrcOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.ThreeDh5ReceivedPacketsWithPayloadOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.ThreeDh5Ber = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.LeTotalReceivedPackets = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.LeReceivedPacketsWithAccessOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.LeReceivedPacketsWithHecOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.LeReceivedPacketsWithPktTypeOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.LeReceivedPacketsWithCrcOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.LeReceivedPacketsWithPayloadOk = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.LeBer = (UInt32)Convert.ToUInt32(value, 16);
        }
    }
}
