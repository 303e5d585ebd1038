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
    //	Connection_Handle	Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)	16	 	Variable
    //	TxOctets	Preferred maximum number of payload octets that the local Controller should include in a single Link Layer Data Channel PDU. Range: 0x001B-0x00FB. Reserved for future use (0x0000 - 0x001A and 0x00FC - 0xFFFF)	16	 	Variable
    //	TxTime	Preferred maximum number of microseconds that the local Controller should use to transmit a single Link Layer Data Channel PDU. Range: 0x0148-0x4290 (all other values reserved for future use)	16	 	Variable
    public class LeSetDataLengthInfo : SELSATRO.Framework.PacketInfoBase
    {
        /// <summary>
        /// Field rows are created in the constructor so the packet is immediately editable.
        /// </summary>
        public LeSetDataLengthInfo(LeSetDataLength packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get { return "Le Set Data Length"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        public override void UpdateFieldInfoFromPacket()
        {
            LeSetDataLength typedPacket = (LeSetDataLength)packet;
            fieldInfoList.Clear();
                        fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(typedPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.BINARY));
// TxOctets limits 001B to 00FB allow 27 through 251 octets.
fieldInfoList.Add(new PacketFieldInfo("TxOctets", "Preferred maximum number of payload octets that the local Controller should include in a single Link Layer Data Channel PDU. Range: 0x001B-0x00FB. Reserved for future use (0x0000 - 0x001A and 0x00FC - 0xFFFF)", 16, FormatValue(typedPacket.UserFields.Txoctets, 16, false), "", "001B", "00FB", true, true, false, DataEntryMode.BINARY));
// TxTime limits 0148 to 4290 allow 328 through 17040 microseconds.
fieldInfoList.Add(new PacketFieldInfo("TxTime", "Preferred maximum number of microseconds that the local Controller should use to transmit a single Link Layer Data Channel PDU. Range: 0x0148-0x4290 (all other values reserved for future use)", 16, FormatValue(typedPacket.UserFields.Txtime, 16, false), "", "0148", "4290", true, true, false, DataEntryMode.BINARY));

        }
        /// <summary>
        /// Edits arrive as hex text; index order must match the three rows built above.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        LeSetDataLength typedPacket = (LeSetDataLength)packet;
                        int i = -1;
if (index == ++i) {  typedPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); return; }
// Range limits are not applied on write, so an out-of-range value still reaches the packet.
if (index == ++i) {  typedPacket.UserFields.Txoctets = Convert.ToUInt32(value, 16); return; }
if (index == ++i) {  typedPacket.UserFields.Txtime = Convert.ToUInt32(value, 16); return; }

        }
    } // end class LeSetDataLengthInfo
} // end namespace SELSATRO.CYNENIA.BT.Packets
