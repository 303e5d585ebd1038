/*
 * Shows the page-2 event mask as one 64-bit hex field and writes an edit back into the packet. The
 * constructor builds the single-entry list, and UpdatePacketFromFieldInfo handles only position 0.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using SELSATRO.Framework;
    
    public class SetEventMaskPage2Info : PacketInfoBase
    {
        public SetEventMaskPage2Info(SetEventMaskPage2 packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
      
        #region Properties
        public override string Name
        {
            
            get
            { 
                return "Set Event Mask Page 2";
            }
        }

       public override string DisplayGroup
        {
            
            get
            { 
                return @"Host Control and Baseband";
            }
        }

        #endregion
        
        #region Methods
        
        public override void UpdateFieldInfoFromPacket()
        {
            SetEventMaskPage2 packet = (SetEventMaskPage2)this.packet;
            this.fieldInfoList.Clear();
            // The mask is decoded by the helper nested in SetEventMaskPage2's UserFieldsWrapper.
            this.fieldInfoList.Add(new PacketFieldInfo(@"Event_Mask_Page_2", SetEventMaskPage2.UserFieldsWrapper.EventMaskPage2Info.EventMaskPage2ToDescription(),64, FormatValue(packet.UserFields.EventMaskPage2, 64),SetEventMaskPage2.UserFieldsWrapper.EventMaskPage2Info.EventMaskPage2ToString(SetEventMaskPage2.UserFieldsWrapper.EventMaskPage2Info.ValueToEventMaskPage2(packet.UserFields.EventMaskPage2)), @"", @"", true, true, false, DataEntryMode.Hex));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetEventMaskPage2 packet = (SetEventMaskPage2)this.packet;
            // Only index 0 matches. Other indices leave the mask unchanged.
            int fieldIndex = -1;
            
           fieldIndex++;
            // A 64-bit mask fills a ulong exactly. "FFFFFFFFFFFFFFFF" sets every bit, and a
            // seventeenth hex digit makes Convert overflow.
            if (index == fieldIndex) { packet.UserFields.EventMaskPage2 = System.Convert.ToUInt64(value, 16); return; }
        }
        #endregion
    }
}
