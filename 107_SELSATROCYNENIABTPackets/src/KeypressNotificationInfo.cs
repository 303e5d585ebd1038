/*
 * Shows the keypress notification event as a device address and a notification type, and writes
 * hex edits back by list position. The constructor builds the list. Both update methods keep the
 * address first and the type second.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using SELSATRO.Framework;
    
    public class KeypressNotificationInfo : PacketInfoBase
    {
        public KeypressNotificationInfo(KeypressNotification packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
      
        #region Properties
        public override string Name
        {
            
            get
            { 
                return "Keypress Notification";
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
            KeypressNotification packet = (KeypressNotification)this.packet;
            // Clearing first makes a refresh a rebuild rather than an append.
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo(@"BD_ADDR", @"BD_ADDR of remote device involved in simple pairing process.",48, FormatValue(packet.UserFields.BdAddr, 48),@"", @"", @"", true, true, false, DataEntryMode.Hex));
            // The type is decoded through the shared KeypressNotificationTypeInfo table.
            this.fieldInfoList.Add(new PacketFieldInfo(@"Notification_Type", SELSATRO.CYNENIA.BT.Packets.KeypressNotificationTypeInfo.KeypressNotificationTypeToDescription(),8, FormatValue(packet.UserFields.NotificationType, 8),SELSATRO.CYNENIA.BT.Packets.KeypressNotificationTypeInfo.KeypressNotificationTypeToString(SELSATRO.CYNENIA.BT.Packets.KeypressNotificationTypeInfo.ValueToKeypressNotificationType(packet.UserFields.NotificationType)), @"", @"", true, false, false, DataEntryMode.Hex));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            KeypressNotification packet = (KeypressNotification)this.packet;
            // Position 0 is the address and 1 the type. Other indices change nothing.
            int fieldIndex = -1;
            
           fieldIndex++;
            // A 48-bit address needs ToUInt64. "001122334455" fits, and more than sixteen hex
            // digits overflow.
            if (index == fieldIndex) { packet.UserFields.BdAddr = System.Convert.ToUInt64(value, 16); return; }
            fieldIndex++;
            // The 8-bit type is parsed into a uint without a width check.
            if (index == fieldIndex) { packet.UserFields.NotificationType = System.Convert.ToUInt32(value, 16); return; }
        }
        #endregion
    }
}
