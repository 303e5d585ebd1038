/*
 * Shows the QoS Setup command's seven parameters as display fields and writes user edits back into
 * the packet. UpdateFieldInfoFromPacket emits Connection_Handle, Flags, Service_Type, Token_Rate,
 * Peak_Bandwidth, Latency and Delay_Variation in that order. UpdatePacketFromFieldInfo maps
 * indices 0 to 6 onto the same sequence. Flags and Service_Type use decoder helpers nested in the
 * packet's UserFieldsWrapper.
 */
using System;
using SELSATRO.Framework;
using QC.QMSLPhone;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QosSetupInfo : PacketInfoBase
    {
        #region Public Members
        public QosSetupInfo(QosSetup packet) : base(packet)
        {   
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Qos Setup"; } }
        public override string DisplayGroup { get { return "Link Policy"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // This function updates our displayed fields from the packet itself
            QosSetup p = (QosSetup)packet;
            // Clearing keeps the seven positions fixed across refreshes.
            fieldInfoList.Clear();
            // The handle is bounded by the hex strings 0000 and 0EFF, matching its description.
            fieldInfoList.Add(new PacketFieldInfo(
                    "Connection_Handle", 
                    "Connection_Handle to be used to identify which connection for the QoS Setup. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 
                    16,
                    FormatValue(p.UserFields.ConnectionHandle, 16),
                    "",
                    "0000",
                    "0EFF",
                    true,
                    true)); 
            // Flags is 8 bits wide and decoded through the packet's own FlagsInfo helper.
            fieldInfoList.Add(new PacketFieldInfo(
                    "Flags",
                    QosSetup.UserFieldsWrapper.FlagsInfo.FlagsToDescription(),
                    8,
                    FormatValue(p.UserFields.Flags, 8),
                    QosSetup.UserFieldsWrapper.FlagsInfo.FlagsToString(QosSetup.UserFieldsWrapper.FlagsInfo.ValueToFlags(p.UserFields.Flags)),
                    "",
                    "",
                    true));
            // Service_Type's decoded text comes from ValueToServiceType followed by
            // ServiceTypeToString.
            fieldInfoList.Add(new PacketFieldInfo(
                    "Service_Type",
                    QosSetup.UserFieldsWrapper.ServiceTypeInfo.ServiceTypeToDescription(),
                    8,
                    FormatValue(p.UserFields.ServiceType, 8),
                    QosSetup.UserFieldsWrapper.ServiceTypeInfo.ServiceTypeToString(QosSetup.UserFieldsWrapper.ServiceTypeInfo.ValueToServiceType(p.UserFields.ServiceType)),
                    "",
                    "",
                    true));
            // The flow values are 32-bit with no min or max strings, so any value that fits is
            // accepted.
            fieldInfoList.Add(new PacketFieldInfo(
                    "Token_Rate", 
                    "Token Rate in octets per second", 
                    32,
                    FormatValue(p.UserFields.TokenRate, 32),
                    "",
                    "",
                    "",
                    true,
                    true)); 
            fieldInfoList.Add(new PacketFieldInfo(
                    "Peak_Bandwidth", 
                    "Peak Bandwidth in octets per second", 
                    32,
                    FormatValue(p.UserFields.PeakBandwidth, 32),
                    "",
                    "",
                    "",
                    true,
                    true)); 
            fieldInfoList.Add(new PacketFieldInfo(
                    "Latency", 
                    "Latency in microseconds", 
                    32,
                    FormatValue(p.UserFields.Latency, 32),
                    "",
                    "",
                    "",
                    true,
                    true)); 
            fieldInfoList.Add(new PacketFieldInfo(
                    "Delay_Variation", 
                    "Delay Variation in microseconds", 
                    32,
                    FormatValue(p.UserFields.DelayVariation, 32),
                    "",
                    "",
                    "",
                    true,
                    true)); 

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QosSetup p = (QosSetup)packet;

            // Pre-incrementing from -1 aligns the checks with list positions 0 to 6; unmatched
            // indices change nothing.
            int fieldIndex = -1;     // We increment on each read
            #region Fields common to Commands and Events
            if (index == ++fieldIndex) // 0) Connection_Handle{LSB.MSB}
            {
                // Parsed as hex, so "0001" stores 1; bad text raises FormatException.
                p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex) // 1) Flags{[bitfield,0x01,FlowSpec]}
            {
                p.UserFields.Flags = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex) // 2) Service_Type{[enum]}
            {
                // The raw number is stored; decoding to a name happens only on the next rebuild.
                p.UserFields.ServiceType = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex) // 3) Token_Rate{LSB.MSB}
            {
                p.UserFields.TokenRate = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex) // 4) Peak_Bandwidth{LSB.MSB}
            {
                p.UserFields.PeakBandwidth = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex) // 5) Latency{LSB.MSB}
            {
                // For example, "2710" stores 10000, read as microseconds.
                p.UserFields.Latency = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex) // 6) Delay_Variation{LSB.MSB}
            {
                // Delay_Variation is the seventh entry, index 6.
                p.UserFields.DelayVariation = Convert.ToUInt32(value, 16);
                return;
            }

            #endregion
        }
        #endregion
    }
}
