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
    //	Reason	Reason that the connection parameter request was rejected. See BT Specification Error Codes for a list of error codes and descriptions	8	 	Variable
    public class LeRemoteConnectionParameterRequestNegativeReplyInfo : SELSATRO.Framework.PacketInfoBase
    {
        /// <summary>
        /// The field list is built at construction so the view has rows before any edit.
        /// </summary>
        public LeRemoteConnectionParameterRequestNegativeReplyInfo(LeRemoteConnectionParameterRequestNegativeReply packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get { return "Le Remote Connection Parameter Request Negative Reply"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        public override void UpdateFieldInfoFromPacket()
        {
            LeRemoteConnectionParameterRequestNegativeReply typedPacket = (LeRemoteConnectionParameterRequestNegativeReply)packet;
            fieldInfoList.Clear();
                        // Rows 0 and 1 here must stay in the same order as the branches in
                        // UpdatePacketFromFieldInfo.
                        fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(typedPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.BINARY));
// Reason has no lookup text and no limits, so any 8-bit value is shown as raw hex.
fieldInfoList.Add(new PacketFieldInfo("Reason", "Reason that the connection parameter request was rejected. See BT Specification Error Codes for a list of error codes and descriptions", 8, FormatValue(typedPacket.UserFields.Reason, 8, false), "", "", "", true, false, false, DataEntryMode.BINARY));

        }
        /// <summary>
        /// Value is parsed as hexadecimal; a malformed string makes Convert.ToUInt32 throw before
        /// the packet changes.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        LeRemoteConnectionParameterRequestNegativeReply typedPacket = (LeRemoteConnectionParameterRequestNegativeReply)packet;
                        int i = -1;
// The range 0000 to 0EFF is only displayed; a larger parsed value is still stored.
if (index == ++i) {  typedPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); return; }
if (index == ++i) {  typedPacket.UserFields.Reason = Convert.ToUInt32(value, 16); return; }

        }
    } // end class LeRemoteConnectionParameterRequestNegativeReplyInfo
} // end namespace SELSATRO.CYNENIA.BT.Packets
