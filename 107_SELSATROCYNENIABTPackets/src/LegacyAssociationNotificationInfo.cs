/*
 * Shows the legacy-association-notification command's one 8-bit Association_Enable value, with its
 * decoded name, and writes edited hex back into it. The constructor fills the list. The writer
 * handles index 0 only.
 */
using System;

using System.Windows.Forms;

using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Summary description for LegacyAssociationNotificationInfo.
    /// </summary>
    public class LegacyAssociationNotificationInfo : PacketInfoBase
    {
        /// <summary>
        /// Fills fieldInfoList at construction so the single field is ready.
        /// </summary>
        public LegacyAssociationNotificationInfo(LegacyAssociationNotification packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Legacy Association Notification";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LegacyAssociationNotification packet = (LegacyAssociationNotification)base.packet;

            // The clear stops a refresh from adding a second copy of the field.
            fieldInfoList.Clear();


            // The value goes through ValueToAssociationEnable and then AssociationEnableToString
            // from the packet's AssociationEnableInfo table to get its name.
            fieldInfoList.Add(new PacketFieldInfo("Association_Enable",
                              LegacyAssociationNotification.UserFieldsWrapper.AssociationEnableInfo.AssociationEnableToDescription(),
                              8,
                              this.FormatValue(packet.UserFields.AssociationEnable, 8, false),
                              LegacyAssociationNotification.UserFieldsWrapper.AssociationEnableInfo.AssociationEnableToString(LegacyAssociationNotification.UserFieldsWrapper.AssociationEnableInfo.ValueToAssociationEnable(packet.UserFields.AssociationEnable)),
                              "",
                              "",
                              true,
                              false,
                              false,
                              DataEntryMode.String));
        }

        /// <summary>
        /// A one-test counter. Index 0 sets AssociationEnable, and anything else changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LegacyAssociationNotification packet = (LegacyAssociationNotification)base.packet;

            int fieldCount = -1;
            if (index == ++fieldCount)
            {
                // Parsed as hex, so "00" stores 0. A null string also stores 0, and bad text
                // throws.
                packet.UserFields.AssociationEnable = Convert.ToUInt32(value, 16);
            }

        }

    }
}
