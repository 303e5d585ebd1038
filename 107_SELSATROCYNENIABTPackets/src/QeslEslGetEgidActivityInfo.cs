using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Describes the get-activity command, whose only field is the subopcode.
    /// </summary>
    public class QeslEslGetEgidActivityInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="packet">The packet to describe.</param>
        public QeslEslGetEgidActivityInfo(QeslEslGetEgidActivity packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Returns a friendly name representing the packet.
        /// </summary>
        /// <returns>Friendly name string.</returns>
        public override string Name
        {
            get { return "Qesl Esl Get Egid Activity"; }
        }

        /// <summary>
        /// Gets the group that this packet should be listed under.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// Updates the list of PacketFieldInfo objects based on the current values in the QeslEslGetEgidActivity.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QeslEslGetEgidActivity packet = (QeslEslGetEgidActivity)this.packet;

            fieldInfoList.Clear();

            // This single row is marked not settable.
            fieldInfoList.Add(new PacketFieldInfo("SubOpcode", QeslEslGetEgidActivity.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(), 8, FormatValue(packet.UserFields.Subopcode, 8), QeslEslGetEgidActivity.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(QeslEslGetEgidActivity.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)), "", "", false, false));
        }

        /// <summary>
        /// Updates the QeslEslGetEgidActivity based on the current values in the list of PacketFieldInfo objects.
        /// </summary>
        /// <param name="index">The index of the Field to be updated.</param>
        /// <param name="value">The value of the Field to be updated.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QeslEslGetEgidActivity packet = (QeslEslGetEgidActivity)this.packet;

            int i = -1;

            // Index 0 always throws; any other index is ignored, since there are no other rows.
            if (index == ++i)
                throw new Exception("Tried to set non-settable field Subopcode");
        }

    }
    
}
