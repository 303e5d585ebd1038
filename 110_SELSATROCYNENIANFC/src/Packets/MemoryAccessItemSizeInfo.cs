/*
 * Translates a memory access item size code into an enum member and back, and gives display text.
 * Codes 0x0-0x2 select 8-, 16- or 32-bit items and 0x3 decodes as RFU. Any larger number gives the
 * invalid member, and a member without a case encodes as uint.MaxValue.
 */
using System.Text;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    public static class MemoryAccessItemSizeInfo
    {
        /// <summary>
        /// Unlike the tag decoder, numbers from 0x4 up are not folded into RFU; for example 0x4
        /// gives InvalidMemoryAccessItemSizeValue.
        /// </summary>
        public static MemoryAccessItemSizeEnum ValueToMemoryAccessItemSize(uint value)
        {
            // MemoryAccessItemSize values
            switch (value)
            {
                case 0x0:   return MemoryAccessItemSizeEnum.ITEM_SIZE_8_BITS;                   
                case 0x1:   return MemoryAccessItemSizeEnum.ITEM_SIZE_16_BITS;                
                case 0x2:   return MemoryAccessItemSizeEnum.ITEM_SIZE_32_BITS;                
                case 0x3:   return MemoryAccessItemSizeEnum.RFU;           
            }

            return MemoryAccessItemSizeEnum.InvalidMemoryAccessItemSizeValue;
        }

        public static uint MemoryAccessItemSizeToValue(MemoryAccessItemSizeEnum enumItem)
        {
            switch (enumItem)
            {
                case MemoryAccessItemSizeEnum.ITEM_SIZE_8_BITS:                return 0x0;
                case MemoryAccessItemSizeEnum.ITEM_SIZE_16_BITS:               return 0x1;
                case MemoryAccessItemSizeEnum.ITEM_SIZE_32_BITS:               return 0x2;
                // RFU stands for one number here, so it round-trips exactly: 0x3 decodes to RFU,
                // which encodes as 0x3.
                case MemoryAccessItemSizeEnum.RFU:                             return 0x3;
            }

            // uint.MaxValue has no case in the decoder, so it decodes back to the invalid member.
            return uint.MaxValue;
        }

        public static string MemoryAccessItemSizeToString(MemoryAccessItemSizeEnum enumItem)
        {
            switch (enumItem)
            {
                case     MemoryAccessItemSizeEnum.ITEM_SIZE_8_BITS :                return"8 bits (byte)";
                case     MemoryAccessItemSizeEnum.ITEM_SIZE_16_BITS :               return"16 bits (byte)";
                case     MemoryAccessItemSizeEnum.ITEM_SIZE_32_BITS :               return"32 bits (byte)";
                case     MemoryAccessItemSizeEnum.RFU :                             return"RFU";
            }

            return "Invalid MemoryAccessItemSize Value";
        } 

        public static string MemoryAccessItemSizeToDescription() 
        {
             StringBuilder FriendlyItem = new StringBuilder();
            FriendlyItem.AppendLine("0x0 = 8 bits (byte)");
            FriendlyItem.AppendLine("0x1 = 16 bits (byte)");
            FriendlyItem.AppendLine("0x2 = 32 bits (byte)");
            FriendlyItem.AppendLine("0x3 = RFU");
            return FriendlyItem.ToString();
        }
    }
}
