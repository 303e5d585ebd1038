using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// Presents an RDS lock-status event with a single editable capability byte.
    /// </summary>
    public class RdsLockStatusInfo : PacketInfoBase
    {
        public RdsLockStatusInfo(RdsLockStatus packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Rds Lock Status";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Events";
            }
        }

        /// <summary>
        /// The capability is shown with a decoded name taken from its value, so the list must be
        /// rebuilt after an edit.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            RdsLockStatus thisPacket = (RdsLockStatus)packet;
            fieldInfoList.Clear();

            // RdsCapability
            fieldInfoList.Add(new PacketFieldInfo("RDS Capability", RdsLockStatus.UserFieldsWrapper.RdsCapabilityInfo.RdsCapabilityToDescription(), 8, FormatValue(thisPacket.UserFields.RdsCapability, 8, false), RdsLockStatus.UserFieldsWrapper.RdsCapabilityInfo.RdsCapabilityToString(RdsLockStatus.UserFieldsWrapper.RdsCapabilityInfo.ValueToRdsCapability(thisPacket.UserFields.RdsCapability)), "", "", true, false, false, DataEntryMode.Normal));
        } // End UpdateFieldInfoFromPacket

        /// <summary>
        /// Index 0 is the only field and can be set; any other index is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            RdsLockStatus thisPacket = (RdsLockStatus)packet;
            int valueLength = -1;

            // RdsCapability
            if (index == ++valueLength)
            {
                thisPacket.UserFields.RdsCapability = Convert.ToUInt32(value, 16);
                return;
            } // End if (index == ++valueLength)
        } // End UpdatePacketFromFieldInfo
    } // End RdsLockStatusInfo Class
} // End SELSATRO.CYNENIA.FMHCI.Packets Namespace
