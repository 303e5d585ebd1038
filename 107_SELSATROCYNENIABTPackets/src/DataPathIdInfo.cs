/*
 * Maps a numeric data path id to one of three enumeration fields, maps a field back to a number,
 * and renders fields and the whole value range as text. ValueToDataPathId sorts every uint into
 * Reserved (0x00 and 0xFF), Logical_Channel_Number (0x01 through 0xFE) or InvalidDataPathIdValue
 * (anything above 0xFF). DataPathIdToValue and DataPathIdToString then work only on that field, so
 * the channel number itself is not carried through them. DataPathIdToDescription lists the same
 * 256 values, each with the text DataPathIdToString gives for it. The class is static and has no
 * fields, so calls share no state and can come in any order. The three if-chains and the
 * description table repeat the same ranges and texts, and they agree only when all of them are
 * edited together.
 */
using System.Text;
using SELSATRO.Framework;
using SELSATRO.CYNENIA;

#pragma warning disable 1591        // Disable warning for Missing XML Comments
namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Logical channel id. The meaning of the logical channel is vendor specific.
    /// </summary>
    public static class DataPathIdInfo
    {
        /// <summary>
        /// This function converts a given uint value to the enumeration field.
        /// </summary>
        /// <param name="value">value to convert to enumeration field.</param>
        /// <returns>Enumeration field or DataPathIdEnum.InvalidDataPathIdValue.</returns>
        public static DataPathIdEnum ValueToDataPathId(uint value)
        {
            // The method tests the value against each literal from 0x00 upward and returns at the
            // first one that is equal, so a value v up to 0xFF costs v + 1 comparisons: 0x2A
            // matches on the 43rd test and yields Logical_Channel_Number. Both ends of the byte
            // range, 0x00 and 0xFF, yield Reserved, and every value between them yields
            // Logical_Channel_Number. The parameter is a uint, so there is nothing below zero. The
            // value 0x100 and anything larger fail all 256 tests and reach the final else, which
            // returns InvalidDataPathIdValue, the only result that marks the input as outside 0x00
            // to 0xFF.
            if ((value) == 0x00){ return DataPathIdEnum.Reserved; }
            else
            if ((value) == 0x01){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x02){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x03){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x04){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x05){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x06){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x07){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x08){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x09){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x0A){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x0B){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x0C){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x0D){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x0E){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x0F){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x10){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x11){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x12){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x13){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x14){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x15){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x16){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x17){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x18){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x19){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x1A){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x1B){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x1C){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x1D){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x1E){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x1F){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x20){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x21){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x22){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x23){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x24){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x25){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x26){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x27){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x28){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x29){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x2A){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x2B){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x2C){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x2D){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x2E){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x2F){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x30){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x31){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x32){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x33){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x34){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x35){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x36){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x37){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x38){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x39){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x3A){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x3B){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x3C){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x3D){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x3E){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x3F){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x40){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x41){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x42){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x43){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x44){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x45){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x46){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x47){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x48){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x49){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x4A){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x4B){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x4C){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x4D){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x4E){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x4F){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x50){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x51){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x52){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x53){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x54){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x55){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x56){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x57){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x58){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x59){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x5A){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x5B){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x5C){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x5D){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x5E){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x5F){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x60){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x61){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x62){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x63){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x64){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x65){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x66){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x67){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x68){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x69){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x6A){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x6B){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x6C){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x6D){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x6E){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x6F){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x70){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x71){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x72){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x73){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x74){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x75){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x76){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x77){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x78){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x79){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x7A){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x7B){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x7C){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x7D){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x7E){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x7F){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x80){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x81){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x82){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x83){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x84){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x85){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x86){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x87){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x88){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x89){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x8A){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x8B){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x8C){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x8D){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x8E){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x8F){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x90){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x91){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x92){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x93){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x94){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x95){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x96){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x97){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x98){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x99){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x9A){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x9B){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x9C){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x9D){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x9E){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0x9F){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xA0){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xA1){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xA2){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xA3){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xA4){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xA5){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xA6){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xA7){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xA8){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xA9){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xAA){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xAB){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xAC){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xAD){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xAE){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xAF){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xB0){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xB1){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xB2){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xB3){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xB4){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xB5){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xB6){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xB7){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xB8){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xB9){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xBA){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xBB){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xBC){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xBD){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xBE){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xBF){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xC0){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xC1){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xC2){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xC3){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xC4){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xC5){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xC6){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xC7){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xC8){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xC9){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xCA){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xCB){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xCC){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xCD){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xCE){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xCF){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xD0){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xD1){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xD2){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xD3){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xD4){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xD5){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xD6){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xD7){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xD8){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xD9){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xDA){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xDB){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xDC){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xDD){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xDE){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xDF){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xE0){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xE1){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xE2){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xE3){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xE4){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xE5){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xE6){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xE7){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xE8){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xE9){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xEA){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xEB){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xEC){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xED){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xEE){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xEF){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xF0){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xF1){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xF2){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xF3){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xF4){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xF5){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xF6){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xF7){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xF8){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xF9){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xFA){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xFB){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xFC){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xFD){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xFE){ return DataPathIdEnum.Logical_Channel_Number; }
            else
            if ((value) == 0xFF){ return DataPathIdEnum.Reserved; }
            else{ return DataPathIdEnum.InvalidDataPathIdValue; };
        }

        /// <summary>
        /// This function converts a given DataPathIdEnum enumeration field to the underlying value.
        /// </summary>
        /// <param name="enumItem">The enumeration value to convert.</param>
        /// <returns>uint equivalent of enumeration field or uint.MaxValue if missing.</returns>
        public static uint DataPathIdToValue(DataPathIdEnum enumItem)
        {
            // The method tests the field against each branch in order and returns the constant of
            // the first branch that matches. Reserved is caught by the first test and gives 0x00,
            // and Logical_Channel_Number is caught by the second and gives 0x01. Any other field,
            // such as InvalidDataPathIdValue, falls to the else and gives uint.MaxValue. Traced
            // from a raw value, 0x80 becomes Logical_Channel_Number and comes back as 0x01, and
            // 0xFF becomes Reserved and comes back as 0x00, so a caller that needs the exact
            // number must keep the original uint. Passing uint.MaxValue on to ValueToDataPathId
            // yields InvalidDataPathIdValue, because it is above 0xFF.
            if (enumItem == DataPathIdEnum.Reserved) { return (0x00); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x01); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x02); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x03); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x04); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x05); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x06); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x07); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x08); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x09); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x0A); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x0B); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x0C); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x0D); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x0E); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x0F); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x10); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x11); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x12); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x13); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x14); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x15); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x16); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x17); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x18); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x19); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x1A); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x1B); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x1C); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x1D); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x1E); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x1F); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x20); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x21); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x22); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x23); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x24); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x25); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x26); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x27); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x28); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x29); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x2A); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x2B); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x2C); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x2D); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x2E); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x2F); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x30); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x31); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x32); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x33); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x34); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x35); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x36); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x37); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x38); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x39); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x3A); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x3B); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x3C); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x3D); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x3E); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x3F); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x40); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x41); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x42); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x43); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x44); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x45); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x46); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x47); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x48); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x49); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x4A); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x4B); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x4C); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x4D); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x4E); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x4F); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x50); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x51); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x52); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x53); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x54); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x55); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x56); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x57); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x58); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x59); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x5A); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x5B); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x5C); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x5D); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x5E); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x5F); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x60); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x61); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x62); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x63); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x64); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x65); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x66); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x67); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x68); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x69); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x6A); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x6B); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x6C); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x6D); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x6E); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x6F); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x70); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x71); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x72); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x73); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x74); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x75); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x76); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x77); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x78); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x79); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x7A); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x7B); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x7C); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x7D); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x7E); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x7F); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x80); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x81); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x82); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x83); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x84); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x85); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x86); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x87); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x88); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x89); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x8A); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x8B); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x8C); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x8D); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x8E); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x8F); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x90); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x91); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x92); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x93); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x94); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x95); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x96); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x97); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x98); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x99); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x9A); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x9B); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x9C); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x9D); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x9E); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0x9F); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xA0); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xA1); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xA2); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xA3); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xA4); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xA5); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xA6); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xA7); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xA8); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xA9); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xAA); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xAB); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xAC); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xAD); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xAE); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xAF); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xB0); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xB1); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xB2); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xB3); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xB4); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xB5); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xB6); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xB7); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xB8); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xB9); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xBA); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xBB); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xBC); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xBD); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xBE); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xBF); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xC0); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xC1); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xC2); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xC3); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xC4); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xC5); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xC6); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xC7); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xC8); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xC9); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xCA); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xCB); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xCC); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xCD); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xCE); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xCF); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xD0); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xD1); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xD2); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xD3); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xD4); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xD5); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xD6); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xD7); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xD8); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xD9); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xDA); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xDB); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xDC); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xDD); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xDE); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xDF); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xE0); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xE1); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xE2); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xE3); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xE4); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xE5); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xE6); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xE7); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xE8); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xE9); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xEA); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xEB); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xEC); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xED); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xEE); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xEF); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xF0); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xF1); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xF2); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xF3); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xF4); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xF5); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xF6); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xF7); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xF8); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xF9); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xFA); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xFB); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xFC); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xFD); }
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) { return (0xFE); }
            else if (enumItem == DataPathIdEnum.Reserved) { return (0xFF); }
            else{ return (uint.MaxValue); };
        }

        /// <summary>
        /// Returns a string description of the given enumeration value.
        /// </summary>
        /// <param name="enumItem">The enumeration value to convert to a string.</param>
        /// <returns>string description of the given enumeration value.</returns>
        public static string DataPathIdToString(DataPathIdEnum enumItem)
        {
            // The text is chosen by the same first-match order as in DataPathIdToValue: Reserved
            // gives "Reserved", Logical_Channel_Number gives the vendor-specific sentence, and any
            // other field, InvalidDataPathIdValue included, gives "Invalid DataPathId Value". The
            // input is a field, not a number, so the text is the same for channel 0x01 and for
            // channel 0xFE; to show which channel a value names, the caller has to print the uint
            // next to it. Chained with ValueToDataPathId, 0x00 and 0xFF both print "Reserved", and
            // 0x1FF prints the invalid text. That invalid text has no row in
            // DataPathIdToDescription, which stops at 0xFF.
            if (enumItem == DataPathIdEnum.Reserved) {return ("Reserved");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Logical_Channel_Number) {return ("The meaning of the logical channel is vendor specific.");}
            else if (enumItem == DataPathIdEnum.Reserved) {return ("Reserved");}
            else{return("Invalid DataPathId Value");};
        }

        /// <summary>
        /// Returns a string that describes all possible values and their enumeration string.
        /// </summary>
        /// <returns>string description of the all values of this enumeration.</returns>        
        public static string DataPathIdToDescription()
        {
         // Each call builds a new StringBuilder and fills it with one row per value from 0x00 to
         // 0xFF: 256 rows in ascending order, so the row for value v is row v + 1, and nothing is
         // cached between calls. Each row is a label, then " = ", then the same text
         // DataPathIdToString returns for ValueToDataPathId of that value, and AppendLine ends it
         // with Environment.NewLine. Without line breaks the rows hold 15508 characters. With the
         // breaks the result is 15764 characters where the newline is one character and 16020
         // where it is two.
         var desc = new StringBuilder();
         // Zero is written as 0x0, not 0x00. Labels carry no leading zero, so values below 0x10
         // get one hex digit and the rest get two, and a search for the padded form 0x00 used in
         // ValueToDataPathId will not find this row. ValueToDataPathId(0x00) gives Reserved, and
         // DataPathIdToString turns that into "Reserved", the text here.
         // DataPathIdToValue(Reserved) gives back 0x00, so this is one of the two labels whose
         // value survives a round trip through the enumeration. The row is 14 characters before
         // its line break.
         desc.AppendLine("0x0 = Reserved");
         // This is the first row of the vendor-specific range, which runs through 0xFE and holds
         // 254 rows. ValueToDataPathId(0x01) needs two comparisons and gives
         // Logical_Channel_Number, and DataPathIdToValue of that field gives 0x01. Apart from 0x0,
         // this is the only label whose value comes back unchanged after going to the enumeration
         // and back. The row is 60 characters before its line break: six for "0x1 = " and 54 for
         // the sentence.
         desc.AppendLine("0x1 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x2 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x3 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x4 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x5 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x6 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x7 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x8 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x9 = The meaning of the logical channel is vendor specific.");
         // Letter digits are written in upper case, 0xA here and not 0xa, matching the case of the
         // literals in the if-chains, so a case-sensitive search for a lower-case label finds no
         // row. The value is 10, so this is the eleventh row. ValueToDataPathId reaches its branch
         // on the eleventh comparison and returns Logical_Channel_Number, whose text is the
         // sentence written here.
         desc.AppendLine("0xA = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xB = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xC = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xD = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xE = The meaning of the logical channel is vendor specific.");
         // 0xF, value 15, is the last one-digit label and the sixteenth row. From the next row on,
         // labels have two hex digits, so each vendor row grows from 60 to 61 characters before
         // its line break. The fifteen one-digit vendor rows, 0x1 through 0xF, account for 900 of
         // the 15508 characters of row text.
         desc.AppendLine("0xF = The meaning of the logical channel is vendor specific.");
         // 0x10, value 16, starts the two-digit labels. It is the seventeenth row, found at
         // zero-based index 16 when the result is split on line breaks. Every row from here to
         // 0xFE is "0x", two upper-case digits, " = " and the 54-character sentence, 61 characters
         // in all. There are 239 such rows, giving 14579 characters.
         desc.AppendLine("0x10 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x11 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x12 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x13 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x14 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x15 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x16 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x17 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x18 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x19 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x1A = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x1B = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x1C = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x1D = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x1E = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x1F = The meaning of the logical channel is vendor specific.");
         // 0x20 is value 32 and the 33rd row. Its text follows from the branch in
         // ValueToDataPathId that tests 0x20 and returns Logical_Channel_Number, together with the
         // Logical_Channel_Number branch in DataPathIdToString. If the sentence is changed in only
         // one of the three places, this row no longer matches what DataPathIdToString returns for
         // the same value.
         desc.AppendLine("0x20 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x21 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x22 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x23 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x24 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x25 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x26 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x27 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x28 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x29 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x2A = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x2B = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x2C = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x2D = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x2E = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x2F = The meaning of the logical channel is vendor specific.");
         // 0x30 is value 48 and the 49th row. ValueToDataPathId makes 49 comparisons to classify
         // 0x30. The count grows by one per value and reaches 256 both for 0xFF and for every
         // value above it, since those fail all 256 tests before the else.
         desc.AppendLine("0x30 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x31 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x32 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x33 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x34 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x35 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x36 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x37 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x38 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x39 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x3A = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x3B = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x3C = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x3D = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x3E = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x3F = The meaning of the logical channel is vendor specific.");
         // 0x40 is value 64 and the 65th row. The 64 rows before it cover 0x00 through 0x3F, a
         // quarter of the byte range. Splitting a row at the first " = " gives the label and the
         // text, because neither the vendor sentence nor "Reserved" contains that separator.
         desc.AppendLine("0x40 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x41 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x42 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x43 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x44 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x45 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x46 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x47 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x48 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x49 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x4A = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x4B = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x4C = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x4D = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x4E = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x4F = The meaning of the logical channel is vendor specific.");
         // 0x50 is value 80 and the 81st row. A value read from this row stays 0x50 only while the
         // uint itself is kept. ValueToDataPathId(0x50) gives Logical_Channel_Number, and
         // DataPathIdToValue of that field gives 0x01, so the label is lost once only the field is
         // passed on.
         desc.AppendLine("0x50 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x51 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x52 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x53 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x54 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x55 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x56 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x57 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x58 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x59 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x5A = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x5B = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x5C = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x5D = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x5E = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x5F = The meaning of the logical channel is vendor specific.");
         // AppendLine ends this row, like every other, with Environment.NewLine. That is "\r\n" on
         // Windows and "\n" on Linux and macOS, so a reader that splits only on '\n' leaves a
         // trailing '\r' on each text under Windows. 0x60 is value 96 and the 97th row.
         desc.AppendLine("0x60 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x61 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x62 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x63 = The meaning of the logical channel is vendor specific.");
         // 0x64 is value 100 in decimal and the 101st row. Labels are hex only, so a decimal 100
         // has to be converted to 0x64 before it can be found here.
         desc.AppendLine("0x64 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x65 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x66 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x67 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x68 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x69 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x6A = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x6B = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x6C = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x6D = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x6E = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x6F = The meaning of the logical channel is vendor specific.");
         // 0x70 is value 112 and the 113th row. Rows are appended in strictly ascending order with
         // no gaps. That is what lets a reader index the split result by value: the piece at index
         // 0x70 is this row.
         desc.AppendLine("0x70 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x71 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x72 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x73 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x74 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x75 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x76 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x77 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x78 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x79 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x7A = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x7B = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x7C = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x7D = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x7E = The meaning of the logical channel is vendor specific.");
         // 0x7F, value 127, is the last value with the top bit of a byte clear. The input to
         // ValueToDataPathId is a uint, so nothing changes at the step to 0x80, and both rows
         // carry the vendor sentence.
         desc.AppendLine("0x7F = The meaning of the logical channel is vendor specific.");
         // 0x80, value 128, begins the second half of the table: 128 rows come before it, and 128
         // follow counting this one. ValueToDataPathId matches it on the 129th comparison, one
         // past 0x7F, and returns the same field.
         desc.AppendLine("0x80 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x81 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x82 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x83 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x84 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x85 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x86 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x87 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x88 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x89 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x8A = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x8B = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x8C = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x8D = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x8E = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x8F = The meaning of the logical channel is vendor specific.");
         // 0x90 is value 144 and the 145th row. As a check on the totals, the rows 0x0 through
         // 0x8F hold 14 + 15 × 60 + 128 × 61 = 8722 characters before line breaks. The remaining
         // 112 rows add the rest of the 15508.
         desc.AppendLine("0x90 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x91 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x92 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x93 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x94 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x95 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x96 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x97 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x98 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x99 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x9A = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x9B = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x9C = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x9D = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x9E = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0x9F = The meaning of the logical channel is vendor specific.");
         // 0xA0, value 160 and the 161st row, is the first label whose high digit is a letter.
         // From here on, labels can have letters in both positions, always upper case, as in 0xAA
         // ten rows further down.
         desc.AppendLine("0xA0 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xA1 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xA2 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xA3 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xA4 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xA5 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xA6 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xA7 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xA8 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xA9 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xAA = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xAB = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xAC = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xAD = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xAE = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xAF = The meaning of the logical channel is vendor specific.");
         // 0xB0 is value 176 and the 177th row. ValueToDataPathId reaches the 0xB0 test after 176
         // failed ones. The value is not masked to its low byte, so 0x1B0 does not land here: it
         // is above 0xFF, comes out as InvalidDataPathIdValue and has no row in this table.
         desc.AppendLine("0xB0 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xB1 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xB2 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xB3 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xB4 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xB5 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xB6 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xB7 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xB8 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xB9 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xBA = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xBB = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xBC = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xBD = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xBE = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xBF = The meaning of the logical channel is vendor specific.");
         // 0xC0 is value 192 and the 193rd row, three quarters of the way through. The method
         // takes no arguments and reads no state, so every call on one platform returns equal
         // text; the only thing that varies between platforms is the form of the line break.
         desc.AppendLine("0xC0 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xC1 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xC2 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xC3 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xC4 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xC5 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xC6 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xC7 = The meaning of the logical channel is vendor specific.");
         // 0xC8 is value 200 and the 201st row. No text contains a line break of its own, so each
         // value takes exactly one row. Splitting the result on line breaks gives the 256 rows
         // plus one empty piece after the final break.
         desc.AppendLine("0xC8 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xC9 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xCA = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xCB = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xCC = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xCD = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xCE = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xCF = The meaning of the logical channel is vendor specific.");
         // 0xD0 is value 208 and the 209th row. The label can be read back as a number by dropping
         // the "0x" prefix and parsing the rest as hex: "D0" gives 208.
         desc.AppendLine("0xD0 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xD1 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xD2 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xD3 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xD4 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xD5 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xD6 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xD7 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xD8 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xD9 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xDA = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xDB = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xDC = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xDD = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xDE = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xDF = The meaning of the logical channel is vendor specific.");
         // 0xE0 is value 224 and the 225th row. Only 31 rows follow it. Thirty of them, 0xE1
         // through 0xFE, are vendor rows, and the last, 0xFF, is Reserved.
         desc.AppendLine("0xE0 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xE1 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xE2 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xE3 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xE4 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xE5 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xE6 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xE7 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xE8 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xE9 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xEA = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xEB = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xEC = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xED = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xEE = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xEF = The meaning of the logical channel is vendor specific.");
         // 0xF0, value 240, opens the last block of sixteen. 0xF0 through 0xFE are fifteen vendor
         // rows, and 0xFF closes the block with Reserved, so this block differs from the others
         // only in its final row.
         desc.AppendLine("0xF0 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xF1 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xF2 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xF3 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xF4 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xF5 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xF6 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xF7 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xF8 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xF9 = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xFA = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xFB = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xFC = The meaning of the logical channel is vendor specific.");
         desc.AppendLine("0xFD = The meaning of the logical channel is vendor specific.");
         // 0xFE, value 254, is the last vendor row: the 254th row with this sentence and the 255th
         // row overall. ValueToDataPathId classifies it on the 255th comparison, and
         // DataPathIdToValue turns its field back into 0x01.
         desc.AppendLine("0xFE = The meaning of the logical channel is vendor specific.");
         // 0xFF mirrors 0x0. ValueToDataPathId gives Reserved for it, so the text here is
         // "Reserved". Going back through DataPathIdToValue yields 0x00, not 0xFF, because the
         // Reserved test that returns 0x00 comes first. This 0xFF is a real value in the table and
         // is distinct from the uint.MaxValue that DataPathIdToValue returns for an unmatched
         // field. The row is 15 characters before its break.
         desc.AppendLine("0xFF = Reserved");
         // ToString copies the whole buffer into one string. The last row keeps its line break, so
         // the result ends with a newline, and splitting it on line breaks gives 257 pieces, the
         // last one empty. No row covers InvalidDataPathIdValue or any value above 0xFF, so the
         // text lists only the values ValueToDataPathId maps to Reserved or
         // Logical_Channel_Number. The string "Invalid DataPathId Value" appears only in
         // DataPathIdToString.
         return(desc.ToString());
        }
    }
}
#pragma warning restore 1591
