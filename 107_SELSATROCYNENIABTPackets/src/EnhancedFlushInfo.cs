/*
 * Presents the enhanced flush command as two hex fields, handle and packet type, and writes edits
 * back by position. The constructor fills the list. UpdateFieldInfoFromPacket rebuilds it in the
 * order handle then packet type, and UpdatePacketFromFieldInfo counts positions in the same order.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using SELSATRO.Framework;
    
    public class EnhancedFlushInfo : PacketInfoBase
    {
        public EnhancedFlushInfo(EnhancedFlush packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
      
        #region Properties
        public override string Name
        {
            
            get
            { 
                return "Enhanced Flush";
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
            EnhancedFlush packet = (EnhancedFlush)this.packet;
            // Clearing stops a second refresh from doubling the list.
            this.fieldInfoList.Clear();
            // "0000" and "0EFF" mirror the range in the description text.
            this.fieldInfoList.Add(new PacketFieldInfo(@"Handle", @"Handle to be used to identify a connection. The Handle is a Connection Handle for a BR/EDR Controller and a Logical Link Handle for an AMP Controller. Range: 0x0000-0x0EFF.  Reserved for future use (0x0F00 - 0x0FFF)",16, FormatValue(packet.UserFields.Handle, 16),@"", @"0000", @"0EFF", true, true, false, DataEntryMode.Hex));
            // Packet type is 8 bits wide and decoded by the helper nested in EnhancedFlush's
            // UserFieldsWrapper.
            this.fieldInfoList.Add(new PacketFieldInfo(@"Packet_Type", EnhancedFlush.UserFieldsWrapper.PacketTypeInfo.PacketTypeToDescription(),8, FormatValue(packet.UserFields.PacketType, 8),EnhancedFlush.UserFieldsWrapper.PacketTypeInfo.PacketTypeToString(EnhancedFlush.UserFieldsWrapper.PacketTypeInfo.ValueToPacketType(packet.UserFields.PacketType)), @"", @"", true, false, false, DataEntryMode.Hex));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EnhancedFlush packet = (EnhancedFlush)this.packet;
            // Index 0 is the handle and index 1 the packet type, as added above. Any other index
            // leaves the packet as it was.
            int fieldIndex = -1;
            
           fieldIndex++;
            // "0EFF" parses to 3839. Larger hex values are not range-checked here.
            if (index == fieldIndex) { packet.UserFields.Handle = System.Convert.ToUInt32(value, 16); return; }
            fieldIndex++;
            if (index == fieldIndex) { packet.UserFields.PacketType = System.Convert.ToUInt32(value, 16); return; }
        }
        #endregion
    }
}
