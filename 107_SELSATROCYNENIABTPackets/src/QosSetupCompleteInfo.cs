/*
 * Shows the QoS Setup Complete event as eight display fields and writes edits back into the
 * packet. UpdateFieldInfoFromPacket emits Status, Connection_Handle, Flags, Service_Type and four
 * 32-bit flow values in that order. UpdatePacketFromFieldInfo maps indices 0 to 7 onto the same
 * order. Flags and Service_Type are decoded by helpers nested in the packet's UserFieldsWrapper,
 * and the list is refreshed only on a rebuild.
 */
using System;
using SELSATRO.Framework;
using QC.QMSLPhone;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QosSetupCompleteInfo : PacketInfoBase
    {
        #region Public Members
        public QosSetupCompleteInfo(QosSetupComplete packet) : base(packet)
        {   
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Qos Setup Complete"; } }
        public override string DisplayGroup { get { return "Link Policy"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // This function updates our displayed fields from the packet itself
            QosSetupComplete p = (QosSetupComplete)packet;
            // Clearing keeps the eight positions stable so they stay aligned with the setter's
            // indices.
            fieldInfoList.Clear();
            // Unlike the command-status infos, Status here has no branching: every value,
            // including 0, is decoded through ErrorCodeInfo.
            fieldInfoList.Add(new PacketFieldInfo(
                    "Status",
                    ErrorCodeInfo.ErrorCodeToDescription(),
                    8,
                    FormatValue(p.UserFields.Status, 8),
                    ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                    "",
                    "",
                    true));
            fieldInfoList.Add(new PacketFieldInfo(
                    "Connection_Handle", 
                    "Connection_Handle which is used for the QoS_Setup command. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 
                    16,
                    FormatValue(p.UserFields.ConnectionHandle, 16),
                    "",
                    "0000",
                    "0EFF",
                    true,
                    true)); 
            // Flags is an 8-bit field decoded by the packet's own FlagsInfo helper rather than a
            // shared one.
            fieldInfoList.Add(new PacketFieldInfo(
                    "Flags",
                    QosSetupComplete.UserFieldsWrapper.FlagsInfo.FlagsToDescription(),
                    8,
                    FormatValue(p.UserFields.Flags, 8),
                    QosSetupComplete.UserFieldsWrapper.FlagsInfo.FlagsToString(QosSetupComplete.UserFieldsWrapper.FlagsInfo.ValueToFlags(p.UserFields.Flags)),
                    "",
                    "",
                    true));
            // Service_Type goes through its own ValueToServiceType and ServiceTypeToString chain
            // to produce the decoded text.
            fieldInfoList.Add(new PacketFieldInfo(
                    "Service_Type",
                    QosSetupComplete.UserFieldsWrapper.ServiceTypeInfo.ServiceTypeToDescription(),
                    8,
                    FormatValue(p.UserFields.ServiceType, 8),
                    QosSetupComplete.UserFieldsWrapper.ServiceTypeInfo.ServiceTypeToString(QosSetupComplete.UserFieldsWrapper.ServiceTypeInfo.ValueToServiceType(p.UserFields.ServiceType)),
                    "",
                    "",
                    true));
            // The four flow values are 32-bit with empty min and max strings, so no bounds are
            // supplied for them.
            fieldInfoList.Add(new PacketFieldInfo(
                    "Token_Rate", 
                    "Available Token Rate, in octets per second", 
                    32,
                    FormatValue(p.UserFields.TokenRate, 32),
                    "",
                    "",
                    "",
                    true,
                    true)); 
            fieldInfoList.Add(new PacketFieldInfo(
                    "Peak_Bandwidth", 
                    "Available Peak Bandwidth, in octets per second", 
                    32,
                    FormatValue(p.UserFields.PeakBandwidth, 32),
                    "",
                    "",
                    "",
                    true,
                    true)); 
            fieldInfoList.Add(new PacketFieldInfo(
                    "Latency", 
                    "Available Latency, in microseconds", 
                    32,
                    FormatValue(p.UserFields.Latency, 32),
                    "",
                    "",
                    "",
                    true,
                    true)); 
            fieldInfoList.Add(new PacketFieldInfo(
                    "Delay_Variation", 
                    "Available Delay Variation in microseconds", 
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
            QosSetupComplete p = (QosSetupComplete)packet;

            // Pre-incrementing from -1 numbers the checks 0 through 7 in list order; any other
            // index leaves the packet unchanged.
            int fieldIndex = -1;     // We increment on each read
            #region Fields common to Commands and Events
            if (index == ++fieldIndex) // 0) Status{LSB.MSB}
            {
                // The text is parsed as hex, so "0C" stores 12; the setter does not apply the
                // 8-bit width.
                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex) // 1) Connection_Handle{LSB.MSB}
            {
                p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex) // 2) Flags{[bitfield,0x01,FlowSpec]}
            {
                p.UserFields.Flags = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex) // 3) Service_Type{[enum]}
            {
                // Service_Type is stored as the raw parsed number; decoding happens only when the
                // list is rebuilt.
                p.UserFields.ServiceType = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex) // 4) Token_Rate{LSB.MSB}
            {
                // For example, "FA0" stores 4000, read as octets per second.
                p.UserFields.TokenRate = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex) // 5) Peak_Bandwidth{LSB.MSB}
            {
                p.UserFields.PeakBandwidth = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex) // 6) Latency{LSB.MSB}
            {
                p.UserFields.Latency = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex) // 7) Delay_Variation{LSB.MSB}
            {
                // Delay_Variation is the last entry, index 7.
                p.UserFields.DelayVariation = Convert.ToUInt32(value, 16);
                return;
            }

            #endregion
        }
        #endregion
    }
}
