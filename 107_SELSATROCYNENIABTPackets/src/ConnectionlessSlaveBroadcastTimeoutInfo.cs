/*
 * Shows the two fields of the Connectionless Slave Broadcast Timeout event, BD Address and
 * LT_ADDR, and writes edited hex strings back into the packet. The constructor builds the list.
 * UpdatePacketFromFieldInfo uses positions 0 and 1 in the same order.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ConnectionlessSlaveBroadcastTimeoutInfo : PacketInfoBase
    {
        public
            ConnectionlessSlaveBroadcastTimeoutInfo(ConnectionlessSlaveBroadcastTimeout packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }//public ConnectionlessSlaveBroadcastTimeoutInfo(ConnectionlessSlaveBroadcastTimeout packet)

        public override string Name { get { return "Connectionless Slave Broadcast Timeout"; } }
        public override string DisplayGroup { get { return "Link Control"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            ConnectionlessSlaveBroadcastTimeout cc = (ConnectionlessSlaveBroadcastTimeout)packet;

            fieldInfoList.Clear();

            // The 48-bit BD Address has a fixed description and no decoded text.
            fieldInfoList.Add(new PacketFieldInfo("BD Address", "BD_ADDR of the broadcasting master device.", 48,
                                                  FormatValue(cc.UserFields.BdAddress, 48, false), "",
                                                  "", "", true, true, false));
            // LT_ADDR is described and decoded through the lookup class nested in this packet's
            // user-fields wrapper, not through a shared table.
            fieldInfoList.Add(new PacketFieldInfo("LT_ADDR",
                                                  ConnectionlessSlaveBroadcastTimeout.UserFieldsWrapper.LtAddrInfo.
                                                      LtAddrToDescription(), 8,
                                                  FormatValue(cc.UserFields.LtAddr, 8, false),
                                                  ConnectionlessSlaveBroadcastTimeout.UserFieldsWrapper.LtAddrInfo.
                                                      LtAddrToString(
                                                          ConnectionlessSlaveBroadcastTimeout.UserFieldsWrapper.
                                                              LtAddrInfo.ValueToLtAddr(cc.UserFields.LtAddr)), "", "",
                                                  true, false, false));
        }//public override void UpdateFieldInfoFromPacket()

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ConnectionlessSlaveBroadcastTimeout cc = (ConnectionlessSlaveBroadcastTimeout)packet;

            // Position 0 sets BD Address through Convert.ToUInt64, since a 48-bit value does not
            // fit in a uint. Position 1 sets LT_ADDR. Any other index does nothing. Input is hex,
            // for example "07" stores 7.
            int i = -1;

            // BD Address
            if (index == ++i)
                cc.UserFields.BdAddress = Convert.ToUInt64(value, 16);

            // LT_ADDR
            else if (index == ++i)
                cc.UserFields.LtAddr = Convert.ToUInt32(value, 16);
        }//public override void UpdatePacketFromFieldInfo(int index, string value)
    }
}
