using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// PacketInfo class for the LE_Set_Transmit_Power_Reporting_Enable command.
    /// Implements the Bluetooth Command LE_Set_Transmit_Power_Reporting_Enable.
    /// </summary>
    public class LeSetTransmitPowerReportingEnableInfo : PacketInfoBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LeSetTransmitPowerReportingEnableInfo"/> class.
        /// </summary>
        /// <param name="packet">Packet containing the default settings.</param>
        public LeSetTransmitPowerReportingEnableInfo(LeSetTransmitPowerReportingEnable packet)
            : base(packet)
        {
            // The field list is filled at construction so that the form can read it at once.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the name of the packet.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Le Set Transmit Power Reporting Enable";
            }
        }

        /// <summary>
        /// Gets the name of the group of packets to which this packet belongs.
        /// </summary>
        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        /// <summary>
        /// Gets the field data from the packet and places it in the
        /// local PacketFieldInfo list so that it is accessible from
        /// the form.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // Create the local reference to the packet that's strongly typed
            LeSetTransmitPowerReportingEnable typedPacket = (LeSetTransmitPowerReportingEnable)this.packet;
            
            // Get a fresh start
            this.fieldInfoList.Clear();
            
            // The three fields are added in index order 0 to 2, and UpdatePacketFromFieldInfo
            // depends on that order.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Connection Handle",
                "Connection handle for the LE connection.",
                16,
                this.FormatValue(typedPacket.UserFields.ConnectionHandle, 16), "", "", "", true, true, false, DataEntryMode.Default));
            // Local Enable and Remote Enable are separate 8-bit fields, each with its own lookup
            // for decoded text.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Local Enable",
                "Enable or Disable local transmit power reports.\r\n\r\n" + LeSetTransmitPowerReportingEnable.UserFieldsWrapper.LocalEnableInfo.LocalEnableToDescription(),
                8,
                this.FormatValue(typedPacket.UserFields.LocalEnable, 8), LeSetTransmitPowerReportingEnable.UserFieldsWrapper.LocalEnableInfo.LocalEnableToString(LeSetTransmitPowerReportingEnable.UserFieldsWrapper.LocalEnableInfo.ValueToLocalEnable(typedPacket.UserFields.LocalEnable)), "", "", true, false, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Remote Enable",
                "Enable or Disable remote transmit power reports.\r\n\r\n" + LeSetTransmitPowerReportingEnable.UserFieldsWrapper.RemoteEnableInfo.RemoteEnableToDescription(),
                8,
                this.FormatValue(typedPacket.UserFields.RemoteEnable, 8), LeSetTransmitPowerReportingEnable.UserFieldsWrapper.RemoteEnableInfo.RemoteEnableToString(LeSetTransmitPowerReportingEnable.UserFieldsWrapper.RemoteEnableInfo.ValueToRemoteEnable(typedPacket.UserFields.RemoteEnable)), "", "", true, false, false, DataEntryMode.Default));
        }

        /// <summary>
        /// Sets the packet's field based on the string value that comes in.
        /// </summary>
        /// <param name="index">Index of the field to set.</param>
        /// <param name="value">String representation of the data to set.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Create the local reference to the packet that's strongly typed
            LeSetTransmitPowerReportingEnable typedPacket = (LeSetTransmitPowerReportingEnable)this.packet;
            
            // This implementation statically sets the values, and suppresses
            // the warning about the comparison always being the same, which
            // can happen since the indices will always be constants.
            
            int i = -1;
#pragma warning disable 162
            // i counts up from -1 in the order fields are added; any other index falls through
            // without a change.
            if (index == ++i)
            {
                // Connection Handle
                typedPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, (16));

                return;
            }
            if (index == ++i)
            {
                // Local Enable
                typedPacket.UserFields.LocalEnable = Convert.ToUInt32(value, (16));

                return;
            }
            if (index == ++i)
            {
                // Remote Enable
                typedPacket.UserFields.RemoteEnable = Convert.ToUInt32(value, (16));

                return;
            }
#pragma warning restore 162
        }
    }
}
