/*
 * Presents the send-keypress-notification command as a device address and a notification type, and
 * applies hex edits back to the packet. The constructor fills the list immediately.
 * UpdatePacketFromFieldInfo counts positions in the same address-then-type order used to build it.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using SELSATRO.Framework;
    
    public class SendKeypressNotificationInfo : PacketInfoBase
    {
        public SendKeypressNotificationInfo(SendKeypressNotification packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
      
        #region Properties
        public override string Name
        {
            
            get
            { 
                return "Send Keypress Notification";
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
            SendKeypressNotification packet = (SendKeypressNotification)this.packet;
            // Clearing lets the list be rebuilt after the packet changes, without duplicate
            // entries.
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo(@"BD_ADDR", @"BD_ADDR of remote device involved in simple pairing process.",48, FormatValue(packet.UserFields.BdAddr, 48),@"", @"", @"", true, true, false, DataEntryMode.Hex));
            // The notification type's name and description come from KeypressNotificationTypeInfo.
            this.fieldInfoList.Add(new PacketFieldInfo(@"Notification_Type", SELSATRO.CYNENIA.BT.Packets.KeypressNotificationTypeInfo.KeypressNotificationTypeToDescription(),8, FormatValue(packet.UserFields.NotificationType, 8),SELSATRO.CYNENIA.BT.Packets.KeypressNotificationTypeInfo.KeypressNotificationTypeToString(SELSATRO.CYNENIA.BT.Packets.KeypressNotificationTypeInfo.ValueToKeypressNotificationType(packet.UserFields.NotificationType)), @"", @"", true, false, false, DataEntryMode.Hex));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SendKeypressNotification packet = (SendKeypressNotification)this.packet;
            // Index 0 maps to the address and 1 to the type. Anything else returns with no change.
            int fieldIndex = -1;
            
           fieldIndex++;
            // ToUInt64 is needed because the 48-bit address exceeds a uint. Twelve hex digits
            // always fit.
            if (index == fieldIndex) { packet.UserFields.BdAddr = System.Convert.ToUInt64(value, 16); return; }
            fieldIndex++;
            if (index == fieldIndex) { packet.UserFields.NotificationType = System.Convert.ToUInt32(value, 16); return; }
        }
        #endregion
    }
}
