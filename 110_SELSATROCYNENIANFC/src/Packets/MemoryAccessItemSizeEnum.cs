using System;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    /*
     * Definition of Memory Access Item Size
     *  0 ITEM_SIZE_8_BITS
     *  1 ITEM_SIZE_16_BITS
     *  2 ITEM_SIZE_32_BITS
     *  3 RFU
     *  4 InvalidMemoryAccessItemSizeValue
     *      Invalid enum value.
     */
    public enum MemoryAccessItemSizeEnum
    {
        /// <summary>
        /// Item widths 8, 16 and 32 bits have ordinals 0, 1 and 2, so the byte width is 1 shifted
        /// left by the ordinal.
        /// </summary>
        ITEM_SIZE_8_BITS,
        ITEM_SIZE_16_BITS,
        ITEM_SIZE_32_BITS,
        RFU,
        /// <summary>
        /// This is the sentinel for unmappable sizes.
        /// </summary>
        InvalidMemoryAccessItemSizeValue
    }
}
