/*
 * Edits an OFDMA tone plan held per PHY and per 20 MHz segment, and moves it between a data grid,
 * an XML file and a packed one-line text dump. Static lookup tables give the RU size labels, user
 * count and file value for each of the 36 RU allocation positions; ruHolder keeps the editable
 * per-user values, indexed by PHY, segment and user slot. The combo-box handlers set the static
 * cursors curPhyIndex, curBw, curBwIndex and curTpIndex and then call InitTp, which rebuilds the
 * grid from ruHolder; grid edits flow back into ruHolder through the cell and combo handlers. Load
 * and save translate between ruHolder and XML, and both end by calling OfdmaLoadTonePlan to pack
 * the plan into ofdmaHolder and log it. InitRuDef must run before InitRuInfo, because the blank
 * plan takes its user count from ruDef.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace ToneWizard
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Sizes and marker values shared by the lookup tables, the grid, the packing code and the
        /// file code below.
        /// </summary>
        private static class Constants
        {
            /// <summary>
            /// Written as the Version attribute on save and compared as text on load, so a file
            /// whose Version is not exactly "200" is refused; OfdmaLoadTonePlan also packs it as
            /// the ver= field.
            /// </summary>
            public const int    Version                     = 200;               
            /// <summary>
            /// Width of one unit column on a plain segment; InitTp sizes every RU column as a
            /// multiple of it.
            /// </summary>
            public const int    ColWidth80                  = 80;            
            /// <summary>
            /// Narrower unit used on 13+13 segments, which show one extra column: ten units of 72
            /// make 720, the same width as nine units of 80.
            /// </summary>
            public const int    ColWidth72                  = 72;                      
            /// <summary>
            /// Number of RU allocation positions; it matches the 36 items of comboBoxTPIndex and
            /// the row count of every per-allocation table.
            /// </summary>
            public const int    MaxRuIndex                  = 36;                 
            /// <summary>
            /// Stored MCS value meaning no MCS. It equals the position of "MCS999" in the grid's
            /// 15-item MCS list, so a combo index can be stored as it is, and DrawRuBoxes draws
            /// boxes only for users below it.
            /// </summary>
            public const int    MCS999                      = 14;                       
            /// <summary>
            /// Shown in the grid and written to the file in place of the no-MCS value 14; the
            /// loader turns 999 back into 14.
            /// </summary>
            public const int    NineNineNine                = 999;                    
            /// <summary>
            /// Number of PHY slots in ruHolder, one for each of the three names the constructor
            /// puts in comboBoxPhy.
            /// </summary>
            public const int    MaxPhy                      = 3;                 
            /// <summary>
            /// Number of PHYs the save loop writes, so only PHY 0 reaches the file.
            /// </summary>
            public const int    MaxPhyV0                    = 1;                    
            /// <summary>
            /// Length of each per-user array in a segment created by the loader; ten is the largest
            /// user count in either table, reached by position 0 on a 13+13 segment.
            /// </summary>
            public const int    MaxRuSize                   = 10;                
            /// <summary>
            /// Number of segment entries allocated per PHY by the loader; InitRuInfo allocates
            /// MaxBwSize entries instead.
            /// </summary>
            public const int    MaxRuItems                  = 9;                          
            /// <summary>
            /// Segments per PHY in InitRuInfo, one per 20 MHz slice of the widest bandwidth, 160
            /// MHz.
            /// </summary>
            public const int    MaxBwSize                   = 8;                
            /// <summary>
            /// Default AID given to every new user slot.
            /// </summary>
            public const uint   AID_Base                    = 1u;              
            /// <summary>
            /// Default payload length given to every new user slot.
            /// </summary>
            public const uint   PayloadLen                  = 1500u;                   
        }

        /// <summary>
        /// Row positions in dataGridView1. They hold only because InitTp adds its rows in exactly
        /// this order; InitTp builds rows 0 to 8, while dataGridView1_CellValueChanged also has
        /// branches for rows 9 and 10.
        /// </summary>
        private static class Row
        {
            // MCS Index
            public const int   MCS                          = 0;             

            // FEC Type
            public const int   FEC                          = 1;           

            // NSS
            public const int   NSS                          = 2;             

            // Power Boost
            public const int   PBOOST                       = 3;

            // AID
            public const int AID                            = 4;

            // Payload Length
            public const int PLL                            = 5;

            // Packet Extension
            public const int PE                             = 6;

            // LTF GI
            public const int LTF_GI                         = 7;

            // Number of Symbols
            public const int NSYM                           = 8;

            // Frequency Offset
            public const int FOFF                           = 9;

            // Time Offset
            public const int TOFF                           = 10;
        }

        /// <summary>
        /// FEC names as they appear in the grid and in the file, with the numbers ruInfo stores for
        /// them. The grid's FEC list offers BCC and LDPC at positions 0 and 1, so a combo index
        /// equals its stored value; STBC (2) only comes in through a loaded file.
        /// </summary>
        private static class Fec
        {
            public const string Bcc                         = "BCC";
            public const string Ldpc                        = "LDPC";
            public const string Stbc                        = "STBC";

            public const int BccIndex                       = 0;
            public const int LdpcIndex                      = 1;
            public const int StbcIndex                      = 2;
        }

        /// <summary>
        /// Bandwidths in MHz, as written in the file's Bandwidth attribute, and their indices,
        /// which follow the item order of comboBoxBw. An index b covers 1 &lt;&lt; b segments of 20
        /// MHz: index 0 gives 1 segment, index 3 gives 8.
        /// </summary>
        private static class BW
        {
            public const int Bw160                          = 160;
            public const int Bw80                           = 80;
            public const int Bw40                           = 40;
            public const int Bw20                           = 20;

            public const int Bw160Index                     = 3;
            public const int Bw80Index                      = 2;
            public const int Bw40Index                      = 1;
            public const int Bw20Index                      = 0;
        }

        /// <summary>
        /// Element and attribute names of tone plan files. The loader lowercases element names
        /// before comparing them, so pairs here that differ only in case name the same element.
        /// </summary>
        private static class tpXmlDefs
        {
            public const string tonePlan                    = "toneplan";
            public const string Version                     = "Version";
            public const string Phy                         = "Phy";
            public const string PhyNum                      = "PhyNum";
            public const string bandWidth                   = "Bandwidth";
            public const string userEntries                 = "userEntries";
            public const string USER_DATA                   = "USER_DATA";
            public const string user_data                   = "user_data";
            public const string userIndex                   = "userIndex";
            public const string Power                       = "Power";
            public const string power                       = "power";
            public const string Index                       = "Index";
            public const string dataRates                   = "dataRates";
            public const string datarates                   = "datarates";
            public const string bOffset                     = "bOffset";
            public const string PLL                         = "payloadLen";
            public const string fOffset                     = "fOffset";
            public const string tOffset                     = "tOffset";
            public const string FEC                         = "FEC";
            public const string fec                         = "fec";
            public const string NSS                         = "NSS";
            public const string nss                         = "nss";
            public const string Frequency                   = "Frequency";
            public const string frequency                   = "frequency";
            public const string Time                        = "Time";
            public const string time                        = "time";
            public const string AID                         = "AID";
            public const string PE                          = "PacketExt";
            public const string ltfGI                       = "LtfGI";
            public const string nLtfSym                     = "nHeLtfSym";
            public const string trigLvl                     = "TrigLevel";
            public const string srcPower                    = "srcPower";
            public const string pwrBoost                    = "pwrBoost";
        }

        /// <summary>
        /// Sizes of the packed TLV2_OFDMATONEPLAN_PARMS layout that OfdmaLoadTonePlan fills.
        /// </summary>
        public static class Toneplan
        {
            /// <summary>
            /// Byte count of the struct's fields laid back to back: 1 + 1 for version and
            /// bandWidth, 8 + 8 for AllocIndx and AllocRUs, eight byte arrays of 74 (592) and three
            /// ushort arrays of 74 (444), so 18 + 592 + 444 = 1054.
            /// </summary>
            public const int SizeOf_TLV2_OFDMATONEPLAN_PARMS = 1054;
            /// <summary>
            /// One allocation entry per 20 MHz segment, so eight cover 160 MHz.
            /// </summary>
            public const int SizeOf_ALLOCINDX = 8;
            /// <summary>
            /// Number of user slots in each per-user array; OfdmaLoadTonePlan stops packing users
            /// once this many have been placed.
            /// </summary>
            public const int SizeOf_MAXCOUNT = 74;
        }

        /// <summary>
        /// Packed form of one PHY's plan: allocation position and user count for each segment, then
        /// per-user arrays in which the users of all segments follow one another. OfdmaLoadTonePlan
        /// allocates every array before it writes to it.
        /// </summary>
        public struct TLV2_OFDMATONEPLAN_PARMS
        {
            public byte version;
            public byte bandWidth;
            public byte[] AllocIndx;

            public byte[] AllocRUs;
            public byte[] MCS;
            public byte[] FEC;
            public byte[] NSS;
            public byte[] boost;
            public byte[] AID;
            public ushort[] payloadLen;
            public ushort[] nHE_LTF_Symbol;
            public byte[] ltfGI;
            public ushort[] packetExt;
            public byte[] Rsvd1;
            public byte[] Rsvd2;
        }


        /// <summary>
        /// User count for each allocation position, equal to the number of labels before the "00"
        /// padding in the same row of ruTones; position 16 ("52", "52", "106") has 3 users.
        /// </summary>
        private static uint[] userEntries = new uint[Constants.MaxRuIndex]
        {
            9, 8, 8, 7, 8, 7, 7, 6, 8,  7,  7,  6,  7,  6,  6,  5,  3,  3, 
            6, 5, 5, 4, 6, 5, 5, 4, 2,  4,  1,  1,  1,  3,  1,  1,  1,  1
        };

        /// <summary>
        /// Allocation value written to the file for each position. Each is the bit pattern of the
        /// matching comboBoxTPIndex label with its y and z bits taken as zero: position 17,
        /// "b00011y2y1y0", gives 0b00011000 = 24. RuIndexToSeq maps these values back to positions
        /// on load.
        /// </summary>
        private static uint[] ruIndices = new uint[Constants.MaxRuIndex]
        {
               0,  1,  2,  3,  4,  5,  6,  7,  8,  9,  10, 11, 12, 13, 14, 15, 16, 24, 32, 40, 48, 56,
              64, 72, 80, 88, 96, 112,113,114,115,128,192,200,208,216
        };

        /// <summary>
        /// RU size labels per allocation, padded with "00" to nine entries. InitRuDef keeps only
        /// the first userEntries[r] labels of each row, and InitTp uses the labels as column names,
        /// which in turn decide the column widths.
        /// </summary>
        static string[][] ruTones = new string[Constants.MaxRuIndex][]
        {
            new string[9] { "26", "26", "26", "26", "26", "26", "26", "26", "26" },
            new string[9] { "26", "26", "26", "26", "26", "26", "26", "52", "00" },
            new string[9] { "26", "26", "26", "26", "26", "52", "26", "26", "00" },
            new string[9] { "26", "26", "26", "26", "26", "52", "52", "00", "00" },
            new string[9] { "26", "26", "52", "26", "26", "26", "26", "26", "00" },
            new string[9] { "26", "26", "52", "26", "26", "26", "52", "00", "00" },
            new string[9] { "26", "26", "52", "26", "52", "26", "26", "00", "00" },
            new string[9] { "26", "26", "52", "26", "52", "52", "00", "00", "00" },
            new string[9] { "52", "26", "26", "26", "26", "26", "26", "26", "00" },
            new string[9] { "52", "26", "26", "26", "26", "26", "52", "00", "00" },
            new string[9] { "52", "26", "26", "26", "52", "26", "26", "00", "00" },
            new string[9] { "52", "26", "26", "26", "52", "52", "00", "00", "00" },
            new string[9] { "52", "52", "26", "26", "26", "26", "26", "00", "00" },
            new string[9] { "52", "52", "26", "26", "26", "52", "00", "00", "00" },
            new string[9] { "52", "52", "26", "52", "26", "26", "00", "00", "00" },
            new string[9] { "52", "52", "26", "52", "52", "00", "00", "00", "00" },
            new string[9] { "52", "52", "106", "00", "00", "00", "00", "00", "00" },
            new string[9] { "106", "52", "52", "00", "00", "00", "00", "00", "00" },
            new string[9] { "26", "26", "26", "26", "26", "106", "00", "00", "00" },
            new string[9] { "26", "26", "52", "26", "106", "00", "00", "00", "00" },
            new string[9] { "52", "26", "26", "26", "106", "00", "00", "00", "00" },
            new string[9] { "52", "52", "26", "106", "00", "00", "00", "00", "00" },
            new string[9] { "106", "26", "26", "26", "26", "26", "00", "00", "00" },
            new string[9] { "106", "26", "26", "26", "52", "00", "00", "00", "00" },
            new string[9] { "106", "26", "52", "26", "26", "00", "00", "00", "00" },
            new string[9] { "106", "26", "52", "52", "00", "00", "00", "00", "00" },
            new string[9] { "106", "106", "00", "00", "00", "00", "00", "00", "00" },
            new string[9] { "52", "52", "52", "52", "00", "00", "00", "00", "00" },
            new string[9] { "242", "00", "00", "00", "00", "00", "00", "00", "00" },
            new string[9] { "484", "00", "00", "00", "00", "00", "00", "00", "00" },
            new string[9] { "996", "00", "00", "00", "00", "00", "00", "00", "00" },
            new string[9] { "106", "26", "106", "00", "00", "00", "00", "00", "00" },
            new string[9] { "242", "00", "00", "00", "00", "00", "00", "00", "00" },
            new string[9] { "484", "00", "00", "00", "00", "00", "00", "00", "00" },
            new string[9] { "996", "00", "00", "00", "00", "00", "00", "00", "00" },
            new string[9] { "996_996", "00", "00", "00", "00", "00", "00", "00", "00" }
        };

        // 13 + 13 MHz tone plans
        static string[][] ruTones13 = new string[Constants.MaxRuIndex][]
        {
            new string[10] { "13+13", "26", "26", "26", "26", "26", "26", "26", "26", "26" },
            new string[10] { "13+13", "26", "26", "26", "26", "26", "26", "26", "52", "00" },
            new string[10] { "13+13", "26", "26", "26", "26", "26", "52", "26", "26", "00" },
            new string[10] { "13+13", "26", "26", "26", "26", "26", "52", "52", "00", "00" },
            new string[10] { "13+13", "26", "26", "52", "26", "26", "26", "26", "26", "00" },
            new string[10] { "13+13", "26", "26", "52", "26", "26", "26", "52", "00", "00" },
            new string[10] { "13+13", "26", "26", "52", "26", "52", "26", "26", "00", "00" },
            new string[10] { "13+13", "26", "26", "52", "26", "52", "52", "00", "00", "00" },
            new string[10] { "13+13", "52", "26", "26", "26", "26", "26", "26", "26", "00" },
            new string[10] { "13+13", "52", "26", "26", "26", "26", "26", "52", "00", "00" },
            new string[10] { "13+13", "52", "26", "26", "26", "52", "26", "26", "00", "00" },
            new string[10] { "13+13", "52", "26", "26", "26", "52", "52", "00", "00", "00" },
            new string[10] { "13+13", "52", "52", "26", "26", "26", "26", "26", "00", "00" },
            new string[10] { "13+13", "52", "52", "26", "26", "26", "52", "00", "00", "00" },
            new string[10] { "13+13", "52", "52", "26", "52", "26", "26", "00", "00", "00" },
            new string[10] { "13+13", "52", "52", "26", "52", "52", "00", "00", "00", "00" },
            new string[10] { "13+13", "52", "52", "106", "00", "00", "00", "00", "00", "00" },
            new string[10] { "13+13", "106", "52", "52", "00", "00", "00", "00", "00", "00" },
            new string[10] { "13+13", "26", "26", "26", "26", "26", "106", "00", "00", "00" },
            new string[10] { "13+13", "26", "26", "52", "26", "106", "00", "00", "00", "00" },
            new string[10] { "13+13", "52", "26", "26", "26", "106", "00", "00", "00", "00" },
            new string[10] { "13+13", "52", "52", "26", "106", "00", "00", "00", "00", "00" },
            new string[10] { "13+13", "106", "26", "26", "26", "26", "26", "00", "00", "00" },
            new string[10] { "13+13", "106", "26", "26", "26", "52", "00", "00", "00", "00" },
            new string[10] { "13+13", "106", "26", "52", "26", "26", "00", "00", "00", "00" },
            new string[10] { "13+13", "106", "26", "52", "52", "00", "00", "00", "00", "00" },
            new string[10] { "13+13", "106", "106", "00", "00", "00", "00", "00", "00", "00" },
            new string[10] { "13+13", "52", "52", "52", "52", "00", "00", "00", "00", "00" },
            new string[10] { "13+13", "242", "00", "00", "00", "00", "00", "00", "00", "00" },
            new string[10] { "13+13", "484", "00", "00", "00", "00", "00", "00", "00", "00" },
            new string[10] { "13+13", "996", "00", "00", "00", "00", "00", "00", "00", "00" },
            new string[10] { "13+13", "106", "26", "106", "00", "00", "00", "00", "00", "00" },
            new string[10] { "13+13", "242", "00", "00", "00", "00", "00", "00", "00", "00" },
            new string[10] { "13+13", "484", "00", "00", "00", "00", "00", "00", "00", "00" },
            new string[10] { "13+13", "996", "00", "00", "00", "00", "00", "00", "00", "00" },
            new string[10] { "13+13", "996_996", "00", "00", "00", "00", "00", "00", "00", "00" }
        };

        /// <summary>
        /// Segment labels for each bandwidth index; row b holds the 1 &lt;&lt; b labels that are
        /// loaded into comboBoxBwIndex for that bandwidth.
        /// </summary>
        static string[][] bwSegment = new string[4][]
        {
            new string[1] { "1st 20MHz" },
            new string[2] { "1st 20MHz", "2nd 20MHz" },
            new string[4] { "1st 20MHz", "2nd 20MHz", "3rd 20MHz", "4th 20MHz" },
            new string[8] { "1st 20MHz", "2nd 20MHz", "3rd 20MHz", "4th 20MHz",
                            "5th 20MHz", "6th 20MHz", "7th 20MHz", "8th 20MHz" },
        };

        /// <summary>
        /// Editable settings of one 20 MHz segment. userIndex is a position 0..35 in the allocation
        /// tables rather than the value written to the file, and each array holds one value per
        /// user slot, indexed by grid column.
        /// </summary>
        private struct _RU_INFO
        {
            public uint     userIndex;
            /// <summary>
            /// Number of users, and so of grid columns, in this segment; on a 13+13 segment InitTp
            /// sets it to the count that includes the extra 13+13 column.
            /// </summary>
            public uint     userEntries;

            /// <summary>
            /// MCS per user, 0 to 13, or 14 for no MCS.
            /// </summary>
            public uint[]   dataRates;
            /// <summary>
            /// Stream count per user, stored one less than shown: 0 means 1 stream, and the grid,
            /// the file and the packing all add 1.
            /// </summary>
            public uint[]   nss;

            /// <summary>
            /// FEC per user as a Fec index: 0 BCC, 1 LDPC, 2 STBC.
            /// </summary>
            public uint[]   fec;
            /// <summary>
            /// Power boost factor; grid edits are clamped to 0.5..2.0, and OfdmaLoadTonePlan packs
            /// it in eighths.
            /// </summary>
            public double[] pwrBoost;

            public uint[]   aid;
            public uint[]   payloadLen;

            /// <summary>
            /// Offsets read from the file's frequency and time elements or typed into grid rows 9
            /// and 10; the save does not write them and OfdmaLoadTonePlan does not pack them.
            /// </summary>
            public ulong[]  frequencyOffset;
            public ulong[]  timeOffset;

            /// <summary>
            /// Per-user values packed into ofdmaHolder as they are; ltfGI is a position 0..15 in
            /// the grid's LTF GI list, and 0 HE-LTF symbols is the "none" default.
            /// </summary>
            public uint[]   packetExt;
            public uint[]   ltfGI;
            public uint[]   nHE_LTF_Symbol;
        }

        /// <summary>
        /// Editable plan for each PHY, reset by InitRuInfo and replaced element by element by the
        /// loader.
        /// </summary>
        static private  _RU_HOLDER[]    ruHolder = new _RU_HOLDER[Constants.MaxPhy];
    /// <summary>
    /// One PHY's plan: its bandwidth and one _RU_INFO per 20 MHz segment.
    /// </summary>
    private struct _RU_HOLDER
        {
            public uint                 version;
            /// <summary>
            /// The value is a bandwidth index 0..3, not MHz; the save converts it to MHz and the
            /// loader converts it back.
            /// </summary>
            public uint                 bandwidth;                          // BW20, BW40, BW80, BW160
            public _RU_INFO[]           ruInfo;
        }

        /// <summary>
        /// Fixed description of one allocation position: its RU labels, user count and file value.
        /// </summary>
        private struct _RU_TONE
        {
            public string[]             ruTone;
            public uint                 nRu;
            public uint                 userIndex;
        }


        /// <summary>
        /// Plain and 13+13 descriptions of every allocation position, built once by InitRuDef from
        /// the static tables.
        /// </summary>
        static private  _RU_TONE[]      ruDef = new _RU_TONE[Constants.MaxRuIndex];
        static private  _RU_TONE[]      ruDef13 = new _RU_TONE[Constants.MaxRuIndex];


        /// <summary>
        /// Selected 20 MHz segment, 0..7; every edit handler uses it as the ruInfo index.
        /// </summary>
        static private  int             curBwIndex = 0;
	    /// <summary>
	    /// Selected bandwidth index, 0..3. InitTp reads it to decide which segments are 13+13, so
	    /// it has to be set before InitTp runs.
	    /// </summary>
	    static private  int             curBw = 0;
	    /// <summary>
	    /// Selected allocation position in comboBoxTPIndex.
	    /// </summary>
	    static private  int             curTpIndex = 0;
        /// <summary>
        /// Selected PHY; as a static int it starts at 0.
        /// </summary>
        static private int              curPhyIndex;
        /// <summary>
        /// Packed plan built by OfdmaLoadTonePlan; its arrays are recreated on every call.
        /// </summary>
        protected TLV2_OFDMATONEPLAN_PARMS ofdmaHolder = new TLV2_OFDMATONEPLAN_PARMS();

        /// <summary>
        /// Packs PHY 0's plan from ruHolder into ofdmaHolder and appends a timestamp, the file name
        /// and the packed plan as one text line to the message box. All arrays are allocated and
        /// given defaults first, then the users of each enabled segment are copied in segment
        /// order.
        /// </summary>
        private void OfdmaLoadTonePlan(int phyId, string fileName)
        {
            richTextBox1.AppendText(DateTime.Now.ToString("yyyy-MM-dd h:mm:ss tt") + "\r\n");
            richTextBox1.AppendText("File: " + fileName + "\r\n");
            ofdmaHolder.version = Constants.Version; // For 802.11ax OFDMA
            ofdmaHolder.bandWidth = 0;
            ofdmaHolder.AllocIndx = new byte[Toneplan.SizeOf_ALLOCINDX];
            ofdmaHolder.AllocRUs = new byte[Toneplan.SizeOf_ALLOCINDX];
            ofdmaHolder.MCS = new byte[Toneplan.SizeOf_MAXCOUNT];
            ofdmaHolder.FEC = new byte[Toneplan.SizeOf_MAXCOUNT];
            ofdmaHolder.NSS = new byte[Toneplan.SizeOf_MAXCOUNT];
            ofdmaHolder.boost = new byte[Toneplan.SizeOf_MAXCOUNT];
            ofdmaHolder.AID = new byte[Toneplan.SizeOf_MAXCOUNT];
            ofdmaHolder.payloadLen = new ushort[Toneplan.SizeOf_MAXCOUNT];
            ofdmaHolder.ltfGI = new byte[Toneplan.SizeOf_MAXCOUNT];
            ofdmaHolder.nHE_LTF_Symbol = new ushort[Toneplan.SizeOf_MAXCOUNT];
            ofdmaHolder.packetExt = new ushort[Toneplan.SizeOf_MAXCOUNT];
            ofdmaHolder.Rsvd1 = new byte[Toneplan.SizeOf_MAXCOUNT];   // Future update fields
            ofdmaHolder.Rsvd2 = new byte[Toneplan.SizeOf_MAXCOUNT];   // Future update fields

            phyId = 0;

            // MCS and FEC get no defaults here, so slots past the last user keep 0 from the new
            // arrays.
            for (int i = 0; i < Toneplan.SizeOf_MAXCOUNT; i++)
            {
                ofdmaHolder.NSS[i] = 1;
                ofdmaHolder.boost[i] = 0;
                ofdmaHolder.AID[i] = 1;
                ofdmaHolder.payloadLen[i] = 1500;
                ofdmaHolder.packetExt[i] = 0; /* default: no packet extension */
                ofdmaHolder.nHE_LTF_Symbol[i] = 0; /* default: none */
                ofdmaHolder.ltfGI[i] = (byte)10;       /* default: 2x 1.6us */
                ofdmaHolder.Rsvd1[i] = 0;
                ofdmaHolder.Rsvd2[i] = 0;
            }

            // Bandwidth index b enables 1 << b segments: BW80 (index 2) gives 4, BW160 (index 3)
            // gives 8, which still fits the 8 entries of AllocIndx.
            int bwSeq = 1 << (byte)ruHolder[phyId].bandwidth;    /* enabled band-width segments */

            // The packed bandwidth is the index plus one, so BW20 packs as 1 and BW160 as 4.
            ofdmaHolder.bandWidth = (byte)(ruHolder[phyId].bandwidth + 1);

            // jj runs across all segments, so users are packed back to back. With two segments of
            // 9 and 1 users, segment 0 fills slots 0..8 and segment 1 fills slot 9. Slots past the
            // last user keep the defaults set above; packing stops once jj reaches 74.
            int ii = 0, jj = 0;
            for (int i = 0; i < bwSeq; i++)
            {
                // Segments at or beyond bwSeq keep 0 in AllocIndx and AllocRUs. AllocIndx receives
                // the stored position 0..35, not the ruIndices value written to files.
                ofdmaHolder.AllocIndx[i] = (byte)ruHolder[phyId].ruInfo[i].userIndex;
                ofdmaHolder.AllocRUs[i] = (byte)ruHolder[phyId].ruInfo[i].userEntries; /* RU entries */

                for (int k = 0; k < ofdmaHolder.AllocRUs[i] && jj < Toneplan.SizeOf_MAXCOUNT; k++)
                {
                    // The no-MCS value 14 is packed as 255; MCS 0 to 13 pass through unchanged.
                    ofdmaHolder.MCS[jj] = (byte)(ruHolder[phyId].ruInfo[i].dataRates[k] == (uint)Constants.MCS999 ? 255 : ruHolder[phyId].ruInfo[i].dataRates[k]);
                    ofdmaHolder.FEC[jj] = (byte)ruHolder[phyId].ruInfo[i].fec[k];
                    // Stored stream counts are zero-based, so the increment gives the real count:
                    // stored 0 packs as 1.
                    ofdmaHolder.NSS[jj] = (byte)ruHolder[phyId].ruInfo[i].nss[k];
                    ofdmaHolder.NSS[jj]++;

                    // Boost is packed in eighths and truncated by the cast: 1.0 gives 8, 0.5 gives
                    // 4, 2.0 gives 16 and 1.3 gives 10.
                    ofdmaHolder.boost[jj] = (byte)(ruHolder[phyId].ruInfo[i].pwrBoost[k] * 8.0);

                    // The cast keeps only the low 8 bits of the AID, so 300 would pack as 44.
                    ofdmaHolder.AID[jj] = (byte)ruHolder[phyId].ruInfo[i].aid[k];

                    // The cast keeps the low 16 bits of the payload length, so values up to 65535
                    // pack unchanged.
                    ofdmaHolder.payloadLen[jj] = (ushort)ruHolder[phyId].ruInfo[i].payloadLen[k];
                    ofdmaHolder.ltfGI[jj] = (byte)ruHolder[phyId].ruInfo[i].ltfGI[k];
                    ofdmaHolder.nHE_LTF_Symbol[jj] = (ushort)ruHolder[phyId].ruInfo[i].nHE_LTF_Symbol[k];
                    ofdmaHolder.packetExt[jj] = (ushort)ruHolder[phyId].ruInfo[i].packetExt[k];
                    jj++;
                }
            }

            // The dump is one line of colon-separated key=value fields, each array field listing
            // every slot, used or not, separated by commas. For a blank BW20 plan it begins
            // --toneplan ver=200:bndwth=1:indx=0,0,0,0,0,0,0,0:rus=9,0,0,0,0,0,0,0.
            string output = $"--toneplan ver={ofdmaHolder.version}:bndwth={ofdmaHolder.bandWidth}";
            output += ":indx=";
            // The segment fields print all 8 slots, with a comma only between items and none after
            // the last.
            for (int i = 0; i < Toneplan.SizeOf_ALLOCINDX; i++)
            {
                output += $"{ofdmaHolder.AllocIndx[i]}";
                if (i < Toneplan.SizeOf_ALLOCINDX - 1)
                {
                    output += ",";
                }
            }
            output += ":rus=";
            for (int i = 0; i < Toneplan.SizeOf_ALLOCINDX; i++)
            {
                output += $"{ofdmaHolder.AllocRUs[i]}";
                if (i < Toneplan.SizeOf_ALLOCINDX - 1)
                {
                    output += ",";
                }
            }
            // Every per-user field prints all 74 slots, so the line length does not depend on how
            // many users the plan has.
            output += ":mcs=";
            for (int i = 0; i < Toneplan.SizeOf_MAXCOUNT; i++)
            {
                output += $"{ofdmaHolder.MCS[i]}";
                if (i < (Toneplan.SizeOf_MAXCOUNT-1))
                {
                    output += ",";
                }
            }
            output += ":fec=";
            for (int i = 0; i < Toneplan.SizeOf_MAXCOUNT; i++)
            {
                output += $"{ofdmaHolder.FEC[i]}";
                if (i < (Toneplan.SizeOf_MAXCOUNT-1))
                {
                    output += ",";
                }
            }
            output += ":nss=";
            for (int i = 0; i < Toneplan.SizeOf_MAXCOUNT; i++)
            {
                output += $"{ofdmaHolder.NSS[i]}";
                if (i < (Toneplan.SizeOf_MAXCOUNT-1))
                {
                    output += ",";
                }
            }
            output += ":boost=";
            for (int i = 0; i < Toneplan.SizeOf_MAXCOUNT; i++)
            {
                output += $"{ofdmaHolder.boost[i]}";
                if (i < (Toneplan.SizeOf_MAXCOUNT-1))
                {
                    output += ",";
                }
            }
            output += ":id=";
            for (int i = 0; i < Toneplan.SizeOf_MAXCOUNT; i++)
            {
                output += $"{ofdmaHolder.AID[i]}";
                if (i < (Toneplan.SizeOf_MAXCOUNT-1))
                {
                    output += ",";
                }
            }
            output += ":pyloadl=";
            for (int i = 0; i < Toneplan.SizeOf_MAXCOUNT; i++)
            {
                output += $"{ofdmaHolder.payloadLen[i]}";
                if (i < (Toneplan.SizeOf_MAXCOUNT-1))
                {
                    output += ",";
                }
            }
            output += ":pktext=";
            for (int i = 0; i < Toneplan.SizeOf_MAXCOUNT; i++)
            {
                output += $"{ofdmaHolder.packetExt[i]}";
                if (i < (Toneplan.SizeOf_MAXCOUNT-1))
                {
                    output += ",";
                }
            }
            output += ":ltf=";
            for (int i = 0; i < Toneplan.SizeOf_MAXCOUNT; i++)
            {
                output += $"{ofdmaHolder.nHE_LTF_Symbol[i]}";
                if (i < (Toneplan.SizeOf_MAXCOUNT-1))
                {
                    output += ",";
                }
            }
            output += ":ltfgi=";
            for (int i = 0; i < Toneplan.SizeOf_MAXCOUNT; i++)
            {
                output += $"{ofdmaHolder.ltfGI[i]}";
                if (i < (Toneplan.SizeOf_MAXCOUNT-1))
                {
                    output += ",";
                }
            }
            output += ":rsvd1=";
            for (int i = 0; i < Toneplan.SizeOf_MAXCOUNT; i++)
            {
                output += $"{ofdmaHolder.Rsvd1[i]}";
                if (i < (Toneplan.SizeOf_MAXCOUNT-1))
                {
                    output += ",";
                }
            }
            output += ":rsvd2=";
            for (int i = 0; i < Toneplan.SizeOf_MAXCOUNT; i++)
            {
                output += $"{ofdmaHolder.Rsvd2[i]}";
                if (i < (Toneplan.SizeOf_MAXCOUNT-1))
                {
                    output += ",";
                }
            }
            // The separator line closes this entry in the message log, so consecutive loads and
            // saves stay apart.
            richTextBox1.AppendText(output + "\r\n");
            richTextBox1.AppendText("==================================================\r\n");
        }


        /// <summary>
        /// Redraws the RU boxes under the grid for the current PHY and segment after the base
        /// paint, on every repaint. DrawRuBoxes paints through CreateGraphics, and such drawing is
        /// erased by the next repaint unless it is done again here.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            bool PAINT_RU_BITMAP = true;
            if (PAINT_RU_BITMAP)
            {
                DrawRuBoxes(curPhyIndex, curBwIndex);
                PAINT_RU_BITMAP = false;
            }
        }

        /// <summary>
        /// Resets every PHY to a blank plan: BW20 and, in each of 8 segments, allocation position 0
        /// with its default users. The user count comes from ruDef[0].nRu, so InitRuDef must have
        /// run first; otherwise the count would be 0 and no user would get defaults.
        /// </summary>
        public void InitRuInfo()
	    {
            for (int b = 0; b < Constants.MaxPhy; b++)
            {
                // Drops the arrays of any earlier plan or load before new ones are made.
                ruHolder[b] = default(_RU_HOLDER);
            }

            for (int b = 0; b < Constants.MaxPhy; b++)
            {
                ruHolder[b].version = Constants.Version;
                ruHolder[b].bandwidth = BW.Bw20Index;
                ruHolder[b].ruInfo = new _RU_INFO[Constants.MaxBwSize];

                for (int r = 0; r < Constants.MaxBwSize; r++)
                {
                    ruHolder[b].ruInfo[r].userEntries = ruDef[0].nRu;
                    ruHolder[b].ruInfo[r].userIndex = 0;

                    // Arrays are sized 10 so that a 13+13 segment, which shows one column more
                    // than the plain layout, still fits.
                    ruHolder[b].ruInfo[r].dataRates = new uint[10];
                    ruHolder[b].ruInfo[r].nss = new uint[10];
                    ruHolder[b].ruInfo[r].fec = new uint[10];
                    ruHolder[b].ruInfo[r].pwrBoost = new double[10];
                    ruHolder[b].ruInfo[r].aid = new uint[10];
                    ruHolder[b].ruInfo[r].payloadLen = new uint[10];
                    ruHolder[b].ruInfo[r].frequencyOffset = new ulong[10];
                    ruHolder[b].ruInfo[r].timeOffset = new ulong[10];

                    ruHolder[b].ruInfo[r].packetExt = new uint[10];
                    ruHolder[b].ruInfo[r].ltfGI = new uint[10];
                    ruHolder[b].ruInfo[r].nHE_LTF_Symbol = new uint[10];

                    // Only the first nine slots get defaults; the tenth stays zero, so when InitTp
                    // widens a segment to its 13+13 count that column shows MCS0, BCC and zero
                    // boost, AID and length.
                    for (uint i = 0; i < ruHolder[b].ruInfo[r].userEntries; i++)
                    {
                        ruHolder[b].ruInfo[r].dataRates[i] = (uint)Constants.MCS999; // invalid _MCS_
                        ruHolder[b].ruInfo[r].nss[i] = 0;               // produces NSS = 1
                        ruHolder[b].ruInfo[r].fec[i] = 1;               // LDPC

                        // The 1.0 factor packs as 8 in OfdmaLoadTonePlan.
                        ruHolder[b].ruInfo[r].pwrBoost[i] = 1.0;        // Default = no power boost
                        ruHolder[b].ruInfo[r].aid[i] = Constants.AID_Base;    // Default = 1
                        ruHolder[b].ruInfo[r].payloadLen[i] = Constants.PayloadLen;  // Default = 1500

                        ruHolder[b].ruInfo[r].frequencyOffset[i] = 0;   // Default = freq offset = 0
                        ruHolder[b].ruInfo[r].timeOffset[i] = 0;        // Default = time offset = 0

                        ruHolder[b].ruInfo[r].packetExt[i] = 0;
                        ruHolder[b].ruInfo[r].ltfGI[i] = 10;            // Default = 10 = 2x 1.6 us.
                        ruHolder[b].ruInfo[r].nHE_LTF_Symbol[i] = 0;    // Default = 0 = none
                    }
                }
            }
        }

        /// <summary>
        /// Builds ruDef and ruDef13 from the static tables, copying for each position only its
        /// first nRu labels so the "00" padding is dropped. userEntries13 is a static field, so it
        /// is already filled when the constructor calls this, even though it is declared further
        /// down.
        /// </summary>
        private void InitRuDef()
		{
            for (int r = 0; r < Constants.MaxRuIndex; r ++)
			{
				ruDef[r].nRu = userEntries[r];
				ruDef[r].userIndex = ruIndices[r];
				ruDef[r].ruTone = new string[ruDef[r].nRu];
				
				for (int i = 0; i <  (int)ruDef[r].nRu;  i ++)
				{
					ruDef[r].ruTone [i] =  ruTones[r][i];
				}

				// The 13+13 description shares the file value of the plain one and holds one more
				// label, the leading "13+13".
				ruDef13[r].nRu = userEntries13[r];
				ruDef13[r].userIndex = ruIndices[r];
                ruDef13[r].ruTone = new string[ruDef13[r].nRu];
                for (int j = 0; j < (int)ruDef13[r].nRu; j++)
				{
					ruDef13[r].ruTone[j] = ruTones13[r][j];
				}
			}
		}

        private static uint[] userEntries13 = new uint[Constants.MaxRuIndex]
        {
                      10, 9, 9, 8, 9, 8, 8, 7, 9, 8,  8,  7,  8,  7,  7,  6,  4,  4, 
                      7,  6, 6, 5, 7, 6, 6, 5, 3, 5,  2,  2,  2,  4,  2,  2,  2,  2
        };

        
        /// <summary>
        /// Draws one box in the strip below the grid, across the x range of one grid column, on a
        /// Graphics whose y axis DrawRuBoxes has flipped. With reset it fills a rectangle in the
        /// form's background colour to erase the strip; otherwise it fills a grey trapezoid.
        /// </summary>
        private void DrawRuBox(Graphics g, bool reset, int xMin, int xMax)
        {
            
            Brush aBrush;

            Rectangle rc = dataGridView1.DisplayRectangle;

     	    // The strip starts 5 units past the grid's display height and is 40 units tall.
     	    int yMin = rc.Height + 5;
	   	    int yMax = 40;      // box height

            int offset = 10;
            
            var vOrigin = dataGridView1.Location;
	   	    // Callers pass x relative to the first data column; adding the grid's left edge and
	   	    // the row header width lines it up. With the grid at x 101 and headers 100 wide, a
	   	    // first column of width 80 gives a box from 201 to 281.
	   	    int xMove = vOrigin.X + dataGridView1.RowHeadersWidth;
            
            xMin += xMove;
            xMax += xMove;
        
            if (reset)
            {
                // The fill colour 64,64,64 is the form's BackColor, so erased boxes blend into the
                // background.
                aBrush = new System.Drawing.SolidBrush(Color.FromArgb(64, 64, 64));
                g.FillRectangle(aBrush, xMin, yMin, xMax - xMin + 1, yMax);
            }
            else
            {
                aBrush = new System.Drawing.SolidBrush(Color.Gray);
                // The side at yMin spans the whole column, while the side at yMin + 40 is inset by
                // 10 at each end, so the shape narrows away from yMin.
                Point p0 = new Point(xMin, yMin);
                Point p1 = new Point(xMin + offset, yMin + yMax);
                Point p2 = new Point(xMax - offset, yMin + yMax);
                Point p3 = new Point(xMax, yMin);
                Point[] ptsArray = { p0, p1, p2, p3 };
                g.FillPolygon(aBrush, ptsArray);
            }
        }

        /// <summary>
        /// Erases the box strip, then draws one box for each user of the given segment whose MCS is
        /// set, under that user's grid column. Column widths are read from dataGridView1, so the
        /// grid must hold at least userEntries columns for this segment, which InitTp sets up
        /// before it calls this.
        /// </summary>
        private void DrawRuBoxes(int curPhyIndex, int curBwIndex)
        {
            Graphics g = this.CreateGraphics();
            RectangleF win_extent = g.VisibleClipBounds;

            int win_os_top = (int)win_extent.Top;
            int win_os_left = (int)win_extent.Left;
            int win_ext_height = (int)win_extent.Size.Height;
            int win_ext_width = (int)win_extent.Size.Width;

            // Move the coordinate system to the new position and flip it vertically
            g.ScaleTransform(1, -1);
            // Both calls prepend to the transform, so points are translated first and flipped
            // second; with a top of 0 a y value lands at height minus y, and larger y values move
            // up.
            g.TranslateTransform(win_os_left, win_os_top - win_ext_height);

            uint userEntries = ruHolder[curPhyIndex].ruInfo[curBwIndex].userEntries;

            int x2a = win_os_left;
            int xMove = x2a;

            // The erase pass spans the grid's full display width, so boxes left by a wider earlier
            // layout are cleared too.
            DrawRuBox(g, reset: true, xMove, xMove + dataGridView1.DisplayRectangle.Width);

            for (uint rt = 0; rt < userEntries; rt++)
            {
                // A user at the no-MCS value 14 gets no box, but its column width still moves
                // xMove on, so the following boxes stay under their own columns.
                if (ruHolder[curPhyIndex].ruInfo[curBwIndex].dataRates[rt] < (uint)Constants.MCS999) // _MCS_
                {
                    DrawRuBox(g, reset: false, xMove, xMove + dataGridView1.Columns[(int)rt].Width);
                }
                xMove += dataGridView1.Columns[(int)rt].Width;
            }
        }

        /// <summary>
        /// Rebuilds dataGridView1 for allocation position tpIndex in segment Idx20MHz of the
        /// current PHY: sets the segment's user count, names and sizes one column per user, adds
        /// rows 0 to 8 from ruHolder and redraws the boxes. The rows must go in the order of the
        /// Row constants, because the edit handlers read them back by those indices.
        /// </summary>
        private void InitTp(uint tpIndex, uint Idx20MHz)
        {
            int i;

            int userEntries = 0;
            int userEntries20 = 0;
            bool b13signal = false;

            int colWidth = Constants.ColWidth80;

            // Old rows are removed first; setting ColumnCount below then resizes the columns to
            // the new user count.
            dataGridView1.Rows.Clear();

            switch (tpIndex)
            {
                // Positions 30, 34 and 35 (996, 996 and 996_996) keep the plain layout even on a
                // segment that would otherwise be 13+13.
                case 30:
                case 34:
                case 35:
                    break;
                default:
                {
                    // The 13+13 segments are segment 2 at BW80 and segments 2 and 6 at BW160,
                    // judged from curBw rather than the PHY's stored bandwidth. Position 0 on such
                    // a segment gives ten columns, "13+13" and nine "26", each 72 wide, 720 in
                    // all.
                    if (((curBw == BW.Bw80Index) && (Idx20MHz == 2)) ||
                        ((curBw == BW.Bw160Index) && (Idx20MHz == 6 || Idx20MHz == 2)))
                    {
                        b13signal = true;
                                colWidth = Constants.ColWidth72;
                        for (i = 0; i < (int)ruDef[tpIndex].nRu; i++)
                        {
                            ruDef[tpIndex].ruTone[i] = ruTones13[tpIndex][i];
                        }
                        ruHolder[curPhyIndex].ruInfo[Idx20MHz].userEntries = userEntries13[tpIndex];
                    }
                    break;
                }
            }

            if (!b13signal)
            {
                for (i = 0; i < (int)ruDef[tpIndex].nRu; i++)
                {
                    ruDef[tpIndex].ruTone[i] = ruTones[tpIndex][i];
                }
                // Form1.userEntries names the static table here, because the local userEntries
                // hides it.
                ruHolder[curPhyIndex].ruInfo[Idx20MHz].userEntries = Form1.userEntries[tpIndex];
            }

            userEntries = (int)ruHolder[curPhyIndex].ruInfo[Idx20MHz].userEntries;
            ruHolder[curPhyIndex].ruInfo[Idx20MHz].userEntries = (uint)userEntries;


            // One column per user, the 13+13 column included on those segments.
            dataGridView1.ColumnCount = userEntries;
            dataGridView1.TopLeftHeaderCell.Value = "RUs";

            if (b13signal)
            {
                for (i = 0; i < userEntries; i++)
                {
                    dataGridView1.Columns[i].Name = ruDef13[tpIndex].ruTone[i];
                }
            }
            else
            {
            for (i = 0; i < userEntries; i++)
	            {
                dataGridView1.Columns[i].Name = ruDef[tpIndex].ruTone[i];
             }
            }

            // Width follows the RU size: "13+13" and "26" take one unit, "52" two, "106" four and
            // any larger RU nine. At 80 per unit, position 16 ("52", "52", "106") gives columns of
            // 160, 160 and 320, and a single 242 column is 720.
            for (i = 0; i < userEntries; i++)
	        {
                if (dataGridView1.Columns[i].Name.Equals("13+13"))
                {
                    dataGridView1.Columns[i].Width = colWidth;
                }

                else if (dataGridView1.Columns[i].Name.Equals("26"))
                {
                    dataGridView1.Columns[i].Width = colWidth;
                }

                else if (dataGridView1.Columns[i].Name.Equals("52"))
                {
                    dataGridView1.Columns[i].Width = 2 * colWidth;
                }

                else if (dataGridView1.Columns[i].Name.Equals("106"))
                {
                    dataGridView1.Columns[i].Width = 4 * colWidth; 
                }

                else 
                {
                dataGridView1.Columns[i].Width = 9 * colWidth;
                }
                dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // ROW 1 : MCS Rates
            DataGridViewComboBoxCell[] rt = new DataGridViewComboBoxCell[userEntries];
            DataGridViewRow newRow = new DataGridViewRow();
            // The list runs MCS0 to MCS13 and then MCS999, so each item's position equals the
            // value stored in dataRates, which ComboBox_SelectedIndexChanged depends on.
            for (i = 0; i < userEntries; i++)
            {
                rt[i] = new DataGridViewComboBoxCell();
                rt[i].Items.Add("MCS0");
                rt[i].Items.Add("MCS1");
                rt[i].Items.Add("MCS2");
                rt[i].Items.Add("MCS3");
                rt[i].Items.Add("MCS4");
                rt[i].Items.Add("MCS5");
                rt[i].Items.Add("MCS6");
                rt[i].Items.Add("MCS7");
                rt[i].Items.Add("MCS8");
                rt[i].Items.Add("MCS9");
                rt[i].Items.Add("MCS10");
                rt[i].Items.Add("MCS11");
                rt[i].Items.Add("MCS12");
                rt[i].Items.Add("MCS13");
                rt[i].Items.Add("MCS999");
            }
            newRow.Cells.AddRange(rt);
            dataGridView1.Rows.Add(newRow);

            for (i = 0; i < userEntries; i++)
            {
                // Values 14 and above show as "MCS999", so the cell text always names an item of
                // its list.
                dataGridView1.Rows[(int)Row.MCS].Cells[i].Value = ("MCS" + XmlConvert.ToString(ruHolder[curPhyIndex].ruInfo[Idx20MHz].dataRates[i] >= (uint)Constants.MCS999 ? (uint)Constants.NineNineNine : (uint)ruHolder[curPhyIndex].ruInfo[Idx20MHz].dataRates[i]));
            }
            dataGridView1.Rows[(int)Row.MCS].HeaderCell.Value = "MCS";

            // ROW 2 : FEC 
            DataGridViewComboBoxCell[] fc = new DataGridViewComboBoxCell[userEntries];
            DataGridViewRow newRow2 = new DataGridViewRow();

            // Only BCC and LDPC are offered; a stored STBC (2) from a loaded file is still shown
            // as "STBC".
            for (i = 0; i < userEntries; i++)
            {
                fc[i] = new DataGridViewComboBoxCell();
                fc[i].Items.Add("BCC");
                fc[i].Items.Add("LDPC");
            }
            newRow2.Cells.AddRange(fc);
            dataGridView1.Rows.Add(newRow2);

            for (i = 0; i < userEntries; i++)
            {
                dataGridView1.Rows[(int)Row.FEC].Cells[i].Value = ((ruHolder[curPhyIndex].ruInfo[Idx20MHz].fec[i] == (uint)Fec.StbcIndex) ? Fec.Stbc :
                                                                   (ruHolder[curPhyIndex].ruInfo[Idx20MHz].fec[i] == (uint)Fec.LdpcIndex) ? Fec.Ldpc : Fec.Bcc);
            }
            dataGridView1.Rows[(int)Row.FEC].HeaderCell.Value = "FEC";

            // ROW 3 : SPACE TIME STREAMS     
            DataGridViewComboBoxCell[] ss = new DataGridViewComboBoxCell[userEntries];
            DataGridViewRow newRow3 = new DataGridViewRow();
            // Items "1" to "8" sit at positions 0 to 7, matching the zero-based nss values the
            // combo handler stores.
            for (i = 0; i < userEntries; i++)
            {
                ss[i] = new DataGridViewComboBoxCell();
                ss[i].Items.Add("1");
                ss[i].Items.Add("2");
                ss[i].Items.Add("3");
                ss[i].Items.Add("4");
                ss[i].Items.Add("5");
                ss[i].Items.Add("6");
                ss[i].Items.Add("7");
                ss[i].Items.Add("8");
            }
            newRow3.Cells.AddRange(ss);
            dataGridView1.Rows.Add(newRow3);

            for (i = 0; i < userEntries; i++)
            {
                dataGridView1.Rows[(int)Row.NSS].Cells[i].Value = System.Xml.XmlConvert.ToString(ruHolder[curPhyIndex].ruInfo[Idx20MHz].nss[i] + 1);
            }
            dataGridView1.Rows[(int)Row.NSS].HeaderCell.Value = "NSS";

            // ROW 4 : POWER BOOST
            string[] values = new string[userEntries];
            // values is reused for every text row below; each Rows.Add puts the current contents
            // into a new row before the array is refilled for the next one.
            for (i = 0; i < userEntries; i++)
            {
                // XmlConvert gives the same text whatever the culture; a boost of 1.0 shows as
                // "1".
                values[i] = XmlConvert.ToString(ruHolder[curPhyIndex].ruInfo[Idx20MHz].pwrBoost[i]);
            }

            dataGridView1.Rows.Add(values);
            dataGridView1.Rows[(int)Row.PBOOST].HeaderCell.Value = "Pwr Boost";



            // ROW 5 : AID
            for (i = 0; i < userEntries; i++)
            {
                values[i] = XmlConvert.ToString(ruHolder[curPhyIndex].ruInfo[Idx20MHz].aid[i]);
            }
            dataGridView1.Rows.Add(values);
            dataGridView1.Rows[(int)Row.AID].HeaderCell.Value = "AID (1..255)";

            // ROW 6 : PAYLOAD LENGTH
            for (i = 0; i < userEntries; i++)
            {
                values[i] = System.Xml.XmlConvert.ToString(ruHolder[curPhyIndex].ruInfo[Idx20MHz].payloadLen[i]);
            }
            dataGridView1.Rows.Add(values);
            dataGridView1.Rows[(int)Row.PLL].HeaderCell.Value = "Payload Len";


            // ROW 7 : Packet Extension
            for (i = 0; i < userEntries; i++)
            {
                values[i] = System.Xml.XmlConvert.ToString(ruHolder[curPhyIndex].ruInfo[Idx20MHz].packetExt[i]);
            }
            dataGridView1.Rows.Add(values);
            dataGridView1.Rows[(int)Row.PE].HeaderCell.Value = "Packet Extension";

            // ROW 8 : LTF GI
            DataGridViewComboBoxCell[] ltfGI = new DataGridViewComboBoxCell[userEntries];
            DataGridViewRow newRow21 = new DataGridViewRow();
            // The sixteen labels are ordered so that position = 4 × LTF factor + GI step, with
            // factors 0x, 1x, 2x, 4x and GIs 0.4, 0.8, 1.6, 3.2 us; the default 10 = 4 × 2 + 2 is
            // "2x 1.6us".
            for (i = 0; i < userEntries; i++)
            {
                ltfGI[i] = new DataGridViewComboBoxCell();
                ltfGI[i].Items.Add("0x 0.4us");
                ltfGI[i].Items.Add("0x 0.8us");
                ltfGI[i].Items.Add("0x 1.6us");
                ltfGI[i].Items.Add("0x 3.2us");
                ltfGI[i].Items.Add("1x 0.4us");
                ltfGI[i].Items.Add("1x 0.8us");
                ltfGI[i].Items.Add("1x 1.6us");
                ltfGI[i].Items.Add("1x 3.2us");
                ltfGI[i].Items.Add("2x 0.4us");
                ltfGI[i].Items.Add("2x 0.8us");
                ltfGI[i].Items.Add("2x 1.6us");
                ltfGI[i].Items.Add("2x 3.2us");
                ltfGI[i].Items.Add("4x 0.4us");
                ltfGI[i].Items.Add("4x 0.8us");
                ltfGI[i].Items.Add("4x 1.6us");
                ltfGI[i].Items.Add("4x 3.2us");
            }

            newRow21.Cells.AddRange(ltfGI);
            dataGridView1.Rows.Add(newRow21);

            for (i = 0; i < userEntries; i++)
            {
                // A stored value above 15 shows as "2x 1.6us", while the stored value itself is
                // left unchanged.
                switch (ruHolder[curPhyIndex].ruInfo[Idx20MHz].ltfGI[i])
                {
                    case 0:
                        dataGridView1.Rows[(int)Row.LTF_GI].Cells[i].Value = "0x 0.4us";
                        break;
                    case 1:
                        dataGridView1.Rows[(int)Row.LTF_GI].Cells[i].Value = "0x 0.8us";
                        break;
                    case 2:
                        dataGridView1.Rows[(int)Row.LTF_GI].Cells[i].Value = "0x 1.6us";
                        break;
                    case 3:
                        dataGridView1.Rows[(int)Row.LTF_GI].Cells[i].Value = "0x 3.2us";
                        break;
                    case 4:
                        dataGridView1.Rows[(int)Row.LTF_GI].Cells[i].Value = "1x 0.4us";
                        break;
                    case 5:
                        dataGridView1.Rows[(int)Row.LTF_GI].Cells[i].Value = "1x 0.8us";
                        break;
                    case 6:
                        dataGridView1.Rows[(int)Row.LTF_GI].Cells[i].Value = "1x 1.6us";
                        break;
                    case 7:
                        dataGridView1.Rows[(int)Row.LTF_GI].Cells[i].Value = "1x 3.2us";
                        break;
                    case 8:
                        dataGridView1.Rows[(int)Row.LTF_GI].Cells[i].Value = "2x 0.4us";
                        break;
                    case 9:
                        dataGridView1.Rows[(int)Row.LTF_GI].Cells[i].Value = "2x 0.8us";
                        break;
                    case 10:
                        dataGridView1.Rows[(int)Row.LTF_GI].Cells[i].Value = "2x 1.6us";
                        break;
                    case 11:
                        dataGridView1.Rows[(int)Row.LTF_GI].Cells[i].Value = "2x 3.2us";
                        break;
                    case 12:
                        dataGridView1.Rows[(int)Row.LTF_GI].Cells[i].Value = "4x 0.4us";
                        break;
                    case 13:
                        dataGridView1.Rows[(int)Row.LTF_GI].Cells[i].Value = "4x 0.8us";
                        break;
                    case 14:
                        dataGridView1.Rows[(int)Row.LTF_GI].Cells[i].Value = "4x 1.6us";
                        break;
                    case 15:
                        dataGridView1.Rows[(int)Row.LTF_GI].Cells[i].Value = "4x 3.2us";
                        break;
                    default:
                        dataGridView1.Rows[(int)Row.LTF_GI].Cells[i].Value = "2x 1.6us";
                        break;
                }
            }
            dataGridView1.Rows[(int)Row.LTF_GI].HeaderCell.Value = "LTF GI";


            // ROW 9 : nHE-LTF-Symbols
            for (i = 0; i < userEntries; i++)
            {
                values[i] = XmlConvert.ToString(ruHolder[curPhyIndex].ruInfo[Idx20MHz].nHE_LTF_Symbol[i]);
            }
            dataGridView1.Rows.Add(values);
            dataGridView1.Rows[(int)Row.NSYM].HeaderCell.Value = "# HE-LTF Symbols";

            // Refresh with current setting
            DrawRuBoxes(curPhyIndex, (int)Idx20MHz);
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Not used.
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Not used.
        }

        /// <summary>
        /// Writes typed-in text cells back to ruHolder for the current PHY and segment, chosen by
        /// row; combo rows are stored by ComboBox_SelectedIndexChanged instead. The editing
        /// control's text is read rather than the cell value, and text that is not a number makes
        /// the Convert call throw.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Mono raises this event also for the values Rows.Add(values) puts in a row, with no
            // edit in progress; those pass through untouched as well.
            if ((e.RowIndex == -1) | (e.ColumnIndex == -1) | (dataGridView1.EditingControl == null))
                return;

            // PWR BOOST
            if (e.RowIndex == 3)
            {
                // A value outside 0.5..2.0 is clamped after the message: 3 becomes 2.0 and 0.2
                // becomes 0.5, and both the editor and the cell show the clamped value.
                double v = Convert.ToDouble(dataGridView1.EditingControl.Text);
                if (v < 0.5 || v > 2.0)
                {
                    MessageBox.Show("Valid Power Boost range : 0.5 to 2.0");
                    if (v > 2.0)
                    {
                        v = 2.0;
                    }
                    else if (v < 0.5)
                    {
                        v = 0.5;
                    }
                    dataGridView1.EditingControl.Text = Convert.ToString(v);
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = v;
                }
                // Reading back from the editor means the clamped value, when there is one, is what
                // gets stored.
                ruHolder[curPhyIndex].ruInfo[curBwIndex].pwrBoost[e.ColumnIndex] = Convert.ToDouble(dataGridView1.EditingControl.Text);
                return;
            }

            // AID
            if (e.RowIndex == 4)
            {
                // The AID is stored as typed; OfdmaLoadTonePlan later keeps only its low 8 bits.
                ruHolder[curPhyIndex].ruInfo[curBwIndex].aid[e.ColumnIndex] = Convert.ToUInt32(dataGridView1.EditingControl.Text);
                return;
            }

            // PLL Byte
            if (e.RowIndex == 5)
            {
                // The length is stored as typed; OfdmaLoadTonePlan later keeps its low 16 bits.
                ruHolder[curPhyIndex].ruInfo[curBwIndex].payloadLen[e.ColumnIndex] = Convert.ToUInt32(dataGridView1.EditingControl.Text);
                return;
            }

            // PE 
            if (e.RowIndex == 6)
            {
                ruHolder[curPhyIndex].ruInfo[curBwIndex].packetExt[e.ColumnIndex] = Convert.ToUInt32(dataGridView1.EditingControl.Text);
                return;
            }

            // _HE_LTF_
            if (e.RowIndex == 8)	
	        {
                // Row 8 is the HE-LTF symbol count; row 7, LTF GI, is a combo row and is handled
                // by the combo handler.
                ruHolder[curPhyIndex].ruInfo[curBwIndex].nHE_LTF_Symbol[e.ColumnIndex] = Convert.ToUInt32(dataGridView1.EditingControl.Text);
                return;
            }
            if (e.RowIndex == 9)
            {
            	// The text is parsed as a double and cast to ulong, dropping any fraction: 12.7 is
            	// stored as 12, and the editor and cell are then set to the stored value.
            	ruHolder[curPhyIndex].ruInfo[curBwIndex].frequencyOffset[e.ColumnIndex] =  (ulong)Convert.ToDouble(dataGridView1.EditingControl.Text);
                dataGridView1.EditingControl.Text = Convert.ToString(ruHolder[curPhyIndex].ruInfo[curBwIndex].frequencyOffset[e.ColumnIndex]);
                dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = ruHolder[curPhyIndex].ruInfo[curBwIndex].frequencyOffset[e.ColumnIndex];
                return;
            }
            if (e.RowIndex == 10)
            {
            	ruHolder[curPhyIndex].ruInfo[curBwIndex].timeOffset[e.ColumnIndex] = (ulong)Convert.ToDouble(dataGridView1.EditingControl.Text);
                dataGridView1.EditingControl.Text = Convert.ToString(ruHolder[curPhyIndex].ruInfo[curBwIndex].timeOffset[e.ColumnIndex]);
                dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = ruHolder[curPhyIndex].ruInfo[curBwIndex].timeOffset[e.ColumnIndex];
                return;
            }
        }

        /// <summary>
        /// The grid reuses its editing ComboBox from cell to cell, so the handler is removed before
        /// it is added. Removing a handler that is not attached does nothing, and without the
        /// removal each new edit would attach one more copy.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is ComboBox)
            {
                ComboBox cb = e.Control as ComboBox;
                cb.SelectedIndexChanged -= new EventHandler(ComboBox_SelectedIndexChanged);
                cb.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Stores a combo cell's new selection for the current cell's column in the current
        /// segment. The stored value is the item position, which works because each list is ordered
        /// like its stored encoding: MCS 0..14, FEC 0..1, NSS zero-based and LTF GI 0..15.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selected = ((ComboBox)sender).SelectedItem.ToString();
            int Idx = ((ComboBox)sender).SelectedIndex;
            if (this.dataGridView1.CurrentCell.RowIndex == (int)Row.MCS)
            {
                // Only the MCS row changes which boxes are drawn, so only this branch redraws
                // them.
                ruHolder[curPhyIndex].ruInfo[curBwIndex].dataRates[this.dataGridView1.CurrentCell.ColumnIndex] = (uint)Idx;
                // Refresh with current setting
                DrawRuBoxes(curPhyIndex, curBwIndex);
                return;
            }
            if (this.dataGridView1.CurrentCell.RowIndex == (int)Row.FEC)	// FEC	
            {
                ruHolder[curPhyIndex].ruInfo[curBwIndex].fec[this.dataGridView1.CurrentCell.ColumnIndex] = (uint)Idx;
                return;
            }
            if (this.dataGridView1.CurrentCell.RowIndex == (int)Row.NSS)          // NSS
            {
                ruHolder[curPhyIndex].ruInfo[curBwIndex].nss[this.dataGridView1.CurrentCell.ColumnIndex] = (uint)Idx;
                return;
            }
            if (this.dataGridView1.CurrentCell.RowIndex == (int)Row.LTF_GI)
            {
                ruHolder[curPhyIndex].ruInfo[curBwIndex].ltfGI[this.dataGridView1.CurrentCell.ColumnIndex] = (uint)Idx;
                return;
            }
        }

        /// <summary>
        /// Applies a bandwidth index: rebuilds the grid for the current segment, fills
        /// comboBoxBwIndex with that bandwidth's segments and selects segment 0. The list was just
        /// cleared, so that selection raises comboBoxBwIndex_SelectedIndexChanged, which rebuilds
        /// the grid for segment 0. Callers set curBw first, because InitTp reads it.
        /// </summary>
        private void BwIndex_SelectedIndexChanged(int selection)
        {
            // Assigning the index already selected raises no event; a different index runs
            // comboBox1_SelectedIndexChanged.
            comboBoxBw.SelectedIndex = selection;
            comboBoxBwIndex.Items.Clear();
            // This rebuild uses curBwIndex, which every caller has reset to segment 0 beforehand.
            InitTp(ruHolder[curPhyIndex].ruInfo[curBwIndex].userIndex, (uint)curBwIndex);

            switch (comboBoxBw.SelectedIndex)
            {
                case (int)BW.Bw20Index:
                {
                    // MaxDropDownItems only limits how many items the open list shows; the items
                    // added below are the choices.
                    comboBoxBwIndex.MaxDropDownItems = 1;
	                comboBoxBwIndex.Items.AddRange(new object[] {bwSegment[(int)BW.Bw20Index][0]});
                    break;
                }
                case (int)BW.Bw40Index:
                {
                    comboBoxBwIndex.MaxDropDownItems = 2;
	                comboBoxBwIndex.Items.AddRange(new object[] {bwSegment[(int)BW.Bw40Index][0],
                                                                 bwSegment[(int)BW.Bw40Index][1]});
                    break;
                }
                case (int)BW.Bw80Index:
                {
                    comboBoxBwIndex.MaxDropDownItems = 4;
                    comboBoxBwIndex.Items.AddRange(new object[] {bwSegment[(int)BW.Bw80Index][0],
                                                                 bwSegment[(int)BW.Bw80Index][1],
                                                                 bwSegment[(int)BW.Bw80Index][2],
                                                                 bwSegment[(int)BW.Bw80Index][3]});
                    // Runs InitTp on segment 2 so its userEntries takes the 13+13 count; the
                    // layout passed is segment 2's own.
                    InitTp(ruHolder[curPhyIndex].ruInfo[2].userIndex, 2u);
                    break;
                }
                case (int)BW.Bw160Index:
                {
                    comboBoxBwIndex.MaxDropDownItems = 8;
                    comboBoxBwIndex.Items.AddRange(new object[] {bwSegment[(int)BW.Bw160Index][0],
                                                                 bwSegment[(int)BW.Bw160Index][1],
                                                                 bwSegment[(int)BW.Bw160Index][2],
                                                                 bwSegment[(int)BW.Bw160Index][3],
                                                                 bwSegment[(int)BW.Bw160Index][4],
                                                                 bwSegment[(int)BW.Bw160Index][5],
                                                                 bwSegment[(int)BW.Bw160Index][6],
                                                                 bwSegment[(int)BW.Bw160Index][7]});
                    // At BW160 both 13+13 segments get their widened user counts this way, so they
                    // are right even before the user opens them.
                    InitTp(ruHolder[curPhyIndex].ruInfo[2].userIndex, 2u);
                    InitTp(ruHolder[curPhyIndex].ruInfo[6].userIndex, 6u);
                    break;
                }
            }
            // Selecting segment 0 after the Clear always changes the selection, so the segment
            // handler runs.
            comboBoxBwIndex.SelectedIndex = (int)BW.Bw20Index;
        }

        /// <summary>
        /// Handles a bandwidth choice: remembers it in curBw, goes back to segment 0, refreshes the
        /// segment list and grid, and only then stores the index on the current PHY.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            curBw = ((ComboBox)sender).SelectedIndex;
	        curBwIndex = (int)BW.Bw20Index;

	        BwIndex_SelectedIndexChanged(curBw);
	        ruHolder[curPhyIndex].bandwidth = (uint)curBw;
        }

        /// <summary>
        /// Handles an allocation choice for the current segment: records the position, resets the
        /// user count to the plain table's value and rebuilds the grid, where InitTp raises the
        /// count on 13+13 segments. Values already in the user slots are kept, so a new allocation
        /// takes them over column by column.
        /// </summary>
        private void comboBoxTPIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            curTpIndex = this.comboBoxTPIndex.SelectedIndex;
            if (comboBoxTPIndex.SelectedIndex != curTpIndex)
            {
                this.comboBoxTPIndex.SelectedIndex = curTpIndex;
                this.comboBoxTPIndex.Enabled = false;
            }
            else
            {
                this.comboBoxTPIndex.Enabled = true;
            }
            ruHolder[curPhyIndex].ruInfo[curBwIndex].userEntries = userEntries[curTpIndex];
            ruHolder[curPhyIndex].ruInfo[curBwIndex].userIndex = (uint)curTpIndex;
            InitTp((uint)curTpIndex, (uint)curBwIndex);
        }

        /// <summary>
        /// Handles a segment choice: rebuilds the grid from that segment's saved allocation, then
        /// points comboBoxTPIndex at it. curBwIndex is set first because the allocation handler,
        /// raised when the position differs, writes into ruInfo[curBwIndex].
        /// </summary>
        private void comboBoxBwIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            curBwIndex = ((ComboBox)sender).SelectedIndex;
            InitTp(ruHolder[curPhyIndex].ruInfo[curBwIndex].userIndex, (uint)curBwIndex);
            curTpIndex = (int)ruHolder[curPhyIndex].ruInfo[curBwIndex].userIndex;
            this.comboBoxTPIndex.SelectedIndex = curTpIndex;
        }

        /// <summary>
        /// Maps a bandwidth in MHz to its index; any other value passes through, so an index 0..3
        /// maps to itself. The loader relies on this when it passes an already converted index:
        /// ConvertBwToIndex(3) returns 3.
        /// </summary>
        private uint ConvertBwToIndex(uint bw)
        {
            uint index = bw;
            switch (bw)
            {
                case BW.Bw160: index = BW.Bw160Index; break;
                case BW.Bw80: index = BW.Bw80Index; break;
                case BW.Bw40: index = BW.Bw40Index; break;
                case BW.Bw20: index = BW.Bw20Index; break;
            }
            return index;
        }

        /// <summary>
        /// Reverse mapping used by the save: index 2 becomes 80; unknown values pass through.
        /// </summary>
        private uint ConvertBwIndexToBw(uint index)
        {
            uint bw = index;
            switch (index)
            {
                case BW.Bw160Index: bw = BW.Bw160; break;
                case BW.Bw80Index: bw = BW.Bw80; break;
                case BW.Bw40Index: bw = BW.Bw40; break;
                case BW.Bw20Index: bw = BW.Bw20; break;
            }
            return bw;
        }

        /// <summary>
        /// Maps an FEC name from the file to its index by exact, case-sensitive match; any other
        /// text gives BCC. A missing attribute passes null, and the Equals call then throws.
        /// </summary>
        private uint ConvertFecStringToIndex(string fecStr)
        {
            int index = Fec.BccIndex;
            if (fecStr.Equals(Fec.Ldpc))
            {
                index = Fec.LdpcIndex;
            }
            if (fecStr.Equals(Fec.Stbc))
            {
                index = Fec.StbcIndex;
            }
            return((uint)index);
        }

        /// <summary>
        /// Turns an allocation value from the file into a table position by linear search: 24 gives
        /// 17. A value not found in ruIndices comes back unchanged and is then used as a position.
        /// </summary>
        private uint RuIndexToSeq(uint userIndex)
        {
            for (int i = 0; i < Constants.MaxRuIndex; i++)
            {
                if (ruIndices[i] == userIndex)
                {
                    return (uint)(i);
                }
            }
            return (userIndex);
        }

        /// <summary>
        /// Loads a tone plan XML file into ruHolder and refreshes the controls. Elements are read
        /// in document order and matched by lowercased name, not by nesting: a Phy element selects
        /// the PHY, a USER_DATAn element selects segment n and sets its user count, and each value
        /// element after it reads one attribute per user, numbered 0 to count − 1. Any exception
        /// ends the load with a message, and by then ruHolder may already be partly replaced.
        /// </summary>
        private void buttonLoadFile_Click(object sender, EventArgs e)
        {
            Stream myStream = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Tone Plan files (*.xml)|*.xml|" + "All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true; // MUST HAVE.

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if ((myStream = openFileDialog1.OpenFile()) != null)
                    {
                        using (myStream)
                        {
                            XmlTextReader tpXmlReader = new XmlTextReader(myStream);
                            // DTDs are skipped and no external resources are resolved while
                            // reading.
                            tpXmlReader.DtdProcessing = DtdProcessing.Ignore;
                            tpXmlReader.XmlResolver = null;

                            const int PHY_MAX = (int)Constants.MaxPhy;
                            const int RU_MAX = (int)Constants.MaxRuItems;
                            const int MCS_MAX = (int)Constants.MaxRuSize;
                            uint userNo = 0, userEntries = 0, userIndex = 0, userValue = 0;
                            int Phy = 0;

                            while (tpXmlReader.Read())
                            {
                                if (tpXmlReader.NodeType == XmlNodeType.Element)
                                {
                                    // The root element checks Version before anything is reset; a
                                    // missing attribute makes Equals throw, which the outer catch
                                    // reports.
                                    if (tpXmlReader.Name.ToLower().Equals("toneplan".ToLower()))
                                    {
                                        string v = tpXmlReader.GetAttribute("Version");
                                        if (!v.Equals(Convert.ToString(Constants.Version)))
                                        {
                                            myStream.Close();
                                            MessageBox.Show("Error - Version does not match " + Convert.ToString(Constants.Version) + " vs " + v);
                                            return;
                                        }

                                        // All PHYs are cleared here, so a PHY the file does not
                                        // name is left with bandwidth index 0, zeroed arrays and a
                                        // user count of 10.
                                        for (int b = 0; b < PHY_MAX; b++)
                                        {
                                            ruHolder[b] = default(_RU_HOLDER);

                                            ruHolder[b].ruInfo = new _RU_INFO[RU_MAX];
                                            for (int r = 0; r < RU_MAX; r ++)
                                            {
                                                ruHolder[b].ruInfo[r].dataRates     = new uint[MCS_MAX];
                                                ruHolder[b].ruInfo[r].fec           = new uint[MCS_MAX];
                                                ruHolder[b].ruInfo[r].nss = new uint[MCS_MAX];
                                                ruHolder[b].ruInfo[r].pwrBoost = new double[MCS_MAX];
                                                ruHolder[b].ruInfo[r].aid = new uint[MCS_MAX];
                                                ruHolder[b].ruInfo[r].payloadLen = new uint[MCS_MAX];
                                                ruHolder[b].ruInfo[r].packetExt = new uint[MCS_MAX];
                                                ruHolder[b].ruInfo[r].ltfGI = new uint[MCS_MAX];
                                                ruHolder[b].ruInfo[r].nHE_LTF_Symbol = new uint[MCS_MAX];
                                                ruHolder[b].ruInfo[r].frequencyOffset = new ulong[MCS_MAX];
                                                ruHolder[b].ruInfo[r].timeOffset = new ulong[MCS_MAX];
                                                ruHolder[b].ruInfo[r].userEntries = 10;
                                                ruHolder[b].ruInfo[r].userIndex = 0;
                                            }
                                        }
                                    }

                                    else if (tpXmlReader.Name.ToLower().Equals("Phy".ToLower()))
                                    {
                                        string phyIndex = tpXmlReader.GetAttribute("PhyNum");
                                        string phyBw    = tpXmlReader.GetAttribute("Bandwidth");

                                        // PhyNum picks the slot in ruHolder; a number above 2
                                        // makes the array access throw.
                                        Phy = XmlConvert.ToInt32(phyIndex);

                                        // The file gives MHz, so 80 is stored as index 2.
                                        ruHolder[Phy].bandwidth = ConvertBwToIndex(XmlConvert.ToUInt32(phyBw));

                                        // The PHY's segments are recreated, so a repeated Phy
                                        // element discards what was read for that PHY before.
                                        ruHolder[Phy].ruInfo = new _RU_INFO[RU_MAX];
                                        for (int r = 0; r < RU_MAX; r++)
                                        {
                                            ruHolder[Phy].ruInfo[r].dataRates = new uint[MCS_MAX];
                                            ruHolder[Phy].ruInfo[r].fec = new uint[MCS_MAX];
                                            ruHolder[Phy].ruInfo[r].nss = new uint[MCS_MAX];
                                            ruHolder[Phy].ruInfo[r].pwrBoost = new double[MCS_MAX];
                                            ruHolder[Phy].ruInfo[r].aid = new uint[MCS_MAX];
                                            ruHolder[Phy].ruInfo[r].payloadLen = new uint[MCS_MAX];
                                            ruHolder[Phy].ruInfo[r].frequencyOffset = new ulong[MCS_MAX];
                                            ruHolder[Phy].ruInfo[r].timeOffset = new ulong[MCS_MAX];
                                            ruHolder[Phy].ruInfo[r].packetExt = new uint[MCS_MAX];
                                            ruHolder[Phy].ruInfo[r].ltfGI = new uint[MCS_MAX];
                                            ruHolder[Phy].ruInfo[r].nHE_LTF_Symbol = new uint[MCS_MAX];
                                            ruHolder[Phy].ruInfo[r].userEntries = 10;
                                            ruHolder[Phy].ruInfo[r].userIndex = 0;
                                        }
                                    }

                                    else if (tpXmlReader.Name.ToLower().Contains("user_data".ToLower()))
                                    {
                                        try
                                        {
                                            // The segment number is the last character of the
                                            // element name, so USER_DATA3 gives 3 and only
                                            // segments 0 to 9 can be named; a non-digit shows a
                                            // message and falls back to segment 0.
                                            userNo = Convert.ToUInt32(tpXmlReader.Name.Substring(tpXmlReader.Name.Length - 1, 1));
                                        }
                                        catch (Exception exception)
                                        {
                                            MessageBox.Show("Error - ruHolder: " + exception.Message);
                                            userNo = 0;
                                        }

                                        userEntries = XmlConvert.ToUInt32(tpXmlReader.GetAttribute("userEntries"));
                                        userIndex = XmlConvert.ToUInt32(tpXmlReader.GetAttribute("userIndex"));
                                        // The file value becomes a table position, the form ruInfo
                                        // keeps it in.
                                        userIndex = RuIndexToSeq(userIndex);

                                        ruHolder[Phy].ruInfo[userNo].userEntries = userEntries;
                                        ruHolder[Phy].ruInfo[userNo].userIndex = userIndex;
                                    }

                                    else if (tpXmlReader.Name.ToLower().Equals("datarates".ToLower()))
                                    {
                                        uint MCS = 0;
                                        // These loops use userEntries and userNo from the latest
                                        // USER_DATA element, so each value element has to come
                                        // after its own USER_DATAn.
                                        for (int ru = 0; ru < (int)userEntries; ru++)
                                        {
                                            MCS = XmlConvert.ToUInt32(tpXmlReader.GetAttribute("Index" + XmlConvert.ToString(ru)));
                                            // 999 in the file is the no-MCS value 14 in memory.
                                            if (MCS == Constants.NineNineNine)
                                            {
                                                MCS = (uint)Constants.MCS999;
                                            }
                                            ruHolder[Phy].ruInfo[userNo].dataRates[ru] = MCS;
                                        }
                                    }
                                    
                                    else if (tpXmlReader.Name.ToLower().Equals("fec".ToLower()))
                                    {
                                        uint fec = 0;
                                        for (int ru = 0; ru < (int)userEntries; ru++)
                                        {
                                            fec = ConvertFecStringToIndex(tpXmlReader.GetAttribute("Sel" + XmlConvert.ToString(ru)));
                                            ruHolder[Phy].ruInfo[userNo].fec[ru] = fec;
                                        }
                                    }

                                    else if (tpXmlReader.Name.ToLower().Equals("payloadLen".ToLower()))
                                    {
                                        uint macSize = 0;
                                        for (int ru = 0; ru < (int)userEntries; ru++)
                                        {
                                            macSize = XmlConvert.ToUInt32(tpXmlReader.GetAttribute("payloadLen" + XmlConvert.ToString(ru)));
                                            ruHolder[Phy].ruInfo[userNo].payloadLen[ru] = macSize;
                                        }
                                    }

                                    else if (tpXmlReader.Name.ToLower().Equals("nHeLtfSym".ToLower()))
                                    {
                                        uint heLtfSym = 0;
                                        for (int ru = 0; ru < (int)userEntries; ru++)
                                        {
                                            heLtfSym = XmlConvert.ToUInt32(tpXmlReader.GetAttribute("nHeLtfSym" + XmlConvert.ToString(ru)));
                                            ruHolder[Phy].ruInfo[userNo].nHE_LTF_Symbol[ru] = heLtfSym;
                                        }
                                    }

                                    else if (tpXmlReader.Name.ToLower().Equals("PacketExt".ToLower()))
                                    {
                                        uint pktExt = 0;
                                        for (int ru = 0; ru < (int)userEntries; ru++)
                                        {
                                            pktExt = XmlConvert.ToUInt32(tpXmlReader.GetAttribute("PacketExt" + XmlConvert.ToString(ru)));
                                            ruHolder[Phy].ruInfo[userNo].packetExt[ru] = pktExt;
                                        }
                                    }

                                    else if (tpXmlReader.Name.ToLower().Equals("LtfGI".ToLower()))
                                    {
                                        uint ltfGI = 0;
                                        for (int ru = 0; ru < (int)userEntries; ru++)
                                        {
                                            ltfGI = XmlConvert.ToUInt32(tpXmlReader.GetAttribute("LtfGI" + XmlConvert.ToString(ru)));
                                            ruHolder[Phy].ruInfo[userNo].ltfGI[ru] = ltfGI;
                                        }
                                    }

                                    else if (tpXmlReader.Name.ToLower().Equals("time".ToLower()))
                                    {
                                        ulong time = 0;
                                        for (int ru = 0; ru < (int)userEntries; ru++)
                                        {
                                            time = XmlConvert.ToUInt64(tpXmlReader.GetAttribute("tOffset" + XmlConvert.ToString(ru)));
                                            ruHolder[Phy].ruInfo[userNo].timeOffset[ru] = time;
                                        }
                                    }

                                    else if (tpXmlReader.Name.ToLower().Equals("frequency".ToLower()))
                                    {
                                        ulong frequency = 0;
                                        for (int ru = 0; ru < (int)userEntries; ru++)
                                        {
                                            frequency = XmlConvert.ToUInt64(tpXmlReader.GetAttribute("fOffset" + XmlConvert.ToString(ru)));
                                            ruHolder[Phy].ruInfo[userNo].frequencyOffset[ru] = frequency;
                                        }
                                    }

                                    else if (tpXmlReader.Name.ToLower().Equals("nss".ToLower()))
                                    {
                                        userValue = 0;
                                        for (int ru = 0; ru < (int)userEntries; ru++)
                                        {
                                            // The file holds one-based counts; subtracting 1 gives
                                            // the stored form, and a 0 in the file would wrap to
                                            // the largest uint.
                                            userValue = XmlConvert.ToUInt32(tpXmlReader.GetAttribute("Sel" + XmlConvert.ToString(ru))) - 1;
                                            ruHolder[Phy].ruInfo[userNo].nss[ru] = userValue;
                                        }
                                    }

                                    else if (tpXmlReader.Name.ToLower().Equals("pwrBoost".ToLower()))
                                    {
                                        double userValueD = 0;
                                        for (int ru = 0; ru < (int)userEntries; ru++)
                                        {
                                            userValueD = XmlConvert.ToDouble(tpXmlReader.GetAttribute("bOffset" + XmlConvert.ToString(ru)));
                                            ruHolder[Phy].ruInfo[userNo].pwrBoost[ru] = userValueD;
                                        }
                                    }

                                    else if (tpXmlReader.Name.ToLower().Equals("AID".ToLower()))
                                    {
                                        userValue = (uint)Constants.AID_Base;
                                        for (int ru = 0; ru < (int)userEntries; ru++)
                                        {
                                            userValue = XmlConvert.ToUInt32(tpXmlReader.GetAttribute("AID" + XmlConvert.ToString(ru)));
                                            ruHolder[Phy].ruInfo[userNo].aid[ru] = userValue;
                                        }
                                    }
                                }
                            }
                        }
                        myStream.Close();

                        // The refresh starts from PHY 0 and segment 0.
                        curPhyIndex = 0;

                        // Setting the bandwidth combo raises comboBox1_SelectedIndexChanged when
                        // the index changes; the calls below redo the same refresh with curBw and
                        // curTpIndex set.
                        comboBoxBw.SelectedIndex = (int)ConvertBwToIndex(ruHolder[curPhyIndex].bandwidth);
                        curBw = (int)ConvertBwToIndex(ruHolder[curPhyIndex].bandwidth);
                        comboBoxBwIndex.Items.Clear();
                        curBwIndex = (int)BW.Bw20Index;
                        curTpIndex = (int)ruHolder[curPhyIndex].ruInfo[curBwIndex].userIndex;

                        BwIndex_SelectedIndexChanged(curBw);

                        // Selecting the allocation may raise comboBoxTPIndex_SelectedIndexChanged;
                        // the InitTp call after it rebuilds the grid either way.
                        comboBoxTPIndex.SelectedIndex = curTpIndex;
                        InitTp((uint)curTpIndex, (uint)curBwIndex);

                        // The loaded plan is packed and logged under the file's name.
                        OfdmaLoadTonePlan(0, Path.GetFileName(openFileDialog1.FileName));
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error - Load File Failed : " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes PHY 0's plan to an XML file in the layout the loader reads: a toneplan root with
        /// Version, one Phy element with the bandwidth in MHz, and one USER_DATAn element per
        /// enabled segment holding one element per field with one attribute per user.
        /// FileMode.Create replaces an existing file of the same name.
        /// </summary>
        private void buttonSaveFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Tone Plan files (*.xml)|*.xml|" + "All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
            FileStream fileStream = new FileStream(saveFileDialog1.FileName, FileMode.Create);
            XmlTextWriter tpXmlWriter = new XmlTextWriter(fileStream, System.Text.Encoding.UTF8);

                // MaxPhyV0 is 1, so the loop writes PHY 0 alone.
                const int PHY_MAX = (int)Constants.MaxPhyV0;

                tpXmlWriter.WriteStartDocument();
                tpXmlWriter.WriteComment("Copyright © 2016-2019 TALVAVAN Incorporated.");
                tpXmlWriter.WriteStartElement("toneplan");
                tpXmlWriter.WriteAttributeString("Version", XmlConvert.ToString(Constants.Version));

                for (int b = 0; b < PHY_MAX; b ++) 
                {
                    tpXmlWriter.WriteStartElement("Phy");
                    tpXmlWriter.WriteAttributeString("Bandwidth", XmlConvert.ToString(ConvertBwIndexToBw(ruHolder[b].bandwidth)));
                    tpXmlWriter.WriteAttributeString("PhyNum", XmlConvert.ToString(b));

                    // Segments 0 to 2^b − 1 are written, b being the bandwidth index: BW40 writes
                    // USER_DATA0 and USER_DATA1.
                    for (uint r = 0; r < (1 << (int)ruHolder[b].bandwidth); r ++)
                    {
                        tpXmlWriter.WriteStartElement("USER_DATA" + r);
                        tpXmlWriter.WriteAttributeString("userEntries", XmlConvert.ToString((uint)ruHolder[b].ruInfo[r].userEntries));
                        // ruInfo holds a table position; ruDef turns it back into the file value,
                        // so position 17 is written as 24.
                        tpXmlWriter.WriteAttributeString("userIndex", XmlConvert.ToString((uint)ruDef[ruHolder[b].ruInfo[r].userIndex].userIndex));

                        tpXmlWriter.WriteStartElement("dataRates");
                        for (int i = 0; i < (int)ruHolder[b].ruInfo[r].userEntries; i++) 
                        {
                            // Values 14 and above are written as 999, which the loader turns back
                            // into 14.
                            tpXmlWriter.WriteAttributeString("Index" + XmlConvert.ToString(i), 
                            ruHolder[b].ruInfo[r].dataRates[i] >= (uint)Constants.MCS999 ? XmlConvert.ToString(Constants.NineNineNine) : XmlConvert.ToString((uint)ruHolder[b].ruInfo[r].dataRates[i]));
                        }
                        tpXmlWriter.WriteEndElement();

                        tpXmlWriter.WriteStartElement("FEC");
                        for (int i = 0; i < (int)ruHolder[b].ruInfo[r].userEntries; i++) 
                        {
                            // FEC is written by name, and NSS below as a one-based count, matching
                            // what the loader converts back.
                            tpXmlWriter.WriteAttributeString("Sel" + XmlConvert.ToString(i), 
                            (ruHolder[b].ruInfo[r].fec[i] == 2) ? Fec.Stbc : (ruHolder[b].ruInfo[r].fec[i] == 1) ? Fec.Ldpc : Fec.Bcc);
                        }
                        tpXmlWriter.WriteEndElement();

                        tpXmlWriter.WriteStartElement("NSS");
                        for (int i = 0; i < (int)ruHolder[b].ruInfo[r].userEntries; i++) 
                        {
                            tpXmlWriter.WriteAttributeString("Sel" + XmlConvert.ToString(i), 
                            XmlConvert.ToString((uint)ruHolder[b].ruInfo[r].nss[i] + 1));
                        }
                        tpXmlWriter.WriteEndElement();

                        tpXmlWriter.WriteStartElement("pwrBoost");
                        for (int i = 0; i < (int)ruHolder[b].ruInfo[r].userEntries; i++)
                        {
                                tpXmlWriter.WriteAttributeString("bOffset" + XmlConvert.ToString(i), XmlConvert.ToString((double)ruHolder[b].ruInfo[r].pwrBoost[i]));
                        }
                        tpXmlWriter.WriteEndElement();

                        tpXmlWriter.WriteStartElement("AID");
                        for (int i = 0; i < (int)ruHolder[b].ruInfo[r].userEntries; i++)
                        {
                                tpXmlWriter.WriteAttributeString("AID" + XmlConvert.ToString(i), XmlConvert.ToString((uint)ruHolder[b].ruInfo[r].aid[i]));
                        }
                        tpXmlWriter.WriteEndElement();

                        tpXmlWriter.WriteStartElement("payloadLen");
                        for (int i = 0; i < (int)ruHolder[b].ruInfo[r].userEntries; i++)
                        {
                            tpXmlWriter.WriteAttributeString("payloadLen" + XmlConvert.ToString(i), XmlConvert.ToString((uint)ruHolder[b].ruInfo[r].payloadLen[i]));
                        }
                        tpXmlWriter.WriteEndElement();

                        tpXmlWriter.WriteStartElement("PacketExt");
                        for (int i = 0; i < (int)ruHolder[b].ruInfo[r].userEntries; i++)
                        {
                            tpXmlWriter.WriteAttributeString("PacketExt" + XmlConvert.ToString(i), XmlConvert.ToString((uint)ruHolder[b].ruInfo[r].packetExt[i]));
                        }
                        tpXmlWriter.WriteEndElement();

                        tpXmlWriter.WriteStartElement("LtfGI");
                        for (int i = 0; i < (int)ruHolder[b].ruInfo[r].userEntries; i++)
                        {
                            tpXmlWriter.WriteAttributeString("LtfGI" + XmlConvert.ToString(i), XmlConvert.ToString((uint)ruHolder[b].ruInfo[r].ltfGI[i]));
                        }
                        tpXmlWriter.WriteEndElement();

                        tpXmlWriter.WriteStartElement("nHeLtfSym");
                        for (int i = 0; i < (int)ruHolder[b].ruInfo[r].userEntries; i++)
                        {
                            tpXmlWriter.WriteAttributeString("nHeLtfSym" + XmlConvert.ToString(i), XmlConvert.ToString((uint)ruHolder[b].ruInfo[r].nHE_LTF_Symbol[i]));
                        }
                        tpXmlWriter.WriteEndElement();

                        tpXmlWriter.WriteEndElement();
                    }
                tpXmlWriter.WriteEndElement();        // End - Phy
                }
                tpXmlWriter.WriteEndElement();        // End - XML
                // The writer is flushed before the stream is closed so its buffered output reaches
                // the file.
                tpXmlWriter.Flush();
                fileStream.Close();
                // The saved plan is packed and logged under the file's name.
                OfdmaLoadTonePlan(0, Path.GetFileName(saveFileDialog1.FileName));
            }
        }

        /// <summary>
        /// Starts a blank plan: resets every PHY with InitRuInfo, returns the cursors to BW20,
        /// segment 0 and position 0, rebuilds the grid and resets the bandwidth, segment and
        /// allocation combos. Changing those combos can raise their handlers, which rebuild the
        /// grid again from the same reset data.
        /// </summary>
        private void buttonNewTonePlan_Click(object sender, EventArgs e)
        {
            this.InitRuInfo();

            curBwIndex = (int)BW.Bw20Index;
            curBw = (int)BW.Bw20Index;
            curTpIndex = 0;

            InitTp(ruHolder[curPhyIndex].ruInfo[(int)BW.Bw20Index].userIndex, (uint)curBwIndex);
            // After InitRuInfo the stored bandwidth is 0, so this selects BW20.
            comboBoxBw.SelectedIndex = (int)ruHolder[curPhyIndex].bandwidth;
            ruHolder[curPhyIndex].bandwidth = (uint)curBw;
            comboBoxBwIndex.Items.Clear();
            comboBoxBwIndex.MaxDropDownItems = 1;
            comboBoxBwIndex.Items.AddRange(new object[] { bwSegment[(int)BW.Bw20Index][0] });
            comboBoxTPIndex.SelectedIndex = 0;
        }

        /// <summary>
        /// Refreshes comboBoxBw and the segment list for a bandwidth index and selects segment 0,
        /// whose handler rebuilds the grid. The parameter named curBwIndex hides the static field
        /// and carries a bandwidth index, not a segment. Unlike BwIndex_SelectedIndexChanged, it
        /// does not run InitTp on the 13+13 segments.
        /// </summary>
        private void PhyBwIndex_SelectedIndexChanged(int curBwIndex)
        {
            comboBoxBw.SelectedIndex = curBwIndex;
            comboBoxBwIndex.Items.Clear();

            switch (comboBoxBw.SelectedIndex)
            {
                case (int)BW.Bw20Index:
                {
                    comboBoxBwIndex.MaxDropDownItems = 1;
	                if (comboBoxBwIndex.Items.Count != 0)
	                {
		                comboBoxBwIndex.Items.Clear();
	                }

                    // The label built here equals bwSegment[0][0].
                    string[] bwSegment20 = new string[1];
                    bwSegment20[0] = "1st 20MHz";
	                comboBoxBwIndex.Items.AddRange(new object[] { bwSegment20[0] });
                    break;
                }
                case (int)BW.Bw40Index:
                {
                    comboBoxBwIndex.MaxDropDownItems = 2;
	                if (comboBoxBwIndex.Items.Count != 0)
	                {
		                comboBoxBwIndex.Items.Clear();
	                }
	                comboBoxBwIndex.Items.AddRange(new object[] { bwSegment[(int)BW.Bw40Index][0],
		                                                          bwSegment[(int)BW.Bw40Index][1] });
                    break;
                }
                case (int)BW.Bw80Index:
                {
                    comboBoxBwIndex.MaxDropDownItems = 4;
	                if (comboBoxBwIndex.Items.Count != 0)
	                {
		                comboBoxBwIndex.Items.Clear();
	                }
	                comboBoxBwIndex.Items.AddRange(new object[] { bwSegment[(int)BW.Bw80Index][0],
		                                                          bwSegment[(int)BW.Bw80Index][1],
		                                                          bwSegment[(int)BW.Bw80Index][2],
		                                                          bwSegment[(int)BW.Bw80Index][3] });
                    break;
                }
                case (int)BW.Bw160Index:
                {
                    comboBoxBwIndex.MaxDropDownItems = 8;
	                if (comboBoxBwIndex.Items.Count != 0)
	                {
		                comboBoxBwIndex.Items.Clear();
	                }
	                comboBoxBwIndex.Items.AddRange(new object[] { bwSegment[(int)BW.Bw160Index][0],
                                                                  bwSegment[(int)BW.Bw160Index][1],
                                                                  bwSegment[(int)BW.Bw160Index][2],
                                                                  bwSegment[(int)BW.Bw160Index][3],
                                                                  bwSegment[(int)BW.Bw160Index][4],
                                                                  bwSegment[(int)BW.Bw160Index][5],
                                                                  bwSegment[(int)BW.Bw160Index][6],
                                                                  bwSegment[(int)BW.Bw160Index][7] });
                    break;
                }
            }
            // The list was just cleared, so selecting segment 0 always changes the selection and
            // runs the segment handler.
            comboBoxBwIndex.SelectedIndex = (int)BW.Bw20Index;
        }

        /// <summary>
        /// Switches the edited PHY: takes curBw from that PHY's stored bandwidth before InitTp
        /// runs, so 13+13 columns follow the PHY, rebuilds segment 0, syncs the allocation combo,
        /// then refreshes the bandwidth and segment lists.
        /// </summary>
        private void comboBoxPhy_SelectedIndexChanged(object sender, EventArgs e)
        {
            curPhyIndex = ((ComboBox)sender).SelectedIndex;
            curBw = (int)ruHolder[curPhyIndex].bandwidth;
            curBwIndex = (int)BW.Bw20Index;

            InitTp(ruHolder[curPhyIndex].ruInfo[curBwIndex].userIndex, (uint)curBwIndex);
            curTpIndex = (int)ruHolder[curPhyIndex].ruInfo[curBwIndex].userIndex;
            this.comboBoxTPIndex.SelectedIndex = curTpIndex;

            PhyBwIndex_SelectedIndexChanged(curBw);
        }

        /// <summary>
        /// Builds the controls, then the lookup tables and blank plans in the order InitRuInfo
        /// needs, then the first grid. Selecting items in the combos raises their handlers, which
        /// rebuild the grid again from the same data.
        /// </summary>
        public Form1()
		{
            this.InitializeComponent();
            this.InitRuDef();
            this.InitRuInfo();

            this.InitTp(0, 0);
			// Moving from no selection to index 0 raises comboBox1_SelectedIndexChanged, which
			// fills the segment list and selects segment 0.
			this.comboBoxBw.SelectedIndex = 0;
			this.comboBoxBwIndex.SelectedIndex = 0;

            // The segment list is replaced by the single BW20 entry, dropping the eight designer
            // items; clearing also clears the selection.
            this.comboBoxBwIndex.Items.Clear();
            this.comboBoxBwIndex.Items.AddRange(new object[] { bwSegment[0][0] });
            this.comboBoxBwIndex.MaxDropDownItems = 1;
			this.comboBoxTPIndex.SelectedIndex = 0;

            this.comboBoxPhy.Items.Clear();
            // Three PHY names, one per ruHolder slot.
            this.comboBoxPhy.Items.AddRange(new object[] { "A", "B", "A1"});
            this.comboBoxPhy.SelectedIndex = 0;
        }
    }
}
