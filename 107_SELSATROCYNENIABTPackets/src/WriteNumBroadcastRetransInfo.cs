using System;
using System.Windows.Forms;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Informational object for the WriteNumBroadcastRetrans packet
    /// </summary>
    public class WriteNumBroadcastRetransInfo : PacketInfoBase
    {
        #region Construction
        /// <summary>
        /// Constructs an WriteNumBroadcastRetransInfo for the specified packet
        /// </summary>
        /// <param name="packet">Packet to build the WriteNumBroadcastRetransInfo for</param>
        public WriteNumBroadcastRetransInfo(WriteNumBroadcastRetrans packet) : base(packet)
        {
            // Fills the single-row field list on construction.
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the display name of the type of packet represented
        /// </summary>
        public override string Name
        {
            get { return "Write Num Broadcast Retrans"; }
        }

        /// <summary>
        /// Gets the display group to which this packet belongs
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the collection of packet fieldInfoList, using values from the containing packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            WriteNumBroadcastRetrans comInfo = (WriteNumBroadcastRetrans)packet;

            // Clearing first keeps repeated refreshes from duplicating the row.
            fieldInfoList.Clear();

            // The "00" and "FE" arguments bound the entry range, so the highest accepted count is
            // FE (254) rather than FF.
            fieldInfoList.Add(new PacketFieldInfo("Num Broadcast Retransmissions", "The Number of Broadcast Retransmissions parameter, N, is used to increase the reliability of a broadcast message by retransmitting the broadcast message multiple times.", 8, FormatValue(comInfo.UserFields.NumBroadcastRetransmissions, 8, false), "", "00", "FE", true, false, false, DataEntryMode.DropDown));
        }

        /// <summary>
        /// Updates the packet following a validation of values in the containing collection
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteNumBroadcastRetrans comInfo = (WriteNumBroadcastRetrans)packet;

            // Starting at -1 makes the first pre-increment match index 0, the only row.
            int current = -1;

            // The entry is hex, so "10" stores 16; non-hex text makes Convert throw.
            if (index == ++current) // "Num Broadcast Retransmissions"
            { comInfo.UserFields.NumBroadcastRetransmissions = Convert.ToUInt32(value, 16); return; }

        }
        #endregion
    }
}
