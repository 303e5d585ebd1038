/*
 * Exposes this indication event's sub-opcode as a single read-only entry.
 * UpdatePacketFromFieldInfo throws for index 0 and does nothing for any other index.
 */
using System;
using SELSATRO.Framework;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class Mep23IndicationEventInfo : PacketInfoBase
    {
        //------------
        public Mep23IndicationEventInfo(Mep23IndicationEvent packet)
        : base((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        //------------
        public override string Name
        {
            get
            {
                return "Mep23 Indication Event";
            }
        }

        //------------
        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        } 
        

        //------------
        public override void UpdateFieldInfoFromPacket()
        {
            Mep23IndicationEvent pkt = (Mep23IndicationEvent)packet;
            
            // Clearing first keeps the list at exactly one entry across rebuilds.
            fieldInfoList.Clear();

            // This entry is 8-bit and not editable, and neither a description nor decoded text is
            // supplied.
            fieldInfoList.Add(new PacketFieldInfo("Sub_Opcode", "", 8, FormatValue(pkt.UserFields.SubOpcode, 8), "", "", "", false, false, false, DataEntryMode.Byte));
         }

         //---------
         public override void UpdatePacketFromFieldInfo(int index, String value)
         {
            Mep23IndicationEvent pkt = (Mep23IndicationEvent)packet;

            // Starting at -1 makes the one test compare index with 0.
            int i = -1;

            if (index == ++i)
            {
                // SubOpcode - Settable = false
		        throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }
}
