/*
 * Converts between raw data path codes and IsoDataPathIdEnum, and turns either one enum item or
 * the whole code table into readable text. ValueToIsoDataPathId runs a chain of equality tests
 * over 0 to 255. Zero gives HCI and 255 gives Disabled. Every code from 1 to 254 collapses into
 * the one Logical_Channel_Number item, and anything above 255 gives InvalidIsoDataPathIdValue.
 * IsoDataPathIdToValue and IsoDataPathIdToString go the other way, from one enum item to one
 * number or one text, and fall back to uint.MaxValue or a fixed invalid text.
 * IsoDataPathIdToDescription takes no input and lists all 256 codes with the same wording
 * IsoDataPathIdToString uses; the class keeps no state, so the methods can be called in any order.
 */
using System;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    //.FileInfo : IsoDataPathId_Class.cs

    /// <summary>
    /// IsoDataPathId 
    /// </summary>
    public static class IsoDataPathIdInfo
    {
        
        //.Region Methods to Convert Values and Enum Names.

        public static IsoDataPathIdEnum ValueToIsoDataPathId(uint value)
        {
            //.Type:Value; Base10Value:0; Base16Value:0x0 
            if(value == 0)
            {
                // Zero is the only input that produces HCI. A uint cannot be negative, so nothing
                // below this case needs handling. The chain tests values in rising order and each
                // test is an exact equality, so the tests never overlap and reordering them would
                // change how long a lookup takes but not which item comes back.
                return IsoDataPathIdEnum.HCI;
            }    
            //.Type:Value; Base10Value:1; Base16Value:0x1 
            if(value == 1)
            {
                // One is the lowest code of the 1 to 254 block that all map to
                // Logical_Channel_Number. IsoDataPathIdToValue turns that item back into 1, so 1
                // is the only channel code in the block that survives a round trip unchanged.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:2; Base16Value:0x2 
            if(value == 2)
            {
                // Trace for code 2: this branch returns Logical_Channel_Number, and
                // IsoDataPathIdToValue then gives 1, not 2. The enum item holds no channel number,
                // so a caller that needs the exact channel must keep the raw code alongside the
                // enum result.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:3; Base16Value:0x3 
            if(value == 3)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:4; Base16Value:0x4 
            if(value == 4)
            {
                // Each branch returns at once, so no later test runs once a code has matched. Code
                // 4 costs five comparisons (0 through 4), and a code's position in this chain sets
                // how many tests run before it is found.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:5; Base16Value:0x5 
            if(value == 5)
            {
                // This result matches every neighbour in the 1 to 254 block. If only one branch
                // here were edited to return another item, that code would stop agreeing with
                // IsoDataPathIdToString and with the shared description line for its code in
                // IsoDataPathIdToDescription.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:6; Base16Value:0x6 
            if(value == 6)
            {
                // To give a code inside 1 to 254 its own meaning, four places must change
                // together: its branch in this chain, the matching check in IsoDataPathIdToValue,
                // the text in IsoDataPathIdToString and its line in IsoDataPathIdToDescription.
                // The methods share no table, so nothing keeps them in step on its own.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:7; Base16Value:0x7 
            if(value == 7)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:8; Base16Value:0x8 
            if(value == 8)
            {
                // Code 8 follows the same path as every other channel code: the equality test
                // matches, the shared item is returned, and the channel number is dropped. Both
                // HCI and Disabled lie outside this block, at its two ends.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:9; Base16Value:0x9 
            if(value == 9)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:10; Base16Value:0xA 
            if(value == 10)
            {
                // Ten appears as 0xA in IsoDataPathIdToDescription. That output uses upper-case
                // hex digits without zero padding, so this code reads "0xA" and not "0x0A".
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:11; Base16Value:0xB 
            if(value == 11)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:12; Base16Value:0xC 
            if(value == 12)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:13; Base16Value:0xD 
            if(value == 13)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:14; Base16Value:0xE 
            if(value == 14)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:15; Base16Value:0xF 
            if(value == 15)
            {
                // Fifteen is the last code written with a single hex digit. From 16 onward the
                // description lines use two digits, such as 0x10, which makes their prefix one
                // character longer.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:16; Base16Value:0x10 
            if(value == 16)
            {
                // Sixteen, 0x10, is the first two-digit code. Its result is still the shared
                // channel item, so the change in digit count affects only the description text and
                // not the mapping.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:17; Base16Value:0x11 
            if(value == 17)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:18; Base16Value:0x12 
            if(value == 18)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:19; Base16Value:0x13 
            if(value == 19)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:20; Base16Value:0x14 
            if(value == 20)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:21; Base16Value:0x15 
            if(value == 21)
            {
                // Code 21 costs 22 comparisons to reach. Because the input is uint, a caller
                // holding an int must cast it first; a negative int cast to uint becomes a very
                // large value, which passes every test here and ends at the invalid result.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:22; Base16Value:0x16 
            if(value == 22)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:23; Base16Value:0x17 
            if(value == 23)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:24; Base16Value:0x18 
            if(value == 24)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:25; Base16Value:0x19 
            if(value == 25)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:26; Base16Value:0x1A 
            if(value == 26)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:27; Base16Value:0x1B 
            if(value == 27)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:28; Base16Value:0x1C 
            if(value == 28)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:29; Base16Value:0x1D 
            if(value == 29)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:30; Base16Value:0x1E 
            if(value == 30)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:31; Base16Value:0x1F 
            if(value == 31)
            {
                // Code 31 is 0x1F. Like every entry in the block it leads to the one item that
                // IsoDataPathIdToString renders as the vendor-specific sentence, so all 254
                // channel codes print the same text there.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:32; Base16Value:0x20 
            if(value == 32)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:33; Base16Value:0x21 
            if(value == 33)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:34; Base16Value:0x22 
            if(value == 34)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:35; Base16Value:0x23 
            if(value == 35)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:36; Base16Value:0x24 
            if(value == 36)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:37; Base16Value:0x25 
            if(value == 37)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:38; Base16Value:0x26 
            if(value == 38)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:39; Base16Value:0x27 
            if(value == 39)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:40; Base16Value:0x28 
            if(value == 40)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:41; Base16Value:0x29 
            if(value == 41)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:42; Base16Value:0x2A 
            if(value == 42)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:43; Base16Value:0x2B 
            if(value == 43)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:44; Base16Value:0x2C 
            if(value == 44)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:45; Base16Value:0x2D 
            if(value == 45)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:46; Base16Value:0x2E 
            if(value == 46)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:47; Base16Value:0x2F 
            if(value == 47)
            {
                // Code 47 is handled exactly like code 1. The enum carries no number that could
                // tell the two apart afterwards, so any logic that must treat channel 47
                // differently from channel 1 has to work on the raw code before calling this
                // method.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:48; Base16Value:0x30 
            if(value == 48)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:49; Base16Value:0x31 
            if(value == 49)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:50; Base16Value:0x32 
            if(value == 50)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:51; Base16Value:0x33 
            if(value == 51)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:52; Base16Value:0x34 
            if(value == 52)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:53; Base16Value:0x35 
            if(value == 53)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:54; Base16Value:0x36 
            if(value == 54)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:55; Base16Value:0x37 
            if(value == 55)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:56; Base16Value:0x38 
            if(value == 56)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:57; Base16Value:0x39 
            if(value == 57)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:58; Base16Value:0x3A 
            if(value == 58)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:59; Base16Value:0x3B 
            if(value == 59)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:60; Base16Value:0x3C 
            if(value == 60)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:61; Base16Value:0x3D 
            if(value == 61)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:62; Base16Value:0x3E 
            if(value == 62)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:63; Base16Value:0x3F 
            if(value == 63)
            {
                // Code 63 is 0x3F, the last value that fits in six bits. Nothing in this chain
                // masks or shifts the input, so each code is matched only by its exact numeric
                // value.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:64; Base16Value:0x40 
            if(value == 64)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:65; Base16Value:0x41 
            if(value == 65)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:66; Base16Value:0x42 
            if(value == 66)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:67; Base16Value:0x43 
            if(value == 67)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:68; Base16Value:0x44 
            if(value == 68)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:69; Base16Value:0x45 
            if(value == 69)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:70; Base16Value:0x46 
            if(value == 70)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:71; Base16Value:0x47 
            if(value == 71)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:72; Base16Value:0x48 
            if(value == 72)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:73; Base16Value:0x49 
            if(value == 73)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:74; Base16Value:0x4A 
            if(value == 74)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:75; Base16Value:0x4B 
            if(value == 75)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:76; Base16Value:0x4C 
            if(value == 76)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:77; Base16Value:0x4D 
            if(value == 77)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:78; Base16Value:0x4E 
            if(value == 78)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:79; Base16Value:0x4F 
            if(value == 79)
            {
                // Code 79 needs 80 comparisons. The cost of a lookup grows with the code, from one
                // comparison for zero up to 256 for a code that matches nothing.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:80; Base16Value:0x50 
            if(value == 80)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:81; Base16Value:0x51 
            if(value == 81)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:82; Base16Value:0x52 
            if(value == 82)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:83; Base16Value:0x53 
            if(value == 83)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:84; Base16Value:0x54 
            if(value == 84)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:85; Base16Value:0x55 
            if(value == 85)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:86; Base16Value:0x56 
            if(value == 86)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:87; Base16Value:0x57 
            if(value == 87)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:88; Base16Value:0x58 
            if(value == 88)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:89; Base16Value:0x59 
            if(value == 89)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:90; Base16Value:0x5A 
            if(value == 90)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:91; Base16Value:0x5B 
            if(value == 91)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:92; Base16Value:0x5C 
            if(value == 92)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:93; Base16Value:0x5D 
            if(value == 93)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:94; Base16Value:0x5E 
            if(value == 94)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:95; Base16Value:0x5F 
            if(value == 95)
            {
                // Code 95, 0x5F, takes the same shared result as every code before it back to 1.
                // Because the output for the whole block is identical, a test that checks any
                // single code here also covers the behaviour of all the others in 1 to 254.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:96; Base16Value:0x60 
            if(value == 96)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:97; Base16Value:0x61 
            if(value == 97)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:98; Base16Value:0x62 
            if(value == 98)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:99; Base16Value:0x63 
            if(value == 99)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:100; Base16Value:0x64 
            if(value == 100)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:101; Base16Value:0x65 
            if(value == 101)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:102; Base16Value:0x66 
            if(value == 102)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:103; Base16Value:0x67 
            if(value == 103)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:104; Base16Value:0x68 
            if(value == 104)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:105; Base16Value:0x69 
            if(value == 105)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:106; Base16Value:0x6A 
            if(value == 106)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:107; Base16Value:0x6B 
            if(value == 107)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:108; Base16Value:0x6C 
            if(value == 108)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:109; Base16Value:0x6D 
            if(value == 109)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:110; Base16Value:0x6E 
            if(value == 110)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:111; Base16Value:0x6F 
            if(value == 111)
            {
                // Code 111 sits in the middle of the block. Sent back through IsoDataPathIdToValue
                // it becomes 1, and ValueToIsoDataPathId(1) returns this same item, so the enum
                // value stays stable across repeated conversions even though the number does not.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:112; Base16Value:0x70 
            if(value == 112)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:113; Base16Value:0x71 
            if(value == 113)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:114; Base16Value:0x72 
            if(value == 114)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:115; Base16Value:0x73 
            if(value == 115)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:116; Base16Value:0x74 
            if(value == 116)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:117; Base16Value:0x75 
            if(value == 117)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:118; Base16Value:0x76 
            if(value == 118)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:119; Base16Value:0x77 
            if(value == 119)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:120; Base16Value:0x78 
            if(value == 120)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:121; Base16Value:0x79 
            if(value == 121)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:122; Base16Value:0x7A 
            if(value == 122)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:123; Base16Value:0x7B 
            if(value == 123)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:124; Base16Value:0x7C 
            if(value == 124)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:125; Base16Value:0x7D 
            if(value == 125)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:126; Base16Value:0x7E 
            if(value == 126)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:127; Base16Value:0x7F 
            if(value == 127)
            {
                // Code 127, 0x7F, is the highest value with the top bit of a byte clear. The
                // channel block continues unbroken past it, so the mapping does not depend on that
                // bit.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:128; Base16Value:0x80 
            if(value == 128)
            {
                // Code 128, 0x80, is the first with the top bit set. If a caller widens a signed
                // byte holding this bit pattern straight to uint, the value arrives as a large
                // number and falls through to the invalid result instead of landing here, so the
                // byte must be read as unsigned before it is passed in.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:129; Base16Value:0x81 
            if(value == 129)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:130; Base16Value:0x82 
            if(value == 130)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:131; Base16Value:0x83 
            if(value == 131)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:132; Base16Value:0x84 
            if(value == 132)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:133; Base16Value:0x85 
            if(value == 133)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:134; Base16Value:0x86 
            if(value == 134)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:135; Base16Value:0x87 
            if(value == 135)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:136; Base16Value:0x88 
            if(value == 136)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:137; Base16Value:0x89 
            if(value == 137)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:138; Base16Value:0x8A 
            if(value == 138)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:139; Base16Value:0x8B 
            if(value == 139)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:140; Base16Value:0x8C 
            if(value == 140)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:141; Base16Value:0x8D 
            if(value == 141)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:142; Base16Value:0x8E 
            if(value == 142)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:143; Base16Value:0x8F 
            if(value == 143)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:144; Base16Value:0x90 
            if(value == 144)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:145; Base16Value:0x91 
            if(value == 145)
            {
                // Code 145 maps to the shared channel item like its neighbours. Values from 1 to
                // 254 never reach the HCI, Disabled or invalid results, whatever their bit
                // pattern.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:146; Base16Value:0x92 
            if(value == 146)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:147; Base16Value:0x93 
            if(value == 147)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:148; Base16Value:0x94 
            if(value == 148)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:149; Base16Value:0x95 
            if(value == 149)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:150; Base16Value:0x96 
            if(value == 150)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:151; Base16Value:0x97 
            if(value == 151)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:152; Base16Value:0x98 
            if(value == 152)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:153; Base16Value:0x99 
            if(value == 153)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:154; Base16Value:0x9A 
            if(value == 154)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:155; Base16Value:0x9B 
            if(value == 155)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:156; Base16Value:0x9C 
            if(value == 156)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:157; Base16Value:0x9D 
            if(value == 157)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:158; Base16Value:0x9E 
            if(value == 158)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:159; Base16Value:0x9F 
            if(value == 159)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:160; Base16Value:0xA0 
            if(value == 160)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:161; Base16Value:0xA1 
            if(value == 161)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:162; Base16Value:0xA2 
            if(value == 162)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:163; Base16Value:0xA3 
            if(value == 163)
            {
                // Code 163, 0xA3, is written with upper-case letters in the comment above and in
                // the description output, matching the "X" hex style used throughout this class.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:164; Base16Value:0xA4 
            if(value == 164)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:165; Base16Value:0xA5 
            if(value == 165)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:166; Base16Value:0xA6 
            if(value == 166)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:167; Base16Value:0xA7 
            if(value == 167)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:168; Base16Value:0xA8 
            if(value == 168)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:169; Base16Value:0xA9 
            if(value == 169)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:170; Base16Value:0xAA 
            if(value == 170)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:171; Base16Value:0xAB 
            if(value == 171)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:172; Base16Value:0xAC 
            if(value == 172)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:173; Base16Value:0xAD 
            if(value == 173)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:174; Base16Value:0xAE 
            if(value == 174)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:175; Base16Value:0xAF 
            if(value == 175)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:176; Base16Value:0xB0 
            if(value == 176)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:177; Base16Value:0xB1 
            if(value == 177)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:178; Base16Value:0xB2 
            if(value == 178)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:179; Base16Value:0xB3 
            if(value == 179)
            {
                // Code 179 needs 180 comparisons. All of the block's branches are repeated
                // equality tests, so any edit made to one of them must be copied to the rest for
                // the block to keep a single meaning.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:180; Base16Value:0xB4 
            if(value == 180)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:181; Base16Value:0xB5 
            if(value == 181)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:182; Base16Value:0xB6 
            if(value == 182)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:183; Base16Value:0xB7 
            if(value == 183)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:184; Base16Value:0xB8 
            if(value == 184)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:185; Base16Value:0xB9 
            if(value == 185)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:186; Base16Value:0xBA 
            if(value == 186)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:187; Base16Value:0xBB 
            if(value == 187)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:188; Base16Value:0xBC 
            if(value == 188)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:189; Base16Value:0xBD 
            if(value == 189)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:190; Base16Value:0xBE 
            if(value == 190)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:191; Base16Value:0xBF 
            if(value == 191)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:192; Base16Value:0xC0 
            if(value == 192)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:193; Base16Value:0xC1 
            if(value == 193)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:194; Base16Value:0xC2 
            if(value == 194)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:195; Base16Value:0xC3 
            if(value == 195)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:196; Base16Value:0xC4 
            if(value == 196)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:197; Base16Value:0xC5 
            if(value == 197)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:198; Base16Value:0xC6 
            if(value == 198)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:199; Base16Value:0xC7 
            if(value == 199)
            {
                // Code 199 maps to Logical_Channel_Number, and IsoDataPathIdToString for that item
                // returns the vendor-specific sentence, not the words "Logical Channel Number".
                // Text shown to users therefore comes from that sentence.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:200; Base16Value:0xC8 
            if(value == 200)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:201; Base16Value:0xC9 
            if(value == 201)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:202; Base16Value:0xCA 
            if(value == 202)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:203; Base16Value:0xCB 
            if(value == 203)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:204; Base16Value:0xCC 
            if(value == 204)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:205; Base16Value:0xCD 
            if(value == 205)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:206; Base16Value:0xCE 
            if(value == 206)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:207; Base16Value:0xCF 
            if(value == 207)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:208; Base16Value:0xD0 
            if(value == 208)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:209; Base16Value:0xD1 
            if(value == 209)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:210; Base16Value:0xD2 
            if(value == 210)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:211; Base16Value:0xD3 
            if(value == 211)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:212; Base16Value:0xD4 
            if(value == 212)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:213; Base16Value:0xD5 
            if(value == 213)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:214; Base16Value:0xD6 
            if(value == 214)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:215; Base16Value:0xD7 
            if(value == 215)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:216; Base16Value:0xD8 
            if(value == 216)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:217; Base16Value:0xD9 
            if(value == 217)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:218; Base16Value:0xDA 
            if(value == 218)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:219; Base16Value:0xDB 
            if(value == 219)
            {
                // Code 219, 0xDB, still belongs to the channel block. The block ends only at 254,
                // one below the Disabled code, so no value in 1 to 254 is left without a match.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:220; Base16Value:0xDC 
            if(value == 220)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:221; Base16Value:0xDD 
            if(value == 221)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:222; Base16Value:0xDE 
            if(value == 222)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:223; Base16Value:0xDF 
            if(value == 223)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:224; Base16Value:0xE0 
            if(value == 224)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:225; Base16Value:0xE1 
            if(value == 225)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:226; Base16Value:0xE2 
            if(value == 226)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:227; Base16Value:0xE3 
            if(value == 227)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:228; Base16Value:0xE4 
            if(value == 228)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:229; Base16Value:0xE5 
            if(value == 229)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:230; Base16Value:0xE6 
            if(value == 230)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:231; Base16Value:0xE7 
            if(value == 231)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:232; Base16Value:0xE8 
            if(value == 232)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:233; Base16Value:0xE9 
            if(value == 233)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:234; Base16Value:0xEA 
            if(value == 234)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:235; Base16Value:0xEB 
            if(value == 235)
            {
                // Code 235 behaves like every other channel code: the enum result is the same and
                // the raw number is not kept, so 235 and 1 give identical results from both string
                // methods.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:236; Base16Value:0xEC 
            if(value == 236)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:237; Base16Value:0xED 
            if(value == 237)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:238; Base16Value:0xEE 
            if(value == 238)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:239; Base16Value:0xEF 
            if(value == 239)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:240; Base16Value:0xF0 
            if(value == 240)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:241; Base16Value:0xF1 
            if(value == 241)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:242; Base16Value:0xF2 
            if(value == 242)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:243; Base16Value:0xF3 
            if(value == 243)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:244; Base16Value:0xF4 
            if(value == 244)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:245; Base16Value:0xF5 
            if(value == 245)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:246; Base16Value:0xF6 
            if(value == 246)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:247; Base16Value:0xF7 
            if(value == 247)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:248; Base16Value:0xF8 
            if(value == 248)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:249; Base16Value:0xF9 
            if(value == 249)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:250; Base16Value:0xFA 
            if(value == 250)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:251; Base16Value:0xFB 
            if(value == 251)
            {
                // Code 251 is near the top of the block. Codes 252 to 254 follow with the same
                // result, and only 255 differs.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:252; Base16Value:0xFC 
            if(value == 252)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:253; Base16Value:0xFD 
            if(value == 253)
            {
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:254; Base16Value:0xFE 
            if(value == 254)
            {
                // Code 254, 0xFE, is the last channel code. Reaching it takes 255 comparisons, one
                // for every value from 0 to 254, and IsoDataPathIdToValue would turn its result
                // into 1.
                return IsoDataPathIdEnum.Logical_Channel_Number;
            }    
            //.Type:Value; Base10Value:255; Base16Value:0xFF 
            if(value == 255)
            {
                // Only 255 produces Disabled. IsoDataPathIdToValue turns Disabled back into 255,
                // so this code comes back unchanged from a round trip, unlike any code in 1 to
                // 254.
                return IsoDataPathIdEnum.Disabled;
            }    
            // Every value above 255 ends here after 256 failed comparisons, for example 256 or
            // 4294967295. That second number is the fallback IsoDataPathIdToValue returns for an
            // unmatched item, so feeding that fallback back into this method gives
            // InvalidIsoDataPathIdValue again.
            return IsoDataPathIdEnum.InvalidIsoDataPathIdValue;
        }


        /// <summary>
        /// Turns an enum item into a number with three checks, each returning at once, so the only
        /// possible results are 0, 1, 255 and 4294967295. The channel item always gives 1, the
        /// lowest code of its block, so the original channel code cannot be recovered here;
        /// ValueToIsoDataPathId(1) still maps back to the same channel item.
        /// </summary>
        public static uint IsoDataPathIdToValue(IsoDataPathIdEnum enumItem)
        {
            //.Name : HCI; Type:Value; Base10Value:0; Base16Value:0x0; C# Enum Name: HCI; HTML Description:HCI 
            if((int)enumItem == 0)
            {
                // This test compares the item's underlying integer with zero rather than naming a
                // member, so any enum value whose integer is zero takes this branch before the
                // named checks run. The 0 returned matches the code ValueToIsoDataPathId maps to
                // HCI.
                return 0;
            }     
            //.Name : Logical_Channel_Number; Type:Range; Base10MinValue:1; Base16MinValue:0x1; Base10MaxValue:254; Base16MaxValue:0xFE; C# Enum Name: Logical_Channel_Number; HTML ItemName:Logical_Channel_Number; HTML Description:Logical Channel Number 
            if(enumItem == IsoDataPathIdEnum.Logical_Channel_Number)
            {
                // Trace: raw code 0x80 becomes Logical_Channel_Number, and this branch turns it
                // into 1. Passing that 1 to ValueToIsoDataPathId gives Logical_Channel_Number
                // again, so the item round-trips even though 0x80 became 1.
                return 1;
            }     
            //.Name : Disabled; Type:Value; Base10Value:255; Base16Value:0xFF; C# Enum Name: Disabled; HTML Description:Disabled 
            if(enumItem == IsoDataPathIdEnum.Disabled)
            {
                // Disabled gives 255, the one code ValueToIsoDataPathId maps to Disabled, so the
                // two methods agree exactly on this item in both directions.
                return 255;
            }     
            // 0xFFFFFFFF is 4294967295, the largest uint. The literal already has type uint, so
            // the cast does not change it. The value lies far outside 0 to 255, so it cannot be
            // confused with a real code and is sent to InvalidIsoDataPathIdValue if passed back.
            return (uint)0xFFFFFFFF;
        }


        /// <summary>
        /// Turns an enum item into display text. It uses the same three checks in the same order as
        /// IsoDataPathIdToValue, so any item that gets a number there gets matching text here, and
        /// any other item gets the fixed invalid text.
        /// </summary>
        public static string IsoDataPathIdToString(IsoDataPathIdEnum enumItem)
        {
            //.Name : HCI; Type:Value; Base10Value:0; Base16Value:0x0; C# Enum Name: HCI; HTML Description:HCI 
            if((int)enumItem == 0)
            {
                // Like IsoDataPathIdToValue, this first test compares the underlying integer with
                // zero, so the two methods pick this branch for exactly the same items and return
                // "HCI" and 0 together.
                return "HCI";
            }     
            //.Name : Logical_Channel_Number; Type:Range; Base10MinValue:1; Base16MinValue:0x1; Base10MaxValue:254; Base16MaxValue:0xFE; C# Enum Name: Logical_Channel_Number; HTML ItemName:Logical_Channel_Number; HTML Description:Logical Channel Number 
            if(enumItem == IsoDataPathIdEnum.Logical_Channel_Number)
            {
                // The channel item is described by a sentence rather than its name.
                // IsoDataPathIdToDescription repeats this exact sentence for every code from 0x1
                // to 0xFE, so editing the wording here without editing those lines would make the
                // two outputs disagree.
                return "The meaning of the logical channel is vendor specific.";
            }     
            //.Name : Disabled; Type:Value; Base10Value:255; Base16Value:0xFF; C# Enum Name: Disabled; HTML Description:Disabled 
            if(enumItem == IsoDataPathIdEnum.Disabled)
            {
                // Disabled gives the plain word, which is also what IsoDataPathIdToDescription
                // prints after "0xFF =".
                return "Disabled";
            }     
            // Any item not caught above, including InvalidIsoDataPathIdValue, gets this fixed
            // text. Its wording differs from the enum member's name, so code comparing strings
            // must use this exact text.
            return "Invalid IsoDataPathId Value";
        }


        /// <summary>
        /// Builds a 256-line text table covering codes 0x0 to 0xFF, one line per code in rising
        /// order, each written as the hex code, " = ", then the text IsoDataPathIdToString gives
        /// for that code's item. Each call builds a new string, so the result does not depend on
        /// earlier calls.
        /// </summary>
        public static string IsoDataPathIdToDescription()
        {
            // A fresh StringBuilder per call keeps the method free of shared state. It starts at
            // its default capacity and grows as the lines are added.
            StringBuilder sb = new StringBuilder();
            // The text after "=" matches what IsoDataPathIdToString returns for HCI, so a screen
            // built from either method shows the same word for code zero.
            sb.AppendLine("0x0 = HCI");
            // First of 254 lines that share one sentence, covering the whole block
            // ValueToIsoDataPathId maps to Logical_Channel_Number. The codes here are written with
            // literal text, not computed, so each line must be kept correct by hand.
            sb.AppendLine("0x1 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x2 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x3 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x4 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x5 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x6 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x7 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x8 = The meaning of the logical channel is vendor specific.");
            // The hex prefix written here is unpadded, so 0x9 is three characters; a reader that
            // parses these lines must accept hex codes of one or two digits.
            sb.AppendLine("0x9 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xA = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xB = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xC = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xD = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xE = The meaning of the logical channel is vendor specific.");
            // 0xF is the last single-digit code. The prefix "0xF = " is six characters long, and
            // the next line's prefix is seven.
            sb.AppendLine("0xF = The meaning of the logical channel is vendor specific.");
            // 0x10 starts the two-digit codes, so from here to 0xFF every prefix has the same
            // width.
            sb.AppendLine("0x10 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x11 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x12 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x13 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x14 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x15 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x16 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x17 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x18 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x19 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x1A = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x1B = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x1C = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x1D = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x1E = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x1F = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x20 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x21 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x22 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x23 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x24 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x25 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x26 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x27 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x28 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x29 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x2A = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x2B = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x2C = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x2D = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x2E = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x2F = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x30 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x31 = The meaning of the logical channel is vendor specific.");
            // Line for 0x32, decimal 50. Decimal values never appear in this output, so a reader
            // matching against a decimal number must convert it to this hex form first.
            sb.AppendLine("0x32 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x33 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x34 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x35 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x36 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x37 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x38 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x39 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x3A = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x3B = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x3C = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x3D = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x3E = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x3F = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x40 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x41 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x42 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x43 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x44 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x45 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x46 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x47 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x48 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x49 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x4A = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x4B = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x4C = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x4D = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x4E = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x4F = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x50 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x51 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x52 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x53 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x54 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x55 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x56 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x57 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x58 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x59 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x5A = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x5B = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x5C = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x5D = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x5E = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x5F = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x60 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x61 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x62 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x63 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x64 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x65 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x66 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x67 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x68 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x69 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x6A = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x6B = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x6C = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x6D = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x6E = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x6F = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x70 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x71 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x72 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x73 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x74 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x75 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x76 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x77 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x78 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x79 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x7A = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x7B = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x7C = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x7D = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x7E = The meaning of the logical channel is vendor specific.");
            // 0x7F is the 128th line, closing the first half of the table.
            sb.AppendLine("0x7F = The meaning of the logical channel is vendor specific.");
            // 0x80 opens the second half. The text stays the same because the channel block runs
            // straight across the 128 boundary in ValueToIsoDataPathId.
            sb.AppendLine("0x80 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x81 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x82 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x83 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x84 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x85 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x86 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x87 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x88 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x89 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x8A = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x8B = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x8C = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x8D = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x8E = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x8F = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x90 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x91 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x92 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x93 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x94 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x95 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x96 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x97 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x98 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x99 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x9A = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x9B = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x9C = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x9D = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x9E = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0x9F = The meaning of the logical channel is vendor specific.");
            // 0xA0 is written with an upper-case letter; a case-sensitive search for "0xa0" would
            // miss this line.
            sb.AppendLine("0xA0 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xA1 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xA2 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xA3 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xA4 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xA5 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xA6 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xA7 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xA8 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xA9 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xAA = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xAB = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xAC = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xAD = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xAE = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xAF = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xB0 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xB1 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xB2 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xB3 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xB4 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xB5 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xB6 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xB7 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xB8 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xB9 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xBA = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xBB = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xBC = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xBD = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xBE = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xBF = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xC0 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xC1 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xC2 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xC3 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xC4 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xC5 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xC6 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xC7 = The meaning of the logical channel is vendor specific.");
            // Line for 0xC8, decimal 200, with the same text as all its neighbours, matching the
            // single result ValueToIsoDataPathId gives for 1 to 254.
            sb.AppendLine("0xC8 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xC9 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xCA = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xCB = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xCC = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xCD = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xCE = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xCF = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xD0 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xD1 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xD2 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xD3 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xD4 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xD5 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xD6 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xD7 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xD8 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xD9 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xDA = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xDB = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xDC = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xDD = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xDE = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xDF = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xE0 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xE1 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xE2 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xE3 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xE4 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xE5 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xE6 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xE7 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xE8 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xE9 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xEA = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xEB = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xEC = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xED = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xEE = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xEF = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xF0 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xF1 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xF2 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xF3 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xF4 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xF5 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xF6 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xF7 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xF8 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xF9 = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xFA = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xFB = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xFC = The meaning of the logical channel is vendor specific.");
            sb.AppendLine("0xFD = The meaning of the logical channel is vendor specific.");
            // 0xFE is the last of the 254 vendor-specific lines, lining up with the end of the
            // channel block in ValueToIsoDataPathId.
            sb.AppendLine("0xFE = The meaning of the logical channel is vendor specific.");
            // 0xFF is the only line that says Disabled, matching the one code ValueToIsoDataPathId
            // maps to that item.
            sb.AppendLine("0xFF = Disabled");
            // AppendLine adds Environment.NewLine after every entry, including this last one, so
            // the string ends with a line break and its separators are "\r\n" on Windows and "\n"
            // elsewhere. Splitting it on line breaks without removing empty entries yields one
            // empty entry after the 256 real lines.
            return sb.ToString();
        }

        //.EndRegion

    } //.End of Class
}    //.End of Namespace
