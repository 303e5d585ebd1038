/*
 * Loads an 802.11ax OFDMA tone plan from an XML file, holds it per phy and per 20 MHz segment, and
 * packs it into a fixed byte block that is sent to the module. OfdmaLoadToneplanFile fills the
 * static ruHolder array, and the OfdmaSet methods change single user values in it.
 * OfdmaLoadTonePlan then reads ruHolder[0], lays every user of every active segment back to back
 * in ofdmaHolder, copies that into a 1054-byte buffer and passes it to WlanCommand as a TLV2
 * parameter block. All state is static, so every caller and instance shares one tone plan, and a
 * later file load replaces what an earlier one stored. Log text goes out through the delegate
 * given to LogMessageDelegate, and until one is set, messages are dropped.
 */
using System;
using System.Linq;
using System.Xml;
using System.Windows.Controls;
using System.IO;
using System.Runtime.InteropServices;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.Common
{
    /// <summary>
    /// Derives from UserControl, but every member shown is static and works on the shared ruHolder
    /// and ofdmaHolder rather than on an instance.
    /// </summary>
    internal class OfdmaCommand : UserControl
    {
        /// <summary>
        /// Version must equal the Version attribute of a file's toneplan element, which is compared
        /// as the string "200", and it is also written as the first byte of the packed block.
        /// MaxPhy sizes ruHolder, MaxRuSize is how many users one segment slot can hold, and
        /// MaxRuIndex bounds the ruIndices search.
        /// </summary>
        public static class Constants_11ax
        {
            public const Int32 Version = 200;
            public const Int32 ColWidth80 = 80;
            public const Int32 ColWidth72 = 72;
            public const Int32 MaxRuIndex = 36;
            /// <summary>
            /// A stored data rate equal to NineNineNine (999) is packed as this value, because the
            /// packed MCS field is one byte and a plain cast would keep only 999's low byte, 231.
            /// </summary>
            public const Int32 MCS999 = 255;
            public const Int32 NineNineNine = 999;
            public const Int32 MaxPhy = 3;
            public const Int32 MaxRuSize = 10;
            public const Int32 MaxRuItems = 9;
            /// <summary>
            /// Number of segment slots per phy built by InitRuInfo; the file loader allocates one
            /// more than this.
            /// </summary>
            public const Int32 MaxBwSize = 8;
            public const Int32 phyRuItems = 4;     // MCS,AID,NSS,POWER 

            public const UInt32 AID_Base = 1;
            /// <summary>
            /// Default payload length given to every user, both in the holder and in every packed
            /// payloadLen position that no user fills.
            /// </summary>
            public const UInt32 PayloadLen = 1500;
        }

        public static class Toneplan
        {
            /// <summary>
            /// Sum of the packed layout: 2 header bytes, plus two 8-byte allocation arrays, plus
            /// eight 74-byte arrays, plus three 74-entry ushort arrays of 148 bytes each, gives 2 +
            /// 16 + 592 + 444 = 1054.
            /// </summary>
            public const int SizeOf_TLV2_OFDMATONEPLAN_PARMS = 1054;
            public const int SizeOf_ALLOCINDX = 8;
            /// <summary>
            /// Length of every per-user array; OfdmaLoadTonePlan counts users across all segments
            /// with k and stops packing at this bound.
            /// </summary>
            public const int SizeOf_MAXCOUNT = 74;
        }

        /// <summary>
        /// Element names are compared after both sides are lowercased, so either spelling of a pair
        /// such as Power/power matches. Names used as attribute prefixes (Index, Sel, payloadLen,
        /// bOffset, tOffset, fOffset, AID, PacketExt, LtfGI, nHeLtfSym) must match exactly, with
        /// the user number appended.
        /// </summary>
        public static class tpXmlDefs 
        {
            public const string tonePlan = "toneplan";
            public const string Version = "Version";
            public const string Phy = "Phy";
            public const string PhyNum = "PhyNum";
            public const string bandWidth = "Bandwidth";

            /// <summary>
            /// userEntries and userIndex are attributes of a user_dataN element, giving that slot's
            /// user count and its allocation value.
            /// </summary>
            public const string userEntries = "userEntries";
            public const string USER_DATA = "USER_DATA";
            public const string user_data = "user_data";
            public const string userIndex = "userIndex";

            public const string Power = "Power";
            public const string power = "power";
            public const string Index = "Index";
            public const string dataRates = "dataRates";
            public const string datarates = "datarates";

            /// <summary>
            /// Attribute prefix inside the pwrBoost element, e.g. bOffset3 carries user 3's boost.
            /// </summary>
            public const string bOffset = "bOffset";
            /// <summary>
            /// Used twice: as the element name, matched case-insensitively, and as the attribute
            /// prefix payloadLen0, payloadLen1, and so on, matched exactly.
            /// </summary>
            public const string PLL = "payloadLen";
            public const string fOffset = "fOffset";
            public const string tOffset = "tOffset";

            public const string FEC = "FEC";
            public const string fec = "fec";

            public const string NSS = "NSS";
            public const string nss = "nss";

            /// <summary>
            /// The frequency and time elements carry their values in fOffsetN and tOffsetN
            /// attributes, not in attributes with these names.
            /// </summary>
            public const string Frequency = "Frequency";
            public const string frequency = "frequency";

            public const string Time = "Time";
            public const string time = "time";

            public const string AID = "AID";
            public const string PE = "PacketExt";      //Packet Ext
            public const string ltfGI = "LtfGI";
            public const string nLtfSym = "nHeLtfSym";                   //Number of HE LTF
            public const string trigLvl = "TrigLevel";
            public const string srcPower = "srcPower";
            public const string pwrBoost = "pwrBoost";
        }

        // for bandwith slection
        public static class BW
        {
            /// <summary>
            /// ConvertBwToIndex maps these MHz values to the indexes below, and OfdmaLoadTonePlan
            /// uses 1 &lt;&lt; index as the count of 20 MHz segments, so 160 gives 3 and then 8
            /// segments.
            /// </summary>
            public const int Bw160 = 160;
            public const int Bw80 = 80;
            public const int Bw40 = 40;
            public const int Bw20 = 20;
            public const int Bw160Index = 3;
            public const int Bw80Index = 2;
            public const int Bw40Index = 1;
            public const int Bw20Index = 0;
        }

        public static class Fec
        {
            /// <summary>
            /// Compared exactly and case-sensitively with the Sel attributes of the fec element;
            /// "ldpc" or any other text falls back to BccIndex.
            /// </summary>
            public const String Bcc = "BCC";
            public const String Ldpc = "LDPC";
            public const String Stbc = "STBC";
            /// <summary>
            /// These indexes are stored in the holder's fec arrays and packed unchanged into the
            /// FEC byte; LDPC's 1 and STBC's 2 are bit 0 and bit 1 of that byte.
            /// </summary>
            public const int BccIndex = 0;
            public const int LdpcIndex = 1;
            public const int StbcIndex = 2;
        }

        public static class Row
        {
            /// <summary>
            /// Fixed ordinals 0–10 for the per-user parameters, with MCS first and time offset
            /// last.
            /// </summary>
            public const int MCS = 0;
            public const int FEC = 1;
            public const int NSS = 2;
            public const int PBOOST = 3;
            public const int AID = 4;
            public const int PLL = 5;
            public const int PE = 6;
            public const int LTF_GI = 7;
            public const int NSYM = 8;
            public const int FOFF = 9;
            public const int TOFF = 10;
        }


        // phyID 0 == phy0, phy1 == phy2. 827/807 only supports phy0/2 ==> PHY_A0/PHY_A1
        public enum PhyID
        {
            /// <summary>
            /// SetPhyId sends the numeric value of the member as a decimal string, so PHY_A1 goes
            /// out as "2".
            /// </summary>
            PHY_A0 = 0,
            PHY_B = 1,
            PHY_A1 = 2,
        }

        // copy of QC_WLAN_TOPO_11AX_TONEPLAN_RUOBJECT
        public struct _RU_INFO
        {
            /// <summary>
            /// Holds the position of userIndices within ruIndices, as found by RuIndexToSeq; this
            /// value, not userIndices, is what OfdmaLoadTonePlan packs into AllocIndx.
            /// </summary>
            public uint userIndex;                    // user index to ruIndices
            /// <summary>
            /// Count of valid leading entries in each per-user array, at most MaxRuSize (10);
            /// OfdmaLoadTonePlan packs this many users from the segment.
            /// </summary>
            public uint userEntries;                  // number of entries
            /// <summary>
            /// The raw userIndex attribute from the file, kept next to the converted position.
            /// </summary>
            public uint userIndices;                  // original index to QXDM API
            public uint[] dataRates;                  // mcs ( user selected , MCS0 - MCS9 )
            public uint[] nss;                        // nss/stbc ( user selected , 1 - 4 )
            public uint[] fec;                        // b0 - ldpc/bcc(not used); b1 - stbc 
            /// <summary>
            /// A value of 0 read from the file is stored as 1; the packed byte is this value times
            /// 8, truncated, so the default 1 goes out as 8.
            /// </summary>
            public double[] pwrBoost;                  // user selected boost value
            public uint[] aid;                        // AID, Association ID (1 - 2007)
            public uint[] payloadLen;                 // upto 4096
            /// <summary>
            /// Filled from fOffsetN attributes; OfdmaLoadTonePlan does not copy this array or
            /// timeOffset into the packed block.
            /// </summary>
            public ulong[] frequencyOffset;           // +/- fOffset from target
            public ulong[] timeOffset;                // +/- tOffset from target
            public uint[] packetExt;                  // QC6390 Only
            public uint[] ltfGI;                      // QC6390 Only
            public uint[] nHE_LTF_Symbol;             // QC6390 Only
        };


        /// <summary>
        /// One per phy. Because _RU_HOLDER and _RU_INFO are structs, changes must be written
        /// through ruHolder[p].ruInfo[s].field, as this code does; changing a scalar such as
        /// userEntries on a local copy leaves the array unchanged, while the per-user arrays are
        /// shared through the copied references.
        /// </summary>
        public struct _RU_HOLDER
        {
            /// <summary>
            /// InitRuInfo sets 200, but holders rebuilt by the loader leave it at 0;
            /// OfdmaLoadTonePlan sends Constants_11ax.Version, not this field.
            /// </summary>
            public uint version;                      // version, current = 1, might be updated
            /// <summary>
            /// Stored as the 0–3 index from ConvertBwToIndex, not in MHz; a Bandwidth attribute
            /// that is not 20/40/80/160 passes through as given, so "2" stays 2.
            /// </summary>
            public uint bandwidth;                    // user selected bandwidth ( 0-3 = 20/40/80/160 )
            /// <summary>
            /// One slot per 20 MHz segment: the loader allocates MaxBwSize + 1 (9) slots, while
            /// InitRuInfo allocates 8.
            /// </summary>
            public _RU_INFO[] ruInfo;
        };


        // max supported row = 36; total 44
        private static uint[] userEntries =     { 9, 8, 8, 7, 8, 7, 7, 6, 8, 7, 7, 6, 7, 6, 6, 5, 3, 3, 6, 5, 5, 4, 6, 5, 5, 4, 2, 4, 1, 1, 1, 3, 1, 1, 1, 1 };
        /// <summary>
        /// Each entry is one more than the matching entry of userEntries, one for the extra "13+13"
        /// column that ruTones13 puts in front. userEntries[r] itself counts the non-"00" tones of
        /// ruTones[r]; for example, row 16 holds 52, 52, 106 and has a count of 3.
        /// </summary>
        private static uint[] userEntries13 =   { 10, 9, 9, 8, 9, 8, 8, 7, 9, 8, 8, 7, 8, 7, 7, 6, 4, 4, 7, 6, 6, 5, 7, 6, 6, 5, 3, 5, 2, 2, 2, 4, 2, 2, 2, 2 };
        /// <summary>
        /// 36 allocation values; RuIndexToSeq turns a value into its position here, e.g. 96 becomes
        /// 26 and 128 becomes 31.
        /// </summary>
        private static uint[] ruIndices =       { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9,
												  10, 11, 12, 13, 14, 15, 16, 24,
												  32, 40, 48, 56, 64, 72, 80, 88,
                                                  96, 112, 113, 114, 115,
                                                  128, 192,200, 208, 216 
                                                };

        /// <summary>
        /// 36 rows of tone-size strings, each padded with "00" to nine columns; it has the same row
        /// count as ruIndices and userEntries.
        /// </summary>
        private static string[][] ruTones =
            {
                new string[] { "26", "26", "26", "26", "26", "26", "26", "26", "26"},
                new string[] { "26" ,"26", "26", "26", "26", "26", "26", "52", "00" },
                new string[] { "26", "26", "26", "26", "26", "52", "26", "26", "00" },
                new string[] { "26", "26", "26", "26", "26", "52", "52", "00", "00" },
                new string[] { "26", "26", "52", "26", "26", "26", "26", "26", "00" },
                new string[] { "26", "26", "52", "26", "26", "26", "52", "00", "00" },
                new string[] { "26", "26", "52", "26", "52", "26", "26", "00", "00" },
                new string[] { "26", "26", "52", "26", "52", "52", "00", "00", "00" },
                new string[] { "52", "26", "26", "26", "26", "26", "26", "26", "00" },
                new string[] { "52", "26", "26", "26", "26", "26", "52", "00", "00" },
                new string[] { "52", "26", "26", "26", "52", "26", "26", "00", "00" },
                new string[] { "52", "26", "26", "26", "52", "52", "00", "00", "00" },
                new string[] { "52", "52", "26", "26", "26", "26", "26", "00", "00" },
                new string[] { "52", "52", "26", "26", "26", "52", "00", "00", "00" },
                new string[] { "52", "52", "26", "52", "26", "26", "00", "00", "00" },
                new string[] { "52", "52", "26", "52", "52", "00", "00", "00", "00" },
                new string[] { "52", "52", "106", "00", "00", "00", "00", "00", "00" },
                new string[] { "106", "52", "52", "00", "00", "00", "00", "00", "00" },
                new string[] { "26", "26", "26", "26", "26", "106", "00", "00", "00" },
                new string[] { "26", "26", "52", "26", "106", "00", "00", "00", "00" },
                new string[] { "52", "26", "26", "26", "106", "00", "00", "00", "00" },
                new string[] { "52", "52", "26", "106", "00", "00", "00", "00", "00" },
                new string[] { "106", "26", "26", "26", "26", "26", "00", "00", "00" },
                new string[] { "106", "26", "26", "26", "52", "00", "00", "00", "00" },
                new string[] { "106", "26", "52", "26", "26", "00", "00", "00", "00" },
                new string[] { "106", "26", "52", "52", "00", "00", "00", "00", "00" },
                new string[] { "106", "106", "00", "00", "00", "00", "00", "00", "00" },
                new string[] { "52", "52", "52", "52", "00", "00", "00", "00", "00" },
                new string[] { "242", "00", "00", "00", "00", "00", "00", "00", "00" },
                new string[] { "484", "00", "00", "00", "00", "00", "00", "00", "00" },
                new string[] { "996", "00", "00", "00", "00", "00", "00", "00", "00" },
                new string[] { "106", "26", "106", "00", "00", "00", "00", "00", "00" },
                new string[] { "242", "00", "00", "00" , "00", "00", "00", "00", "00" },
                new string[] { "484", "00", "00", "00", "00", "00", "00", "00", "00" },
                new string[] { "996", "00", "00", "00", "00", "00", "00", "00", "00" },
                new string[] { "996_996", "00", "00", "00", "00", "00", "00", "00", "00" }
            };



        /// <summary>
        /// The same 36 rows with a leading "13+13" entry, making each row ten columns wide.
        /// </summary>
        private static string[][] ruTones13 =
            {
                new string[] { "13+13", "26", "26", "26", "26", "26", "26", "26", "26", "26"},
                new string[] { "13+13", "26" ,"26", "26", "26", "26", "26", "26", "52", "00" },
                new string[] { "13+13", "26", "26", "26", "26", "26", "52", "26", "26", "00" },
                new string[] { "13+13", "26", "26", "26", "26", "26", "52", "52", "00", "00" },
                new string[] { "13+13", "26", "26", "52", "26", "26", "26", "26", "26", "00" },
                new string[] { "13+13", "26", "26", "52", "26", "26", "26", "52", "00", "00" },
                new string[] { "13+13", "26", "26", "52", "26", "52", "26", "26", "00", "00" },
                new string[] { "13+13", "26", "26", "52", "26", "52", "52", "00", "00", "00" },
                new string[] { "13+13", "52", "26", "26", "26", "26", "26", "26", "26", "00" },
                new string[] { "13+13", "52", "26", "26", "26", "26", "26", "52", "00", "00" },
                new string[] { "13+13", "52", "26", "26", "26", "52", "26", "26", "00", "00" },
                new string[] { "13+13", "52", "26", "26", "26", "52", "52", "00", "00", "00" },
                new string[] { "13+13", "52", "52", "26", "26", "26", "26", "26", "00", "00" },
                new string[] { "13+13", "52", "52", "26", "26", "26", "52", "00", "00", "00" },
                new string[] { "13+13", "52", "52", "26", "52", "26", "26", "00", "00", "00" },
                new string[] { "13+13", "52", "52", "26", "52", "52", "00", "00", "00", "00" },
                new string[] { "13+13", "52", "52", "106", "00", "00", "00", "00", "00", "00" },
                new string[] { "13+13", "106", "52", "52", "00", "00", "00", "00", "00", "00" },
                new string[] { "13+13", "26", "26", "26", "26", "26", "106", "00", "00", "00" },
                new string[] { "13+13", "26", "26", "52", "26", "106", "00", "00", "00", "00" },
                new string[] { "13+13", "52", "26", "26", "26", "106", "00", "00", "00", "00" },
                new string[] { "13+13", "52", "52", "26", "106", "00", "00", "00", "00", "00" },
                new string[] { "13+13", "106", "26", "26", "26", "26", "26", "00", "00", "00" },
                new string[] { "13+13", "106", "26", "26", "26", "52", "00", "00", "00", "00" },
                new string[] { "13+13", "106", "26", "52", "26", "26", "00", "00", "00", "00" },
                new string[] { "13+13", "106", "26", "52", "52", "00", "00", "00", "00", "00" },
                new string[] { "13+13", "106", "106", "00", "00", "00", "00", "00", "00", "00" },
                new string[] { "13+13", "52", "52", "52", "52", "00", "00", "00", "00", "00" },
                new string[] { "13+13", "242", "00", "00", "00", "00", "00", "00", "00", "00" },
                new string[] { "13+13", "484", "00", "00", "00", "00", "00", "00", "00", "00" },
                new string[] { "13+13", "996", "00", "00", "00", "00", "00", "00", "00", "00" },
                new string[] { "13+13", "106", "26", "106", "00", "00", "00", "00", "00", "00" },
                new string[] { "13+13", "242", "00", "00", "00" , "00", "00", "00", "00", "00" },
                new string[] { "13+13", "484", "00", "00", "00", "00", "00", "00", "00", "00" },
                new string[] { "13+13", "996", "00", "00", "00", "00", "00", "00", "00", "00" },
                new string[] { "13+13", "996_996", "00", "00", "00", "00", "00", "00", "00", "00" }
            };



        /// <summary>
        /// Row b has 2^b labels, which matches the segment count that OfdmaLoadTonePlan derives
        /// from bandwidth index b.
        /// </summary>
        private static string[][] bwSegment =
            {
                new string[] { "1st 20MHz" },
                new string[] { "1st 20MHz", "2nd 20MHz" },
                new string[] { "1st 20MHz", "2nd 20MHz", "3rd 20MHz", "4th 20MHz" },
                new string[] { "1st 20MHz", "2nd 20MHz", "3rd 20MHz", "4th 20MHz", "5th 20MHz", "6th 20MHz", "7th 20MHz", "8th 20MHz" }
            };
               
        
        // holder for the tone plan, unpacked
        public static _RU_HOLDER[] ruHolder = new _RU_HOLDER[Constants_11ax.MaxPhy];

        // packed ofdma parameters
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TLV2_OFDMATONEPLAN_PARMS
        {
            /// <summary>
            /// Pack = 1 and the ByValArray sizes give a marshaled size of 1054 bytes, equal to
            /// SizeOf_TLV2_OFDMATONEPLAN_PARMS. OfdmaLoadTonePlan fills its buffer by hand with
            /// Buffer.BlockCopy, so the bytes sent follow that copy order (packetExt,
            /// nHE_LTF_Symbol, ltfGI), not the field order declared here.
            /// </summary>
            public byte version;                                        //200
            /// <summary>
            /// OfdmaLoadTonePlan writes the holder's bandwidth index plus one here, so 20 MHz goes
            /// out as 1 and 160 MHz as 4.
            /// </summary>
            public byte bandWidth;                                      //0-3
            /// <summary>
            /// Entry i holds segment i's ruIndices position; entries at or past the segment count
            /// stay 0.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = Toneplan.SizeOf_ALLOCINDX)]
            public byte[] AllocIndx;                                    //0 - nEntries, random selection order
            /// <summary>
            /// Entry i is segment i's user count; adding these counts in order gives where each
            /// segment's users start in the per-user arrays below.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = Toneplan.SizeOf_ALLOCINDX)]
            public byte[] AllocRUs;                                     //AllocIndx count
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = Toneplan.SizeOf_MAXCOUNT)]
            public byte[] MCS;                                          //Data rate 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = Toneplan.SizeOf_MAXCOUNT)]
            public byte[] FEC;                                          //b0 - ldpc, b1=stbc
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = Toneplan.SizeOf_MAXCOUNT)]
            public byte[] NSS;                                          //not used
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = Toneplan.SizeOf_MAXCOUNT)]
            public byte[] boost;                                        //each user boost power default 0dBm  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = Toneplan.SizeOf_MAXCOUNT)]
            public byte[] AID;                                          //Association ID (1 - 2007)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = Toneplan.SizeOf_MAXCOUNT)]
            public ushort[] payloadLen;                                 //upto 4096
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = Toneplan.SizeOf_MAXCOUNT)]
            public ushort[] nHE_LTF_Symbol;                             //QC6390 only
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = Toneplan.SizeOf_MAXCOUNT)]
            public byte[] ltfGI;                                        //QC6390 only
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = Toneplan.SizeOf_MAXCOUNT)]
            public ushort[] packetExt;                                  //QC6390 only
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = Toneplan.SizeOf_MAXCOUNT)]
            public byte[] Rsvd1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = Toneplan.SizeOf_MAXCOUNT)]
            public byte[] Rsvd2;
        }


        /// <summary>
        /// Scratch struct reused for every send. OfdmaLoadTonePlan reallocates its arrays on each
        /// call, but it reallocates the three extended arrays only when the chipset check passes.
        /// </summary>
        protected static TLV2_OFDMATONEPLAN_PARMS ofdmaHolder = new TLV2_OFDMATONEPLAN_PARMS();


        // logMessage, and callback route pointer, since the subui does not define these...
        // created when created...
        static private Delegate logMessageDelegate;
        /// <summary>
        /// Write-only. The delegate is called through DynamicInvoke with a ControlArea, a string
        /// and an object, so its parameters must accept those three arguments or every log call
        /// throws.
        /// </summary>
        public static Delegate LogMessageDelegate
        {
            set { logMessageDelegate = value; }
        }



        // return ruHolder
        public static _RU_HOLDER[] RuHolder
        {
            // Returns the shared array itself, so changes made through it are seen by
            // OfdmaLoadTonePlan; the setter swaps out the array that every method here works on.
            get
            {
                return ruHolder;
            }
            set
            {
                ruHolder = value;
            }
        }

        
        
        /// <summary>
        /// Rebuilds all three phy holders with version 200, bandwidth index 0, and eight segment
        /// slots whose per-user arrays hold MaxRuSize zeros and whose userEntries is 0. The file
        /// loader calls this before parsing, and a toneplan element then replaces these holders
        /// with nine-slot ones.
        /// </summary>
        private static void InitRuInfo()
        {
            for (int pi = 0; pi < Constants_11ax.MaxPhy; pi++)
            {
                ruHolder[pi] = new _RU_HOLDER();
            }

            for (int pi = 0; pi < Constants_11ax.MaxPhy; pi++)
            {
                ruHolder[pi].version = 200;
                ruHolder[pi].bandwidth = 0;

                ruHolder[pi].ruInfo = new _RU_INFO[Constants_11ax.MaxBwSize];

                for (int bwi = 0; bwi < Constants_11ax.MaxBwSize; bwi++)
                {
                    ruHolder[pi].ruInfo[bwi].userEntries = 0;
                    ruHolder[pi].ruInfo[bwi].userIndex = 0;
                    ruHolder[pi].ruInfo[bwi].dataRates = new uint[Constants_11ax.MaxRuSize];
                    ruHolder[pi].ruInfo[bwi].nss = new uint[Constants_11ax.MaxRuSize];
                    ruHolder[pi].ruInfo[bwi].fec = new uint[Constants_11ax.MaxRuSize];
                    ruHolder[pi].ruInfo[bwi].pwrBoost = new double[Constants_11ax.MaxRuSize];
                    ruHolder[pi].ruInfo[bwi].aid = new uint[Constants_11ax.MaxRuSize];
                    ruHolder[pi].ruInfo[bwi].payloadLen = new uint[Constants_11ax.MaxRuSize];
                    ruHolder[pi].ruInfo[bwi].frequencyOffset = new ulong[Constants_11ax.MaxRuSize];
                    ruHolder[pi].ruInfo[bwi].timeOffset = new ulong[Constants_11ax.MaxRuSize];
                    ruHolder[pi].ruInfo[bwi].packetExt = new uint[Constants_11ax.MaxRuSize];
                    ruHolder[pi].ruInfo[bwi].ltfGI = new uint[Constants_11ax.MaxRuSize];
                    ruHolder[pi].ruInfo[bwi].nHE_LTF_Symbol = new uint[Constants_11ax.MaxRuSize];

                    for (uint usi = 0; usi < ruHolder[pi].ruInfo[bwi].userEntries; usi++)
                    {
                        ruHolder[pi].ruInfo[bwi].dataRates[usi] = 0;
                        ruHolder[pi].ruInfo[bwi].nss[usi] = 1;
                        ruHolder[pi].ruInfo[bwi].fec[usi] = 0;                // LDPC = 1 
                        ruHolder[pi].ruInfo[bwi].pwrBoost[usi] = 1;
                        ruHolder[pi].ruInfo[bwi].aid[usi] = 1;
                        ruHolder[pi].ruInfo[bwi].payloadLen[usi] = Constants_11ax.PayloadLen;
                        ruHolder[pi].ruInfo[bwi].frequencyOffset[usi] = 0;    // Offset = 0
                        ruHolder[pi].ruInfo[bwi].timeOffset[usi] = 0;         // Offset = 0
                        ruHolder[pi].ruInfo[bwi].packetExt[usi] = 0;
                        ruHolder[pi].ruInfo[bwi].ltfGI[usi] = 10;
                        ruHolder[pi].ruInfo[bwi].nHE_LTF_Symbol[usi] = 0;
                    }
                }
            }
        }

        
        
        /// <summary>
        /// Maps 20/40/80/160 MHz to 0/1/2/3; any other value is returned unchanged, which lets a
        /// file give the index directly (3 stays 3).
        /// </summary>
        private static uint ConvertBwToIndex(uint bw)
        {
            switch (bw)
            {
                case BW.Bw160:
                    return BW.Bw160Index;
                case BW.Bw80:
                    return BW.Bw80Index;
                case BW.Bw40:
                    return BW.Bw40Index;
                case BW.Bw20:
                    return BW.Bw20Index;
                default:
                    return bw;
            }
        }
        // we need a 0 - ?? for saving, but used index for using...
        private static uint RuIndexToSeq(uint userIndex)
        {
            // Linear search over all 36 ruIndices that returns the first position whose value
            // equals userIndex, e.g. 200 gives 33; a value not in the table, such as 17, comes
            // back unchanged as 17.
            for (uint ri = 0; ri < Constants_11ax.MaxRuIndex; ri++)
            {
                if (ruIndices[ri] == userIndex)
                {
                    return ri;
                }
            }
            return userIndex;
        }


        /// <summary>
        /// Only an exact "LDPC" or "STBC" changes the result, and any other string, including
        /// lowercase spellings, gives BccIndex. A null argument, from a missing Sel attribute,
        /// throws NullReferenceException on Equals, and the loader's outer catch turns that into a
        /// failed load.
        /// </summary>
        private static uint ConvertFecStringToIndex(String fecStr)
        {
            uint index = Fec.BccIndex;
            if (fecStr.Equals(Fec.Ldpc))
            {
                index = Fec.LdpcIndex;
            }
            else if (fecStr.Equals(Fec.Stbc))
            {
                index = Fec.StbcIndex;
            }
            return index;
        }


        // Open the Tone Plan XML file, parse and store the numbers in ruHolder.
        // Assumes all values are needed - no default map!
        public static bool OfdmaLoadToneplanFile(String toneFile)
        {

            // open it
            Stream xmlFileStream = null;
            // Any exception from opening, reading or converting lands in the catch at the end, is
            // logged, and makes the method return false. Causes include a missing file, malformed
            // XML, a missing attribute, non-numeric text, or a user count above 10. ruHolder is
            // left holding whatever was parsed before the failure.
            try
            {
                xmlFileStream = File.Open(toneFile, FileMode.Open);
                if (xmlFileStream != null)
                {
                    using (xmlFileStream)
                    {
                        XmlTextReader xml = new XmlTextReader(xmlFileStream);
                        // With no resolver, the reader does not fetch external resources such as a
                        // DTD named in the file.
                        xml.XmlResolver = null;
                        String bandWidth =String.Empty, versionNum = String.Empty, 
                            userEntriesStr = String.Empty, phyIdStr = String.Empty;
                        // pi and userEntries carry over from the most recent user_dataN element
                        // and steer every later parameter element; before any such element
                        // userEntries is 0, so parameter elements read nothing.
                        uint pi = 0, tempType = 0, userEntries = 0, userIndices = 0;

                        // Resets ruHolder before parsing, so values from an earlier load are gone
                        // even if this load fails or the file has no toneplan element.
                        InitRuInfo();


                        // Holds the PhyNum of the most recent Phy element and indexes ruHolder for
                        // every later write; it starts at 0, so elements that come before any Phy
                        // element go to phy 0.
                        int bandwidth = 0;

                        while (xml.Read())
                        {
                            if (xml.NodeType == XmlNodeType.Element)
                            {
                                // Element names are lowercased before comparing, so any
                                // capitalisation of toneplan matches, while GetAttribute names
                                // must match exactly.
                                if ( xml.Name.ToLower().Equals(tpXmlDefs.tonePlan.ToLower()))
                                {
                                    // The version check compares strings, so the attribute must
                                    // read exactly "200"; a missing Version attribute leaves
                                    // versionNum null, and the Equals call then throws into the
                                    // outer catch.
                                    versionNum = xml.GetAttribute( tpXmlDefs.Version );
                                    if (!versionNum.Equals(System.Convert.ToString(Constants_11ax.Version)))
                                    {
                                        // A version mismatch closes the stream, logs both values
                                        // and returns false, leaving ruHolder as InitRuInfo reset
                                        // it.
                                        xmlFileStream.Close();
                                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error - Version does not match " + System.Convert.ToString(Constants_11ax.Version)+" vs " + versionNum);
                                        return false;
                                    }
                                    // Each toneplan element wipes all three phys to nine slots of
                                    // ten default users (MCS 0, NSS 1, BCC, boost 1, AID 1,
                                    // payload 1500, LtfGI code 10). It therefore has to come
                                    // before the Phy and user_data elements it applies to.
                                    for (int i = 0; i < Constants_11ax.MaxPhy; i++)
                                    {
                                        ruHolder[i] = new _RU_HOLDER();
                                        ruHolder[i].ruInfo = new _RU_INFO[Constants_11ax.MaxBwSize+1];		// pad for all selections (160MHz)
                                        for (int bw = 0; bw < Constants_11ax.MaxBwSize+1; bw++)
                                        {
                                            ruHolder[i].ruInfo[bw].dataRates = new uint[Constants_11ax.MaxRuSize];
                                            ruHolder[i].ruInfo[bw].fec = new uint[Constants_11ax.MaxRuSize];
                                            ruHolder[i].ruInfo[bw].nss = new uint[Constants_11ax.MaxRuSize];
                                            ruHolder[i].ruInfo[bw].pwrBoost = new double[Constants_11ax.MaxRuSize];
                                            ruHolder[i].ruInfo[bw].aid = new uint[Constants_11ax.MaxRuSize];
                                            ruHolder[i].ruInfo[bw].payloadLen = new uint[Constants_11ax.MaxRuSize];
                                            ruHolder[i].ruInfo[bw].packetExt = new uint[Constants_11ax.MaxRuSize];
                                            ruHolder[i].ruInfo[bw].ltfGI = new uint[Constants_11ax.MaxRuSize];
                                            ruHolder[i].ruInfo[bw].nHE_LTF_Symbol = new uint[Constants_11ax.MaxRuSize];
                                            ruHolder[i].ruInfo[bw].frequencyOffset = new ulong[Constants_11ax.MaxRuSize];
                                            ruHolder[i].ruInfo[bw].timeOffset = new ulong[Constants_11ax.MaxRuSize];

                                            // userEntries starts at MaxRuSize, so a slot that no
                                            // user_dataN element names still packs ten default
                                            // users when its segment is sent.
                                            ruHolder[i].ruInfo[bw].userEntries = Constants_11ax.MaxRuSize;
                                            ruHolder[i].ruInfo[bw].userIndex = 0;
                                            for (uint ui = 0; ui < ruHolder[i].ruInfo[bw].userEntries; ui++)
                                            {
                                                ruHolder[i].ruInfo[bw].dataRates[ui] = 0;
                                                ruHolder[i].ruInfo[bw].nss[ui] = 1;
                                                ruHolder[i].ruInfo[bw].fec[ui] = Fec.BccIndex;
                                                ruHolder[i].ruInfo[bw].pwrBoost[ui] = 1;
                                                ruHolder[i].ruInfo[bw].aid[ui] = 1;
                                                ruHolder[i].ruInfo[bw].payloadLen[ui] = Constants_11ax.PayloadLen;
                                                ruHolder[i].ruInfo[bw].frequencyOffset[ui] = 0;
                                                ruHolder[i].ruInfo[bw].timeOffset[ui] = 0;
                                                ruHolder[i].ruInfo[bw].packetExt[ui] = 0;
                                                ruHolder[i].ruInfo[bw].ltfGI[ui] = 10;
                                                ruHolder[i].ruInfo[bw].nHE_LTF_Symbol[ui] = 0;
                                            }
                                        }
                                    }
                                }
                                else if (xml.Name.ToLower().Equals(tpXmlDefs.Phy.ToLower()))
                                {
                                    // A Phy element resets only its own phy: PhyNum picks the
                                    // ruHolder entry and must be 0–2, and Bandwidth, in MHz or as
                                    // an index, sets that phy's bandwidth.
                                    phyIdStr = xml.GetAttribute(tpXmlDefs.PhyNum);
                                    bandWidth = xml.GetAttribute(tpXmlDefs.bandWidth);
                                    bandwidth = System.Xml.XmlConvert.ToInt32(phyIdStr);
                                    ruHolder[bandwidth].bandwidth = ConvertBwToIndex(System.Xml.XmlConvert.ToUInt32(bandWidth));
                                    // Replaces the slots that the toneplan element set up for this
                                    // phy, so user_data elements for this phy must follow this Phy
                                    // element.
                                    ruHolder[bandwidth].ruInfo = new _RU_INFO[Constants_11ax.MaxBwSize + 1]; 		// more for all
                                    for (int bw = 0; bw < Constants_11ax.MaxBwSize+1; bw++)
                                    {
                                        ruHolder[bandwidth].ruInfo[bw].dataRates = new uint[Constants_11ax.MaxRuSize];
                                        ruHolder[bandwidth].ruInfo[bw].fec = new uint[Constants_11ax.MaxRuSize];
                                        ruHolder[bandwidth].ruInfo[bw].nss = new uint[Constants_11ax.MaxRuSize];
                                        ruHolder[bandwidth].ruInfo[bw].pwrBoost = new double[Constants_11ax.MaxRuSize];
                                        ruHolder[bandwidth].ruInfo[bw].aid = new uint[Constants_11ax.MaxRuSize];
                                        ruHolder[bandwidth].ruInfo[bw].payloadLen = new uint[Constants_11ax.MaxRuSize];
                                        ruHolder[bandwidth].ruInfo[bw].frequencyOffset = new ulong[Constants_11ax.MaxRuSize];
                                        ruHolder[bandwidth].ruInfo[bw].timeOffset = new ulong[Constants_11ax.MaxRuSize];
                                        ruHolder[bandwidth].ruInfo[bw].packetExt = new uint[Constants_11ax.MaxRuSize];
                                        ruHolder[bandwidth].ruInfo[bw].ltfGI = new uint[Constants_11ax.MaxRuSize];
                                        ruHolder[bandwidth].ruInfo[bw].nHE_LTF_Symbol = new uint[Constants_11ax.MaxRuSize];

                                        ruHolder[bandwidth].ruInfo[bw].userEntries = Constants_11ax.MaxRuSize;
                                        ruHolder[bandwidth].ruInfo[bw].userIndex = 0;
                                        for (uint ui = 0; ui < ruHolder[bandwidth].ruInfo[bw].userEntries; ui++)
                                        {
                                            ruHolder[bandwidth].ruInfo[bw].dataRates[ui] = 0;
                                            ruHolder[bandwidth].ruInfo[bw].nss[ui] = 1;
                                            ruHolder[bandwidth].ruInfo[bw].fec[ui] = Fec.BccIndex;
                                            ruHolder[bandwidth].ruInfo[bw].pwrBoost[ui] = 1;
                                            ruHolder[bandwidth].ruInfo[bw].aid[ui] = 1;
                                            ruHolder[bandwidth].ruInfo[bw].payloadLen[ui] = Constants_11ax.PayloadLen;
                                            ruHolder[bandwidth].ruInfo[bw].frequencyOffset[ui] = 0;
                                            ruHolder[bandwidth].ruInfo[bw].timeOffset[ui] = 0;
                                            ruHolder[bandwidth].ruInfo[bw].packetExt[ui] = 0;
                                            ruHolder[bandwidth].ruInfo[bw].ltfGI[ui] = 10;
                                            ruHolder[bandwidth].ruInfo[bw].nHE_LTF_Symbol[ui] = 0;
                                        }
                                    }
                                }
                                else if (xml.Name.ToLower().Contains(tpXmlDefs.user_data.ToLower()))
                                {
                                    try
                                    {
                                        // Only the last character is read, so slots are named with
                                        // a single digit, and the loader allocates only slots 0–8.
                                        // A non-digit lands in this catch, which logs and falls
                                        // back to slot 0 instead of failing the load.
                                        pi = System.Convert.ToUInt32(xml.Name.Substring(xml.Name.Length - 1, 1));
                                    }
                                    catch (Exception e)
                                    {
                                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error - ruHolder: " + e.Message);
                                        pi = 0;
                                    }
                                    userEntriesStr = xml.GetAttribute(tpXmlDefs.userEntries);
                                    // A count above MaxRuSize (10) makes the per-user loops below
                                    // index past their arrays, which fails the load.
                                    userEntries = System.Xml.XmlConvert.ToUInt32(userEntriesStr);
                                    userIndices = System.Xml.XmlConvert.ToUInt32(xml.GetAttribute(tpXmlDefs.userIndex));
                                    // The raw value goes into userIndices and its ruIndices
                                    // position into userIndex; userIndex="112", for example,
                                    // stores 112 and 27.
                                    tempType = RuIndexToSeq(userIndices);
                                    ruHolder[bandwidth].ruInfo[pi].userEntries = userEntries;
                                    ruHolder[bandwidth].ruInfo[pi].userIndex = tempType;
                                    ruHolder[bandwidth].ruInfo[pi].userIndices = userIndices;
                                }
                                else if (xml.Name.ToLower().Equals(tpXmlDefs.datarates.ToLower()))
                                {
                                    uint rate = 0;
                                    // Reads Index0 up to Index(n-1), and each must be present and
                                    // numeric; a rate of 999 stays 999 here and becomes 255 only
                                    // when packed.
                                    for (int i = 0; i < userEntries; i++)
                                    {
                                        rate = System.Xml.XmlConvert.ToUInt32(xml.GetAttribute(tpXmlDefs.Index + System.Xml.XmlConvert.ToString(i)));
                                        ruHolder[bandwidth].ruInfo[pi].dataRates[i] = rate;
                                    }
                                }
                                else if (xml.Name.ToLower().Equals(tpXmlDefs.fec.ToLower()))
                                {
                                    uint fec = 0;
                                    for (int i = 0; i < userEntries; i++)
                                    {
                                        // The fec and nss elements both read attributes named
                                        // Sel0, Sel1, and so on, each within its own element.
                                        fec = ConvertFecStringToIndex(xml.GetAttribute("Sel" + System.Xml.XmlConvert.ToString(i)));                        
                                        ruHolder[bandwidth].ruInfo[pi].fec[i] = fec;
                                    }
                                }
                                else if (xml.Name.ToLower().Equals(tpXmlDefs.PLL.ToLower()))
                                {
                                    uint payloadLen = 0;
                                    for (int i = 0; i < userEntries; i++)
                                    {
                                        // Stored as uint but packed as ushort, so a value above
                                        // 65535 keeps only its low 16 bits when sent.
                                        payloadLen = System.Xml.XmlConvert.ToUInt32(xml.GetAttribute(tpXmlDefs.PLL + System.Xml.XmlConvert.ToString(i)));
                                        ruHolder[bandwidth].ruInfo[pi].payloadLen[i] = payloadLen;
                                    }
                                }
                                else if (xml.Name.ToLower().Equals(tpXmlDefs.nLtfSym.ToLower()))
                                {
                                    uint nheSym = 0;
                                    for (int i = 0; i < userEntries; i++)
                                    {
                                        // Read from nHeLtfSym0 onward, and sent only when the
                                        // extended-field chipset check passes, as are PacketExt
                                        // and LtfGI.
                                        nheSym = System.Xml.XmlConvert.ToUInt32(xml.GetAttribute(tpXmlDefs.nLtfSym + System.Xml.XmlConvert.ToString(i)));
                                        ruHolder[bandwidth].ruInfo[pi].nHE_LTF_Symbol[i] = nheSym;
                                    }
                                }
                                else if (xml.Name.ToLower().Equals(tpXmlDefs.PE.ToLower()))
                                {
                                    uint peVal = 0;
                                    for (int i = 0; i < userEntries; i++)
                                    {
                                        peVal = System.Xml.XmlConvert.ToUInt32(xml.GetAttribute(tpXmlDefs.PE + System.Xml.XmlConvert.ToString(i)));
                                        ruHolder[bandwidth].ruInfo[pi].packetExt[i] = peVal;
                                    }
                                }
                                else if (xml.Name.ToLower().Equals(tpXmlDefs.ltfGI.ToLower()))
                                {
                                    UInt32 symGI = 0;
                                    for (int i = 0; i < userEntries; i++)
                                    {
                                        // The file gives an index 0–15, and the stored code is 16
                                        // × (index / 4) + (index % 4) + 1: 6 gives 16 + 2 + 1 =
                                        // 19, and 13 gives 48 + 1 + 1 = 50. Any index above 15
                                        // becomes 35, the same code as index 10.
                                        symGI = System.Xml.XmlConvert.ToUInt32(xml.GetAttribute(tpXmlDefs.ltfGI + System.Xml.XmlConvert.ToString(i)));
                                        switch (symGI)
                                        {
                                            case 0:
                                                symGI = 1;              // 1+x/x = 1 LTF / 3.2usec
                                                break;
                                            case 1:
                                                symGI = 2;              // 1+x/x = 1 LTF / 1.6usec
                                                break;
                                            case 2:
                                                symGI = 3;              // 1+x/x = 1 LTF / 0.8usec
                                                break;
                                            case 3:
                                                symGI = 4;              // 1+x/x = 2 LTF / 0.8usec
                                                break;
                                            case 4:
                                                symGI = 17;             // 2+x/x = 1 LTF / 3.2usec
                                                break;
                                            case 5:
                                                symGI = 18;             // 2+x/x = 1 LTF / 1.6usec
                                                break;
                                            case 6:
                                                symGI = 19;             // 2+x/x = 1 LTF / 0.8usec
                                                break;
                                            case 7:
                                                symGI = 20;             // 2+x/x = 2 LTF / 0.8usec
                                                break;
                                            case 8:
                                                symGI = 33;             // 4+x/x = 1 LTF / 3.2usec
                                                break;
                                            case 9:
                                                symGI = 34;             // 4+x/x = 1 LTF / 1.6usec
                                                break;
                                            case 10:
                                                symGI = 35;             // 4+x/x = 1 LTF / 0.8usec
                                                break;
                                            case 11:
                                                symGI = 36;             // 4+x/x = 2 LTF / 0.8usec
                                                break;
                                            case 12:
                                                symGI = 49;             // 6+x/x = 1 LTF / 3.2usec
                                                break;
                                            case 13:
                                                symGI = 50;             // 6+x/x = 1 LTF / 1.6usec
                                                break;
                                            case 14:
                                                symGI = 51;             // 6+x/x = 1 LTF / 0.8usec
                                                break;
                                            case 15:
                                                symGI = 52;             // 6+x/x = 2 LTF / 0.8usec	
                                                break;
                                            default:
                                                symGI = 35;             // 4 + 1x / 0.8 usec
                                                break;
                                        }
                                        ruHolder[bandwidth].ruInfo[pi].ltfGI[i] = symGI;
                                    }
                                }
                                else if (xml.Name.ToLower().Equals(tpXmlDefs.time.ToLower()))
                                {
                                    ulong tempOffsetTime = 0;
                                    for (int i = 0; i < userEntries; i++)
                                    {
                                        // The time element fills timeOffset from tOffsetN
                                        // attributes, and the frequency element below fills
                                        // frequencyOffset from fOffsetN.
                                        tempOffsetTime = System.Xml.XmlConvert.ToUInt64(xml.GetAttribute(tpXmlDefs.tOffset + System.Xml.XmlConvert.ToString(i)));
                                        ruHolder[bandwidth].ruInfo[pi].timeOffset[i] = tempOffsetTime;
                                    }
                                }
                                else if (xml.Name.ToLower().Equals(tpXmlDefs.frequency.ToLower()))
                                {
                                    ulong freqOffset = 0;
                                    for (int i = 0; i < userEntries; i++)
                                    {
                                        freqOffset = System.Xml.XmlConvert.ToUInt64(xml.GetAttribute(tpXmlDefs.fOffset + System.Xml.XmlConvert.ToString(i)));
                                        ruHolder[bandwidth].ruInfo[pi].frequencyOffset[i] = freqOffset;
                                    }
                                }
                                else if (xml.Name.ToLower().Equals(tpXmlDefs.nss.ToLower()))
                                {
                                    uint nss = 0;
                                    for (int i = 0; i < userEntries; i++)
                                    {
                                        nss = System.Xml.XmlConvert.ToUInt32(xml.GetAttribute("Sel" + System.Xml.XmlConvert.ToString(i)));
                                        nss = (nss == 0) ? 1 : nss;     // store 0 as 1
                                        ruHolder[bandwidth].ruInfo[pi].nss[i] = nss;
                                    }
                                }
                                else if (xml.Name.ToLower().Equals(tpXmlDefs.pwrBoost.ToLower()))
                                {
                                    double powerOffset = 0;
                                    for (int i = 0; i < userEntries; i++)
                                    {
                                        powerOffset = System.Xml.XmlConvert.ToDouble(xml.GetAttribute(tpXmlDefs.bOffset + System.Xml.XmlConvert.ToString(i)));
                                        // A boost of 0 is stored as 1, so once packed it goes out
                                        // as 8, the same as the default.
                                        if (powerOffset == 0)
                                        {
                                            powerOffset = 1;
                                        }
                                        ruHolder[bandwidth].ruInfo[pi].pwrBoost[i] = powerOffset;
                                    }
                                }
                                else if (xml.Name.ToLower().Equals(tpXmlDefs.AID.ToLower()))
                                {
                                    uint aidVal = Constants_11ax.AID_Base;
                                    for (int i = 0; i < userEntries; i++)
                                    {
                                        // Values above 255 keep only their low byte when packed
                                        // into the one-byte AID array.
                                        aidVal = System.Xml.XmlConvert.ToUInt32(xml.GetAttribute(tpXmlDefs.AID + System.Xml.XmlConvert.ToString(i)));
                                        ruHolder[bandwidth].ruInfo[pi].aid[i] = aidVal;
                                    }
                                }
                            }
                        }
                    }
                    xmlFileStream.Close();
                }
                // Returns true once the whole document has been read, even if it held no toneplan,
                // Phy or user_data element.
                return true;
            }
            catch (Exception exe)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error - Load File Failed : " + exe.Message);
                return false;
            }
        }

        // set individual user Initiators in the ruHolder
        public static bool OfdmaSetMcs(int phyId, uint bw20Index, uint userIndex, uint mcs)
        {
            // Writes straight into the shared holder with no range check, so phyId must be 0–2,
            // bw20Index must be within the phy's slots and userIndex must be 0–9, or the access
            // throws. The change reaches the module only on the next OfdmaLoadTonePlan, which
            // reads phy 0 alone.
            ruHolder[phyId].ruInfo[bw20Index].dataRates[userIndex] = mcs;
            return true;
        }

        public static bool OfdmaSetRuPower(int phyId, uint bw20Index, uint userIndex, double power)
        {

            return true;
        }

        // for sending out Ztx setting
        public static bool OfdmaSetFec(int phyId, uint bw20Index, uint userIndex, bool ldpc)
        {
            // true stores LdpcIndex (1) and false stores BccIndex (0), replacing an STBC value of
            // 2 read from the file.
            ruHolder[phyId].ruInfo[bw20Index].fec[userIndex] = (uint)(ldpc ? 1 : 0);
            return true;
        }

        public static bool OfdmaSetDcm(int phyId, uint bw20Index, uint userIndex, bool dcm)
        {

            return true;
        }



        // send to the module
        private static void SetPhyId(PhyID newPhyId)
        {
            string sendCmd;
            // Slots 1–3 are passed by ref to the create, param and complete calls, and any
            // non-empty text left in a slot is logged afterwards.
            string[] responseCollection = { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };

            // Command id 100 carries a single phyId parameter.
            WlanCommand.AddTLV2Create(100, ref responseCollection[1]);     // start a tlv2
            
            sendCmd = Convert.ToString((int)newPhyId);

            WlanCommand.AddTLV2Param("phyId", sendCmd, ref responseCollection[2]);
            WlanCommand.AddTLV2Complete(ref responseCollection[3]);

            foreach (string responseItem in responseCollection)
            {
                if (!string.IsNullOrEmpty(responseItem))
                {
                    InitiateMessageSend( ControlArea.Log, "ADD_QRCT_MESSAGE", responseItem);
                }
            }
       }


        // this does all the work for sending a tone plan to the module
        // called whenever setting or bandwidth change
        public static void OfdmaLoadTonePlan(int phyId)
        {
            // Slots 1–5 are passed by ref in turn: create, parameter block, complete, the status
            // read and the numRuSupported read. Any slot that ends up non-empty is logged at the
            // end.
            string[] responseCollection = { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 
                                              string.Empty, string.Empty, string.Empty, string.Empty };
            int eMax;
            byte[] byteBuffer;
            string respStr;
            uint retStatus;
            int ri;
            int i = 0, k = 0;

            for (ri = 0; ri < responseCollection.Length; ri++)
            {
                responseCollection[ri] = string.Empty;
            }


            // bandWidth is set to 0 here and overwritten once ruHolder's bandwidth index is known.
            ofdmaHolder.version = Constants_11ax.Version;
            ofdmaHolder.bandWidth = 0;
            
            ofdmaHolder.AllocIndx = new byte[Toneplan.SizeOf_ALLOCINDX];
            ofdmaHolder.AllocRUs = new byte[Toneplan.SizeOf_ALLOCINDX];
            ofdmaHolder.MCS = new byte[Toneplan.SizeOf_MAXCOUNT];
            ofdmaHolder.FEC = new byte[Toneplan.SizeOf_MAXCOUNT];
            ofdmaHolder.NSS = new byte[Toneplan.SizeOf_MAXCOUNT];
            ofdmaHolder.boost = new byte[Toneplan.SizeOf_MAXCOUNT];
            ofdmaHolder.AID = new byte[Toneplan.SizeOf_MAXCOUNT];
            ofdmaHolder.payloadLen = new ushort[Toneplan.SizeOf_MAXCOUNT];
            ofdmaHolder.Rsvd1 = new byte[Toneplan.SizeOf_MAXCOUNT];
            ofdmaHolder.Rsvd2 = new byte[Toneplan.SizeOf_MAXCOUNT];
            // The three extended arrays are allocated, filled and copied only when this chipset
            // check passes; otherwise the buffer space they would take is used by Rsvd1 and Rsvd2.
            if (WlanCommand.Chipset == "QC6390")
            {
                ofdmaHolder.ltfGI = new byte[Toneplan.SizeOf_MAXCOUNT];
                ofdmaHolder.nHE_LTF_Symbol = new ushort[Toneplan.SizeOf_MAXCOUNT];
                ofdmaHolder.packetExt = new ushort[Toneplan.SizeOf_MAXCOUNT];
            }

            // tell module which phyId we want
            SetPhyId( (PhyID)phyId);
            // The caller's phyId has already gone to the module; from here on, the tone plan is
            // read from ruHolder[0] whichever phy was asked for.
            phyId = 0;           // we use slot one for phyId - A, C is not used? if use B and D instead, need to move back...
            // Defaults for all 74 user positions, so positions past the last packed user go out
            // with NSS 1, boost 0, AID 1 and payload 1500, while MCS and FEC stay 0 from
            // allocation.
            for (i = 0; i < Toneplan.SizeOf_MAXCOUNT; i++)
            {
                ofdmaHolder.NSS[i] = 1;
                ofdmaHolder.boost[i] = 0;
                ofdmaHolder.AID[i] = 1;
                ofdmaHolder.payloadLen[i] = (ushort)Constants_11ax.PayloadLen;
                ofdmaHolder.Rsvd1[i] = 0;
                ofdmaHolder.Rsvd2[i] = 0;
                if (WlanCommand.Chipset == "QC6390")
                {
                    ofdmaHolder.packetExt[i] = 0;
                    ofdmaHolder.nHE_LTF_Symbol[i] = 0;
                    ofdmaHolder.ltfGI[i] = 10;
                }
            }

            // Bandwidth index b gives 2^b segments: 20 MHz gives 1, 40 gives 2, 80 gives 4 and 160
            // gives 8. AllocIndx and AllocRUs have 8 entries, so only indexes 0–3 fit.
            eMax = 1 << (byte)ruHolder[phyId].bandwidth;                    // # of RUs based on 20 * 2^bandwidth

            // Sent as the index plus one; for 80 MHz the stored 2 is sent as 3.
            ofdmaHolder.bandWidth = (byte)(ruHolder[phyId].bandwidth + 1);

            i = 0;                                      // index for AllocIndx/AllocRus
            k = 0;                                      // index for MCS,FEC,...
            // User settings are laid out back to back across all segments, with k running over
            // every user of every segment. With eMax = 8 and up to 10 users per segment, packing
            // stops once k reaches 74, the size of each per-user array.
            for (i = 0; i < eMax; i++)
            {
                // Worked example at 40 MHz with segment 0 holding 4 users and segment 1 holding 3:
                // AllocRUs becomes {4, 3}, segment 0 fills k = 0–3, segment 1 fills k = 4–6, and k
                // ends at 7.
                ofdmaHolder.AllocIndx[i] = (byte)ruHolder[phyId].ruInfo[i].userIndex;
                ofdmaHolder.AllocRUs[i] = (byte)ruHolder[phyId].ruInfo[i].userEntries;

                for (int ui = 0; ui < ofdmaHolder.AllocRUs[i] && k < Toneplan.SizeOf_MAXCOUNT; ui++)
                {
                    // 999 becomes 255, and any other rate is cast to byte, keeping its low 8 bits.
                    ofdmaHolder.MCS[k] = (byte)(ruHolder[phyId].ruInfo[i].dataRates[ui] == Constants_11ax.NineNineNine ? Constants_11ax.MCS999 : ruHolder[phyId].ruInfo[i].dataRates[ui]);
                    ofdmaHolder.FEC[k] = (byte)ruHolder[phyId].ruInfo[i].fec[ui];
                    ofdmaHolder.NSS[k] = (byte)ruHolder[phyId].ruInfo[i].nss[ui];
                    // Any stored NSS of 0 goes out as 1, the same rule the loader applies when
                    // reading.
                    ofdmaHolder.NSS[k] = (ofdmaHolder.NSS[k] == 0) ? (byte)1 : ofdmaHolder.NSS[k];

                    // Scaled by 8 and truncated: 1 gives 8, 2.5 gives 20 and 0.3 gives 2.
                    ofdmaHolder.boost[k] = (byte)(ruHolder[phyId].ruInfo[i].pwrBoost[ui] * 8);       // even steps up to 64 * 1/8 dBm
                    ofdmaHolder.AID[k] = (byte)ruHolder[phyId].ruInfo[i].aid[ui];
                    ofdmaHolder.payloadLen[k] = (ushort)ruHolder[phyId].ruInfo[i].payloadLen[ui];

                    if (WlanCommand.Chipset == "QC6390")
                    {
                        ofdmaHolder.ltfGI[k] = (byte)ruHolder[phyId].ruInfo[i].ltfGI[ui];
                        ofdmaHolder.nHE_LTF_Symbol[k] = (ushort)ruHolder[phyId].ruInfo[i].nHE_LTF_Symbol[ui];
                        ofdmaHolder.packetExt[k] = (ushort)ruHolder[phyId].ruInfo[i].packetExt[ui];
                    }
                    k++;                    // next index
                }
            }


            // Byte offsets: 0 version, 1 bandWidth, 2 AllocIndx, 10 AllocRUs, 18 MCS, 92 FEC, 166
            // NSS, 240 boost, 314 AID, and 388 payloadLen (148 bytes).
            byteBuffer = new byte[Toneplan.SizeOf_TLV2_OFDMATONEPLAN_PARMS];          // 1054
            // Command id 224 opens the TLV2 that the parameter block and complete calls below
            // finish.
            WlanCommand.AddTLV2Create(224, ref responseCollection[1]);
            ri = 2;         // next offset in byteBuffer
            byteBuffer[0] = ofdmaHolder.version;
            byteBuffer[1] = ofdmaHolder.bandWidth;

            Buffer.BlockCopy(ofdmaHolder.AllocIndx, 0, byteBuffer, ri, Toneplan.SizeOf_ALLOCINDX);
            ri += Toneplan.SizeOf_ALLOCINDX;

            Buffer.BlockCopy(ofdmaHolder.AllocRUs, 0, byteBuffer, ri, Toneplan.SizeOf_ALLOCINDX );
            ri += Toneplan.SizeOf_ALLOCINDX;

            Buffer.BlockCopy(ofdmaHolder.MCS, 0, byteBuffer, ri, Toneplan.SizeOf_MAXCOUNT);
            ri += Toneplan.SizeOf_MAXCOUNT;

            Buffer.BlockCopy(ofdmaHolder.FEC, 0, byteBuffer, ri, Toneplan.SizeOf_MAXCOUNT);
            ri += Toneplan.SizeOf_MAXCOUNT;

            Buffer.BlockCopy(ofdmaHolder.NSS, 0, byteBuffer, ri, Toneplan.SizeOf_MAXCOUNT);
            ri += Toneplan.SizeOf_MAXCOUNT;

            Buffer.BlockCopy(ofdmaHolder.boost, 0, byteBuffer, ri, Toneplan.SizeOf_MAXCOUNT);
            ri += Toneplan.SizeOf_MAXCOUNT;

            Buffer.BlockCopy(ofdmaHolder.AID, 0, byteBuffer, ri, Toneplan.SizeOf_MAXCOUNT);
            ri += Toneplan.SizeOf_MAXCOUNT;

            // Buffer.BlockCopy counts bytes, so the 74 ushorts take 148 bytes, each copied in the
            // host's byte order.
            Buffer.BlockCopy(ofdmaHolder.payloadLen, 0, byteBuffer, ri, Toneplan.SizeOf_MAXCOUNT * 2);
            ri += (Toneplan.SizeOf_MAXCOUNT * 2);

            // With the extended fields, packetExt starts at 536, nHE_LTF_Symbol at 684, ltfGI at
            // 832, Rsvd1 at 906 and Rsvd2 at 980, ending exactly at 1054. Without them, Rsvd1 and
            // Rsvd2 sit at 536 and 610, and bytes 684–1053 stay zero.
            if (WlanCommand.Chipset == "QC6390")
            {
                Buffer.BlockCopy(ofdmaHolder.packetExt, 0, byteBuffer, ri, Toneplan.SizeOf_MAXCOUNT * 2);
                ri += (Toneplan.SizeOf_MAXCOUNT * 2);

                Buffer.BlockCopy(ofdmaHolder.nHE_LTF_Symbol, 0, byteBuffer, ri, Toneplan.SizeOf_MAXCOUNT * 2);
                ri += (Toneplan.SizeOf_MAXCOUNT * 2);

                Buffer.BlockCopy(ofdmaHolder.ltfGI, 0, byteBuffer, ri, Toneplan.SizeOf_MAXCOUNT);
                ri += Toneplan.SizeOf_MAXCOUNT;
            }

            Buffer.BlockCopy(ofdmaHolder.Rsvd1, 0, byteBuffer, ri, Toneplan.SizeOf_MAXCOUNT);
            ri += Toneplan.SizeOf_MAXCOUNT;

            Buffer.BlockCopy(ofdmaHolder.Rsvd2, 0, byteBuffer, ri, Toneplan.SizeOf_MAXCOUNT);
            ri += Toneplan.SizeOf_MAXCOUNT;

            // 827 and the latest code doesn't look at anything past this value, mlib could be updated to be version aware.
            if (WlanCommand.Chipset == "IPQ807X")
            {
                // 388 bytes cover the header, both allocation arrays and the five one-byte
                // per-user arrays, stopping where payloadLen begins.
                WlanCommand.AddTLV2ParamBlock("toneplan", byteBuffer, 388, ref responseCollection[2]);    // just to be compat under the IPQ807X
            }
            else
            {
                // Every other chipset gets all 1054 bytes, including the zero tail when the
                // extended fields were not filled.
                WlanCommand.AddTLV2ParamBlock("toneplan", byteBuffer, byteBuffer.Length, ref responseCollection[2]);
            }

            WlanCommand.AddTLV2Complete(ref responseCollection[3]);

            // if we exceed current hardware, tell the user...
            respStr = WlanCommand.GetTLV2RspParam("status", ref responseCollection[4]);
            // Empty status text leaves retStatus at 0, while non-numeric text makes
            // Convert.ToUInt32 throw, and nothing in this method catches it.
            retStatus = 0;
            if (respStr.Length > 0)
            {
                retStatus = System.Convert.ToUInt32( respStr );
            }

            // Status 81 is the only value handled here: it triggers a read of numRuSupported into
            // slot 5 for the log line.
            if (retStatus == 81)
            {
                // get MAX RU
                respStr = WlanCommand.GetTLV2RspParam("numRuSupported", ref responseCollection[5]);
                uint numRuSupported = 0;
                if (respStr.Length > 0)
                {
                    numRuSupported = System.Convert.ToUInt32(respStr);
                }

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Exceeds current maximum RUs "+ numRuSupported + " supported");
            }

            // show it in tlv/log window as well
            foreach (string responseItem in responseCollection)
            {
                if (!string.IsNullOrEmpty(responseItem))
                {
                    InitiateMessageSend( ControlArea.Log, "ADD_QRCT_MESSAGE", responseItem);
                }
            }
        }

        // Method to use the pointer from the calling program to locate the callback and route appropriately 
        private static void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            // Packs the three arguments in the order the delegate takes them and calls
            // DynamicInvoke. With no delegate set, the message is dropped; an exception thrown by
            // the delegate comes back wrapped in a TargetInvocationException.
            object[] delegateParams = { controlArea, messageType, suppliedData };
            if (logMessageDelegate != null)
            {
                logMessageDelegate.DynamicInvoke(delegateParams);
            }

        }

    }



}
