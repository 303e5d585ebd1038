/*
 * Shows the Set Connectionless Slave Broadcast Receive command as eleven field entries and writes
 * edited hex strings back into the packet. UpdateFieldInfoFromPacket builds the list in this
 * order: Enable, BD_ADDR, LT_ADDR, Interval, Clock_Offset,
 * Next_Connectionless_Slave_Broadcast_Clock, CSB_supervisionTO, Remote_Timing_Accuracy, Skip,
 * Packet_Type, AFH_Channel_Map. UpdatePacketFromFieldInfo counts positions in that same order.
 * Scalar fields are parsed as single hex numbers. The channel map is a list of bytes, so it is
 * split into two-character pieces and written element by element into the existing list.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SetConnectionlessSlaveBroadcastReceiveInfo : PacketInfoBase
    {
        public
            SetConnectionlessSlaveBroadcastReceiveInfo(SetConnectionlessSlaveBroadcastReceive packet)
            : base(packet)
        {
            // Builds the entries during construction, including the channel map, whose width
            // depends on the list's current element count.
            UpdateFieldInfoFromPacket();
        }//public SetConnectionlessSlaveBroadcastReceiveInfo(SetConnectionlessSlaveBroadcastReceive packet)

        public override string Name { get { return "Set Connectionless Slave Broadcast Receive"; } }
        public override string DisplayGroup { get { return "Link Control"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            SetConnectionlessSlaveBroadcastReceive cc = (SetConnectionlessSlaveBroadcastReceive)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Enable",
                                                  SetConnectionlessSlaveBroadcastReceive.UserFieldsWrapper.EnableInfo.
                                                      EnableToDescription(), 8,
                                                  FormatValue(cc.UserFields.Enable, 8, false),
                                                  SetConnectionlessSlaveBroadcastReceive.UserFieldsWrapper.EnableInfo.
                                                      EnableToString(
                                                          SetConnectionlessSlaveBroadcastReceive.UserFieldsWrapper.
                                                              EnableInfo.ValueToEnable(cc.UserFields.Enable)), "", "",
                                                  true, false,
                                                  false));
            // BD_ADDR is 48 bits, so the setter below parses it with Convert.ToUInt64 rather than
            // ToUInt32.
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR",
                                                  "BD_ADDR of the Connectionless Slave Broadcast transmitter", 48,
                                                  FormatValue(cc.UserFields.BdAddr, 48, false), "", "", "", true, true,
                                                  false));
            fieldInfoList.Add(new PacketFieldInfo("LT_ADDR",
                                                  SetConnectionlessSlaveBroadcastReceive.UserFieldsWrapper.LtAddrInfo.
                                                      LtAddrToDescription(), 8, FormatValue(cc.UserFields.LtAddr, 8, false),
                                                  SetConnectionlessSlaveBroadcastReceive.UserFieldsWrapper.LtAddrInfo.
                                                      LtAddrToString(
                                                          SetConnectionlessSlaveBroadcastReceive.UserFieldsWrapper.
                                                              LtAddrInfo.ValueToLtAddr(cc.UserFields.LtAddr)), "", "",
                                                  true,
                                                  false, false));
            fieldInfoList.Add(new PacketFieldInfo("Interval",
                                                  "Interval between Connectionless Slave Broadcast packets instants in slots (only even values are valid)."
                                                  , 16, FormatValue(cc.UserFields.Interval, 16, false), "", "0002",
                                                  "FFFE", true, true, false));
            // Clock_Offset and Next_Connectionless_Slave_Broadcast_Clock are both 32-bit entries.
            // They are parsed into uint, which holds the whole 32-bit range.
            fieldInfoList.Add(new PacketFieldInfo("Clock_Offset", "(CLKNslave - CLK) modulo 2^28.", 32,
                                                  FormatValue(cc.UserFields.ClockOffset, 32, false), "",
                                                  "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Next_Connectionless_Slave_Broadcast_Clock",
                                                  "CLK for next Connectionless Slave Broadcast instant.", 32,
                                                  FormatValue(cc.UserFields.NextConnectionlessSlaveBroadcastClock, 32,
                                                              false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("CSB_supervisionTO",
                                                  "Duration in slots to continue listening for Connectionless Slave Broadcast packets after the last successfully received Connectionless Slave Broadcast packet (only even values are valid)."
                                                  , 16, FormatValue(cc.UserFields.CsbSupervisionto, 16, false), "", "0002",
                                                  "FFFE", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Remote_Timing_Accuracy",
                                                  "Timing accuracy of the master in ppm. Typical values are 20ppm and 250ppm."
                                                  , 8, FormatValue(cc.UserFields.RemoteTimingAccuracy, 8, false), "", "",
                                                  "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Skip",
                                                  "Number of Connectionless Slave Broadcast instants to skip after successfully receiving a Broadcast packet.",
                                                  8, FormatValue(cc.UserFields.Skip, 8, false), "", "", "", true, false,
                                                  false));
            fieldInfoList.Add(new PacketFieldInfo("Packet_Type", AclPacketTypeInfo.AclPacketTypeToDescription(), 16,
                                                  FormatValue(cc.UserFields.PacketType, 16, false),
                                                  AclPacketTypeInfo.AclPacketTypeToString(
                                                      AclPacketTypeInfo.ValueToAclPacketType(
                                                          cc.UserFields.PacketType)), "", "", true, true, false));
            // The channel map's bit width is the element count times 8. With 10 elements it is 80
            // bits, the 80 one-bit fields the description names. The same count also sets the
            // width passed to FormatValue, so display and edit agree on size.
            fieldInfoList.Add(new PacketFieldInfo("AFH_Channel_Map",
                                                  "This parameter contains 80 1-bit fields. The nth such field (in the range 0 to 78) contains the value for channel n: Channel n is bad = 0, Channel n is unknown = 1. The most significant bit (bit 79) is reserved and shall be set to 0"
                                                  , cc.UserFields.AfhChannelMapList.Count * 8,
                                                  FormatValue(cc.UserFields.AfhChannelMapList,
                                                              cc.UserFields.AfhChannelMapList.Count * 8, false), "", "",
                                                  "", true, true, false));
        }//public override void UpdateFieldInfoFromPacket()

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetConnectionlessSlaveBroadcastReceive cc = (SetConnectionlessSlaveBroadcastReceive)packet;

            // Positions run 0 Enable through 10 AFH_Channel_Map, and 11 or more changes nothing.
            // For scalars, hex text such as "0014" for Interval stores 20. None of the branches
            // check the even-only or range rules in the descriptions.
            int i = -1;

            // Enable
            if (index == ++i)
                cc.UserFields.Enable = Convert.ToUInt32(value, 16);

            // BD_ADDR
            else if (index == ++i)
                cc.UserFields.BdAddr = Convert.ToUInt64(value, 16);

            // LT_ADDR
            else if (index == ++i)
                cc.UserFields.LtAddr = Convert.ToUInt32(value, 16);

            // Interval
            else if (index == ++i)
                cc.UserFields.Interval = Convert.ToUInt32(value, 16);

            // Clock_Offset
            else if (index == ++i)
                cc.UserFields.ClockOffset = Convert.ToUInt32(value, 16);

            // Next_Connectionless_Slave_Broadcast_Clock
            else if (index == ++i)
                cc.UserFields.NextConnectionlessSlaveBroadcastClock = Convert.ToUInt32(value, 16);

            // CSB_supervisionTO
            else if (index == ++i)
                cc.UserFields.CsbSupervisionto = Convert.ToUInt32(value, 16);

            // Remote_Timing_Accuracy
            else if (index == ++i)
                cc.UserFields.RemoteTimingAccuracy = Convert.ToUInt32(value, 16);

            // Skip
            else if (index == ++i)
                cc.UserFields.Skip = Convert.ToUInt32(value, 16);

            // Packet_Type
            else if (index == ++i)
                cc.UserFields.PacketType = Convert.ToUInt32(value, 16);

            // AFH_Channel_Map
            else if (index == ++i)
            {
                // Add leading 0's
                value = AddLeadingZerosAndCheckValueStringLength(value, cc.UserFields.AfhChannelMapList.Count);

                // j is the list element to fill next. It starts at 0, so the leftmost pair of hex
                // digits goes to element 0.
                uint j = 0;
                string valueTemp;

                // Each pass consumes two characters. An even-length string of 2 × Count characters
                // fills every element exactly once. An odd length makes Substring(0, 2) throw on
                // the last pass, and a longer string runs past the list and makes the indexer
                // throw.
                while (value.Length > 0)
                {
                    // Takes one byte as two hex characters. For "0102…", the first pass reads "01"
                    // and the second reads "02".
                    valueTemp = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // Writes into the existing list in place, so the list keeps its size. For
                    // example, "01" goes to element 0 as 1 and "02" goes to element 1 as 2.
                    cc.UserFields.AfhChannelMapList[(int)j] = Convert.ToUInt32(valueTemp, 16);
                    j++;
                }
            }
        }//public override void UpdatePacketFromFieldInfo(int index, string value)
    }
}
