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
    //	suggested_max_tx_octets	The Host's suggested value for the Controller's maximum transmitted packet size to be used for new connections - connInitialMaxTxOctets. Range 0x001B-0x00FB (0x0000 - 0x001A and 0x00FC - 0xFFFF Reserved for future use)	16	 	Variable
    //	suggested_max_tx_time	The Host's suggested value for the Controller's maximum packet transmission time to be used for new connections - connInitialMaxTxTime. Range: 0x0148-0x4290 (all other values reserved for future use)	16	 	Variable
    public class LeWriteSuggestedDefaultDataLengthInfo : SELSATRO.Framework.PacketInfoBase
    {
        /// <summary>
        /// Builds the two editable rows at construction.
        /// </summary>
        public LeWriteSuggestedDefaultDataLengthInfo(LeWriteSuggestedDefaultDataLength packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get { return "Le Write Suggested Default Data Length"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        public override void UpdateFieldInfoFromPacket()
        {
            LeWriteSuggestedDefaultDataLength typedPacket = (LeWriteSuggestedDefaultDataLength)packet;
            fieldInfoList.Clear();
                        // Row 0 is octets and row 1 is time; the edit method relies on this order.
                        fieldInfoList.Add(new PacketFieldInfo("Suggested_Max_Tx_Octets", "The Host's suggested value for the Controller's maximum transmitted packet size to be used for new connections - connInitialMaxTxOctets. Range 0x001B-0x00FB (0x0000 - 0x001A and 0x00FC - 0xFFFF Reserved for future use)", 16, FormatValue(typedPacket.UserFields.SuggestedMaxTxOctets, 16, false), "", "001B", "00FB", true, true, false, DataEntryMode.BINARY));
fieldInfoList.Add(new PacketFieldInfo("Suggested_Max_Tx_Time", "The Host's suggested value for the Controller's maximum packet transmission time to be used for new connections - connInitialMaxTxTime. Range: 0x0148-0x4290 (all other values reserved for future use)", 16, FormatValue(typedPacket.UserFields.SuggestedMaxTxTime, 16, false), "", "0148", "4290", true, true, false, DataEntryMode.BINARY));

        }
        /// <summary>
        /// A hex string such as "00FB" is stored as 251; the displayed limits are not checked.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        LeWriteSuggestedDefaultDataLength typedPacket = (LeWriteSuggestedDefaultDataLength)packet;
                        int i = -1;
if (index == ++i) {  typedPacket.UserFields.SuggestedMaxTxOctets = Convert.ToUInt32(value, 16); return; }
if (index == ++i) {  typedPacket.UserFields.SuggestedMaxTxTime = Convert.ToUInt32(value, 16); return; }

        }
    } // end class LeWriteSuggestedDefaultDataLengthInfo
} // end namespace SELSATRO.CYNENIA.BT.Packets
