using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// PacketInfo class for the LE_Set_Path_Loss_Reporting_Parameters command.
    /// Implements the Bluetooth Command LE_Set_Path_Loss_Reporting_Parameters.
    /// </summary>
    public class LeSetPathLossReportingParametersInfo : PacketInfoBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LeSetPathLossReportingParametersInfo"/> class.
        /// </summary>
        /// <param name="packet">Packet containing the default settings.</param>
        public LeSetPathLossReportingParametersInfo(LeSetPathLossReportingParameters packet)
            : base(packet)
        {
            // The field list is filled at construction so that the form has fields to show right
            // away.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the name of the packet.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Le Set Path Loss Reporting Parameters";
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
            LeSetPathLossReportingParameters typedPacket = (LeSetPathLossReportingParameters)this.packet;
            
            // Get a fresh start
            this.fieldInfoList.Clear();
            
            // The index order of these six Add calls must match the branch order in
            // UpdatePacketFromFieldInfo, from 0 for Connection Handle to 5 for Minimum Time Spent.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Connection Handle",
                "Connection handle for the LE connection.",
                16,
                this.FormatValue(typedPacket.UserFields.ConnectionHandle, 16), "", "", "", true, true, false, DataEntryMode.Default));
            // The thresholds and hysteresis values are shown as raw 8-bit hex with no decoded
            // text; the dB unit appears only in the description.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "High Threshold",
                "High threshold for the path loss. Units: dB",
                8,
                this.FormatValue(typedPacket.UserFields.HighThreshold, 8), "", "", "", true, false, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo(
                "High Hysteresis",
                "Hysteresis value for the high threshold. Units: dB",
                8,
                this.FormatValue(typedPacket.UserFields.HighHysteresis, 8), "", "", "", true, false, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Low Threshold",
                "Low threshold for the path loss. Units: dB",
                8,
                this.FormatValue(typedPacket.UserFields.LowThreshold, 8), "", "", "", true, false, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Low Hysteresis",
                "Hysteresis value for the low threshold. Units: dB",
                8,
                this.FormatValue(typedPacket.UserFields.LowHysteresis, 8), "", "", "", true, false, false, DataEntryMode.Default));
            // This is a 16-bit count of 0.1 s steps; for example, 0x0032 is 50 steps, which is 5
            // seconds.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Minimum Time Spent",
                "Minimum time to be observed once the path crosses the threshold before an event is generated. Units: 0.1 seconds",
                16,
                this.FormatValue(typedPacket.UserFields.MinimumTimeSpent, 16), "", "", "", true, true, false, DataEntryMode.Default));
        }

        /// <summary>
        /// Sets the packet's field based on the string value that comes in.
        /// </summary>
        /// <param name="index">Index of the field to set.</param>
        /// <param name="value">String representation of the data to set.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Create the local reference to the packet that's strongly typed
            LeSetPathLossReportingParameters typedPacket = (LeSetPathLossReportingParameters)this.packet;
            
            // This implementation statically sets the values, and suppresses
            // the warning about the comparison always being the same, which
            // can happen since the indices will always be constants.
            
            int i = -1;
#pragma warning disable 162
            // i pre-increments from -1, so each branch tests the next index in Add order. An
            // unknown index leaves the packet unchanged.
            if (index == ++i)
            {
                // Connection Handle
                typedPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, (16));

                return;
            }
            if (index == ++i)
            {
                // High Threshold
                typedPacket.UserFields.HighThreshold = Convert.ToUInt32(value, (16));

                return;
            }
            if (index == ++i)
            {
                // High Hysteresis
                typedPacket.UserFields.HighHysteresis = Convert.ToUInt32(value, (16));

                return;
            }
            if (index == ++i)
            {
                // Low Threshold
                typedPacket.UserFields.LowThreshold = Convert.ToUInt32(value, (16));

                return;
            }
            if (index == ++i)
            {
                // Low Hysteresis
                typedPacket.UserFields.LowHysteresis = Convert.ToUInt32(value, (16));

                return;
            }
            if (index == ++i)
            {
                // Minimum Time Spent
                typedPacket.UserFields.MinimumTimeSpent = Convert.ToUInt32(value, (16));

                return;
            }
#pragma warning restore 162
        }
    }
}
