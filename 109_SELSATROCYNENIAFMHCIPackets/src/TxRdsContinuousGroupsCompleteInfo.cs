/*
 * Exposes a TxRdsContinuousGroupsComplete packet's GroupsAvailable count as a single 8-bit hex
 * entry and writes edited values back to it.
 */
namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    using System;
    using SELSATRO.Framework;

    /// <summary>
    /// SELSATRO.CYNENIA.FMHCI.Packets.TxRdsContinuousGroupsCompleteInfo
    /// class definition
    /// </summary>
    public class TxRdsContinuousGroupsCompleteInfo : PacketInfoBase
    {
        /// <summary>
        /// SELSATRO.CYNENIA.FMHCI.Packets.TxRdsContinuousGroupsCompleteInfo
        /// constructor definition
        /// </summary>
        /// <param name="packet">Packet associated with object instance</param>
        public TxRdsContinuousGroupsCompleteInfo(TxRdsContinuousGroupsComplete packet) : base(packet)
        {
            // Fills the one-entry list during construction so it reflects the packet immediately.
            UpdateFieldInfoFromPacket();
        }

        /// <see cref="PacketInfoBase"/>
        public override string Name
        {
            get { return "Tx Rds Continuous Groups Complete"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override string DisplayGroup
        {
            get { return "Events"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdateFieldInfoFromPacket()
        {
            TxRdsContinuousGroupsComplete txRdsContinuousGroupsComplete = (TxRdsContinuousGroupsComplete)packet;

            // Clearing first means repeated calls replace the entry instead of adding a second
            // one.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Groups Available", "The maximum number of RDS/RBDS groups that can be passed to the FM SOC at any a particular instance", 8, FormatValue(txRdsContinuousGroupsComplete.UserFields.GroupsAvailable, 8, false),
                                                  "", "", "", true, false, false, DataEntryMode.Hex));
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // The cast matches the only packet type the constructor accepts.
            TxRdsContinuousGroupsComplete txRdsContinuousGroupsComplete = (TxRdsContinuousGroupsComplete)packet;

            var fieldIndex = -1;

            // Only index 0 is matched, and text is read as base 16, so "10" stores 16; non-hex
            // input throws a FormatException before the field changes.
            if (index == ++fieldIndex)
            { txRdsContinuousGroupsComplete.UserFields.GroupsAvailable = Convert.ToUInt32(value, 16); return; } //Groups Available
        }
    }
}
