using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// PacketInfo class for the LE_Set_Path_Loss_Reporting_Enable command.
    /// Implements the Bluetooth Command LE_Set_Path_Loss_Reporting_Enable.
    /// </summary>
    public class LeSetPathLossReportingEnableInfo : PacketInfoBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LeSetPathLossReportingEnableInfo"/> class.
        /// </summary>
        /// <param name="packet">Packet containing the default settings.</param>
        public LeSetPathLossReportingEnableInfo(LeSetPathLossReportingEnable packet)
            : base(packet)
        {
            // The field list is filled at construction so that the form can read it immediately.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the name of the packet.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Le Set Path Loss Reporting Enable";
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
            LeSetPathLossReportingEnable typedPacket = (LeSetPathLossReportingEnable)this.packet;
            
            // Get a fresh start
            this.fieldInfoList.Clear();
            
            // Index 0 in UpdatePacketFromFieldInfo; the order of the Add calls must match the
            // order of the branches there.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Connection Handle",
                "Connection handle for the LE connection.",
                16,
                this.FormatValue(typedPacket.UserFields.ConnectionHandle, 16), "", "", "", true, true, false, DataEntryMode.Default));
            // The decoded Enable text comes from the current packet value and only updates when
            // this list is rebuilt.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Enable",
                "Enable or Disable Path Loss Reporting.\r\n\r\n" + LeSetPathLossReportingEnable.UserFieldsWrapper.EnableInfo.EnableToDescription(),
                8,
                this.FormatValue(typedPacket.UserFields.Enable, 8), LeSetPathLossReportingEnable.UserFieldsWrapper.EnableInfo.EnableToString(LeSetPathLossReportingEnable.UserFieldsWrapper.EnableInfo.ValueToEnable(typedPacket.UserFields.Enable)), "", "", true, false, false, DataEntryMode.Default));
        }

        /// <summary>
        /// Sets the packet's field based on the string value that comes in.
        /// </summary>
        /// <param name="index">Index of the field to set.</param>
        /// <param name="value">String representation of the data to set.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Create the local reference to the packet that's strongly typed
            LeSetPathLossReportingEnable typedPacket = (LeSetPathLossReportingEnable)this.packet;
            
            // This implementation statically sets the values, and suppresses
            // the warning about the comparison always being the same, which
            // can happen since the indices will always be constants.
            
            int i = -1;
#pragma warning disable 162
            // i counts up from -1 in step with the Add order above; indices other than 0 and 1
            // change nothing.
            if (index == ++i)
            {
                // Connection Handle
                typedPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, (16));

                return;
            }
            if (index == ++i)
            {
                // Enable
                typedPacket.UserFields.Enable = Convert.ToUInt32(value, (16));

                return;
            }
#pragma warning restore 162
        }
    }
}
