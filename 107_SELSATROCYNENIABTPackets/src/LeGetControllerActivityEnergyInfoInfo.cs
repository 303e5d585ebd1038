using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Provides wrapper around base class PacketInfoBase.
    /// Provides decode information for all user facing fields of the LeGetControllerActivityEnergyInfo command.
    /// </summary>
    public class LeGetControllerActivityEnergyInfoInfo : PacketInfoBase
    {
        // ------------------------------------------
        #region Construction
        // ------------------------------------------

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public LeGetControllerActivityEnergyInfoInfo(LeGetControllerActivityEnergyInfo packet) : base(packet)
        {
            // The field list is filled at construction. For this command it stays empty.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        // ------------------------------------------
        #region Public Properties
        // ------------------------------------------

        /// <summary>
        /// User facing name of the packet.
        /// </summary>
        public override string Name { get { return "Le Get Controller Activity Energy Info"; } }

        /// <summary>
        /// Name of the display group that the packet is a member of.
        /// </summary>
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        #endregion

        // ------------------------------------------
        #region Public Methods
        // ------------------------------------------

        /// <summary>
        /// Update the arrays of information regarding the fields of the packet,
        ///   based on the current state of the packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast is kept to match the other info classes, although no fields are read.
            LeGetControllerActivityEnergyInfo pkt = (LeGetControllerActivityEnergyInfo)packet;
            // This command has no user-facing fields, so the list is only cleared and the display
            // shows none.
            fieldInfoList.Clear();
        }

        /// <summary>
        /// Update the packet with the specified value.
        /// </summary>
        /// <param name="index">index of field to update</param>
        /// <param name="value">new value of field</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
        #endregion


    }

}
