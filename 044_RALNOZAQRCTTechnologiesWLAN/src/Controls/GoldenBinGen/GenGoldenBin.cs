using System;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.GoldenBinGen
{
    /// <summary>
    /// Holds raw per-file tables, which are two-dimensional arrays indexed by table or PHY and then
    /// by file, next to one golden table per PHY or per table. The Process methods derive golden
    /// values from the raw ones. Accessors called with a negative file index write golden values
    /// directly, and the next Process call for that table type overwrites them.
    /// </summary>
    internal class GenGoldenBin
    {
        public static int maxBinFilesTested = 100;

        /// <summary>
        /// Static, so every instance shares it. It sizes the per-PHY arrays and the four-argument
        /// constructor overwrites it. GetBinFileList lowers it to the index of the first PHY that
        /// has neither OLPC nor CLPC channels, and every later allocation that loops to maxPHYNUM
        /// then uses that smaller count.
        /// </summary>
        public static int maxPHYNUM = 10; 

        /// <summary>
        /// Per PHY, the larger of the OLPC and CLPC channel counts. GetBinFileList fills it,
        /// replacing the constructor's initial 32, and it becomes the channel dimension of each raw
        /// GLUT and PLUT table.
        /// </summary>
        public static int[] maxCALChannels;

        /// <summary>
        /// Per-PHY transmit chain count. The constructor sets it to the chains-per-PHY value, and
        /// SetMaxTxChains then narrows it, setting PHYs beyond the DUT's count to 0 so that chain
        /// loops over those PHYs do nothing.
        /// </summary>
        public static int[] maxCHAINs;

        /// <summary>
        /// Channel dimension of the receive NFE tables. Only PHY 0's golden copy is averaged and
        /// exported.
        /// </summary>
        public static int maxRxNFEChanns = 8;

        /// <summary>
        /// Chain dimension of the receive NFE tables, used together with maxRxNFEChanns when raw
        /// and golden NFE arrays are built.
        /// </summary>
        public static int maxRxNFEChains = 4;

        /// <summary>
        /// Number of Rx gain cal tables. Raw storage is sized [table, file] with this count, and
        /// golden storage gets one entry per table.
        /// </summary>
        public static int maxRxGainCalTables = 10;

        /// <summary>
        /// Channel and chain dimensions of every Rx gain table, raw and golden alike. ProcessRSSI
        /// and GetRxGainCalDataString loop over all of them.
        /// </summary>
        public static int maxRxGainCalChanns = 4;

        public static int maxRxGainCalChains = 8;

        /// <summary>
        /// At 6 or more, the sixth Rx gain field is written to the log and to the export string.
        /// Below 6, ProcessRSSI still averages that field, but GetRxGainCalDataString leaves it
        /// out.
        /// </summary>
        public static int rxGainCalDataItemNums = 6;

        /// <summary>
        /// Number of IBF tables. The per-table IBFCal entries decide how many channels and chains
        /// of each table are merged and exported.
        /// </summary>
        public static int maxIBFCalTables = 5;

        public static int maxIBFCalCHANNS = 12;

        public static int maxIBFCalCHAINS = 8;

        /// <summary>
        /// Number of gain entries in each IBF channel and chain cell. Every raw and golden IBF cell
        /// is allocated with this many values, and all of them are averaged and exported.
        /// </summary>
        public static int maxIBFCalGLUTSIZE = 62;

        /// <summary>
        /// Number of scan-cal tables. Raw tables are built at maxScanCalCHANNS by maxScanCalCHAINS,
        /// while golden tables use each ScanCal entry's own counts.
        /// </summary>
        public static int maxScanCalTables = 10;

        /// <summary>
        /// Upper bounds of raw scan-cal storage. The ScanCal counts read by ProcessScanCal index
        /// into these raw tables, so they must stay within these bounds.
        /// </summary>
        public static int maxScanCalCHANNS = 48;

        public static int maxScanCalCHAINS = 8;

        /// <summary>
        /// Number of per-channel noise-floor tables. Each raw cell has maxRxNFCalCHANNS channels
        /// and one chain.
        /// </summary>
        public static int maxRxNFCalTables = 5;

        public static int maxRxNFCalCHANNS = 12;

        /// <summary>
        /// Number of per-chain noise-floor tables. Each raw cell is maxRxNFCalChainCHANNS channels
        /// by maxRxNFCalChainCHAINS chains.
        /// </summary>
        public static int maxRxNFCalChainTables = 5;

        public static int maxRxNFCalChainCHANNS = 12;

        public static int maxRxNFCalChainCHAINS = 8;

        /// <summary>
        /// Number of two-point cal items. Each item holds a single Pout value per file.
        /// </summary>
        public static int max2PtsCalItems = 10;

        /// <summary>
        /// Number of switched-PA entries per channel. In the switched-PA GLUT path this count takes
        /// the place of the chain dimension, and only cal point 0 of each entry is used.
        /// </summary>
        public static int maxSWPAItems = 20;

        /// <summary>
        /// Number of crystal cal tables, each holding one pair of cap values per file.
        /// </summary>
        public static int maxXtalCalTables = 5;

        public static int numXtalTempCOMP = 10;

        /// <summary>
        /// Static sizes read when a _GLUTtable or _PLUTtable is constructed. They must be set, by
        /// the constructor or SetMaxCalPoints, before any table is built; changing them later does
        /// not resize tables that already exist.
        /// </summary>
        public static int maxOLPCCalPoints;

        public static int maxCLPCCalPoints;

        /// <summary>
        /// Chain dimension given to every raw GLUT and PLUT table by GetBinFileList, whatever the
        /// per-PHY count in maxCHAINs is.
        /// </summary>
        public static int maxChainsPerPhy;

        /// <summary>
        /// Reference PDADC values per PHY, filled by Set_PDADC. A 0 entry ends the list, and the
        /// closed-loop resampling produces one power per nonzero entry, at the same index.
        /// </summary>
        private uint[,] PDADCs;

        /// <summary>
        /// Per-PHY flag set by Set_isXpdet. When it is true, interpolated closed-loop powers are
        /// capped at 208.
        /// </summary>
        private bool[] IsXpdet;

        /// <summary>
        /// Whether the reference PDADC list rises or falls. It is judged only from PHY 0's first
        /// two entries and is applied to every PHY during the PDADC neighbour search.
        /// </summary>
        private bool PDADCascending;

        /// <summary>
        /// Largest standard deviation seen at any PLUT or SCPC point since construction or the last
        /// GoldenBinClear.
        /// </summary>
        private double m_MaxStdDev;

        /// <summary>
        /// Largest peak-to-peak power spread seen at any PLUT or SCPC point since construction or
        /// the last GoldenBinClear.
        /// </summary>
        private double m_MaxP2P;

        /// <summary>
        /// Full paths of the data files without their extension. They are kept in directory-listing
        /// order, which is also the file index used in every raw array.
        /// </summary>
        private ArrayList dataFileList;

        /// <summary>
        /// Chosen gain index and PA setting per channel, chain and cal point. selectMaxOccGainIndex
        /// writes it, and genGoldenBinGLUT reads it right afterwards.
        /// </summary>
        private _maxOccurtable[,,] maxOcc;
		
        /// <summary>
        /// Scratch string in which the PLUT, SCPC and GLUT merges build one log line at a time.
        /// </summary>
        private string msg;

        /// <summary>
        /// Result of the directory scan. A file index into the raw arrays also indexes this array,
        /// which errMsg and SetCalFreqPier use to name the file in messages.
        /// </summary>
        private FileInfo[] files;

		// BT Defiend
        int numBinFilesTested;

		// WLAN New
        public int dutMaxPhyNum = 1;

		// BT Defined
        _BinFileTable[,] fixPDADCTable;

		// WLAN New
        _BinFileTable[] goldenTable;

		// WLAN New
        _BinFileTable[] occurTable;

		// WLAN New
        _SwitchedPAMode[] goldenSWPAMode;

		// WLAN New
        _RxGainCalTable[] goldenRxGainTable;

		// WLAN New
        _XtalCalTable[] goldenXtalCalTable;

		// WLAN New
        _IBFCalTable[] goldenIBFCalTable;

		// WLAN New
        _RxNFCalTable[] goldenRxNFCalTable;

		// WLAN New
        _RxNFCalTable[] goldenRxNFCalChainTable;

		// WLAN New
        _2PTCals[] golden2PtCalData;

		// WLAN New
        _ScanCalTable[] goldenScanCalTable;

		// BT Defined
        _BinFileTable[,] rawData;

		// WLAN New
        _SwitchedPAMode[,] rawDataSWPAMode;

		// WLAN New
        _RxGainCalTable[,] rawRxGainTableData;

        /// <summary>
        /// Raw per-channel noise-floor data, indexed [table, file].
        /// </summary>
        _RxNFCalTable[,] rawRxNFCalTableData;

        /// <summary>
        /// Raw per-chain noise-floor data, indexed [table, file], each cell sized to the per-chain
        /// maxima.
        /// </summary>
        _RxNFCalTable[,] rawRxNFCalChainTableData;

		// WLAN New
        _XtalCalTable[,] rawXtalCalTableData;

		// WLAN New
        _IBFCalTable[,] rawIBFCalTableData;

		// WLAN New
        _2PTCals[,] raw2PtCalData;

		// WLAN New
        _ScanCalTable[,] rawScanCalData;

        /// <summary>
        /// Per-PHY open-loop configuration. channNums sizes the golden GLUT and decides whether
        /// ProcessGLUT averages a PHY or only allocates it. Field initializers run before the
        /// constructor body, so this array starts with maxPHYNUM as it stands at that moment, and
        /// the four-argument constructor reallocates it with the new count.
        /// </summary>
        public OLPCstruct[] OLPC = new OLPCstruct[maxPHYNUM];

        /// <summary>
        /// Switched-PA configuration per PHY. Its channNums sizes both the raw and the golden
        /// switched-PA tables.
        /// </summary>
        public OLPCstruct[] OLPCSWPA = new OLPCstruct[maxPHYNUM];

        /// <summary>
        /// Closed-loop configuration per PHY. Its channNums takes part in sizing the raw tables and
        /// in the pier index check of InputCheck.
        /// </summary>
        public CLPCstruct[] CLPC = new CLPCstruct[maxPHYNUM];

        /// <summary>
        /// Per-table configuration whose channs and chains decide how much of each golden table is
        /// built, averaged and exported. The same holds for the scan-cal and noise-floor arrays
        /// below.
        /// </summary>
        public IBFCalstruct[] IBFCal = new IBFCalstruct[maxIBFCalTables];

        public ScanCalstruct[] ScanCal = new ScanCalstruct[maxScanCalTables];

        public RxNFCalstruct[] RxNFCal = new RxNFCalstruct[maxRxNFCalTables];

        public RxNFCalstruct[] RxNFCalChain = new RxNFCalstruct[maxRxNFCalChainTables];

        // log
        private bool m_logOn;

        /// <summary>
        /// Target of every MsgLog call. It stays null until MsgLogSet opens it.
        /// </summary>
        private StreamWriter logStream;

        /// <summary>
        /// File index that the XML writers treat as the golden set instead of a raw file.
        /// </summary>
        public static int GOLDENBINdutIndex = 500;

        // Constructor
        public GenGoldenBin()
        {
            // This constructor leaves maxCALChannels, maxCHAINs, IsXpdet and the golden arrays
            // unallocated, so the file and processing methods that index them need the
            // four-argument constructor.
            m_MaxStdDev = 0.0;
            m_MaxP2P = 0;
            dataFileList = new ArrayList();
        }

        /// <summary>
        /// Sets the static size limits shared by all instances and reallocates the per-PHY
        /// configuration arrays with MaxPhyNum entries. Every PHY starts with 32 calibration
        /// channels, MAXChainsPerPhy chains and no external detector, and the golden arrays are
        /// allocated. Their struct elements are only zeroed here; each Process method builds their
        /// inner tables later.
        /// </summary>
        public GenGoldenBin(int maxGlutPts, int maxPlutPts, int MAXChainsPerPhy, int MaxPhyNum)
        {
            m_MaxStdDev = 0.0;
            m_MaxP2P = 0;
            dataFileList = new ArrayList();
            maxOLPCCalPoints = maxGlutPts;
            maxCLPCCalPoints = maxPlutPts;
            maxPHYNUM = MaxPhyNum;
            OLPC = new OLPCstruct[maxPHYNUM];
            OLPCSWPA = new OLPCstruct[maxPHYNUM];
            CLPC = new CLPCstruct[maxPHYNUM];
            maxChainsPerPhy = MAXChainsPerPhy;

            maxCALChannels = new int[maxPHYNUM];
            maxCHAINs = new int[maxPHYNUM];
            IsXpdet = new bool[maxPHYNUM];

            for (int i = 0; i < MaxPhyNum; i++)
            {
                maxCALChannels[i] = 32;
                maxCHAINs[i] = MAXChainsPerPhy;
                IsXpdet[i] = false;
            }


            goldenTable = new _BinFileTable[MaxPhyNum];
            goldenSWPAMode = new _SwitchedPAMode[MaxPhyNum];
            goldenRxGainTable = new _RxGainCalTable[maxRxGainCalTables];
            goldenRxNFCalTable = new _RxNFCalTable[maxRxNFCalTables];
            goldenRxNFCalChainTable = new _RxNFCalTable[maxRxNFCalChainTables];
            goldenXtalCalTable = new _XtalCalTable[maxXtalCalTables];
            goldenIBFCalTable = new _IBFCalTable[maxIBFCalTables];
            golden2PtCalData = new _2PTCals[max2PtsCalItems];
            goldenScanCalTable = new _ScanCalTable[maxScanCalTables];
        }

        /// <summary>
        /// Resets only the statistics and the file list. The raw and golden tables keep their
        /// contents until the next sizing call.
        /// </summary>
        public void GoldenBinClear()
        {
            m_MaxStdDev = 0.0;
            m_MaxP2P = 0;
            dataFileList.Clear();
        }
        /// <summary>
        /// Changes the cal-point counts used for tables built from now on. Tables that already
        /// exist keep their old length.
        /// </summary>
        public void SetMaxCalPoints(int maxGlutPts, int maxPlutPts)
        {
            maxOLPCCalPoints = maxGlutPts;
            maxCLPCCalPoints = maxPlutPts;
        }

        /// <summary>
        /// Records how many PHYs the DUT has and the chain count of each; maxChains must hold at
        /// least phyNum entries. PHYs from phyNum up get 0 chains, and dutMaxPhyNum bounds the PHY
        /// loops of the Process and XML methods.
        /// </summary>
        public void SetMaxTxChains(int[] maxChains, int phyNum)
        {
            dutMaxPhyNum = phyNum;
            for (int i = 0; i < phyNum; i++)
            {
                maxCHAINs[i] = maxChains[i];
            }
            // Clearing the remaining PHYs keeps their chain loops empty in the PLUT, SCPC and GLUT
            // merges.
            for (int i = phyNum; i < maxPHYNUM; i++)
            {
                maxCHAINs[i] = 0;
            }
        }

        /// <summary>
        /// For each DUT PHY, merges the open-loop table when the PHY has open-loop channels, then
        /// writes the OLPC reports. genGoldenBinGLUT rebuilds goldenTable[iPhy], including its PLUT
        /// and SCPC arrays, so golden values set earlier through the accessors are lost and
        /// ProcessGLUT must run before ProcessPLUT and ProcessSCPC.
        /// </summary>
        public bool ProcessGLUT()
        {
           
            for (int iPhy = 0; iPhy < dutMaxPhyNum; iPhy++)
            {
                if(OLPC[iPhy].channNums>0)
                {
                    if (!genGoldenBinGLUT(iPhy, false))
                    {
                        return false;
                    }
                }
                else // CLPC only quift
                {
                    // A PHY with no open-loop channels still needs allocated golden tables, sized
                    // from its CLPC channel count, because the PLUT and SCPC merges write into
                    // goldenTable for it.
                    goldenTable[iPhy]._binFileTable(CLPC[iPhy].channNums, maxCHAINs[iPhy]);
                    goldenTable[iPhy].numTables = rawData[iPhy, 0].numTables;
                }
            }

            // The reports are written once, after all PHYs are processed, because each report
            // covers every PHY.
            if (!genGoldenBinXMLData("OLPC"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Needs SetBSwitchedPAMode and the switched-PA values to be loaded first, since
        /// genGoldenBinGLUT reads rawDataSWPAMode. Unlike ProcessGLUT, it processes every PHY up to
        /// dutMaxPhyNum without checking channel counts.
        /// </summary>
        public bool ProcessSwitchPAGLUT()
        {
            for (int iPhy = 0; iPhy < dutMaxPhyNum; iPhy++)
            {
                if (!genGoldenBinGLUT(iPhy, true))
                {
                    return false;
                }
            }

            if (!genGoldenBinXMLData("OLPC-SwitchPA"))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Lists the files with the given extension in one directory, sizes rawData as [maxPHYNUM,
        /// file count] and builds each PHY's GLUT, PLUT and NFE tables. OLPC, CLPC and the
        /// cal-point sizes must therefore be set first. Returns the number of files, which bounds
        /// every later file loop; with no files, the raw arrays are left empty.
        /// </summary>
        public int GetBinFileList(string binTxtPath, string ext)
        {
            DirectoryInfo dirinfo = new DirectoryInfo(binTxtPath);
            files = dirinfo.GetFiles("*." + ext);
            numBinFilesTested = files.Length;
            // All other raw allocators read numBinFilesTested, so they must be called after this
            // method.
            rawData = new _BinFileTable[maxPHYNUM, numBinFilesTested];

            for (int iFile = 0; iFile < numBinFilesTested; iFile++)
            {
                for (int iPhy = 0; iPhy < maxPHYNUM; iPhy++)
                {
                    rawData[iPhy, iFile] = new _BinFileTable();
                     //use bigger value
					
					//WLAN New
                    if (OLPC[iPhy].channNums >= CLPC[iPhy].channNums)
                    {
                        maxCALChannels[iPhy] = OLPC[iPhy].channNums;
                    }
                    else
                    {
                        maxCALChannels[iPhy] = CLPC[iPhy].channNums;
                    }

                    // The first PHY with no channels of either kind ends the PHY list. Later PHYs
                    // get a channel count of 0, and the static maxPHYNUM shrinks to this index, so
                    // for every later file the inner loop stops before reaching it. With channels
                    // only on PHYs 0 and 1, maxPHYNUM becomes 2.
                    if (OLPC[iPhy].channNums == 0 && CLPC[iPhy].channNums == 0)//not data, break;
                    {
                        for(int i=iPhy; i< maxPHYNUM; i++)
                        {
                            maxCALChannels[i] = 0;
                        }

                        maxPHYNUM = iPhy;
                        break;
                    }

                    // Uses maxChainsPerPhy rather than the per-PHY maxCHAINs, so every PHY's raw
                    // table gets the full chain dimension.
                    SetBinFileTables(iFile, iPhy, maxCALChannels[iPhy], maxChainsPerPhy);
                    // The NFE tables use fixed dimensions, independent of the PHY's channel count.
                    SetBinFileRxNFETables(iFile, iPhy, maxRxNFEChanns, maxRxNFEChains);

                }
				
				// Removes the extension from the full path. The stored name later becomes part of
				// the XML report file name and, without its directory, the report's UUT_SN.
				int pos = files[iFile].FullName.LastIndexOf(".");
				string fileName = files[iFile].FullName.Substring(0, pos);
                dataFileList.Add(fileName);
                MsgLog("Processed file List"+iFile.ToString(), files[iFile].FullName);
            }
            return numBinFilesTested;
        }

        public string GetBinFile(int fileIdx)
        {
            return (string)dataFileList[fileIdx];
        }
        public int GetNumBinFilesTested()
        {
            return numBinFilesTested;
        }
        /// <summary>
        /// Averages each two-point item's Pout over the files, ignoring zeros, and rounds half away
        /// from zero: Pouts 10, 0 and 13 give 23 / 2 = 11.5, stored as 12. An item with no nonzero
        /// value gets 0. Needs Set2PTCals and the loaded values, and returns false only when no
        /// item had any data.
        /// </summary>
        public bool Process2PTCal()
        {
            int t;
            int iRawValid = 0;

            MsgLog("", "Process2PTCal");

            string dataStr = "";
            for (t = 0; t < max2PtsCalItems; t++)
            {
                int iChann;
                int iValid = 0;
                int iSum = 0;
                dataStr = "";
                // The loop variable walks over files, not channels; each file contributes one Pout
                // per item.
                for (iChann = 0; iChann < numBinFilesTested; iChann++)
                {
                    short val = raw2PtCalData[t, iChann].Pout;
                    dataStr += val.ToString() + ", ";
                    if (val != 0)
                    {
                        iSum += val;
                        iValid += 1;
                    }
                }

                if (iValid > 0)
                {
                    // Casting to short truncates toward zero, so subtracting 0.5 from a negative
                    // average rounds it away from zero: -23 / 2 = -11.5 becomes -12.
                    if (iSum < 0)
                    {
                        golden2PtCalData[t].Pout = (short)(iSum / ((double)iValid) - 0.5);
                    }
                    else
                    {
                        golden2PtCalData[t].Pout = (short)((iSum / ((double)iValid)) + 0.5);
                    }
                    iRawValid++;
                }
                else
                {
                    golden2PtCalData[t].Pout = 0;
                }
                dataStr += " avg:" + golden2PtCalData[t].Pout.ToString();
                MsgLog("", dataStr);
            }
            // A false return means no item in any file carried a nonzero Pout.
            if (iRawValid == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds each golden scan table with the configured channel and chain counts, then sets
        /// each cell to the rounded average of the nonzero measured powers across files. A cell
        /// with no nonzero value gets 0. Returns false when no cell in any table had data.
        /// </summary>
        public bool ProcessScanCal()
        {
            int i;
            int iRawValid = 0;
            for (i = 0; i < maxScanCalTables; i++)
            {
                // Golden tables are rebuilt on every call, so earlier golden values set through
                // SetScanCal are replaced.
                goldenScanCalTable[i]._binScanCalTable(ScanCal[i].channs, ScanCal[i].chains);
            }
            int iRawTable;
            int iChann;
            int iChain;

            MsgLog("", "ProcessScanCal");
            for (iRawTable = 0; iRawTable < maxScanCalTables; iRawTable++)
            {
                int iValid;
                // One log line per table holds every file's value for each cell, followed by that
                // cell's average.
                string dataStr = "avg["+iRawTable.ToString()+"]: ";
                for (iChann = 0; iChann < ScanCal[iRawTable].channs; iChann++)
                {
                    for (iChain = 0; iChain < ScanCal[iRawTable].chains; iChain++)
                    {
                        int iSum = 0;
                        iValid = 0;

                        // A 0 byte counts as not measured. Values 40, 0 and 43 average to 41.5,
                        // which is stored as 42.
                        for (i = 0; i < numBinFilesTested; i++)
                        {
                             byte val = rawScanCalData[iRawTable, i].measPwr[iChann][iChain];
                             dataStr += val.ToString() + ", ";
                            if (val != 0)
                            {
                                iSum += val;
                                iValid += 1;
                            }
                        }
                        if (iValid > 0)
                        {
                            if (iSum < 0)
                            {
                                goldenScanCalTable[iRawTable].measPwr[iChann][iChain] = (byte)(iSum / ((double)iValid) - 0.5);
                            }
                            else
                            {
                                goldenScanCalTable[iRawTable].measPwr[iChann][iChain] = (byte)((iSum / ((double)iValid)) + 0.5);

                            }
                            iRawValid++;
                        }
                        else
                        {
                            goldenScanCalTable[iRawTable].measPwr[iChann][iChain] = 0;
                        }
                        dataStr += goldenScanCalTable[iRawTable].measPwr[iChann][iChain].ToString() + ",";
                    }
                    dataStr += "  ";
                }
                MsgLog("", dataStr);
            }
            if (iRawValid == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Averages each IBF gain entry over the files, skipping zeros, for every table, chain and
        /// channel. Cells are indexed [chain][channel] in _IBFCalTable, the reverse of most tables
        /// here. Returns false when no entry anywhere had data, and writes nothing to the log.
        /// </summary>
        public bool ProcessIBFCal()
        {
            int iRawValid = 0;
            int t;
            int i;
            int iChain;
            int iChann;
            int j;
            for (t = 0; t < maxIBFCalTables; t++)
            {
                // Golden IBF tables are rebuilt at the configured size with maxIBFCalGLUTSIZE
                // entries per cell.
                goldenIBFCalTable[t]._BinFileIBFCalTable(IBFCal[t].channs, IBFCal[t].chains, maxIBFCalGLUTSIZE);
            }

            int iRawTable;

            for (iRawTable = 0; iRawTable < maxIBFCalTables; iRawTable++)
            {
                for (iChain = 0; iChain < IBFCal[iRawTable].chains; iChain++)
                {
                    for (iChann = 0; iChann < IBFCal[iRawTable].channs; iChann++)
                    {
                        for (j = 0; j < maxIBFCalGLUTSIZE; j++)
                        {                            
                            int iValid = 0;
                            uint iSum = 0;
                            // Gains 1000, 0 and 1003 give 2003 / 2 = 1001.5, stored as 1002.
                            for (i = 0; i < numBinFilesTested; i++)
                            {
                                ushort val = rawIBFCalTableData[iRawTable, i].ibfCalData[iChain][iChann].IBFCalGain[j];
                                if (val != 0)
                                {
                                    iSum += val;
                                    iValid += 1;
                                }
                            }
                            if (iValid > 0)
                            {
                                if (iSum > 0)
                                {
                                    goldenIBFCalTable[iRawTable].ibfCalData[iChain][iChann].IBFCalGain[j] = 
                                        (ushort)((iSum /((double)iValid)) + 0.5);
                                }
                                else
                                {
                                    goldenIBFCalTable[iRawTable].ibfCalData[iChain][iChann].IBFCalGain[j] = 
                                        (ushort)((iSum / ((double)iValid)) - 0.5);
                                }
                                iRawValid++;
                            }
                            else
                            {
                                goldenIBFCalTable[iRawTable].ibfCalData[iChain][iChann].IBFCalGain[j] = 0;
                            }
                        }
                    }
                }
            }
            if (iRawValid == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// For each crystal table, collects the nonzero calCapIn values, sorts them and takes the
        /// one at index count / 2. It then copies calCapIn and calCapOut from the first file
        /// holding that value, so both come from the same unit. Values 9, 3, 7 and 5 sort to 3, 5,
        /// 7, 9, and index 2 picks 7. Tables with no nonzero value are set to 0; returns false when
        /// every table was empty.
        /// </summary>
        public bool ProcessXtalCal()
        {
            int t;
            int i;
            int iRawValid = 0;
            
            // Holds only the nonzero values of one table at a time; only the first iSort entries
            // are valid.
            ushort[] iTempArray = new ushort[numBinFilesTested];


            for (t = 0; t < maxXtalCalTables; t++)
            {
                goldenXtalCalTable[t]._BinFileXtalCalTable(numXtalTempCOMP);
            }

            int iRawTable;
            for (iRawTable = 0; iRawTable < maxXtalCalTables; iRawTable++)
            {
                int iSort = 0;
                for (i = 0; i < numBinFilesTested; i++)
                {
                    if (rawXtalCalTableData[iRawTable, i].calCapIn != 0)
                    {
                        iTempArray[iSort++] = rawXtalCalTableData[iRawTable, i].calCapIn;
                    }
                }
                //no check vlid key just find calCapIn
                
                if (iSort > 0)
                {
                    iRawValid++;
                    // Only the filled prefix is sorted, so entries left over from the previous
                    // table beyond iSort do not affect the pick.
                    Array.Sort(iTempArray, 0, iSort);
					
                    for (i = 0; i < numBinFilesTested; i++)
                    {
                        // The first file whose calCapIn equals the picked value supplies both
                        // golden fields.
                        if (rawXtalCalTableData[iRawTable, i].calCapIn == iTempArray[iSort / 2])
                        {
                            goldenXtalCalTable[iRawTable].calCapIn = rawXtalCalTableData[iRawTable, i].calCapIn;
                            goldenXtalCalTable[iRawTable].calCapOut = rawXtalCalTableData[iRawTable, i].calCapOut;
                            break;
                        }
                    }
                    MsgLog("", "CapIN: " + goldenXtalCalTable[iRawTable].calCapIn);
                    MsgLog("", "CapOut: " + goldenXtalCalTable[iRawTable].calCapOut);
                }
                else
                {
                    goldenXtalCalTable[iRawTable].calCapIn = 0;
                    goldenXtalCalTable[iRawTable].calCapOut = 0;
                }
            }
            if (iRawValid == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies the same median pick as ProcessXtalCal to the calCapIn_srif and calCapOut_srif
        /// fields. It first re-initialises every golden crystal table, which sets all four fields
        /// to 0, so the golden calCapIn and calCapOut picked by ProcessXtalCal do not survive a
        /// later call of this method.
        /// </summary>
        public bool ProcessXtalCal_srif()
        {
            int t;
            int i;
            int iRawValid = 0;

            int[] iTempArray = new int[numBinFilesTested];


            for (t = 0; t < maxXtalCalTables; t++)
            {
                goldenXtalCalTable[t]._BinFileXtalCalTable(numXtalTempCOMP);
            }

            int iRawTable;
            for (iRawTable = 0; iRawTable < maxXtalCalTables; iRawTable++)
            {
                int iSort = 0;
                for (i = 0; i < numBinFilesTested; i++)
                {
                    if (rawXtalCalTableData[iRawTable, i].calCapIn_srif != 0)
                    {
                        iTempArray[iSort++] = rawXtalCalTableData[iRawTable, i].calCapIn_srif;
                    }
                }
                //no check vlid key just find calCapIn

                if (iSort > 0)
                {
                    iRawValid++;
                    Array.Sort(iTempArray, 0, iSort);

                    for (i = 0; i < numBinFilesTested; i++)
                    {
                        if (rawXtalCalTableData[iRawTable, i].calCapIn_srif == iTempArray[iSort / 2])
                        {
                            goldenXtalCalTable[iRawTable].calCapIn_srif = rawXtalCalTableData[iRawTable, i].calCapIn_srif;
                            goldenXtalCalTable[iRawTable].calCapOut_srif = rawXtalCalTableData[iRawTable, i].calCapOut_srif;
                            break;
                        }
                    }
                    MsgLog("", "CapIN: " + goldenXtalCalTable[iRawTable].calCapIn_srif);
                    MsgLog("", "CapOut: " + goldenXtalCalTable[iRawTable].calCapOut_srif);
                }
                else
                {
                    goldenXtalCalTable[iRawTable].calCapIn_srif = 0;
                    goldenXtalCalTable[iRawTable].calCapOut_srif = 0;
                }
            }
            if (iRawValid == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Averages all six Rx gain fields over every file and rounds half away from zero before
        /// the cast: values -3 and -4 give -3.5, stored as -4. The golden tables are rebuilt first,
        /// and the method returns true in every case.
        /// </summary>
        public bool ProcessRSSI()
        {
            int t;
            int i;
            int iChain;
            int iChann;
            for (t = 0; t < maxRxGainCalTables; t++)
            {
                goldenRxGainTable[t]._BinFileRxGainCalTable(maxRxGainCalChanns, maxRxGainCalChains);
            }

            int iRawTable;

            for (iRawTable = 0; iRawTable < maxRxGainCalTables; iRawTable++)
            {
                MsgLog("ProcessRSSI--iTable:", iRawTable.ToString());
                for (iChann = 0; iChann < maxRxGainCalChanns; iChann++)
                {
                    for (iChain = 0; iChain < maxRxGainCalChains; iChain++)
                    {
                        goldenRxGainTable[iRawTable].rxGainCalData[iChann][iChain].rxNFCalPowerDBr = 0;
                        goldenRxGainTable[iRawTable].rxGainCalData[iChann][iChain].rxNFCalPowerDBm = 0;
                        goldenRxGainTable[iRawTable].rxGainCalData[iChann][iChain].rxTempMeas = 0;
                        goldenRxGainTable[iRawTable].rxGainCalData[iChann][iChain].rxNFThermCalSlope = 0;
                        goldenRxGainTable[iRawTable].rxGainCalData[iChann][iChain].minCcaThreshold = 0;
                        goldenRxGainTable[iRawTable].rxGainCalData[iChann][iChain].rxNFCalPowerDBmDTIMSynth= 0;

                        string dataStr = "rxNFCalPowerDBr-Chann" + iChann.ToString() +"-Chain"+iChain.ToString() + ":";
                        string dataStr1 = "rxNFCalPowerDBm-Chann" + iChann.ToString() + "-Chain" + iChain.ToString() + ":";
                        string dataStr2 = "rxTempMea-Chann" + iChann.ToString() + "-Chain" + iChain.ToString() + ":";
                        string dataStr3 = "rxNFThermCalSlope-Chann" + iChann.ToString() + "-Chain" + iChain.ToString() + ":";
                        string dataStr4 = "minCcaThreshold-Chann" + iChann.ToString() + "-Chain" + iChain.ToString() + ":";
                        string dataStr5 = "rxNFCalPowerDBmDTIMSynth-Chann" + iChann.ToString() + "-Chain" + iChain.ToString() + ":";

                        double iSum = 0;
                        double iSum1 = 0;
                        double iSum2 = 0;
                        double iSum3 = 0;
                        double iSum4 = 0;
                        double iSum5 = 0;
                        for (i = 0; i < numBinFilesTested; i++)
                        {
                            iSum += rawRxGainTableData[iRawTable, i].rxGainCalData[iChann][iChain].rxNFCalPowerDBr;
                            dataStr += rawRxGainTableData[iRawTable, i].rxGainCalData[iChann][iChain].rxNFCalPowerDBr.ToString()+", ";

                            iSum1 += rawRxGainTableData[iRawTable, i].rxGainCalData[iChann][iChain].rxNFCalPowerDBm;
                            dataStr1 += rawRxGainTableData[iRawTable, i].rxGainCalData[iChann][iChain].rxNFCalPowerDBm.ToString() + ", ";

                            iSum2 += rawRxGainTableData[iRawTable, i].rxGainCalData[iChann][iChain].rxTempMeas;
                            dataStr2 += rawRxGainTableData[iRawTable, i].rxGainCalData[iChann][iChain].rxTempMeas.ToString() + ", ";

                            iSum3 += rawRxGainTableData[iRawTable, i].rxGainCalData[iChann][iChain].rxNFThermCalSlope;
                            dataStr3 += rawRxGainTableData[iRawTable, i].rxGainCalData[iChann][iChain].rxNFThermCalSlope.ToString() + ", ";

                            iSum4 += rawRxGainTableData[iRawTable, i].rxGainCalData[iChann][iChain].minCcaThreshold;
                            dataStr4 += rawRxGainTableData[iRawTable, i].rxGainCalData[iChann][iChain].minCcaThreshold.ToString() + ", ";

                            iSum5 += rawRxGainTableData[iRawTable, i].rxGainCalData[iChann][iChain].rxNFCalPowerDBmDTIMSynth;
                            dataStr5 += rawRxGainTableData[iRawTable, i].rxGainCalData[iChann][iChain].rxNFCalPowerDBmDTIMSynth.ToString() + ", ";

                        }
                        // Divides by the full file count rather than the nonzero count used for
                        // the other cal types, so a unit that left a field at 0 pulls the average
                        // toward 0.
                        iSum /= numBinFilesTested;
                        if (iSum >= 0)
                        {
                            iSum += (double)0.5;
                        }
                        else
                        {
                            iSum -= (double)0.5;
                        }
                        goldenRxGainTable[iRawTable].rxGainCalData[iChann][iChain].rxNFCalPowerDBr = (sbyte)iSum;

                        iSum1 /= numBinFilesTested;
                        if (iSum1 >= 0)
                        {
                            iSum1 += (double)0.5;
                        }
                        else
                        {
                            iSum1 -= (double)0.5;
                        }
                        goldenRxGainTable[iRawTable].rxGainCalData[iChann][iChain].rxNFCalPowerDBm = (sbyte)iSum1;

                        iSum2 /= numBinFilesTested;
                        if (iSum2 >= 0)
                        {
                            iSum2 += (double)0.5;
                        }
                        else
                        {
                            iSum2 -= (double)0.5;
                        }
                        // rxTempMeas is unsigned, so it is cast to byte while the other fields are
                        // cast to sbyte.
                        goldenRxGainTable[iRawTable].rxGainCalData[iChann][iChain].rxTempMeas = (byte)iSum2;

                        iSum3 /= numBinFilesTested;
                        if (iSum3 >= 0)
                        {
                            iSum3 += (double)0.5;
                        }
                        else
                        {
                            iSum3 -= (double)0.5;
                        }
                        goldenRxGainTable[iRawTable].rxGainCalData[iChann][iChain].rxNFThermCalSlope = (sbyte)iSum3;

                        iSum4 /= numBinFilesTested;
                        if (iSum4 >= 0)
                        {
                            iSum4 += (double)0.5;
                        }
                        else
                        {
                            iSum4 -= (double)0.5;
                        }
                        goldenRxGainTable[iRawTable].rxGainCalData[iChann][iChain].minCcaThreshold= (sbyte)iSum4;

                        iSum5 /= numBinFilesTested;
                        if (iSum5 >= 0)
                        {
                            iSum5 += (double)0.5;
                        }
                        else
                        {
                            iSum5 -= (double)0.5;
                        }
                        goldenRxGainTable[iRawTable].rxGainCalData[iChann][iChain].rxNFCalPowerDBmDTIMSynth = (sbyte)iSum5;

                        dataStr += " avg-" + goldenRxGainTable[iRawTable].rxGainCalData[iChann][iChain].rxNFCalPowerDBr.ToString();
                        dataStr1 += " avg-" + goldenRxGainTable[iRawTable].rxGainCalData[iChann][iChain].rxNFCalPowerDBm.ToString();
                        dataStr2 += " avg-" + goldenRxGainTable[iRawTable].rxGainCalData[iChann][iChain].rxTempMeas.ToString();
                        dataStr3 += " avg-" + goldenRxGainTable[iRawTable].rxGainCalData[iChann][iChain].rxNFThermCalSlope.ToString();
                        dataStr4 += " avg-" + goldenRxGainTable[iRawTable].rxGainCalData[iChann][iChain].minCcaThreshold.ToString();
                        dataStr5 += " avg-" + goldenRxGainTable[iRawTable].rxGainCalData[iChann][iChain].rxNFCalPowerDBmDTIMSynth.ToString();

                        MsgLog("ProcessRSSI", dataStr);
                        MsgLog("ProcessRSSI", dataStr1);
                        MsgLog("ProcessRSSI", dataStr2);
                        MsgLog("ProcessRSSI", dataStr3);
                        MsgLog("ProcessRSSI", dataStr4);
                        // The sixth field's log line is written only when rxGainCalDataItemNums is
                        // at least 6.
                        if(rxGainCalDataItemNums >=6)
                            MsgLog("ProcessRSSI", dataStr5);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the NFE table of one raw file and PHY. An out-of-range file index shows a message
        /// box and returns false without touching rawData.
        /// </summary>
        public bool SetBinFileRxNFETables(int iBinFiles, int iPhy, int maxChanns, int maxChains)
        {
            if (iBinFiles >= numBinFilesTested)
            {
                MessageBox.Show(iBinFiles.ToString() + " is excced max Number of tested bin file:" + numBinFilesTested.ToString());
                return false;
            }
            rawData[iPhy, iBinFiles]._BinFileRxNFETable(maxChanns, maxChains);
            return true;
        }

        /// <summary>
        /// Processes only PHY 0. It rebuilds the golden NFE table and sets each cell's three fields
        /// to the integer mean over all files, zeros included. Integer division truncates toward
        /// zero, so values -7 and -8 (sum -15) over 2 files give -7. Returns true in every case.
        /// </summary>
        public bool ProcessRxNFE()
        {
            int iPhy;
            int i;
            int iChain;
            int iChann;

            iPhy = 0;
            // Only the NFE arrays of goldenTable[0] are replaced; its GLUT, PLUT and SCPC arrays
            // stay as they were.
            goldenTable[iPhy]._BinFileRxNFETable(maxRxNFEChanns, maxRxNFEChains);

            for (iChann = 0; iChann < maxRxNFEChanns; iChann++)
            {
                for (iChain = 0; iChain < maxRxNFEChains; iChain++)
                {
                    goldenTable[iPhy].rxNFEtables[iChann][iChain].NormMaxCCApwr= 0;
                    goldenTable[iPhy].rxNFEtables[iChann][iChain].NormMaxCCApwr1X1 = 0;
                    goldenTable[iPhy].rxNFEtables[iChann][iChain].dtimMaxCCApwr = 0;

                    string dataStr = "NormMaxCCApwr-Chann" + iChann.ToString() + "-Chain" + iChain.ToString() + ":";
                    string dataStr1 = "DtimMaxCCApwr-Chann" + iChann.ToString() + "-Chain" + iChain.ToString() + ":";
                    string dataStr2 = "NormMaxCCApwr1X1-Chann" + iChann.ToString() + "-Chain" + iChain.ToString() + ":";

                    for (i = 0; i < numBinFilesTested; i++)
                    {
                        goldenTable[iPhy].rxNFEtables[iChann][iChain].NormMaxCCApwr += 
                            rawData[iPhy, i].rxNFEtables[iChann][iChain].NormMaxCCApwr;
                        dataStr += rawData[iPhy, i].rxNFEtables[iChann][iChain].NormMaxCCApwr.ToString() + ", ";

                        goldenTable[iPhy].rxNFEtables[iChann][iChain].NormMaxCCApwr1X1 +=
                            rawData[iPhy, i].rxNFEtables[iChann][iChain].NormMaxCCApwr1X1;
                        dataStr2 += rawData[iPhy, i].rxNFEtables[iChann][iChain].NormMaxCCApwr1X1.ToString() + ", ";

                        goldenTable[iPhy].rxNFEtables[iChann][iChain].dtimMaxCCApwr +=
                            rawData[iPhy, i].rxNFEtables[iChann][iChain].dtimMaxCCApwr;
                        dataStr1 += rawData[iPhy, i].rxNFEtables[iChann][iChain].dtimMaxCCApwr.ToString() + ", ";
                    }
                    // The integer division happens after the full sum, so the fractional part of
                    // the mean is dropped.
                    goldenTable[iPhy].rxNFEtables[iChann][iChain].NormMaxCCApwr /= numBinFilesTested;
                    goldenTable[iPhy].rxNFEtables[iChann][iChain].dtimMaxCCApwr /= numBinFilesTested;
                    goldenTable[iPhy].rxNFEtables[iChann][iChain].NormMaxCCApwr1X1 /= numBinFilesTested;

                    dataStr += " avg-" + goldenTable[iPhy].rxNFEtables[iChann][iChain].NormMaxCCApwr.ToString();
                    dataStr2 += " avg-" + goldenTable[iPhy].rxNFEtables[iChann][iChain].NormMaxCCApwr1X1.ToString();
                    dataStr1 += " avg-" + goldenTable[iPhy].rxNFEtables[iChann][iChain].dtimMaxCCApwr.ToString();

                    MsgLog("ProcessRxNFE", dataStr);
                    MsgLog("ProcessRxNFE", dataStr2);
                    MsgLog("ProcessRxNFE", dataStr1);
                }
            }
            return true;
        }

        /// <summary>
        /// Handles either the per-channel tables (one chain) or the per-chain tables, depending on
        /// isNFCalPerChain. Each golden table is rebuilt at its configured size, and primary and
        /// secondary are summed over all files and divided by the file count, truncating toward
        /// zero. Channel numbers are copied from file 0, and the method returns true in every case.
        /// </summary>
        public bool ProcessRxNF(bool isNFCalPerChain)
        {
            int t;
            int iChain;
            int iChann;
            int i;

            string dataStr = "";
            string dataStr1 = "";
            string dataStr2 = "";
            int iTableCounts = 0;

            int iChainCount = 1;
            int iTable;

            if (false == isNFCalPerChain)
            {
                iTable = maxRxNFCalTables;
            }
            else
            {
                iTable = maxRxNFCalChainTables;
            }
            for (t = 0; t < iTable; t++)
            {
                if (false == isNFCalPerChain)
                {
                    // The per-channel tables always use one chain, whatever RxNFCal[t].chains
                    // holds.
                    iTableCounts =RxNFCal[t].channs;
                    iChainCount = 1;

                    goldenRxNFCalTable[t]._BinFileRxNFCalTable(iTableCounts, 1);

                    dataStr2 = "ProcessRxNFCal--";
                }
                else
                {
                    iTableCounts = RxNFCalChain[t].channs;
                    iChainCount = RxNFCalChain[t].chains;

                    goldenRxNFCalChainTable[t]._BinFileRxNFCalTable(iTableCounts, iChainCount);

                    dataStr2 = "ProcessRxNFCalPerChain--";
                }

                for (iChann = 0; iChann < iTableCounts; iChann++)
                {
                    if (false == isNFCalPerChain)
                    {
                        // The channel label in the log comes from file 0.
                        dataStr = "Chann:" + rawRxNFCalTableData[t, 0].chann[iChann].ToString() + ", ";
                    }
                    else
                    {
                        dataStr = "Chann:" + rawRxNFCalChainTableData[t, 0].chann[iChann].ToString() + ", ";
                    }
                    MsgLog(dataStr2, dataStr);

                    for (iChain = 0; iChain < iChainCount; iChain++)
                    {
                        dataStr = "  Primary-chain:" + iChain.ToString() + ", ";
                        dataStr1 = "Secondary-chain:" + iChain.ToString() + ", ";

                        if (false == isNFCalPerChain)
                        {
                            goldenRxNFCalTable[t].rxNFCalData[iChann][iChain].primary = 0;
                            goldenRxNFCalTable[t].rxNFCalData[iChann][iChain].secondary = 0;
                            
                            for (i = 0; i < numBinFilesTested; i++)
                            {
                                goldenRxNFCalTable[t].rxNFCalData[iChann][iChain].primary += 
                                    rawRxNFCalTableData[t, i].rxNFCalData[iChann][iChain].primary;
                                dataStr += rawRxNFCalTableData[t, i].rxNFCalData[iChann][iChain].primary.ToString() + ", ";

                                goldenRxNFCalTable[t].rxNFCalData[iChann][iChain].secondary +=
                                    rawRxNFCalTableData[t, i].rxNFCalData[iChann][iChain].secondary;
                                dataStr1 += rawRxNFCalTableData[t, i].rxNFCalData[iChann][iChain].secondary.ToString() + ", ";
                            }
                            // The sum is accumulated in the short field itself and then divided:
                            // primaries -90 and -91 give -181 / 2 = -90.
                            goldenRxNFCalTable[t].rxNFCalData[iChann][iChain].primary =
                                (short)(goldenRxNFCalTable[t].rxNFCalData[iChann][iChain].primary/numBinFilesTested);
                            dataStr += goldenRxNFCalTable[t].rxNFCalData[iChann][iChain].primary.ToString();

                            goldenRxNFCalTable[t].rxNFCalData[iChann][iChain].secondary =
                                (short)(goldenRxNFCalTable[t].rxNFCalData[iChann][iChain].secondary / numBinFilesTested);
                            dataStr1 += goldenRxNFCalTable[t].rxNFCalData[iChann][iChain].secondary.ToString();

                            // The golden channel list is file 0's, so every file is expected to
                            // use the same channel order.
                            goldenRxNFCalTable[t].chann[iChann] = rawRxNFCalTableData[t, 0].chann[iChann];
                        }
                        else
                        {
                            goldenRxNFCalChainTable[t].rxNFCalData[iChann][iChain].primary = 0;
                            goldenRxNFCalChainTable[t].rxNFCalData[iChann][iChain].secondary = 0;
                            
                            for (i = 0; i < numBinFilesTested; i++)
                            {
                                goldenRxNFCalChainTable[t].rxNFCalData[iChann][iChain].primary +=
                                    rawRxNFCalChainTableData[t, i].rxNFCalData[iChann][iChain].primary;
                                dataStr += rawRxNFCalChainTableData[t, i].rxNFCalData[iChann][iChain].primary.ToString() + ", ";

                                goldenRxNFCalChainTable[t].rxNFCalData[iChann][iChain].secondary +=
                                    rawRxNFCalChainTableData[t, i].rxNFCalData[iChann][iChain].secondary;
                                dataStr1 += rawRxNFCalChainTableData[t, i].rxNFCalData[iChann][iChain].secondary.ToString() + ", ";
                            }
                            goldenRxNFCalChainTable[t].rxNFCalData[iChann][iChain].primary =
                                (short)(goldenRxNFCalChainTable[t].rxNFCalData[iChann][iChain].primary / numBinFilesTested);
                            dataStr += goldenRxNFCalChainTable[t].rxNFCalData[iChann][iChain].primary.ToString();

                            goldenRxNFCalChainTable[t].rxNFCalData[iChann][iChain].secondary =
                                (short)(goldenRxNFCalChainTable[t].rxNFCalData[iChann][iChain].secondary / numBinFilesTested);
                            dataStr1 += goldenRxNFCalChainTable[t].rxNFCalData[iChann][iChain].secondary.ToString();

                            goldenRxNFCalChainTable[t].chann[iChann] = rawRxNFCalChainTableData[t, 0].chann[iChann];
                        }
                        MsgLog(dataStr2, dataStr);
                        MsgLog(dataStr2, dataStr1);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Flattens one golden Rx gain table channel by channel. Inside a channel, it lists all
        /// chains of the first field, then all chains of the next, and so on, giving
        /// maxRxGainCalChanns × maxRxGainCalChains × 5 values, or × 6 when rxGainCalDataItemNums is
        /// at least 6.
        /// </summary>
        public string GetRxGainCalDataString(int iTable)
        {
            string dataStr = "";

            int iChann;
            int iChain;
            for (iChann = 0; iChann < maxRxGainCalChanns; iChann++)
            {
                for (iChain = 0; iChain < maxRxGainCalChains; iChain++)
                {
                    dataStr += goldenRxGainTable[iTable].rxGainCalData[iChann][iChain].rxNFCalPowerDBr + ",";
                }
                for (iChain = 0; iChain < maxRxGainCalChains; iChain++)
                {
                    dataStr += goldenRxGainTable[iTable].rxGainCalData[iChann][iChain].rxNFCalPowerDBm + ",";
                }
                for (iChain = 0; iChain < maxRxGainCalChains; iChain++)
                {
                    dataStr += goldenRxGainTable[iTable].rxGainCalData[iChann][iChain].rxTempMeas + ",";
                }
                for (iChain = 0; iChain < maxRxGainCalChains; iChain++)
                {
                    dataStr += goldenRxGainTable[iTable].rxGainCalData[iChann][iChain].rxNFThermCalSlope + ",";
                }
                for (iChain = 0; iChain < maxRxGainCalChains; iChain++)
                {
                    dataStr += goldenRxGainTable[iTable].rxGainCalData[iChann][iChain].minCcaThreshold + ",";
                }
                if(rxGainCalDataItemNums >=6)
                {
                    for (iChain = 0; iChain < maxRxGainCalChains; iChain++)
                    {
                        dataStr += goldenRxGainTable[iTable].rxGainCalData[iChann][iChain].rxNFCalPowerDBmDTIMSynth + ",";
                    }
                }
            }
            // With nonzero table sizes the string ends in a comma, which is dropped here.
            dataStr = dataStr.Substring(0, dataStr.Length - 1);
            return dataStr;
        }

        /// <summary>
        /// Exports PHY 0's NFE data: NormMaxCCApwr for every channel and chain in channel-major
        /// order, then the dtimMaxCCApwr of chain 0 for each channel. With 8 channels and 4 chains
        /// that makes 32 + 8 = 40 values.
        /// </summary>
        public string GetRxNFE_maxCCApwrString()
        {
            int iPhy = 0;
            string dataStr = "";

            int iChann;
            int iChain;
            for (iChann = 0; iChann < maxRxNFEChanns; iChann++)
            {
                for (iChain = 0; iChain < maxRxNFEChains; iChain++)
                {
                    dataStr += goldenTable[iPhy].rxNFEtables[iChann][iChain].NormMaxCCApwr + ",";
                }
            }
            // Only chain 0's DTIM value is exported.
            iChain = 0;
            for (iChann = 0; iChann < maxRxNFEChanns; iChann++)
            {
                dataStr += goldenTable[iPhy].rxNFEtables[iChann][iChain].dtimMaxCCApwr;
                // The first part ends with a comma so that it joins the second part; the last DTIM
                // value gets no comma.
                if (iChann < maxRxNFEChanns-1)
                {
                    dataStr += ",";
                }
            }
            MsgLog("GetRxNFE_maxCCApwrString", dataStr);
            return dataStr;
        }

        /// <summary>
        /// Channel-major list of PHY 0's NormMaxCCApwr1X1 values, separated by commas with no
        /// trailing comma.
        /// </summary>
        public string GetRxNFE_maxCCApwrString1X1()
        {
            int iPhy = 0;
            string dataStr = "";

            int iChann;
            int iChain;
            for (iChann = 0; iChann < maxRxNFEChanns; iChann++)
            {
                for (iChain = 0; iChain < maxRxNFEChains; iChain++)
                {
                    dataStr += goldenTable[iPhy].rxNFEtables[iChann][iChain].NormMaxCCApwr1X1;
                    if (iChain < maxRxNFEChains -1)
                    {
                        dataStr += ",";
                    }
                }
                if (iChann < maxRxNFEChanns - 1)
                {
                    dataStr += ",";
                }
            }
            MsgLog("GetRxNFE_maxCCApwrString1X1", dataStr);
            return dataStr;
        }

        /// <summary>
        /// Comma-separated golden Pout values in item order.
        /// </summary>
        public string Get2PTCalDataString()
        {
            string dataStr = "";

            int t;
            for (t = 0; t < max2PtsCalItems; t++)
            {   
                dataStr += golden2PtCalData[t].Pout + ",";
            }
            dataStr = dataStr.Substring(0, dataStr.Length - 1);
            return dataStr;
        }

        /// <summary>
        /// Lists the golden IBF gains table by table, channel by channel and chain by chain, with
        /// all maxIBFCalGLUTSIZE gains of each cell.
        /// </summary>
        public string GetIBFCalCalDataString()
        {
            string dataStr = "";

            int t;
            int iChain;
            int iChann;
            int j;

            for (t = 0; t < maxIBFCalTables; t++)
            {
                for (iChann = 0; iChann < IBFCal[t].channs; iChann++)
                {
                    for (iChain = 0; iChain < IBFCal[t].chains; iChain++)
                    {
                        for (j = 0; j < maxIBFCalGLUTSIZE; j++)
                        {
                            // The lookup is [chain][channel] because of how _IBFCalTable is laid
                            // out, even though the loops run channel first.
                            dataStr += goldenIBFCalTable[t].ibfCalData[iChain][iChann].IBFCalGain[j] + ",";
                        }
                    }
                }
            }
            //delete the last "," chararcter at last 
            dataStr = dataStr.Substring(0, dataStr.Length - 1);
            return dataStr;
        }
        /// <summary>
        /// For each table, writes all primaries (channels outer, chains inner), then all
        /// secondaries, then the channel numbers. A table with 2 channels and 1 chain gives p0, p1,
        /// s0, s1, c0, c1. The primary and secondary blocks use the same order that
        /// SetRxNFCal_primary and SetRxNFCal_secondary read.
        /// </summary>
        public string GetRxNFCalDataString(bool isNFCalPerChain)
        {
            string dataStr = "";

            int t;
            int iChain;
            int iChann;            
            int iTableCounts;
            int iChainCounts = 1;

            int iTable;

            if (false == isNFCalPerChain)
            {
                iTable = maxRxNFCalTables;
            }
            else
            {
                iTable = maxRxNFCalChainTables;
            }
            for (t = 0; t < iTable; t++)
            {
                if (false == isNFCalPerChain)
                {
                    iTableCounts = RxNFCal[t].channs;
                    iChainCounts = 1;
                }
                else
                {
                    iTableCounts = RxNFCalChain[t].channs;
                    iChainCounts = RxNFCalChain[t].chains;
                }

                for (iChann = 0; iChann < iTableCounts; iChann++)
                {
                    for (iChain = 0; iChain < iChainCounts; iChain++)
                    {
                        if (false == isNFCalPerChain)
                        {
                            dataStr += goldenRxNFCalTable[t].rxNFCalData[iChann][iChain].primary + ",";
                        }
                        else
                        {
                            dataStr += goldenRxNFCalChainTable[t].rxNFCalData[iChann][iChain].primary + ",";
                        }
                    }
                }
                for (iChann = 0; iChann < iTableCounts; iChann++)
                {
                    for (iChain = 0; iChain < iChainCounts; iChain++)
                    {
                        if (false == isNFCalPerChain)
                        {
                            dataStr += goldenRxNFCalTable[t].rxNFCalData[iChann][iChain].secondary + ",";
                        }
                        else
                        {
                            dataStr += goldenRxNFCalChainTable[t].rxNFCalData[iChann][iChain].secondary + ",";
                        }
                    }
                }
                for (iChann = 0; iChann < iTableCounts; iChann++)
                {
                    if (false == isNFCalPerChain)
                    {
                        dataStr += goldenRxNFCalTable[t].chann[iChann] + ",";
                    }
                    else
                    {
                        dataStr += goldenRxNFCalChainTable[t].chann[iChann] + ",";
                    }
                }
            }
            dataStr = dataStr.Substring(0, dataStr.Length - 1);
            return dataStr;
        }
        /// <summary>
        /// For each switched-PA channel and each of the maxSWPAItems entries, writes cal point 0's
        /// gainIdx and pwrT8 followed by a literal 0, so every entry is a triple.
        /// </summary>
        public string GetSWPADataString(int iPhy)
        {
            string dataStr = "";

            int iChann;
            int iPaItem;

            for (iChann = 0; iChann < OLPCSWPA[iPhy].channNums; iChann++)
            {
                for (iPaItem = 0; iPaItem < maxSWPAItems; iPaItem++)
                {
                    dataStr += goldenSWPAMode[iPhy].GLUTTables[iChann][iPaItem].gainIdx[0] + "," +
                        goldenSWPAMode[iPhy].GLUTTables[iChann][iPaItem].pwrT8[0] + "," + 0 + ",";
                }
            }
            dataStr = dataStr.Substring(0, dataStr.Length - 1);
            return dataStr;
        }

        /// <summary>
        /// The argument selects a scan-cal table, not a PHY. That table's configured channel and
        /// chain counts decide how many values are written.
        /// </summary>
        public string GetScanCalDataString(int iPhy)
        {
            string dataStr = "";

            int iChain;
            int iChann;
            for (iChann = 0; iChann < ScanCal[iPhy].channs; iChann++)
            {
                for (iChain = 0; iChain < ScanCal[iPhy].chains; iChain++)
                {
                    dataStr += goldenScanCalTable[iPhy].measPwr[iChann][iChain] + ",";
                }
            }
            dataStr = dataStr.Substring(0, dataStr.Length - 1);
            return dataStr;
        }
        /// <summary>
        /// For each DUT PHY, first resamples every file's PLUT onto the reference PDADC list and
        /// then averages the resampled powers. The CLPC reports are written once all PHYs succeed.
        /// PDADCs must be set for each PHY, and goldenTable[iPhy] gets its PLUT arrays only from
        /// ProcessGLUT, so that must run first.
        /// </summary>
        public bool ProcessPLUT()
        {
            int iPhy = 0;
            // Reallocated on every call, sized for the current PHY and file counts.
            fixPDADCTable = new _BinFileTable[maxPHYNUM, numBinFilesTested];
            for (iPhy= 0; iPhy< dutMaxPhyNum; iPhy++)
            {
                if (!genFixPDADCPLUT(iPhy))
                {
                    return false;
                }
                if (!genGoldenBinPLUT(iPhy))
                {
                    return false;
                }
            }

            if (!genGoldenBinXMLData("CLPC"))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Runs the trimmed saturation-power average for each DUT PHY and stops at the first PHY
        /// that fails. Like ProcessPLUT, it writes into golden tables that ProcessGLUT allocated.
        /// </summary>
        public bool ProcessSCPC()
        {
            int iPhy = 0;
            for (iPhy = 0; iPhy < dutMaxPhyNum; iPhy++)
            {
                if (!genGoldenBinSCPC(iPhy))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Picks one of two fixed reference PDADC lists for the PHY according to the flag and
        /// records the flag. A call for PHY 0 reallocates IsXpdet and, through Set_PDADC, the PDADC
        /// array, so PHY 0 must be set first; that call also discards earlier settings of every
        /// other PHY.
        /// </summary>
        public void Set_isXpdet(int iphyNum, bool isXpdet)
        {
            if (iphyNum == 0)
            {               
                IsXpdet = new bool[maxPHYNUM];
            }
            if (isXpdet)
            {
                Set_PDADC(iphyNum, "46, 58, 73, 92, 115, 145, 183, 230, 240, 250");
                IsXpdet[iphyNum] = true;
            }
            else
            {
                Set_PDADC(iphyNum, "29, 36, 46, 58, 73, 92, 115, 145, 183, 230 ");
                IsXpdet[iphyNum] = false;
            }
        }
        /// <summary>
        /// Parses a comma-separated list into the PHY's reference PDADCs, up to maxCLPCCalPoints
        /// values. Missing entries become 0, which ends the list for later loops, and extra entries
        /// are ignored. Convert.ToUInt16 accepts the spaces around each value but throws on empty
        /// or non-numeric parts.
        /// </summary>
        public void Set_PDADC(int iphyNum, string PDADCstr)
        {
            String[] sPDADCs = PDADCstr.Split(',');
            // Only PHY 0 allocates the array, so PHY 0 must be set before any other PHY.
            if (iphyNum == 0)
            {
                PDADCs = new uint[maxPHYNUM, maxCLPCCalPoints];
            }

            int i;
            for (i = 0; i < maxCLPCCalPoints; i++)
            {
                if (i < sPDADCs.Length)
                {
                    PDADCs[iphyNum, i] = Convert.ToUInt16(sPDADCs[i]);
                }
                else
                {
                    PDADCs[iphyNum, i] = 0;
                }
            }

            // The direction is read from PHY 0's first two values on every call, whichever PHY was
            // just set.
            if (PDADCs[0, 0] > PDADCs[0, 1])
            {
                PDADCascending = false;
            }
            else
            {
                PDADCascending = true;
            }
        }

        /// <summary>
        /// Builds one raw file's GLUT, PLUT and SCPC tables for a PHY. An out-of-range file index
        /// shows a message box and returns false.
        /// </summary>
        public bool SetBinFileTables(int iBinFiles, int iPhy, int maxChanns, int maxChains)
        {
            if (iBinFiles >= numBinFilesTested)
            {
                MessageBox.Show(iBinFiles.ToString() + " is excced max Number of tested bin file:" + numBinFilesTested.ToString());
                return false;
            }

            rawData[iPhy, iBinFiles]._binFileTable(maxChanns, maxChains);

            return true;
        }

        /// <summary>
        /// Allocates raw switched-PA storage for every PHY and file, each with
        /// OLPCSWPA[j].channNums channels of maxSWPAItems entries. It must follow GetBinFileList,
        /// which fixes numBinFilesTested and may lower maxPHYNUM.
        /// </summary>
        public bool SetBSwitchedPAMode()
        {
            rawDataSWPAMode = new _SwitchedPAMode[maxPHYNUM, numBinFilesTested];
            for (int i = 0; i < numBinFilesTested; i++)
            {
                for (int j = 0; j < maxPHYNUM; j++)
                {
                    rawDataSWPAMode[j, i] = new _SwitchedPAMode();
                    rawDataSWPAMode[j, i]._binFileTable(OLPCSWPA[j].channNums, maxSWPAItems);
                }
            }
            return true;
        }
        
        /// <summary>
        /// Allocates raw per-channel noise-floor storage [table, file] at the maximum size;
        /// ProcessRxNF later reads only the configured part of it.
        /// </summary>
        public bool SetRxNFCalTables()
        {
            rawRxNFCalTableData = new _RxNFCalTable[maxRxNFCalTables, numBinFilesTested];
            for (int i = 0; i < numBinFilesTested; i++)
            {
                for (int t = 0; t < maxRxNFCalTables; t++)
                {
                    rawRxNFCalTableData[t, i] = new _RxNFCalTable();
                    rawRxNFCalTableData[t, i]._BinFileRxNFCalTable(maxRxNFCalCHANNS, 1);
                }
            }
            return true;
        }

        /// <summary>
        /// Allocates raw per-chain noise-floor storage [table, file] at the maximum channel and
        /// chain size.
        /// </summary>
        public bool SetRxNFCalChainTables()
        {
            rawRxNFCalChainTableData = new _RxNFCalTable[maxRxNFCalChainTables, numBinFilesTested];
            for (int i = 0; i < numBinFilesTested; i++)
            {
                for (int t = 0; t < maxRxNFCalChainTables; t++)
                {
                    rawRxNFCalChainTableData[t, i] = new _RxNFCalTable();
                    rawRxNFCalChainTableData[t, i]._BinFileRxNFCalTable(maxRxNFCalChainCHANNS, maxRxNFCalChainCHAINS);
                }
            }
            return true;
        }

        /// <summary>
        /// Allocates raw Rx gain storage [table, file] with every field starting at 0; ProcessRSSI
        /// counts those zeros in its averages.
        /// </summary>
        public bool SetRxGainTables()
        {
            rawRxGainTableData = new _RxGainCalTable[maxRxGainCalTables, numBinFilesTested];
            for (int i = 0; i < numBinFilesTested; i++)
            {
                for (int t = 0; t < maxRxGainCalTables; t++)
                {
                    rawRxGainTableData[t, i] = new _RxGainCalTable();
                    rawRxGainTableData[t, i]._BinFileRxGainCalTable(maxRxGainCalChanns, maxRxGainCalChains);
                }
            }
            return true;
        }

        /// <summary>
        /// Allocates raw crystal storage [table, file] with all cap values at 0, which the median
        /// picks treat as missing.
        /// </summary>
        public bool SetXtalCalTables()
        {
            rawXtalCalTableData = new _XtalCalTable[maxXtalCalTables, numBinFilesTested];
            for (int i = 0; i < numBinFilesTested; i++)
            {
                for (int t = 0; t < maxXtalCalTables; t++)
                {
                    rawXtalCalTableData[t, i] = new _XtalCalTable();
                    rawXtalCalTableData[t, i]._BinFileXtalCalTable(numXtalTempCOMP);
                }
            }
            return true;
        }
        /// <summary>
        /// Allocates raw two-point storage [item, file]. Pout starts at 0, which Process2PTCal
        /// treats as no data.
        /// </summary>
        public bool Set2PTCals()
        {
            raw2PtCalData = new _2PTCals[max2PtsCalItems, numBinFilesTested];
            for (int i = 0; i < numBinFilesTested; i++)
            {
                for (int t = 0; t < max2PtsCalItems; t++)
                {
                    raw2PtCalData[t, i] = new _2PTCals();
                }
            }
            return true;
        }

        /// <summary>
        /// Allocates raw IBF storage [table, file] at the maximum channel, chain and gain size.
        /// </summary>
        public bool SetIBFCalTables()
        {
            rawIBFCalTableData = new _IBFCalTable[maxIBFCalTables, numBinFilesTested];
            for (int i = 0; i < numBinFilesTested; i++)
            {
                for (int t = 0; t < maxIBFCalTables; t++)
                {
                    rawIBFCalTableData[t, i] = new _IBFCalTable();
                    rawIBFCalTableData[t, i]._BinFileIBFCalTable(maxIBFCalCHANNS, maxIBFCalCHAINS, maxIBFCalGLUTSIZE);
                }
            }
            return true;
        }

        /// <summary>
        /// Allocates raw scan-cal storage [table, file] at the maximum channel and chain size.
        /// </summary>
        public bool SetScanCalTables()
        {
            rawScanCalData = new _ScanCalTable[maxScanCalTables, numBinFilesTested];
            for (int i = 0; i < numBinFilesTested; i++)
            {
                for (int t = 0; t < maxScanCalTables; t++)
                {
                    rawScanCalData[t, i] = new _ScanCalTable();
                    rawScanCalData[t, i]._binScanCalTable(maxScanCalCHANNS, maxScanCalCHAINS);
                }
            }
            return true;
        }

        /// <summary>
        /// Returns a frequency pier's calibration channel from chain 0's PLUT entry. A negative
        /// file index reads the golden table, and an out-of-range pier returns 0 after InputCheck's
        /// message box.
        /// </summary>
        public uint GetCalFreqPier(int iBinFilesTested, int iFreqNum, int iPhy)
        {
            uint calFreqPier = 0;
            int iChain = 0;
            if (!InputCheck(iFreqNum, iChain, iPhy))
            {
                return 0;
            }
            if (iBinFilesTested < 0)
            {
                calFreqPier = goldenTable[iPhy].PLUTTables[iFreqNum][iChain].chann;
            }
            else
            {
                calFreqPier = rawData[iPhy, iBinFilesTested].PLUTTables[iFreqNum][iChain].chann;
            }
            return calFreqPier;
        }

        /// <summary>
        /// Writes the same channel into chain 0's GLUT and PLUT entries so that both tables share
        /// pier numbering, then recounts that file's piers, which also updates rawData[iPhy,
        /// 0].numTables.
        /// </summary>
        public bool SetCalFreqPier(int iBinFilesTested, int iFreqNum, uint calFreqPier, int iPhy)
        {
            int iChain = 0;
            if (!InputCheck(iFreqNum, iChain, iPhy))
            {
                return false;
            }
            if (iBinFilesTested < 0)
            {
                goldenTable[iPhy].GLUTTables[iFreqNum][iChain].chann = calFreqPier;
                goldenTable[iPhy].PLUTTables[iFreqNum][iChain].chann = calFreqPier;
            }
            else
            {
                rawData[iPhy, iBinFilesTested].GLUTTables[iFreqNum][iChain].chann = calFreqPier;
                rawData[iPhy, iBinFilesTested].PLUTTables[iFreqNum][iChain].chann = calFreqPier;
            }
            if (GetNumOfFreqPier(iBinFilesTested, iPhy) < 0)
            {
                MessageBox.Show("Error(s): calFreqPier:" + calFreqPier + " in Raw data file " + files[iBinFilesTested].FullName
                    + " not match what in " + files[0].FullName);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Counts the leading piers whose chain-0 GLUT channel is neither 0 nor 255. A new
        /// _GLUTtable starts with 255, so unset piers end the count: channels 1, 6 and 11 followed
        /// by 255 give 3. The result is stored in file 0's numTables whichever file was scanned,
        /// and that field sets the pier count for the GLUT, PLUT and SCPC merges.
        /// </summary>
        public int GetNumOfFreqPier(int iBinFilesTested, int iPhy)
        {
            int iFreqNum = -1;
            int iChain = 0;
            uint calFreqPier = 0;
            // The upper limit is the OLPC count, or the CLPC count when the PHY has no OLPC
            // channels.
            int numFreqPiers = (OLPC[iPhy].channNums > 0) ? OLPC[iPhy].channNums : CLPC[iPhy].channNums;
            if (iBinFilesTested < 0)
            {
                for (iFreqNum = 0; iFreqNum < numFreqPiers; iFreqNum++)
                {
                    calFreqPier = goldenTable[iPhy].GLUTTables[iFreqNum][iChain].chann;
                    if (calFreqPier == 0 || calFreqPier == 255)
                    {
                        break;
                    }
                }
                // The golden path also stores its count in raw file 0, the field every merge
                // reads.
                rawData[iPhy, 0].numTables = iFreqNum;
            }
            else
            {
                for (iFreqNum = 0; iFreqNum < numFreqPiers; iFreqNum++)
                {
                    calFreqPier = rawData[iPhy, iBinFilesTested].GLUTTables[iFreqNum][iChain].chann;
                    if (calFreqPier == 0 || calFreqPier == 255)
                    {
                        break;
                    }
                }
                rawData[iPhy, 0].numTables = iFreqNum;
            }
            return iFreqNum;
        }

        /// <summary>
        /// Reports whether a channel appears among file 0's chain-0 GLUT piers, within its current
        /// numTables.
        /// </summary>
        public bool FreqPierCheck(uint freqPier, int iPhy)
        {
            int iFreqNum;
            int iChain = 0;
            for (iFreqNum = 0; iFreqNum < rawData[iPhy, 0].numTables; iFreqNum++)
            {
                uint calFreqPier = rawData[iPhy, 0].GLUTTables[iFreqNum][iChain].chann;
                if (freqPier == calFreqPier)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rejects a pier index only when it is at or past both the OLPC and the CLPC counts, and a
        /// chain index when it is at or past the PHY's chain count; a rejection shows a message
        /// box. Negative indices and cal-point indices are not checked here.
        /// </summary>
        private bool InputCheck(int iFreqNum, int iChain, int iPhy)
        {
            if (iFreqNum >= OLPC[iPhy].channNums && iFreqNum >= CLPC[iPhy].channNums)
            {
                MessageBox.Show("PHY:" + iPhy + " number of FreqPier:" + iFreqNum + " is more than max FreqPier number:" + OLPC[iPhy].channNums);
                return false;
            }
            if (iChain >= maxCHAINs[iPhy])
            {
                MessageBox.Show("PHY:" + iPhy + " chain number:" + iChain + " is more than max chains:" + maxCHAINs[iPhy]);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The accessors that call InputCheck return false for an out-of-range pier or chain, and
        /// the getters then leave their outputs at 0.
        /// </summary>
        public bool SetGLUTThermCal(int iBinFilesTested, int iFreqNum, int iChain, uint thermCal, int iPhy)
        {
            if (!InputCheck(iFreqNum, iChain, iPhy))
            {
                return false;
            }
            if (iBinFilesTested < 0)
            {
                goldenTable[iPhy].GLUTTables[iFreqNum][iChain].thermCal = thermCal;
            }
            else
            {
                rawData[iPhy, iBinFilesTested].GLUTTables[iFreqNum][iChain].thermCal = thermCal;
            }
            return true;
        }

        public bool GetGLUTThermCal(int iBinFilesTested, int iFreqNum, int iChain, out uint thermCal, int iPhy)
        {
            thermCal = 0;
            if (!InputCheck(iFreqNum, iChain, iPhy))
            {
                return false;
            }
            if (iBinFilesTested < 0)
            {
                thermCal = goldenTable[iPhy].GLUTTables[iFreqNum][iChain].thermCal;
            }
            else
            {
                thermCal = rawData[iPhy, iBinFilesTested].GLUTTables[iFreqNum][iChain].thermCal;
            }
            return true;
        }

        /// <summary>
        /// Reads the low 8 bits as a two's-complement byte: 0xFE gives 254 - 256 = -2, while 0x7F
        /// stays 127. Higher bits are discarded first, so 0x1FE also gives -2.
        /// </summary>
        private int ConvertBinVal2Int(int binVal)
        {
            int intVal;
            binVal &= 0xFF;
            if ((binVal >> 7) == 1)
            {
                intVal = binVal - 256;
            }
            else
            {
                intVal = binVal;
            }
            return intVal;
        }

        public bool SetGLUTDACgain(int iBinFilesTested, int iFreqNum, int iChain, int dacGain, int iPhy)
        {
            if (!InputCheck(iFreqNum, iChain, iPhy))
            {
                return false;
            }
            if (iBinFilesTested < 0)
            {
                goldenTable[iPhy].GLUTTables[iFreqNum][iChain].dacGain = dacGain;
            }
            else
            {
                rawData[iPhy, iBinFilesTested].GLUTTables[iFreqNum][iChain].dacGain = dacGain;
            }
            return true;
        }

        public bool GetGLUTDACgain(int iBinFilesTested, int iFreqNum, int iChain, out int dacGain, int iPhy)
        {
            dacGain = 0;
            if (!InputCheck(iFreqNum, iChain, iPhy))
            {
                return false;
            }
            if (iBinFilesTested < 0)
            {
                dacGain = goldenTable[iPhy].GLUTTables[iFreqNum][iChain].dacGain;
            }
            else
            {
                dacGain = rawData[iPhy, iBinFilesTested].GLUTTables[iFreqNum][iChain].dacGain;
            }
            return true;
        }

        /// <summary>
        /// Stores the values at cal point 0 of a switched-PA entry, with iChain selecting the PA
        /// entry. There is no InputCheck here, so the indices must fit the rawDataSWPAMode or
        /// goldenSWPAMode sizes.
        /// </summary>
        public bool SetGLUTSWPATPC(int iBinFilesTested, int iFreqNum, int iChain, uint gainIndex, uint pasetting, int pwrT8, int iPhy)
        {
            int iCalPoint = 0;
            if (iBinFilesTested < 0)
            {
                goldenSWPAMode[iPhy].GLUTTables[iFreqNum][iChain].gainIdx[iCalPoint] = gainIndex;
                goldenSWPAMode[iPhy].GLUTTables[iFreqNum][iChain].paSetting[iCalPoint] = pasetting;
                goldenSWPAMode[iPhy].GLUTTables[iFreqNum][iChain].pwrT8[iCalPoint] = pwrT8;
            }
            else
            {
                rawDataSWPAMode[iPhy, iBinFilesTested].GLUTTables[iFreqNum][iChain].gainIdx[iCalPoint] = gainIndex;
                rawDataSWPAMode[iPhy, iBinFilesTested].GLUTTables[iFreqNum][iChain].paSetting[iCalPoint] = pasetting;
                rawDataSWPAMode[iPhy, iBinFilesTested].GLUTTables[iFreqNum][iChain].pwrT8[iCalPoint] = pwrT8;
            }
            return true;
        }

        /// <summary>
        /// iCalPoint must be below maxOLPCCalPoints, which InputCheck does not verify.
        /// </summary>
        public bool SetGLUTTPC(int iBinFilesTested, int iFreqNum, int iChain, int iCalPoint, uint gainIndex, uint pasetting, int pwrT8, int iPhy)
        {
            if (!InputCheck(iFreqNum, iChain, iPhy))
            {
                return false;
            }
            if (iBinFilesTested < 0)
            {
                goldenTable[iPhy].GLUTTables[iFreqNum][iChain].gainIdx[iCalPoint] = gainIndex;
                goldenTable[iPhy].GLUTTables[iFreqNum][iChain].paSetting[iCalPoint] = pasetting;
                goldenTable[iPhy].GLUTTables[iFreqNum][iChain].pwrT8[iCalPoint] = pwrT8;
            }
            else
            {
                rawData[iPhy, iBinFilesTested].GLUTTables[iFreqNum][iChain].gainIdx[iCalPoint] = gainIndex;
                rawData[iPhy, iBinFilesTested].GLUTTables[iFreqNum][iChain].paSetting[iCalPoint] = pasetting;
                rawData[iPhy, iBinFilesTested].GLUTTables[iFreqNum][iChain].pwrT8[iCalPoint] = pwrT8;
            }
            return true;
        }

        public bool GetGLUTTPC(int iBinFilesTested, int iFreqNum, int iChain, int iCalPoint, out uint gainIndex, out uint pasetting, out int pwrT8, int iPhy)
        {
            gainIndex = 0;
            pasetting = 0;
            pwrT8 = 0;
            if (!InputCheck(iFreqNum, iChain, iPhy))
            {
                return false;
            }
            if (iBinFilesTested < 0)
            {
                gainIndex = goldenTable[iPhy].GLUTTables[iFreqNum][iChain].gainIdx[iCalPoint];
                pasetting = goldenTable[iPhy].GLUTTables[iFreqNum][iChain].paSetting[iCalPoint];
                pwrT8 = goldenTable[iPhy].GLUTTables[iFreqNum][iChain].pwrT8[iCalPoint];
            }
            else
            {
                gainIndex = rawData[iPhy, iBinFilesTested].GLUTTables[iFreqNum][iChain].gainIdx[iCalPoint];
                pasetting = rawData[iPhy, iBinFilesTested].GLUTTables[iFreqNum][iChain].paSetting[iCalPoint];
                pwrT8 = rawData[iPhy, iBinFilesTested].GLUTTables[iFreqNum][iChain].pwrT8[iCalPoint];
            }
            return true;
        }

        /// <summary>
        /// iCalPoint must be below maxCLPCCalPoints. The raw PDADC and power pairs stored here are
        /// what genFixPDADCPLUT resamples.
        /// </summary>
        public bool SetPLUTTPC(int iBinFilesTested, int iFreqNum, int iChain, int iCalPoint, uint PDADC, int pwrT8, int iPhy)
        {
            if (!InputCheck(iFreqNum, iChain, iPhy))
            {
                return false;
            }
            if (iBinFilesTested < 0)
            {
                goldenTable[iPhy].PLUTTables[iFreqNum][iChain].PDADC[iCalPoint] = PDADC;
                goldenTable[iPhy].PLUTTables[iFreqNum][iChain].pwrT8[iCalPoint] = pwrT8;
            }
            else
            {
                rawData[iPhy, iBinFilesTested].PLUTTables[iFreqNum][iChain].PDADC[iCalPoint] = PDADC;
                rawData[iPhy, iBinFilesTested].PLUTTables[iFreqNum][iChain].pwrT8[iCalPoint] = pwrT8;
            }
            return true;
        }

        public bool GetPLUTTPC(int iBinFilesTested, int iFreqNum, int iChain, int iCalPoint, out uint PDADC, out int pwrT8, int iPhy)
        {
            PDADC = 0;
            pwrT8 = 0;
            if (!InputCheck(iFreqNum, iChain, iPhy))
            {
                return false;
            }
            if (iBinFilesTested < 0)
            {
                PDADC = goldenTable[iPhy].PLUTTables[iFreqNum][iChain].PDADC[iCalPoint];
                pwrT8 = goldenTable[iPhy].PLUTTables[iFreqNum][iChain].pwrT8[iCalPoint];
            }
            else
            {
                PDADC = rawData[iPhy, iBinFilesTested].PLUTTables[iFreqNum][iChain].PDADC[iCalPoint];
                pwrT8 = rawData[iPhy, iBinFilesTested].PLUTTables[iFreqNum][iChain].pwrT8[iCalPoint];
            }
            return true;
        }

        /// <summary>
        /// Saturation power of one pier and chain; genGoldenBinSCPC averages the raw values.
        /// </summary>
        public bool SetSCPCPsatPwr(int iBinFilesTested, int iFreqNum, int iChain, int pwrT8, int iPhy)
        {
            if (!InputCheck(iFreqNum, iChain, iPhy))
            {
                return false;
            }
            if (iBinFilesTested < 0)
            {
                goldenTable[iPhy].SCPCTables[iFreqNum][iChain].pwrT8 = pwrT8;
            }
            else
            {
                rawData[iPhy, iBinFilesTested].SCPCTables[iFreqNum][iChain].pwrT8 = pwrT8;
            }
            return true;
        }

        public bool GetSCPCPsatPwr(int iBinFilesTested, int iFreqNum, int iChain, out int pwrT8, int iPhy)
        {
            pwrT8 = 0;
            if (!InputCheck(iFreqNum, iChain, iPhy))
            {
                return false;
            }
            if (iBinFilesTested < 0)
            {
                pwrT8 = goldenTable[iPhy].SCPCTables[iFreqNum][iChain].pwrT8;
            }
            else
            {
                pwrT8 = rawData[iPhy, iBinFilesTested].SCPCTables[iFreqNum][iChain].pwrT8;
            }
            return true;
        }

        /// <summary>
        /// Parses the text as a 16-bit signed integer; Convert.ToInt16 throws on non-numeric or
        /// out-of-range text.
        /// </summary>
        public bool Set2PTCalPout(int iBinFilesTested, int iTable, string sValue)
        {
            if (iBinFilesTested < 0)
            {
                golden2PtCalData[iTable].Pout = Convert.ToInt16(sValue);
            }
            else
            {
                raw2PtCalData[iTable, iBinFilesTested].Pout = Convert.ToInt16(sValue);
            }
            return true;
        }

        /// <summary>
        /// The arguments come as channel then chain, but storage is [chain][channel]. The text must
        /// parse as a 16-bit unsigned value.
        /// </summary>
        public bool SetIBF_calGain(int iBinFilesTested, int iTable, int iChann, int iChain, int iGain, string sValue)
        {
            if (iBinFilesTested < 0)
            {
                goldenIBFCalTable[iTable].ibfCalData[iChain][iChann].IBFCalGain[iGain] = Convert.ToUInt16(sValue);
            }
            else
            {
                rawIBFCalTableData[iTable, iBinFilesTested].ibfCalData[iChain][iChann].IBFCalGain[iGain] = Convert.ToUInt16(sValue);
            }
            return true;
        }

        /// <summary>
        /// The text must parse as a byte (0 to 255); a stored 0 counts as not measured when
        /// averaged.
        /// </summary>
        public bool SetScanCal(int iBinFilesTested, int iTable, int iChann, int iChain, string sValue)
        {
            if (iBinFilesTested < 0)
            {
                goldenScanCalTable[iTable].measPwr[iChann][iChain] = Convert.ToByte(sValue);
            }
            else
            {
                rawScanCalData[iTable, iBinFilesTested].measPwr[iChann][iChain] = Convert.ToByte(sValue);
            }
            return true;
        }

        /// <summary>
        /// Reads items channel by channel with chains inner, consuming one item per cell, so items
        /// must hold at least Channs × chains entries.
        /// </summary>
        public bool SetRxNFCal_primary(int iBinFilesTested, int iTable, int Channs, int chains, string[] items, bool isNFCalPerChain)
        {
            int iChann;
            int iChain;
            int iItem = 0;
            for (iChann = 0; iChann < Channs; iChann++)
            {
                for (iChain = 0; iChain < chains; iChain++)
                {
                    if (iBinFilesTested < 0)
                    {
                        if (false == isNFCalPerChain)
                        {
                            goldenRxNFCalTable[iTable].rxNFCalData[iChann][iChain].primary = Convert.ToInt16(items[iItem++]);
                        }
                        else
                        {
                            goldenRxNFCalChainTable[iTable].rxNFCalData[iChann][iChain].primary = Convert.ToInt16(items[iItem++]);
                        }
                    }
                    else if (false == isNFCalPerChain)
                    {
                        rawRxNFCalTableData[iTable, iBinFilesTested].rxNFCalData[iChann][iChain].primary = Convert.ToInt16(items[iItem++]);
                    }
                    else
                    {
                        rawRxNFCalChainTableData[iTable, iBinFilesTested].rxNFCalData[iChann][iChain].primary = Convert.ToInt16(items[iItem++]);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same item order as SetRxNFCal_primary, writing the secondary field.
        /// </summary>
        public bool SetRxNFCal_secondary(int iBinFilesTested, int iTable, int Channs, int chains, string[] items, bool isNFCalPerChain)
        {
            int iChann;
            int iChain;
            int iItem = 0;
            for (iChann = 0; iChann < Channs; iChann++)
            {
                for (iChain = 0; iChain < chains; iChain++)
                {
                    if (iBinFilesTested < 0)
                    {
                        if (false == isNFCalPerChain)
                        {
                            goldenRxNFCalTable[iTable].rxNFCalData[iChann][iChain].secondary = Convert.ToInt16(items[iItem++]);
                        }
                        else
                        {
                            goldenRxNFCalChainTable[iTable].rxNFCalData[iChann][iChain].secondary = Convert.ToInt16(items[iItem++]);
                        }
                    }
                    else if (false == isNFCalPerChain)
                    {
                        rawRxNFCalTableData[iTable, iBinFilesTested].rxNFCalData[iChann][iChain].secondary = Convert.ToInt16(items[iItem++]);
                    }
                    else
                    {
                        rawRxNFCalChainTableData[iTable, iBinFilesTested].rxNFCalData[iChann][iChain].secondary = Convert.ToInt16(items[iItem++]);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Items are read one per channel, at the same index as the channel.
        /// </summary>
        public bool SetRxNFCal_chann(int iBinFilesTested, int iTable, int Channs, string[] items, bool isNFCalPerChain)
        {
            for (int iChann = 0; iChann < Channs; iChann++)
            {
                if (iBinFilesTested < 0)
                {
                    if (false == isNFCalPerChain)
                    {
                        goldenRxNFCalTable[iTable].chann[iChann] = Convert.ToUInt16(items[iChann]);
                    }
                    else
                    {
                        goldenRxNFCalChainTable[iTable].chann[iChann] = Convert.ToUInt16(items[iChann]);
                    }
                }
                else if (false == isNFCalPerChain)
                {
                    rawRxNFCalTableData[iTable, iBinFilesTested].chann[iChann] = Convert.ToUInt16(items[iChann]);
                }
                else
                {
                    rawRxNFCalChainTableData[iTable, iBinFilesTested].chann[iChann] = Convert.ToUInt16(items[iChann]);
                }
            }
            return true;
        }

        /// <summary>
        /// The crystal getters read the golden table for a negative file index and the raw file
        /// otherwise, with no range check.
        /// </summary>
        public ushort GetXTAL_calCapIn(int iBinFilesTested, int iTable)
        {
            if (iBinFilesTested < 0)
            {
                return goldenXtalCalTable[iTable].calCapIn;
            }
            return rawXtalCalTableData[iTable, iBinFilesTested].calCapIn;
        }

        public ushort GetXTAL_calCapOut(int iBinFilesTested, int iTable)
        {
            if (iBinFilesTested < 0)
            {
                return goldenXtalCalTable[iTable].calCapOut;
            }
            return rawXtalCalTableData[iTable, iBinFilesTested].calCapOut;
        }

        public int GetXTAL_calCapIn_srif(int iBinFilesTested, int iTable)
        {
            if (iBinFilesTested < 0)
            {
                return goldenXtalCalTable[iTable].calCapIn_srif;
            }
            return rawXtalCalTableData[iTable, iBinFilesTested].calCapIn_srif;
        }

        public int GetXTAL_calCapOut_srif(int iBinFilesTested, int iTable)
        {
            if (iBinFilesTested < 0)
            {
                return goldenXtalCalTable[iTable].calCapOut_srif;
            }
            return rawXtalCalTableData[iTable, iBinFilesTested].calCapOut_srif;
        }

        /// <summary>
        /// The crystal setters store the value as given; ProcessXtalCal and ProcessXtalCal_srif
        /// overwrite the golden fields.
        /// </summary>
        public bool SetXTAL_calCapIn(int iBinFilesTested, ushort value, int iTable)
        {
            if (iBinFilesTested < 0)
            {
                goldenXtalCalTable[iTable].calCapIn = value;
            }
            else
            {
                rawXtalCalTableData[iTable, iBinFilesTested].calCapIn = value;
            }
            return true;
        }

        public bool SetXTAL_calCapOut(int iBinFilesTested, ushort value, int iTable)
        {
            if (iBinFilesTested < 0)
            {
                goldenXtalCalTable[iTable].calCapOut = value;
            }
            else
            {
                rawXtalCalTableData[iTable, iBinFilesTested].calCapOut = value;
            }
            return true;
        }

        public bool SetXTAL_calCapIn_srif(int iBinFilesTested, int value, int iTable)
        {
            if (iBinFilesTested < 0)
            {
                goldenXtalCalTable[iTable].calCapIn_srif = value;
            }
            else
            {
                rawXtalCalTableData[iTable, iBinFilesTested].calCapIn_srif = value;
            }
            return true;
        }

        public bool SetXTAL_calCapOut_srif(int iBinFilesTested, int value, int iTable)
        {
            if (iBinFilesTested < 0)
            {
                goldenXtalCalTable[iTable].calCapOut_srif = value;
            }
            else
            {
                rawXtalCalTableData[iTable, iBinFilesTested].calCapOut_srif = value;
            }
            return true;
        }

        /// <summary>
        /// The Rx gain setters write one field of one cell, with no range check beyond the
        /// parameter type.
        /// </summary>
        public bool SetRSSI_rxNFCalPowerDBr(int iBinFilesTested, int iChann, int iChain, sbyte value, int iTable)
        {
            if (iBinFilesTested < 0)
            {
                goldenRxGainTable[iTable].rxGainCalData[iChann][iChain].rxNFCalPowerDBr = value;
            }
            else
            {
                rawRxGainTableData[iTable, iBinFilesTested].rxGainCalData[iChann][iChain].rxNFCalPowerDBr = value;
            }
            return true;
        }

        public bool SetRSSI_rxNFCalPowerDBm(int iBinFilesTested, int iChann, int iChain, sbyte value, int iTable)
        {
            if (iBinFilesTested < 0)
            {
                goldenRxGainTable[iTable].rxGainCalData[iChann][iChain].rxNFCalPowerDBm = value;
            }
            else
            {
                rawRxGainTableData[iTable, iBinFilesTested].rxGainCalData[iChann][iChain].rxNFCalPowerDBm = value;
            }
            return true;
        }

        public bool SetRSSI_rxTempMeas(int iBinFilesTested, int iChann, int iChain, byte value, int iTable)
        {
            if (iBinFilesTested < 0)
            {
                goldenRxGainTable[iTable].rxGainCalData[iChann][iChain].rxTempMeas = value;
            }
            else
            {
                rawRxGainTableData[iTable, iBinFilesTested].rxGainCalData[iChann][iChain].rxTempMeas = value;
            }
            return true;
        }

        public bool SetRSSI_rxNFThermCalSlope(int iBinFilesTested, int iChann, int iChain, sbyte value, int iTable)
        {
            if (iBinFilesTested < 0)
            {
                goldenRxGainTable[iTable].rxGainCalData[iChann][iChain].rxNFThermCalSlope = value;
            }
            else
            {
                rawRxGainTableData[iTable, iBinFilesTested].rxGainCalData[iChann][iChain].rxNFThermCalSlope = value;
            }
            return true;
        }

        public bool SetRSSI_minCcaThreshold(int iBinFilesTested, int iChann, int iChain, sbyte value, int iTable)
        {
            if (iBinFilesTested < 0)
            {
                goldenRxGainTable[iTable].rxGainCalData[iChann][iChain].minCcaThreshold = value;
            }
            else
            {
                rawRxGainTableData[iTable, iBinFilesTested].rxGainCalData[iChann][iChain].minCcaThreshold = value;
            }
            return true;
        }

        public bool SetRSSI_rxNFCalPowerDBmDTIMSynth(int iBinFilesTested, int iChann, int iChain, sbyte value, int iTable)
        {
            if (iBinFilesTested < 0)
            {
                goldenRxGainTable[iTable].rxGainCalData[iChann][iChain].rxNFCalPowerDBmDTIMSynth = value;
            }
            else
            {
                rawRxGainTableData[iTable, iBinFilesTested].rxGainCalData[iChann][iChain].rxNFCalPowerDBmDTIMSynth = value;
            }
            return true;
        }

        /// <summary>
        /// The NFE setters write raw or golden fields; ProcessRxNFE overwrites PHY 0's golden
        /// values.
        /// </summary>
        public bool SetNFE_NormMaxCCApwr(int iBinFilesTested, int iFreqNum, int iChain, int value, int iPhy)
        {
            if (iBinFilesTested < 0)
            {
                goldenTable[iPhy].rxNFEtables[iFreqNum][iChain].NormMaxCCApwr = value;
            }
            else
            {
                rawData[iPhy, iBinFilesTested].rxNFEtables[iFreqNum][iChain].NormMaxCCApwr = value;
            }
            return true;
        }

        public bool SetNFE_dtimMaxCCApwr(int iBinFilesTested, int iFreqNum, int iChain, int value, int iPhy)
        {
            if (iBinFilesTested < 0)
            {
                goldenTable[iPhy].rxNFEtables[iFreqNum][iChain].dtimMaxCCApwr = value;
            }
            else
            {
                rawData[iPhy, iBinFilesTested].rxNFEtables[iFreqNum][iChain].dtimMaxCCApwr = value;
            }
            return true;
        }

        public bool SetNFE_NormMaxCCApwr1X1(int iBinFilesTested, int iFreqNum, int iChain, int value, int iPhy)
        {
            if (iBinFilesTested < 0)
            {
                goldenTable[iPhy].rxNFEtables[iFreqNum][iChain].NormMaxCCApwr1X1 = value;
            }
            else
            {
                rawData[iPhy, iBinFilesTested].rxNFEtables[iFreqNum][iChain].NormMaxCCApwr1X1 = value;
            }
            return true;
        }
        
        public enum WLAN_CAL_TYPE
        {
            CAL_OLPC = 0,
            CAL_CLPC,
            CAL_SCPC
        };
      
        /// <summary>
        /// Closed-loop configuration per PHY; channNums sizes the raw tables and bounds pier
        /// indices.
        /// </summary>
        public struct CLPCstruct
        {
            public int CLPCNVDataTypeItemNums;
            public string nvName;
            public string nvType;
            public int channNums;
            public string nvSubName;
        }
        
        /// <summary>
        /// nvName is written as the phyId input of every XML test entry, including the CLPC and
        /// switched-PA reports.
        /// </summary>
        public struct OLPCstruct
        {
            public int OLPCNVDataTypeItemNums;
            public string nvName;
            public string nvType;
            public int channNums;
        }

        /// <summary>
        /// IBF table configuration: how many channels and chains of the table are merged and
        /// exported.
        /// </summary>
        public struct IBFCalstruct
        {
            public string nvType;
            public int channs;
            public int chains;
        }

        /// <summary>
        /// Scan-cal table configuration; channs and chains must not exceed the raw maxima.
        /// </summary>
        public struct ScanCalstruct
        {
            public string nvType;
            public string nvName;
            public int channs;
            public int chains;
        }

        /// <summary>
        /// Noise-floor table configuration; the per-channel variant ignores chains.
        /// </summary>
        public struct RxNFCalstruct
        {
            public string nvType;
            public int channs;
            public int chains;
        }

        /// <summary>
        /// Closed-loop entries for one channel and chain: paired PDADC and power arrays of the
        /// given length, with chann starting at 255 to mark an unset pier.
        /// </summary>
        private struct _PLUTtable
        {
            public uint chann;
            public uint[] PDADC;
            public int[] pwrT8;
            public _PLUTtable(int maxPoints)
            {
                chann = 255;
                PDADC = new uint[maxPoints];
                pwrT8 = new int[maxPoints];
                for (int i = 0; i < maxPoints; i++)
                {
                    PDADC[i] = 0;
                    pwrT8[i] = 0;
                }
            }

        }

        /// <summary>
        /// Open-loop entries for one channel and chain. The occurrence array is used only in
        /// occurTable, where each slot counts how many files share its gain index and PA setting.
        /// </summary>
        private struct _GLUTtable
        {
            public uint chann;
            public uint thermCal;
            public int dacGain;
            public uint[] gainIdx;
            public uint[] paSetting;
            public int[] pwrT8;
            public int[] occurrence;
            public _GLUTtable(int maxPoints)
            {
                chann = 255;
                thermCal = 0;
                dacGain = 0;
                gainIdx = new uint[maxPoints];
                paSetting = new uint[maxPoints];
                pwrT8 = new int[maxPoints];
                occurrence = new int[maxPoints];
                for (int i = 0; i < maxPoints; i++)
                {
                    gainIdx[i] = 0;
                    paSetting[i] = 0;
                    pwrT8[i] = 0;
                    occurrence[i] = 0;
                }
            }

        }
        
		private struct _2PTCals
        {
            public short Pout;
        }
        private struct _SCPCtable
        {
            public int pwrT8;
        }

        /// <summary>
        /// Struct with array fields. Its init methods work only when called on an array element, as
        /// the code does with rawData[..] and goldenTable[..], because that updates the stored
        /// value in place; on a copy, the new arrays would not reach storage. numTables starts as
        /// the allocated channel count and later holds the counted piers.
        /// </summary>
        private struct _BinFileTable
        {
            public int numTables;
            public _PLUTtable[][] PLUTTables;
            public _GLUTtable[][] GLUTTables;
            public _SCPCtable[][] SCPCTables;
            public _RxNFETable[][] rxNFEtables;
            /// <summary>
            /// Allocates the SCPC, PLUT and GLUT arrays as [channel][chain]. The PLUT and GLUT
            /// entries take their cal-point lengths from the static size fields at this moment.
            /// </summary>
            public void _binFileTable(int maxChanns, int maxChains)
            {
                numTables = maxChanns;

                SCPCTables = new _SCPCtable[maxChanns][];
                PLUTTables = new _PLUTtable[maxChanns][];
                GLUTTables = new _GLUTtable[maxChanns][];
                for (int i = 0; i < maxChanns; i++)
                {
                    SCPCTables[i] = new _SCPCtable[maxChains];
                    PLUTTables[i] = new _PLUTtable[maxChains];
                    GLUTTables[i] = new _GLUTtable[maxChains];
                    for (int j = 0; j < maxChains; j++)
                    {
                        PLUTTables[i][j] = new _PLUTtable(maxCLPCCalPoints);
                        GLUTTables[i][j] = new _GLUTtable(maxOLPCCalPoints);
                    }
                }
            }

            //Rx NFE table
            public void _BinFileRxNFETable(int maxChanns, int maxChains)
            {
                // The NFE arrays are built separately from _binFileTable, so a table built only by
                // _binFileTable has null rxNFEtables.
                rxNFEtables = new _RxNFETable[maxChanns][];
                for (int i = 0; i < maxChanns; i++)
                {
                    rxNFEtables[i] = new _RxNFETable[maxChains];
                    for (int j = 0; j < maxChains; j++)
                    {
                        rxNFEtables[i][j]._RxNFETableInit();
                    }
                }
            }
        }
        /// <summary>
        /// Crystal cap values of one table; the init method resets all four fields to 0.
        /// </summary>
        private struct _XtalCalTable
        {
            public ushort calCapIn;
            public ushort calCapOut;
            public int calCapIn_srif;
            public int calCapOut_srif;
            public void _BinFileXtalCalTable(int maxTempCOMP)
            {
                calCapIn = 0;
                calCapOut = 0;
                calCapIn_srif = 0;
                calCapOut_srif = 0;
            }
        }

        private struct _XtalCalData
        {
            public ushort deltaCapin;
            public ushort deltaCapout;
            public short temperature;
            public short reserved;
            public void _XtalCalDataInit()
            {
                deltaCapin = 0;
                deltaCapout = 0;
                temperature = 0;
                reserved = 0;

            }
        }

        /// <summary>
        /// Switched-PA storage as GLUTTables[channel][paEntry]. Each entry is a full _GLUTtable,
        /// although only cal point 0 is used.
        /// </summary>
        private struct _SwitchedPAMode
        {
            public int numTables;
            public _GLUTtable[][] GLUTTables;
            public void _binFileTable(int maxChanns, int maxItems)
            {
                numTables = maxChanns;

                GLUTTables = new _GLUTtable[maxChanns][];
                for (int i = 0; i < maxChanns; i++)
                {
                    GLUTTables[i] = new _GLUTtable[maxItems];
                    for (int j = 0; j < maxItems; j++)
                    {
                        GLUTTables[i][j] = new _GLUTtable(maxOLPCCalPoints);
                    }
                }
            }
        }

        /// <summary>
        /// Measured powers as measPwr[channel][chain], one byte each.
        /// </summary>
        private struct _ScanCalTable
        {
            public byte[][] measPwr;
            public void _binScanCalTable(int maxChanns, int maxChains)
            {
                measPwr = new byte[maxChanns][];
                for (int i = 0; i < maxChanns; i++)
                {
                    measPwr[i] = new byte[maxChains];
                }
            }
        }
        
        /// <summary>
        /// The outer index is the chain and the inner index the channel, the reverse of the other
        /// table types.
        /// </summary>
        private struct _IBFCalTable
        {
            public _IBFCalData[][] ibfCalData;
            public void _BinFileIBFCalTable(int maxChanns, int maxChains, int maxIBFCalGLUTSize)
            {
                ibfCalData = new _IBFCalData[maxChains][];
                for (int i = 0; i < maxChains; i++)
                {
                    ibfCalData[i] = new _IBFCalData[maxChanns];
                    for (int j = 0; j < maxChanns; j++)
                    {
                        ibfCalData[i][j]._IBFCalDataInit(maxIBFCalGLUTSize);
                    }
                }
            }
        }

        private struct _IBFCalData
        {
            public ushort[] IBFCalGain;
            public void _IBFCalDataInit(int IBFCalGLUTSize)
            {
                IBFCalGain = new ushort[IBFCalGLUTSize];
            }
        }

        /// <summary>
        /// Rx gain cells as rxGainCalData[channel][chain].
        /// </summary>
        private struct _RxGainCalTable
        {
            public _RxGainCalData[][] rxGainCalData;
            public void _BinFileRxGainCalTable(int maxChanns, int maxChains)
            {
                rxGainCalData = new _RxGainCalData[maxChanns][];
                for (int i = 0; i < maxChanns; i++)
                {
                    rxGainCalData[i] = new _RxGainCalData[maxChains];
                    for (int j = 0; j < maxChains; j++)
                    {
                        rxGainCalData[i][j]._RxGainCalDataInit();
                    }
                }
            }
        }

        /// <summary>
        /// Six fields per Rx gain cell; every field except rxTempMeas is signed.
        /// </summary>
        private struct _RxGainCalData
        {
            public sbyte rxNFCalPowerDBr;
            public sbyte rxNFCalPowerDBm;
            public byte rxTempMeas;
            public sbyte rxNFThermCalSlope;
            public sbyte minCcaThreshold;
            public sbyte rxNFCalPowerDBmDTIMSynth;
            public void _RxGainCalDataInit()
            {
                rxNFCalPowerDBr = 0;
                rxNFCalPowerDBm = 0;
                rxTempMeas = 0;
                rxNFThermCalSlope = 0;
                minCcaThreshold = 0;
                rxNFCalPowerDBmDTIMSynth = 0;
            }
        }

        /// <summary>
        /// Noise-floor cells as rxNFCalData[channel][chain], plus one channel number per channel.
        /// </summary>
        private struct _RxNFCalTable
        {
            public _RxNFCalData[][] rxNFCalData;
            public ushort[] chann;
            public void _BinFileRxNFCalTable(int maxChanns, int maxChains)
            {
                chann = new ushort[maxChanns];
                rxNFCalData = new _RxNFCalData[maxChanns][];
                for (int i=0; i< maxChanns; i++)
                {
                    rxNFCalData[i] = new _RxNFCalData[maxChains];
                    for(int j=0; j<maxChains; j++)
                    {
                        rxNFCalData[i][j]._RxNFCalDataInit();
                    }
                }
            }
        }

        /// <summary>
        /// Primary and secondary noise-floor values of one cell.
        /// </summary>
        private struct _RxNFCalData
        {
            public short primary;
            public short secondary;
            public void _RxNFCalDataInit()
            {
                primary = 0;
                secondary = 0;
            }
        }

        /// <summary>
        /// The three NFE power fields of one channel and chain.
        /// </summary>
        private struct _RxNFETable
        {
            public int NormMaxCCApwr;
            public int dtimMaxCCApwr;
            public int NormMaxCCApwr1X1;
            public void _RxNFETableInit()
            {
                NormMaxCCApwr = 0;
                dtimMaxCCApwr = 0;
                NormMaxCCApwr1X1 = 0;
            }

        }

        /// <summary>
        /// Cnt is the number of files that used the chosen gain index and PA setting.
        /// </summary>
        private struct _maxOccurtable
        {
            public int Cnt;
            public uint gainIndx;
            public uint paSetting;
            public int pick1st; // 0: not found,  1: 1st, 2: 2nd
        }

        /// <summary>
        /// For each chain and channel, averages the resampled power at every reference PDADC point.
        /// The average drops zero powers and, once the values are sorted, a trimmed number from
        /// each end. That number is 3 for 10 or more units, 1 for 6 to 9 units, and 0 otherwise
        /// or when trimming would leave no value, and a point with no nonzero power gets 0;
        /// for example, 12 units average the middle 6. Negative averages are stored as an unsigned
        /// byte by adding 256, so -2 becomes 254. A point is flagged when its standard deviation is
        /// at least 3.5 or its peak-to-peak spread is at least 10.
        /// </summary>
        private bool genGoldenBinPLUT(int iPhy)
        {
            try
            {
                int iChann;
                int iChain;
                int iCalPoint;
                int iFile;
                int t;
                // The pier count comes from raw file 0, as set by GetNumOfFreqPier.
                int numTables = rawData[iPhy, 0].numTables;
                double[] pwrT8 = new double[numBinFilesTested];
                double[] pwrT8No0 = new double[numBinFilesTested];
                double avgPwr;
                double stdDev;
                double p2p;
                int outliner = 3;
                int numNo0;
                bool findAbnormalRet = false;

                if (numBinFilesTested >= 10)
                {
                    outliner = 3; //remove 3 smallest and 3 biggest in an array
                }
                else if (numBinFilesTested >= 6)
                {
                    outliner = 1; //remove 1 smallest and 1 biggest in an array
                }
                else
                {
                    outliner = 0; //don't remove  smallest and  biggest in an array
                }

                // Chain outer, pier inner; the header lines are logged once per PHY, at the first
                // pair.
                for (iChain = 0; iChain < maxCHAINs[iPhy]; iChain++)
                {
                    for (iChann = 0; iChann < numTables; iChann++)
                    {
                        if (iChain == 0 && iChann == 0)
                        {
                            MsgLog("", "genGoldenBinPLUT--iPhy" + iPhy);
                            MsgLog("", "chann_chain_calPoint_PDADC_Pwr0,Pwr1, ....--SortedPwrAfterOutliner--stdDev_PeakToPeakPowerDiff_avgPwr");
                        }

                        // skip channel/chain that has no power in any file
                        bool allPwrZero = true;
                        for (iFile = 0; iFile < numBinFilesTested; iFile++)
                        {
                            // Only the first two resampled points are tested. A pair that is 0 at
                            // both points in every file is skipped, and its golden PLUT entry
                            // keeps the values it was built with.
                            if (fixPDADCTable[iPhy, iFile].PLUTTables[iChann][iChain].pwrT8[0] != 0
                                || fixPDADCTable[iPhy, iFile].PLUTTables[iChann][iChain].pwrT8[1] != 0)
                            {
                                allPwrZero = false;
                            }
                        }
                        if (!allPwrZero)
                        {
                            goldenTable[iPhy].PLUTTables[iChann][iChain].chann = fixPDADCTable[iPhy, 0].PLUTTables[iChann][iChain].chann;
                            for (iCalPoint = 0; iCalPoint < maxCLPCCalPoints; iCalPoint++)
                            {
                                // A 0 reference PDADC ends the point list.
                                if (PDADCs[iPhy, iCalPoint] == 0)
                                {
                                    break;
                                }
                                msg = "PHY" + iPhy + "_chann:" + iChann.ToString() + "_chain:" + iChain.ToString() + "_CalPoint:" + iCalPoint.ToString()
                                    + "_PDADC:" + PDADCs[iPhy, iCalPoint].ToString("d3") + "_pwr:";
                                for (iFile = 0; iFile < numBinFilesTested; iFile++)
                                {
                                    pwrT8[iFile] = fixPDADCTable[iPhy, iFile].PLUTTables[iChann][iChain].pwrT8[iCalPoint];
                                    msg += pwrT8[iFile] + ", ";
                                }
                                // Sorting puts negatives and zeros first, so GetNoneZeroArray can
                                // take its shortcut whenever the smallest value is positive. The
                                // file order is lost, but the log line was already built.
                                Array.Sort(pwrT8);
                                // After the shortcut, pwrT8No0 may be the same array as pwrT8. The
                                // copy loop never writes at an index past the one it reads, so
                                // compacting in place still works on later points.
                                numNo0 = GetNoneZeroArray(pwrT8, 0, numBinFilesTested, ref pwrT8No0);
                                stdDev = StandardDeviation(pwrT8No0, 0, numNo0);
                                p2p = PeakToPeakDiff(pwrT8No0, 0, numNo0);
                                if (p2p > m_MaxP2P)
                                {
                                    m_MaxP2P = p2p;
                                }
                                if (Math.Abs(stdDev) > m_MaxStdDev)
                                {
                                    m_MaxStdDev = stdDev;
                                }
                                msg += "--sorted power after outlier:";
                                avgPwr = 0;
                                int trim = (numNo0 > outliner * 2) ? outliner : 0;
                                for (t = trim; t < numNo0 - trim; t++)
                                {
                                    avgPwr += pwrT8No0[t];
                                    msg += pwrT8No0[t] + ", ";
                                }
                                goldenTable[iPhy].PLUTTables[iChann][iChain].PDADC[iCalPoint] = PDADCs[iPhy, iCalPoint];
                                // Math.Round rounds halves to even: an average of 201.5 becomes
                                // 202, and 202.5 also becomes 202.
                                goldenTable[iPhy].PLUTTables[iChann][iChain].pwrT8[iCalPoint] = (numNo0 > 0) ? (int)Math.Round(avgPwr / (numNo0 - trim * 2)) : 0;
                                msg += "--stdDev:" + stdDev.ToString("N2") + "_p2p:" + p2p.ToString("N2")
                                    + "_pwrU8:" + goldenTable[iPhy].PLUTTables[iChann][iChain].pwrT8[iCalPoint];
                                if (goldenTable[iPhy].PLUTTables[iChann][iChain].pwrT8[iCalPoint] < 0)
                                {
                                    goldenTable[iPhy].PLUTTables[iChann][iChain].pwrT8[iCalPoint] += 256;
                                    msg += " --> pwrSigned:" + goldenTable[iPhy].PLUTTables[iChann][iChain].pwrT8[iCalPoint];
                                }
                                if ((stdDev >= 3.5) || (p2p >= 10))
                                {
                                    msg += "*****";
                                    findAbnormalRet = true;
                                }
                                MsgLog("", msg);
                            }
                        }
                    }
                }

                if (true == findAbnormalRet)
                {
                    string caption = "WARNING: phy" + iPhy.ToString() + " PLUT";
                    msg = "stdDev >=3.5 or p2p >= 10, Pleaese check log file*****";
                    MessageBox.Show(msg, caption);
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as an index past a table's size, is logged, closes the log
                // and fails this PHY; ProcessPLUT then stops.
                MsgLog("ERROR", "genGoldenBinPLUT(): " + ex.Message);
                MsgLogOff();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Mean of values[iStart..iStop). An empty range divides 0 by 0 and gives NaN.
        /// </summary>
        private double Mean(double[] values, int iStart, int iStop)
        {
            double m = 0.0;
            int cnt = iStop - iStart;
            for (int i = iStart; i < iStop; i++)
            {
                m += values[i];

            }
            m /= cnt;
            return m;

        }

        //standard deviation
        private double StandardDeviation(double[] values, int iStart, int iStop)
        {
            // Population standard deviation, dividing by the count rather than count - 1: values
            // 2, 4, 4, 4, 5, 5, 7, 9 have mean 5 and deviation 2.
            double m = Mean(values, iStart, iStop);
            double sum = 0.0;
            int cnt = iStop - iStart;
            for (int i = iStart; i < iStop; i++)
            {
                sum += Math.Pow((values[i] - m), 2);
            }
            sum /= cnt;
            return Math.Sqrt(sum);
        }

        /// <summary>
        /// Largest minus smallest value in the range; for values 3, 8 and 5 this is 5.
        /// </summary>
        private double PeakToPeakDiff(double[] values, int iStart, int iStop)
        {
            double min = values[iStart];
            double max = values[iStart];
            for (int i = iStart + 1; i < iStop; i++)
            {
                if (values[i] < min)
                {
                    min = values[i];
                }
                if (values[i] > max)
                {
                    max = values[i];
                }
            }

            return max - min;
        }

        /// <summary>
        /// Copies the nonzero values of the range to the front of valuesNo0 and returns their
        /// count. When the first value is positive, which for a sorted array means no zeros or
        /// negatives, it instead points valuesNo0 at the input array and returns the full count.
        /// Callers pass iStart 0, so the returned count also marks the valid prefix of valuesNo0.
        /// </summary>
        private int GetNoneZeroArray(double[] values, int iStart, int iStop, ref double[] valuesNo0)
        {
            int iNo0 = 0;
            int i;
            if (values[iStart] > 0)
            {
                valuesNo0 = values;
                iNo0 = iStop - iStart;
            }
            else
            {
                for (i = iStart; i < iStop; i++)
                {
                    if (values[i] != 0)
                    {
                        valuesNo0[iNo0++] = values[i];
                    }
                }
            }
            return iNo0;
        }
		
		/// <summary>
		/// Mean of the nonzero thermCal values of one chain, over all files and over file 0's pier
		/// count. Values 120, 122, 0 and 125 give 367 / 3 ≈ 122.33, which the caller truncates to
		/// 122 when casting to uint. An exception logs, closes the log and returns 0.
		/// </summary>
		private double calThermAvg(int selChain, int iPhy)
		{
			double thermCal = 0;
			
			try
			{
				int i;
				int t;
				int iChain;
				int numTables = rawData[iPhy, 0].numTables;
				int th_nums=0;


				for (t = 0; t < numBinFilesTested; t++)
				{
					
						// The chain loop only locates selChain and stops there.
						for (iChain = 0; iChain < maxCHAINs[iPhy]; iChain++)
						{
							if(selChain==iChain)
							{
								for (i = 0; i < numTables; i++)
								{
									if (rawData[iPhy, t].GLUTTables[i][iChain].thermCal != 0)
									{
										thermCal += rawData[iPhy, t].GLUTTables[i][iChain].thermCal;
										th_nums++;
									}
								}
								break;
							}
						}


				}
				// The division is done in double, so a chain with no nonzero values gives NaN here
				// rather than an exception.
				thermCal /= th_nums;
			}
			catch (Exception ex)
            {
                MsgLog("ERROR", "calThermAvg(): " + ex.Message);
                MsgLogOff();
                return 0;
            }
			return thermCal;
		}
		
        
        /// <summary>
        /// For every channel, chain and cal point, chooses from occurTable the gain index and PA
        /// setting used by the most files; the first num slots hold the distinct values and their
        /// counts. Counts are sorted in descending order and matched back to the first slot with
        /// that count, so ties go to the lower slot. From the second cal point on, a choice equal
        /// to the previous point's is replaced by a differing value at the next count (pick1st 2);
        /// if none differs, pick1st becomes 0.
        /// </summary>
        private void selectMaxOccGainIndex(int iPhy, bool isSwitchPAMode)
        {
            int i;
            int t;
            int iChain;
            int iChann;
            int numTables;
            int maxOLPCCalPoints;
            int maxChains;

            if (false == isSwitchPAMode)
            {
                numTables = rawData[iPhy, 0].numTables;
                // maxOcc is sized for the widest PHY so it can be indexed with any chain, and the
                // loop bound is then narrowed to this PHY's chains.
                maxChains = maxCHAINs[0];
                for (int j = 1; j < maxPHYNUM; j++)
                {
                    if (maxCHAINs[j] > maxChains)
                    {
                        maxChains = maxCHAINs[j];
                    }
                }
                maxOLPCCalPoints = GenGoldenBin.maxOLPCCalPoints;

                maxOcc = new _maxOccurtable[numTables, maxChains, maxOLPCCalPoints];
                maxChains = maxCHAINs[iPhy];
            }
            else
            {
                numTables = rawDataSWPAMode[iPhy, 0].numTables;
                maxChains = maxSWPAItems;
                maxOLPCCalPoints = 1;

                maxOcc = new _maxOccurtable[numTables, maxChains, maxOLPCCalPoints];
            }

            int[] ocurr = new int[numBinFilesTested];


            for (iChain = 0; iChain < maxChains; iChain++)
            {
                for (iChann = 0; iChann < numTables; iChann++)
                {
                    for (t = 0; t < maxOLPCCalPoints; t++)
                    {
                        int num = 0;
                        for (i = 0; i < numBinFilesTested; i++)
                        {
                            // occurTable slots are filled from index 0 without gaps, so num, the
                            // count of positive entries, is also the number of used slots.
                            ocurr[i] = occurTable[i].GLUTTables[iChann][iChain].occurrence[t];
                            if (ocurr[i] > 0)
                            {
                                num++;
                            }
                        }
                        // Sort followed by Reverse gives the counts in descending order: 2, 5, 3
                        // become 5, 3, 2.
                        Array.Sort(ocurr);
                        Array.Reverse(ocurr);


                        int maxOccCnt = 0;
                        uint maxGainIndx = 0;
                        uint maxpaSetting = 0;
                        int j;
                        maxOcc[iChann, iChain, t].pick1st = 1;

                        for (j = 0; j < num; j++)
                        {
                            maxOccCnt = ocurr[j];
                            for (i = 0; i < num; i++)
                            {
                                if (maxOccCnt == occurTable[i].GLUTTables[iChann][iChain].occurrence[t])
                                {
                                    maxGainIndx = occurTable[i].GLUTTables[iChann][iChain].gainIdx[t];
                                    maxpaSetting = occurTable[i].GLUTTables[iChann][iChain].paSetting[t];
                                    break;
                                }
                            }

                            // The first cal point takes the most frequent value with no
                            // comparison.
                            if (t <= 0)
                            {
                                break;
                            }

                            // the same gainIndex/paSetting as the previous cal point is not accepted, try the next occurrence
                            uint prevGainIndx = maxOcc[iChann, iChain, t - 1].gainIndx;
                            uint prevpaSetting = maxOcc[iChann, iChain, t - 1].paSetting;
                            if ((maxGainIndx != prevGainIndx) || (maxpaSetting != prevpaSetting))
                            {
                                break;
                            }

                            // With only one distinct value there is nothing else to try, so the
                            // repeated value is kept and flagged with pick1st 0.
                            if (num == 1)
                            {
                                maxOcc[iChann, iChain, t].pick1st = 0;
                                break;
                            }

                            // Example: counts 5 (gain 20) and 3 (gain 22), with gain 20 chosen at
                            // the previous point. The first pass matches gain 20, so j moves on to
                            // count 3, finds gain 22 and records it with pick1st 2.
                            j++;
                            maxOccCnt = ocurr[j];
                            for (i = 0; i < num; i++)
                            {
                                if (maxOccCnt == occurTable[i].GLUTTables[iChann][iChain].occurrence[t])
                                {
                                    if ((occurTable[i].GLUTTables[iChann][iChain].gainIdx[t] != prevGainIndx)
                                        || (occurTable[i].GLUTTables[iChann][iChain].paSetting[t] != prevpaSetting))
                                    {
                                        maxGainIndx = occurTable[i].GLUTTables[iChann][iChain].gainIdx[t];
                                        maxpaSetting = occurTable[i].GLUTTables[iChann][iChain].paSetting[t];
                                        maxOcc[iChann, iChain, t].pick1st = 2;
                                        break;
                                    }
                                }
                            }
                            // When i < num, a differing value was found at that count. Otherwise
                            // the outer loop continues with the count after the one just tried.
                            if (i < num)
                            {
                                break;
                            }
                        }
                        // When the loop runs through all counts, slot 0's value, which is the
                        // value file 0 had, is used and pick1st is 0.
                        if (j == num)
                        {
                            maxOcc[iChann, iChain, t].pick1st = 0;

                            maxOccCnt = occurTable[0].GLUTTables[iChann][iChain].occurrence[t];
                            maxGainIndx = occurTable[0].GLUTTables[iChann][iChain].gainIdx[t];
                            maxpaSetting = occurTable[0].GLUTTables[iChann][iChain].paSetting[t];
                        }
                        maxOcc[iChann, iChain, t].Cnt = maxOccCnt;
                        maxOcc[iChann, iChain, t].gainIndx = maxGainIndx;
                        maxOcc[iChann, iChain, t].paSetting = maxpaSetting;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the golden open-loop table of one PHY, or its switched-PA table. The first pass
        /// groups files, per chain, pier and cal point up to file 0's terminator, by identical gain
        /// index and PA setting (gain index alone in switched-PA mode). selectMaxOccGainIndex then
        /// picks one value per point, and the second pass averages the power of the files whose
        /// gain index equals the pick. PA setting and DAC gain come from file 0. Exceptions are
        /// logged, close the log and return false.
        /// </summary>
        private bool genGoldenBinGLUT(int iPhy, bool isSwitchPAMode)
        {
            try
            {
                int i;
                int t;
                int f1; //chain
                int f3; //chann

                int t3;
                int numTables;
                int maxOLPCCalPoints;
                int maxChains;
                string txt = "";

                numTables = rawData[iPhy, 0].numTables;

                // One slot per file, because at most that many distinct values can appear at a
                // point.
                occurTable = new _BinFileTable[numBinFilesTested];

                if (false == isSwitchPAMode)
                {
                    // The golden GLUT is allocated with OLPC channNums channels but filled only up
                    // to file 0's pier count.
                    goldenTable[iPhy]._binFileTable(OLPC[iPhy].channNums, maxCHAINs[iPhy]);
                    goldenTable[iPhy].numTables = numTables;

                    maxChains = maxCHAINs[iPhy];
                    maxOLPCCalPoints = GenGoldenBin.maxOLPCCalPoints;
                    numTables = rawData[iPhy, 0].numTables;
                }
                else
                {
                    goldenSWPAMode[iPhy]._binFileTable(OLPCSWPA[iPhy].channNums, maxSWPAItems);
                    goldenSWPAMode[iPhy].numTables = OLPCSWPA[iPhy].channNums;

                    maxChains = maxSWPAItems;
                    maxOLPCCalPoints = 1;
                    numTables = rawDataSWPAMode[iPhy, 0].numTables;
                    txt = " Switch PA Mode";
                }



                for (t3 = 0; t3 < numBinFilesTested; t3++)
                {
                    // Slots are rebuilt for each PHY, so counts from earlier PHYs do not carry
                    // over.
                    occurTable[t3]._binFileTable(numTables, maxChains);
                    occurTable[t3].numTables = numTables;
                }

                MsgLog("", "    ");
                MsgLog("", "genGoldenBinGLUT--iPhy" + iPhy + txt);
                if (false == isSwitchPAMode)
                {
                    MsgLog("", "calPoint,chann,chain,maxOccGIndx,paSetting,maxOcc,pwr0,pwr1,...,avgPwr,");
                }
                else
                {
                    MsgLog("", "chann,GTX#,maxOccGIndx,,maxOcc,pwr0,pwr1,...,avgPwr,");
                }
                int index = 0;
                int y = 0;

                for (f1 = 0; f1 < maxChains; f1++)
                {
                    for (f3 = 0; f3 < numTables; f3++) //chann
                    {
                        if(false == isSwitchPAMode)
                        {
                            goldenTable[iPhy].GLUTTables[f3][f1].chann = rawData[iPhy, 0].GLUTTables[f3][f1].chann;
                        }
                        else
                        {
                            goldenSWPAMode[iPhy].GLUTTables[f3][f1].chann = rawDataSWPAMode[iPhy, 0].GLUTTables[f3][f1].chann;
                        }
                        for (t = 0; t < maxOLPCCalPoints; t++)
                        {
                            if (false == isSwitchPAMode)
                            {
                                // A cal point whose power and gain index are both 0 in file 0 ends
                                // that pier's list for all files.
                                if (0 == rawData[iPhy, 0].GLUTTables[f3][f1].pwrT8[t]
                                    && 0 == rawData[iPhy, 0].GLUTTables[f3][f1].gainIdx[t])
                                {
                                    break;
                                }
                            }
                            else
                            {
                                if (0 == rawDataSWPAMode[iPhy, 0].GLUTTables[f3][f1].pwrT8[t]
                                    && 0 == rawDataSWPAMode[iPhy, 0].GLUTTables[f3][f1].gainIdx[t])
                                {
                                    break;
                                }
                            }
                            index = 0;
                            // Groups the file values: gain indices 20, 20 and 22 with the same PA
                            // setting fill slot 0 with gain 20 and count 2, and slot 1 with gain
                            // 22 and count 1.
                            for (y = 0; y < numBinFilesTested; y++)
                            {
                                for (i = 0; i < index; i++)
                                {
                                    if (false == isSwitchPAMode)
                                    {                                     
                                        if (occurTable[i].GLUTTables[f3][f1].gainIdx[t] == rawData[iPhy, y].GLUTTables[f3][f1].gainIdx[t]
                                        && (occurTable[i].GLUTTables[f3][f1].paSetting[t] == rawData[iPhy, y].GLUTTables[f3][f1].paSetting[t]))
                                        {
                                            occurTable[i].GLUTTables[f3][f1].occurrence[t]++;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (occurTable[i].GLUTTables[f3][f1].gainIdx[t] == rawDataSWPAMode[iPhy, y].GLUTTables[f3][f1].gainIdx[t])
                                        {
                                            occurTable[i].GLUTTables[f3][f1].occurrence[t]++;
                                            break;
                                        }
                                    }
                                }
                                if (i == index)
                                {
                                    if (false == isSwitchPAMode)
                                    {
                                        occurTable[index].GLUTTables[f3][f1].occurrence[t]++;
                                        occurTable[index].GLUTTables[f3][f1].gainIdx[t] = rawData[iPhy, y].GLUTTables[f3][f1].gainIdx[t];
                                        occurTable[index].GLUTTables[f3][f1].paSetting[t] = rawData[iPhy, y].GLUTTables[f3][f1].paSetting[t];
                                    }
                                    else
                                    {
                                        occurTable[index].GLUTTables[f3][f1].occurrence[t]++;
                                        occurTable[index].GLUTTables[f3][f1].gainIdx[t] = rawDataSWPAMode[iPhy, y].GLUTTables[f3][f1].gainIdx[t];
                                    }
                                    index++;
                                }
                            }
                        }
                    }
                }


                selectMaxOccGainIndex(iPhy, isSwitchPAMode);

                for (f1 = 0; f1 < maxChains; f1++)
                {
                    for (f3 = 0; f3 < numTables; f3++) //chann
                    {
                        int avgPwr = 0;

                        for (t = 0; t < maxOLPCCalPoints; t++)
                        {
                            if (false == isSwitchPAMode)
                            {
                                if (0 == rawData[iPhy, 0].GLUTTables[f3][f1].pwrT8[t]
                                    && 0 == rawData[iPhy, 0].GLUTTables[f3][f1].gainIdx[t])
                                {
                                    // At the terminator, the golden entry copies file 0's gain
                                    // index and PA setting and the pier's remaining points are not
                                    // processed.
                                    goldenTable[iPhy].GLUTTables[f3][f1].paSetting[t] = rawData[iPhy, 0].GLUTTables[f3][f1].paSetting[t];
                                    goldenTable[iPhy].GLUTTables[f3][f1].gainIdx[t] = rawData[iPhy, 0].GLUTTables[f3][f1].gainIdx[t];
                                    break;
                                }
                            }
                            else
                            {
                                if (0 == rawDataSWPAMode[iPhy, 0].GLUTTables[f3][f1].pwrT8[t]
                                    && 0 == rawDataSWPAMode[iPhy, 0].GLUTTables[f3][f1].gainIdx[t])
                                {
                                    goldenSWPAMode[iPhy].GLUTTables[f3][f1].paSetting[t] = rawDataSWPAMode[iPhy, 0].GLUTTables[f3][f1].paSetting[t];
                                    goldenSWPAMode[iPhy].GLUTTables[f3][f1].gainIdx[t] = rawDataSWPAMode[iPhy, 0].GLUTTables[f3][f1].gainIdx[t];
                                    break;
                                }
                            }
                            uint maxGainIndx = maxOcc[f3, f1, t].gainIndx;
                            uint maxpaSetting = maxOcc[f3, f1, t].paSetting;

                            if (false == isSwitchPAMode)
                            {
                                msg = "calPoint:" + t.ToString() + ", chann:" + f3.ToString() + ", chain:" + f1.ToString() + ", maxOccGIndx:" + maxGainIndx.ToString("D2")
                                    + ",paconfig:" + maxpaSetting.ToString("D1")
                                    + ", occ:" + maxOcc[f3, f1, t].Cnt.ToString("D2") + "--";
                            }
                            else
                            {
                                msg = "chann:" + f3.ToString() + ", GTX#" + f1.ToString() + ", maxOccGIndx:" + maxGainIndx.ToString("D2")
                                    + ", occ:" + maxOcc[f3, f1, t].Cnt.ToString("D2") + "--";
                            }

                            int cnt = 0;
                            int sum = 0;
                            for (i = 0; i < numBinFilesTested; i++)
                            {
                                if (false == isSwitchPAMode)
                                {
                                    // Only files whose gain index equals the pick contribute;
                                    // their PA setting is not compared here, unlike in the
                                    // grouping pass.
                                    if (rawData[iPhy, i].GLUTTables[f3][f1].gainIdx[t] == maxGainIndx)
                                    {
                                        sum += rawData[iPhy, i].GLUTTables[f3][f1].pwrT8[t];
                                        cnt++;
                                    }
                                    msg += "  pwr" + i.ToString("D2") + ":" + rawData[iPhy, i].GLUTTables[f3][f1].pwrT8[t].ToString("D3") 
                                        + "(" + rawData[iPhy, i].GLUTTables[f3][f1].gainIdx[t].ToString("D2")+ ")";
                                }
                                else
                                {
                                    if (rawDataSWPAMode[iPhy, i].GLUTTables[f3][f1].gainIdx[t] == maxGainIndx)
                                    {
                                        sum += rawDataSWPAMode[iPhy, i].GLUTTables[f3][f1].pwrT8[t];
                                        cnt++;
                                    }
                                    msg += "  pwr" + i.ToString("D2") + ":" + rawDataSWPAMode[iPhy, i].GLUTTables[f3][f1].pwrT8[t].ToString("D3") 
                                        + "(" + rawDataSWPAMode[iPhy, i].GLUTTables[f3][f1].gainIdx[t].ToString("D2") + ")";
                                }
                            }
                            if (false == isSwitchPAMode)
                            {
                                goldenTable[iPhy].GLUTTables[f3][f1].paSetting[t] = rawData[iPhy, 0].GLUTTables[f3][f1].paSetting[t];
                                goldenTable[iPhy].GLUTTables[f3][f1].gainIdx[t] = maxGainIndx;
                                // Math.Round rounds halves to even, so powers 100 and 101 average
                                // to 100.5 and 100 is stored.
                                goldenTable[iPhy].GLUTTables[f3][f1].pwrT8[t] = (int)(Math.Round(sum / (double)cnt));
                                goldenTable[iPhy].GLUTTables[f3][f1].dacGain = rawData[iPhy, 0].GLUTTables[f3][f1].dacGain;
                                avgPwr = goldenTable[iPhy].GLUTTables[f3][f1].pwrT8[t];
                                msg += "    avgPwr:" + avgPwr;
                            }
                            else
                            {
                                goldenSWPAMode[iPhy].GLUTTables[f3][f1].gainIdx[t] = maxGainIndx;
                                goldenSWPAMode[iPhy].GLUTTables[f3][f1].pwrT8[t] = (int)(Math.Round(sum / (double)cnt));
                                avgPwr = goldenSWPAMode[iPhy].GLUTTables[f3][f1].pwrT8[t];
                                msg += "    avgPwr:" + avgPwr;
                            }

                            if (2 == maxOcc[f3, f1, t].pick1st)
                            {
                                msg += "   2nd. Picked";
                            }

                            if (0 == maxOcc[f3, f1, t].pick1st)
                            {
                                msg += "   ***** couldn't find nonrepeatable max occurrance gainIndex";
                            }

                            MsgLog("", msg);
                        }
                        // thermCal is averaged per chain over all piers and files, so every pier
                        // of a chain gets the same value. It is skipped where file 0 has no power
                        // at the first cal point.
                        if ((false == isSwitchPAMode) && (0 != rawData[iPhy, 0].GLUTTables[f3][f1].pwrT8[0]))
						{
							goldenTable[iPhy].GLUTTables[f3][f1].thermCal=(uint) calThermAvg(f1,iPhy);
						}
					}
                }
            }
            catch (Exception ex)
            {
                MsgLog("ERROR", "calOccuranceGLUT(): " + ex.Message);
                MsgLogOff();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes an Inputs element with five key/value pairs (the PHY name from OLPC nvName,
        /// channel, chain, cal point and DUT index). It then writes a LOOPVALUES/LV/V element that
        /// joins the pairs as key__value, separated by "_ _". The OLPC name is used even in CLPC
        /// and switched-PA reports.
        /// </summary>
        private bool LoopInputsXML(XmlWriter xmlWriter, int iPhy, int iChann, int iChain, int iCalPoint, int fileIndex)
        {
            int i;
            int ItemCounts = 5;
            string[] InputsKeyNames = new string[ItemCounts];
            string[] InputsKeyValues = new string[ItemCounts];

            

            InputsKeyNames[0] = "phyId";
            InputsKeyNames[1] = "channel";
            InputsKeyNames[2] = "chainNum";
            InputsKeyNames[3] = "CalPoint";
            InputsKeyNames[4] = "DUT";

            InputsKeyValues[0] = OLPC[iPhy].nvName;
            InputsKeyValues[1] =iChann.ToString();
            InputsKeyValues[2] = iChain.ToString();
            InputsKeyValues[3] = iCalPoint.ToString();
            InputsKeyValues[4] = fileIndex.ToString();


            xmlWriter.WriteStartElement("Inputs");
            for (i = 0; i < ItemCounts; i++)
            {
                xmlWriter.WriteStartElement("Input"); //<Input Type="L">
                xmlWriter.WriteAttributeString("Type", "L");

                xmlWriter.WriteStartElement("Key");//<Key>DECSF</Key>            
                xmlWriter.WriteString(InputsKeyNames[i]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Value");//<Value>000100100010010111001 00011110</Value>
                xmlWriter.WriteString(InputsKeyValues[i]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();//Inputs

            xmlWriter.WriteStartElement("LOOPVALUES");

            xmlWriter.WriteStartElement("LV");
            xmlWriter.WriteStartElement("V");

            // For channel 3 and chain 0, the middle of the string reads "channel__3_ _chainNum__0_
            // _".
            string valStr = "";
            for (i = 0; i < ItemCounts; i++)
            {
                if (i > 0)
                {
                    valStr += "_ _";
                }
                valStr += InputsKeyNames[i] + "__" + InputsKeyValues[i];
            }
            xmlWriter.WriteString(valStr);
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();

            return true;
        }

        /// <summary>
        /// Emits one TEST element for a single cal point: its type name, the loop inputs and two
        /// integer results, GainIdx (or PDADC for CLPC) and MeasPwr. The golden index reads
        /// goldenTable or goldenSWPAMode, and any other index reads that raw file.
        /// </summary>
        private bool ResultsXML(XmlWriter xmlWriter, int iPhy, int iChann,
            int iChain, int iCalPoint, int fileIndex, string TPCtype)
        {
            xmlWriter.WriteStartElement("TEST");
            xmlWriter.WriteStartElement("TNAME");
            xmlWriter.WriteString(TPCtype);
            xmlWriter.WriteEndElement();


            LoopInputsXML(xmlWriter, iPhy, iChann, iChain, iCalPoint,fileIndex);

            int counts = 2;
            string[] resultsKeyNames = new string[counts];
            string[] resultsKeyValues = new string[counts];
            // TPCtype selects both the source table and the name of the first result.
            if (TPCtype == "OLPC")
            {
                resultsKeyNames[0] = "GainIdx";
                if (fileIndex == GOLDENBINdutIndex)
                {
                    resultsKeyValues[0] = goldenTable[iPhy].GLUTTables[iChann][iChain].gainIdx[iCalPoint].ToString();
                    resultsKeyValues[1] = goldenTable[iPhy].GLUTTables[iChann][iChain].pwrT8[iCalPoint].ToString();
                }
                else
                {
                    resultsKeyValues[0] = rawData[iPhy, fileIndex].GLUTTables[iChann][iChain].gainIdx[iCalPoint].ToString();
                    resultsKeyValues[1] = rawData[iPhy, fileIndex].GLUTTables[iChann][iChain].pwrT8[iCalPoint].ToString();
                }
            }
            else if (TPCtype == "OLPC-SwitchPA")
            {
                resultsKeyNames[0] = "GainIdx";
                if (fileIndex == GOLDENBINdutIndex)
                {
                    resultsKeyValues[0] = goldenSWPAMode[iPhy].GLUTTables[iChann][iChain].gainIdx[iCalPoint].ToString();
                    resultsKeyValues[1] = goldenSWPAMode[iPhy].GLUTTables[iChann][iChain].pwrT8[iCalPoint].ToString();
                }
                else
                {
                    resultsKeyValues[0] = rawDataSWPAMode[iPhy, fileIndex].GLUTTables[iChann][iChain].gainIdx[iCalPoint].ToString();
                    resultsKeyValues[1] = rawDataSWPAMode[iPhy, fileIndex].GLUTTables[iChann][iChain].pwrT8[iCalPoint].ToString();
                }
            }
            else if (TPCtype == "CLPC")
            {
                resultsKeyNames[0] = "PDADC";
                if (fileIndex == GOLDENBINdutIndex)
                {
                    resultsKeyValues[0] = goldenTable[iPhy].PLUTTables[iChann][iChain].PDADC[iCalPoint].ToString();
                    resultsKeyValues[1] = goldenTable[iPhy].PLUTTables[iChann][iChain].pwrT8[iCalPoint].ToString();
                }
                else
                {
                    resultsKeyValues[0] = rawData[iPhy, fileIndex].PLUTTables[iChann][iChain].PDADC[iCalPoint].ToString();
                    resultsKeyValues[1] = rawData[iPhy, fileIndex].PLUTTables[iChann][iChain].pwrT8[iCalPoint].ToString();
                }
            }
            resultsKeyNames[1] = "MeasPwr";

            int i;

            for (i = 0; i < counts; i++)
            {
                xmlWriter.WriteStartElement("ParamResults"); //<ParamResults DT="Int">
                xmlWriter.WriteAttributeString("DT", "Int");

                xmlWriter.WriteStartElement("N");//<N>GainIdx</N>
                xmlWriter.WriteString(resultsKeyNames[i]);
                xmlWriter.WriteEndElement();


                xmlWriter.WriteStartElement("V");//<V>42</V>
                xmlWriter.WriteString(resultsKeyValues[i]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();//</TEST>
            return true;
        }

        /// <summary>
        /// Starts the document with an xml-stylesheet instruction, opens ROOT and writes a Config
        /// block whose UUT_SN and TreeID are "Golden" or the data file's name without its
        /// directory. ROOT is left open for the caller to close.
        /// </summary>
        private bool genGoldenBinXMLStyleConfig(XmlWriter xmlWriter, int fileIndex)
        {
            xmlWriter.WriteStartDocument();
            string value = "type='text/xsl' href='C:\\Program Files (x86)\\Talvavan\\ELBERIA\\QSPRStyleSheets\\QTMData.xsl'";
            xmlWriter.WriteProcessingInstruction("xml-stylesheet", value);

            xmlWriter.WriteStartElement("ROOT");//<ROOT>

            //XML file Config block
            xmlWriter.WriteStartElement("Config");//<Config>

            //UUT_SN
            string caseName = "";
            if (fileIndex == GOLDENBINdutIndex)
            {
                caseName = "Golden";
            }
            else
            {
                caseName = (string)dataFileList[fileIndex];
                // LastIndexOf returns -1 when there is no backslash, which makes the substring the
                // whole name.
                int pos = caseName.LastIndexOf("\\");
                caseName = caseName.Substring(pos + 1, caseName.Length - pos - 1);
            }
            xmlWriter.WriteStartElement("UUT_SN");
            xmlWriter.WriteString(caseName);
            xmlWriter.WriteEndElement();
            
            // TreeID
            xmlWriter.WriteStartElement("TreeID");
            xmlWriter.WriteString(caseName);
            xmlWriter.WriteEndElement();
            
            xmlWriter.WriteEndElement();//</Config>
            return true;
        }

        /// <summary>
        /// Walks every DUT PHY, pier, chain and cal point of the given type and writes one TEST per
        /// point, ending a chain's points at the first pair of zero values. OLPC skips PHYs without
        /// open-loop channels; TPCtype values other than the three handled write nothing.
        /// </summary>
        private bool genGoldenBinXMLDataPerDUT(XmlWriter xmlWriter, int fileIndex,string TPCtype)
        {
            int iChann;
            int iChain;
            int iCalPoint;
            int iPhy;

            //specify each file values in each DUT block
            for(iPhy=0; iPhy< dutMaxPhyNum; iPhy++)
            {
                int numTables;//CALChannels
                int maxChains;
                int maxOLPCCalPoints;


                if ((TPCtype == "CLPC") || (TPCtype == "OLPC") || (TPCtype == "OLPC-SwitchPA"))
                {
                    // only process OLPC, CLPC, OLPC-SwitchPA
                    if (TPCtype == "OLPC")
                    {
                        if (OLPC[iPhy].channNums == 0)
                        {
                            continue; // no OLPC pass 1 phy
                        }
                    }

                    if (TPCtype == "CLPC" || TPCtype == "OLPC")
                    {

                        // Raw file 0's numTables sets the pier count for golden and raw reports
                        // alike.
                        numTables = rawData[iPhy, 0].numTables;
                        maxChains = maxCHAINs[iPhy];
                        maxOLPCCalPoints = (TPCtype == "CLPC") ? maxCLPCCalPoints : GenGoldenBin.maxOLPCCalPoints;
                    }
                    else
                    {
                        numTables = rawDataSWPAMode[iPhy, 0].numTables;
                        maxChains = maxSWPAItems;
                        maxOLPCCalPoints = 1;
                    }

                    for (iChann = 0; iChann < numTables; iChann++)
                    {
                        for (iChain = 0; iChain < maxChains; iChain++)
                        {
                            for (iCalPoint = 0; iCalPoint < maxOLPCCalPoints; iCalPoint++)
                            {
                                if (fileIndex == GOLDENBINdutIndex)
                                {
                                    if (TPCtype == "CLPC")
                                    {
                                        if ((0 == goldenTable[iPhy].PLUTTables[iChann][iChain].PDADC[iCalPoint])
                                            && (0 == goldenTable[iPhy].PLUTTables[iChann][iChain].pwrT8[iCalPoint]))
                                        {
                                            break;
                                        }
                                    }
                                    else if(TPCtype == "OLPC-SwitchPA")
                                    {
                                        if ((0 == goldenSWPAMode[iPhy].GLUTTables[iChann][iChain].gainIdx[iCalPoint])
                                            && (0 == goldenSWPAMode[iPhy].GLUTTables[iChann][iChain].pwrT8[iCalPoint]))
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if ((0 == goldenTable[iPhy].GLUTTables[iChann][iChain].gainIdx[iCalPoint])
                                            && (0 == goldenTable[iPhy].GLUTTables[iChann][iChain].pwrT8[iCalPoint]))
                                        {
                                            break;
                                        }
                                    }                                    
                                }
                                else
                                {
                                    if (TPCtype == "CLPC")
                                    {
                                        if ((0 == rawData[iPhy, fileIndex].PLUTTables[iChann][iChain].PDADC[iCalPoint])
                                            && (0 == rawData[iPhy, fileIndex].PLUTTables[iChann][iChain].pwrT8[iCalPoint]))
                                        {
                                            break;
                                        }
                                    }
                                    else if (TPCtype == "OLPC-SwitchPA")
                                    {
                                        if ((0 == rawDataSWPAMode[iPhy, fileIndex].GLUTTables[iChann][iChain].pwrT8[iCalPoint])
                                            && (0 == rawDataSWPAMode[iPhy, fileIndex].GLUTTables[iChann][iChain].gainIdx[iCalPoint]))// no loaded PA
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if ((0 == rawData[iPhy, fileIndex].GLUTTables[iChann][iChain].pwrT8[iCalPoint])
                                            && (0 == rawData[iPhy, fileIndex].GLUTTables[iChann][iChain].gainIdx[iCalPoint]))
                                        {
                                            break;
                                        }
                                    }
                                }

                                ResultsXML(xmlWriter, iPhy, iChann, iChain, iCalPoint, fileIndex,TPCtype);
                            }
                        }
                    }
                }
            }
            return true;
        }
        private bool genGoldenBinXMLData(string TPCtype)
        {

            XmlWriter xmlWriter;

            int fileIndex=0;
            // The first data file fixes the output folder.
            string fileName = (string)dataFileList[0];
            int pos1 = fileName.LastIndexOf("\\");
            string path = "TPCdata";
            path = fileName.Substring(0, pos1+1) + path +"\\";

            if (System.IO.Directory.Exists(path) == false)//If not exit, create this path
            {    
                System.IO.Directory.CreateDirectory(path);
            }

            for (fileIndex = 0; fileIndex < numBinFilesTested; fileIndex++)
            {
                fileName = (string)dataFileList[fileIndex];
                xmlWriter = XmlWriter.Create(path+TPCtype+"-"+fileName.Substring(pos1+1, fileName.Length - pos1 - 1) + ".xml");
                genGoldenBinXMLStyleConfig(xmlWriter, fileIndex);
                genGoldenBinXMLDataPerDUT(xmlWriter,fileIndex,TPCtype);
                xmlWriter.WriteEndElement();//</ROOT>

                xmlWriter.WriteEndDocument();
                xmlWriter.Close();
            }

            //for golden, create this file a last, so send it can first sent to non_golden for compare, 
            //don't change the order of this 4 line code
            xmlWriter = XmlWriter.Create(path+TPCtype+"-Golden.xml");
            genGoldenBinXMLStyleConfig(xmlWriter,GOLDENBINdutIndex);
            genGoldenBinXMLDataPerDUT(xmlWriter,GOLDENBINdutIndex,TPCtype);
            xmlWriter.WriteEndElement();//</ROOT>
            xmlWriter.WriteEndDocument();
            xmlWriter.Close();            
            return true;
        }
        
        /// <summary>
        /// Trimmed mean of saturation power per chain and pier over all files, zeros included. The
        /// trim is 3 values from each end for 10 or more files, 1 for 6 to 9, and none below, so 12
        /// files average the middle 6 and 7 files the middle 5. Negative results get 256 added. A
        /// point with a standard deviation of at least 3.5 or a spread of at least 10 is marked in
        /// the log and triggers one message box.
        /// </summary>
        private bool genGoldenBinSCPC(int iPhy)
        {
            try
            {
                int iChann;
                int iChain;
                int t;
                int numTables = rawData[iPhy, 0].numTables;
                double[] pwrT8 = new double[numBinFilesTested];
                double avgPwr;
                double stdDev;
                double p2p;
                int outliner = 3;
                bool findAbnormalRet=false;

                if (numBinFilesTested >= 10)
                {
                    outliner = 3; //remove 3 smallest and 3 biggest in an array 
                }
                else if (numBinFilesTested >= 6)
                {
                    outliner = 1; //remove 1 smallest and 1 biggest in an array
                }
                else
                {
                    outliner = 0; //don't remove  smallest and  biggest in an array
                }
	
                MsgLog("", "genGoldenBinSCPC--iPhy" + iPhy);

                MsgLog("", "PHY" + iPhy + "_chann, chain,PsatPwr0,PsatPwr1,...--SortedPwrAfterOutlinerPwr0,Pwr1...,--stdDev,PeakToPeakPowerDiff,avgPwr");
    
                    for (iChain = 0; iChain < maxCHAINs[iPhy]; iChain++)
                    {
                        for (iChann = 0; iChann < numTables; iChann++)
                        {
                            msg = "chain:" + iChain.ToString() + ", chann:" + iChann.ToString();
                            for (t = 0; t < numBinFilesTested; t++)
                            {
                                pwrT8[t] = rawData[iPhy, t].SCPCTables[iChann][iChain].pwrT8;
                                msg += " pwr:" + pwrT8[t] + ", ";
                            }
                            // Sorting the whole array lets the trim drop the lowest and highest
                            // values by index alone.
                            Array.Sort(pwrT8);
                            stdDev = StandardDeviation(pwrT8, 0, numBinFilesTested);
                            p2p = PeakToPeakDiff(pwrT8, 0, numBinFilesTested);
                            if (p2p > m_MaxP2P)
                            {
                                m_MaxP2P = p2p;
                            }
                            if (Math.Abs(stdDev) > m_MaxStdDev)
                            {
                                m_MaxStdDev = stdDev;
                            }
                            msg += "--\tsorted power after outlier:";
                            avgPwr = 0;
                            // The trim depends only on the file count, not on how many values are
                            // nonzero.
                            for (t = outliner; t < numBinFilesTested - outliner; t++)
                            {
                                avgPwr += pwrT8[t];
                                msg += pwrT8[t] + ", ";
                            }

                            goldenTable[iPhy].SCPCTables[iChann][iChain].pwrT8 =(int)Math.Round( avgPwr / (numBinFilesTested - outliner * 2));
                            msg += "--stdDev:" + stdDev.ToString("N2") + "_p2p:" + p2p.ToString("N2")
                                + "_pwrU8:" + goldenTable[iPhy].SCPCTables[iChann][iChain].pwrT8;
                            if (goldenTable[iPhy].SCPCTables[iChann][iChain].pwrT8 < 0)
                            {
                                goldenTable[iPhy].SCPCTables[iChann][iChain].pwrT8 += 256;
                                msg += " --> pwrSigned:" + goldenTable[iPhy].SCPCTables[iChann][iChain].pwrT8;
                            }
                            if ((stdDev >= 3.5) || (p2p >= 10))
                            {
                                msg += "$$$$$$$$$$$";
                                findAbnormalRet = true;
                            }
                            MsgLog("", msg);
                        }
                    }
		
				if(true==findAbnormalRet)
				{
					MessageBox.Show( "genGoldenBinSCPC stdDev>=3.5 or p2p >= 10, Pleaese check log file$$$$$$$$$$$.");
				}
            }
            catch (Exception ex)
            {
                MsgLog("ERROR", "calOccuranceGLUT(): " + ex.Message);
                MsgLogOff();
                return false;
            }

            return true;
        }


        /// <summary>
        /// Returns the first raw cal point whose PDADC equals the reference value, or -1. The
        /// caller accepts only a result above 0, so a match at point 0 goes through the delta
        /// logic, where it shows up as a zero delta.
        /// </summary>
        private int IsTheCalPointPDADCconstHasBeenMeasured(int iCalPointConst, int fileIndex, int iChann, int iChain, int iPhy)
        {
            int iCalPoint;
            for (iCalPoint = 0; iCalPoint < maxCLPCCalPoints; iCalPoint++)
            {
                if (rawData[iPhy, fileIndex].PLUTTables[iChann][iChain].PDADC[iCalPoint] == PDADCs[iPhy, iCalPointConst])
                {
                    return iCalPoint;
                }
            }
            return -1;
        }
        
        /// <summary>
        /// Searches the file's PLUT from point 2 for the two points between which the reference
        /// PDADC is interpolated. It stops at a raw PDADC of 0, or when a point passes the
        /// reference in the list's direction, in which case the previous best and that point form
        /// the pair. Closer points replace the current second point, and farther ones are logged
        /// and skipped. Returns false when point 0 or 1 has PDADC 0, when a point equals the
        /// reference, or when the last candidate's delta equals the first point's.
        /// </summary>
        private bool findNextClosestPDADCcalPoint(int fileIndex, int iChann, int iChain, int iCalPointConst,
            out int i0Closest, out int i1Closest,
            out int deltaPDADC0Closest, out int deltaPDADC1Closest,int iPhy)
        {
            bool findNextFlag = true;//normal,  found at least 2 candidate

            i0Closest = 0;
            i1Closest = 1;

			deltaPDADC0Closest = (int)(rawData[iPhy, fileIndex].PLUTTables[iChann][iChain].PDADC[0] - PDADCs[iPhy, iCalPointConst]);
            deltaPDADC1Closest = (int)(rawData[iPhy, fileIndex].PLUTTables[iChann][iChain].PDADC[1] - PDADCs[iPhy, iCalPointConst]);
            
            uint PDADC0value = rawData[iPhy, fileIndex].PLUTTables[iChann][iChain].PDADC[0];
            uint PDADC1value = rawData[iPhy, fileIndex].PLUTTables[iChann][iChain].PDADC[1];
            if(PDADC0value==0 || PDADC1value ==0 )// no valid PDADC input at least 2 points
            {
                MsgLog("ERROR", "PDADC[0], PDADC[1] are all 0, raw data invalide.");
                return false;
            }
            else
            {
                int iCalPoint;
                int deltaPDADCcurrent;
                for (iCalPoint = 2; iCalPoint < maxCLPCCalPoints; iCalPoint++)
                {
                    // A raw PDADC of 0 ends the measured points, and the current pair is kept.
                    if (rawData[iPhy, fileIndex].PLUTTables[iChann][iChain].PDADC[iCalPoint] == 0)// end
                    {
                        findNextFlag = true;
                        return findNextFlag;
                    }
                    else if (PDADCs[iPhy, iCalPoint] == 0) //goldPDADC reach end. done
                    {
                        // The loop index also indexes the reference list, so the search stops
                        // where that list ends.
                        break;
                    }
                    else
                    {
                        deltaPDADCcurrent = (int)(rawData[iPhy, fileIndex].PLUTTables[iChann][iChain].PDADC[iCalPoint] - PDADCs[iPhy, iCalPointConst]);


                        // Exact match: both indices point at it and false is returned.
                        if (0 == deltaPDADCcurrent)
                        {
                            i0Closest = i1Closest = iCalPoint;
                            findNextFlag = false;
                            break;
                        }

                        // Ascending list with reference 100: raw points 60 and 80 have deltas -40
                        // and -20, and a raw 120 gives +20, so the pair becomes 80 and 120.
                        if ((PDADCascending && (deltaPDADCcurrent > 0))
                            || (!PDADCascending && (deltaPDADCcurrent < 0)))//ascending
                        {
                            i0Closest = i1Closest;
                            deltaPDADC0Closest = deltaPDADC1Closest;
                            i1Closest = iCalPoint;
                            deltaPDADC1Closest = deltaPDADCcurrent;
                            break;
                        }
                        // A point farther from the reference than the current second point breaks
                        // the expected order and is only logged.
                        if (Math.Abs(deltaPDADCcurrent) > Math.Abs(deltaPDADC1Closest))
                        {
                            errMsg(fileIndex, iChann, iChain, i1Closest, iCalPoint, PDADCs[iPhy, iCalPointConst],iPhy);
                            //  abandon current
                        }
                        else if (Math.Abs(deltaPDADCcurrent) < Math.Abs(deltaPDADC1Closest))
                        {
                            i0Closest = i1Closest;
                            deltaPDADC0Closest = deltaPDADC1Closest;
                            i1Closest = iCalPoint;
                            deltaPDADC1Closest = deltaPDADCcurrent;
                        }
                        else if (Math.Abs(deltaPDADCcurrent) == Math.Abs(deltaPDADC1Closest))
                        {
                            errMsg(fileIndex, iChann, iChain, i1Closest, iCalPoint, PDADCs[iPhy, iCalPointConst],iPhy);
                            // On a tie, the later point replaces the second one only when at least
                            // 3 slots remain after it and its power is not lower.
                            if (iCalPoint < maxCLPCCalPoints - 3) //there is at least 3 more points after iCalPoint
                            {
                                if (rawData[iPhy, fileIndex].PLUTTables[iChann][iChain].pwrT8[i1Closest]
                                    <= rawData[iPhy, fileIndex].PLUTTables[iChann][iChain].pwrT8[iCalPoint])
                                {
                                    // do not need abandon the bigger pwr
                                    i1Closest = iCalPoint;
                                    deltaPDADC1Closest = deltaPDADCcurrent;
                                }
                                // if not abandon the smaller pwr
                            }
                        }
                    }
                }

                // When either list ends without a bracket, the last point examined becomes the
                // second point, unless its delta equals the first point's.
                if ((iCalPoint == maxCLPCCalPoints)//pass all points, but can not find end 
                    || ((iCalPoint < maxCLPCCalPoints) && (PDADCs[iPhy, iCalPoint] == 0)))// abandon the last one, select 2nd last one
                {
                    deltaPDADCcurrent = (int)(rawData[iPhy, fileIndex].PLUTTables[iChann][iChain].PDADC[iCalPoint - 1] - PDADCs[iPhy, iCalPointConst]);
                    if (deltaPDADCcurrent != deltaPDADC0Closest)
                    {
                        i1Closest = iCalPoint - 1;
                        deltaPDADC1Closest = deltaPDADCcurrent;
                    }
                    else
                    {
                        findNextFlag = false;
                        MsgLog("ERROR", "ALL measured PDADC data are flat2.");
                    }
                }
            }
            return findNextFlag;
        }
        
        /// <summary>
        /// Used when the reference lies on one side of the first two raw points. If their PDADCs
        /// differ, it returns true with points 0 and 1, which are then extrapolated. If they are
        /// equal, it moves forward until the distance to the reference changes, and returns false
        /// only when the distance stays the same up to the end of the reference list.
        /// </summary>
        private bool findNextNotSamePDADCcalPoint(int fileIndex, int iChann, int iChain, int iCalPointConst,
            out int i0Closest, out int i1Closest,
            out int deltaPDADC0Closest, out int deltaPDADC1Closest,int iPhy)
        {
            bool findNextFlag = true;//normal,  found more than 2 candidates

            i0Closest = 0;
            i1Closest = 1;

            deltaPDADC0Closest = (int)(rawData[iPhy, fileIndex].PLUTTables[iChann][iChain].PDADC[0] - PDADCs[iPhy, iCalPointConst]);
            deltaPDADC1Closest = (int)(rawData[iPhy, fileIndex].PLUTTables[iChann][iChain].PDADC[1] - PDADCs[iPhy, iCalPointConst]);

            // Points 0 and 1 have the same PDADC, so they cannot define a slope.
            if (deltaPDADC0Closest == deltaPDADC1Closest)// initial data at least 2 points
            {
                errMsg(fileIndex, iChann, iChain, i0Closest, i1Closest, PDADCs[iPhy, iCalPointConst],iPhy);
                int iCalPoint;
                for (iCalPoint = 2; iCalPoint < maxCLPCCalPoints; iCalPoint++)
                {
                    if (PDADCs[iPhy, iCalPoint] == 0)//reach end 
                    {
                        break;
                    }
                    else
                    {
                        deltaPDADC1Closest = (int)(rawData[iPhy, fileIndex].PLUTTables[iChann][iChain].PDADC[iCalPoint] - PDADCs[iPhy, iCalPointConst]);
                        i0Closest = i1Closest;
                        i1Closest = iCalPoint;
                        if ((PDADCascending && (Math.Abs(deltaPDADC0Closest) < Math.Abs(deltaPDADC1Closest)))
                            || (!PDADCascending && (Math.Abs(deltaPDADC0Closest) > Math.Abs(deltaPDADC1Closest))))
                        {
                            break;
                        }
                        else if ((PDADCascending && (Math.Abs(deltaPDADC0Closest) > Math.Abs(deltaPDADC1Closest)))
                            || (!PDADCascending && (Math.Abs(deltaPDADC0Closest) < Math.Abs(deltaPDADC1Closest))))
                        {
                            errMsg(fileIndex, iChann, iChain, i1Closest, iCalPoint, PDADCs[iPhy, iCalPointConst],iPhy);
                            break;
                        }
                        else if (Math.Abs(deltaPDADC0Closest) == Math.Abs(deltaPDADC1Closest))
                        {
                            errMsg(fileIndex, iChann, iChain, i1Closest, iCalPoint, PDADCs[iPhy, iCalPointConst],iPhy);
                            // keep searching
                        }
                    }
                }
                // If the search reached a list end with the distances still equal, the data is
                // flat.
                if ((iCalPoint == maxCLPCCalPoints) || ((iCalPoint < maxCLPCCalPoints) && (PDADCs[iPhy, iCalPoint] == 0)))
                {
                    if (deltaPDADC0Closest == deltaPDADC1Closest)
                    {
                        findNextFlag = false;
                        MsgLog("ERROR", "ALL measured PDADC data are flat1.");
                    }
                }
            }
            return findNextFlag;
        }


        /// <summary>
        /// Resamples every file's PLUT onto the PHY's reference PDADC list. For each file, chain
        /// and pier, and for each reference value up to the first 0, it takes the power at a
        /// matching raw PDADC or interpolates between two raw points on a log10 PDADC scale. The
        /// results fill fixPDADCTable[iPhy, file], which genGoldenBinPLUT averages. An exception
        /// logs, closes the log and returns false.
        /// </summary>
        private bool genFixPDADCPLUT(int iPhy)//keep goldenPDADC osrder confm to the 1st raw file xml PDADC order
        {
            try
            {
                int iChann;
                int iChain;
                int iCalPointConst;
                int fileIdx;
                int numTables = rawData[iPhy, 0].numTables;
                
                for (fileIdx = 0; fileIdx < numBinFilesTested; fileIdx++)
                {
                    fixPDADCTable[iPhy, fileIdx]._binFileTable(numTables, maxCHAINs[iPhy]);
                    fixPDADCTable[iPhy, fileIdx].numTables = numTables;
                }

                int i0Closest=0;//the initial points
                int i1Closest=0;
                int deltaPDADC0Closest=0;//the initial delta
                int deltaPDADC1Closest=0;
                double intPwr = 0;
                double pwr0;
                double pwr1;
                
                for (fileIdx = 0; fileIdx < numBinFilesTested; fileIdx++) 
                {
                    for (iChain = 0; iChain < maxCHAINs[iPhy]; iChain++) 
                    {
                        for (iChann = 0; iChann < numTables; iChann++) 
                        {
                            if (fileIdx == 0 && iChain == 0 && iChann == 0)
                            {
                                MsgLog("", "genFixPDADCPLUT--iPhy" + iPhy);
                                MsgLog("", "fileIndex,iCalPointConst,iChann,iChain--pdadc0,pwr0--pdadc1,pwr1--pdadcGolden,pwrGolden");
                            }
                            //specific, since when specified partial files those file my have data not in same order or even not available
                            fixPDADCTable[iPhy, fileIdx].PLUTTables[iChann][iChain].chann = rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].chann;

                            bool QNINeedExtrapolation = false;
                            
							// The test fails only when both of the first two raw PDADCs are 0,
							// meaning the pair was not measured; its resampled entries then keep
							// their zero powers.
							if((rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].PDADC[0] != rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].PDADC[1])
								||(rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].PDADC[0]!=0 && rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].PDADC[1] !=0 ))
                            {
                                for (iCalPointConst = 0; iCalPointConst < maxCLPCCalPoints; iCalPointConst++)
                                {
                                    if (PDADCs[iPhy, iCalPointConst] == 0)//done
                                    {
                                        QNINeedExtrapolation =false;                                        
                                        break;                                        
                                    }

                                    int calPointHasBeenMeasured = IsTheCalPointPDADCconstHasBeenMeasured(
                                        iCalPointConst, fileIdx, iChann, iChain,iPhy);

                                    // An exact match at point 1 or later uses that point's power
                                    // directly, without interpolation.
                                    if (calPointHasBeenMeasured > 0) // this PDADC point has been measured
                                    {
                                        i0Closest = calPointHasBeenMeasured;
                                        intPwr = rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].pwrT8[calPointHasBeenMeasured];

                                        QNINeedExtrapolation = false;
                                    }
                                    else //iFile [iChann][iChain] i[iCalPoint] is not match any input PDADC pins
                                    {
                                        QNINeedExtrapolation = true;

                                        i0Closest = 0;
                                        i1Closest = 1;
										
										// Deltas are raw PDADC minus reference, and their signs
										// show on which side of the reference points 0 and 1 lie.
										// If a delta is 0, none of the four branches below applies
										// and points 0 and 1 are used; interpolating exactly at
										// one of their PDADCs returns that point's power.
										deltaPDADC0Closest = (int)(rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].PDADC[0] - PDADCs[iPhy, iCalPointConst]);
                                        deltaPDADC1Closest = (int)(rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].PDADC[1] - PDADCs[iPhy, iCalPointConst]);
                                       
                                        // Both raw points lie above the reference: an ascending
                                        // list searches onward past equal PDADCs, and a descending
                                        // list searches for the closest bracket.
                                        if (deltaPDADC0Closest > 0 && deltaPDADC1Closest > 0)
                                        {
                                            QNINeedExtrapolation = true;
                                            if((PDADCascending && Math.Abs(deltaPDADC0Closest) > Math.Abs(deltaPDADC1Closest))
                                                ||(!PDADCascending && Math.Abs(deltaPDADC0Closest) < Math.Abs(deltaPDADC1Closest)))
                                            {
                                                errMsg(fileIdx, iChann, iChain, i0Closest,
                                                i1Closest, PDADCs[iPhy, iCalPointConst],iPhy);
                                            }
                                            if(PDADCascending)
                                            {
                                                QNINeedExtrapolation = findNextNotSamePDADCcalPoint(fileIdx, iChann, iChain,
                                                iCalPointConst, out i0Closest, out i1Closest,
                                                out deltaPDADC0Closest, out deltaPDADC1Closest,iPhy);
                                            }
                                            else
                                            {
                                                QNINeedExtrapolation = findNextClosestPDADCcalPoint(fileIdx, iChann, iChain,
                                                    iCalPointConst, out i0Closest, out i1Closest,
                                                    out deltaPDADC0Closest, out deltaPDADC1Closest,iPhy);
                                            }
                                        }
                                        else if (deltaPDADC0Closest > 0 && deltaPDADC1Closest < 0)
                                        {
                                            // The reference lies between points 0 and 1, so they
                                            // are used as they are; the order check here only
                                            // logs.
                                            if (PDADCascending)
                                            {
                                                errMsg(fileIdx, iChann, iChain, i0Closest,
                                                i1Closest, PDADCs[iPhy, iCalPointConst],iPhy);
                                            }
                                            QNINeedExtrapolation = true;
                                        }
                                        else if (deltaPDADC0Closest < 0 && deltaPDADC1Closest > 0)
                                        {
                                            if(!PDADCascending)
                                            {
                                            errMsg(fileIdx, iChann, iChain, i0Closest,
                                                i1Closest, PDADCs[iPhy, iCalPointConst],iPhy);
                                            }
                                            QNINeedExtrapolation = true;
                                        }
                                        else if (deltaPDADC0Closest < 0 && deltaPDADC1Closest < 0)
                                        {
                                            // Both raw points lie below the reference; the roles
                                            // of the two search helpers are swapped compared with
                                            // the both-above case.
                                            if ((PDADCascending && Math.Abs(deltaPDADC0Closest) < Math.Abs(deltaPDADC1Closest)) 
                                                || (!PDADCascending && Math.Abs(deltaPDADC0Closest) > Math.Abs(deltaPDADC1Closest)))
                                            {
                                                errMsg(fileIdx, iChann, iChain, i0Closest,
                                                i1Closest, PDADCs[iPhy, iCalPointConst],iPhy);
                                            }
                                            QNINeedExtrapolation = true;
                                            if(PDADCascending)
                                            {
                                                QNINeedExtrapolation = findNextClosestPDADCcalPoint(fileIdx, iChann, iChain,
                                                    iCalPointConst, out i0Closest, out i1Closest,
                                                    out deltaPDADC0Closest, out deltaPDADC1Closest,iPhy);
                                            }
                                            else
                                            {
                                                QNINeedExtrapolation = findNextNotSamePDADCcalPoint(fileIdx, iChann, iChain,
                                                    iCalPointConst, out i0Closest, out i1Closest,
                                                    out deltaPDADC0Closest, out deltaPDADC1Closest,iPhy);
                                            }
                                        }
                                    }
                                    if (QNINeedExtrapolation)
                                    {
                                        // Raw powers above 208 are read as negative bytes: 250
                                        // becomes 250 - 256 = -6.
                                        if (rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].pwrT8[i0Closest] > 208)//negative
                                        {
                                            pwr0 = rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].pwrT8[i0Closest] - (double)256;
                                        }
                                        else
                                        {
                                            pwr0 = rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].pwrT8[i0Closest];
                                        }
                                        if (rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].pwrT8[i1Closest] > 208)//negative
                                        {
                                            pwr1 = rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].pwrT8[i1Closest] - (double)256;
                                        }
                                        else
                                        {
                                            pwr1 = rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].pwrT8[i1Closest];

                                        }
                                        intPwr = pdadcVspwrInterpolate(pwr0,	//current
                                            pwr1,
                                            rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].PDADC[i0Closest], //file[] PDADC
                                            rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].PDADC[i1Closest],
                                            PDADCs[iPhy, iCalPointConst],iPhy);   //golden PDADC
                                    }
                                    else if (intPwr > 208)
                                    {
                                        // A directly matched power gets the same negative-byte
                                        // conversion.
                                        intPwr = intPwr - 256; //for last point
                                    }
                                 
                                    // Each reference point gets an entry at its own index, so all
                                    // files line up by cal point when they are averaged.
                                    fixPDADCTable[iPhy, fileIdx].PLUTTables[iChann][iChain].PDADC[iCalPointConst] = PDADCs[iPhy, iCalPointConst];
                                    fixPDADCTable[iPhy, fileIdx].PLUTTables[iChann][iChain].pwrT8[iCalPointConst] = (int)Math.Round(intPwr, 0);
                                    MsgLog("info", "PHY" + iPhy + "_file" + fileIdx.ToString() + ",calPt" + iCalPointConst.ToString() + ",chann" + iChann.ToString() + ",chain" + iChain.ToString()
                                        + "--(PDADC,pwr)"
                                        + "--i" + i0Closest.ToString() + "--" + rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].PDADC[i0Closest].ToString("d3") + "," + rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].pwrT8[i0Closest].ToString("d3")
                                        + "--i" + i1Closest.ToString() + "--" + rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].PDADC[i1Closest].ToString("d3") + "," + rawData[iPhy, fileIdx].PLUTTables[iChann][iChain].pwrT8[i1Closest].ToString("d3")
                                        + "----" + PDADCs[iPhy, iCalPointConst].ToString("d3") + "," + Math.Round(intPwr, 0));
                                  
                                }// all calPoint

                            }// not all PDADC are 0 on the same side
                        }//channel
                    }// chain
                }// file
                
            }
            catch (Exception ex)
            {
                MsgLog("ERROR", "genFixPDADCPLUT(): " + ex.Message);
                MsgLogOff();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Interpolates power linearly against log10 of PDADC, and extrapolates when the reference
        /// lies outside the two points. Power 40 at PDADC 100 and 60 at PDADC 1000 give 50 at PDADC
        /// of about 316, since the log10 values are 2, 3 and 2.5. Equal PDADCs return -999 after
        /// logging.
        /// </summary>
        private double pdadcVspwrInterpolate(double pwr0, double pwr1,   // power
           double PDADC0, double PDADC1, double PDADC, int iPhy) // PDADC
        {
            double pwr;
            PDADC0 = Math.Log10(PDADC0);
            PDADC1 = Math.Log10(PDADC1);
            PDADC = Math.Log10(PDADC);

            // The equality check runs on the log values, which are equal exactly when the PDADCs
            // are.
            if (PDADC0 == PDADC1)
            {
                MsgLog("ERROR", "pdadcVspwrInterpolate(): invalid PDADC read in value, PDADC0/PDADC1 are equal\n" + PDADC0);
                return -999;
            }

            pwr = pwr0 + (pwr1 - pwr0) * (PDADC - PDADC0) / (PDADC1 - PDADC0);
            if ( IsXpdet[iPhy] && (pwr > 208))//max pwr=255-48=207, min=0-48=-48
            {
                pwr = 208;
            }

            return pwr;
        }
        /// <summary>
        /// Logs a warning naming the file, the reference PDADC and the two raw points whose PDADCs
        /// break the expected direction; processing continues.
        /// </summary>
        private void errMsg(int fileIndex, int iChann, int iChain, int i0, int i1, uint PDADCconstance, int iPhy)
        {
            string msg = "";
            msg = files[fileIndex].FullName + " Searching for PDADCconstance:" + PDADCconstance + Environment.NewLine;
                              
            if(PDADCascending)
            {
                msg += "The following 2 cal point's PDADC are not in ascending order:";
            }
            else
            {
                msg += "The following 2 cal point's PDADC are not in descending order:";
            }
            msg += Environment.NewLine +
                "i0: calPt" + i0 + "_G_chann" + iChann + "_chain" + iChain + " PDADC:" + rawData[iPhy, fileIndex].PLUTTables[iChann][iChain].PDADC[i0];
            msg += "    i1: calPt" + i1 + "_G_chann" + iChann + "_chain" + iChain 
                + " PDADC:" + rawData[iPhy, fileIndex].PLUTTables[iChann][iChain].PDADC[i1]+"iPhy:"+iPhy;

            MsgLog("warning", msg);
        }

        /// <summary>
        /// Writes straight to logStream without checking m_logOn, so the log must be open through
        /// MsgLogSet whenever any logging method runs. An empty msgType writes msg alone; otherwise
        /// the line is "type:msg".
        /// </summary>
        public void MsgLog(string msgType, string msg)
        {
            if (msgType.Length == 0)
            {
                logStream.WriteLine(msg);
            }
            else
            {
                string msgTotal = msgType + ":" + msg;
                logStream.WriteLine(msgTotal);
            }
        }

        /// <summary>
        /// Opening when the log is already open keeps the current stream and ignores the new name.
        /// isAppFile appends to an existing file instead of replacing it, and passing false for
        /// SetOn closes the stream.
        /// </summary>
        public void MsgLogSet(bool SetOn, string logFName, bool isAppFile = false)
        {
            if (SetOn)
            {
                if (false == m_logOn)
                {
                    if (false == isAppFile)
                    {
                        logStream = File.CreateText(logFName);
                    }
                    else
                    {
                        logStream = File.AppendText(logFName);
                    }
                }
                m_logOn = true;
            }
            else
            {
                if (m_logOn)
                {
                    logStream.Close();
                }
                m_logOn = false;
            }
        }

        /// <summary>
        /// Closes the log. The error paths call it, so after a failure MsgLogSet must run again
        /// before any further processing writes to the log.
        /// </summary>
        public void MsgLogOff()
        {
            if (m_logOn)
            {
                logStream.Close();
            }
            m_logOn = false;
        }
    }

}
