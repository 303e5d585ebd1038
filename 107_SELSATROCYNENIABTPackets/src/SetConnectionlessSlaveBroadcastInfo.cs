/*
 * Shows the Set Connectionless Slave Broadcast command as seven field entries and writes edited
 * hex strings back into the packet. The constructor fills the list. UpdatePacketFromFieldInfo maps
 * a position to a field in this order: Enable, LT_ADDR, LPO_Allowed, Packet_Type, Interval_Min,
 * Interval_Max, CSB_supervisionTO. Enable and LT_ADDR are decoded by lookup classes nested in this
 * packet's user-fields wrapper. Packet_Type uses the shared ACL packet-type table.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SetConnectionlessSlaveBroadcastInfo : PacketInfoBase
    {
        public SetConnectionlessSlaveBroadcastInfo(SetConnectionlessSlaveBroadcast packet): base(packet)
        {
            // Populates the list immediately, so the seven entries are present from construction.
            UpdateFieldInfoFromPacket();
        }//public SetConnectionlessSlaveBroadcastInfo(SetConnectionlessSlaveBroadcast packet)

        public override string Name { get { return "Set Connectionless Slave Broadcast"; } }
        public override string DisplayGroup { get { return "Link Control"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            SetConnectionlessSlaveBroadcast cc = (SetConnectionlessSlaveBroadcast)packet;

            fieldInfoList.Clear();

            // Enable is shown as its raw 8-bit value together with the text its nested lookup
            // class returns for that value.
            fieldInfoList.Add(new PacketFieldInfo("Enable",
                                                  SetConnectionlessSlaveBroadcast.UserFieldsWrapper.EnableInfo.
                                                      EnableToDescription(), 8,
                                                  FormatValue(cc.UserFields.Enable, 8, false),
                                                  SetConnectionlessSlaveBroadcast.UserFieldsWrapper.EnableInfo.
                                                      EnableToString(
                                                          SetConnectionlessSlaveBroadcast.UserFieldsWrapper.EnableInfo.
                                                              ValueToEnable(cc.UserFields.Enable)), "", "", true, false,
                                                  false));
            fieldInfoList.Add(new PacketFieldInfo("LT_ADDR",
                                                  SetConnectionlessSlaveBroadcast.UserFieldsWrapper.LtAddrInfo.
                                                      LtAddrToDescription(), 8, FormatValue(cc.UserFields.LtAddr, 8, false),
                                                  SetConnectionlessSlaveBroadcast.UserFieldsWrapper.LtAddrInfo.
                                                      LtAddrToString(
                                                          SetConnectionlessSlaveBroadcast.UserFieldsWrapper.LtAddrInfo.
                                                              ValueToLtAddr(cc.UserFields.LtAddr)), "", "", true, false,
                                                  false));
            fieldInfoList.Add(new PacketFieldInfo("LPO_Allowed", "", 8,
                                                  FormatValue(cc.UserFields.LpoAllowed, 8, false), "",
                                                  "", "", true, false, false));
            // Packet_Type is 16 bits wide and is decoded through the ACL packet-type table, the
            // same one the receive-side view uses.
            fieldInfoList.Add(new PacketFieldInfo("Packet_Type", AclPacketTypeInfo.AclPacketTypeToDescription(), 16,
                                                  FormatValue(cc.UserFields.PacketType, 16, false),
                                                  AclPacketTypeInfo.AclPacketTypeToString(
                                                      AclPacketTypeInfo.ValueToAclPacketType(
                                                          cc.UserFields.PacketType)), "", "", true, true, false));
            // Interval_Min, Interval_Max and CSB_supervisionTO each carry the extra strings "0002"
            // and "FFFE". Both strings are even, which agrees with the even-only rule in their
            // descriptions.
            fieldInfoList.Add(new PacketFieldInfo("Interval_Min",
                                                  "Minimum interval between Connectionless Slave Broadcast packets in slots, Only even values are valid."
                                                  , 16, FormatValue(cc.UserFields.IntervalMin, 16, false), "", "0002",
                                                  "FFFE", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Interval_Max",
                                                  "Maximum interval between Connectionless Slave Broadcast packets in slots, Only even values are valid."
                                                  , 16, FormatValue(cc.UserFields.IntervalMax, 16, false), "", "0002",
                                                  "FFFE", true, true, false));
            // The supervision timeout is last, at position 6, so a field added after it must also
            // come last in the setter.
            fieldInfoList.Add(new PacketFieldInfo("CSB_supervisionTO",
                                                  "Duration in slots after which the BR/EDR Controller reports a Connectionless Slave Broadcast Timeout event if it is unable to transmit a Connectionless Slave Broadcast packet."
                                                  , 16, FormatValue(cc.UserFields.CsbSupervisionto, 16, false), "", "0002",
                                                  "FFFE", true, true, false));
        }//public override void UpdateFieldInfoFromPacket()
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetConnectionlessSlaveBroadcast cc = (SetConnectionlessSlaveBroadcast)packet;

            // Positions run 0 Enable, 1 LT_ADDR, 2 LPO_Allowed, 3 Packet_Type, 4 Interval_Min, 5
            // Interval_Max, 6 CSB_supervisionTO. An index of 7 or more changes nothing. Every
            // field is parsed as 32-bit hex, so "0010" for Interval_Min stores 16. The setter does
            // not check the even-only rule or the relation between minimum and maximum, and
            // non-hex text throws FormatException.
            int i = -1;

            // Enable
            if (index == ++i)
                cc.UserFields.Enable = Convert.ToUInt32(value, 16);

            // LT_ADDR
            else if (index == ++i)
                cc.UserFields.LtAddr = Convert.ToUInt32(value, 16);

            // LPO_Allowed
            else if (index == ++i)
                cc.UserFields.LpoAllowed = Convert.ToUInt32(value, 16);

            // Packet_Type
            else if (index == ++i)
                cc.UserFields.PacketType = Convert.ToUInt32(value, 16);

            // Interval_Min
            else if (index == ++i)
                cc.UserFields.IntervalMin = Convert.ToUInt32(value, 16);

            // Interval_Max
            else if (index == ++i)
                cc.UserFields.IntervalMax = Convert.ToUInt32(value, 16);

            // CSB_supervisionTO
            else if (index == ++i)
                cc.UserFields.CsbSupervisionto = Convert.ToUInt32(value, 16);
        }//public override void UpdatePacketFromFieldInfo(int index, string value)
    }
}
