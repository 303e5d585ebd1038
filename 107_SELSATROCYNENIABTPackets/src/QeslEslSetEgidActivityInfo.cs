using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Describes the command that sets the group activity list as a single byte-array field.
    /// </summary>
    public class QeslEslSetEgidActivityInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="packet">The packet to describe.</param>
        public QeslEslSetEgidActivityInfo(QeslEslSetEgidActivity packet)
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
            get { return "Qesl Esl Set Egid Activity"; }
        }

        /// <summary>
        /// Gets the group that this packet should be listed under.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// Updates the list of PacketFieldInfo objects based on the current values in the QeslEslSetEgidActivity.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QeslEslSetEgidActivity packet = (QeslEslSetEgidActivity)this.packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("SubOpcode", QeslEslSetEgidActivity.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(), 8, FormatValue(packet.UserFields.Subopcode, 8), QeslEslSetEgidActivity.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(QeslEslSetEgidActivity.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)), "", "", false, false));
            // The width is eight bits per list element, so a list of 4 elements shows as 32 bits
            // of hex.
            fieldInfoList.Add(new PacketFieldInfo("ActiveEgid", "", packet.UserFields.ActiveegidList.Count * 8, FormatValue(packet.UserFields.ActiveegidList, packet.UserFields.ActiveegidList.Count * 8), "", "", "", true, true));
        }

        /// <summary>
        /// Updates the QeslEslSetEgidActivity based on the current values in the list of PacketFieldInfo objects.
        /// </summary>
        /// <param name="index">The index of the Field to be updated.</param>
        /// <param name="value">The value of the Field to be updated.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QeslEslSetEgidActivity packet = (QeslEslSetEgidActivity)this.packet;

            int i = -1;

            if (index == ++i)
                throw new Exception("Tried to set non-settable field Subopcode");
            else if (index == ++i)
            {
                // The list length is fixed by the packet; the edit only overwrites existing
                // elements and never resizes the list.
                value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.ActiveegidList.Count);
                int arrayindex = 0;
                while (value.Length > 0)
                {
                    // Each pair of hex digits fills the next element, starting at element 0.
                    string val = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    packet.UserFields.ActiveegidList[arrayindex] = Convert.ToUInt32(val, 16);
                    arrayindex++;
                }
            }
        }

    }
    
}
