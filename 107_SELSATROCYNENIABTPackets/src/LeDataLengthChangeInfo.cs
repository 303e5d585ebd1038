using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    //********************************
    // Interface "Data" : 
    //********************************
    //	Data Name	Notes	Size	Value
    // Fixed Portion : 
    //	Format	Format of the data...can include is_last_fragment flag	8	 
    //	has_user_fields	Set indicates packet has user fields; clear just has header	8	Implicit
    //	Length	Payload length	32	 	 
    //	ack_number	Copy of SN - part of packet	32	 	 
    //	send_time	Time at which packet is sent from host	64	 	 
    //	receive_time	Time at which packet was received at host	64	 	 
    // User Field : 
    //	subevent_code	Subevent code for LE Data Length Change event	8	0x07	Static Value
    //	connection_handle	Connection_Handle to be used to identify a connection. Range:0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)	16	 	Variable
    //	max_tx_octets	The maximum number of payload octets in a Link Layer Data Channel PDU that the local Controller will send on this connection (connEffectiveMaxTxOctets defined in [Vol 6] Part B, Section 4.5.10). Range 0x001B-0x00FB (0x0000 - 0x001A and 0x00FC - 0xFFFF Reserved for future use)	16	 	Variable
    //	max_tx_time	The maximum time that the local Controller will take to send a Link Layer Data Channel PDU on this connection (connEffectiveMaxTxTime defined in [Vol 6] Part B, Section 4.5.10). Range 0x0148-0x4290 (all other values reserved for future use)	16	 	Variable
    //	max_rx_octets	The maximum number of payload octets in a Link Layer Data Channel PDU that the local Controller expects to receive on this connection (connEffectiveMaxRxOctets defined in [Vol 6] Part B, Section 4.5.10). Range 0x001B-0x00FB (0x0000 - 0x001A and 0x00FC - 0xFFFF Reserved for future use)	16	 	Variable
    //	max_rx_time	The maximum time that the local Controller expects to take to receive a Link Layer Data Channel PDU on this connection (connEffectiveMaxRxTime defined in [Vol 6] Part B, Section 4.5.10). Range 0x0148-0x4290 (all other values reserved for future use)	16	 	Variable
    public class LeDataLengthChangeInfo : SELSATRO.Framework.PacketInfoBase
    {
        /// <summary>
        /// Builds six rows at construction; Subevent_Code comes first so indexes start there.
        /// </summary>
        public LeDataLengthChangeInfo(LeDataLengthChange packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get { return "Le Data Length Change"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        public override void UpdateFieldInfoFromPacket()
        {
            LeDataLengthChange typedPacket = (LeDataLengthChange)packet;
            fieldInfoList.Clear();
                        // Subevent code is displayed only; it is flagged not settable and index 0
                        // throws on edit.
                        fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", "Subevent code for LE Data Length Change event", 8, FormatValue(typedPacket.UserFields.SubeventCode, 8, false), "", "", "", false, false, false, DataEntryMode.BINARY));
// The first editable row is index 1, one past where the command packets start their handle.
fieldInfoList.Add(new PacketFieldInfo("Connection Handle", "Connection_Handle to be used to identify a connection. Range:0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(typedPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.BINARY));
// Octet limits 001B to 00FB, that is 27 through 251; the same limits apply to Max_Rx_Octets.
fieldInfoList.Add(new PacketFieldInfo("Max_Tx_Octets", "The maximum number of payload octets in a Link Layer Data Channel PDU that the local Controller will send on this connection (connEffectiveMaxTxOctets defined in [Vol 6] Part B, Section 4.5.10). Range 0x001B-0x00FB (0x0000 - 0x001A and 0x00FC - 0xFFFF Reserved for future use)", 16, FormatValue(typedPacket.UserFields.MaxTxOctets, 16, false), "", "001B", "00FB", true, true, false, DataEntryMode.BINARY));
// Time limits 0148 to 4290, that is 328 through 17040 microseconds; the same limits apply to
// Max_Rx_Time.
fieldInfoList.Add(new PacketFieldInfo("Max_Tx_Time", "The maximum time that the local Controller will take to send a Link Layer Data Channel PDU on this connection (connEffectiveMaxTxTime defined in [Vol 6] Part B, Section 4.5.10). Range 0x0148-0x4290 (all other values reserved for future use)", 16, FormatValue(typedPacket.UserFields.MaxTxTime, 16, false), "", "0148", "4290", true, true, false, DataEntryMode.BINARY));
fieldInfoList.Add(new PacketFieldInfo("Max_Rx_Octets", "The maximum number of payload octets in a Link Layer Data Channel PDU that the local Controller expects to receive on this connection (connEffectiveMaxRxOctets defined in [Vol 6] Part B, Section 4.5.10). Range 0x001B-0x00FB (0x0000 - 0x001A and 0x00FC - 0xFFFF Reserved for future use)", 16, FormatValue(typedPacket.UserFields.MaxRxOctets, 16, false), "", "001B", "00FB", true, true, false, DataEntryMode.BINARY));
fieldInfoList.Add(new PacketFieldInfo("Max_Rx_Time", "The maximum time that the local Controller expects to take to receive a Link Layer Data Channel PDU on this connection (connEffectiveMaxRxTime defined in [Vol 6] Part B, Section 4.5.10). Range 0x0148-0x4290 (all other values reserved for future use)", 16, FormatValue(typedPacket.UserFields.MaxRxTime, 16, false), "", "0148", "4290", true, true, false, DataEntryMode.BINARY));

        }
        /// <summary>
        /// Row order and index order must stay aligned; tx rows come before rx rows in both.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        LeDataLengthChange typedPacket = (LeDataLengthChange)packet;
                        int i = -1;
// Index 0 is the subevent code, which refuses edits.
if (index == ++i) { throw new Exception("Tried to set non-settable field SubeventCode"); }
if (index == ++i) {  typedPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); return; }
if (index == ++i) {  typedPacket.UserFields.MaxTxOctets = Convert.ToUInt32(value, 16); return; }
if (index == ++i) {  typedPacket.UserFields.MaxTxTime = Convert.ToUInt32(value, 16); return; }
if (index == ++i) {  typedPacket.UserFields.MaxRxOctets = Convert.ToUInt32(value, 16); return; }
if (index == ++i) {  typedPacket.UserFields.MaxRxTime = Convert.ToUInt32(value, 16); return; }

        }
    } // end class LeDataLengthChangeInfo
} // end namespace SELSATRO.CYNENIA.BT.Packets
