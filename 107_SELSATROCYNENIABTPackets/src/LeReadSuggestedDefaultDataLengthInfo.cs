using SELSATRO.Framework;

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
    public class LeReadSuggestedDefaultDataLengthInfo : SELSATRO.Framework.PacketInfoBase
    {
        /// <summary>
        /// This command has no user fields, so the field list stays empty.
        /// </summary>
        public LeReadSuggestedDefaultDataLengthInfo(LeReadSuggestedDefaultDataLength packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get { return "Le Read Suggested Default Data Length"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        public override void UpdateFieldInfoFromPacket()
        {
            LeReadSuggestedDefaultDataLength typedPacket = (LeReadSuggestedDefaultDataLength)packet;
            // Clearing is all that is done; no rows are ever added for this packet.
            fieldInfoList.Clear();
        }
        /// <summary>
        /// With no rows there is no valid index, so every edit is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    } // end class LeReadSuggestedDefaultDataLengthInfo
} // end namespace SELSATRO.CYNENIA.BT.Packets
