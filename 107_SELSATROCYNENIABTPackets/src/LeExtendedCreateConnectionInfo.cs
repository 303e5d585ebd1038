/*
 * Shows the parameters of the LE extended create-connection command as editable rows and writes
 * edited hex values back. UpdateFieldInfoFromPacket emits five fixed rows and then eight rows for
 * each ParametersList entry, several carrying their documented range bounds as hex strings.
 * UpdatePacketFromFieldInfo maps a flat row index back to the same field by counting through that
 * layout. Every row is added with a true flag, and the setter has no throwing branch. Both methods
 * must keep identical order.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeExtendedCreateConnectionInfo : PacketInfoBase
    {
        public LeExtendedCreateConnectionInfo(LeExtendedCreateConnection packet) : base(packet)
        {
            // Update the fieldInfoList with initial values from the packet
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Extended Create Connection"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeExtendedCreateConnection leExtendedCreateConnection = (LeExtendedCreateConnection)packet;

            // Clearing first lets the rows be rebuilt on every call without duplicates. The order
            // of the rows added below is what the setter's index counting follows.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Initiating_Filter_Policy", InitiatingFilterPolicyInfo.InitiatingFilterPolicyToDescription(), 8, FormatValue((ulong)leExtendedCreateConnection.UserFields.InitiatingFilterPolicy, 8), InitiatingFilterPolicyInfo.InitiatingFilterPolicyToString(InitiatingFilterPolicyInfo.ValueToInitiatingFilterPolicy(leExtendedCreateConnection.UserFields.InitiatingFilterPolicy)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Own_Address_Type", OwnAddressTypeInfo.OwnAddressTypeToDescription(), 8, FormatValue((ulong)leExtendedCreateConnection.UserFields.OwnAddressType, 8), OwnAddressTypeInfo.OwnAddressTypeToString(OwnAddressTypeInfo.ValueToOwnAddressType(leExtendedCreateConnection.UserFields.OwnAddressType)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Peer_Address_Type", PeerResolvableAddressTypeInfo.PeerResolvableAddressTypeToDescription(), 8, FormatValue((ulong)leExtendedCreateConnection.UserFields.PeerAddressType, 8), PeerResolvableAddressTypeInfo.PeerResolvableAddressTypeToString(PeerResolvableAddressTypeInfo.ValueToPeerResolvableAddressType(leExtendedCreateConnection.UserFields.PeerAddressType)), "", "", true));
            // Peer_Address is a 48-bit row, so its setter parses the text with ToUInt64.
            fieldInfoList.Add(new PacketFieldInfo("Peer_Address", "Public Device Address, Random Device Address, Public Identity Address, or Random (static) Identity Address of the device to be connected", 48, FormatValue((ulong)leExtendedCreateConnection.UserFields.PeerAddress, 48), "", "", "", true, true, false));
            // Initiating_PHYs passes "01" as its lower bound and leaves the upper one empty. The
            // other fixed rows pass neither bound.
            fieldInfoList.Add(new PacketFieldInfo("Initiating_PHYs", LeExtendedCreateConnection.UserFieldsWrapper.InitiatingPhysInfo.InitiatingPhysToDescription(), 8, FormatValue((ulong)leExtendedCreateConnection.UserFields.InitiatingPhys, 8), LeExtendedCreateConnection.UserFieldsWrapper.InitiatingPhysInfo.InitiatingPhysToString(LeExtendedCreateConnection.UserFieldsWrapper.InitiatingPhysInfo.ValueToInitiatingPhys(leExtendedCreateConnection.UserFields.InitiatingPhys)), "01", "", true));
            // Each ParametersList entry adds a block of eight rows named with the entry number.
            // The number of blocks comes from the list's Count.
            for (int i = 0; i < leExtendedCreateConnection.UserFields.ParametersList.Count; ++i)
            {
                // Scan_Interval and Scan_Window carry the bounds "0004" and "FFFF", matching their
                // text. At 0.625 ms per unit, 0x0004 is 2.5 ms and 0x0010 is 10 ms.
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Scan_Interval[{0}]", i), "Time interval from when the Controller started its last scan until it begins the subsequent scan on the primary advertising channel. Range: 0x0004 to 0xFFFF, Time = N * 0.625 ms, Time Range: 2.5 ms to 40.959375 s", 16, FormatValue((ulong)leExtendedCreateConnection.UserFields.ParametersList[i].ScanInterval, 16), "", "0004", "FFFF", true, true, false));
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Scan_Window[{0}]", i), "Duration of the scan on the primary advertising channel. Range: 0x0004 to 0xFFFF, Time = N * 0.625 ms, Time Range: 2.5 ms to 40.959375 s", 16, FormatValue((ulong)leExtendedCreateConnection.UserFields.ParametersList[i].ScanWindow, 16), "", "0004", "FFFF", true, true, false));
                // The connection-interval rows are bounded by "0006" and "0C80". At 1.25 ms per
                // unit that is 7.5 ms to 4 s, because 0x0C80 is 3200 and 3200 * 1.25 ms = 4000 ms.
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Conn_Interval_Min[{0}]", i), "Minimum value for the connection interval. This shall be less than or equal to Conn_Interval_Max[i]. Range: 0x0006 to 0x0C80, Time = N * 1.25 ms, Time Range: 7.5 ms to 4 s. Reserved for future use (0x0000 - 0x0005 and 0x0C81 - 0xFFFF)", 16, FormatValue((ulong)leExtendedCreateConnection.UserFields.ParametersList[i].ConnIntervalMin, 16), "", "0006", "0C80", true, true, false));
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Conn_Interval_Max[{0}]", i), "Maximum value for the connection interval. This shall be greater than or equal to Conn_Interval_Min[i]. Range: 0x0006 to 0x0C80, Time = N * 1.25 ms, Time Range: 7.5 ms to 4 s. Reserved for future use (0x0000 - 0x0005 and 0x0C81 - 0xFFFF)", 16, FormatValue((ulong)leExtendedCreateConnection.UserFields.ParametersList[i].ConnIntervalMax, 16), "", "0006", "0C80", true, true, false));
                // Conn_Latency counts connection events rather than time, with bounds from 0x0000
                // to 0x01F3.
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Conn_Latency[{0}]", i), "Slave latency for the connection in number of connection events. Range: 0x0000 to 0x01F3", 16, FormatValue((ulong)leExtendedCreateConnection.UserFields.ParametersList[i].ConnLatency, 16), "", "0000", "01F3", true, true, false));
                // Supervision_Timeout uses 10 ms units, so the bounds 0x000A and 0x0C80 are 100 ms
                // and 32 s (3200 * 10 ms).
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Supervision_Timeout[{0}]", i), "Supervision timeout for the LE Link. (See [Vol 6] Part B, Section 4.5.2) Range: 0x000A to 0x0C80, Time = N * 10 ms, Time Range: 100 ms to 32 s. Reserved for future use (0x0000 - 0x0009 and 0x0C81 - 0xFFFF)", 16, FormatValue((ulong)leExtendedCreateConnection.UserFields.ParametersList[i].SupervisionTimeout, 16), "", "000A", "0C80", true, true, false));
                // Both CE length rows allow the full 16-bit range, from 0x0000 to 0xFFFF, in 0.625
                // ms units.
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Minimum_CE_Length[{0}]", i), "Informative parameter recommending the minimum length of connection event needed for this LE connection. Range: 0x0000 0xFFFF, Time = N * 0.625 ms", 16, FormatValue((ulong)leExtendedCreateConnection.UserFields.ParametersList[i].MinimumCeLength, 16), "", "0000", "FFFF", true, true, false));
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Maximum_CE_Length[{0}]", i), "Informative parameter recommending the maximum length of connection event needed for this LE connection. Range: 0x0000 0xFFFF, Time = N * 0.625 ms", 16, FormatValue((ulong)leExtendedCreateConnection.UserFields.ParametersList[i].MaximumCeLength, 16), "", "0000", "FFFF", true, true, false));
            }
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeExtendedCreateConnection leExtendedCreateConnection = (LeExtendedCreateConnection)packet;

            // Indexes 0 to 4 are the five fixed rows, and entry i covers 5 + 8*i through 12 + 8*i.
            // Index 14, for example, passes entry 0 (5 to 12), then meets ScanInterval of entry 1
            // at 13 and lands on its ScanWindow at 14.
            int baseIndex = -1;
            if (index == ++baseIndex)
            {
                // Parsing accepts any hex value that fits in 32 bits, and the bounds carried in
                // the rows play no part in this method. Non-hex text makes Convert throw before
                // anything is assigned.
                leExtendedCreateConnection.UserFields.InitiatingFilterPolicy = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index == ++baseIndex)
            {
                leExtendedCreateConnection.UserFields.OwnAddressType = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index == ++baseIndex)
            {
                leExtendedCreateConnection.UserFields.PeerAddressType = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index == ++baseIndex)
            {
                // The 48-bit peer address is parsed into a 64-bit value. More than sixteen hex
                // digits overflow and throw.
                leExtendedCreateConnection.UserFields.PeerAddress = Convert.ToUInt64(value, 16);
                return;
            }
            else if (index == ++baseIndex)
            {
                leExtendedCreateConnection.UserFields.InitiatingPhys = Convert.ToUInt32(value, 16);
                return;
            }
            else
            {
                // Each entry advances baseIndex by eight whether or not it matches. An index
                // beyond the last entry matches nothing, and the method returns without changing
                // the packet.
                for (int i = 0; i < leExtendedCreateConnection.UserFields.ParametersList.Count; ++i)
                {
                    if (index == ++baseIndex)
                    {
                        leExtendedCreateConnection.UserFields.ParametersList[i].ScanInterval = Convert.ToUInt32(value, 16);
                        return;
                    }
                    else if (index == ++baseIndex)
                    {
                        leExtendedCreateConnection.UserFields.ParametersList[i].ScanWindow = Convert.ToUInt32(value, 16);
                        return;
                    }
                    else if (index == ++baseIndex)
                    {
                        leExtendedCreateConnection.UserFields.ParametersList[i].ConnIntervalMin = Convert.ToUInt32(value, 16);
                        return;
                    }
                    else if (index == ++baseIndex)
                    {
                        leExtendedCreateConnection.UserFields.ParametersList[i].ConnIntervalMax = Convert.ToUInt32(value, 16);
                        return;
                    }
                    else if (index == ++baseIndex)
                    {
                        leExtendedCreateConnection.UserFields.ParametersList[i].ConnLatency = Convert.ToUInt32(value, 16);
                        return;
                    }
                    else if (index == ++baseIndex)
                    {
                        leExtendedCreateConnection.UserFields.ParametersList[i].SupervisionTimeout = Convert.ToUInt32(value, 16);
                        return;
                    }
                    else if (index == ++baseIndex)
                    {
                        leExtendedCreateConnection.UserFields.ParametersList[i].MinimumCeLength = Convert.ToUInt32(value, 16);
                        return;
                    }
                    else if (index == ++baseIndex)
                    {
                        leExtendedCreateConnection.UserFields.ParametersList[i].MaximumCeLength = Convert.ToUInt32(value, 16);
                        return;
                    }
                }
            }
        }
    }
}
