using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// PacketInfo class for the LE_Transmit_Power_Reporting event.
    /// Implements the Bluetooth Event LE_Transmit_Power_Reporting.
    /// </summary>
    public class LeTransmitPowerReportingEventInfo : PacketInfoBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LeTransmitPowerReportingEventInfo"/> class.
        /// </summary>
        /// <param name="packet">Packet containing the default settings.</param>
        public LeTransmitPowerReportingEventInfo(LeTransmitPowerReportingEvent packet)
            : base(packet)
        {
            // The field list is built at construction so that the form has all eight fields at
            // once.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the name of the packet.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Le Transmit Power Reporting Event";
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
            LeTransmitPowerReportingEvent typedPacket = (LeTransmitPowerReportingEvent)this.packet;
            
            // Get a fresh start
            this.fieldInfoList.Clear();
            
            // Subevent_Code is index 0 and is the only field with all three flags false; its
            // branch below refuses edits.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Subevent_Code",
                "Subevent code for the LE_Transmit_Power_Reporting event",
                8,
                this.FormatValue(typedPacket.UserFields.SubeventCode, 8), "", "", "", false, false, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                this.FormatValue(typedPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
            // The last two strings give this field hex limits of 0000 and 0EFF, which are tighter
            // than its 16-bit width.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Connection Handle",
                "Handle of LE connection receiving power report",
                16,
                this.FormatValue(typedPacket.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true, false, DataEntryMode.Default));
            // Reason and phy use this event's own lookups, not the ones in the
            // LE_Read_Remote_Transmit_Power_Level command.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Reason",
                "Why the event was sent and which device transmit power level is being reported.\r\n\r\n" + LeTransmitPowerReportingEvent.UserFieldsWrapper.ReasonInfo.ReasonToDescription(),
                8,
                this.FormatValue(typedPacket.UserFields.Reason, 8), LeTransmitPowerReportingEvent.UserFieldsWrapper.ReasonInfo.ReasonToString(LeTransmitPowerReportingEvent.UserFieldsWrapper.ReasonInfo.ValueToReason(typedPacket.UserFields.Reason)), "", "", true, false, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo(
                "phy",
                "The PHY involved.\r\n\r\n" + LeTransmitPowerReportingEvent.UserFieldsWrapper.PhyInfo.PhyToDescription(),
                8,
                this.FormatValue(typedPacket.UserFields.Phy, 8), LeTransmitPowerReportingEvent.UserFieldsWrapper.PhyInfo.PhyToString(LeTransmitPowerReportingEvent.UserFieldsWrapper.PhyInfo.ValueToPhy(typedPacket.UserFields.Phy)), "", "", true, false, false, DataEntryMode.Default));
            // The limits passed here are 00 and FF in hex, the full 8-bit width, since negative
            // values are stored as two's complement. The value is shown as raw 8-bit hex beside
            // its decoded text.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Transmit Power Level",
                "Transmit power level. Range: -127 to 20. Units: dBm\r\n\r\n" + LeTransmitPowerReportingEvent.UserFieldsWrapper.TransmitPowerLevelInfo.TransmitPowerLevelToDescription(),
                8,
                this.FormatValue(typedPacket.UserFields.TransmitPowerLevel, 8), LeTransmitPowerReportingEvent.UserFieldsWrapper.TransmitPowerLevelInfo.TransmitPowerLevelToString(LeTransmitPowerReportingEvent.UserFieldsWrapper.TransmitPowerLevelInfo.ValueToTransmitPowerLevel(typedPacket.UserFields.TransmitPowerLevel)), "00", "FF", true, false, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Transmit Power Level Flag",
                "The transmit power level that is being reported has reached its minimum and/or maximum level.\r\n\r\n" + LeTransmitPowerReportingEvent.UserFieldsWrapper.TransmitPowerLevelFlagInfo.TransmitPowerLevelFlagToDescription(),
                8,
                this.FormatValue(typedPacket.UserFields.TransmitPowerLevelFlag, 8), LeTransmitPowerReportingEvent.UserFieldsWrapper.TransmitPowerLevelFlagInfo.TransmitPowerLevelFlagToString(LeTransmitPowerReportingEvent.UserFieldsWrapper.TransmitPowerLevelFlagInfo.ValueToTransmitPowerLevelFlag(typedPacket.UserFields.TransmitPowerLevelFlag)), "", "", true, false, false, DataEntryMode.Default));
            // Delta takes the same 00 to FF hex limits as Transmit Power Level, and its decoded
            // text comes from DeltaInfo.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Delta",
                "Change in transmit power level (positive indicates increased power, negative indicates decreased power, zero indicates unchanged). Units: dBm\r\n\r\n" + LeTransmitPowerReportingEvent.UserFieldsWrapper.DeltaInfo.DeltaToDescription(),
                8,
                this.FormatValue(typedPacket.UserFields.Delta, 8), LeTransmitPowerReportingEvent.UserFieldsWrapper.DeltaInfo.DeltaToString(LeTransmitPowerReportingEvent.UserFieldsWrapper.DeltaInfo.ValueToDelta(typedPacket.UserFields.Delta)), "00", "FF", true, false, false, DataEntryMode.Default));
        }

        /// <summary>
        /// Sets the packet's field based on the string value that comes in.
        /// </summary>
        /// <param name="index">Index of the field to set.</param>
        /// <param name="value">String representation of the data to set.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Create the local reference to the packet that's strongly typed
            LeTransmitPowerReportingEvent typedPacket = (LeTransmitPowerReportingEvent)this.packet;
            
            // This implementation statically sets the values, and suppresses
            // the warning about the comparison always being the same, which
            // can happen since the indices will always be constants.
            
            int i = -1;
#pragma warning disable 162
            // i starts at -1, so the branches match indices 0 to 7 in Add order. Index 0 always
            // throws, and an index above 7 changes nothing.
            if (index == ++i)
            {
                // Subevent_Code
                throw new Exception("Tried to set non-settable field SubeventCode");
            }
            if (index == ++i)
            {
                // Status
                typedPacket.UserFields.Status = Convert.ToUInt32(value, (16));

                return;
            }
            if (index == ++i)
            {
                // Connection Handle
                typedPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, (16));

                return;
            }
            if (index == ++i)
            {
                // Reason
                typedPacket.UserFields.Reason = Convert.ToUInt32(value, (16));

                return;
            }
            if (index == ++i)
            {
                // phy
                typedPacket.UserFields.Phy = Convert.ToUInt32(value, (16));

                return;
            }
            if (index == ++i)
            {
                // Transmit Power Level
                typedPacket.UserFields.TransmitPowerLevel = Convert.ToUInt32(value, (16));

                return;
            }
            if (index == ++i)
            {
                // Transmit Power Level Flag
                typedPacket.UserFields.TransmitPowerLevelFlag = Convert.ToUInt32(value, (16));

                return;
            }
            if (index == ++i)
            {
                // Delta
                typedPacket.UserFields.Delta = Convert.ToUInt32(value, (16));

                return;
            }
#pragma warning restore 162
        }
    }
}
