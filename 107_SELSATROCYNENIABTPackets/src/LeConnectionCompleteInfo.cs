/*
 * Turns an LE Connection Complete event into ten ordered, described fields and writes edited
 * hexadecimal text back into the matching packet field. The constructor fills the list at once.
 * UpdateFieldInfoFromPacket rebuilds it in the order subevent code, status, handle, role, peer
 * address type, peer address, interval, latency, timeout and clock accuracy.
 * UpdatePacketFromFieldInfo uses the same order as indices 0 to 9, so the two lists must stay
 * aligned.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeConnectionCompleteInfo : PacketInfoBase
    {
        public LeConnectionCompleteInfo(LeConnectionComplete packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Connection Complete"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeConnectionComplete theData = (LeConnectionComplete)packet;

            fieldInfoList.Clear();

            // The subevent code passes false, false and cannot be edited; its setter branch
            // throws.
            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", "Subevent code for LE Connection Complete event", 8, FormatValue(theData.UserFields.SubeventCode, 8), "", "", "", false, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(theData.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(theData.UserFields.Status)), "", "", true));
            // "0000" and "0EFF" stop just below the 0x0F00 to 0x0FFF block that the description
            // calls reserved.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection between two Bluetooth devices. The Connection_Handle is used as an identifier for transmitting and receiving data. (0x0F00 - 0x0FFF Reserved for future use).", 16, FormatValue(theData.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Role", RoleInfo.RoleToDescription(), 8, FormatValue(theData.UserFields.Role, 8), RoleInfo.RoleToString(RoleInfo.ValueToRole(theData.UserFields.Role)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Peer_Address_Type", LeConnectionComplete.UserFieldsWrapper.PeerAddressTypeInfo.PeerAddressTypeToDescription(), 8, FormatValue(theData.UserFields.PeerAddressType, 8), LeConnectionComplete.UserFieldsWrapper.PeerAddressTypeInfo.PeerAddressTypeToString(LeConnectionComplete.UserFieldsWrapper.PeerAddressTypeInfo.ValueToPeerAddressType(theData.UserFields.PeerAddressType)), "", "", true));
            // The address is 48 bits wide, which is why its setter parses into a 64-bit value.
            fieldInfoList.Add(new PacketFieldInfo("Peer_Address", "Public Device Address or Random Device Address of the peer device", 48, FormatValue(theData.UserFields.PeerAddress, 48), "", "", "", true, true));
            // The value counts 1.25 ms units. 0x0006 (6) gives 7.5 ms and 0x0C80 (3200) gives 4000
            // ms, matching the strings "0006" and "0C80".
            fieldInfoList.Add(new PacketFieldInfo("Conn_Interval", "Connection interval used on this connection. Range: 0x0006 to 0x0C80, Time = N * 1.25 msec, Time Range: 7.5 msec to 4000 msec", 16, FormatValue(theData.UserFields.ConnInterval, 16), ValueTimes1p25MsecExpression.ValueTimes1p25MsecToString(theData.UserFields.ConnInterval), "0006", "0C80", true, true));
            // 0x01F3 is 499 connection events, the top of the latency range given here.
            fieldInfoList.Add(new PacketFieldInfo("Conn_Latency", "Slave latency for the connection in number of connection events", 16, FormatValue(theData.UserFields.ConnLatency, 16), "", "0000", "01F3", true, true));
            // The value counts 10 ms units. 0x000A (10) gives 100 ms and 0x0C80 (3200) gives 32000
            // ms, which is 32 seconds.
            fieldInfoList.Add(new PacketFieldInfo("Supervision_Timeout", "Connection supervision timeout. Range: 0x000A to 0x0C80, Time = N * 10 msec, Time Range: 100 msec to 32 seconds", 16, FormatValue(theData.UserFields.SupervisionTimeout, 16), ValueTimes10MsecExpression.ValueTimes10MsecToString(theData.UserFields.SupervisionTimeout), "000A", "0C80", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Master_Clock_Accuracy", ClockAccuracyInfo.ClockAccuracyToDescription(), 8, FormatValue(theData.UserFields.MasterClockAccuracy, 8), ClockAccuracyInfo.ClockAccuracyToString(ClockAccuracyInfo.ValueToClockAccuracy(theData.UserFields.MasterClockAccuracy)), "", "", true));
        }

        /// <summary>
        /// Every value is parsed as hexadecimal. A number too large for its target type makes
        /// Convert throw OverflowException. Indices above 9 fall through and change nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeConnectionComplete theData = (LeConnectionComplete)packet;
            
            if (index == 0)
            {
                // Position 0 is read-only, so a caller editing it receives an exception.
                throw new Exception("Tried to set non-settable field SubeventCode");
            }
            else if (index == 1)
            {
                theData.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == 2)
            {
                theData.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == 3)
            {
                theData.UserFields.Role = Convert.ToUInt32(value, 16);
            }
            else if (index == 4)
            {
                theData.UserFields.PeerAddressType = Convert.ToUInt32(value, 16);
            }
            else if (index == 5)
            {
                // ToUInt64 is needed because a 48-bit address such as FFFFFFFFFFFF exceeds the
                // UInt32 range.
                theData.UserFields.PeerAddress = Convert.ToUInt64(value, 16);
            }
            else if (index == 6)
            {
                theData.UserFields.ConnInterval = Convert.ToUInt32(value, 16);
            }
            else if (index == 7)
            {
                theData.UserFields.ConnLatency = Convert.ToUInt32(value, 16);
            }
            else if (index == 8)
            {
                theData.UserFields.SupervisionTimeout = Convert.ToUInt32(value, 16);
            }
            else if (index == 9)
            {
                theData.UserFields.MasterClockAccuracy = Convert.ToUInt32(value, 16);
            }
        }
    }
}
