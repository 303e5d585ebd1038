/*
 * Translates the keypress notification type field between its number, a
 * KeypressNotificationTypeEnum member and human-readable text. ValueToKeypressNotificationType
 * decodes the five passkey entry events and the reserved band, and KeypressNotificationTypeToValue
 * encodes a member. The two string methods render one member or the whole code table. Unlike most
 * of the other converters here, its labels use spaces instead of underscores.
 */
using System;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class KeypressNotificationTypeInfo
    {
        public static KeypressNotificationTypeEnum ValueToKeypressNotificationType(uint value)
        {
            // Codes 0 through 4 each name a step of passkey entry, from started to completed. 5
            // through 255 fall into Reserved_for_future_use, and anything above returns the
            // invalid member. For example, 3 decodes to Passkey_cleared.
            if (value == 0)//0x0
                return KeypressNotificationTypeEnum.Passkey_entry_started;
            else if (value == 1)//0x1
                return KeypressNotificationTypeEnum.Passkey_digit_entered;
            else if (value == 2)//0x2
                return KeypressNotificationTypeEnum.Passkey_digit_erased;
            else if (value == 3)//0x3
                return KeypressNotificationTypeEnum.Passkey_cleared;
            else if (value == 4)//0x4
                return KeypressNotificationTypeEnum.Passkey_entry_completed;
            else if (value >= 5 && value <= 255)///0x5-0xFF
                return KeypressNotificationTypeEnum.Reserved_for_future_use;
            else
                return KeypressNotificationTypeEnum.InvalidKeypressNotificationTypeValue;
        }//end of function

        public static uint KeypressNotificationTypeToValue(KeypressNotificationTypeEnum enumItem)
        {
            // Reserved_for_future_use encodes as 5, the start of its band, so a read code of 0x40
            // is written back as 5. The invalid member and unknown ones give UInt32.MaxValue.
            if (enumItem == KeypressNotificationTypeEnum.Passkey_entry_started)
                return 0;//0x0
            else if (enumItem == KeypressNotificationTypeEnum.Passkey_digit_entered)
                return 1;//0x1
            else if (enumItem == KeypressNotificationTypeEnum.Passkey_digit_erased)
                return 2;//0x2
            else if (enumItem == KeypressNotificationTypeEnum.Passkey_cleared)
                return 3;//0x3
            else if (enumItem == KeypressNotificationTypeEnum.Passkey_entry_completed)
                return 4;//0x4
            else if (enumItem == KeypressNotificationTypeEnum.Reserved_for_future_use)
                return 5;//0x5-0xFF
            else
                return UInt32.MaxValue;
        }//end of function

        public static string KeypressNotificationTypeToString(KeypressNotificationTypeEnum enumItem)
        {
            // Returns space-separated phrases rather than the member names, matching the wording
            // of the description legend.
            if (enumItem == KeypressNotificationTypeEnum.Passkey_entry_started)
                return "Passkey entry started";
            else if (enumItem == KeypressNotificationTypeEnum.Passkey_digit_entered)
                return "Passkey digit entered";
            else if (enumItem == KeypressNotificationTypeEnum.Passkey_digit_erased)
                return "Passkey digit erased";
            else if (enumItem == KeypressNotificationTypeEnum.Passkey_cleared)
                return "Passkey cleared";
            else if (enumItem == KeypressNotificationTypeEnum.Passkey_entry_completed)
                return "Passkey entry completed";
            else if (enumItem == KeypressNotificationTypeEnum.Reserved_for_future_use)
                return "Reserved for future use";
            else
                return "Invalid KeypressNotificationType Value";
        }//end of function

        public static string KeypressNotificationTypeToDescription()
        {
            // Lists one line per code, ending with the 0x5-0xFF reserved range, and AppendLine
            // ends each line with a newline.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("0x0 = Passkey entry started");
            sb.AppendLine("0x1 = Passkey digit entered");
            sb.AppendLine("0x2 = Passkey digit erased");
            sb.AppendLine("0x3 = Passkey cleared");
            sb.AppendLine("0x4 = Passkey entry completed");
            sb.AppendLine("0x5-0xFF = Reserved for future use");
            return sb.ToString();
        }//end of function
    }
}
