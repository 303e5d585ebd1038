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
    public class LeReadLocalP256PublicKeyInfo : SELSATRO.Framework.PacketInfoBase
    {
        /// <summary>
        /// This command has no user fields, so no rows are built.
        /// </summary>
        public LeReadLocalP256PublicKeyInfo(LeReadLocalP256PublicKey packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get { return "Le Read Local P256 Public Key"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        public override void UpdateFieldInfoFromPacket()
        {
            LeReadLocalP256PublicKey typedPacket = (LeReadLocalP256PublicKey)packet;
            // The list is left empty after clearing.
            fieldInfoList.Clear();
        }
        /// <summary>
        /// No rows exist, so there is no index to write and edits are ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    } // end class LeReadLocalP256PublicKeyInfo
} // end namespace SELSATRO.CYNENIA.BT.Packets
