/*
 * Builds one averaged board-data text file from the calibration dumps of many tested devices, and
 * converts dumps between binary and text form by running an external utility once per file.
 * RENVOTIXGoldenBinProcess drives the averaging. It parses every text file into rawData. Then,
 * depending on the calibration type, it resamples each device's PLUT onto shared PDADC targets and
 * takes a trimmed mean across devices, picks the most common gain index for each GLUT point, and
 * averages the PsatPwr values. Finally it rewrites the first text file with these golden values.
 * The stages pass results only through instance fields (files, rawData, fixPDADCTable,
 * goldenTable, the target arrays, the xpdet flags and the running maxima), so they must run in
 * that order on one instance.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using RALNOZA.QTMDotNetKernelInterface;


using RALNOZA.CYSAVO.WLANCharPostProc;

namespace RALNOZA.CTE.WLANCharPostProc
{
    /// <summary>
    /// One instance carries a whole run: getPLUTGLUTRawData fills rawData and files, and each later
    /// stage reads what earlier ones left in fields. RENVOTIXGoldenBinProcess resets
    /// totalCLPCCalPoints and the two maxima at its start, but isXpdet2G and isXpdet5G are only
    /// ever set to true, so a flag seen in one run stays set for later runs on the same instance.
    /// </summary>
    public class RENVOTIX_CLPCPostProcessing
    {
        private const int maxBinFilesTested = 100;
        private const int max2GCALChannels = 14; //ch1~ch14
        /// <summary>
        /// Upper bound used when reading a calFreqPier5G line: an empty item is tolerated there
        /// only from position 33 on (32 channels plus the key), while the 2G line uses
        /// max2GCALChannels the same way.
        /// </summary>
        private const int max5GCALChannels = 32;
        /// <summary>
        /// Every table is allocated and every loop runs for four chains, even when the files
        /// describe fewer; chains with no lines in a file keep their zero defaults and still take
        /// part in the averages.
        /// </summary>
        private const int maxChains = 4;
        /// <summary>
        /// Size of every GLUT array, one slot per letter A to E; getOLPCcalPointChar maps the
        /// indices back to those letters for log text.
        /// </summary>
        private const int maxOLPCCalPoints = 5; //calPoint A~E
        /// <summary>
        /// Size of every PLUT array and of the full target PDADC sets. genGoldenBinPLUT and
        /// genGoldenBinSCPC also compare the file count with it: ten or more files trim three
        /// values from each end of the sorted powers.
        /// </summary>
        private const int maxCLPCCalPoints = 10; //CLPC cal point 0~9
        /// <summary>
        /// One more than the highest fullpdadc_read point index seen in any file and band, so it
        /// only grows while files are read; RENVOTIXGoldenBinProcess sets it to 0 before reading
        /// and then sizes the target arrays to this length.
        /// </summary>
        private int totalCLPCCalPoints = 0;

        /// <summary>
        /// Set from the tpc_flag line of any file; when set, that band's targets come from
        /// xpdetPDADCs instead of ipdetPDADCs, and either flag makes pdadcVspwrInterpolate cap its
        /// result at 208 for both bands.
        /// </summary>
        private bool isXpdet2G = false;
        private bool isXpdet5G = false;
        /// <summary>
        /// Largest standard deviation and peak-to-peak spread seen over all PLUT or SCPC points of
        /// the run; RENVOTIXGoldenBinProcess zeroes them first and returns them through its out
        /// parameters.
        /// </summary>
        private double m_MaxStdDev = 0;
        private double m_MaxP2P = 0;
        /// <summary>
        /// Shared log text rebuilt for each point by the golden-table methods; errMsg declares its
        /// own local msg, so it never touches this field.
        /// </summary>
        private string msg="";

        /// <summary>
        /// These are the target PDADC values. RENVOTIXGoldenBinProcess replaces them from the xpdet
        /// or ipdet sets and may resize them, and genFixPDADCPLUT may reverse them in place.
        /// </summary>
        uint[] PDADCs2G = new uint[]{ 29,36,46,58,73,92,115,145,183,230};
        uint[] PDADCs5G = new uint[]{ 29,36,46,58,73,92,115,145,183,230};
        /// <summary>
        /// The two candidate target sets. RENVOTIXGoldenBinProcess reads each one by index 0 to 9
        /// when refilling PDADCs2G and PDADCs5G, so each must keep at least maxCLPCCalPoints
        /// entries.
        /// </summary>
        uint[] xpdetPDADCs = new uint[] { 46, 58, 73, 92, 115, 145, 183, 230, 240, 250 };
        uint[] ipdetPDADCs = new uint[] { 29, 36, 46, 58, 73, 92, 115, 145, 183, 230 };

        /// <summary>
        /// One channel-and-chain PLUT: PDADC[i] and pwrT8[i] belong to the same cal point. As a
        /// struct it is copied on assignment, but the copy shares the two arrays with the original.
        /// </summary>
        private struct _PLUTtable
        {
            public UInt32 chann;
            public UInt32[] PDADC;
            public Int32[] pwrT8;
            public _PLUTtable(int maxPoints)
            {
                // Stays 255 until a channel list fills it; the parser also treats 255 as the end
                // of a channel list.
                chann = 255;
                PDADC = new UInt32[maxPoints];
                pwrT8 = new int[maxPoints];
                for (int i = 0; i < maxPoints; i++)
                {
                    PDADC[i] = 0;
                    pwrT8[i] = 0;
                }
            }
        }

        /// <summary>
        /// One channel-and-chain GLUT with a slot per point A to E for PA setting, gain index,
        /// measured power and dacGain; thermCal holds one value for the whole table. occurrence is
        /// filled only in occurTable, where genGoldenBinGLUT counts how many files share a gain
        /// index.
        /// </summary>
        private struct _GLUTtable
        {
            public UInt32 chann;
            public UInt32 thermCal;
            public Int32[] dacGain;

            public UInt32[] gainIdx;
            public UInt32[] paSetting;
            public Int32[] pwrT8;
            public Int32[] occurrence;

            public _GLUTtable(int maxPoints)
            {
                chann = 255;
                thermCal = 0;
                dacGain = new Int32[maxPoints];
                gainIdx = new UInt32[maxPoints];
                paSetting = new UInt32[maxPoints];
                pwrT8 = new Int32[maxPoints];
                occurrence = new Int32[maxPoints];
              
                for (int i = 0; i < maxPoints; i++)
                {
                    gainIdx[i] = 0;
                    paSetting[i] = 0;
                    dacGain[i] = 0;
                    pwrT8[i] = 0;
                    occurrence[i] = 0;
                }
            }
        }

        /// <summary>
        /// Holds one PsatPwr value for a channel and chain.
        /// </summary>
        private struct _SCPCtable
        {
            public Int32 pwrT8;
        }

        /// <summary>
        /// All tables of one file, or of the golden result, indexed [channel][chain]. A default
        /// instance, such as a fresh array element, has null arrays and zero counts until
        /// _BinFileTable2G and _BinFileTable5G run; genGoldenBinGLUT relies on those zero counts to
        /// tell that goldenTable was never allocated.
        /// </summary>
        private struct _BinFileTable
        {
            public int num2GTables;
            public int num5GTables;
            public _PLUTtable[][] PLUT2GTables;
            public _PLUTtable[][] PLUT5GTables;
            public _GLUTtable[][] GLUT2GTables;
            public _GLUTtable[][] GLUT5GTables;
            public _SCPCtable[][] SCPC2GTables;
            public _SCPCtable[][] SCPC5GTables;

            /// <summary>
            /// Allocates all 2G tables for maxChanns channels and maxChains chains, with ten PLUT
            /// points and five GLUT points each, and replaces any earlier 2G arrays. Because it
            /// mutates the struct, calling it on an array element such as rawData[i] changes the
            /// stored element, while calling it on a copied local would not. SCPC entries start at
            /// a power of 0.
            /// </summary>
            public void _BinFileTable2G(int maxChanns, int maxChains, int numTables)
            {
                num2GTables = numTables;
                SCPC2GTables = new _SCPCtable[maxChanns][];
                PLUT2GTables = new _PLUTtable[maxChanns][];
                GLUT2GTables = new _GLUTtable[maxChanns][];
                
                for (int j = 0; j < maxChanns; j++)
                {
                    SCPC2GTables[j] = new _SCPCtable[maxChains];
                    PLUT2GTables[j] = new _PLUTtable[maxChains];
                    GLUT2GTables[j] = new _GLUTtable[maxChains];
                    
                    for (int k = 0; k < maxChains; k++)
                    {
                        PLUT2GTables[j][k] = new _PLUTtable(maxCLPCCalPoints);
                        GLUT2GTables[j][k] = new _GLUTtable(maxOLPCCalPoints);
                    }
                }
            }

            /// <summary>
            /// The 5G counterpart, with the same sizes and the same replacement of earlier arrays.
            /// </summary>
            public void _BinFileTable5G(int maxChanns, int maxChains, int numTables)
            {
                num5GTables = numTables;
                SCPC5GTables = new _SCPCtable[maxChanns][];
                PLUT5GTables = new _PLUTtable[maxChanns][];
                GLUT5GTables = new _GLUTtable[maxChanns][];

                for (int j = 0; j < maxChanns; j++)
                {
                    SCPC5GTables[j] = new _SCPCtable[maxChains];
                    PLUT5GTables[j] = new _PLUTtable[maxChains];
                    GLUT5GTables[j] = new _GLUTtable[maxChains];
                    for (int k = 0; k < maxChains; k++)
                    {
                        PLUT5GTables[j][k] = new _PLUTtable(maxCLPCCalPoints);
                        GLUT5GTables[j][k] = new _GLUTtable(maxOLPCCalPoints);
                    }
                }
            }
        }

        /// <summary>
        /// RENVOTIXBin2Txt stores the .bin list here and getPLUTGLUTRawData replaces it with the
        /// .txt list. rawData[i] comes from files[i], errMsg names files by this index, and
        /// genGoldenBin uses files[0] as the template for its output.
        /// </summary>
        System.IO.FileInfo[] files;
        _BinFileTable[] rawData;
        /// <summary>
        /// Number of text files read; it sizes rawData, fixPDADCTable, occurTable and every
        /// per-file loop.
        /// </summary>
        int numBinFilesTested = 0;
        /// <summary>
        /// Per-file PLUTs resampled so that point i of every file sits at the same target PDADC.
        /// </summary>
        _BinFileTable[] fixPDADCTable;
        /// <summary>
        /// The averaged result that genGoldenBin writes out.
        /// </summary>
        _BinFileTable goldenTable;
        /// <summary>
        /// Counting scratch for genGoldenBinGLUT: entry k holds the k-th distinct gain index seen
        /// for a channel, chain and point, together with its count.
        /// </summary>
        _BinFileTable[] occurTable;

        public enum WLAN_CAL_TYPE
        {
            CAL_OLPC,
            CAL_CLPC,
            CAL_SCPC
        }
        /// <summary>
        /// Set by RENVOTIXGoldenBinProcess; genGoldenBin reads it to decide which groups of lines
        /// are replaced.
        /// </summary>
        private WLAN_CAL_TYPE m_calType = WLAN_CAL_TYPE.CAL_CLPC;


        #region BinFileProcessing
        /// <summary>
        /// Converts every .bin file in binFiles_Path to a text file with the same base name in
        /// txtFiles_Path, running the named utility with the template, the input path and the
        /// output path. Files are converted in GetFiles order. The first nonzero exit code, timeout
        /// or exception makes it return false, and text files already written stay in place. The
        /// .bin list is kept in files until getPLUTGLUTRawData replaces it.
        /// </summary>
        [QTMParameter(ArgumentName = "txtFiles_Path", DefaultValue = "C:\\Talvavan\\WCN\\ProdTests\\CLPC\\binFile\\txt\\", NumberOfElements = 1, Description = "bin2txt converted text file path")]
        [QTMTest]
        [QTMParameter(ArgumentName = "eepromUtil_Path", DefaultValue = "C:\\Talvavan\\WCN\\ProdTests\\CLPC\\eepromUtil\\", NumberOfElements = 1, Description = "eeprom utility program path")]
        [QTMParameter(ArgumentName = "bin2txtAppName", DefaultValue = "EepromUtilBin2Txt_ar6320", NumberOfElements = 1, Description = "eeprom utility bin to txt convert program name")]
        [QTMParameter(ArgumentName = "eepromTemplate", DefaultValue = "eeprom_ar6320_1.tpl", NumberOfElements = 1, Description = "eeprom utility program template")]
        [QTMParameter(ArgumentName = "binFiles_Path", DefaultValue = "C:\\Talvavan\\WCN\\ProdTests\\CLPC\\binFile\\", NumberOfElements = 1, Description = "50-100 DUT's tested bin file path")]
        public bool RENVOTIXBin2Txt(string eepromUtil_Path, string bin2txtAppName,string eepromTemplate, string binFiles_Path, string txtFiles_Path)
        {
            try
            {
                // Each folder gets a trailing backslash because all paths below are built by plain
                // concatenation.
                if (eepromUtil_Path.EndsWith("\\") == false)
                    eepromUtil_Path = eepromUtil_Path + "\\";
                if (binFiles_Path.EndsWith("\\") == false)
                    binFiles_Path = binFiles_Path + "\\";
                if (txtFiles_Path.EndsWith("\\") == false)
                    txtFiles_Path = txtFiles_Path + "\\";

                // Only the tool folder and the input folder must already exist; the output folder
                // is created below.
                if (Directory.Exists(eepromUtil_Path) != true)
                    throw new Exception("Missing eepromUtility applications at " + eepromUtil_Path);
                if (Directory.Exists(binFiles_Path) != true)
                    throw new Exception("Missing 50~100 DUT's raw bin files at " + binFiles_Path);

                // Creates the output folder, including missing parents; an existing folder is left
                // as it is.
                Directory.CreateDirectory(txtFiles_Path);

                DirectoryInfo binInfo = new DirectoryInfo(binFiles_Path);
                files = binInfo.GetFiles("*.bin");

                int numBinFiles = files.Length;
                // An input folder without .bin files is an error here rather than a successful run
                // with nothing to do.
                if (numBinFiles == 0)
                {
                    throw new Exception("no .bin file at " + binFiles_Path);
                }

                string eepromUtil_App = eepromUtil_Path + bin2txtAppName;
                // The tool name is tried as given and then with .exe appended, so either form
                // works.
                if (File.Exists(eepromUtil_App) != true)
                {
                    eepromUtil_App = eepromUtil_App + ".exe";
                    if (File.Exists(eepromUtil_App) != true)
                        throw new Exception("missing bin2txt tool at " + eepromUtil_App);

                }
                string eepromBin2Txt_tplFile = eepromUtil_Path + eepromTemplate;
                // The template is found the same way, trying the name as given and then with .tpl
                // appended.
                if (File.Exists(eepromBin2Txt_tplFile) != true)
                {
                    eepromBin2Txt_tplFile = eepromBin2Txt_tplFile + ".tpl";
                    if (File.Exists(eepromBin2Txt_tplFile) != true)
                        throw new Exception("missing tplFile at " + eepromBin2Txt_tplFile);
                }

                // One start-info object is reused for every file; only Arguments change per file.
                // UseShellExecute must be false for CreateNoWindow to take effect.
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.CreateNoWindow = true;
                startInfo.UseShellExecute = false;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.FileName = eepromUtil_App;

                Process exeProcess;
                for (int i = 0; i < numBinFiles; i++)
                {
                    // The output name is the part before the first dot, so "dut07.run2.bin"
                    // becomes "dut07.txt". Two inputs sharing that prefix write the same text
                    // file, the later one overwriting the earlier.
                    string[] words = files[i].Name.Split('.');
                    // Each path is quoted so folders with spaces reach the tool as single
                    // arguments.
                    startInfo.Arguments = "\"" + eepromBin2Txt_tplFile + "\" \"" + files[i].FullName + "\" \"" + txtFiles_Path + words[0] + ".txt\"";
                    DebugMessage.Write("RENVOTIXBin2Txt", "file" + i + ": " + files[i].FullName);
                    exeProcess = Process.Start(startInfo);
                    // Each conversion gets up to 60 seconds; a timeout or a nonzero exit code
                    // stops the batch at that file.
                    if (exeProcess.WaitForExit(60000) == true)
                    {
                        int exeProcExitCode = exeProcess.ExitCode;
                        if (exeProcExitCode != 0)
                        {
                            DebugMessage.Write("ERROR", "Bin2Txt convert run error " + files[i].Name + " exitCode:" + exeProcExitCode);
                            return false;
                        }
                    }
                    else
                    {
                        DebugMessage.Write("ERROR", "RENVOTIXBin2Txt(): fail to finish in 60sec. " + files[i].Name);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Missing folders, tool or template arrive here as exceptions and become a false
                // result.
                DebugMessage.Write("ERROR", "RENVOTIXBin2Txt(): " + ex.Message);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Parses every .txt file in binTxtPath into rawData line by line, choosing the action from
        /// the first space-separated token. A calFreqPier line allocates that band's tables and
        /// sets its channel count, so it must come before the band's other lines; lines for channel
        /// indices at or beyond that count are skipped. Every file must list at least as many
        /// channels as files[0]. Any malformed line ends the whole read with false and logs the
        /// current line.
        /// </summary>
        private bool getPLUTGLUTRawData(string binTxtPath)
        {
            // Declared outside the try so the catch can log the line being parsed when an error
            // occurs.
            string line = "";
            string chList1 = "";
            // Keep the channel lines of files[0] for the mismatch message raised when a later file
            // lists fewer channels.
            string chList1_raw = "";
            string chList2_raw = "";

            int chainIndx = 0;
            int calPointIndx = 0;
            // Holds the channel index parsed from a key; chainIndx keeps its last value from one
            // line to the next.
            int calBand = 0;


            try
            {
                System.IO.DirectoryInfo txtInfo = new DirectoryInfo(binTxtPath);
                // This replaces the list of .bin files stored by RENVOTIXBin2Txt. genGoldenBin
                // later uses files[0] from this text list.
                files = txtInfo.GetFiles("*.txt");

                // Files are processed in GetFiles order, so file 0, which sets the channel counts
                // and later serves as the output template, is whichever text file that call lists
                // first.
                numBinFilesTested = files.Length;
                rawData = new _BinFileTable[numBinFilesTested];
                List<string[]>[] fileRawDataTable = new List<string[]>[numBinFilesTested];

                for (int fileIndex = 0; fileIndex < numBinFilesTested; fileIndex++)
                {
                    fileRawDataTable[fileIndex] = new List<string[]>();
                    rawData[fileIndex] = new _BinFileTable();
                    System.IO.StreamReader file = new System.IO.StreamReader(files[fileIndex].FullName);
                    DebugMessage.Write("binFile", "file" + fileIndex + ": " + files[fileIndex].FullName);

                    while ((line = file.ReadLine()) != null)
                    {
                        // Splitting on a single space turns doubled or trailing spaces into empty
                        // items, which the channel-list check below treats specially.
                        string[] inputItems = line.Split(' ');
                        int numChFilled = 0;
                        // A fresh mismatch message is started for every line, whether or not it is
                        // used.
                        chList1 = "\nThe following 2 DUTs are not tested at same channel list!\n";
                        chList1 = chList1 + line + " in file:" + files[fileIndex].FullName + "\n";
                        // The _ext channel lines are tested first because they also contain the
                        // plain calFreqPier2G or calFreqPier5G text and would otherwise match the
                        // next branch.
                        if (inputItems[0].Length <= 0 || inputItems[0].Contains("calFreqPier2G_ext") || inputItems[0].Contains("calFreqPier5G_ext"))
                            continue;
                        else if (inputItems[0].Contains("calFreqPier2G") || inputItems[0].Contains("calFreqPier5G"))
                        {
                            if (fileIndex == 0 && inputItems[0].Contains("calFreqPier2G"))
                                chList1_raw = line;
                            if (fileIndex == 0 && inputItems[0].Contains("calFreqPier5G"))
                                chList2_raw = line;

                            // Counts channel numbers until the first "255"; for "calFreqPier2G 1 6
                            // 11 255 255" the count is 3. An empty item is accepted only from
                            // position 15 on for 2G (33 for 5G), so a doubled or trailing space
                            // before that position throws.
                            for (int j = 1; j < inputItems.Length; j++)
                            {
                                if (inputItems[j].Length > 0)
                                {
                                    if (inputItems[j] != "255")
                                        numChFilled++;
                                    else
                                        break;
                                }
                                else
                                {
                                    if ((inputItems[0].Contains("calFreqPier2G") && j >= (max2GCALChannels + 1)) ||
                                        (inputItems[0].Contains("calFreqPier5G") && j >= (max5GCALChannels + 1)))
                                        break;
                                    else
                                        throw new Exception("Invalid Input line!" + inputItems + " in file:" + files[fileIndex].FullName);
                                }
                            }
                            if (rawData[fileIndex].num2GTables > max2GCALChannels | rawData[fileIndex].num5GTables > max5GCALChannels)
                            {
                                throw new Exception("Invalid Input line!" + inputItems + " in file:" + files[fileIndex].FullName + " channel number more than max defined.");
                            }
                            if (inputItems[0].Contains("calFreqPier2G"))
                            {
                                // Allocation uses the count just found, so a second calFreqPier
                                // line for the same band would replace that band's tables. A file
                                // listing fewer channels than files[0] throws with both lines in
                                // the message; more channels are accepted. For file 0 the
                                // comparison is with itself.
                                rawData[fileIndex]._BinFileTable2G(numChFilled, maxChains, numChFilled);
                                if (rawData[fileIndex].num2GTables < rawData[0].num2GTables)
                                {
                                    chList1 = chList1 + chList1_raw + " in file:" + files[0].FullName;
                                    throw new Exception(chList1);
                                }

                            }
                            else
                            {
                                rawData[fileIndex]._BinFileTable5G(numChFilled, maxChains, numChFilled);
                                if (rawData[fileIndex].num5GTables < rawData[0].num5GTables)
                                {
                                    chList1 = chList1 + chList2_raw + " in file:" + files[0].FullName;
                                    throw new Exception(chList1);
                                }
                            }
                            // The same channel number goes to every chain of both PLUT and GLUT;
                            // item 0 is the key, so channel i comes from item i + 1.
                            for (chainIndx = 0; chainIndx < maxChains; chainIndx++)
                            {
                                for (int i = 0; i < numChFilled; i++)
                                {
                                    if (inputItems[0].Contains("calFreqPier2G"))
                                    {
                                        //2GBand
                                        rawData[fileIndex].PLUT2GTables[i][chainIndx].chann = Convert.ToUInt32(inputItems[i + 1]);
                                        rawData[fileIndex].GLUT2GTables[i][chainIndx].chann = Convert.ToUInt32(inputItems[i + 1]);
                                    }
                                    else
                                    {
                                        //5GBand
                                        rawData[fileIndex].PLUT5GTables[i][chainIndx].chann = Convert.ToUInt32(inputItems[i + 1]);
                                        rawData[fileIndex].GLUT5GTables[i][chainIndx].chann = Convert.ToUInt32(inputItems[i + 1]);
                                    }
                                }
                            }
                        }
                        else if (inputItems[0].Contains("paSet_txgainIdx"))//new GLUT
                        {
                            // The key fields, split on '_', are the point letter, the band (G for
                            // 2G, A for 5G), the channel index and the chain.
                            // "paSet_txgainIdx_B_G_2_1 pasetting:0x3 txgainIdx:0x1a" gives point 1
                            // of 2G channel 2, chain 1, with paSetting 3 and gainIdx 26. The next
                            // line must hold its meas_pwr value.
                            if (inputItems.Length < 3)
                                throw new Exception("Invalid Input line!" + inputItems + " in file:" + files[fileIndex].FullName);
                            var words = inputItems[0].Split('_');

                            if (words.Length >= 6 && words[1].Length > 0 && words[2].Length > 0 &&
                                words[3].Length > 0 && words[4].Length > 0)
                            {
                                //words[2] == "A/B/C/D/E", calibration powerPoint
                                //words[4] == channel
                                //words[5] == chainIndx
                                calBand = Convert.ToInt32(words[4]);
                                // The chain is not range-checked here; a value of 4 or more makes
                                // the array write throw, which ends the read.
                                chainIndx = Convert.ToInt32(words[5]);
                                calPointIndx = 0;
                                if (words[2].Equals("A")) calPointIndx = 0; //A/B/C/D/E index converted to 0~4
                                else if (words[2].Equals("B")) calPointIndx = 1;
                                else if (words[2].Equals("C")) calPointIndx = 2;
                                else if (words[2].Equals("D")) calPointIndx = 3;
                                else if (words[2].Equals("E")) calPointIndx = 4;
                                else throw new Exception("Invalid Input line!" + inputItems + " in file:" + files[fileIndex].FullName);

                                string[] tempSplitter = { ":0x" }; //"0x" causes problem because "0x" can contains valid hex, x is included just to make sure the correct string is spliited
                                // Splitting "pasetting:0x3" on ":0x" gives "pasetting" and "3",
                                // and item 1 is then read as hex.
                                string[] items = inputItems[1].Split(tempSplitter, StringSplitOptions.None);
                                string[] items1 = inputItems[2].Split(tempSplitter, StringSplitOptions.None);

                                if (items.Length < 2 || items1.Length < 2)
                                    throw new Exception("Invalid Input line!" + inputItems + " in file:" + files[fileIndex].FullName);
                                if (words[3].Equals("G"))
                                {
                                    // This continue skips both the store and the read of the
                                    // paired meas_pwr line. That line is then met by the outer
                                    // loop, where its key matches no branch, so it is ignored.
                                    if (calBand >= rawData[fileIndex].num2GTables)
                                        continue;
                                    rawData[fileIndex].GLUT2GTables[calBand][chainIndx].paSetting[calPointIndx] = Convert.ToUInt32(items[1], 16);
                                    rawData[fileIndex].GLUT2GTables[calBand][chainIndx].gainIdx[calPointIndx] = Convert.ToUInt32(items1[1], 16);

                                }
                                else if (words[3].Equals("A"))
                                {
                                    if (calBand >= rawData[fileIndex].num5GTables)
                                        continue;
                                    rawData[fileIndex].GLUT5GTables[calBand][chainIndx].paSetting[calPointIndx] = Convert.ToUInt32(items[1], 16);
                                    rawData[fileIndex].GLUT5GTables[calBand][chainIndx].gainIdx[calPointIndx] = Convert.ToUInt32(items1[1], 16);
                                }
                                else
                                    throw new Exception("Invalid Input line!" + inputItems + " in file:" + files[fileIndex].FullName);
                                //next line of PApower 
                                if ((line = file.ReadLine()) == null)// if file end returns null
                                    throw new Exception("Invalid Input line after!" + inputItems + " in file:" + files[fileIndex].FullName);

                                // The paired line's value is read as a decimal integer and stored
                                // at the same point, band, channel and chain as the gain line
                                // above it.
                                string[] inputItems1 = line.Split(' ');
                                if (inputItems1[0].Length < 2 || !inputItems1[0].Contains("meas_pwr"))
                                    throw new Exception("Invalid Input meas_pwr line!" + inputItems1 + " in file:" + files[fileIndex].FullName);
                                if (words[3].Equals("G"))
                                {
                                    rawData[fileIndex].GLUT2GTables[calBand][chainIndx].pwrT8[calPointIndx] = Convert.ToInt32(inputItems1[1]);

                                }
                                else if (words[3].Equals("A"))
                                {
                                    rawData[fileIndex].GLUT5GTables[calBand][chainIndx].pwrT8[calPointIndx] = Convert.ToInt32(inputItems1[1]);
                                }

                            }
                            else
                                throw new Exception("Invalid Input line!" + inputItems + " in file:" + files[fileIndex].FullName);
                        }
                        else if (inputItems[0].Contains("dacGain"))
                        {
                            // The key fields are the band, the channel index and the chain, as in
                            // "dacGain_G_0_1 5"; the one value is copied into all five point
                            // slots. An unknown band letter stores nothing and does not throw.
                            if (inputItems.Length < 2)
                                throw new Exception("Invalid Input line!" + inputItems + " in file:" + files[fileIndex].FullName);
                            var words1 = inputItems[0].Split('_');

                            if (words1.Length >= 4 && words1[1].Length > 0 && words1[2].Length > 0 && words1[3].Length > 0)
                            {
                                calBand = Convert.ToInt32(words1[2]);
                                chainIndx = Convert.ToInt32(words1[3]);

                                for (int i = 0; i < 5; i++)
                                {
                                    if (words1[1].Equals("G"))
                                    {
                                        if (calBand >= rawData[fileIndex].num2GTables)
                                            continue;
                                        rawData[fileIndex].GLUT2GTables[calBand][chainIndx].dacGain[i] = Convert.ToInt32(inputItems[1]);
                                    }
                                    else if (words1[1].Equals("A"))
                                    {
                                        if (calBand >= rawData[fileIndex].num5GTables)
                                            continue;
                                        rawData[fileIndex].GLUT5GTables[calBand][chainIndx].dacGain[i] = Convert.ToInt32(inputItems[1]);
                                    }
                                }
                            }
                        }
                        else if (inputItems[0].Contains("thermCalVal"))
                        {
                            // Values are placed by position: the i-th value after the key goes to
                            // chain i of the channel given by the key's third field.
                            // "thermCalVal_G_0_0 120 118" stores 120 for chain 0 and 118 for chain
                            // 1 of 2G channel 0. More than four values make the write throw.
                            if (inputItems.Length < 3)
                                throw new Exception("Invalid Input line!" + inputItems + " in file:" + files[fileIndex].FullName);

                            int numChFilled1 = 0;
                            for (int j = 1; j < inputItems.Length; j++)
                            {
                                if (inputItems[j].Length > 0)
                                    numChFilled1++;
                            }

                            var words1 = inputItems[0].Split('_');

                            if (words1.Length >= 4 && words1[1].Length > 0 && words1[2].Length > 0 && words1[3].Length > 0)
                            {
                                calBand = Convert.ToInt32(words1[2]);
                                chainIndx = Convert.ToInt32(words1[3]);

                                if (words1[1].Equals("G"))
                                {
                                    if (calBand >= rawData[fileIndex].num2GTables)
                                        continue;
                                    for (int i = 0; i < numChFilled1; i++)
                                    {
                                        rawData[fileIndex].GLUT2GTables[calBand][i].thermCal = Convert.ToUInt32(inputItems[i + 1]);

                                    }
                                }
                                else if (words1[1].Equals("A"))
                                {
                                    if (calBand >= rawData[fileIndex].num5GTables)
                                        continue;
                                    for (int i = 0; i < numChFilled1; i++)
                                    {
                                        rawData[fileIndex].GLUT5GTables[calBand][i].thermCal = Convert.ToUInt32(inputItems[i + 1]);
                                    }
                                }
                            }
                        }
                        else if (inputItems[0].Contains("fullpdadc_read"))
                        {
                            // The key fields are the point index, the band, the channel index and
                            // the chain. "fullpdadc_read_3_A_5_0 92" stores PDADC 92 at point 3 of
                            // 5G channel 5, chain 0. The next line must be the matching
                            // fullmeas_pwr value.
                            if (inputItems.Length < 2)
                                throw new Exception("Invalid Input line!" + inputItems + " in file:" + files[fileIndex].FullName);
                            var words1 = inputItems[0].Split('_');
                            if (words1.Length >= 6 && words1[2].Length > 0 && words1[3].Length > 0 && words1[4].Length > 0 && words1[5].Length > 0)
                            {
                                int PDADCPointIndx = Convert.ToInt32(words1[2]);
                                // The point count grows before the channel check below, so points
                                // on skipped channels still count. A point index of 10 or more
                                // makes the PDADC write throw.
                                if (totalCLPCCalPoints < (PDADCPointIndx + 1))
                                {
                                    totalCLPCCalPoints = (PDADCPointIndx + 1);
                                }
                                calBand = Convert.ToInt32(words1[4]);
                                chainIndx = Convert.ToInt32(words1[5]);
                                if (words1[3].Equals("G"))
                                {
                                    // As with the gain lines, the skip leaves the fullmeas_pwr
                                    // line to the outer loop, where no branch matches it.
                                    if (calBand >= rawData[fileIndex].num2GTables)
                                        continue;

                                    rawData[fileIndex].PLUT2GTables[calBand][chainIndx].PDADC[PDADCPointIndx] = Convert.ToUInt32(inputItems[1]);
                                }
                                else if (words1[3].Equals("A"))
                                {
                                    if (calBand >= rawData[fileIndex].num5GTables)
                                        continue;
                                    rawData[fileIndex].PLUT5GTables[calBand][chainIndx].PDADC[PDADCPointIndx] = Convert.ToUInt32(inputItems[1]);
                                }
                                //next line of PApower 
                                if ((line = file.ReadLine()) == null)// if file end returns null
                                    throw new Exception("Invalid Input line after!" + inputItems + " in file:" + files[fileIndex].FullName);

                                string[] inputItems1 = line.Split(' ');
                                if (inputItems1[0].Length < 2 || !inputItems1[0].Contains("fullmeas_pwr"))
                                    throw new Exception("Invalid Input fullmeas_pwr line!" + inputItems1 + " in file:" + files[fileIndex].FullName);
                                if (words1[3].Equals("G"))
                                {
                                    rawData[fileIndex].PLUT2GTables[calBand][chainIndx].pwrT8[PDADCPointIndx] = Convert.ToInt32(inputItems1[1]);

                                }
                                else if (words1[3].Equals("A"))
                                {
                                    rawData[fileIndex].PLUT5GTables[calBand][chainIndx].pwrT8[PDADCPointIndx] = Convert.ToInt32(inputItems1[1]);
                                }
                            }
                        }
                        else if (inputItems[0].Contains("PsatPwr2G") || inputItems[0].Contains("PsatPwr5G"))
                        {
                            // The number of values read is files[0]'s channel count for the band,
                            // and the line must hold at least that many items after the key. Later
                            // files have at least as many channels, so every write stays inside
                            // their tables.
                            if (inputItems[0].Contains("PsatPwr2G"))
                            {
                                calBand = rawData[0].num2GTables;
                                if (inputItems.Length < (rawData[0].num2GTables + 1))
                                    throw new Exception("Invalid Input line!" + inputItems + " in file:" + files[0].FullName + " not enough items");
                            }
                            if (inputItems[0].Contains("PsatPwr5G"))
                            {
                                calBand = rawData[0].num5GTables;
                                if (inputItems.Length < (rawData[0].num5GTables + 1))
                                    throw new Exception("Invalid Input line!" + inputItems + " in file:" + files[0].FullName + " not enough items");
                            }
                            // Only CH0 or CH1 in the key sets the chain; any other key keeps the
                            // chain left by an earlier line.
                            if (inputItems[0].Contains("CH0"))
                                chainIndx = 0;
                            else if (inputItems[0].Contains("CH1"))
                                chainIndx = 1;

                            if (chainIndx < 0 || chainIndx > 3)
                            {
                                throw new Exception("Invalid Input line!" + inputItems + " in file:" + files[fileIndex].FullName + " chain information not correct!");
                            }

                            for (int i = 0; i < calBand; i++)
                            {
                                if (inputItems[0].Contains("PsatPwr2G"))
                                {
                                    rawData[fileIndex].SCPC2GTables[i][chainIndx].pwrT8 = Convert.ToInt32(inputItems[i + 1]);
                                }
                                else
                                {
                                    rawData[fileIndex].SCPC5GTables[i][chainIndx].pwrT8 = Convert.ToInt32(inputItems[i + 1]);
                                }

                            }

                        }
                        else if (inputItems[0].Contains("tpc_flag"))
                        {
                            // The value is read as hex and reformatted with at least two uppercase
                            // digits. A low digit of '3' marks 2G as xpdet, and a high digit of
                            // '3' marks 5G; for 31 in hex only isXpdet5G is set. A flag set by any
                            // file stays set.
                            string temp1 = Convert.ToInt32(inputItems[1], 16).ToString("X2");
                            if (temp1[1] == '3')
                            {
                                isXpdet2G = true;
                            }
                            if (temp1[0] == '3')
                            {
                                isXpdet5G = true;
                            }

                        }
                    }

                    file.Close();
                }
            }
            catch (Exception e)
            {
                DebugMessage.Write("ERROR", "getPLUTGLUTRawData():  at line: " + line + e.Message);
                return false;
            }
            return true;

        }

        /// <summary>
        /// Estimates the power at a target PDADC by linear interpolation of power against log10 of
        /// PDADC through two measured points; targets outside the pair are extrapolated along the
        /// same line. For points (29, 40) and (46, 56) and target 36 the fraction is (1.5563 -
        /// 1.4624) / (1.6628 - 1.4624), about 0.469, giving about 47.5. Errors return -999, which
        /// callers store like any other power.
        /// </summary>
        private double pdadcVspwrInterpolate(double pwr0, double pwr1, double PDADC0, double PDADC1, double PDADC)
        {
            double rsltDBM = 0;
            // A zero PDADC has no logarithm, so any zero input returns -999 at once.
            if ((PDADC0 == 0) || (PDADC1 == 0) || (PDADC == 0))
            {
                DebugMessage.Write("ERROR", "pdadcVspwrInterpolate(): PDADC can't be zeor ! PDADC0=" + PDADC0 + ", PDADC1=" + PDADC1 + ", PDADC=" + PDADC);
                return -999;
            }
            PDADC0 = Math.Log10(PDADC0);
            PDADC1 = Math.Log10(PDADC1);
            PDADC = Math.Log10(PDADC);
            // Equal PDADCs leave no slope to interpolate along.
            if (PDADC0 == PDADC1)
            {
                DebugMessage.Write("ERROR", "pdadcVspwrInterpolate(): invalid PDADC read in value, PDADC0/PDADC1 are equal\n" + PDADC0);
                return -999;
            }
            else
            {
                rsltDBM = pwr0 + ((pwr1 - pwr0) * (PDADC - PDADC0) / (PDADC1 - PDADC0));
            }

            // Either xpdet flag caps the result at 208, whichever band is being processed.
            if (isXpdet2G || isXpdet5G)
            {
                if (rsltDBM > 208)
                    rsltDBM = 208;
            }
            return rsltDBM;
        }

        /// <summary>
        /// Direction of the table under work, set for each point from its first two raw PDADCs;
        /// genFixPDADCPLUT uses it to orient the targets and to flip the sign of the differences.
        /// </summary>
        bool distCLPCAscend = true;
        /// <summary>
        /// Writes a warning naming the file, the target PDADC and two points, formatted as their
        /// fullpdadc_read keys with their PDADC values. iBand 0 means 2G and any other value means
        /// 5G. It only logs and does not change the caller's choices.
        /// </summary>
        private void errMsg(int fileIndex, int iChann, int iChain, int i0, int i1, int iBand, UInt32 PDADCconstance)
        {
            string msg = "";
            msg = files[fileIndex].FullName + "\nSearching for PDADCconstance:" + PDADCconstance + "\nThe following 2 cal point's PDADC are not in ascending order:";
            if (iBand == 0)
            {
                msg = msg + "\ni0: fullpdadc_read_" + i0 + "_G_" + iChann + "_" + iChain + " " + rawData[fileIndex].PLUT2GTables[iChann][iChain].PDADC[i0];
                msg = msg + "\ni1: fullpdadc_read_" + i1 + "_G_" + iChann + "_" + iChain + " " + rawData[fileIndex].PLUT2GTables[iChann][iChain].PDADC[i1];                
            }
            else
            {
                msg = msg + "\ni0: fullpdadc_read_" + i0 + "_A_" + iChann + "_" + iChain + " " + rawData[fileIndex].PLUT5GTables[iChann][iChain].PDADC[i0];
                msg = msg + "\ni1: fullpdadc_read_" + i1 + "_A_" + iChann + "_" + iChain + " " + rawData[fileIndex].PLUT5GTables[iChann][iChain].PDADC[i1];                
            }
            DebugMessage.Write("warning", msg);
        }

        /// <summary>
        /// Builds fixPDADCTable. For every file, chain, band and channel it finds the power at each
        /// target PDADC in PDADCs2G or PDADCs5G, so all devices are compared at the same PDADC
        /// values. It relies on rawData, totalCLPCCalPoints and the PDADC arrays having already
        /// been set up by RENVOTIXGoldenBinProcess.
        /// </summary>
        private bool genFixPDADCPLUT()
        {
            //interpolates every DUT's PLUT onto the fixed PDADC cal points

            int indx = 0;
            int chainIndx = 0;
            int bandIndx = 0;
            int fileIndex = 0;
            int temp2 = 0;

            try
            {
                // Channel counts come from file 0 for every file; each later file has at least as
                // many, so these indices stay inside its tables.
                int numChannels2G = rawData[0].num2GTables;
                int numChannels5G = rawData[0].num5GTables;
                int numChannels = numChannels2G;

                fixPDADCTable = new _BinFileTable[numBinFilesTested];

                for (fileIndex = 0; fileIndex < numBinFilesTested; fileIndex++)
                {
                    // The allocation methods run on the array elements themselves, so the new
                    // arrays stay in fixPDADCTable.
                    fixPDADCTable[fileIndex]._BinFileTable2G(numChannels2G, maxChains, numChannels2G);
                    fixPDADCTable[fileIndex]._BinFileTable5G(numChannels5G, maxChains, numChannels5G);
                    fixPDADCTable[fileIndex].num2GTables = numChannels2G;
                    fixPDADCTable[fileIndex].num5GTables = numChannels5G;
                }

                int closest0Diff = 0;
                int closest1Diff = 0;
                int nextDiff = 0;
                int iClosest0, iClosest1;
                double rsltPwr = 0;
                double pwr0, pwr1;
                bool usePDADC = false;
                UInt32 PDADCconstance;

                for (fileIndex = 0; fileIndex < numBinFilesTested; fileIndex++)
                {
                    for (chainIndx = 0; chainIndx < maxChains; chainIndx++)
                    {
                        for (bandIndx = 0; bandIndx < 2; bandIndx++)
                        {
                            if (bandIndx == 0)
                                numChannels = numChannels2G;
                            else
                                numChannels = numChannels5G;

                            for (int j = 0; j < numChannels; j++)
                            {
                                if (bandIndx == 0)
                                {//2G
                                    fixPDADCTable[fileIndex].PLUT2GTables[j][chainIndx].chann = rawData[fileIndex].PLUT2GTables[j][chainIndx].chann;
                                    // A table whose first two PDADCs are both 0 was not filled by
                                    // the file and is skipped. Its fixed entries keep PDADC 0 and
                                    // power 0, and those zeros still enter the averages in
                                    // genGoldenBinPLUT.
                                    if (rawData[fileIndex].PLUT2GTables[j][chainIndx].PDADC[0] == rawData[fileIndex].PLUT2GTables[j][chainIndx].PDADC[1] &&
                                        rawData[fileIndex].PLUT2GTables[j][chainIndx].PDADC[0] == 0)
                                        continue;
                                }
                                else
                                {//5G
                                    fixPDADCTable[fileIndex].PLUT5GTables[j][chainIndx].chann = rawData[fileIndex].PLUT5GTables[j][chainIndx].chann;
                                    if (rawData[fileIndex].PLUT5GTables[j][chainIndx].PDADC[0] == rawData[fileIndex].PLUT5GTables[j][chainIndx].PDADC[1] &&
                                    rawData[fileIndex].PLUT5GTables[j][chainIndx].PDADC[0] == 0)
                                        continue;
                                }

                                // This copy of the struct shares its PDADC and pwrT8 arrays with
                                // rawData, so reads here see the parsed values.
                                _PLUTtable rawTable = (bandIndx == 0) ? rawData[fileIndex].PLUT2GTables[j][chainIndx] : rawData[fileIndex].PLUT5GTables[j][chainIndx];

                                for (indx = 0; indx < totalCLPCCalPoints; indx++)
                                {
                                    usePDADC = true;
                                    iClosest0 = 0;
                                    iClosest1 = 1;
                                    // Each target starts bracketed by points 0 and 1; the
                                    // differences become raw PDADC minus target just below.
                                    closest0Diff = (int)rawTable.PDADC[0];
                                    closest1Diff = (int)rawTable.PDADC[1];

                                    // The table counts as ascending when point 1 is not below
                                    // point 0, and the shared target array is reversed in place to
                                    // run the same way. Because the arrays are fields, their final
                                    // order follows the last table processed, and genGoldenBinPLUT
                                    // and genGoldenBin read them in that order.
                                    distCLPCAscend = closest1Diff >= closest0Diff;
                                    if (bandIndx == 0)
                                    {
                                        if ((distCLPCAscend && PDADCs2G[1] < PDADCs2G[0]) || (!distCLPCAscend && PDADCs2G[0] < PDADCs2G[1]))
                                            Array.Reverse(PDADCs2G);
                                        PDADCconstance = PDADCs2G[indx];
                                    }
                                    else
                                    {
                                        if ((distCLPCAscend && PDADCs5G[1] < PDADCs5G[0]) || (!distCLPCAscend && PDADCs5G[0] < PDADCs5G[1]))
                                            Array.Reverse(PDADCs5G);
                                        PDADCconstance = PDADCs5G[indx];
                                    }
                                    closest0Diff -= (int)PDADCconstance;
                                    closest1Diff -= (int)PDADCconstance;

                                    // For a descending table both differences are negated, so a
                                    // positive difference always means the raw point lies past the
                                    // target in the table's direction. In an ascending table with
                                    // points 30 and 40 and target 36 the differences are -6 and 4.
                                    if (distCLPCAscend == false)
                                    {
                                        closest1Diff = -closest1Diff;
                                        closest0Diff = -closest0Diff;
                                    }

                                    // A point that equals the target supplies its power directly,
                                    // and both indices point at it.
                                    if (closest0Diff == 0)
                                    {
                                        rsltPwr = rawTable.pwrT8[iClosest0];
                                        iClosest1 = iClosest0;
                                        usePDADC = false;
                                    }
                                    else if (closest1Diff == 0)
                                    {
                                        rsltPwr = rawTable.pwrT8[iClosest1];
                                        iClosest0 = iClosest1;
                                        usePDADC = false;
                                    }
                                    else if (closest0Diff > 0 && closest1Diff > 0)
                                    {
                                        usePDADC = true;
                                        if (Math.Abs(closest0Diff) > Math.Abs(closest1Diff))
                                        {
                                            errMsg(fileIndex, j, chainIndx, iClosest0, iClosest1, bandIndx, PDADCconstance);
                                        }
                                        else if (closest0Diff == closest1Diff)
                                        {
                                            errMsg(fileIndex, j, chainIndx, iClosest0, iClosest1, bandIndx, PDADCconstance);

                                            for (temp2 = 2; temp2 < totalCLPCCalPoints; temp2++)
                                            {
                                                closest1Diff = (int)(rawTable.PDADC[2] - PDADCconstance);

                                                iClosest0 = iClosest1;
                                                iClosest1 = temp2;

                                                if (Math.Abs(closest0Diff) < Math.Abs(closest1Diff))
                                                    break;

                                                if (Math.Abs(closest0Diff) > Math.Abs(closest1Diff))
                                                {
                                                    errMsg(fileIndex, j, chainIndx, iClosest1, temp2, bandIndx, PDADCconstance);
                                                    break;
                                                }
                                                if (Math.Abs(closest0Diff) == Math.Abs(closest1Diff))
                                                {
                                                    errMsg(fileIndex, j, chainIndx, iClosest1, temp2, bandIndx, PDADCconstance);
                                                }
                                            }
                                        }
                                    }
                                    else if (closest0Diff > 0 && closest1Diff < 0)
                                    {
                                        errMsg(fileIndex, j, chainIndx, iClosest0, iClosest1, bandIndx, PDADCconstance);
                                        usePDADC = true;
                                    }
                                    else if (closest0Diff < 0 && closest1Diff > 0)
                                    {
                                        usePDADC = true;
                                    }
                                    else if (closest0Diff < 0 && closest1Diff < 0)
                                    {
                                        if (Math.Abs(closest0Diff) < Math.Abs(closest1Diff))
                                        {
                                            errMsg(fileIndex, j, chainIndx, iClosest0, iClosest1, bandIndx, PDADCconstance);
                                        }
                                        usePDADC = true;
                                        for (temp2 = 2; temp2 < totalCLPCCalPoints; temp2++)
                                        {
                                            if (rawTable.PDADC[temp2] == 0)
                                                break;
                                            nextDiff = (int)(rawTable.PDADC[temp2] - PDADCconstance);

                                            if (distCLPCAscend == false)
                                                nextDiff = -nextDiff;

                                            if (nextDiff == 0)
                                            {
                                                rsltPwr = rawTable.pwrT8[temp2];
                                                iClosest0 = temp2;
                                                iClosest1 = temp2;
                                                usePDADC = false;
                                                break;
                                            }
                                            if (nextDiff > 0)
                                            {
                                                iClosest0 = iClosest1;
                                                closest0Diff = closest1Diff;
                                                iClosest1 = temp2;
                                                closest1Diff = nextDiff;
                                                break;
                                            }
                                            if (nextDiff < 0)
                                            {
                                                if (Math.Abs(nextDiff) > Math.Abs(closest1Diff))
                                                {
                                                    errMsg(fileIndex, j, chainIndx, iClosest1, temp2, bandIndx, PDADCconstance);
                                                }
                                                else if (Math.Abs(nextDiff) < Math.Abs(closest1Diff))
                                                {
                                                    iClosest0 = iClosest1;
                                                    closest0Diff = closest1Diff;
                                                    iClosest1 = temp2;
                                                    closest1Diff = nextDiff;
                                                }
                                                else if (Math.Abs(nextDiff) == Math.Abs(closest1Diff))
                                                {
                                                    errMsg(fileIndex, j, chainIndx, iClosest1, temp2, bandIndx, PDADCconstance);

                                                    // On a tie in distance the later point is taken only
                                                    // when it lies more than three points before the end
                                                    // and its power is not lower.
                                                    if (temp2 < (totalCLPCCalPoints - 3) && rawTable.pwrT8[iClosest1] <= rawTable.pwrT8[temp2])
                                                    {
                                                        iClosest1 = temp2;
                                                        closest1Diff = nextDiff;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Powers above 208 are treated as wrapped negatives by
                                    // subtracting 256, so a stored 250 becomes -6 before
                                    // interpolation; a directly picked power gets the same
                                    // treatment below.
                                    if (usePDADC)
                                    {
                                        if (rawTable.pwrT8[iClosest0] > 208)
                                            pwr0 = rawTable.pwrT8[iClosest0] - 256;
                                        else
                                            pwr0 = rawTable.pwrT8[iClosest0];
                                        if (rawTable.pwrT8[iClosest1] > 208)
                                            pwr1 = rawTable.pwrT8[iClosest1] - 256;
                                        else
                                            pwr1 = rawTable.pwrT8[iClosest1];

                                        rsltPwr = pdadcVspwrInterpolate(pwr0, pwr1, rawTable.PDADC[iClosest0], rawTable.PDADC[iClosest1], PDADCconstance);
                                    }
                                    else if (rsltPwr > 208)
                                    {
                                        rsltPwr = rsltPwr - 256;
                                    }

                                    // Math.Round rounds half to even here, so 47.5 becomes 48 and
                                    // 46.5 becomes 46. The stored power may be negative;
                                    // genGoldenBinPLUT adds 256 back to negative averages.
                                    if (bandIndx == 0)
                                    {
                                        fixPDADCTable[fileIndex].PLUT2GTables[j][chainIndx].PDADC[indx] = PDADCconstance;
                                        fixPDADCTable[fileIndex].PLUT2GTables[j][chainIndx].pwrT8[indx] = (int)Math.Round(rsltPwr, 0);
                                    }
                                    else
                                    {
                                        fixPDADCTable[fileIndex].PLUT5GTables[j][chainIndx].PDADC[indx] = PDADCconstance;
                                        fixPDADCTable[fileIndex].PLUT5GTables[j][chainIndx].pwrT8[indx] = (int)Math.Round(rsltPwr, 0);
                                    }

                                    // Logs each result with the two raw points used, as (PDADC,
                                    // power) pairs.
                                    DebugMessage.Write("genGoldenBinPLUT", "fileIndex:" + fileIndex + " fullpdadc_read_" + indx + ((bandIndx == 0) ? "_G_" : "_A_") + j + "_" + chainIndx + " (pdadc,pwr) " +
                                        "(" + rawTable.PDADC[iClosest0].ToString("d3") + "," + rawTable.pwrT8[iClosest0].ToString("d3") + ")  " +
                                        "(" + rawTable.PDADC[iClosest1].ToString("d3") + "," + rawTable.pwrT8[iClosest1].ToString("d3") + ")  " +
                                        "golden(" + PDADCconstance.ToString("d3") + "," + Math.Round(rsltPwr, 0) + ")");
                                } //indx
                            }//j
                        }//band
                    }//chain
                }//fileIndex
            }
            catch (Exception e)
            {
                // Any exception ends the whole resampling with false, and RENVOTIXGoldenBinProcess
                // then stops before writing a file.
                DebugMessage.Write("ERROR", "genFixPDADCPLUT(): " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Mean over values[iStart] to values[iStop - 1]; an empty range divides 0 by 0 and gives
        /// NaN.
        /// </summary>
        private double Mean(double[] values,int iStart,int iStop)
        {
            double rslt = 0;
            int count = iStop - iStart;
            for (int i = iStart; i < iStop; i++)
            {
                rslt += values[i];
            }
            rslt = rslt / count;
            return rslt;
        }

        /// <summary>
        /// Population standard deviation over the same half-open range, dividing by the count
        /// rather than count - 1; for 1, 2 and 3 the result is the square root of 2/3, about 0.816.
        /// </summary>
        private double StandardDeviation(double[] values,int iStart,int iStop)
        {
            double ret = 0;
            double avg = Mean(values, iStart, iStop);
            double sum = 0;
            int count = iStop - iStart;
            for (int i = iStart; i < iStop; i++)
            {
                sum += Math.Pow((values[i] - avg), 2);
            }
            sum = (sum) / count;
            ret = Math.Sqrt(sum);
            return ret;
        }
        
        /// <summary>
        /// Largest minus smallest value in the range. It reads values[iStart] first, so the range
        /// must hold at least one element; for 3, -1 and 4 the result is 5.
        /// </summary>
        private double PeakToPeakDiff(double[] values,int iStart,int iStop)
        {
            double min = values[iStart];
            double max = values[iStart];
            for (int i = iStart + 1; i < iStop; i++)
            {

                if (values[i] < min)
                    min = values[i];

                if (values[i] > max)
                    max = values[i];
            }
            double ret = max - min;
            return ret;
        }


        /// <summary>
        /// Builds the golden PLUTs. For every chain, channel and point it gathers that point's
        /// resampled power from every file, sorts the values and records spread statistics. It then
        /// stores the mean of the sorted values with outliers trimmed from each end. It allocates
        /// goldenTable afresh, so it must run before genGoldenBinGLUT and genGoldenBinSCPC, which
        /// write into the same table.
        /// </summary>
        private bool genGoldenBinPLUT()
        {
            int chainIndx = 0;
            int indx = 0;
            int fileIndex = 0;

            // One buffer, reused and sorted in place for every point.
            double[] powerAvg = new double[numBinFilesTested];
            double std_Avg = 0;

            double stdDeviation = 0;
            double p2p = 0;

            int numChannels2G = rawData[0].num2GTables;
            int numChannels5G = rawData[0].num5GTables;

            int outlierNum = 0;
            try
            {
                goldenTable = new _BinFileTable();
                goldenTable._BinFileTable2G(numChannels2G,maxChains,numChannels2G);
                goldenTable._BinFileTable5G(numChannels5G, maxChains, numChannels5G);
                goldenTable.num2GTables = numChannels2G;
                goldenTable.num5GTables = numChannels5G;

                // Ten or more files drop three values from each end, six to nine files drop one,
                // and fewer drop none. With 12 files the mean uses sorted values 3 to 8, six in
                // all.
                if (numBinFilesTested >= maxCLPCCalPoints)
                    outlierNum = 3;
                else if (numBinFilesTested >= 6)
                    outlierNum = 1;
                else
                    outlierNum = 0;
                DebugMessage.Write("genGoldenBinPLUT", "outlierNum = " + outlierNum);

                for (chainIndx = 0; chainIndx < maxChains; chainIndx++)
                {
                    for (int j = 0; j < numChannels2G; j++)
                    {
                        // Channel numbers come from file 0.
                        goldenTable.PLUT2GTables[j][chainIndx].chann = fixPDADCTable[0].PLUT2GTables[j][chainIndx].chann;
                        for (indx = 0; indx < totalCLPCCalPoints; indx++)
                        {
                            // The logged target is PDADCs2G[indx] in whatever order
                            // genFixPDADCPLUT left the array.
                            msg = "fullmeas_pwr_" + indx + "_G_" + j + "_" + chainIndx + " pdadc:" + PDADCs2G[indx].ToString("d3") + " pwrs:";
                            for (fileIndex = 0; fileIndex < numBinFilesTested; fileIndex++)
                            {
                                powerAvg[fileIndex] = fixPDADCTable[fileIndex].PLUT2GTables[j][chainIndx].pwrT8[indx];
                                msg = msg + powerAvg[fileIndex] + ", ";
                            }
                            Array.Sort(powerAvg);
                            // Spread statistics use all files, before trimming, so an outlier
                            // still raises them.
                            stdDeviation = StandardDeviation(powerAvg, 0, numBinFilesTested);
                            p2p = PeakToPeakDiff(powerAvg, 0, numBinFilesTested);
                            // The running maxima cover every band, chain, channel and point of the
                            // run.
                            if (p2p > m_MaxP2P)
                            {
                                m_MaxP2P = p2p;
                            }
                            if (Math.Abs(stdDeviation) > m_MaxStdDev)
                            {
                                m_MaxStdDev = stdDeviation;
                            }
                            msg = msg + "\nsorted power after outlier:";
                            std_Avg = 0;
                            for (fileIndex = outlierNum; fileIndex < (numBinFilesTested - outlierNum); fileIndex++)
                            {
                                std_Avg += powerAvg[fileIndex];
                                msg = msg + powerAvg[fileIndex] + ", ";
                            }
                            // With six files sorted as -3, 0, 1, 2, 2, 9 and one value trimmed
                            // from each end, the mean is 5 / 4 = 1.25, stored as 1.
                            goldenTable.PLUT2GTables[j][chainIndx].pwrT8[indx] = (int)Math.Round(std_Avg / (numBinFilesTested -(outlierNum*2)), 0);
                            msg = msg + "\nstdDev:" + stdDeviation.ToString("N2") + "      PeakToPeakPowerDiff:" + p2p.ToString("N2");
                            msg = msg + "    avgPwr:" + goldenTable.PLUT2GTables[j][chainIndx].pwrT8[indx];
                            // A negative average gets 256 added, so -2 is stored as 254, the
                            // reverse of the above-208 step used when resampling.
                            if (goldenTable.PLUT2GTables[j][chainIndx].pwrT8[indx] < 0)
                            {
                                goldenTable.PLUT2GTables[j][chainIndx].pwrT8[indx] += 256;
                                msg = msg + " --> " + goldenTable.PLUT2GTables[j][chainIndx].pwrT8[indx];
                            }
                            DebugMessage.Write("genGoldenBinPLUT", msg);
                            // A point with a standard deviation of at least 3.5 or a spread of at
                            // least 10 is logged again as a warning, but it still goes into the
                            // table.
                            if ((stdDeviation >= 3.5) || (p2p >= 10))
                            {
                                DebugMessage.Write("warning",msg);
                            }
                        }
                    }
                }
                // The 5G pass repeats the same steps with PDADCs5G and the 5G tables.
                for (chainIndx = 0; chainIndx < maxChains; chainIndx++)
                {
                    for (int j = 0; j < numChannels5G; j++)
                    {
                        goldenTable.PLUT5GTables[j][chainIndx].chann = fixPDADCTable[0].PLUT5GTables[j][chainIndx].chann;
                        for (indx = 0; indx < totalCLPCCalPoints; indx++)
                        {
                            msg = "fullmeas_pwr_" + indx + "_A_" + j + "_" + chainIndx + " pdadc:" + PDADCs5G[indx].ToString("d3") + " pwrs:";
                            for (fileIndex = 0; fileIndex < numBinFilesTested; fileIndex++)
                            {
                                powerAvg[fileIndex] = fixPDADCTable[fileIndex].PLUT5GTables[j][chainIndx].pwrT8[indx];
                                msg = msg + powerAvg[fileIndex] + ", ";
                            }
                            Array.Sort(powerAvg);
                            stdDeviation = StandardDeviation(powerAvg, 0, numBinFilesTested);
                            p2p = PeakToPeakDiff(powerAvg, 0, numBinFilesTested);
                            if (p2p > m_MaxP2P)
                            {
                                m_MaxP2P = p2p;
                            }
                            if (Math.Abs(stdDeviation) > m_MaxStdDev)
                            {
                                m_MaxStdDev = stdDeviation;
                            }
                            msg = msg + "\nsorted power after outlier:";
                            std_Avg = 0;
                            for (fileIndex = outlierNum; fileIndex < (numBinFilesTested) - outlierNum; fileIndex++)
                            {
                                std_Avg += powerAvg[fileIndex];
                                msg = msg + powerAvg[fileIndex] + ", ";
                            }
                            goldenTable.PLUT5GTables[j][chainIndx].pwrT8[indx] = (int)Math.Round(std_Avg / (numBinFilesTested - (outlierNum * 2)), 0);
                            msg = msg + "\nstdDev:" + stdDeviation.ToString("N2") + "      PeakToPeakPowerDiff:" + p2p.ToString("N2");
                            msg = msg + "    avgPwr:" + goldenTable.PLUT5GTables[j][chainIndx].pwrT8[indx];
                            if (goldenTable.PLUT5GTables[j][chainIndx].pwrT8[indx] < 0)
                            {
                                goldenTable.PLUT5GTables[j][chainIndx].pwrT8[indx] += 256;
                                msg = msg + " --> " + goldenTable.PLUT5GTables[j][chainIndx].pwrT8[indx];
                            }
                            DebugMessage.Write("genGoldenBinPLUT", msg);
                            if ((stdDeviation >= 3.5) || (p2p >= 10))
                            {
                                DebugMessage.Write("warning", msg);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                DebugMessage.Write("ERROR", "genGoldenBinPLUT(): " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Averages thermCal over all files and all channels of one band (0 for 2G, any other value
        /// for 5G) for a single chain. For two files with two channels each and values 120, 122,
        /// 118 and 120 the result is 120. A chain outside 0 to 3 matches nothing and gives 0, and
        /// any exception also gives 0.
        /// </summary>
        private double calThermAvg(int selBand,int selChain)
        {
            double rslt = 0;

            try
            {
                int chainIndx = 0;
                int channelIndx = 0;
                int fileIndex = 0;
                // Channel counts come from file 0 for every file.
                int numChannels2G = rawData[0].num2GTables;
                int numChannels5G = rawData[0].num5GTables;
                int sumLength = 0;

                for (fileIndex = 0; fileIndex < numBinFilesTested; fileIndex++)
                {
                    if (selBand == 0)
                    {
                        for (chainIndx = 0; chainIndx < maxChains; chainIndx++)
                        {
                            if (selChain == chainIndx)
                            {
                                for (channelIndx = 0; channelIndx < numChannels2G; channelIndx++)
                                {
                                    // Every channel in file 0's count is summed, including tables
                                    // a file never filled, which add 0.
                                    rslt += rawData[fileIndex].GLUT2GTables[channelIndx][chainIndx].thermCal;
                                    sumLength++;
                                }
                                break;
                            }
                        }
                        
                    }
                    else
                    {
                        for (chainIndx = 0; chainIndx < maxChains; chainIndx++)
                        {
                            if (selChain == chainIndx)
                            {
                                for (channelIndx = 0; channelIndx < numChannels5G; channelIndx++)
                                {
                                    rslt += rawData[fileIndex].GLUT5GTables[channelIndx][chainIndx].thermCal;
                                    sumLength++;
                                }
                                break;
                            }
                        }
                    }
                }
                // With no samples the average is 0 rather than a division by zero.
                if (sumLength > 0)
                    rslt = rslt / sumLength;
                else
                    rslt = 0;
            }
            catch (Exception e)
            {
                DebugMessage.Write("ERROR", "calThermAvg(): " + e.Message);
                return 0;
            }
            return rslt;
        }
        /// <summary>
        /// Builds the golden GLUTs. For each chain, channel and point A to E it counts how many
        /// files share each gain index, keeps the most common one, and averages the measured power
        /// of only the files using it. The PA setting is copied from file 0. For gain indices 0x1a,
        /// 0x1c and 0x1a the result is 0x1a with the mean of files 0 and 2.
        /// </summary>
        private bool genGoldenBinGLUT()
        {
            int indx = 0;
            int chainIndx = 0;
            int fileIndex = 0;
            int productIndx = 0;
            int occurIndex = 0;

            int numChannels2G = rawData[0].num2GTables;
            int numChannels5G = rawData[0].num5GTables;

            int maxOccurrence = 0;
            UInt32 maxGindx = 0;
            int totalGainIdx = 0;

            try
            {
                // occurTable is allocated fresh, so all counts start at zero; each count slot is
                // keyed by channel, chain and point, so counts for different points never mix.
                occurTable = new _BinFileTable[numBinFilesTested];
                for (fileIndex = 0; fileIndex < numBinFilesTested; fileIndex++)
                {
                    occurTable[fileIndex]._BinFileTable2G(numChannels2G, maxChains, numChannels2G);
                    occurTable[fileIndex]._BinFileTable5G(numChannels5G, maxChains, numChannels5G);
                    occurTable[fileIndex].num2GTables = numChannels2G;
                    occurTable[fileIndex].num5GTables = numChannels5G;
                }
                // Zero counts on both bands mean goldenTable is still a default struct, as in OLPC
                // and SCPC runs. After genGoldenBinPLUT the table is left alone, so the PLUT
                // results survive.
                if (goldenTable.num2GTables == 0 && goldenTable.num5GTables == 0)
                {
                    goldenTable._BinFileTable2G(numChannels2G, maxChains, numChannels2G);
                    goldenTable._BinFileTable5G(numChannels5G, maxChains, numChannels5G);
                    goldenTable.num2GTables = numChannels2G;
                    goldenTable.num5GTables = numChannels5G;
                }

                occurIndex = 0;
                for (chainIndx = 0; chainIndx < maxChains; chainIndx++)
                {
                    for (int j = 0; j < numChannels2G; j++)
                    {

                        // Channel numbers come from file 0's GLUT.
                        goldenTable.GLUT2GTables[j][chainIndx].chann = rawData[0].GLUT2GTables[j][chainIndx].chann;

                        for (indx = 0; indx < maxOLPCCalPoints; indx++)
                        {
                            occurIndex = 0;
                            for (fileIndex = 0; fileIndex < numBinFilesTested; fileIndex++)
                            {
                                // Linear search through the distinct gain indices found so far. If
                                // the loop ends with productIndx equal to occurIndex, the value is
                                // new and takes the next slot with a count of 1.
                                for (productIndx = 0; productIndx < occurIndex; productIndx++)
                                {
                                    if (occurTable[productIndx].GLUT2GTables[j][chainIndx].gainIdx[indx] == rawData[fileIndex].GLUT2GTables[j][chainIndx].gainIdx[indx])
                                    {
                                        occurTable[productIndx].GLUT2GTables[j][chainIndx].occurrence[indx]++;
                                        break;
                                    }
                                }
                                if (productIndx == occurIndex)
                                {
                                    occurTable[occurIndex].GLUT2GTables[j][chainIndx].occurrence[indx]++;
                                    occurTable[occurIndex].GLUT2GTables[j][chainIndx].gainIdx[indx] = rawData[fileIndex].GLUT2GTables[j][chainIndx].gainIdx[indx];
                                    occurIndex++;
                                }
                            }

                            // Only a strictly larger count replaces the leader, so on a tie the
                            // gain index first seen in file order wins.
                            maxOccurrence = occurTable[0].GLUT2GTables[j][chainIndx].occurrence[indx];
                            maxGindx = occurTable[0].GLUT2GTables[j][chainIndx].gainIdx[indx];
                            for (productIndx = 1; productIndx < occurIndex; productIndx++)
                            {
                                if (occurTable[productIndx].GLUT2GTables[j][chainIndx].occurrence[indx] > maxOccurrence)
                                {
                                    maxOccurrence = occurTable[productIndx].GLUT2GTables[j][chainIndx].occurrence[indx];
                                    maxGindx = occurTable[productIndx].GLUT2GTables[j][chainIndx].gainIdx[indx];
                                }
                            }

                            msg = "meas_pwr_" + getOLPCcalPointChar(indx) + "_G_" + j + "_" + chainIndx + "  maxOccGIndx:0X" + maxGindx.ToString("X2") + "    occ:" + maxOccurrence.ToString("D2");
                            totalGainIdx = 0;
                            // At least one file always matches the chosen gain index, so n is at
                            // least 1 whenever there are files. Powers are averaged as stored,
                            // without the above-208 step used for PLUTs.
                            int n = 0;
                            for (fileIndex = 0; fileIndex < numBinFilesTested; fileIndex++)
                            {
                                if (rawData[fileIndex].GLUT2GTables[j][chainIndx].gainIdx[indx] == maxGindx)
                                {
                                    totalGainIdx += rawData[fileIndex].GLUT2GTables[j][chainIndx].pwrT8[indx];
                                    n++;
                                    msg = msg + "  pwr" + fileIndex.ToString("D2") + ":" + rawData[fileIndex].GLUT2GTables[j][chainIndx].pwrT8[indx].ToString("D3");
                                }

                            }

                            // paSetting is not chosen by count; it is copied from file 0.
                            goldenTable.GLUT2GTables[j][chainIndx].paSetting[indx] = rawData[0].GLUT2GTables[j][chainIndx].paSetting[indx];
                            goldenTable.GLUT2GTables[j][chainIndx].gainIdx[indx] = maxGindx;
                            // Math.Round rounds half to even, so an average of 40.5 is stored as
                            // 40.
                            goldenTable.GLUT2GTables[j][chainIndx].pwrT8[indx] = Convert.ToInt32(Math.Round((double)(totalGainIdx) / (double)(n), 0));
                            msg = msg + "    avgPwr:" + goldenTable.GLUT2GTables[j][chainIndx].pwrT8[indx];
                            DebugMessage.Write("GoldenBinGLUT", msg);
                        }
                    }
                }

                // The 5G pass repeats the counting and averaging on the 5G GLUTs.
                for (chainIndx = 0; chainIndx < maxChains; chainIndx++)
                {
                    for (int j = 0; j < numChannels5G; j++)
                    {

                        goldenTable.GLUT5GTables[j][chainIndx].chann = rawData[0].GLUT5GTables[j][chainIndx].chann;

                        for (indx = 0; indx < maxOLPCCalPoints; indx++)
                        {
                            occurIndex = 0;
                            for (fileIndex = 0; fileIndex < numBinFilesTested; fileIndex++)
                            {
                                for (productIndx = 0; productIndx < occurIndex; productIndx++)
                                {
                                    if (occurTable[productIndx].GLUT5GTables[j][chainIndx].gainIdx[indx] == rawData[fileIndex].GLUT5GTables[j][chainIndx].gainIdx[indx])
                                    {
                                        occurTable[productIndx].GLUT5GTables[j][chainIndx].occurrence[indx]++;
                                        break;
                                    }
                                }
                                if (productIndx == occurIndex)
                                {
                                    occurTable[occurIndex].GLUT5GTables[j][chainIndx].occurrence[indx]++;
                                    occurTable[occurIndex].GLUT5GTables[j][chainIndx].gainIdx[indx] = rawData[fileIndex].GLUT5GTables[j][chainIndx].gainIdx[indx];
                                    occurIndex++;
                                }
                            }

                            maxOccurrence = occurTable[0].GLUT5GTables[j][chainIndx].occurrence[indx];
                            maxGindx = occurTable[0].GLUT5GTables[j][chainIndx].gainIdx[indx];
                            for (productIndx = 1; productIndx < occurIndex; productIndx++)
                            {
                                if (occurTable[productIndx].GLUT5GTables[j][chainIndx].occurrence[indx] > maxOccurrence)
                                {
                                    maxOccurrence = occurTable[productIndx].GLUT5GTables[j][chainIndx].occurrence[indx];
                                    maxGindx = occurTable[productIndx].GLUT5GTables[j][chainIndx].gainIdx[indx];
                                }
                            }
                            
                            msg = "meas_pwr_" + getOLPCcalPointChar(indx) + "_A_" + j + "_" + chainIndx + "  maxOccGIndx:0X" + maxGindx.ToString("X2") + "    occ:" + maxOccurrence.ToString("D2");
                            totalGainIdx = 0;
                            int n = 0;
                            for (fileIndex = 0; fileIndex < numBinFilesTested; fileIndex++)
                            {
                                if (rawData[fileIndex].GLUT5GTables[j][chainIndx].gainIdx[indx] == maxGindx)
                                {
                                    totalGainIdx += rawData[fileIndex].GLUT5GTables[j][chainIndx].pwrT8[indx];
                                    n++;
                                    msg = msg + "  pwr" + fileIndex.ToString("D2") + ":" + rawData[fileIndex].GLUT5GTables[j][chainIndx].pwrT8[indx].ToString("D3");

                                }

                            }

                            goldenTable.GLUT5GTables[j][chainIndx].paSetting[indx] = rawData[0].GLUT5GTables[j][chainIndx].paSetting[indx];
                            goldenTable.GLUT5GTables[j][chainIndx].gainIdx[indx] = maxGindx;
                            goldenTable.GLUT5GTables[j][chainIndx].pwrT8[indx] = Convert.ToInt32(Math.Round((double)(totalGainIdx) / (double)(n), 0));
                            msg = msg + "    avgPwr:" + goldenTable.GLUT5GTables[j][chainIndx].pwrT8[indx];
                            DebugMessage.Write("GoldenBinGLUT", msg);
                        }
                    }
                }
            }
                
            catch (Exception e)
            {
                DebugMessage.Write("ERROR", "calOccuranceGLUT(): " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the golden PsatPwr values with the same trimmed mean, spread statistics and
        /// negative wrap as genGoldenBinPLUT, but from each file's raw SCPC powers, per channel and
        /// chain. It writes into goldenTable without allocating it, so it relies on
        /// genGoldenBinGLUT having run first, which RENVOTIXGoldenBinProcess ensures.
        /// </summary>
        private bool genGoldenBinSCPC()
        {
                int chainIndx = 0;
                int indx = 0;
                int fileIndex = 0;
                int numChannels2G = rawData[0].num2GTables;
                int numChannels5G = rawData[0].num5GTables;
                double[] powerAvg = new double[numBinFilesTested];
                double std_Avg = 0;

                double stdDeviation = 0;
                double p2p = 0;

                int outlierNum = 0;

                try
                {
                    // Same trimming as for PLUTs: three values from each end for ten or more
                    // files, one for six to nine, none for fewer.
                    if (numBinFilesTested >= maxCLPCCalPoints)
                        outlierNum = 3;
                    else if (numBinFilesTested >= 6)
                        outlierNum = 1;
                    else
                        outlierNum = 0;

                    for (chainIndx = 0; chainIndx < maxChains; chainIndx++)
                    {
                        for (indx = 0; indx < numChannels2G; indx++)
                        {
                            msg = "PsatPwr2G_CH" + chainIndx + " channel:" + indx + " pwrs:";
                            for (fileIndex = 0; fileIndex < numBinFilesTested; fileIndex++)
                            {
                                // Values come straight from rawData; SCPC powers are not
                                // resampled.
                                powerAvg[fileIndex] = rawData[fileIndex].SCPC2GTables[indx][chainIndx].pwrT8;
                                msg = msg + powerAvg[fileIndex] + ", ";
                            }
                            
                            Array.Sort(powerAvg);
                            stdDeviation = StandardDeviation(powerAvg, 0, numBinFilesTested);
                            p2p = PeakToPeakDiff(powerAvg, 0, numBinFilesTested);
                            if (p2p > m_MaxP2P)
                            {
                                m_MaxP2P = p2p;
                            }
                            if (Math.Abs(stdDeviation) > m_MaxStdDev)
                            {
                                m_MaxStdDev = stdDeviation;
                            }
                            msg = msg + "\nsorted power after outlier:";
                            std_Avg = 0;
                            for (fileIndex = outlierNum; fileIndex < (numBinFilesTested - outlierNum); fileIndex++)
                            {
                                std_Avg += powerAvg[fileIndex];
                                msg = msg + powerAvg[fileIndex] + ", ";
                            }
                            // With ten files sorted 20 to 29 and three trimmed from each end, the
                            // mean of 23, 24, 25 and 26 is 24.5, stored as 24 by half-to-even
                            // rounding.
                            goldenTable.SCPC2GTables[indx][chainIndx].pwrT8 = (int)Math.Round(std_Avg / (numBinFilesTested - (outlierNum*2)), 0);
                            msg = msg + "\nstdDev:" + stdDeviation.ToString("N2") + "      PeakToPeakPowerDiff:" + p2p.ToString("N2");
                            msg = msg + "    avgPwr:" + goldenTable.SCPC2GTables[indx][chainIndx].pwrT8;
                            // Negative averages get 256 added, as for PLUT powers.
                            if (goldenTable.SCPC2GTables[indx][chainIndx].pwrT8 < 0)
                            {
                                goldenTable.SCPC2GTables[indx][chainIndx].pwrT8 += 256;
                                msg = msg + " --> " + goldenTable.SCPC2GTables[indx][chainIndx].pwrT8;
                            }
                            DebugMessage.Write("GoldenBinSCPC", msg);
                            if ((stdDeviation >= 3.5) || (p2p >= 10))
                            {
                                DebugMessage.Write("warning",msg);
                            }
                        }
                    }

                    for (chainIndx = 0; chainIndx < maxChains; chainIndx++)
                    {
                        for (indx = 0; indx < numChannels5G; indx++)
                        {
                            msg = "PsatPwr5G_CH" + chainIndx + " channel:" + indx + " pwrs:";
                            for (fileIndex = 0; fileIndex < numBinFilesTested; fileIndex++)
                            {
                                powerAvg[fileIndex] = rawData[fileIndex].SCPC5GTables[indx][chainIndx].pwrT8;
                                msg = msg + powerAvg[fileIndex] + ", ";
                            }
                            Array.Sort(powerAvg);
                            stdDeviation = StandardDeviation(powerAvg, 0, numBinFilesTested);
                            p2p = PeakToPeakDiff(powerAvg, 0, numBinFilesTested);
                            if (p2p > m_MaxP2P)
                            {
                                m_MaxP2P = p2p;
                            }
                            if (Math.Abs(stdDeviation) > m_MaxStdDev)
                            {
                                m_MaxStdDev = stdDeviation;
                            }
                            msg = msg + "\nsorted power after outlier:";
                            std_Avg = 0;
                            for (fileIndex = outlierNum; fileIndex < (numBinFilesTested - outlierNum); fileIndex++)
                            {
                                std_Avg += powerAvg[fileIndex];
                                msg = msg + powerAvg[fileIndex] + ", ";
                            }
                            goldenTable.SCPC5GTables[indx][chainIndx].pwrT8 = (int)Math.Round(std_Avg / (numBinFilesTested - (outlierNum*2)), 0);
                            msg = msg + "\nstdDev:" + stdDeviation.ToString("N2") + "      PeakToPeakPowerDiff:" + p2p.ToString("N2");
                            msg = msg + "    avgPwr:" + goldenTable.SCPC5GTables[indx][chainIndx].pwrT8;
                            if (goldenTable.SCPC5GTables[indx][chainIndx].pwrT8 < 0)
                            {
                                goldenTable.SCPC5GTables[indx][chainIndx].pwrT8 += 256;
                                msg = msg + " --> " + goldenTable.SCPC5GTables[indx][chainIndx].pwrT8;
                            }
                            DebugMessage.Write("GoldenBinSCPC", msg);
                            if ((stdDeviation >= 3.5) || (p2p >= 10))
                            {
                                DebugMessage.Write("warning", msg);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    DebugMessage.Write("ERROR", "calOccuranceGLUT(): " + e.Message);
                    return false;
                }
                return true;
        }
        /// <summary>
        /// Maps point index 0 to 4 back to the letters A to E used in the keys; any other index
        /// gives a space. Only log text uses it.
        /// </summary>
        private char getOLPCcalPointChar(int iCalPoint)
        {
            if (iCalPoint == 0)
                return 'A';
            else if (iCalPoint == 1)
                return 'B';
            else if (iCalPoint == 2)
                return 'C';
            else if (iCalPoint == 3)
                return 'D';
            else if (iCalPoint == 4)
                return 'E';
            else
                return ' ';
        }
        #endregion
        #region FileGenertation

        /// <summary>
        /// Converts every .txt file directly inside txtFiles_Path to a .bin file with the same base
        /// name in that same folder, running the named utility with the template, the input path
        /// and the output path. GetFiles without options does not look into subfolders such as
        /// BoardDataGolden. Each run gets 10 seconds, and the first failure returns false.
        /// </summary>
        [QTMParameter(ArgumentName = "eepromTemplate", DefaultValue = "eeprom_ar6320_1.tpl", NumberOfElements = 1, Description = "bin2txt file convert template")]
        [QTMParameter(ArgumentName = "txt2binAppName", DefaultValue = "EepromUtilTxt2Bin_ar6320", NumberOfElements = 1, Description = "eeprom utility txt to bin convert program name")]
        [QTMTest]
        [QTMParameter(ArgumentName = "txtFiles_Path", DefaultValue = "C:\\Talvavan\\WCN\\ProdTests\\CLPC\\binFile\\txt\\", NumberOfElements = 1, Description = "bin2txt converted text file path")]
        [QTMParameter(ArgumentName = "eepromUtil_Path", DefaultValue = "C:\\Talvavan\\WCN\\ProdTests\\CLPC\\eepromUtil\\", NumberOfElements = 1, Description = "eeprom utility program for bin to txt convert")]
        public bool RENVOTIXTxt2Bin(string eepromUtil_Path, string txt2binAppName,string eepromTemplate, string txtFiles_Path)
        {
            try
            {
                //converts the text files in txtFiles_Path back to .bin files by EepromUtil
                if (eepromUtil_Path.EndsWith("\\") == false)
                    eepromUtil_Path = eepromUtil_Path + "\\";
                if (txtFiles_Path.EndsWith("\\") == false)
                    txtFiles_Path = txtFiles_Path + "\\";

                if (Directory.Exists(eepromUtil_Path) != true)
                    throw new Exception("Missing eepromUtil_Path at " + eepromUtil_Path);
                if (Directory.Exists(txtFiles_Path) != true)
                    throw new Exception("Missing txtFiles_Path at " + txtFiles_Path);

                // The tool name is tried as given and then with .exe appended.
                string eepromTxt2Bin_App = eepromUtil_Path + txt2binAppName;
                if (File.Exists(eepromTxt2Bin_App) != true)
                {
                    eepromTxt2Bin_App = eepromTxt2Bin_App + ".exe";
                    if (File.Exists(eepromTxt2Bin_App) != true)
                        throw new Exception("missing txt2Bin tool at " + eepromTxt2Bin_App);

                }
                
                // The template is tried as given and then with .tpl appended.
                string eepromBin2Txt_tplFile = eepromUtil_Path + eepromTemplate;
                if (File.Exists(eepromBin2Txt_tplFile) != true)
                {
                    eepromBin2Txt_tplFile = eepromBin2Txt_tplFile + ".tpl";
                    if (File.Exists(eepromBin2Txt_tplFile) != true)
                        throw new Exception("missing tplFile at " + eepromBin2Txt_tplFile);
                }

                DirectoryInfo binInfo = new DirectoryInfo(txtFiles_Path);
                FileInfo[] txtfiles = binInfo.GetFiles("*.txt");
                // A folder with no text files gives no conversions and a true result.
                int numTxtFile = txtfiles.Length;

                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.CreateNoWindow = true;
                startInfo.UseShellExecute = false;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.FileName = eepromTxt2Bin_App;
                Process exeProcess;
                for (int i = 0; i < numTxtFile; i++)
                {
                    string[] words = txtfiles[i].Name.Split('.');
                    // The .bin name is the part of the text file name before its first dot, placed
                    // in the same folder.
                    startInfo.Arguments = "\"" + eepromBin2Txt_tplFile + "\" \"" + txtfiles[i].FullName + "\" \"" + txtFiles_Path + words[0] + ".bin\"";
                    DebugMessage.Write("RENVOTIXTxt2Bin", "file" + i + ": " + txtfiles[i].FullName);
                    exeProcess = Process.Start(startInfo);
                    // Each conversion gets up to 10 seconds; a timeout or a nonzero exit code
                    // stops the batch.
                    if (exeProcess.WaitForExit(10000) == true)
                    {
                        int exeProcExitCode = exeProcess.ExitCode;
                        if (exeProcExitCode != 0)
                        {
                            DebugMessage.Write("ERROR", "RENVOTIXTxt2Bin convert run error! exitCode:" + exeProcExitCode);
                            return false;
                        }
                    }
                    else
                    {
                        DebugMessage.Write("ERROR", "RENVOTIXTxt2Bin(): fail to finish in 10sec. " + txtfiles[i].Name);
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                DebugMessage.Write("ERROR", "RENVOTIXTxt2Bin(): " + e.Message);
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Runs the whole golden flow over the text files in txtFiles_Path. For CAL_CLPC it parses
        /// the files, sets the target PDADCs, and resamples and averages the PLUTs. The GLUT step
        /// runs for every type, CAL_SCPC adds the PsatPwr averages, and genGoldenBin writes the
        /// file. Parse, resampling or writing failures return false at once; an averaging failure
        /// still lets the file be written and only makes the result false. A missing folder throws
        /// instead.
        /// </summary>
        [QTMParameter(ArgumentName = "txtFiles_Path", DefaultValue = "C:\\Talvavan\\WCN\\ProdTests\\CLPC\\binFile\\txt\\", NumberOfElements = 1, Description = "bin2txt converted text file path")]
        [QTMParameter(ArgumentName = "maxP2P", DefaultValue = "1", NumberOfElements = 1, Description = "Maximum peak to peak variation in raw datafor PLUT/SCPC")]
        [QTMTest]
        [QTMParameter(ArgumentName = "maxStdDev", DefaultValue = "1", NumberOfElements = 1, Description = "Maximum StdDev in raw data for PLUT/SCPC")]
        [QTMParameter(ArgumentName = "calType", DefaultValue = "1", NumberOfElements = 1, Description = "calibration type")]
        public bool RENVOTIXGoldenBinProcess(string txtFiles_Path, WLAN_CAL_TYPE calType, out double maxStdDev, out double maxP2P)
        {
            bool rslt = true;
            m_calType = calType;
            // The out values stay 0 unless a CLPC or SCPC step runs.
            maxStdDev = 0;
            maxP2P = 0;
            m_MaxStdDev = 0;
            m_MaxP2P = 0;
            
            if (Directory.Exists(txtFiles_Path) != true)
                throw new Exception("Missing txtFiles_Path at " + txtFiles_Path);

            // Reset before reading, because parsing only ever raises this count.
            totalCLPCCalPoints = 0;
            if( getPLUTGLUTRawData(txtFiles_Path) != true)
                return false;

            if (calType == WLAN_CAL_TYPE.CAL_CLPC)
            {
                // The arrays may have been shortened by an earlier run on this instance, so they
                // are restored to ten entries and refilled from the xpdet or ipdet set.
                Array.Resize(ref PDADCs2G, maxCLPCCalPoints);
                Array.Resize(ref PDADCs5G, maxCLPCCalPoints);
                for (int i = 0; i < maxCLPCCalPoints; i++)
                {
                    // Each band chooses its own set, so 2G can use xpdet targets while 5G uses
                    // ipdet ones.
                    PDADCs2G[i] = (isXpdet2G) ? (xpdetPDADCs[i]) : (ipdetPDADCs[i]);
                    PDADCs5G[i] = (isXpdet5G) ? (xpdetPDADCs[i]) : (ipdetPDADCs[i]);
                }

                // When the files hold fewer than ten points, the targets are respaced evenly from
                // the first full-set value with a whole-number step. For the ipdet set and five
                // points the step is (230 - 29) / 4 = 50, giving 29, 79, 129, 179, 229. For the
                // xpdet set the step is (250 - 46) / 4 = 51, giving 46, 97, 148, 199, 250.
                if (totalCLPCCalPoints != maxCLPCCalPoints)
                {
                    UInt32 dac_pdadcDiff = ((PDADCs2G[9] - PDADCs2G[0]) / (UInt32)(totalCLPCCalPoints - 1));
                    Array.Resize(ref PDADCs2G, totalCLPCCalPoints);
                    for (int i = 1; i < totalCLPCCalPoints; i++)
                    {
                        PDADCs2G[i] = dac_pdadcDiff + PDADCs2G[i - 1];
                    }
                    dac_pdadcDiff = ((PDADCs5G[9] - PDADCs5G[0]) / (UInt32)(totalCLPCCalPoints - 1));
                    Array.Resize(ref PDADCs5G, totalCLPCCalPoints);
                    for (int i = 1; i < totalCLPCCalPoints; i++)
                    {
                        PDADCs5G[i] = dac_pdadcDiff + PDADCs5G[i - 1];
                    }
                }

                // genFixPDADCPLUT needs the target arrays at their final length, so it runs only
                // after the respacing.
                if (!genFixPDADCPLUT())
                    return false;
                if (!genGoldenBinPLUT())
                    rslt = false;
                // The maxima are copied out after the PLUT averaging.
                maxStdDev = m_MaxStdDev;
                maxP2P = m_MaxP2P;

            }
            // Runs after genGoldenBinPLUT, so it adds GLUTs to the same goldenTable, and before
            // genGoldenBinSCPC, which writes into the table this step allocates.
            if (!genGoldenBinGLUT())
                rslt = false;
            if (calType == WLAN_CAL_TYPE.CAL_SCPC)
            {
                if (!genGoldenBinSCPC())
                    rslt = false;
                maxStdDev = m_MaxStdDev;
                maxP2P = m_MaxP2P;
            }
            // The file is written even if an averaging step failed.
            if (!genGoldenBin())
                return false;
            DebugMessage.Write("warning", "Done!!");
            return rslt;
        }

        /// <summary>
        /// Writes goldenBoardData.txt in a BoardDataGolden folder beside files[0], copying files[0]
        /// line by line and swapping in golden values. The GLUT gain and power lines and the
        /// thermCalVal lines are always replaced. The fullpdadc_read and fullmeas_pwr pairs are
        /// replaced only for CAL_CLPC, and the PsatPwr and boardFlagsExt lines only for CAL_SCPC.
        /// Other lines are copied unchanged, except lines whose first item is empty, which are
        /// dropped.
        /// </summary>
        private bool genGoldenBin()
        {
            string line = "";
            string line1 = "";

            int numChFilled1 = 0;

            int chainIndx = 0;
            int bandIndx = 0;
            int indx = 0;
            int calBandIndx = 0;

            // Thermal averages for all four chains of both bands are computed once, before
            // reading; calThermAvg handles its own errors and gives 0 on failure.
            double[] thermAvg = new double[4];
            double[] thermAvg5G = new double[4];

            for (chainIndx = 0; chainIndx < 4; chainIndx++)
            {
                thermAvg[chainIndx] = calThermAvg(0, chainIndx);
                thermAvg5G[chainIndx] = calThermAvg(1, chainIndx);
            }

            try
            {
                string pathFile = files[0].FullName;
                // The folder part of files[0]'s path, up to and including the last backslash.
                string goldenPath = pathFile.Substring(0, pathFile.LastIndexOf(@"\") + 1);
                goldenPath = goldenPath + "BoardDataGolden" + @"\";
                if (!Directory.Exists(goldenPath))
                {
                    Directory.CreateDirectory(goldenPath);
                }

                string goldenBoardDataFile = goldenPath + "goldenBoardData.txt";
                StringBuilder sb = new StringBuilder();
                StreamReader file = new System.IO.StreamReader(pathFile);
                // Opening with append false empties any earlier output at once. The new text is
                // built in memory and written only after the last line, so a parse error leaves
                // this file empty.
                StreamWriter file2 = new System.IO.StreamWriter(goldenBoardDataFile, false);
                while ((line = file.ReadLine()) != null)
                {
                    line1 = "";
                    string[] inputItems = line.Split(' ');

                    if (inputItems[0].Length <= 0)
                        continue;
                    // Reset for each line because the thermCalVal branch counts its values here.
                    numChFilled1 = 0;
                    if (inputItems[0].Contains("paSet_txgainIdx"))
                    {
                        if (inputItems.Length < 3)
                            throw new Exception("Invalid Input line!" + line + " in file:" + files[0].FullName);

                        var words = inputItems[0].Split('_');
                        if (words.Length >= 6 && words[1].Length > 0 && words[2].Length > 0 &&
                            words[3].Length > 0 && words[4].Length > 0)
                        {
                            calBandIndx = Convert.ToInt32(words[4]);
                            chainIndx = Convert.ToInt32(words[5]);
                            indx = 0;
                            if (words[2].Equals("A")) indx = 0;
                            else if (words[2].Equals("B")) indx = 1;
                            else if (words[2].Equals("C")) indx = 2;
                            else if (words[2].Equals("D")) indx = 3;
                            else if (words[2].Equals("E")) indx = 4;
                            else throw new Exception("Invalid Input line!" + inputItems + " in file:" + files[0].FullName);

                            // Each replacement starts from the original line, so a channel index
                            // beyond goldenTable's count keeps files[0]'s text.
                            line1 = line;
                            if (words[3].Equals("G"))
                            {
                                // {0:x} writes lowercase hex without padding, so 26 becomes
                                // "0x1a", which the ":0x" split can parse again.
                                if (calBandIndx < goldenTable.num2GTables)
                                    line1 = inputItems[0] + " pasetting:0x" + String.Format("{0:x}", goldenTable.GLUT2GTables[calBandIndx][chainIndx].paSetting[indx])
                                            + " txgainIdx:0x" + String.Format("{0:x}", goldenTable.GLUT2GTables[calBandIndx][chainIndx].gainIdx[indx]);
                            }
                            else if (words[3].Equals("A"))
                            {
                                if (calBandIndx < goldenTable.num5GTables)
                                    line1 = inputItems[0] + " pasetting:0x" + String.Format("{0:x}", goldenTable.GLUT5GTables[calBandIndx][chainIndx].paSetting[indx])
                                            + " txgainIdx:0x" + String.Format("{0:x}", goldenTable.GLUT5GTables[calBandIndx][chainIndx].gainIdx[indx]);
                            }
                            else throw new Exception("Invalid Input line!" + inputItems + " in file:" + files[0].FullName);

                            // The gain line is appended before its power line is read, so the pair
                            // keeps its original order.
                            sb.AppendLine(line1.ToString());
                            //next line of PApower 
                            if ((line = file.ReadLine()) == null)// if file end returns null
                                throw new Exception("Invalid Input line after!" + inputItems + " in file:" + files[0].FullName);

                            string[] inputItems1 = line.Split(' ');

                            if (inputItems1[0].Length < 2 || !inputItems1[0].Contains("meas_pwr"))
                                throw new Exception("Invalid Input meas_pwr line!" + inputItems1 + " in file:" + files[0].FullName);
                            // The power line is replaced by the golden GLUT power in decimal.
                            line1 = line;
                            if (words[3].Equals("G"))
                            {
                                if (calBandIndx < goldenTable.num2GTables)
                                    line1 = inputItems1[0] + " " + goldenTable.GLUT2GTables[calBandIndx][chainIndx].pwrT8[indx];

                            }
                            else if (words[3].Equals("A"))
                            {
                                if (calBandIndx < goldenTable.num5GTables)
                                    line1 = inputItems1[0] + " " + goldenTable.GLUT5GTables[calBandIndx][chainIndx].pwrT8[indx];
                            }

                            sb.AppendLine(line1.ToString());
            
                        }
            
                    }
                    else if (inputItems[0].Contains("fullpdadc_read") && m_calType == WLAN_CAL_TYPE.CAL_CLPC)
                    {
                        if (inputItems.Length < 2)
                            throw new Exception("Invalid Input line!" + inputItems + " in file:" + files[0].FullName);
                        line1 = line;
                        var words1 = inputItems[0].Split('_');
                        if (words1.Length >= 6 && words1[2].Length > 0 && words1[3].Length > 0 && words1[4].Length > 0 && words1[5].Length > 0)
                        {
                            indx = Convert.ToInt32(words1[2]);
                            calBandIndx = Convert.ToInt32(words1[4]);
                            chainIndx = Convert.ToInt32(words1[5]);
                            if (words1[3].Equals("G"))
                            {
                                if (calBandIndx < goldenTable.num2GTables)
                                    line1 = inputItems[0] + " " + PDADCs2G[indx];
                            }
                            else if (words1[3].Equals("A"))
                            {
                                if (calBandIndx < goldenTable.num5GTables)
                                    line1 = inputItems[0] + " " + PDADCs5G[indx];
                            }

                            sb.AppendLine(line1.ToString());

                            //next line of PApower 
                            if ((line = file.ReadLine()) == null)// if file end returns null
                                throw new Exception("Invalid Input line after!" + inputItems + " in file:" + files[0].FullName);

                            string[] inputItems1 = line.Split(' ');
                            if (inputItems1[0].Length < 2 || !inputItems1[0].Contains("fullmeas_pwr"))
                                throw new Exception("Invalid Input fullmeas_pwr line!" + inputItems1 + " in file:" + files[0].FullName);
                            line1 = line;
                            if (words1[3].Equals("G"))
                            {
                                if (calBandIndx < goldenTable.num2GTables)
                                    line1 = inputItems1[0] + " " + goldenTable.PLUT2GTables[calBandIndx][chainIndx].pwrT8[indx];
                            }
                            else if (words1[3].Equals("A"))
                            {
                                if (calBandIndx < goldenTable.num5GTables)
                                    line1 = inputItems1[0] + " " + goldenTable.PLUT5GTables[calBandIndx][chainIndx].pwrT8[indx];
                            }

                            sb.AppendLine(line1.ToString());
                        }

                    }
                    else if (inputItems[0].Contains("PsatPwr") && !inputItems[0].Contains("PsatPwrOffset") && m_calType == WLAN_CAL_TYPE.CAL_SCPC)
                    {
                        // Only CH0 or CH1 sets the chain; other keys keep the chain from an
                        // earlier line.
                        if (inputItems[0].Contains("CH0"))
                            chainIndx = 0;
                        else if (inputItems[0].Contains("CH1"))
                            chainIndx = 1;
                        if (inputItems.Length < 2)
                            throw new Exception("Invalid Input line!" + inputItems + " in file:" + files[0].FullName);
                        line1 = inputItems[0];
                        int numCal = 0;
                        if (inputItems[0].Contains("PsatPwr2G"))
                        {
                            numCal = goldenTable.num2GTables;
                            for (indx = 0; indx < goldenTable.num2GTables; indx++)
                            {
                                // Golden powers are written in decimal, after any +256 wrap, in
                                // channel order.
                                line1 = line1 + " " + goldenTable.SCPC2GTables[indx][chainIndx].pwrT8;
                            }
                        }
                        else
                        {
                            numCal = goldenTable.num5GTables;
                            for (indx = 0; indx < goldenTable.num5GTables; indx++)
                            {
                                line1 = line1 + " " + goldenTable.SCPC5GTables[indx][chainIndx].pwrT8;
                            }
                        }
                        for (bandIndx = numCal + 1; bandIndx < inputItems.Length - 1; bandIndx++)
                        {
                            line1 = line1 + " " + inputItems[bandIndx];
                        }
                        sb.AppendLine(line1.ToString());

                    }
                    else if (inputItems[0].Contains("boardFlagsExt") && m_calType == WLAN_CAL_TYPE.CAL_SCPC)
                    {
                        UInt32 boardFlagsExt1;
                        // A "0x" or "0X" prefix is stripped before parsing; a value without it is
                        // still read as hex.
                        if (inputItems[1].StartsWith("0x") || inputItems[1].StartsWith("0X"))
                        {
                            string tempParam = inputItems[1].Substring(2, inputItems[1].Length - 2);
                            boardFlagsExt1 = Convert.ToUInt32(tempParam, 16);
                        }
                        else
                        {
                            boardFlagsExt1 = Convert.ToUInt32(inputItems[1], 16);
                        }
                        // The mask also clears every bit above 15, so "0x1234c" is written back as
                        // "0x2348".
                        boardFlagsExt1 = (UInt32)(boardFlagsExt1 & 0xFFFB);//make sure SCPC has bit2 of boardFlagsExt cleared.
                        line1 = inputItems[0] + " 0x" + boardFlagsExt1.ToString("x");
                        sb.AppendLine(line1.ToString());
                        
                    }
                    else if (inputItems[0].Contains("thermCalVal"))// 2G ~ 5G index
                    {
                        if (inputItems.Length < 3)
                            throw new Exception("Invalid Input line!" + line + " in file:" + files[0].FullName);
                        for (int j = 1; j < inputItems.Length; j++)
                        {
                            if (inputItems[j].Length > 0)
                                numChFilled1++;
                        }


                        var words1 = inputItems[0].Split('_');

                        if (words1.Length >= 4 && words1[1].Length > 0 && words1[2].Length > 0 && words1[3].Length > 0)
                        {
                            calBandIndx = Convert.ToInt32(words1[2]);
                            chainIndx = Convert.ToInt32(words1[3]);
                            line1 = inputItems[0];
                            if (words1[1].Equals("G"))
                            {
                                for (indx = 0; indx < numChFilled1; indx++)
                                {
                                    line1 = line1 + " " + (int)Math.Round(thermAvg[indx], 0);
                                }
                            }
                            else
                            {
                                for (indx = 0; indx < numChFilled1; indx++)
                                {
                                    line1 = line1 + " " + (int)Math.Round(thermAvg5G[indx], 0);
                                }
                            }
                            sb.AppendLine(line1.ToString());
                        }

                    }
                    else sb.AppendLine(line.ToString());
                } //end of file.read
                // The whole text is written in one call, and both files are closed only on this
                // path.
                file2.Write(sb.ToString());
                file.Close();
                file2.Close();
                DebugMessage.Write("warning", "Golden Bin file generated!!");
            }
            catch (Exception e)
            {
                // Logs the failing line together with the message.
                DebugMessage.Write("ERROR", "genGoldenBin(): " + e.Message + " at line:" + line);
                return false;
            }

            return true;
        }
    }

}
