/*
 * Builds a golden BDF image from a folder of board BDF binaries. It also converts BDF files
 * between bin and XML and moves BDFs between DUT, host and PC. Generation loads the NV definition
 * through TargetFactory.Target.AccessPoint, builds TPC field-path lists, converts each .bin to
 * XML, then copies every ticked calibration section of each file into genGoldenBin slot fileIndex.
 * After processing, the same section readers run with file index -1 to splice golden values into a
 * template image, and ProcessBDFCheckSum writes GoldenBin.bin. Initialization must run before any
 * handler, and GetTPCNVItemFieldNames before ConvertRawDataBin2XML, which reads the OLPC types it
 * fills.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Collections;
using System.Windows;
using Microsoft.Win32;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using MessageBox = System.Windows.MessageBox;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;
using Cursors = System.Windows.Input.Cursors;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.GoldenBinGen
{
    /// <summary>
    /// Interaction logic for GoldenBinGen.xaml
    /// </summary>
    public partial class GoldenBinGenPage
    {
        #region Variable Declarations

        /// <summary>
        /// Layout flags for the open-loop TPC per-channel record. ConvertRawDataBin2XML fills them
        /// from the OLPC[0] type in the NV definition, or forces fixed values for the fallback chip
        /// id. SetSelPhyCalTPCData uses them to compute read offsets, and GetSelPhyGoldenBinData
        /// uses them to emit padding values on write-back.
        /// </summary>
        private struct OLP_TYPE
        {
            /// <summary>
            /// Number of child fields of the OLPC[0] type whose names begin with reserved. On
            /// write-back each channel gets this many zeros, and the txgainIdx read offset of
            /// channel i grows by i times this value.
            /// </summary>
            public int reservedSize;
            /// <summary>
            /// Set when the OLPC[0] type has a dacGain child. For txgainIdx records it adds
            /// maxChain slots per earlier channel to read offsets. It also switches both read and
            /// write between DAC gain plus therm cal values and therm cal values alone.
            /// </summary>
            public bool HasDacGain;
            /// <summary>
            /// Set when the per-point CAL_DATA_PER_POINT_OLPC_NEW type has a pasetting field, or
            /// forced true for the fallback chip id.
            /// </summary>
            public bool HasPasetting;
            /// <summary>
            /// Set when the OLPC[0] type has a voltCalVal child. Reading shifts channel i by i
            /// slots; writing emits a single 0 after each channel's therm cal values.
            /// </summary>
            public bool HasVoltCalVal;
            /// <summary>
            /// Count of reserved fields in the per-point type, or of tpcRuntimeFlag fields when
            /// there are none. When above zero, every txgainIdx point written back carries one
            /// extra 0 after its index and gain.
            /// </summary>
            public int ChildReserveSize;
        }

        /// <summary>
        /// Primitive type names of the NV definition. ConvertDataTypeStringToDataType maps each
        /// known string to one member and everything else to custom. All value-counting code treats
        /// any non-custom type as exactly one value and expands custom types through
        /// GetCustomTypeArray.
        /// </summary>
        private enum DataType
        {
            uint8,
            uint16,
            uint32,
            uint64,
            int8,
            int16,
            int32,
            int64,

            /// <summary>
            /// The bitsN_M members map one-to-one from strings of the same spelling and count as
            /// one value each, like the integer types.
            /// </summary>
            bits0_1,
            bits0_2,
            bits0_3,
            bits0_4,
            bits0_5,
            bits0_6,
            bits0_7,
            bits1_1,
            bits1_2,
            bits1_3,
            bits1_4,
            bits1_5,
            bits1_6,
            bits1_7,
            bits2_1,
            bits2_2,
            bits2_3,
            bits2_4,
            bits2_5,
            bits2_6,
            bits3_1,
            bits3_2,
            bits3_3,
            bits3_4,
            bits3_5,
            bits4_1,
            bits4_2,
            bits4_3,
            bits4_4,
            bits5_1,
            bits5_2,
            bits5_3,
            bits6_1,
            bits6_2,
            bits7_1,

            /// <summary>
            /// Any type string that matches none of the names above, meaning a composite whose
            /// children have to be looked up in the definition.
            /// </summary>
            custom            
        }

        /// <summary>
        /// Declared with explicit int backing, so DEC is 0 and HEX is 1.
        /// </summary>
        public enum ENCODING : int
        {
            DEC,
            HEX
        }

        public enum NV_TYPE
        {
            BY_ID,
            BY_INDEX
        }

        /// <summary>
        /// Callback supplied by the host through LogMessageDelegate. InitiateMessageSend invokes it
        /// dynamically, and while it is null every log and error message of the page is dropped.
        /// </summary>
        Delegate logMessageDelegate = null;
        /// <summary>
        /// Write-only: the page never reads the delegate back, it only stores it for
        /// InitiateMessageSend.
        /// </summary>
        public Delegate LogMessageDelegate
        {
            set { logMessageDelegate = value; }
        }

        /// <summary>
        /// Created by Initialization and dereferenced by every handler, so Initialization has to
        /// run before any button of the page is used.
        /// </summary>
        GenGoldenBin genGoldenBin = null;
        /// <summary>
        /// Count of BDF files in genGoldenBin's file list. ConvertRawDataBin2XML sets it while
        /// converting, and the generate handler reads it again before its per-file loop.
        /// </summary>
        int numBinFilesTested;
        /// <summary>
        /// Static, so every page instance shares the lists. GetTPCNVItemFieldNames rebuilds them.
        /// Each entry is a comma-joined field path written innermost first, such as child,parent,
        /// which is the form GetNVFieldValueIdx expects.
        /// </summary>
        static ArrayList TPCNVFieldNameList;
        /// <summary>
        /// Paths under SCAN_CAL_DATA types, walked by GetNVScanCalXMLData.
        /// </summary>
        static ArrayList TPCNVFieldNameListScanCal;
        /// <summary>
        /// Paths under CAL_DATA_PER_FREQ_GTX_EXT types, walked by GetNVSWPAXMLData.
        /// </summary>
        static ArrayList TPCNVFieldNameListSWPA;
        /// <summary>
        /// Paths under baseEepHeader fields; GetSelPhyNVTPCXMLData scans them for tpc_flag on the
        /// fallback chip id.
        /// </summary>
        static ArrayList TPCNVFieldNameListROME;
        /// <summary>
        /// Chains per PHY handed to GenGoldenBin and SetMaxTxChains. The fallback branch of
        /// ConvertRawDataBin2XML sets it to 2, and because it is static that value stays for the
        /// rest of the process.
        /// </summary>
        static int maxChainsPerPhy = 8;
        /// <summary>
        /// Table sizes Initialization uses to construct genGoldenBin. ConvertRawDataBin2XML later
        /// replaces the working GlutSize and PlutSize fields with sizes read from the definition.
        /// </summary>
        static int maxGlutSize = 16;
        static int maxPlutSize = 10;
        /// <summary>
        /// Empty for definitions that carry GLUT and PLUT sizes. ConvertRawDataBin2XML sets it to a
        /// fixed chip id when they do not, and many steps branch on that exact string.
        /// </summary>
        public string chipid = "";
        /// <summary>
        /// Shared OLPC layout flags, written only by ConvertRawDataBin2XML and read when TPC
        /// records are parsed or rebuilt.
        /// </summary>
        private OLP_TYPE OLPCtype;

        // For Golden bin gen page
        int PHYnum=1, GlutSize=5, PlutSize=10;
        /// <summary>
        /// ValidateNVDefinitionFile sets this to true before reading and then picks its success or
        /// schema-failure message from it.
        /// </summary>
        bool NvDefValidationSuccess=true;
        /// <summary>
        /// One dialog instance reused by OpenFileName, which replaces its Filter on each call.
        /// </summary>
        System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
        /// <summary>
        /// Subkey under HKEY_CURRENT_USER that holds the last used paths. The constructor reads it,
        /// and SaveRegKey writes it, creating it on first use.
        /// </summary>
        const string NVRegKeyBase = @"Software\Talvavan\QRCT\WLAN";
        /// <summary>
        /// Value names under NVRegKeyBase for the definition file, BDF folder, log file and golden
        /// template file boxes.
        /// </summary>
        const string NVRegKeyNVDefFile = "LastNVDefFile";
        const string NVRegKeyNVBdfPath = "LastNVBdfPath";
        const string NVRegKeyNVLogFile = "LastNVLogFile";
        const string NVRegKeyNVGoldenBinFile = "LastNVGoldenBinFile";
        /// <summary>
        /// Each folder browse handler replaces this with a fresh dialog before showing it.
        /// </summary>
        System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

        #endregion

        /// <summary>
        /// Restores the four path boxes from the registry. When the key does not exist yet the
        /// boxes keep their XAML values. A missing value name makes GetValue return null, and the
        /// cast passes that null on to Text.
        /// </summary>
        public GoldenBinGenPage()
        {
            InitializeComponent();
            // Add regkey of NvDef
            RegistryKey regKey = Registry.CurrentUser.OpenSubKey(NVRegKeyBase, RegistryKeyPermissionCheck.ReadWriteSubTree);
            // The key is opened with read/write permission, though the constructor only reads the
            // values and closes it.
            if (regKey != null)
            {                
                txtNVDef.Text = (String)regKey.GetValue(NVRegKeyNVDefFile);
                txtBDF.Text = (String)regKey.GetValue(NVRegKeyNVBdfPath);
                txtLog.Text = (String)regKey.GetValue(NVRegKeyNVLogFile);
                txtGBinBDF.Text = (String)regKey.GetValue(NVRegKeyNVGoldenBinFile);
                regKey.Close();
            }

        }

        /// <summary>
        /// Resets the PHY count and GLUT/PLUT sizes to the static maxima and replaces genGoldenBin
        /// with a new instance, dropping anything an earlier instance had gathered. It has to run
        /// before any handler of the page.
        /// </summary>
        public void Initialization()
        {
            GlutSize = maxGlutSize;
            PlutSize = maxPlutSize;
            // GenGoldenBin.maxPHYNUM is static, and ConvertRawDataBin2XML sets it to 2 for the
            // fallback chip id, so a later Initialization builds a two-PHY instance.
            PHYnum = GenGoldenBin.maxPHYNUM;
            genGoldenBin = new GenGoldenBin(GlutSize, PlutSize, maxChainsPerPhy, GenGoldenBin.maxPHYNUM);
        }

        #region InitiateMessageSend

        /// <summary>
        /// Forwards a message to the host by packing area, type and payload into an object array
        /// and calling DynamicInvoke. The delegate must therefore take exactly these three
        /// parameters in this order, or the call throws.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, Object suppliedData)
        {
            // InvokeMessageSend is a delegate which accepts an Area from ControlArea
            object[] delegateParameters = { controlArea, messageType, suppliedData };
            // With no host callback set, the message is discarded.
            if (logMessageDelegate != null) logMessageDelegate.DynamicInvoke(delegateParameters);
        }

        #endregion

        #region GoldenBinGen

        /// <summary>
        /// Validates an XML file against an XSD and returns true only on a clean read. Schema
        /// violations reach this method as XmlSchemaException while the reader advances, because no
        /// ValidationEventHandler is attached. A missing schema file logs an error and returns
        /// false without opening nvDefFile.
        /// </summary>
        private bool ValidateNVDefinitionFile(string nvDefFile, string NvDefSchema)
        {
            // Stays false when the schema file is missing or reading throws.
            bool bStatus = false;

            if (File.Exists(NvDefSchema))
            {
                // Create an XML reader for this file.
                XmlSchemaSet schemas = new XmlSchemaSet();
                // The schema set holds only this one XSD, which every node read from nvDefFile is
                // checked against.
                schemas.Add("", NvDefSchema);
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ValidationType = ValidationType.Schema;
                settings.Schemas = schemas;

                // Read entire tree.
                XmlReader rdr = XmlReader.Create(nvDefFile, settings);
                // XmlReader.Create just above sits outside the try, so anything it throws reaches
                // the caller. In the generate handler that lands in the general catch and is
                // logged as Failed.
                NvDefValidationSuccess = true;

                // The empty loop only drives the reader; validation errors surface as exceptions
                // while it advances.
                try
                {
                    while (rdr.Read()) ;
                }
                catch (XmlSchemaException)
                {
                    // On a schema violation the reader is closed and false is returned, with no
                    // log line written here.
                    rdr.Close();
                    return bStatus = false;
                }
                catch (XmlException)
                {
                    // Malformed XML takes the same quiet path as a schema violation.
                    rdr.Close();
                    return bStatus = false;                        
                }
                // Check if validation succeded
                if (NvDefValidationSuccess)
                {
                    // Reached only after the whole document was read without an exception. With
                    // the flag set true just before reading, this logs the success message and
                    // returns true.
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "NV def File validation SUCCESS. NVfile:" + nvDefFile);
                    bStatus = true;
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Schema check failure. NVfile:" + nvDefFile);
                    bStatus = false;
                }
                rdr.Close();
            }
            else
            {
                // Missing schema: nvDefFile is never opened, and false is returned after the
                // schema path is logged.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: NV Schema file not exist--"+NvDefSchema);
            }         
            return bStatus;
        }

        /// <summary>
        /// Writes one string value under NVRegKeyBase, creating the subkey the first time. If
        /// creation also yields null, the value is silently not saved. RegistryKey.SetValue rejects
        /// a null value with ArgumentNullException.
        /// </summary>
        private void SaveRegKey(string regKey, string regVal)
        {
            RegistryKey regkey = Registry.CurrentUser.OpenSubKey(NVRegKeyBase, RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (regkey == null)
            {
                // First time creation, create the key
                regkey = Registry.CurrentUser.CreateSubKey(NVRegKeyBase);
            }

            if (regkey != null)
            {
                // Update the value
                regkey.SetValue(regKey, regVal);
                regkey.Close();
            }
        }

        /// <summary>
        /// Runs the whole golden bin generation. It checks inputs, converts every BDF .bin in the
        /// chosen folder to XML, and loads each file to copy the ticked sections into genGoldenBin.
        /// It then processes them and writes GoldenBin.bin beside the template. Every return inside
        /// the try skips GoldenBinClear, MsgLogOff and the final summary line; any exception is
        /// logged as Failed.
        /// </summary>
        private void btnGenGoldenBin_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Input.Mouse.SetCursor(Cursors.Wait);
            // Set to 1 only when GetGoldenBin succeeds, and it decides between the SUCCESS line
            // and the Failed line that quotes LogFileData. The loader also writes into it through
            // out parameters during the per-file loop.
            int bStatus = 0;
            int iItemNum = 0;
            // Receives error text from the target's loader calls and is quoted in the final Failed
            // message.
            string LogFileData = string.Empty;
            string nvFileName;
            // Passed as the isTPCNV argument of every section reader, so all of them query the NV
            // store with false.
            bool noSWPAdata = false;
            // The four paths are stored in the registry before any check, so even a run that fails
            // at once keeps them for the next start.
            try
            {

                // Save Regkeys
                SaveRegKey(NVRegKeyNVDefFile, txtNVDef.Text);
                SaveRegKey(NVRegKeyNVBdfPath, txtBDF.Text);
                SaveRegKey(NVRegKeyNVLogFile, txtLog.Text);
                SaveRegKey(NVRegKeyNVGoldenBinFile, txtGBinBDF.Text);
                // A GoldenBin.bin left in the BDF folder by an earlier run is deleted before
                // generation begins.
                if (File.Exists(txtBDF.Text + "\\GoldenBin.bin"))
                {
                    File.Delete(txtBDF.Text + "\\GoldenBin.bin");
                }

                // An empty BDF folder box stops the run with only this log line.
                if (txtBDF.Text.Length <= 0)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", btnGoldenBinGen.Tag.ToString() + "Error: Please select BDF file folder first.\r\n");
                    return;
                }

                // The default log is Goldenbin.log inside the BDF folder. The trailing backslash
                // test keeps the separator single: a folder ending in a backslash gets the name
                // appended directly.
                if (txtLog.Text.Length <= 0)
                {
                    if (txtBDF.Text.EndsWith("\\")) //Check, The directory name can end by "\"
                        txtLog.Text = txtBDF.Text + "Goldenbin.log";
                    else
                        txtLog.Text = txtBDF.Text + "\\Goldenbin.log";
                }

                // Opens genGoldenBin's message log on txtLog's path. MsgLogOff after the loop and
                // in both catch blocks closes it.
                genGoldenBin.MsgLogSet(true, txtLog.Text, false);

                int iStart = 0;
                // Passed to GetGoldenBin as its last argument: 1 normally, and 0 for the fallback
                // chip id.
                int iDirection = 1;
                // Both schemas are located relative to the application base directory. The first
                // checks the NV definition, the second each per-BDF XML produced by conversion and
                // the template XML.
                string schemaFile =  AppDomain.CurrentDomain.BaseDirectory + @"..\Databases\NVFiles\RFA_NvDefinition_Schema.xsd";
                string schemaFile1 = AppDomain.CurrentDomain.BaseDirectory + @"..\Databases\NVFiles\NVSource.xsd";

                // At least one section checkbox must be ticked; otherwise nothing would be
                // gathered.
                if (chkGLUT.IsChecked != true && chkPLUT.IsChecked != true && chkSCPC.IsChecked != true &&
                    chkScanCal.IsChecked != true && chk2PTCal.IsChecked != true && chkSWPA.IsChecked != true &&
                    chkRxNF.IsChecked != true && chkRxNFE.IsChecked != true && chkRSSI.IsChecked != true &&
                    chkXtalCal.IsChecked != true && chkIBFCal.IsChecked != true)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", btnGoldenBinGen.Tag.ToString() + "Error: at lease one of item - GLUT/PLUT/SCPC/Rx_NFE/RSSI/XtalCal/IBFCal need to be selected.\r\n");
                    return;
                }

                // Short-circuit: the definition is loaded only after it passes the schema check.
                // If either step fails, the whole block is skipped, bStatus stays 0 and the run
                // ends with the Failed message.
                if (ValidateNVDefinitionFile(txtNVDef.Text, schemaFile) && TargetFactory.Target.AccessPoint.LoadNVDefinitionFile(txtNVDef.Text, true, out iItemNum, true, ref LogFileData) != 0)
                {
                    // The TPC field-path lists and per-PHY OLPC/CLPC slots must exist before
                    // ConvertRawDataBin2XML, which reads OLPC[0].nvType to detect the record
                    // layout. Zero entries in the main list stops the run.
                    if (GetTPCNVItemFieldNames() == 0)
                    {
                        return;
                    }

                    // Converts every .bin in the BDF folder to XML. It also sets chipid, the
                    // GLUT/PLUT sizes, OLPCtype and genGoldenBin's file list, all of which the
                    // loop below relies on.
                    if (!ConvertRawDataBin2XML(true, 1, 0, true))
                    {
                        return;
                    }

                    // For the fallback chip id, the sections it does not handle are unticked for
                    // the rest of the run, and GetGoldenBin gets 0 instead of 1 as its last
                    // argument.
                    if (chipid.Equals("QC6174"))
                    {
                        chkRxNFE.IsChecked = false;
                        chkRSSI.IsChecked = false;
                        chkRxNF.IsChecked = false;
                        chkIBFCal.IsChecked = false;
                        chkScanCal.IsChecked = false;
                        iDirection = 0;
                        iStart = 1;
                    }

                    // Re-reads the file count from genGoldenBin. The loop index here is the slot
                    // each section reader fills.
                    numBinFilesTested = genGoldenBin.GetNumBinFilesTested();

                    // Each file's XML is schema-checked, loaded into the NV store, and its ticked
                    // sections copied into slot fileIndex. Table sizing from the NV definition
                    // happens only at fileIndex 0, so allocation is done once before any data is
                    // stored.
                    for (int fileIndex = 0; fileIndex < numBinFilesTested; fileIndex++)
                    {
                        nvFileName = genGoldenBin.GetBinFile(fileIndex);
                        // A BDF XML that fails NVSource.xsd stops the whole run.
                        if (!ValidateNVDefinitionFile(nvFileName + ".xml", schemaFile1))
                        {
                            return;
                        }

                        LogFileData = string.Empty;
                        // LoadNVItems replaces the values held in the NV store with this file's
                        // values. On the first file, except for the fallback chip id,
                        // GetNVMaxTxChains also derives the chain count per PHY from the TPC field
                        // list. A PHY 0 without chains stops the run.
                        if (TargetFactory.Target.AccessPoint.LoadNVItems(nvFileName + ".xml", true, out bStatus, noSWPAdata, ref LogFileData) == 0 || (fileIndex == 0 && !chipid.Equals("QC6174") && GetNVMaxTxChains() == false))
                        {
                            return;
                        }

                        // GLUT, PLUT and SCPC all come from the TPC data item, which is read once
                        // per file when any of them is ticked.
                        if (chkGLUT.IsChecked == true || chkPLUT.IsChecked == true || chkSCPC.IsChecked == true)
                            if (!GetSelPhyNVTPCXMLData(fileIndex, noSWPAdata))
                            {
                                return;
                            }

                        if (chkSWPA.IsChecked == true)
                        {
                            if (fileIndex == 0)
                            {
                                // If the definition has no calPerPoint_gtxExt fields, SWPA is
                                // unticked and stays skipped for this run's later files and for
                                // processing. Otherwise genGoldenBin is switched to switched-PA
                                // mode once.
                                if (GetNVSwitchedPAMax())
                                {
                                    //set the switch pa mode flag true
                                    if (!genGoldenBin.SetBSwitchedPAMode())
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    chkSWPA.IsChecked = false;
                                }

                            }
                            // Tested again because the branch above may just have unticked SWPA.
                            if (chkSWPA.IsChecked == true && !GetNVSWPAXMLData(fileIndex, noSWPAdata))
                            {
                                return;
                            }
                        }

                        if (chkScanCal.IsChecked == true)
                        {
                            if (fileIndex == 0)
                            {
                                
                                // Sizes the scan-cal tables from the definition on the first file.
                                // A definition without SCAN_CAL_DATA types stops the run and
                                // leaves that note in LogFileData.
                                if (!GetNVScanCalMax())
                                {
                                    LogFileData = "SCAN_CAL_DATA size 0 in NVdefinition.xml, you can't check ScanCal";
                                    return;
                                }

                                // SetScanCalTables must follow GetNVScanCalMax, which stores the
                                // sizes it allocates from.
                                if (!genGoldenBin.SetScanCalTables())
                                {
                                    return;
                                }

                                
                            }
                            if (!GetNVScanCalXMLData(fileIndex, noSWPAdata))
                            {
                                return;
                            }

                        }

                        if (chkRxNFE.IsChecked == true)
                        {
                            // Short-circuit: on the first file the NFE sizes are read and must be
                            // non-zero before the data read. Later files go straight to the data
                            // read.
                            if ((fileIndex == 0 && !GetNVRxNFECalMax()) || !GetSelPhyNVNFEXMLData(fileIndex, noSWPAdata))
                            {
                                return;
                            }
                        }

                        if (chkRSSI.IsChecked == true)
                        {
                            // Gain-table sizes and then table allocation are done once, on the
                            // first file; either failing stops the run.
                            if (fileIndex == 0 && (!GetNVRxGainCalMax() || !genGoldenBin.SetRxGainTables()))
                            {
                                return;
                            }
                            if (!GetNVRSSIXMLData(fileIndex, noSWPAdata))
                            {
                                return;
                            }
                        }

                        if (chkRxNF.IsChecked == true)
                        {
                            // Sizing and allocation run in this order, first for the plain tables
                            // and then for the per-chain tables, because each Set call uses the
                            // sizes the preceding GetRxNFCalMax stored.
                            if (fileIndex == 0 && (!GetRxNFCalMax(false) || !genGoldenBin.SetRxNFCalTables() ||
                                                   !GetRxNFCalMax(true) || !genGoldenBin.SetRxNFCalChainTables()))
                            {
                                return;
                            }
                            // Both the plain and the per-chain NF sections are read from every
                            // file.
                            if (!GetNVRxNFCalXMLData(fileIndex, noSWPAdata, false) ||
                                !GetNVRxNFCalXMLData(fileIndex, noSWPAdata, true))
                            {
                                return;
                            }

                        }

                        if (chkXtalCal.IsChecked == true)
                        {
                            // Crystal tables need no size lookup, only allocation on the first
                            // file.
                            if (fileIndex == 0 && !genGoldenBin.SetXtalCalTables())
                            {
                                return;
                            }
                            if (!GetNVXtalCalXMLData(fileIndex, noSWPAdata))
                            {
                                return;
                            }
                        }

                        if (chk2PTCal.IsChecked == true)
                        {
                            if (fileIndex == 0)
                            {
                                // A definition without twoPointCalPout70 fields stops the run; the
                                // count found here feeds Set2PTCals.
                                if (!GetNV2PTCalMax())
                                {
                                    LogFileData = "TWO_PT_CAL_CONFIG size 0 in NVdefinition.xml, you can't check 2PTcal";
                                    return;
                                }

                                if (!genGoldenBin.Set2PTCals())
                                {
                                    return;
                                }
                            }
                            if (!GetNV2PTCalXMLData(fileIndex, noSWPAdata))
                            {
                                return;
                            }
                        }

                        if (chkIBFCal.IsChecked == true)
                        {
                            if (fileIndex == 0)
                            {
                                // Table count, channels, chains and gain points come from the
                                // definition; finding none stops the run.
                                if (!GetNVIBFCalMax())
                                {
                                    LogFileData = "CAL_IBF size 0 in NVdefinition.xml, you can't check IBFCal";
                                    return;
                                }

                                if (!genGoldenBin.SetIBFCalTables())
                                {
                                    return;
                                }
                            }
                            if (!GetNVIBFCalXMLData(fileIndex, noSWPAdata))
                            {
                                return;
                            }
                        }

                    }// for

                    // All processing and the final write sit under GLUT, so a run without GLUT
                    // ticked writes no golden bin and ends with the Failed message.
                    if (chkGLUT.IsChecked == true)
                    {
                        // A failed GLUT pass is logged and skips every later step.
                        if (genGoldenBin.ProcessGLUT() == false)
                        {
                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", btnGoldenBinGen.Tag.ToString() + "Error: ProcessGLUT failed\r\n");
                        }
                        else
                        {

                            if (chkPLUT.IsChecked == true)
                            {

                                // PLUT needs the PDADC targets from TPC_Config, except for the
                                // fallback chip id.
                                if (!chipid.Equals("QC6174") && !GetNVTPCPLUTConst())
                                {
                                    return;
                                }
                                if (genGoldenBin.ProcessPLUT() == false)
                                {
                                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", btnGoldenBinGen.Tag.ToString() + "Error: ProcessPLUT failed\r\n");
                                    return;
                                }
                            }

                            // SWPA, scan-cal and two-point failures are only logged; the run goes
                            // on toward the write.
                            if (chkSWPA.IsChecked == true && genGoldenBin.ProcessSwitchPAGLUT() == false)
                            {
                                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", btnGoldenBinGen.Tag.ToString() + "ProcessSwitchPAGLUT data are All 0 in raw BDF data\r\n");
                            }

                            if (chkScanCal.IsChecked == true)
                            {
                            if (genGoldenBin.ProcessScanCal() == false)
                            {
                                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", btnGoldenBinGen.Tag.ToString() + "ProcessScanCal data are All 0 in raw BDF data\r\n");
                            }
                            }

                            if (chk2PTCal.IsChecked == true)
                            {
                                if (genGoldenBin.Process2PTCal() == false)
                                {
                                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", btnGoldenBinGen.Tag.ToString() + "Process2PTCal data are All 0 in raw BDF data\r\n");
                                }
                            }

                            // SCPC's result is not checked.
                            if (chkSCPC.IsChecked == true)
                            {
                            genGoldenBin.ProcessSCPC();
                            }

                            // RxNF, RSSI, IBFCal, XtalCal and the final write follow RxNFE, so
                            // when RxNFE is ticked ProcessRxNFE has to succeed before a golden bin
                            // is produced.
                            {
                                // If RxNFE is ticked and fails, nothing below runs and no golden
                                // bin is written. Otherwise, including when RxNFE is unticked, the
                                // remaining sections and the write follow.
                                if (chkRxNFE.IsChecked == true && genGoldenBin.ProcessRxNFE() == false)
                                {
                                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", btnGoldenBinGen.Tag.ToString() + "Error: ProcessRxNFE failed\r\n");
                                }
                                else
                                {

                                    if (chkRxNF.IsChecked == true)
                                    {
                                        // Plain NF tables are processed first, then the per-chain
                                        // tables; either failure stops the run.
                                        if (genGoldenBin.ProcessRxNF(false) == false)
                                        {
                                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", btnGoldenBinGen.Tag.ToString() + "Error: ProcessRxNF failed\r\n");
                                            return;
                                        }
                                        if (genGoldenBin.ProcessRxNF(true) == false)
                                        {
                                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", btnGoldenBinGen.Tag.ToString() + "Error: ProcessRxNFPerChain failed\r\n");
                                            return;
                                        }
                                    }

                                    // A failed RSSI pass skips the IBF, scan-cal and crystal steps
                                    // and the write.
                                    if (chkRSSI.IsChecked == true && genGoldenBin.ProcessRSSI() == false)
                                    {
                                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", btnGoldenBinGen.Tag.ToString() + "Error: ProcessRSSI failed\r\n");
                                    }
                                    else
                                    {
                                        // IBF and scan-cal failures are logged and the run
                                        // continues.
                                        if (chkIBFCal.IsChecked == true && genGoldenBin.ProcessIBFCal() == false)
                                        {
                                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", btnGoldenBinGen.Tag.ToString() + "ProcessIBFCal data are All 0 in raw BDF data\r\n");
                                        }
                                        if (chkScanCal.IsChecked == true)
                                        {
                                            if (genGoldenBin.ProcessScanCal() == false)
                                            {
                                                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", btnGoldenBinGen.Tag.ToString() + "ProcessScanCal data are All 0 in raw BDF data\r\n");
                                            }
                                        }
                                        if (chkXtalCal.IsChecked == true)
                                        {
                                            // The fallback chip id uses the srif variant of
                                            // crystal processing. Failure stops the run before any
                                            // file is written.
                                            bool retVal = true;
                                            if (!chipid.Equals("QC6174"))
                                            {
                                                retVal = genGoldenBin.ProcessXtalCal();
                                            }
                                            else
                                            {
                                                retVal = genGoldenBin.ProcessXtalCal_srif();
                                            }
                                            if (!retVal)
                                            {
                                                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", btnGoldenBinGen.Tag.ToString() + "Error: ProcessXtalCal failed, all capIn are 0\r\n");
                                                return;
                                            }
                                        }
                                        iItemNum = 0;

                                        // With no golden template chosen, the first tested BDF
                                        // serves as the template, and its XML already exists from
                                        // conversion. Otherwise the template's extension is cut at
                                        // the last dot and the template is converted to XML first.
                                        // A name with no dot makes LastIndexOf return -1,
                                        // Substring throws, and the general catch reports it.
                                        if (txtGBinBDF.Text.Length == 0)
                                        {
                                            nvFileName = genGoldenBin.GetBinFile(0);
                                        }
                                        else
                                        {
                                            int ff = 0;
                                            ff = txtGBinBDF.Text.LastIndexOf(".");
                                            nvFileName = txtGBinBDF.Text.Substring(0, ff);

                                            if (TargetFactory.Target.AccessPoint.LoadNVFromBDFbin2XML(nvFileName, true, out iItemNum, true, 1, 0, ref LogFileData) == 0)
                                            {
                                                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", LogFileData);
                                                return;
                                            }
                                        }

                                        // GetGoldenBin writes GoldenBin.xml and GoldenBin.bin into
                                        // the template's folder; only its success sets bStatus to
                                        // 1.
                                        if (GetGoldenBin(nvFileName, true, out iItemNum, iDirection) == false)
                                        {
                                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", btnGoldenBinGen.Tag.ToString() + "Error: Golden bin gneration failed.\r\n");
                                            bStatus = 0;
                                        }
                                        else
                                        {
                                            bStatus = 1;
                                        }
                                    }
                                }
                            }
                        }
                    }//if (chkGLUT.IsChecked == true)
                }
                // Reached on normal completion, including when the earlier checks fell through
                // without a write.
                genGoldenBin.GoldenBinClear();
                genGoldenBin.MsgLogOff();

                if (bStatus == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", btnGoldenBinGen.Tag.ToString() + "GoldenBinGen SUCCESS\r\n");
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "GoldenBinGen Failed: " + LogFileData);
                }

                System.Windows.Input.Mouse.SetCursor(Cursors.Arrow);
            }
            catch (WLANTestInputException exc)
            {
                // Both catch blocks close the message log, log the exception message with the
                // button tag, and reset the cursor through OverrideCursor.
                genGoldenBin.MsgLogOff();
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnGoldenBinGen.Tag.ToString() + " " + exc.Message);
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
            }
            catch (Exception exc)
            {
                genGoldenBin.MsgLogOff();
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnGoldenBinGen.Tag.ToString() + " " + exc.Message);
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Builds the golden image from the template whose path without extension is fileName. It
        /// reloads the definition and loads the template XML. It then runs every ticked section
        /// reader with file index -1, so each one replaces its section in the NV store with
        /// genGoldenBin's values. The store is exported under GoldenBin-s, turned into
        /// GoldenBin-s.binBeforeChecksum, renamed to the GoldenBin names and checksummed into
        /// GoldenBin.bin.
        /// </summary>
        private bool GetGoldenBin(string fileName, bool clearLoadedValues, out int noOfNVItems, int NVitemNums)
        {
            int ifileNameLen;

            bool bStatus = true;
            string LogFileData = string.Empty;
            string nvFileName;

            noOfNVItems = -1;
            string strBDFFileName;

            // Output files go beside the template: a template at dir\board gives dir\GoldenBin.
            // With no backslash, LastIndexOf gives -1, the prefix is empty and the name is
            // relative.
            ifileNameLen = fileName.LastIndexOf("\\");
            strBDFFileName = fileName.Substring(0,ifileNameLen+1) + "GoldenBin";

            int bstatus = 0;
            bool noSWPAdata = false;
            // The definition is reloaded before the template is read, replacing whatever state the
            // per-file loop left in the NV store.
            if (TargetFactory.Target.AccessPoint.LoadNVDefinitionFile(txtNVDef.Text, true, out bstatus, noSWPAdata, ref LogFileData) == 0)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + LogFileData);
                return false;
            }

            string nvFileSchema = AppDomain.CurrentDomain.BaseDirectory + @"..\Databases\NVFiles\NVSource.xsd";
            // The template XML must pass NVSource.xsd before it is loaded.
            if (!ValidateNVDefinitionFile(fileName + ".xml", nvFileSchema))
            {
                return false;
            }

            LogFileData = string.Empty;
            if (TargetFactory.Target.AccessPoint.LoadNVItems(fileName + ".xml", true, out bstatus, noSWPAdata, ref LogFileData) == 0)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + LogFileData);
                return false;
            }


                // Each reader fetches its item's current value string before splicing, so readers
                // that write into the same item keep each other's changes. A false from any reader
                // stops the write.
                if (chkGLUT.IsChecked == true || chkPLUT.IsChecked == true || chkSCPC.IsChecked == true)
                    // Set the new TPC values
                    if (!GetSelPhyNVTPCXMLData(-1, noSWPAdata))
                    {
                        return false;
                    }

                if (chkRxNFE.IsChecked == true && !GetSelPhyNVNFEXMLData(-1, noSWPAdata))
                {
                    return false;
                }

                if (chkRxNF.IsChecked == true)
                {
                    if(!GetNVRxNFCalXMLData(-1, noSWPAdata, false))
                    {
                        return false;
                    }
                    if (!GetNVRxNFCalXMLData(-1, noSWPAdata, true))
                    {
                        return false;
                    }
                }

                if (chkRSSI.IsChecked == true && !GetNVRSSIXMLData(-1, noSWPAdata))
                {
                    return false;
                }

                if(chkXtalCal.IsChecked == true && !GetNVXtalCalXMLData(-1, noSWPAdata))
                {
                    return false;
                }


                if(chkIBFCal.IsChecked == true && !GetNVIBFCalXMLData(-1, noSWPAdata))
                {
                    return false;
                }

                if (chk2PTCal.IsChecked == true && !GetNV2PTCalXMLData(-1, noSWPAdata))
                {
                    return false;
                }

                if (chkSWPA.IsChecked == true && !GetNVSWPAXMLData(-1, noSWPAdata))
                {
                    return false;
                }

                if (chkScanCal.IsChecked == true && !GetNVScanCalXMLData(-1, noSWPAdata))
                {
                    return false;
                }

                LogFileData = string.Empty;
                // Reset before the export; the loader sets it through its out parameter.
                noOfNVItems = -1; // Save the bin file

                // Exported under GoldenBin-s. The two loader calls are expected to leave
                // GoldenBin-s.xml and GoldenBin-s.binBeforeChecksum, which are then renamed to the
                // GoldenBin names.
                nvFileName = strBDFFileName + "-s";
                if (TargetFactory.Target.AccessPoint.LoadNVFromBDFbin2XML(nvFileName, true, out noOfNVItems, noSWPAdata, 1, 0, ref LogFileData) == 0)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", LogFileData);
                    return false;
                }

            // Write the loaded NV items back to a binary file
            if (TargetFactory.Target.AccessPoint.LoadNVFromBDFXML2bin(nvFileName, true, out noOfNVItems, noSWPAdata, ref LogFileData) == 0)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", LogFileData);
                return false;
            }

            // Rename the file
            File.Move(nvFileName + ".binBeforeChecksum", strBDFFileName + ".binBeforeChecksum");
            // File.Move throws IOException when its destination exists. The .xml destination is
            // therefore deleted first. GoldenBin.binBeforeChecksum, moved just above, is deleted
            // by ProcessBDFCheckSum after each successful checksum.
            if (File.Exists(strBDFFileName + ".xml"))
            {
                File.Delete(strBDFFileName + ".xml");
            }
            File.Move(nvFileName + ".xml", strBDFFileName + ".xml");
            
            // Process the checksum
            if (ProcessBDFCheckSum(strBDFFileName) == false)
            {
                return false;
            }

            // Reached after ProcessBDFCheckSum has written GoldenBin.bin and removed its source;
            // bStatus is still true here.
            return bStatus;
        }

        /// <summary>
        /// Two modes, chosen by fileIndex. With fileIndex &gt;= 0 it reads two capacitor values
        /// from every XTAL_CAL_DATA field of XTAL_CAL_SECTION into genGoldenBin table iTable,
        /// counting tables in field order. With a negative fileIndex it rebuilds the item's whole
        /// value list with the golden pair spliced in at each field and writes it back. For
        /// example, ten values with pairs at 2 and 6 become v0,v1,g0,g1,v4,v5,h0,h1,v8,v9.
        /// </summary>
        private bool GetNVXtalCalXMLData(int fileIndex, bool isTPCNV)
        {

            string theFieldValue, NVFieldFullName = "";
            int idx = 0;
            string nvTypeField="";
            string fieldStr;
            string[] nvFieldType, nvFieldName, nvValues;
            string NVitemName = "XTAL_CAL_SECTION";
            // The fallback chip id keeps its crystal values in the BDF item, under BASE_EEP_HEADER
            // fields.
            if (chipid.Equals("QC6174"))
            {
                NVitemName = "BDF";
            }
            if (!GetNVItemAllInfos(NVitemName, out nvFieldType, out nvFieldName, out nvValues, isTPCNV))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error(s) in NV definition couldn't find " + NVitemName);
                return false;
            }

            int idx0 = 0;
            int idx1 = 0;
            int idx2 = 0;
            int iTable = 0;
            // Two values per table, the capIn and capOut pair.
            int capSize = 2;
            string strXtalCalData = "";
            string strXtalCalChar = "";
            fieldStr = "";
            idx0 = 0;
            // Walks the top-level fields in order. iTable counts the matching fields, so table
            // numbers follow their order in the definition.
            for (; idx0 < nvFieldType.Length; idx0++)
            {
                string strname = "XTAL_CAL_DATA";
                if (chipid.Equals("QC6174"))
                {
                    strname = "BASE_EEP_HEADER";
                }
                if (nvFieldType[idx0].Equals(strname))
                {
                    if (!chipid.Equals("QC6174"))
                    {
                        // This leaf,parent path is resolved by GetNVFieldValueIdx to the value
                        // offset of the pair's first element. For the fallback chip id, that first
                        // value is capout.
                        NVFieldFullName = "calCapIn,"+nvFieldName[idx0];
                    }
                    else
                    {
                        NVFieldFullName = "xtal_capout_srif,"+nvFieldName[idx0];
                    }
                    idx = GetNVFieldValueIdx(nvFieldType, nvFieldName, NVFieldFullName, isTPCNV);

                    if (fileIndex >= 0)
                    {
                        GetTheFieldValues(nvValues, idx, capSize, out theFieldValue);

                        // Offset 0 is treated as not found, as is an offset past the end.
                        // GetNVFieldValueIdx returns the full flattened count when the path
                        // matched nothing.
                        if (idx == 0 || idx >= nvValues.Length)
                        {
                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error(s) in NV definition couldn't find " + NVFieldFullName);
                            return false;
                        }

                        // iTable++ advances only after use, so the first matching field fills
                        // table 0.
                        if (!SetSelTableXtalCalData(fileIndex, theFieldValue, iTable++))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Golden pair for this table in NV order, taken from GetXtalCalDataString
                        // with file index -1.
                        theFieldValue = GetXtalCalDataString(-1, iTable++);
                        string[] strData = theFieldValue.Split(',');

                        int lp1 = 0;
                        // Copies the unchanged values between the previous block's end (idx2) and
                        // this field, then the golden pair. strXtalCalData grows in NV order,
                        // while strXtalCalChar keeps the original values for the log.
                        for (idx1 = idx2; idx1 < idx; idx1++)
                        {
                            strXtalCalChar += (nvValues[idx1] + ",");
                            strXtalCalData += (nvValues[idx1] + ",");
                        }
                        for (idx1 = idx; idx1 < (idx + capSize); idx1++)
                        {
                            strXtalCalChar += (nvValues[idx1] + ",");
                            fieldStr += (strData[lp1] + ",");
                            strXtalCalData += (strData[lp1++] + ",");
                        }
                        // The next copy resumes just after the spliced pair.
                        idx2 = (idx + capSize);

                        genGoldenBin.MsgLog("", "***********" + NVFieldFullName);
                        genGoldenBin.MsgLog("", fieldStr);
                        genGoldenBin.MsgLog("", "*********** GetNVXtalCalXMLData orig");
                        genGoldenBin.MsgLog("", strXtalCalChar);


                    }//else
                }//if (nvFieldType[idx0].Equals("XTAL_CAL_DATA"))
            }
            // memcpy for BDF binary file to write
            if(fileIndex < 0)
            {
                // Appends everything after the last spliced block, then trims the final comma.
                for (int k = idx2; k < nvValues.Length; k++)
                {
                    strXtalCalData = (strXtalCalData + nvValues[k] + ",");
                }
                // Remove last ","
                strXtalCalData = strXtalCalData.Substring(0, strXtalCalData.Length - 1);

                genGoldenBin.MsgLog("", "***********" + NVFieldFullName);
                genGoldenBin.MsgLog("", fieldStr);
                genGoldenBin.MsgLog("", "*********** GetNVXtalCalXMLData orig");
                genGoldenBin.MsgLog("", strXtalCalChar);

                // memcpy for BDF binary file to write
                int Index = 0;
                string strError;
                strError = string.Empty;
                // A lookup result of 0 is taken as a failure, except that the fallback chip id
                // accepts it.
                Index = TargetFactory.Target.AccessPoint.getNVItemIndexByName(NVitemName, out nvTypeField, isTPCNV, ref strError);
                if (Index == 0 && !chipid.Equals("QC6174"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "couldn't find XTAL_CAL_SECTION in NVdefinition.xml");
                    return false;
                }

                strError = string.Empty;
                // Writes the rebuilt list as the item's value string; a 0 return reports strError.
                if (TargetFactory.Target.AccessPoint.SetNVValueString(Index, 1, 0, strXtalCalData, isTPCNV, ref strError) == 0)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", strError);
                    return false;
                }
            }//if(fileIndex < 0)

            return true;
        }


        /// <summary>
        /// Same two-mode pattern over item Rx_Gain_Tables. Every RXGAIN_CAL_TABLE field is one
        /// table whose block begins at rxNFCalPowerDBr[0] of rxGainCalResult[0]. Read mode stores
        /// each block through SetSelTableRSSICalData. Write mode splices genGoldenBin's strings
        /// back table by table and writes the item once.
        /// </summary>
        private bool GetNVRSSIXMLData(int fileIndex, bool isTPCNV)
        {

            string theFieldValue, NVFieldFullName = "";
            int idx = 0;
            string nvTypeField = "";
            string fieldStr;

            string[] nvFieldType, nvFieldName, nvValues;
            if (!GetNVItemAllInfos("Rx_Gain_Tables", out nvFieldType, out nvFieldName, out nvValues, isTPCNV))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error(s) in NV definition couldn't find Rx_Gain_Tables");
                return false;
            }

            int idx0 = 0;
            int idx1 = 0;
            int idx2 = 0;
            int iTable = 0;
            // Block length is channels × chains × items per chain, all set by GetNVRxGainCalMax on
            // the first file; for example 3 × 2 × 6 = 36 values per table.
            int GainSize = GenGoldenBin.maxRxGainCalChanns * GenGoldenBin.maxRxGainCalChains * GenGoldenBin.rxGainCalDataItemNums;
            string strRSSIChar = "";
            string strRSSIData = "";
            fieldStr = "";
            idx0 = 0;
            for (; idx0 < nvFieldType.Length; idx0++)
            {
                if (nvFieldType[idx0].Equals("RXGAIN_CAL_TABLE"))
                {

                    NVFieldFullName = "rxNFCalPowerDBr[0],rxGainCalResult[0],"+nvFieldName[idx0];

                    idx = GetNVFieldValueIdx(nvFieldType, nvFieldName, NVFieldFullName, isTPCNV);

                    if (fileIndex >= 0)
                    {
                        GetTheFieldValues(nvValues, idx, GainSize, out theFieldValue);

                        if (idx == 0 || idx >= nvValues.Length)
                        {
                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error(s) in NV definition couldn't find " + NVFieldFullName);
                            return false;
                        }

                        if (!SetSelTableRSSICalData(fileIndex, NVFieldFullName, theFieldValue, iTable++))
                            return false;
                    }
                    else
                    {
                        // Golden block for table iTable in NV order; iTable advances in the same
                        // field order as in read mode.
                        theFieldValue = genGoldenBin.GetRxGainCalDataString(iTable++);
                        string[] strData = theFieldValue.Split(',');

                        int lp1 = 0;
                        for (idx1 = idx2; idx1 < idx; idx1++)
                        {
                            strRSSIChar += (nvValues[idx1] + ",");
                            strRSSIData += (nvValues[idx1] + ",");
                        }
                        for (idx1 = idx; idx1 < (idx + GainSize); idx1++)
                        {
                            strRSSIChar += (nvValues[idx1] + ",");
                            fieldStr += (strData[lp1] + ",");
                            strRSSIData += (strData[lp1++] + ",");
                        }
                        idx2 = (idx + GainSize);

                        genGoldenBin.MsgLog("", "***********" + NVFieldFullName);
                        genGoldenBin.MsgLog("", fieldStr);
                        genGoldenBin.MsgLog("", "*********** GetNVRSSIXMLData COMMON_BDF_HEADER orig");
                        genGoldenBin.MsgLog("", strRSSIChar);
                    }
                }
            }
            // memcpy for BDF binary file to write
            if(fileIndex < 0)
            {
                for (int k = idx2; k < nvValues.Length; k++)
                {
                    strRSSIData = (strRSSIData + nvValues[k] + ",");
                }
                // Remove last ","
                strRSSIData = strRSSIData.Substring(0, strRSSIData.Length - 1);

                genGoldenBin.MsgLog("", "***********" + NVFieldFullName);
                genGoldenBin.MsgLog("", fieldStr);
                genGoldenBin.MsgLog("", "*********** GetNVRSSIXMLData COMMON_BDF_HEADER orig");
                genGoldenBin.MsgLog("", strRSSIChar);


                // memcpy for BDF binary file to write
                int Index = 0;
                string strError;
                strError = string.Empty;
                // The item is looked up under two spellings before giving up.
                Index = TargetFactory.Target.AccessPoint.getNVItemIndexByName("Rx_Gain_Tables", out nvTypeField, isTPCNV, ref strError);
                if (Index == 0)
                {
                    Index = TargetFactory.Target.AccessPoint.getNVItemIndexByName("RX_GAIN_TABLES", out nvTypeField, isTPCNV, ref strError);
                    if (Index == 0)
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "couldn't find Rx_Gain_Tables in NVdefinition.xml");
                        return false;
                    }
                }

                strError = string.Empty;
                if (TargetFactory.Target.AccessPoint.SetNVValueString(Index, 1, 0, strRSSIData, isTPCNV, ref strError) == 0)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", strError);
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Reads or writes the NF calibration block of NF_CAL_SECTION, or of NF_CAL_PER_CHAIN when
        /// isNFCalPerChain is set. All tables are treated as one contiguous block. It starts at
        /// primary[0] of the first field whose type matches table 0's type, and its length is the
        /// sum of every table's size. Read mode hands the block to SetRxNFCalData; write mode
        /// splices genGoldenBin's string over it and writes the item.
        /// </summary>
        private bool GetNVRxNFCalXMLData(int fileIndex, bool isTPCNV, bool isNFCalPerChain)
        {

            string theFieldValue, NVFieldFullName;
            int idx = 0;
            string nvTypeField = "";
            string fieldStr;

            string[] nvFieldType, nvFieldName, nvValues;
            
            string NVitemName="NF_CAL_SECTION";
            int NVtotalItemNum = GenGoldenBin.maxRxNFCalTables;
            if (isNFCalPerChain)
            {
                NVitemName = "NF_CAL_PER_CHAIN";
                NVtotalItemNum = GenGoldenBin.maxRxNFCalChainTables;
            }

            if (!GetNVItemAllInfos(NVitemName, out nvFieldType, out nvFieldName, out nvValues, isTPCNV))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error(s) in NV definition couldn't find "+NVitemName);
                return false;
            }

            int idx0 = 0;
            int idx1 = 0;
            int idx2 = 0;
            int i;
            string strRxNFCalChar = "";
            string strRxNFCalData = "";
            fieldStr = "";
            int NFCalDataSize=0;

            // Sizes come from the tables GetRxNFCalMax filled on the first file. Plain tables hold
            // primary, secondary and channel values, 3 per channel. Per-chain tables hold channels
            // × chains × 2 plus channels values; for example, 4 channels and 2 chains give 20.
            for (i = 0; i < NVtotalItemNum; i++)
            {
                if (!isNFCalPerChain)
                    NFCalDataSize += (genGoldenBin.RxNFCal[i].channs * 3);
                else
                    NFCalDataSize += (genGoldenBin.RxNFCalChain[i].channs * genGoldenBin.RxNFCalChain[i].chains * 2 + genGoldenBin.RxNFCalChain[i].channs);
            }

            String strNVItemName;
            // The type of table 0 picks the field where the block starts.
            if (!isNFCalPerChain)
                strNVItemName = genGoldenBin.RxNFCal[0].nvType;
            else
                strNVItemName = genGoldenBin.RxNFCalChain[0].nvType;

            idx0 = 0;

            for (; idx0 < nvFieldType.Length; idx0++)
            {
                if (nvFieldType[idx0].Equals(strNVItemName))
                {
                    NVFieldFullName = "primary[0]," + nvFieldName[idx0];
                    idx = GetNVFieldValueIdx(nvFieldType, nvFieldName, NVFieldFullName, isTPCNV);

                    if (fileIndex >= 0)
                    {
                        GetTheFieldValues(nvValues, idx, NFCalDataSize, out theFieldValue);

                        if (idx == 0 || idx >= nvValues.Length)
                        {
                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error(s) in NV definition couldn't find " + NVFieldFullName);
                            return false;
                        }
                        // Success ends the scan after this one field; a failed store returns
                        // false.
                        if (SetRxNFCalData(fileIndex, NVFieldFullName, theFieldValue, isNFCalPerChain))
                            break;
                        else
                            return false;

                    }
                    else
                    {
                        theFieldValue = genGoldenBin.GetRxNFCalDataString(isNFCalPerChain);
                        string[] strData = theFieldValue.Split(',');

                        int lp1 = 0;

                        for (idx1 = idx2; idx1 < idx; idx1++)
                        {
                            strRxNFCalChar += (nvValues[idx1] + ",");
                            strRxNFCalData += (nvValues[idx1] + ",");
                        }
                        for (idx1 = idx; idx1 < (idx + NFCalDataSize); idx1++)
                        {
                            strRxNFCalChar += (nvValues[idx1] + ",");
                            fieldStr += (strData[lp1] + ",");
                            strRxNFCalData += (strData[lp1++] + ",");
                        }
                        idx2 = (idx + NFCalDataSize);
                        // Write mode also stops at the first matching field.
                        break;
                    }
                }
            }//for (idx0 = 0; idx0 < nvFieldType.Length; idx0++)
            // memcpy for BDF binary file to write
            if(fileIndex < 0)
            {
                // Everything after the block is copied unchanged, then the trailing comma is
                // removed.
                for (int m = idx2; m < nvValues.Length; m++)
                {
                    strRxNFCalData = (strRxNFCalData + nvValues[m] + ",");
                }
                // Remove last ","
                strRxNFCalData = strRxNFCalData.Substring(0, strRxNFCalData.Length - 1);
                int Index = 0;
                string strError;
                strError = string.Empty;
                Index = TargetFactory.Target.AccessPoint.getNVItemIndexByName(NVitemName, out nvTypeField, isTPCNV, ref strError);
                if (Index == 0)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "couldn't find " + NVitemName + " in NVdefinition.xml");
                    return false;
                }

                strError = string.Empty;
                if (TargetFactory.Target.AccessPoint.SetNVValueString(Index, 1, 0, strRxNFCalData, isTPCNV, ref strError) == 0)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", strError);
                    return false;
                }
            }//if (fileIndex < 0)

            return true;
        }

        /// <summary>
        /// Two-mode handler for the two-point calibration values in TPC_CONFIG. The block starts at
        /// twoPointCalPout702G[0] of field twoPtCalConfig and holds max2PtsCalItems values, as set
        /// by GetNV2PTCalMax. Only the first TWO_PT_CAL_CONFIG field is used, in either mode.
        /// </summary>
        private bool GetNV2PTCalXMLData(int fileIndex, bool isTPCNV)
        {

            string theFieldValue, NVFieldFullName = "";
            int idx = 0;
            string nvTypeField = "";
            string fieldStr;

            string[] nvFieldType, nvFieldName, nvValues;
            if (!GetNVItemAllInfos("TPC_CONFIG", out nvFieldType, out nvFieldName, out nvValues, isTPCNV))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error(s) in NV definition couldn't find TPC_CONFIG");
                return false;
            }

            int idx0 = 0;
            int idx1 = 0;
            int idx2 = 0;
            string str2PTChar = "";
            string str2PTData = "";

            fieldStr = "";

            int Size=0;

            Size += GenGoldenBin.max2PtsCalItems;

            idx0 = 0;
            for (; idx0 < nvFieldType.Length; idx0++)
            {
                if (nvFieldType[idx0].Equals("TWO_PT_CAL_CONFIG"))
                {
                    // The path is fixed, so the TWO_PT_CAL_CONFIG field must be named
                    // twoPtCalConfig for the offset to resolve.
                    NVFieldFullName = "twoPointCalPout702G[0],twoPtCalConfig";
                    idx = GetNVFieldValueIdx(nvFieldType, nvFieldName, NVFieldFullName, isTPCNV);

                    if (fileIndex >= 0)
                    {
                        GetTheFieldValues(nvValues, idx, Size, out theFieldValue);

                        if (idx == 0 || idx >= nvValues.Length)
                        {
                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error(s) in NV definition couldn't find " + NVFieldFullName);
                            return false;
                        }
                        if (Set2PTCalData(fileIndex, NVFieldFullName, theFieldValue))
                            break;
                        else
                            return false;

                    }
                    else
                    {
                        theFieldValue = genGoldenBin.Get2PTCalDataString();
                        string[] strData = theFieldValue.Split(',');

                        int lp1 = 0;

                        for (idx1 = idx2; idx1 < idx; idx1++)
                        {
                            str2PTChar += (nvValues[idx1] + ",");
                            str2PTData += (nvValues[idx1] + ",");
                        }
                        for (idx1 = idx; idx1 < (idx + Size); idx1++)
                        {
                            str2PTChar += (nvValues[idx1] + ",");
                            fieldStr += (strData[lp1] + ",");
                            str2PTData += (strData[lp1++] + ",");
                        }
                        idx2 = (idx + Size);
                        genGoldenBin.MsgLog("", "***********" + NVFieldFullName);
                        genGoldenBin.MsgLog("", fieldStr);
                        genGoldenBin.MsgLog("", "*********** TPC_CONFIG orig");
                        genGoldenBin.MsgLog("", str2PTChar);
                        break;
                    }
                }
            }//for (idx0 = 0; idx0 < nvFieldType.Length; idx0++)
            // memcpy for BDF binary file to write
            if (fileIndex < 0)
            {
                for (int m = idx2; m < nvValues.Length; m++)
                {
                    str2PTData = (str2PTData + nvValues[m] + ",");
                }
                // Remove last ","
                str2PTData = str2PTData.Substring(0, str2PTData.Length - 1);

                genGoldenBin.MsgLog("", "***********" + NVFieldFullName);
                genGoldenBin.MsgLog("", fieldStr);
                genGoldenBin.MsgLog("", "*********** TPC_CONFIG orig");
                genGoldenBin.MsgLog("", str2PTChar);

                // memcpy for BDF binary file to write
                int Index = 0;
                string strError;
                strError = string.Empty;
                Index = TargetFactory.Target.AccessPoint.getNVItemIndexByName("TPC_CONFIG", out nvTypeField, isTPCNV, ref strError);
                if (Index == 0)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "couldn't find TPC_CONFIG in NVdefinition.xml");
                    return false;
                }

                strError = string.Empty;
                if (TargetFactory.Target.AccessPoint.SetNVValueString(Index, 1, 0, str2PTData, isTPCNV, ref strError) == 0)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", strError);
                    return false;
                }
            }//if (fileIndex < 0)

            return true;
        }

        /// <summary>
        /// Reads or writes switched-PA gain data in TPC_DATA by walking TPCNVFieldNameListSWPA. An
        /// entry with txgainIdx starts a block of channels × maxSWPAItems × 3 values, for example 3
        /// × 4 × 3 = 36. The cursor then skips that many list entries as part of the same block.
        /// Other entries advance the cursor by one. Write mode splices each PHY's golden string and
        /// writes the item once at the end.
        /// </summary>
        private bool GetNVSWPAXMLData(int fileIndex, bool isTPCNV)
        {
            int iPhy = 0;
            string theFieldValue, NVFieldFullName = "";
            int idx = 0;
            string nvTypeField = "";
            string fieldStr;

            string[] nvFieldType, nvFieldName, nvValues;
            if (!GetNVItemAllInfos("TPC_DATA", out nvFieldType, out nvFieldName, out nvValues, isTPCNV))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error(s) in NV definition couldn't find TPC_DATA");
                return false;
            }
            genGoldenBin.MsgLog("", "Switch PA mode fileIndex: " + fileIndex);

            int lp1 = 0;
            int idx0 = 0;
            int idx2 = 0;
            string strTPCSWPAChar = "";
            string strTPCSWPAData = "";
            fieldStr = "";

            int Size = 0;


            while (lp1 < TPCNVFieldNameListSWPA.Count)
            {
                NVFieldFullName = (string)TPCNVFieldNameListSWPA[lp1];

                // get phy
                idx0 = 0;
                // PHY search: the entry must contain the slot name GetTPCNVItemFieldNames stored
                // for that PHY.
                while (idx0 < PHYnum)
                {
                    if (NVFieldFullName.Contains(genGoldenBin.OLPCSWPA[idx0].nvName))
                    {
                        iPhy = idx0;
                        break;
                    }
                    idx0++;
                }

                if (iPhy >= PHYnum)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error in GetNVSWPAXMLData");
                    return false;
                }

                Size = (genGoldenBin.OLPCSWPA[iPhy].channNums * GenGoldenBin.maxSWPAItems * 3);

                if (NVFieldFullName.IndexOf("txgainIdx") >= 0)
                {
                    idx = GetNVFieldValueIdx(nvFieldType, nvFieldName, NVFieldFullName, isTPCNV);
                    // Jumps over the list entries that belong to the block just located.
                    lp1 += Size;

                    if (fileIndex >= 0)
                    {
                        GetTheFieldValues(nvValues, idx, Size, out theFieldValue);

                        if (idx == 0 || idx >= nvValues.Length)
                        {
                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error(s) in NV definition couldn't find " + NVFieldFullName);
                            return false;
                        }
                        if (!SetSelPhySWPAData(fileIndex, NVFieldFullName, theFieldValue, iPhy))
                            return false;
                    }
                    else
                    {
                        theFieldValue = genGoldenBin.GetSWPADataString(iPhy);

                        string[] strData = theFieldValue.Split(',');

                        int lp2 = 0;

                        for (int idx1 = idx2; idx1 < idx; idx1++)
                        {
                            strTPCSWPAChar += (nvValues[idx1] + ",");
                            strTPCSWPAData += (nvValues[idx1] + ",");
                        }
                        for (int idx1 = idx; idx1 < (idx + Size); idx1++)
                        {
                            strTPCSWPAChar += (nvValues[idx1] + ",");
                            fieldStr += (strData[lp2] + ",");
                            strTPCSWPAData += (strData[lp2++] + ",");
                        }
                        idx2 = (idx + Size);

                        genGoldenBin.MsgLog("", "***********" + NVFieldFullName);
                        genGoldenBin.MsgLog("", fieldStr);
                        genGoldenBin.MsgLog("", "*********** TPC_DATA orig Switch PA Mode-iphy" + iPhy);
                        genGoldenBin.MsgLog("", strTPCSWPAChar);
                    }//else
                }
                else lp1++;

            }//while (lp1 < TPCNVFieldNameListSWPA.Count)
            // memcpy for BDF binary file to write
            if(fileIndex<0)
            {
                for (int k = idx2; k < nvValues.Length; k++)
                {
                    strTPCSWPAData = (strTPCSWPAData + nvValues[k] + ",");
                }
                // Remove last ","
                strTPCSWPAData = strTPCSWPAData.Substring(0, strTPCSWPAData.Length - 1);

                genGoldenBin.MsgLog("", "***********" + NVFieldFullName);
                genGoldenBin.MsgLog("", fieldStr);
                genGoldenBin.MsgLog("", "*********** TPC_DATA orig");
                genGoldenBin.MsgLog("", strTPCSWPAChar);
                // memcpy for BDF binary file to write
                int Index = 0;
                string strError;
                strError = string.Empty;
                Index = TargetFactory.Target.AccessPoint.getNVItemIndexByName("TPC_DATA", out nvTypeField, isTPCNV, ref strError);
                if (Index == 0)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "couldn't find TPC_DATA in NVdefinition.xml");
                    return false;
                }

                strError = string.Empty;
                if (TargetFactory.Target.AccessPoint.SetNVValueString(Index, 1, 0, strTPCSWPAData, isTPCNV, ref strError) == 0)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", strError);
                    return false;
                }
            }//if(fileIndex<0)
            return true;
        }


        /// <summary>
        /// Two-mode handler for IBF_CAL_DATA. The block starts at phaseDelta[0] of calIBF[0] in the
        /// first field of table 0's type and covers all tables, with sizes set by GetNVIBFCalMax.
        /// Read mode passes it to SetIBFCalData; write mode splices GetIBFCalCalDataString over it
        /// and writes the item.
        /// </summary>
        private bool GetNVIBFCalXMLData(int fileIndex, bool isTPCNV)
        {

            string theFieldValue, NVFieldFullName = "";
            int idx = 0;
            string nvTypeField = "", fieldStr;
            string[] nvFieldType, nvFieldName, nvValues;

            if (!GetNVItemAllInfos("IBF_CAL_DATA", out nvFieldType, out nvFieldName, out nvValues, isTPCNV))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error(s) in NV definition couldn't find IBF_CAL_DATA");
                return false;
            }

            int idx0 = 0;
            int idx1 = 0;
            int idx2 = 0;
            int i;
            string strIBFCalChar = "";
            string strIBFCalData = "";

            fieldStr = "";
            int IBFCalDataSize = 0;

            // Block length is channels × chains × gain points summed over tables; for example, two
            // tables of 2 channels, 2 chains and 4 points give 32 values.
            for (i = 0; i < GenGoldenBin.maxIBFCalTables; i++)
            {
                IBFCalDataSize += (genGoldenBin.IBFCal[i].channs * genGoldenBin.IBFCal[i].chains * GenGoldenBin.maxIBFCalGLUTSIZE);
            }

            idx0 = 0;

            for (; idx0 < nvFieldType.Length; idx0++)
            {
                if (nvFieldType[idx0].Equals(genGoldenBin.IBFCal[0].nvType))
                {
                    NVFieldFullName = "phaseDelta[0],calIBF[0]," + nvFieldName[idx0];
                    idx = GetNVFieldValueIdx(nvFieldType, nvFieldName, NVFieldFullName, isTPCNV);

                    if (fileIndex >= 0)
                    {
                        GetTheFieldValues(nvValues, idx, IBFCalDataSize, out theFieldValue);

                        if (idx == 0 || idx >= nvValues.Length)
                        {
                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error(s) in NV definition couldn't find " + NVFieldFullName);
                            return false;
                        }
                        if (SetIBFCalData(fileIndex, NVFieldFullName, theFieldValue))
                            break;
                        else
                            return false;

                    }
                    else
                    {
                        theFieldValue = genGoldenBin.GetIBFCalCalDataString();
                        string[] strData = theFieldValue.Split(',');

                        int lp1 = 0;

                        for (idx1 = idx2; idx1 < idx; idx1++)
                        {
                            strIBFCalChar += (nvValues[idx1] + ",");
                            strIBFCalData += (nvValues[idx1] + ",");
                        }
                        for (idx1 = idx; idx1 < (idx + IBFCalDataSize); idx1++)
                        {
                            strIBFCalChar += (nvValues[idx1] + ",");
                            fieldStr += (strData[lp1] + ",");
                            strIBFCalData += (strData[lp1++] + ",");
                        }
                        idx2 = (idx + IBFCalDataSize);

                        genGoldenBin.MsgLog("", "***********" + NVFieldFullName);
                        genGoldenBin.MsgLog("", fieldStr);
                        genGoldenBin.MsgLog("", "*********** IBF_CAL_DATA orig");
                        genGoldenBin.MsgLog("", strIBFCalChar);
                        break;

                    }
                }
            }//for (idx0 = 0; idx0 < nvFieldType.Length; idx0++)
            // memcpy for BDF binary file to write
            if(fileIndex < 0)
            {
                for (int m = idx2; m < nvValues.Length; m++)
                {
                    strIBFCalData = (strIBFCalData + nvValues[m] + ",");
                }
                // Remove last ","
                strIBFCalData = strIBFCalData.Substring(0, strIBFCalData.Length - 1);

                genGoldenBin.MsgLog("", "***********" + NVFieldFullName);
                genGoldenBin.MsgLog("", fieldStr);
                genGoldenBin.MsgLog("", "*********** IBF_CAL_DATA orig");
                genGoldenBin.MsgLog("", strIBFCalChar);

                // memcpy for BDF binary file to write
                int Index = 0;
                string strError;
                strError = string.Empty;
                Index = TargetFactory.Target.AccessPoint.getNVItemIndexByName("IBF_CAL_DATA", out nvTypeField, isTPCNV, ref strError);
                if (Index == 0)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "couldn't find IBF_CAL_DATA in NVdefinition.xml");
                    return false;
                }

                strError = string.Empty;
                if (TargetFactory.Target.AccessPoint.SetNVValueString(Index, 1, 0, strIBFCalData, isTPCNV, ref strError) == 0)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", strError);
                    return false;
                }
            }//if(fileIndex < 0
            return true;
        }

        /// <summary>
        /// Two-mode handler for scan-cal transmit gain indices in TPC_DATA, walking
        /// TPCNVFieldNameListScanCal. Each entry's PHY is the first ScanCal slot whose name it
        /// contains. For a calTxGainIdx entry the block holds channels × chains values and begins
        /// one value after the field's offset. For example, 4 channels and 2 chains give Size 9,
        /// then offset +1 and Size 8, and the list cursor skips 8 entries.
        /// </summary>
        private bool GetNVScanCalXMLData(int fileIndex, bool isTPCNV)
        {
            int iPhy = 0;
            string theFieldValue, NVFieldFullName = "";
            int idx = 0;
            string nvTypeField = "";
            string fieldStr;

            string[] nvFieldType, nvFieldName, nvValues;
            if (!GetNVItemAllInfos("TPC_DATA", out nvFieldType, out nvFieldName, out nvValues, isTPCNV))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error(s) in NV definition couldn't find TPC_DATA");
                return false;
            }

            int lp1 = 0;
            int idx0 = 0;
            int idx2 = 0;
            string strTPCScanCalChar = "";
            string strTPCScanCalData = "";
            fieldStr = "";

            int Size = 0;


            while (lp1 < TPCNVFieldNameListScanCal.Count)
            {
                // Starts at PHYnum, so an entry matching no slot fails the check below.
                iPhy = PHYnum;
                NVFieldFullName = (string)TPCNVFieldNameListScanCal[lp1];

                // get phy
                idx0 = 0;
                while (idx0 < PHYnum)
                {
                    if (NVFieldFullName.Contains(genGoldenBin.ScanCal[idx0].nvName))
                    {
                        iPhy = idx0;
                        break;
                    }
                    idx0++;
                }

                if (iPhy >= PHYnum)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error in GetNVScanCalXMLData");
                    return false;
                }

                Size = (genGoldenBin.ScanCal[iPhy].channs * genGoldenBin.ScanCal[iPhy].chains)+1;

                if (NVFieldFullName.IndexOf("calTxGainIdx") >= 0)
                {
                    // The field's first value is left out of the block, hence the +1 on the offset
                    // and the -1 on the size.
                    idx = GetNVFieldValueIdx(nvFieldType, nvFieldName, NVFieldFullName, isTPCNV)+1;
                    Size -= 1;
                    lp1 += Size;

                    if (fileIndex >= 0)
                    {
                        GetTheFieldValues(nvValues, idx, Size, out theFieldValue);

                        if (idx == 0 || idx >= nvValues.Length)
                        {
                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error(s) in NV definition couldn't find " + NVFieldFullName);
                            return false;
                        }
                        if (!SetSelPhyScanCalData(fileIndex, NVFieldFullName, theFieldValue, iPhy))
                            return false;
                    }
                    else
                    {
                        theFieldValue = genGoldenBin.GetScanCalDataString(iPhy);

                        string[] strData = theFieldValue.Split(',');

                        int lp2 = 0;

                        for (int idx1 = idx2; idx1 < idx; idx1++)
                        {
                            strTPCScanCalChar += (nvValues[idx1] + ",");
                            strTPCScanCalData += (nvValues[idx1] + ",");
                        }
                        for (int idx1 = idx; idx1 < (idx + Size); idx1++)
                        {
                            strTPCScanCalChar += (nvValues[idx1] + ",");
                            fieldStr += (strData[lp2] + ",");
                            strTPCScanCalData += (strData[lp2++] + ",");
                        }
                        idx2 = (idx + Size);

                        genGoldenBin.MsgLog("", "***********" + NVFieldFullName);
                        genGoldenBin.MsgLog("", fieldStr);
                        genGoldenBin.MsgLog("", "*********** TPC_DATA orig ScanCal-iphy" + iPhy);
                        genGoldenBin.MsgLog("", strTPCScanCalChar);
                    }//else
                }
                else lp1++;

            }//while (lp1 < TPCNVFieldNameListScanCal.Count)
            // memcpy for BDF binary file to write
            if (fileIndex < 0)
            {
                for (int k = idx2; k < nvValues.Length; k++)
                {
                    strTPCScanCalData = (strTPCScanCalData + nvValues[k] + ",");
                }
                // Remove last ","
                strTPCScanCalData = strTPCScanCalData.Substring(0, strTPCScanCalData.Length - 1);

                genGoldenBin.MsgLog("", "***********" + NVFieldFullName);
                genGoldenBin.MsgLog("", fieldStr);
                genGoldenBin.MsgLog("", "*********** TPC_DATA orig");
                genGoldenBin.MsgLog("", strTPCScanCalChar);
                // memcpy for BDF binary file to write
                int Index = 0;
                string strError;
                strError = string.Empty;
                Index = TargetFactory.Target.AccessPoint.getNVItemIndexByName("TPC_DATA", out nvTypeField, isTPCNV, ref strError);
                if (Index == 0)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "couldn't find TPC_DATA in NVdefinition.xml");
                    return false;
                }

                strError = string.Empty;
                if (TargetFactory.Target.AccessPoint.SetNVValueString(Index, 1, 0, strTPCScanCalData, isTPCNV, ref strError) == 0)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", strError);
                    return false;
                }
            }//if (fileIndex < 0)
            return true;
        }

        // COMMON_BDF_HEADER section - normal_maxCCApwr_1x1[x], dtim_maxCCApwr[x], normal_maxCCApwr[x]
        private bool GetSelPhyNVNFEXMLData(int fileIndex, bool isTPCNV)
        {
            // Always PHY 0; the NFE values are not split by PHY.
            int iPhy = 0;
            string nvTypeField = ""; //isTPCNV is false means nvTypeField is ID, else (isTPCNV is true) is index
            string theFieldValue, NVFieldFullName;
            string theFieldValue1, NVFieldFullName1;
            string fieldStr1,fieldStr2;
            string[] nvFieldType, nvFieldName, nvValues;
            int idx = 0;
            int idx1 = 0;

            var strNFEChar = "";
            string strNFEData = "";

            if (!GetNVItemAllInfos("COMMON_BDF_HEADER", out nvFieldType, out nvFieldName, out nvValues, isTPCNV))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error(s) in NV definition couldn't find COMMON_BDF_HEADER");
                return false;
            }
            // Two blocks of COMMON_BDF_HEADER are used. normal_maxCCApwr and dtim_maxCCApwr are
            // read as one block of channels × chains + channels values. normal_maxCCApwr_1x1 is a
            // block of channels × chains values. Both offsets must resolve to non-zero.
            NVFieldFullName = "normal_maxCCApwr[0],baseBdfHeader";
            idx = GetNVFieldValueIdx(nvFieldType, nvFieldName, NVFieldFullName, isTPCNV);
            NVFieldFullName1 = "normal_maxCCApwr_1x1[0],baseBdfHeader";
            idx1 = GetNVFieldValueIdx(nvFieldType, nvFieldName, NVFieldFullName1, isTPCNV);

            if (idx == 0 || idx1 == 0)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error(s) in NV definition couldn't find normal_maxCCApwr or normal_maxCCApwr_1x1");
                return false;
            }

            // Set maxCCA, 1x1 via selected file
            if (fileIndex >= 0)
            {
                // For example, 3 channels and 2 chains give 6 normal values plus 3 DTIM values, 9
                // in all, then 6 for the 1x1 block. The sizes come from GetNVRxNFECalMax.
                int Size = (GenGoldenBin.maxRxNFEChanns * GenGoldenBin.maxRxNFEChains) + (GenGoldenBin.maxRxNFEChanns);
                GetTheFieldValues(nvValues, idx, Size, out theFieldValue);
                if (!SetSelPhyCalNFEData(fileIndex, NVFieldFullName, theFieldValue, iPhy))
                    return false;

                Size = (GenGoldenBin.maxRxNFEChanns * GenGoldenBin.maxRxNFEChains);
                GetTheFieldValues(nvValues, idx1, Size, out theFieldValue1);
                if (!SetSelPhyCalNFEData(fileIndex, NVFieldFullName1, theFieldValue1, iPhy))
                    return false;
            }
            else
            {
                theFieldValue = genGoldenBin.GetRxNFE_maxCCApwrString();
                theFieldValue1 = genGoldenBin.GetRxNFE_maxCCApwrString1X1();

                string[] strData = theFieldValue.Split(',');
                string[] strData1 = theFieldValue1.Split(',');

                var lp1 = 0;
                var lp2 = 0;

                strNFEChar = "";
                strNFEData = "";
                fieldStr1 = "";
                fieldStr2 = "";

                // Write mode builds the item in five runs: the original values before the first
                // block, the golden first block, the originals up to the 1x1 block, the golden 1x1
                // block, and the rest. The 1x1 block must lie after the first block for this order
                // to hold.
                for (var adpIdx = 0; adpIdx < idx; adpIdx++)
                {
                    strNFEChar += (nvValues[adpIdx] + ",");
                    strNFEData += (nvValues[adpIdx] + ",");
                }

                for (var adpIdx = idx; adpIdx < (idx + (GenGoldenBin.maxRxNFEChanns * GenGoldenBin.maxRxNFEChains) + (GenGoldenBin.maxRxNFEChanns)); adpIdx++)
                {
                    strNFEChar += (nvValues[adpIdx] + ",");
                    fieldStr1 += (strData[lp1] + ",");
                    strNFEData += (strData[lp1++] + ",");
                }

                for (int adpIdx = idx + (GenGoldenBin.maxRxNFEChanns * GenGoldenBin.maxRxNFEChains) + (GenGoldenBin.maxRxNFEChanns); adpIdx < idx1; adpIdx++)
                {
                    strNFEChar += (nvValues[adpIdx] + ",");
                    strNFEData += (nvValues[adpIdx] + ",");
                }

                for (var adpIdx = idx1; adpIdx < (idx1 + (GenGoldenBin.maxRxNFEChanns * GenGoldenBin.maxRxNFEChains)); adpIdx++)
                {
                    strNFEChar += (nvValues[adpIdx] + ",");
                    fieldStr2 += (strData1[lp2] + ",");
                    strNFEData += (strData1[lp2++] + ",");
                }

                for (int adpIdx = (idx1 + (GenGoldenBin.maxRxNFEChanns * GenGoldenBin.maxRxNFEChains)); adpIdx < nvValues.Length; adpIdx++)
                {
                    strNFEData += (nvValues[adpIdx] + ",");
                }

                // Remove the last ","
                strNFEData = strNFEData.Substring(0, strNFEData.Length - 1);

                genGoldenBin.MsgLog("","*********** GetSelPhyNVNFEXMLData COMMON_BDF_HEADER orig");
                genGoldenBin.MsgLog("","***********" + NVFieldFullName);
                genGoldenBin.MsgLog("", fieldStr1);
                genGoldenBin.MsgLog("", "***********" + NVFieldFullName1);
                genGoldenBin.MsgLog("", fieldStr2);
                genGoldenBin.MsgLog("", strNFEChar);

                int Index = 0;
                string strError;
                strError = string.Empty;
                Index = TargetFactory.Target.AccessPoint.getNVItemIndexByName("COMMON_BDF_HEADER", out nvTypeField, isTPCNV, ref strError);
                strError = string.Empty;
                if (TargetFactory.Target.AccessPoint.SetNVValueString(Index, 1, 0, strNFEData, isTPCNV, ref strError) == 0)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", strError);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads or writes the GLUT/PLUT/SCPC blocks of TPC_data by walking TPCNVFieldNameList. For
        /// each entry, GetSelMaxChannChain gives the PHY, channel and chain counts, and the entry's
        /// name picks the block length. Read mode stores each block through SetSelPhyCalTPCData.
        /// Write mode replaces each block in nvValues with GetSelPhyGoldenBinData's string and
        /// writes the item once at the end.
        /// </summary>
        private bool GetSelPhyNVTPCXMLData(int fileIndex, bool isTPCNV)
        {
            int iPhy = 0;
            string theFieldValue, NVFieldFullName;
            int idx = 0;
            string nvTypeField = "";
            string fieldStr;

            string[] nvFieldType, nvFieldName, nvValues;
            if (!GetNVItemAllInfos("TPC_data", out nvFieldType, out nvFieldName, out nvValues, isTPCNV))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Error(s) in NV definition couldn't find TPC_DATA");
                return false;
            }

            genGoldenBin.MsgLog("","fileIndex: " + fileIndex);


            int lp1 = 0;

            // On the fallback chip id's first file, tpc_flag in baseEepHeader sets the per-PHY
            // xpdet flags. A value whose first character is 3 sets PHY 0, and one whose last
            // character is 3 sets PHY 1, so a single-character 3 sets both.
            if (chipid.Equals("QC6174") && fileIndex == 0)
            {
                while (lp1 < TPCNVFieldNameListROME.Count)
                {
                    NVFieldFullName = (string)TPCNVFieldNameListROME[lp1];
                    if ((NVFieldFullName.Contains("baseEepHeader")) && (NVFieldFullName.IndexOf("tpc_flag") >= 0) && fileIndex >= 0)
                    {
                        idx = GetNVFieldValueIdx(nvFieldType, nvFieldName, NVFieldFullName, isTPCNV);
                        GetTheFieldValues(nvValues, idx, 1, out theFieldValue);
                        if (theFieldValue.StartsWith("3"))
                        {
                            genGoldenBin.Set_isXpdet(0, true);
                        }
                        else
                        {
                            genGoldenBin.Set_isXpdet(0, false);
                        }

                        if (theFieldValue.EndsWith("3"))
                        {
                            genGoldenBin.Set_isXpdet(1, true);
                        }
                        else
                        {
                            genGoldenBin.Set_isXpdet(1, false);
                        }
                    }
                    lp1 += 1;
                }
            }

            int idx0 = 3;

            string strTPCData = "";
            int chipChannsPerPhy = 0;
            fieldStr = "";
            lp1 = 0;
            while (lp1 < TPCNVFieldNameList.Count)
            {
                NVFieldFullName = (string) TPCNVFieldNameList[lp1];
                // calFreqPier entries are not read here; the cursor skips as many entries as the
                // last computed channel count.
                if (NVFieldFullName.IndexOf("calFreqPier") >= 0)
                {
                    idx0 = chipChannsPerPhy;
                    
                }
                else
                {
                    int iChain;
                    if (!GetSelMaxChannChain(NVFieldFullName, out chipChannsPerPhy, out iChain, out iPhy))
                        return false;

                    if (NVFieldFullName.IndexOf("pdadc_read") >= 0)
                    {
                        // Block lengths by kind: pdadc_read uses CLPC items × channels, PsatPwr
                        // channels × chains, and pasetting and txgainIdx OLPC items × channels.
                        // For example, 8 OLPC items over 3 channels give 24 values. Any other
                        // entry is passed over one at a time.
                        idx0 = (genGoldenBin.CLPC[iPhy].CLPCNVDataTypeItemNums * chipChannsPerPhy);
                        genGoldenBin.MsgLog("","   " + NVFieldFullName + " --itemsToGet:" + idx0);
                    }
                    else if (NVFieldFullName.IndexOf("PsatPwr") >= 0)
                    {
                        idx0 = (chipChannsPerPhy * iChain);
                        genGoldenBin.MsgLog("", "   " + NVFieldFullName + " --itemsToGet:" + idx0);
                    }
                    else if (NVFieldFullName.IndexOf("pasetting") >= 0)
                    {
                        idx0 = (genGoldenBin.OLPC[iPhy].OLPCNVDataTypeItemNums * chipChannsPerPhy);
                        genGoldenBin.MsgLog("", "   " + NVFieldFullName + " --itemsToGet:" + idx0);
                    }
                    else if (NVFieldFullName.IndexOf("txgainIdx") >= 0)
                    {
                        idx0 = (genGoldenBin.OLPC[iPhy].OLPCNVDataTypeItemNums * chipChannsPerPhy);
                        genGoldenBin.MsgLog("", "   " + NVFieldFullName + " --itemsToGet:" + idx0);
                    }
                    else
                    {
                        lp1 += 1;
                        continue;
                    }

                    idx = GetNVFieldValueIdx(nvFieldType, nvFieldName, NVFieldFullName, isTPCNV);


                    if (fileIndex >= 0)
                    {
                        // Read mode copies the block's values as a comma string and stores them in
                        // slot fileIndex.
                        GetTheFieldValues(nvValues, idx, idx0, out theFieldValue);
                        if (!SetSelPhyCalTPCData(fileIndex, NVFieldFullName, theFieldValue, iPhy))
                            return false;
                    }
                    else
                    {
                        // Write mode gets the golden values for this block in NV order.
                        GetSelPhyGoldenBinData(fileIndex, NVFieldFullName, out theFieldValue, iPhy);
                        genGoldenBin.MsgLog("","###########GenGoldenBin NVFieldFullName: " + NVFieldFullName);
                        genGoldenBin.MsgLog("", "###########GenGoldenBin NVFieldValue: ==>");
                        genGoldenBin.MsgLog("", theFieldValue);
                        genGoldenBin.MsgLog("","########### End <==");

                        string[] strData = theFieldValue.Split(',');

                        genGoldenBin.MsgLog("","###########theFieldValue itemNum: " + strData.Length + ", itemsToGet: " + idx0);
                        // A golden string shorter than the block stops the write; values beyond
                        // idx0 are ignored.
                        if (strData.Length < idx0)
                        {
                            string errMSg = "GetNVTPCXMLData--NVFieldFullName:" + NVFieldFullName + " theFieldValue itemNum:" + strData.Length + " is less than TPC NVdefinition itemNum:" + idx0;
                            genGoldenBin.MsgLog("ERROR", errMSg);
                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", errMSg);
                            return false;
                        }


                        int lp2 = 0;

                        string strTPCChar1 = "";
                        string StrTPCData1 = "";

                        // Splicing keeps nvValues the same length, so offsets computed from the
                        // definition stay valid for later blocks.
                        for (int i = 0; i < idx; i++)
                        {
                            strTPCData += (nvValues[i] + ",");
                        }
                        for (int i = idx; i < (idx + idx0); i++)
                        {
                            strTPCChar1 += (nvValues[i] + ",");
                            StrTPCData1 += (strData[lp2] + ",");
                            strTPCData += (strData[lp2++] + ",");
                        }
                        for (int i = (idx + idx0); i < nvValues.Length; i++)
                        {
                            strTPCData += (nvValues[i] + ",");
                        }

                        // Remove last ","
                        strTPCData = strTPCData.Substring(0, strTPCData.Length - 1);

                        genGoldenBin.MsgLog("", "###########" + NVFieldFullName + " orig ==>");
                        genGoldenBin.MsgLog("", strTPCChar1);
                        genGoldenBin.MsgLog("","########### End <==");

                        genGoldenBin.MsgLog("", "###########" + NVFieldFullName + " test ==>");
                        genGoldenBin.MsgLog("", StrTPCData1);
                        genGoldenBin.MsgLog("", "########### End <==");


                        // The updated array becomes the base for the next block, and strTPCData is
                        // emptied for reuse.
                        nvValues = strTPCData.Split(',');
                        genGoldenBin.MsgLog("", "nvValues.Length = " + nvValues.Length);
                        strTPCData = "";
                    }
                }
                // Skips the list entries covered by this block.
                lp1 += idx0;
            }//while (lp1 < TPCNVFieldNameList.Count)
            string strError;
            //memcpy for BDF binary file to write
            if(fileIndex < 0)
            {
                // Every block is already spliced into nvValues; this joins them into one value
                // string.
                for (int i = 0; i < nvValues.Length; i++)
                {
                    strTPCData = (strTPCData + nvValues[i] + ",");
                }
                // Remove last ","
                strTPCData = strTPCData.Substring(0, strTPCData.Length - 1);

                genGoldenBin.MsgLog("", "########### strValue ==>");
                genGoldenBin.MsgLog("", strTPCData);
                genGoldenBin.MsgLog("","###########@@ ALL");


                int Index = 6;// NVitem index for TPC_data is 6
                strError = string.Empty;
                Index = TargetFactory.Target.AccessPoint.getNVItemIndexByName("TPC_data", out nvTypeField, isTPCNV, ref strError);
                // The fallback chip id proceeds even when the lookup returns 0.
                if (Index == 0 && !chipid.Equals("QC6174"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", strError);
                    return false;
                }
                if (TargetFactory.Target.AccessPoint.SetNVValueString(Index, 1, 0, strTPCData, isTPCNV, ref strError) == 0)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", strError);
                    return false;
                }
            }//if(fileIndex < 0)
            return true;
        }

        // Set scan cal fucntion parameters for ScanCal operation
        private bool SetSelPhyScanCalData(int fileIndex, string NVFieldFullName, string theFieldValue, int iPhy)
        {
            int i;
            int j;
            int idx = 0;
            // Values are channel-major with chains inner, so channel i chain j is element i ×
            // chains + j. For example, with 2 chains, channel 1 chain 0 is element 2. Too few
            // values make the indexing throw.
            string[] strData = theFieldValue.Split(',');

            for (i = 0; i < genGoldenBin.ScanCal[iPhy].channs; i++)
            {
                for (j = 0; j < genGoldenBin.ScanCal[iPhy].chains; j++)
                {
                    genGoldenBin.SetScanCal(fileIndex, iPhy, i, j, strData[idx++]);
                }
            }
            return true;
        }

    // Set SWPA fucntion parameters for SWPA operation
    private bool SetSelPhySWPAData(int fileIndex, string NVFieldFullName, string theFieldValue, int iPhy)
        {
            uint TXindex = 0;
            uint TXOLTD = 0;
            int i;
            int j;
            int location;
            int offset9X;
            int biasVoltage;


            string[] strData = theFieldValue.Split(',');

            // Each SWPA item takes 3 values: the transmit index first, the bias voltage second,
            // and a third that is not read. Item j of channel i starts at 3j + 3 × maxSWPAItems ×
            // i. For example, with 4 items per channel, channel 1 item 2 starts at 6 + 12 = 18.
            offset9X = 3;

            for (i = 0; i < genGoldenBin.OLPCSWPA[iPhy].channNums; i++)
            {
                for (j = 0; j < GenGoldenBin.maxSWPAItems; j++)
                {
                    location = offset9X * j + offset9X * GenGoldenBin.maxSWPAItems * i;
                    // The OLTD value passed on is always 0.
                    TXOLTD = 0;
                    // Convert.ToByte and ToInt16 throw on text outside their range, which ends the
                    // run through the generate handler's catch.
                    TXindex = Convert.ToByte(strData[location]);
                    biasVoltage = Convert.ToInt16(strData[location + 1]);
                    genGoldenBin.SetGLUTSWPATPC(fileIndex, i, j, TXindex, TXOLTD, biasVoltage, iPhy);
                }
            }
            return true;
        }

        //CLPC part in NVdefinition.xml
        private bool SetSelPhyCalTPCData(int fileIndex, string NVFieldFullName, string theFieldValue, int iPhy)
        {
            int maxChann;
            int i;
            int j;
            int k;
            int reserved;
            int location = 0;
            int dataBlockSize = 3;
            int ChildReserveSize = 0;

            string[] strData = theFieldValue.Split(',');

            int maxChain;
            // The PHY is recomputed from the field name, overriding the iPhy argument.
            if (!GetSelMaxChannChain(NVFieldFullName, out maxChann, out maxChain, out iPhy))
                return false;

            // Per-channel trailer size for pasetting records: 1 plus 3 extra values, or just 1 for
            // the fallback chip id.
            if (!chipid.Equals("QC6174"))
            {
                ChildReserveSize = dataBlockSize;
            }

            if (NVFieldFullName.IndexOf("pasetting") >= 0)
            {
                for (i = 0; i < maxChann; i++)
                {
                    for (j = 0; j < maxChain; j++)
                    {
                        for (k = 0; k < GenGoldenBin.maxOLPCCalPoints; k++)
                        {
                            // In pasetting records each point has paPower, GmR value and digital
                            // gain. A channel holds maxChain × points points, then maxChain DAC
                            // gains and maxChain therm cal values, then 1 + ChildReserveSize more.
                            // For example, 2 chains and 5 points, non-fallback, give a stride of
                            // 30 + 4 + 4 = 38, so channel 1 chain 1 point 2 starts at 6 + 15 + 38
                            // = 59.
                            location = dataBlockSize * k + dataBlockSize * j * GenGoldenBin.maxOLPCCalPoints + i * (dataBlockSize * maxChain * GenGoldenBin.maxOLPCCalPoints + maxChain * 2 + (1+ChildReserveSize));

                            uint paPower = Convert.ToByte(strData[location]);
                            uint GmRValue = Convert.ToByte(strData[location + 1]);
                            int dGain = Convert.ToInt16(strData[location + 2]);

                            genGoldenBin.SetGLUTTPC(fileIndex, i, j, k, GmRValue, paPower, dGain, iPhy);
                        }
                    }
                    for (j = 0; j < maxChain; j++)
                    {
                        // location still points at the channel's last point, so +3 is just past
                        // it: DAC gains come first, then therm cal values.
                        genGoldenBin.SetGLUTDACgain(fileIndex, i, j, Convert.ToInt16(strData[location + dataBlockSize + j]), iPhy); // Set the dac gain value
                        genGoldenBin.SetGLUTThermCal(fileIndex, i, j, Convert.ToUInt16(strData[location + dataBlockSize + j + maxChain]), iPhy); // Set the therm cal value
                    }
                }
            }
            else if (NVFieldFullName.IndexOf("txgainIdx") >= 0)
            {
                for (i = 0; i < maxChann; i++)
                {
                    for (j = 0; j < maxChain; j++)
                    {
                        for (k = 0; k < GenGoldenBin.maxOLPCCalPoints; k++)
                        {
                            // txgainIdx records have 3 values per point, of which the index and
                            // digital gain are read. The base stride is 3 × maxChain × points +
                            // maxChain. It widens by maxChain per channel with DAC gain, 1 with
                            // voltCalVal, and reservedSize with reserved fields. For example, 2
                            // chains, 5 points, DAC gain and voltCalVal put channel 1 at 30 + 2 +
                            // 2 + 1 = 35.
                            location = dataBlockSize * k + dataBlockSize * j * GenGoldenBin.maxOLPCCalPoints + i * (dataBlockSize * maxChain * GenGoldenBin.maxOLPCCalPoints + maxChain);

                            if (OLPCtype.HasDacGain)
                                location += (i * maxChain);
                            if (OLPCtype.HasVoltCalVal)
                                location += (i);
                            if (OLPCtype.reservedSize > 0)
                                location += (i * OLPCtype.reservedSize);
                            				
                            uint GmRValue = 0;
                            uint txI1 = Convert.ToByte(strData[location]);
                            int dGain = Convert.ToInt16(strData[location+1]);

                            genGoldenBin.SetGLUTTPC(fileIndex, i, j, k, txI1, GmRValue, dGain, iPhy);
                        }
                    }

                    // Without DAC gains, the therm cal values follow the last point directly.
                    if (OLPCtype.HasDacGain)
                    {
                        for (j = 0; j < maxChain; j++)
                        {
                            genGoldenBin.SetGLUTDACgain(fileIndex, i, j, Convert.ToInt16(strData[location + dataBlockSize + j]), iPhy); // Set the dac gain value
                            genGoldenBin.SetGLUTThermCal(fileIndex, i, j, Convert.ToUInt16(strData[location + dataBlockSize + j + maxChain]), iPhy); // Set the therm cal value
                        }
                    }
                    else
                    {
                        for (j = 0; j < maxChain; j++)
                        {
                            genGoldenBin.SetGLUTThermCal(fileIndex, i, j, Convert.ToUInt16(strData[location + dataBlockSize + j]), iPhy); // Set the therm cal value
                        }
                    }
                }
            }
            else if (NVFieldFullName.IndexOf("calFreqPier") >= 0)//get main channel frequency
            {
                for (i = 0; i < maxChann; i++)
                {
                    // Channel frequencies, one per channel; a rejection from genGoldenBin stops
                    // the read.
                    if(!genGoldenBin.SetCalFreqPier(fileIndex, i, Convert.ToUInt16(strData[i]), iPhy))
                        return false;
                }
            }
            else if (NVFieldFullName.IndexOf("pdadc_read") >= 0)
            {
                for (i = 0; i < maxChann; i++)
                {
                    for (j = 0; j < maxChain; j++)
                    {
                        for (k = 0; k < GenGoldenBin.maxCLPCCalPoints; k++)
                        {
                            // pdadc_read has two values per point, a uint16 then an int16, with no
                            // per-channel extras. For example, 2 chains and 10 points put channel
                            // 1 chain 0 point 3 at 2 × (3 + 0 + 20) = 46.
                            location = 2 * (k + j * GenGoldenBin.maxCLPCCalPoints + i * maxChain * GenGoldenBin.maxCLPCCalPoints);
                            genGoldenBin.SetPLUTTPC(fileIndex, i, j, k, Convert.ToUInt16(strData[location]), Convert.ToInt16(strData[location+1]), iPhy);
                        }
                    }
                }
            }
            else if (NVFieldFullName.IndexOf("PsatPwr") >= 0)
            {
                for (j = 0; j < maxChain; j++)
                {
                    for (i = 0; i < maxChann; i++)
                    {
                        // PsatPwr is chain-major: chain j channel i sits at maxChann × j + i.
                        reserved = maxChann * j;
                        genGoldenBin.SetSCPCPsatPwr(fileIndex, i, j, Convert.ToInt16(strData[reserved + i]), iPhy);
                    }
                }
            }

            return true;
        }


    // Set XTAL function parameters for xtal cal operation
    private bool SetSelTableXtalCalData(int fileIndex, string theFieldValue, int iTable)
        {
            // The standard layout stores capIn then capOut as unsigned values. The fallback chip
            // id reads both as signed 16-bit values, with the positions swapped.
            string[] strData = theFieldValue.Split(',');
            if (!chipid.Equals("QC6174"))
            {
                genGoldenBin.SetXTAL_calCapIn(fileIndex, Convert.ToUInt16(strData[0]), iTable);
                genGoldenBin.SetXTAL_calCapOut(fileIndex, Convert.ToUInt16(strData[1]), iTable);
            }
            else//change the order CAPOUT is first, CAPIN is second
            {
                genGoldenBin.SetXTAL_calCapIn_srif(fileIndex, Convert.ToInt16(strData[1]), iTable);
                genGoldenBin.SetXTAL_calCapOut_srif(fileIndex, Convert.ToInt16(strData[0]), iTable);
            }
            return true;
        }

    // Read Xtal function parameters for xtal cal operation
    public string GetXtalCalDataString(int fileIndex, int iTable)
        {
            // Builds the pair in the same order SetSelTableXtalCalData reads it, so write-back
            // puts each value in its original position.
            string strValue = "";
            if (!chipid.Equals("QC6174"))
            {
                strValue = genGoldenBin.GetXTAL_calCapIn(fileIndex, iTable) + "," + genGoldenBin.GetXTAL_calCapOut(fileIndex, iTable);
            }
            else//change the order CAPOUT is first, CAPIN is second
            {
                strValue = genGoldenBin.GetXTAL_calCapOut_srif(fileIndex, iTable) + "," + genGoldenBin.GetXTAL_calCapIn_srif(fileIndex, iTable);
            }
            return strValue;
        }

        // Set 2 points cal parameters for 2PT cal operation
        private bool Set2PTCalData(int fileIndex, string NVFieldFullName, string theFieldValue)
        {
            string[] strData = theFieldValue.Split(',');
            int i;
            int idx = 0;
            // Takes max2PtsCalItems values in order; fewer values make the indexing throw.
            for (i = 0; i < GenGoldenBin.max2PtsCalItems; i++)
            {
                genGoldenBin.Set2PTCalPout(fileIndex, i, strData[idx++]);
            }
            return true;
        }

        // Set IBF cal parameters for IBF cal operation
        private bool SetIBFCalData(int fileIndex, string NVFieldFullName, string theFieldValue)
        {
            string[] strData = theFieldValue.Split(',');
            int i, j, iTable, k;
            int idx = 0;
            // Consumes values table by table, then channel, chain and gain point, the same nesting
            // GetNVIBFCalXMLData used to size the block.
            for (iTable = 0; iTable < GenGoldenBin.maxIBFCalTables; iTable++)
            {
                for (i = 0; i < genGoldenBin.IBFCal[iTable].channs; i++)
                {
                    for (j = 0; j < genGoldenBin.IBFCal[iTable].chains; j++)
                    {
                        for (k = 0; k < GenGoldenBin.maxIBFCalGLUTSIZE; k++)
                        {
                            genGoldenBin.SetIBF_calGain(fileIndex, iTable, i, j, k, strData[idx++]);
                        }
                    }
                }
            }
            return true;
        }

        // Set RxNF cal parameters (primary, secondary, channel) for RxNF cal operation
        private bool SetRxNFCalData(int fileIndex, string NVFieldFullName, string theFieldValue, bool isNFCalPerChain)
        {
            string strError = string.Empty;
            int i, iTable;
            int channs = 0;
            int chains = 0;
            int j;
            string[] strData = theFieldValue.Split(',');
            int maxChanns, maxChains, maxTables;
            // Buffer sizes follow the plain or per-chain maxima set by GetRxNFCalMax, and every
            // table reuses the same three buffers.
            if (!isNFCalPerChain)
            {
                maxChanns = GenGoldenBin.maxRxNFCalCHANNS;
                maxChains = 1;
                maxTables = GenGoldenBin.maxRxNFCalTables;
            }
            else
            {
                maxChanns = GenGoldenBin.maxRxNFCalChainCHANNS;
                maxChains = GenGoldenBin.maxRxNFCalChainCHAINS;
                maxTables = GenGoldenBin.maxRxNFCalChainTables;
            }
            string[] strChann = new string[maxChanns];
            string[] strPrimary = new string[maxChanns * maxChains];
            string[] strSecondary = new string[maxChanns * maxChains];
            int idx = 0;
            for (iTable = 0; iTable < maxTables; iTable++)
            {
                if (!isNFCalPerChain)
                {
                    channs = genGoldenBin.RxNFCal[iTable].channs;
                    chains = 1;
                }
                else
                {
                    channs = genGoldenBin.RxNFCalChain[iTable].channs;
                    chains = genGoldenBin.RxNFCalChain[iTable].chains;
                }
                // Each table holds channs × chains primary values, the same number of secondary
                // values, then channs channel values; for example, 4 channels and 2 chains use 20.
                // A short list stops with an error before any of this table is stored.
                int tableSize = channs * chains * 2 + channs;
                if (strData.Length < idx + tableSize)
                {
                    strError = "SetRxNFCalData error";
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
                    return false;
                }
                for (i = 0; i < channs; i++)
                {
                    for (j = 0; j < chains; j++)
                    {
                        // Element chains × i + j keeps channel-major order inside the buffer.
                        strPrimary[chains * i + j] = strData[idx++];
                    }
                }
                for (i = 0; i < channs; i++)
                {
                    for (j = 0; j < chains; j++)
                    {
                        strSecondary[chains * i + j] = strData[idx++];
                    }
                }
                for (i = 0; i < channs; i++)
                {
                    strChann[i] = strData[idx++];
                }
                genGoldenBin.SetRxNFCal_primary(fileIndex, iTable, channs, chains, strPrimary, isNFCalPerChain);
                genGoldenBin.SetRxNFCal_secondary(fileIndex, iTable, channs, chains, strSecondary, isNFCalPerChain);
                genGoldenBin.SetRxNFCal_chann(fileIndex, iTable, channs, strChann, isNFCalPerChain);
            }
            return true;
        }

    // Set RSSI function parameters for RSSI operation
    private bool SetSelTableRSSICalData(int fileIndex, string NVFieldFullName, string theFieldValue, int iTable)
        {
            string[] strData = theFieldValue.Split(',');
            int rssiSize, i, j;
            rssiSize = GenGoldenBin.rxGainCalDataItemNums;
            for (j = 0; j < GenGoldenBin.maxRxGainCalChains; j++)
            {
                for (i = 0; i < GenGoldenBin.maxRxGainCalChanns; i++)
                {
                    // Per channel, the items are grouped by kind, with the chains inner: item m of
                    // chain j sits at index + m × chains + j. For example, 6 items and 2 chains
                    // give a base of 12 for channel 1, and its chain 1 dBm value sits at 12 + 1 +
                    // 2 = 15.
                    int index = i * GenGoldenBin.rxGainCalDataItemNums * GenGoldenBin.maxRxGainCalChains;
                    // Convert.ToSByte accepts -128 to 127 and throws outside that range; the
                    // temperature uses ToByte, 0 to 255.
                    genGoldenBin.SetRSSI_rxNFCalPowerDBr(fileIndex, i, j, Convert.ToSByte(strData[index + j]),iTable);
                    genGoldenBin.SetRSSI_rxNFCalPowerDBm(fileIndex, i, j, Convert.ToSByte(strData[index + j + GenGoldenBin.maxRxGainCalChains]), iTable);
                    genGoldenBin.SetRSSI_rxTempMeas(fileIndex, i, j, Convert.ToByte(strData[index + j + GenGoldenBin.maxRxGainCalChains * 2]), iTable);
                    genGoldenBin.SetRSSI_rxNFThermCalSlope(fileIndex, i, j, Convert.ToSByte(strData[index + j + GenGoldenBin.maxRxGainCalChains * 3]), iTable);
                    genGoldenBin.SetRSSI_minCcaThreshold(fileIndex, i, j, Convert.ToSByte(strData[index + j + GenGoldenBin.maxRxGainCalChains * 4]), iTable);
                    // The DTIM synth value exists only when each chain has at least six items.
                    if (GenGoldenBin.rxGainCalDataItemNums >= 6)
                    {
                        genGoldenBin.SetRSSI_rxNFCalPowerDBmDTIMSynth(fileIndex, i, j, Convert.ToSByte(strData[index + j + GenGoldenBin.maxRxGainCalChains * 5]), iTable);
                    }
                }
            }
            return true;
        }

        // Set RxNFE function parameters for RxNFE operation
        private bool SetSelPhyCalNFEData(int fileIndex, string NVFieldFullName, string theFieldValue, int iPhy)
        {
            string[] strData = theFieldValue.Split(',');
            int j;
            int i;
            int maxChann = GenGoldenBin.maxRxNFEChanns;
            int maxChains = GenGoldenBin.maxRxNFEChains;
            int iItems=0;

            // The first block is channels × chains normal values, channel-major, followed by one
            // DTIM value per channel stored under chain 0.
            if (NVFieldFullName.IndexOf("normal_maxCCApwr[0]") >= 0)
            {
                for (j = 0; j < maxChann; j++)
                {
                    for (i = 0; i < maxChains; i++)
                    {
                        genGoldenBin.SetNFE_NormMaxCCApwr(fileIndex, j,  i, Convert.ToInt16(strData[iItems++]), iPhy);
                    }
                }

                i = 0;
                for (j = 0; j < maxChann; j++)
                {
                    genGoldenBin.SetNFE_dtimMaxCCApwr(fileIndex, j, i, Convert.ToInt16(strData[iItems++]), iPhy);
                }
            }
            else if (NVFieldFullName.IndexOf("normal_maxCCApwr_1x1[0]") >= 0)
            {
                // The 1x1 block has channels × chains values only.
                for (j = 0; j < maxChann; j++)
                {
                    for (i = 0; i < maxChains; i++)
                    {
                        genGoldenBin.SetNFE_NormMaxCCApwr1X1(fileIndex, j, i, Convert.ToInt16(strData[iItems++]), iPhy);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Parses the TPC_data definition into per-PHY slots and field-path lists. A first pass
        /// assigns OLPC, CLPC, SWPA and scan-cal slots by name prefix and counts channels. A second
        /// pass fills the CLPCF details and lists every primitive leaf path, up to three levels
        /// deep, of the calPierData, scanCalData, PsatPwr and baseEepHeader fields. Returns the
        /// main list's count, or 0 on any error.
        /// </summary>
        private int GetTPCNVItemFieldNames()
        {
            string nvTypeField = string.Empty;
            bool isTPCNV = true;
            string[] p;
            string strError = string.Empty;
            int idx;
            TPCNVFieldNameList = new ArrayList();
            TPCNVFieldNameListSWPA = new ArrayList();
            TPCNVFieldNameListScanCal = new ArrayList();

            // isTPCNV is true for every lookup in this method, unlike the size helpers, which pass
            // false.
            idx = TargetFactory.Target.AccessPoint.getNVItemIndexByName("TPC_data", out nvTypeField, isTPCNV, ref strError);
            if (TargetFactory.Target.AccessPoint.GetNVDefByIndex(idx, out nvTypeField, isTPCNV, ref strError) == 0)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
                return 0;
            }
            // The type descriptor is colon-separated; its third part lists the top-level field
            // types in order, parallel to the names fetched next.
            string[] fieldTypes = nvTypeField.Split(':');
            if (fieldTypes.Length < 4)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Error(s) in TPC NV definition ");
                return 0;
            }

            string[] nvtype = fieldTypes[2].Split(',');

            string strTemp;
            if (TargetFactory.Target.AccessPoint.GetNVFieldNamesByIndex(idx, out strTemp, isTPCNV, ref strError) == 0)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
                return 0;
            }
            // nvName is indexed by the type index k, so it needs at least as many entries as
            // nvtype.
            string[] nvName = strTemp.Split(',');

            while (TPCNVFieldNameList.Count > 0)
            {
                TPCNVFieldNameList.RemoveAt(0);
            }

            while (TPCNVFieldNameListSWPA.Count > 0)
            {
                TPCNVFieldNameListSWPA.RemoveAt(0);
            }

            while (TPCNVFieldNameListScanCal.Count > 0)
            {
                TPCNVFieldNameListScanCal.RemoveAt(0);
            }

            TPCNVFieldNameListROME = new ArrayList();
            while (TPCNVFieldNameListROME.Count > 0)
            {
                TPCNVFieldNameListROME.RemoveAt(0);
            }

            int k;
            int l;

            // Clears the slots so a new definition never inherits names or counts from an earlier
            // run.
            for (k = 0; k < PHYnum; k++)
            {
                genGoldenBin.OLPC[k].nvName = "";
                genGoldenBin.OLPC[k].nvType = "";
                genGoldenBin.OLPC[k].OLPCNVDataTypeItemNums = 0;

                genGoldenBin.CLPC[k].nvName = "";
                genGoldenBin.CLPC[k].nvType = "";
                genGoldenBin.CLPC[k].CLPCNVDataTypeItemNums = 0;

                genGoldenBin.OLPCSWPA[k].nvName = "";
                genGoldenBin.OLPCSWPA[k].nvType = "";
                genGoldenBin.OLPCSWPA[k].OLPCNVDataTypeItemNums = 0;

                genGoldenBin.ScanCal[k].nvType = "";
                genGoldenBin.ScanCal[k].nvName = "";
            }

            for (k = 0; k < nvtype.Length; k++)
            {
                if (nvName[k].Contains("calPierData") || nvName[k].Contains("scanCalData") || nvName[k].Contains("PsatPwr") || nvName[k].Contains("baseEepHeader"))
                {
                    if (nvtype[k].Contains("CAL_DATA_PER_FREQ_OLPC"))
                    {
                        if (nvName[k].Contains("calPierData"))
                        {
                            // Slot name: if the field name has an uppercase S or B after position
                            // 0, the slot name runs to two characters past it; for example,
                            // 5G_SBS1calPierData[0] gives 5G_SBS. Otherwise it is the part before
                            // the first [ or _; for example, 2GcalPierData[2] gives 2GcalPierData.
                            string[] strsubtmp1 = nvName[k].Split('[', '_');
                            char[] arrayCharacter = new char[] { 'S', 'B', 'S' };//Find the SBS key word
                            int SBScounter = nvName[k].IndexOfAny(arrayCharacter);
                            string strsubtmp;
                            if (SBScounter>0)
                            {
                                strsubtmp = nvName[k].Substring(0, SBScounter + 3);
                            }
                            else
                            {
                                strsubtmp = strsubtmp1[0];
                            }

                            // The first empty slot takes a new prefix, and a later entry with the
                            // same prefix only adds a channel, so 2GcalPierData[0] to [2] give
                            // channNums 3 in one slot. Prefixes beyond PHYnum slots are dropped.
                            for (l = 0; l < PHYnum; l++)
                            {
                                if (genGoldenBin.OLPC[l].nvName == "")
                                {
                                    genGoldenBin.OLPC[l].nvName = strsubtmp;
                                    genGoldenBin.OLPC[l].OLPCNVDataTypeItemNums = GetNVChildItems("TPC_data", nvtype[k], nvName[k]);
                                    genGoldenBin.OLPC[l].nvType = nvtype[k];
                                    genGoldenBin.OLPC[l].channNums = 1;

                                    //for CLPC
                                    genGoldenBin.CLPC[l].nvName = strsubtmp;
                                    // CLPC mirrors the OLPC slot, with an item count of -1 marking
                                    // that the second pass has not filled it yet.
                                    genGoldenBin.CLPC[l].CLPCNVDataTypeItemNums = -1; // assume not used
                                    genGoldenBin.CLPC[l].nvType = "";
                                    genGoldenBin.CLPC[l].channNums = 1;
                                    //for CLPC
                                    break;
                                }
                                else if (genGoldenBin.OLPC[l].nvName == strsubtmp)
                                {
                                    genGoldenBin.OLPC[l].channNums += 1;
                                    //for CLPC
                                    genGoldenBin.CLPC[l].channNums += 1;
                                    //for CLPC
                                    break;
                                }
                            }
                        }//if (nvName[k].Contains("calPierData"))
                    }
                    else if (nvtype[k].Contains("CAL_DATA_PER_FREQ_GTX_EXT"))
                    {
                        if (nvName[k].Contains("calPierData"))
                        {
                            // SWPA slot names are derived the same way, except that the fallback
                            // split uses only [.
                            string[] strsubtmp1 = nvName[k].Split('[');
                            char[] arrayCharacter = new char[] { 'S', 'B', 'S' };//Find the SBS key word
                            int SBScounter = nvName[k].IndexOfAny(arrayCharacter);
                            string strsubtmp;
                            if (SBScounter>0)
                            {
                                strsubtmp = nvName[k].Substring(0, SBScounter + 3);
                            }
                            else
                            {
                                strsubtmp = strsubtmp1[0];
                            }
                            for (l = 0; l < PHYnum; l++)
                            {
                                if (genGoldenBin.OLPCSWPA[l].nvName == "")
                                {
                                    genGoldenBin.OLPCSWPA[l].nvName = strsubtmp;
                                    genGoldenBin.OLPCSWPA[l].OLPCNVDataTypeItemNums = GetNVChildItems("TPC_data", nvtype[k], nvName[k]);
                                    genGoldenBin.OLPCSWPA[l].nvType = nvtype[k];
                                    genGoldenBin.OLPCSWPA[l].channNums = 1;

                                    break;
                                }
                                else if (genGoldenBin.OLPCSWPA[l].nvName == strsubtmp)
                                {
                                    genGoldenBin.OLPCSWPA[l].channNums += 1;

                                    break;
                                }
                            }
                        }//if (nvName[k].Contains("calPierData"))
                    }

                    else if (nvtype[k].Contains("SCAN_CAL_DATA"))
                    {
                        if (nvName[k].Contains("scanCalData"))
                        {
                            // Scan-cal slots key on the text before [ only; a repeated prefix adds
                            // nothing.
                            string[] strsubtmp = nvName[k].Split('[');
                            for (l = 0; l < PHYnum; l++)
                            {
                                if (genGoldenBin.ScanCal[l].nvName == "")
                                {
                                    genGoldenBin.ScanCal[l].nvName = strsubtmp[0];
                                    genGoldenBin.ScanCal[l].nvType = nvtype[k];

                                    break;
                                }
                                else if (genGoldenBin.ScanCal[l].nvName == strsubtmp[0])
                                {
                                    break;
                                }
                            }
                        }//if (nvName[k].Contains("scanCalData"))
                    }
                }// if( nvName[k].Contains("calPierData"))
            }//for (k = 0; k < nvtype.Length; k++)

            for (k = 0; k < nvtype.Length; k++) // CLPC TPCNVFieldName list must after OLPC, because we wait genGoldenBin.OLPC be defined
            {
                if (nvName[k].Contains("calPierData") || nvName[k].Contains("scanCalData") || nvName[k].Contains("PsatPwr") || nvName[k].Contains("baseEepHeader"))
                {
                    if (nvtype[k].Contains("CAL_DATA_PER_FREQ_CLPCF"))
                    {
                        if (nvName[k].Contains("calPierData"))
                        {
                            string[] strsubtmp1 = nvName[k].Split('[', '_');
                            char[] arrayCharacter = new char[] { 'S', 'B', 'S' };//Find the SBS key word
                            int SBScounter = nvName[k].IndexOfAny(arrayCharacter);
                            string strsubtmp;
                            if (SBScounter > 0)
                            {
                                strsubtmp = nvName[k].Substring(0, SBScounter + 3);
                                // Removing _CLPC lets the CLPCF prefix match the slot name stored
                                // for the OLPC data of the same band.
                                if (strsubtmp.Contains("_CLPC"))
                                {
                                    strsubtmp = strsubtmp.Replace("_CLPC", "");//SBS1_CLPCcalPierData[0] => SBS1calPierData[0]
                                }
                            }
                            else
                            {
                                strsubtmp = strsubtmp1[0];
                            }
                            for (l = 0; l < PHYnum; l++)
                            {
                                if (genGoldenBin.CLPC[l].nvName == strsubtmp)
                                {
                                    // A slot still marked -1 gets the CLPCF item count, type and
                                    // sub-name now; an already filled slot is left as is.
                                    if (genGoldenBin.CLPC[l].CLPCNVDataTypeItemNums == -1)
                                    {
                                        genGoldenBin.CLPC[l].CLPCNVDataTypeItemNums = GetNVChildItems("TPC_data", nvtype[k], nvName[k]);
                                        genGoldenBin.CLPC[l].nvType = nvtype[k];
                                        genGoldenBin.CLPC[l].nvSubName = strsubtmp;
                                    }

                                    break;

                                }
                                else if (genGoldenBin.CLPC[l].nvName == "")
                                {
                                    // A CLPCF prefix with no OLPC slot takes the next empty slot.
                                    // Its channel count is the number of array elements with that
                                    // base name, and its sub-name is the text before the last '-',
                                    // if there is one.
                                    genGoldenBin.CLPC[l].nvName = strsubtmp;
                                    genGoldenBin.CLPC[l].CLPCNVDataTypeItemNums = GetNVChildItems("TPC_data", nvtype[k], nvName[k]);
                                    genGoldenBin.CLPC[l].nvType = nvtype[k];
                                    genGoldenBin.CLPC[l].channNums = GetNVFieldSizeByNVTypeAndNVName("TPC_data", nvtype[k], nvName[k]);

                                    int index = strsubtmp.LastIndexOf('-');
                                    if (index > 0)
                                    {
                                        genGoldenBin.CLPC[l].nvSubName = strsubtmp.Substring(0, index);
                                    }
                                    break;
                                }

                            }
                        }//if (nvName[k].Contains("calPierData"))
                    }// if (nvtype[k].Contains("CAL_DATA_PER_FREQ_CLPCF"))
                    // List building: a primitive-typed field is listed by its own name, and a
                    // primitive PsatPwr field goes into the main list as well. A composite field
                    // is listed by child,parent paths, and a composite child by
                    // grandchild,child,parent paths. List order follows definition order, which
                    // the cursor skipping in the section readers depends on.
                    if (ConvertDataTypeStringToDataType(nvtype[k]) != DataType.custom)
                    {
                        if (nvtype[k].Contains("CAL_DATA_PER_FREQ_OLPC") || nvtype[k].Contains("CAL_DATA_PER_FREQ_CLPCF"))
                        {
                            TPCNVFieldNameList.Add(nvName[k]);
                        }
                        else if (nvtype[k].Contains("CAL_DATA_PER_FREQ_GTX_EXT"))
                        {
                            TPCNVFieldNameListSWPA.Add(nvName[k]);
                        }
                        else if (nvtype[k].Contains("SCAN_CAL_DATA"))
                        {
                            TPCNVFieldNameListScanCal.Add(nvName[k]);
                        }
                        if (nvName[k].Contains("PsatPwr"))
                        {
                            TPCNVFieldNameList.Add(nvName[k]);
                        }
                    }
                    else
                    {
                        // p holds the child field names and nvtype2 the child types, index for
                        // index.
                        p = RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetCustomTypeFieldNames(nvtype[k], isTPCNV);
                        string[] nvtype2 = RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetCustomTypeArray(nvtype[k], isTPCNV);
                        for (int n = 0; n < nvtype2.Length; n++)
                        {
                            if (ConvertDataTypeStringToDataType(nvtype2[n]) != DataType.custom)
                            {
                                if (nvtype[k].Contains("CAL_DATA_PER_FREQ_OLPC") || nvtype[k].Contains("CAL_DATA_PER_FREQ_CLPCF"))
                                {
                                    TPCNVFieldNameList.Add(p[n] + "," + nvName[k]);
                                }
                                else if (nvtype[k].Contains("CAL_DATA_PER_FREQ_GTX_EXT"))
                                {
                                    TPCNVFieldNameListSWPA.Add(p[n] + "," + nvName[k]);
                                }
                                else if (nvtype[k].Contains("SCAN_CAL_DATA"))
                                {
                                    TPCNVFieldNameListScanCal.Add(p[n] + "," + nvName[k]);
                                }
                                //baseEepHeader
                                if (nvName[k].Contains("baseEepHeader"))
                                {
                                    // baseEepHeader children go to the separate list that is
                                    // scanned for tpc_flag.
                                    TPCNVFieldNameListROME.Add(p[n] + "," + nvName[k]);
                                }

                            }
                            else
                            {
                                var p2 = RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetCustomTypeFieldNames(nvtype2[n], isTPCNV);
                                var nvtype3 = RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetCustomTypeArray(nvtype2[n], isTPCNV);
                                for (int n2 = 0; n2 < nvtype3.Length; n2++)
                                {
                                    if (ConvertDataTypeStringToDataType(nvtype3[n2]) != DataType.custom)
                                    {
                                        if (nvtype[k].Contains("CAL_DATA_PER_FREQ_OLPC") || nvtype[k].Contains("CAL_DATA_PER_FREQ_CLPCF"))
                                        {
                                            TPCNVFieldNameList.Add(p2[n2] + "," + p[n] + "," + nvName[k]);
                                        }
                                        else if (nvtype[k].Contains("CAL_DATA_PER_FREQ_GTX_EXT"))
                                        {
                                            TPCNVFieldNameListSWPA.Add(p2[n2] + "," + p[n] + "," + nvName[k]);
                                        }
                                        else if (nvtype[k].Contains("SCAN_CAL_DATA"))
                                        {
                                            TPCNVFieldNameListScanCal.Add(p2[n2] + "," + p[n] + "," + nvName[k]);
                                        }
                                    }
                                    else
                                    {
                                        // A composite at the fourth level is rejected and the
                                        // method returns 0, which stops generation.
                                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Error more than 3 layer type define in golden bin NVDefinition.xml file");
                                        return 0;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return TPCNVFieldNameList.Count;
        }

        /// <summary>
        /// Counts main-list paths that contain ,&lt;calPierData&gt;[ into totalSize. Among those
        /// for element [0], it counts the ones naming dacGain, thermCalVal, voltCalVal and
        /// reserved[ elements. For example, thermCalVal[0],2GcalPierData[0] and
        /// thermCalVal[1],2GcalPierData[0] give thermCalValSize 2. Always returns true.
        /// </summary>
        private bool GetTPCNVItemFieldNameSize(string calPierData,out int totalSize, out int dacGainSize, out int thermCalValSize, out int voltCalValSize, out int reservedSize)
        {
            string tmp1;
            string tmp2 = "," + calPierData + "[";
            int i;

            totalSize = 0;
            dacGainSize = 0;
            thermCalValSize = 0;
            voltCalValSize = 0;
            reservedSize = 0;

            for (i = 0; i < TPCNVFieldNameList.Count; i++)
            {
                tmp1 = (string)TPCNVFieldNameList[i];
                if (tmp1.Contains(tmp2))
                {
                    totalSize = totalSize + 1;
                }

                if (tmp1.Contains(tmp2+"0]"))
                {
                    if (tmp1.Contains("dacGain"))
                        dacGainSize = dacGainSize + 1;

                    if (tmp1.Contains("thermCalVal"))
                        thermCalValSize = thermCalValSize + 1;

                    if (tmp1.Contains("voltCalVal"))
                        voltCalValSize = voltCalValSize + 1;

                    if (tmp1.Contains("reserved["))
                        reservedSize = reservedSize + 1;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads PlutSize PDADC target values from TPC_Config into genGoldenBin, for each PHY with
        /// chains. The field is calPdadcTargets[0] of preCalData plus a suffix taken from the PHY's
        /// CLPC sub-name with calPierData removed; for example, 2GcalPierData gives preCalData2G.
        /// SBS sub-names read item SBS_Config with suffix 5G1 instead.
        /// </summary>
        private bool GetNVTPCPLUTConst()
        {
            string theFieldValue;
            bool isTPCNV = false;
            string[] nvFieldType, nvFieldName, nvValues;
            if (!GetNVItemAllInfos("TPC_Config", out nvFieldType, out nvFieldName, out nvValues, isTPCNV))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Error(s) in NV definition couldn't find TPC_Config");
                return false;
            }

            int itemsToGet = PlutSize;
            int idx = 0;
            string NVFieldFullName;
            int i;

            for (i = 0; i < PHYnum; i++)
            {
                if (GenGoldenBin.maxCHAINs[i] > 0)
                {
                    string subName = genGoldenBin.CLPC[i].nvSubName.Replace("calPierData", "");
                    // SBS and 6G PHYs take their suffix from CLPC slot 1.
                    if ((genGoldenBin.CLPC[i].nvSubName.Contains("SBS")) || (genGoldenBin.CLPC[i].nvSubName.Contains("6G")))
                    {
                        subName = genGoldenBin.CLPC[1].nvSubName.Replace("calPierData", "");
                    }
                    NVFieldFullName = "calPdadcTargets[0],preCalData";
                    string[] nvValuesPhy = nvValues;
                    if (genGoldenBin.CLPC[i].nvSubName.Contains("SBS"))
                    {
                        subName = "5G1";
                        string[] nvFieldTypeSBS, nvFieldNameSBS;
                        if (!GetNVItemAllInfos("SBS_Config", out nvFieldTypeSBS, out nvFieldNameSBS, out nvValuesPhy, isTPCNV))
                        {
                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Error(s) in NV definition couldn't find SBS_Config");
                            return false;
                        }
                        NVFieldFullName = NVFieldFullName + subName;
                        idx = GetNVFieldValueIdx(nvFieldTypeSBS, nvFieldNameSBS, NVFieldFullName, isTPCNV);
                    }
                    else
                    {
                        NVFieldFullName = NVFieldFullName + subName;
                        idx = GetNVFieldValueIdx(nvFieldType, nvFieldName, NVFieldFullName, isTPCNV);
                    }

                    // For SBS PHYs the values come from SBS_Config's list, which matches the
                    // offset computed in that item.
                    GetTheFieldValues(nvValuesPhy, idx, itemsToGet, out theFieldValue);
                    genGoldenBin.Set_PDADC(i, theFieldValue);
                }
            }
            return true;
        }

        // Get the start index of a field's values in the NV item
        private int GetNVFieldValueIdx(string[] nvDataType, string[] nvFieldName, string NVFieldFullName, bool isTPCNV)
        {
            // Returns the offset of a field's first value within the item's flattened value list.
            // The path is comma-separated, innermost first, and names must match exactly, array
            // suffixes included; a path of more than three parts returns 0. Each earlier primitive
            // field adds 1 and each earlier composite its full flattened count. For example,
            // fields a:u8, s:{x:u16, y:u16}, b:u8 give y,s → 2 and b → 3. When nothing matches,
            // the result is the total value count.
            int i;
            int j;
            int idx = 0;
            int num = 0; // The field size is 0 if there no match
            int NVFieldFullNameCounter;
            string[] temp = NVFieldFullName.Split(',');
            //count how many fields we need to update
            NVFieldFullNameCounter = temp.Length;

            // only handle 1, 2, 3 levels fileds
            if (NVFieldFullNameCounter > 3)
                return num;

            // loop for find the data value start index
            for (idx = 0; idx < nvDataType.Length; idx++)
            {
                if (ConvertDataTypeStringToDataType(nvDataType[idx]) == DataType.custom)
                {
                    string[] childDataFromIdx = RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetCustomTypeArray(nvDataType[idx], isTPCNV);
                    // A one-part path never matches a composite by name; composites are only
                    // counted over.
                    if (NVFieldFullNameCounter == 1)//the fieldName will be only the last one
                    {
                        ChildDataValueIndexUpdate(childDataFromIdx, ref num, isTPCNV);
                    }
                    else if (nvFieldName[idx].CompareTo(temp[NVFieldFullNameCounter - 1]) == 0)
                    {
                        //found the father so conclude how many data we need to count for the target fieldname
                        for (i = 0; i < childDataFromIdx.Length; i++)
                        {
                            if (NVFieldFullNameCounter == 1)//the fieldName will be only the last one
                            {
                                ChildDataValueIndexUpdate(childDataFromIdx, ref num, isTPCNV);
                                break;
                            }
                            var childFieldNameFromIdx = RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetCustomTypeFieldNames(nvDataType[idx], isTPCNV);
                            if (ConvertDataTypeStringToDataType(childDataFromIdx[i]) == DataType.custom)
                            {
                                string[] childDataFromIdx1 = RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetCustomTypeArray(childDataFromIdx[i], isTPCNV);
                                if (NVFieldFullNameCounter == 2)//the fieldName will be only the last one
                                {
                                    ChildDataValueIndexUpdate(childDataFromIdx1, ref num, isTPCNV);
                                }
                                else if (childFieldNameFromIdx[i].CompareTo(temp[NVFieldFullNameCounter - 2]) == 0)
                                {
                                    for (j = 0; j < childDataFromIdx1.Length; j++)
                                    {
                                        if (ConvertDataTypeStringToDataType(childDataFromIdx1[j]) != DataType.custom)
                                        {
                                            if (RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetCustomTypeFieldNames(childDataFromIdx[i], isTPCNV)[j].CompareTo(temp[NVFieldFullNameCounter - 3]) == 0)
                                                return num;
                                            else
                                                num++;
                                        }
                                        else
                                        {
                                            // Get the data type size for unchanged part
                                            string[] childDataType1 = RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetCustomTypeArray(childDataFromIdx1[j], isTPCNV);
                                            ChildDataValueIndexUpdate(childDataType1, ref num, isTPCNV);
                                        }
                                    }
                                }
                                else
                                {
                                    ChildDataValueIndexUpdate(childDataFromIdx1, ref num, isTPCNV);
                                }
                            }//if (ConvertDataTypeStringToDataType(childDataFromIdx[i]) == typeCustom)
                            else
                            {
                                // In a three-part path a primitive child cannot be the target, so
                                // it only counts.
                                if (NVFieldFullNameCounter == 3)
                                {
                                    num++;
                                }
                                else
                                {
                                    if (childFieldNameFromIdx[i].CompareTo(temp[NVFieldFullNameCounter - 2]) == 0)
                                        return num;
                                    else
                                        num++;
                                }
                            }
                        }// for (i = 0; i < childDataFromIdx.Length; i++)
                    }
                    else
                    {
                        // Get the data type size for unchanged part
                        ChildDataValueIndexUpdate(childDataFromIdx, ref num, isTPCNV);
                    }//else
                }//if (ConvertDataTypeStringToDataType(nvDataType[idx]) == typeCustom)
                else
                {
                    // For a multi-part path a primitive top-level field cannot be the parent, so
                    // it counts one value.
                    if (NVFieldFullNameCounter > 1)
                    {
                        num++;
                        continue;
                    }
                    if (nvFieldName[idx].CompareTo(temp[NVFieldFullNameCounter - 1]) == 0)
                        return num;
                    else
                        num++;
                }
            }//for (idx = 0; idx < nvDataType.Length; idx++)
            return num;
        }

        /// <summary>
        /// Adds the number of primitive values in a type list to valueIndex, descending through
        /// composite types recursively; for example, {u8, {u16, u16}} adds 3.
        /// </summary>
        private void ChildDataValueIndexUpdate(string[] childDataType, ref int valueIndex,  bool isTPCNV)
        {
            int j;

            for (j = 0; j < childDataType.Length; j++)
            {
                if (ConvertDataTypeStringToDataType(childDataType[j]) != DataType.custom)
                    valueIndex = valueIndex + 1;
                else
                {
                    string[] grandChildDataType = RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetCustomTypeArray(childDataType[j], isTPCNV);
                    ChildDataValueIndexUpdate(grandChildDataType, ref valueIndex, isTPCNV);
                }
            }
        }

        // Convert bin to xml / xml to bin for BDF data
        private bool ConvertRawDataBin2XML(bool isBin2XML, int iStartNVItem, int iStopNVItem, bool fromGoldenBinGen)
        {
            // Loads the definition, detects table sizes and layout, then converts every file in
            // the BDF folder. fromGoldenBinGen selects between the generation boxes and the
            // converter boxes for the definition and folder. If TPC_Config has GLUT and PLUT
            // sizes, OLPC flags are read from OLPC[0]'s type; otherwise the fallback chip settings
            // are forced. isBin2XML chooses .bin to XML, or XML to .bin followed by
            // ProcessBDFCheckSum for each file.
            string strError = string.Empty;
            int iItemNum = 0;
            string strBDFFileName;
            bool isTPCNV = true;
            bool noSWPAdata = false;
            string schemaFile = txtNVDef.Text;

            if (!fromGoldenBinGen)
            {
                schemaFile = txtNVDefBin2XML.Text;
            }

            if (TargetFactory.Target.AccessPoint.LoadNVDefinitionFile(schemaFile, isTPCNV, out iItemNum, noSWPAdata, ref strError) == 0)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
                return false;
            }

            // Reset on every call so the chip id always reflects the definition just loaded.
            chipid = "";
            // Counts the children named calPwrTargets and calPdadcTargets in
            // PRE_TXCAL_GUIDE_PER_BAND; either being 0 selects the fallback branch.
            GlutSize = GetNVchildFieldSize("TPC_Config", "PRE_TXCAL_GUIDE_PER_BAND", "calPwrTargets");
            PlutSize = GetNVchildFieldSize("TPC_Config", "PRE_TXCAL_GUIDE_PER_BAND", "calPdadcTargets");

            genGoldenBin.MsgLog("", "GlutSize  = " + GlutSize);
            genGoldenBin.MsgLog("", "PlutSize  = " + PlutSize);

            if (GlutSize > 0 && PlutSize > 0)
            {
                // default
                OLPCtype.HasPasetting = false;
                OLPCtype.HasDacGain = false;
                OLPCtype.HasVoltCalVal = false;

                // OLPC[0].nvType comes from GetTPCNVItemFieldNames. From the converter button it
                // is whatever the last generation run left, or empty, in which case every size is
                // 0 and the flags stay false.
                if (GetNVchildFieldSize("TPC_data", genGoldenBin.OLPC[0].nvType, "dacGain") > 0)
                    OLPCtype.HasDacGain = true;
                if (GetNVchildFieldSize("TPC_data", genGoldenBin.OLPC[0].nvType, "voltCalVal") > 0)
                    OLPCtype.HasVoltCalVal = true;
                if (GetNVGrandChildFieldSize("TPC_data", genGoldenBin.OLPC[0].nvType, "CAL_DATA_PER_POINT_OLPC_NEW", "pasetting") > 0)
                    OLPCtype.HasPasetting = true;

                OLPCtype.reservedSize = GetNVchildFieldSize("TPC_data", genGoldenBin.OLPC[0].nvType, "reserved");
                OLPCtype.ChildReserveSize = GetNVGrandChildFieldSize("TPC_data", genGoldenBin.OLPC[0].nvType, "CAL_DATA_PER_POINT_OLPC_NEW", "reserved");
                if (OLPCtype.ChildReserveSize == 0)
                {
                    //tpcRuntimeFlag
                    OLPCtype.ChildReserveSize = GetNVGrandChildFieldSize("TPC_data", genGoldenBin.OLPC[0].nvType, "CAL_DATA_PER_POINT_OLPC_NEW", "tpcRuntimeFlag");
                }

            }
            else
            {
                // Fallback settings: fixed GLUT and PLUT sizes, two PHYs with two chains each,
                // reservedSize 0 and the three Has flags true; ChildReserveSize keeps its earlier
                // value. maxPHYNUM and maxChainsPerPhy are static, so their new values persist
                // after this call.
                chipid = "QC6174";
                GlutSize = 5;
                PlutSize = 10;
                GenGoldenBin.maxPHYNUM = 2;
                PHYnum = 2;
                maxChainsPerPhy = 2;
                iStopNVItem = 0;
                iStartNVItem = 1;
                OLPCtype.reservedSize = 0;
                OLPCtype.HasPasetting = true;
                OLPCtype.HasDacGain = true;
                OLPCtype.HasVoltCalVal = true;
            }

            genGoldenBin.SetMaxCalPoints(GlutSize, PlutSize);

            // PHYs at or above PHYnum get 0 chains.
            int[] mxChainPerPhy = new int[GenGoldenBin.maxPHYNUM];

            for (int i = 0; i < GenGoldenBin.maxPHYNUM; i++)
            {
                mxChainPerPhy[i] = 0;
            }

            for (int i = 0; i < PHYnum; i++)
            {
                mxChainPerPhy[i] = maxChainsPerPhy;
            }
            genGoldenBin.SetMaxTxChains(mxChainPerPhy, PHYnum);

            strBDFFileName = txtBDF.Text;
            if (!fromGoldenBinGen)
            {
                strBDFFileName = txtBDFBin2XML.Text;
            }

            // Lists the folder's .bin or .xml files into genGoldenBin, which GetBinFile then
            // indexes.
            if (isBin2XML)
            {
                numBinFilesTested = genGoldenBin.GetBinFileList(strBDFFileName, "bin");
            }
            else
            {
                numBinFilesTested = genGoldenBin.GetBinFileList(strBDFFileName, "xml");
            }

            for (var fileIndex = 0; fileIndex < numBinFilesTested; fileIndex++)
            {
                strError = string.Empty;
                var fileName = genGoldenBin.GetBinFile(fileIndex);
                if (isBin2XML)
                {
                    // Any failed conversion stops the method at once with the loader's error;
                    // files converted before it stay converted.
                    if (TargetFactory.Target.AccessPoint.LoadNVFromBDFbin2XML(fileName, true, out iItemNum, noSWPAdata, iStartNVItem, iStopNVItem, ref strError) == 0)
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
                        return false;
                    }
                }
                else
                {
                    if (TargetFactory.Target.AccessPoint.LoadNVFromBDFXML2bin(fileName, true, out iItemNum, noSWPAdata, ref strError) == 0)
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
                        return false;
                    }
                    // Each XML-to-bin result is completed by writing its checksum.
                    if (!ProcessBDFCheckSum(fileName)) return false; // Process the BDF binary checksum
                }
            }

            return true;
        }

        /// <summary>
        /// Turns fileName.binBeforeChecksum into fileName.bin. All 16-bit words, read in machine
        /// byte order (little-endian on x86 and x64), are XORed, with the word at byte offset 10
        /// counted as 0. The complement of the result is written into that word. For example, words
        /// 1234, 0, 0, 0, 0, old, 00FF (hex) XOR to 12CB, giving checksum ED34, so all output words
        /// XOR to FFFF. With no source file nothing happens and true is returned.
        /// </summary>
        private bool ProcessBDFCheckSum(string fileName)
        {
            ushort wCheckSum = 0;
            ushort wData = 0;
            byte[] byData = new byte[2];
            byte[] byCompletedBin;
            int k = 0;
            ArrayList wWordData = new ArrayList();


            if (File.Exists(fileName + ".binBeforeChecksum"))
            {
                byCompletedBin = File.ReadAllBytes(fileName + ".binBeforeChecksum");

                // An odd byte count makes the last ToUInt16 throw ArgumentException, since it
                // needs two bytes.
                for (k = 0; k < byCompletedBin.Length; k += 2)
                {
                    wData = BitConverter.ToUInt16(byCompletedBin, k);

                    // Byte offset 10 is word 5, the slot the checksum is written into below, so
                    // its old content must not count.
                    if (k == 10)
                        wData = 0;

                    wCheckSum ^= wData;
                    wWordData.Add(wData);
                }

                // perform one's comp - bitwise NOT
                wCheckSum = (ushort)~wCheckSum;
                // File.Create truncates an existing .bin, so no trailing bytes remain past the
                // new data.
                using (System.IO.FileStream fs = File.Create(fileName + ".bin"))
                {

                    for (k = 0; k < wWordData.Count; k++)
                    {
                        wData = (ushort)wWordData[k];
                        if (k == 5)
                        {
                            wData = wCheckSum;
                        }
                        byData = BitConverter.GetBytes(wData);

                        fs.Write(byData, 0, 2);
                    }
                    fs.Close();
                }

                // The intermediate file is removed once the .bin is written.
                File.Delete(fileName + ".binBeforeChecksum");
            }
            return true;
        }

        /// <summary>
        /// Builds GoldenBin.binBeforeChecksum in fileName's folder from two parts. The head is all
        /// of GoldenBin-s.binBeforeChecksum, first renamed to GoldenBin-s.bin. The tail is
        /// fileName.bin from the offset past its first NVitemNums items. That offset is the sum of
        /// the items' byte sizes plus 4 bytes per item; for example, sizes 100 and 200 give 308.
        /// Any exception is shown in a message box, and the method still returns true.
        /// </summary>
        private bool postProcessLargeBDF(string fileName, int NVitemNums)
        {
            string strError = string.Empty;
            int index = 0;
            index = fileName.LastIndexOf("\\");
            string strBDFFileName = fileName.Substring(0, (index + 1)) + "GoldenBin";
            string strBDFFileNametmp = fileName.Substring(0, (index + 1)) + "GoldenBin-s";

            if (File.Exists(strBDFFileNametmp + ".binBeforeChecksum") == false)
            {
                MessageBox.Show("Error: GoldenBin.bin doesn't exist");
                return false;
            }

            try
            {
                BinaryReader Reader = new BinaryReader(new FileStream(fileName + ".bin", System.IO.FileMode.Open));
                int fileLen = (int)Reader.BaseStream.Length;

                var headData = new byte[0];
                var tailData = new byte[0];
                File.Move(strBDFFileNametmp + ".binBeforeChecksum", strBDFFileNametmp + ".bin");

                int bytetoget = 0;
                int bytetoget1 = 0;
                int k;

                for (k = 0; k < NVitemNums; k++)
                {
                    bytetoget1 = TargetFactory.Target.AccessPoint.GetNVItemByteSizeByIndex(k, ref strError);
                    bytetoget += bytetoget1;
                }

                Reader.BaseStream.Position = bytetoget+(NVitemNums * 4);
                var bytetoget2= fileLen - (bytetoget+(NVitemNums * 4));

                tailData = Reader.ReadBytes(bytetoget2);
                Reader.Close();
                
                BinaryReader ReaderTmp = new BinaryReader(new FileStream(strBDFFileNametmp+".bin", System.IO.FileMode.Open));
                int fileLenTmp = (int)ReaderTmp.BaseStream.Length;
                ReaderTmp.BaseStream.Position = 0;

                headData = ReaderTmp.ReadBytes(fileLenTmp);
                ReaderTmp.Close();

                // FileMode.Create overwrites an existing output file.
                BinaryWriter Writer = new BinaryWriter(new FileStream(strBDFFileName+ ".binBeforeChecksum", System.IO.FileMode.Create));
                Writer.Write(headData);
                Writer.Write(tailData);
                Writer.Close();

                // The renamed head file is removed after use.
                File.Delete(strBDFFileNametmp + ".bin");

            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.ToString());
            }

            return true;
        }

        /// <summary>
        /// Sets each PHY's chain count to the number of thermCalVal entries in element [0] of its
        /// CLPC sub-name in the main TPC list. It hands the counts to genGoldenBin and fails when
        /// PHY 0 has none. PHYnum is reset to the static maximum first.
        /// </summary>
        private bool GetNVMaxTxChains()
        {
            int i;
            int[] mxChains = new int[GenGoldenBin.maxPHYNUM];
            PHYnum = GenGoldenBin.maxPHYNUM;
            int totalSize = 0;
            int dacGainSize = 0;
            int thermCalValSize = 0;
            int voltCalValSize = 0;
            int reservedSize = 0;

            for (i = 0; i < PHYnum; i++)
            {

                if (GetTPCNVItemFieldNameSize(genGoldenBin.CLPC[i].nvSubName, out totalSize, out dacGainSize, out thermCalValSize, out voltCalValSize, out reservedSize))
                {
                    mxChains[i] = thermCalValSize;
                }
                else
                {
                    mxChains[i] = 0;
                }
                genGoldenBin.MsgLog("", "maxChains[" + i + "]= " + mxChains[i]);
            }               


            genGoldenBin.SetMaxTxChains(mxChains, PHYnum);
            if (mxChains[0] == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The number of calPerPoint_gtxExt children in the GTX_EXT type becomes maxSWPAItems; 0
        /// means the definition has no switched-PA data.
        /// </summary>
        private bool GetNVSwitchedPAMax()
        {
            GenGoldenBin.maxSWPAItems = GetNVchildFieldSize("TPC_DATA", "CAL_DATA_PER_FREQ_GTX_EXT", "calPerPoint_gtxExt");

            if (GenGoldenBin.maxSWPAItems == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Channels are the dtim_maxCCApwr count, and chains are the normal_maxCCApwr_1x1 count
        /// divided by it; for example, 3 and 6 give 3 channels with 2 chains. The zero check comes
        /// before the division, so a definition without DTIM values fails instead of dividing by
        /// zero.
        /// </summary>
        private bool GetNVRxNFECalMax()
        {
            GenGoldenBin.maxRxNFEChanns = GetNVchildFieldSize("COMMON_BDF_HEADER", "BASE_BDF_HEADER", "dtim_maxCCApwr"); // maxNumOfChanns
            GenGoldenBin.maxRxNFEChains = GetNVchildFieldSize("COMMON_BDF_HEADER", "BASE_BDF_HEADER", "normal_maxCCApwr_1x1"); // maxNumOfChanns * maxNumOfChains
            if (GenGoldenBin.maxRxNFEChanns == 0)
            {
                return false;
            }
            GenGoldenBin.maxRxNFEChains = GenGoldenBin.maxRxNFEChains / GenGoldenBin.maxRxNFEChanns;
            return true;
        }

        /// <summary>
        /// Sets the gain-table sizes. Tables are the RXGAIN_CAL_TABLE fields, channels the
        /// rxGainCalResult children, and chains the rxNFCalPowerDBr grandchildren. Items per chain
        /// are all RXGAIN_CAL_DATA grandchildren divided by the chains; for example, 12 fields of
        /// which 2 contain rxNFCalPowerDBr give 2 chains and 6 items.
        /// </summary>
        private bool GetNVRxGainCalMax()
        {
            string theFieldValue;

            int totalSize=0;
            totalSize = GetNVFieldSizeByNVType("Rx_Gain_Tables", "RXGAIN_CAL_TABLE");
            GenGoldenBin.maxRxGainCalTables = totalSize;

            totalSize=0;
            totalSize = GetNVchildFieldSize("Rx_Gain_Tables", "RXGAIN_CAL_TABLE", "rxGainCalResult"); // maxNumOfChanns
            GenGoldenBin.maxRxGainCalChanns = totalSize;

            totalSize=0;
            totalSize = GetNVGrandChildFieldSize("Rx_Gain_Tables", "RXGAIN_CAL_TABLE", "RXGAIN_CAL_DATA", "rxNFCalPowerDBr"); // maxNumOfChains

            if (totalSize == 0)
            {
                theFieldValue = "NVdefinition err to get RxGainCal chains in RXGAIN_CAL_TABLE of NVitem RX_GAIN_TABLES, Please check NVdefinition RXGAIN_CAL_DATA section.";
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", btnGoldenBinGen.Tag.ToString() + "Error: " + theFieldValue + "\r\n");
                return false;
            }

            GenGoldenBin.maxRxGainCalChains = totalSize;
            GenGoldenBin.rxGainCalDataItemNums = GetNVGrandChildSize("Rx_Gain_Tables", "RXGAIN_CAL_TABLE", "RXGAIN_CAL_DATA");
            GenGoldenBin.rxGainCalDataItemNums /= GenGoldenBin.maxRxGainCalChains;
            return true;
        }

        /// <summary>
        /// Counts the TWO_PT_CAL_CONFIG children whose names start with twoPointCalPout70. That
        /// count becomes max2PtsCalItems, and 0 fails.
        /// </summary>
        private bool GetNV2PTCalMax()
        {
            int totalSize=0;
            totalSize = GetNVchildFieldSize("TPC_Config", "TWO_PT_CAL_CONFIG", "twoPointCalPout70"); // maxNumOfChanns

            if (totalSize == 0)
            {
                return false;
            }

            GenGoldenBin.max2PtsCalItems = totalSize;

            return true;
        }

        private bool GetNVIBFCalMax()
        {
            //For the maxIBFCalCHANNS definition, the legacy BDF (2.0.8.0 SP1) has AC0, AC1 and AC2, but 2.0.8.0 SP2 rules that there should be only AC0 and AC1. 
            //So to support the backwards compatibility, QRCT should dynamically read the number of channels in one table and use it (2 or 3)
            int maxIBFCalCHANNS = 0;
            int maxIBFCalCHAINS = 0;
            string[] NVFieldType;
            int[] NVchildSize;
            string[] NVfieldTypeName;

            // Tables are the distinct CAL_IBF_ types paired with their field base names. The
            // capacity passed in is the current static maxIBFCalTables, which this line then
            // replaces with the count found.
            GenGoldenBin.maxIBFCalTables = GetNVFieldTypeNum("IBF_CAL_DATA", "CAL_IBF_", out NVFieldType, out NVchildSize, out NVfieldTypeName, GenGoldenBin.maxIBFCalTables);
            if (GenGoldenBin.maxIBFCalTables == 0)
                return false;

            // A table's chain count is how many fields share its type and base name, and its
            // channel count is the number of calIBF children of its type.
            for (int i = 0; i < GenGoldenBin.maxIBFCalTables; i++)
            {
                genGoldenBin.IBFCal[i].nvType = NVFieldType[i];
                genGoldenBin.IBFCal[i].chains = NVchildSize[i];
                genGoldenBin.IBFCal[i].channs = GetNVchildFieldSize("IBF_CAL_DATA", NVFieldType[i], "calIBF");
            }

            for (int i = 0; i < GenGoldenBin.maxIBFCalTables; i++)                               // Expected 2(2G40MHz/5G40MHz Normal)/10(2G20MHz,5G20MHz,Normal/DTIM 2G40MHz/5G40MHz ,Normal/DTIM 5G80MHZ)
            {
                if (NVchildSize[i] > maxIBFCalCHANNS) // maxChann
                    maxIBFCalCHANNS = genGoldenBin.IBFCal[i].channs;
                if (genGoldenBin.IBFCal[i].chains > maxIBFCalCHAINS)
                    maxIBFCalCHAINS = genGoldenBin.IBFCal[i].chains;
            }

            GenGoldenBin.maxIBFCalCHANNS = maxIBFCalCHANNS;
            GenGoldenBin.maxIBFCalCHAINS = maxIBFCalCHAINS;

            if (GenGoldenBin.maxIBFCalCHANNS == 0)
            {
                return false;
            }

            // The gain-point count comes from the phaseDelta fields of table 0's CAL_IBF child and
            // applies to every table.
            GenGoldenBin.maxIBFCalGLUTSIZE = GetNVGrandChildFieldSize("IBF_CAL_DATA", NVFieldType[0], "CAL_IBF", "phaseDelta");
            return true;
        }

        private bool GetNVScanCalMax()
        {
            int maxScanCalCHANNS = 0;
            int maxScanCalCHAINS = 0;
            string[] NVFieldType;
            int[] NVchildSize;
            string[] NVfieldTypeName;

            // Scan-cal tables are the distinct SCAN_CAL_DATA_ types; as in the IBF case, the
            // static count is both the limit passed in and the result stored.
            GenGoldenBin.maxScanCalTables = GetNVFieldTypeNum("TPC_DATA", "SCAN_CAL_DATA_", out NVFieldType, out NVchildSize, out NVfieldTypeName, GenGoldenBin.maxScanCalTables);
            if (GenGoldenBin.maxScanCalTables == 0)
                return false;

            for (int i = 0; i < GenGoldenBin.maxScanCalTables; i++)
            {
                genGoldenBin.ScanCal[i].nvType = NVFieldType[i];
                // Chains are the meas_pwr fields in SCAN_CAL_PIER_DATA, and channels the
                // calPierData children.
                genGoldenBin.ScanCal[i].chains = GetNVGrandChildFieldSize("TPC_DATA", NVFieldType[i], "SCAN_CAL_PIER_DATA", "meas_pwr");
                genGoldenBin.ScanCal[i].channs = GetNVchildFieldSize("TPC_DATA", NVFieldType[i], "calPierData");
            }

            for (int i = 0; i < GenGoldenBin.maxScanCalTables; i++)                               // Expected 10(2G20MHz,5G20MHz,Normal/DTIM 2G40MHz/5G40MHz ,Normal/DTIM 5G80MHZ)
            {
                if (genGoldenBin.ScanCal[i].channs > maxScanCalCHANNS)
                    maxScanCalCHANNS = genGoldenBin.ScanCal[i].channs;
                if (genGoldenBin.ScanCal[i].chains > maxScanCalCHAINS)
                    maxScanCalCHAINS = genGoldenBin.ScanCal[i].chains;
            }

            GenGoldenBin.maxScanCalCHANNS = maxScanCalCHANNS;
            GenGoldenBin.maxScanCalCHAINS = maxScanCalCHAINS;

            if (GenGoldenBin.maxScanCalCHANNS == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the plain or per-chain NF table descriptors. Each distinct NF_CAL_ (or
        /// NF_CAL_PER_CHAIN_) type and base name contributes as many tables as fields share it; for
        /// example, nf[0] to nf[2] give 3 tables. Per-chain tables take their channels from the
        /// chan count and their chains from the primary count divided by it. The largest counts
        /// become the static maxima, and 0 channels fails.
        /// </summary>
        private bool GetRxNFCalMax(bool isNFCalPerChain)
        {
            int maxRxNFCalCHANNS = 0;
            int maxRxNFCalCHAINS = 1;
            int k = 0;
            string[] NVFieldType;
            int[] NVchildSize;
            string[] NVfieldTypeName;
            int RxNFCalIdx = 0;
            int NFCalItemNum = 0;

            if (!isNFCalPerChain)
            {
                NFCalItemNum = GetNVFieldTypeNum("NF_CAL_SECTION", "NF_CAL_", out NVFieldType, out NVchildSize, out NVfieldTypeName, GenGoldenBin.maxRxNFCalTables);
                // The static table count served as the capacity above and is rebuilt from zero
                // here.
                GenGoldenBin.maxRxNFCalTables = 0;
            }
            else
            {
                NFCalItemNum = GetNVFieldTypeNum("NF_CAL_PER_CHAIN", "NF_CAL_PER_CHAIN_", out NVFieldType, out NVchildSize, out NVfieldTypeName, GenGoldenBin.maxRxNFCalChainTables);
                GenGoldenBin.maxRxNFCalChainTables = 0;
            }

            if (NFCalItemNum == 0)
                return false;

            for (k = 0; k < NFCalItemNum; k++)
            {
                if (!isNFCalPerChain)
                {
                    GenGoldenBin.maxRxNFCalTables = GenGoldenBin.maxRxNFCalTables + NVchildSize[k];
                    for (int t = 0; t < NVchildSize[k]; t++)
                    {
                        genGoldenBin.RxNFCal[RxNFCalIdx].nvType = NVFieldType[k];
                        genGoldenBin.RxNFCal[RxNFCalIdx].channs = GetNVchildFieldSize("NF_CAL_SECTION", NVFieldType[k], "primary");
                        genGoldenBin.RxNFCal[RxNFCalIdx].chains = 1;

                        if (genGoldenBin.RxNFCal[RxNFCalIdx].channs > maxRxNFCalCHANNS) // maxChann
                            maxRxNFCalCHANNS = genGoldenBin.RxNFCal[RxNFCalIdx].channs;
                        RxNFCalIdx++;
                    }
                }
                else
                {
                    GenGoldenBin.maxRxNFCalChainTables = GenGoldenBin.maxRxNFCalChainTables + NVchildSize[k];
                    for (int t = 0; t < NVchildSize[k]; t++)
                    {
                        genGoldenBin.RxNFCalChain[RxNFCalIdx].nvType = NVFieldType[k];
                        genGoldenBin.RxNFCalChain[RxNFCalIdx].channs = GetNVchildFieldSize("NF_CAL_PER_CHAIN", NVFieldType[k], "chan");
                        int NFCalChainNum = GetNVchildFieldSize("NF_CAL_PER_CHAIN", NVFieldType[k], "primary");
                        // Integer division; a chan count of 0 throws DivideByZeroException.
                        genGoldenBin.RxNFCalChain[RxNFCalIdx].chains = (NFCalChainNum / genGoldenBin.RxNFCalChain[RxNFCalIdx].channs);

                        if (genGoldenBin.RxNFCalChain[RxNFCalIdx].channs > maxRxNFCalCHANNS) // maxChann
                            maxRxNFCalCHANNS = genGoldenBin.RxNFCalChain[RxNFCalIdx].channs;
                        if (genGoldenBin.RxNFCalChain[RxNFCalIdx].chains > maxRxNFCalCHAINS)
                            maxRxNFCalCHAINS = genGoldenBin.RxNFCalChain[RxNFCalIdx].chains;

                        RxNFCalIdx++;
                    }
                }
            } // for (k = 0; k < NFCalItemNum; k++)

            if (!isNFCalPerChain)
                GenGoldenBin.maxRxNFCalCHANNS = maxRxNFCalCHANNS;
            else
            {
                GenGoldenBin.maxRxNFCalChainCHANNS = maxRxNFCalCHANNS;
                GenGoldenBin.maxRxNFCalChainCHAINS = maxRxNFCalCHAINS;
            }

            if (maxRxNFCalCHANNS == 0)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Error(s) in GetRxNFCalMax maxChann is 0");
                return false;
            }

            if (maxRxNFCalCHAINS == 0)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Error(s) in GetRxNFCalChainMax maxChain is 0");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns three arrays for an NV item: the top-level field types from the third part of
        /// its colon-separated type descriptor, the field names in the same order, and the item's
        /// current values as a flattened comma list. Types and names index top-level fields while
        /// values index primitive leaves, which is why offsets go through GetNVFieldValueIdx. When
        /// values cannot be read, nvValues is a single empty string and the method still returns
        /// true.
        /// </summary>
        private bool GetNVItemAllInfos(string NVname, out string[] nvFieldTypes, out string[] nvFieldNames, out string[] nvValues, bool isTPCNV)
        {

            string strError = string.Empty;
            int iNVitemIndex;
            string strTmp;
            string nvTypeField;
            string nvFieldNameTmp;

            iNVitemIndex = TargetFactory.Target.AccessPoint.getNVItemIndexByName(NVname, out nvTypeField, isTPCNV, ref strError);
            // An empty descriptor means the lookup failed. The out arrays get placeholder contents
            // because C# requires every out parameter to be assigned before returning.
            if (nvTypeField.Length == 0)
            {
                nvFieldTypes = new string[1];
                nvFieldTypes[0] = "";
                nvFieldNames = new string[1];
                nvFieldNames[0] = "";
                nvValues = new string[1];
                nvValues[0] = "";
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
                return false;
            }

            string[] timeST = nvTypeField.Split(':');
            if (timeST.Length < 4)
            {
                nvFieldTypes = nvTypeField.Split(':');
                nvFieldNames = nvTypeField.Split(':');
                nvValues = nvTypeField.Split(':');
                strError = "Error(s) in GetNVItemAllInfos: " + NVname + " " + timeST.Length;
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
                return false;
            }

            nvFieldTypes = timeST[2].Split(',');

            strError = string.Empty;
            if (TargetFactory.Target.AccessPoint.GetNVFieldNamesByIndex(iNVitemIndex, out nvFieldNameTmp, isTPCNV, ref strError) == 0)
            {
                nvFieldNames = new string[1];
                nvFieldNames[0] = "";
                nvValues = new string[1];
                nvValues[0] = "";
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
                return false;
            }
            nvFieldNames = nvFieldNameTmp.Split(',');

            // Values are fetched on every call, so a section written earlier in the same run is
            // seen with its new content.
            strTmp = "Item Not Found";
            strError = string.Empty;
            if (TargetFactory.Target.AccessPoint.GetNVValueString(iNVitemIndex, 1, 0, out strTmp, isTPCNV, ref strError) == 0)
            {
                nvValues = new string[1];
                nvValues[0] = "";
            }
            else
            {
                nvValues = strTmp.Split(',');
            }

            return true;
        }

        /// <summary>
        /// Produces the golden comma list for one TPC block in NV order, as the write-mode
        /// counterpart of SetSelPhyCalTPCData. pasetting emits paPower, GmR value and gain per
        /// point. txgainIdx emits index and gain, plus a 0 when ChildReserveSize is above zero.
        /// Each channel then gets DAC gains where present, therm cal values, a 0 for voltCalVal and
        /// zeros for reserved fields. pdadc_read emits two values per point, and PsatPwr emits
        /// chain-major values.
        /// </summary>
        private bool GetSelPhyGoldenBinData(int fileIndex, string NVFieldFullName, out string strFieldValues, int iPhy)
        {
            strFieldValues = "";
            int i;
            int j;
            int k;
            uint reserved;
            uint reserved_PA6G;
            uint paPower;
            uint txI1;
            uint TXIndex;
            int dGain;
            int location=0;
            int maxChain;
            int maxChann;

            if (!GetSelMaxChannChain(NVFieldFullName, out maxChann, out maxChain, out iPhy))
                return false;

            if (NVFieldFullName.IndexOf("pasetting") >= 0)
            {
                for (i = 0; i < maxChann; i++)
                {
                    for (j = 0; j < maxChain; j++)
                    {
                        for (k = 0; k < GenGoldenBin.maxOLPCCalPoints; k++)
                        {
                            genGoldenBin.GetGLUTTPC(fileIndex, i, j, k, out reserved_PA6G, out paPower, out dGain, iPhy);
                            strFieldValues += paPower + "," + reserved_PA6G + "," + dGain+",";
                        }
                    }
                    for (j = 0; j < maxChain; j++)
                    {
                        // location is reused here only as the out variable for the DAC gain.
                        genGoldenBin.GetGLUTDACgain(fileIndex, i, j, out location, iPhy); // Get the dac gain value
                        strFieldValues += location + ",";
                    }
                    for (j = 0; j < maxChain; j++)
                    {
                        genGoldenBin.GetGLUTThermCal(fileIndex, i, j, out reserved, iPhy); // Get the therm cal value
                        strFieldValues += reserved + ",";
                    }
                    if (OLPCtype.HasVoltCalVal)
                    {
                        strFieldValues = strFieldValues + "0,"; // Set the voltCalVal value
                    }
                    if (OLPCtype.reservedSize > 0)
                    {
                        for (int regItem = 0; regItem < OLPCtype.reservedSize; regItem++)
                        {
                            strFieldValues = strFieldValues + "0,"; // Set the reserved value
                        }
                    }
                }
            } // if (NVFieldfullName.IndexOf("pasetting") >= 0)
            else if (NVFieldFullName.IndexOf("txgainIdx") >= 0)
            {
                for (i = 0; i < maxChann; i++)
                {
                    for (j = 0; j < maxChain; j++)
                    {
                        for (k = 0; k < GenGoldenBin.maxOLPCCalPoints; k++)
                        {
                            genGoldenBin.GetGLUTTPC(fileIndex, i, j, k, out TXIndex, out txI1, out dGain, iPhy);
                            strFieldValues = strFieldValues + TXIndex + "," + dGain + ",";
                            if (OLPCtype.ChildReserveSize >0)
                            {
                                strFieldValues = strFieldValues + "0,";
                            }
                        }
                    }

                    if (OLPCtype.HasDacGain)
                    {
                        for (j = 0; j < maxChain; j++)
                        {
                            genGoldenBin.GetGLUTDACgain(fileIndex, i, j, out location, iPhy); // Get the dac gain value
                            strFieldValues = strFieldValues + location + ",";
                        }
                    }
                    for (j = 0; j < maxChain; j++)
                    {
                        genGoldenBin.GetGLUTThermCal(fileIndex, i, j, out reserved, iPhy); // Get the therm cal value
                        strFieldValues = strFieldValues + reserved + ",";
                    }
                    if (OLPCtype.HasVoltCalVal)
                    {
                        strFieldValues = strFieldValues + "0,";// Set the voltCalVal value
                    }

                    if (OLPCtype.reservedSize >0)
                    {
                        for (int regItem = 0; regItem < OLPCtype.reservedSize; regItem++)
                        {
                            strFieldValues = strFieldValues + "0,"; // Set the reserved value
                        }
                    }
                }
            }
            else if (NVFieldFullName.IndexOf("pdadc_read") >= 0)
            {
                for (i = 0; i < maxChann; i++)
                {
                    for (j = 0; j < maxChain; j++)
                    {
                        for (k = 0; k < GenGoldenBin.maxCLPCCalPoints; k++)
                        {
                            genGoldenBin.GetPLUTTPC(fileIndex, i, j, k, out reserved_PA6G, out dGain, iPhy);
                            strFieldValues = strFieldValues + reserved_PA6G + "," + dGain + ",";
                        }
                    }
                }
            }
            else if (NVFieldFullName.IndexOf("PsatPwr") >= 0)
            {
                for (j = 0; j < maxChain; j++)
                {
                    for (i = 0; i < maxChann; i++)
                    {
                        genGoldenBin.GetSCPCPsatPwr(fileIndex, i, j, out dGain, iPhy);
                        strFieldValues = strFieldValues + dGain + ",";
                    }
                }
            }
            // Drops the trailing comma. A name matching none of the four kinds leaves an empty
            // string, on which Substring throws.
            strFieldValues = strFieldValues.Substring(0, strFieldValues.Length - 1);
            return true;
        }

        // Judge which phy of the field it's belong.
        private bool GetSelMaxChannChain(string NVFieldFullName, out int maxChann, out int maxChains, out int iPhy)
        {
            // Defaults to PHY 0 with zero channels and chains; the method returns true even when
            // no slot matches.
            maxChann = 0;
            maxChains = 0;
            iPhy = 0;

            //judge the phy1
            if (NVFieldFullName.Contains("PsatPwr"))
            {
                // PsatPwr fields go to PHY 0 when the name contains 2G, and to PHY 1 otherwise.
                if (NVFieldFullName.Contains("2G"))
                {
                    iPhy = 0;
                }
                else
                {
                    iPhy = 1;
                }
                maxChann = GenGoldenBin.maxCALChannels[iPhy];
                maxChains = GenGoldenBin.maxCHAINs[iPhy];
                return true;
            }

            //judge the phy2

            string[] temp = NVFieldFullName.Split(',');
            // The last path part is cut at the first [ or _; for example,
            // txgainIdx[0],2GcalPierData[1] gives 2GcalPierData.
            string[] strSub = temp[temp.Length - 1].Split('[', '_');

            int i;

            for (i = 0; i < PHYnum; i++)
            {
                // SBS names take the first slot whose OLPC name contains SBS. Those slot names
                // keep the text up to SBS rather than the part before the first [ or _, so the
                // direct comparison would not match.
                if (!NVFieldFullName.Contains("SBS"))
                {
                    if (strSub[0] == genGoldenBin.OLPC[i].nvName || strSub[0] == genGoldenBin.CLPC[i].nvName)
                    {
                        iPhy = i;
                        maxChann = GenGoldenBin.maxCALChannels[iPhy];
                        maxChains = GenGoldenBin.maxCHAINs[iPhy];
                        break;
                    }
                }
                else
                {
                    if (genGoldenBin.OLPC[i].nvName.Contains("SBS"))
                    {
                        iPhy = i;
                        maxChann = GenGoldenBin.maxCALChannels[iPhy];
                        maxChains = GenGoldenBin.maxCHAINs[iPhy];
                        break;
                    }
                }
            }
            return true;
        }

        // Get NV field name size by NV data type (NFcal/TPCcal/RSSI)
        private int GetNVFieldSizeByNVType(string NVitemName, string NVFieldType)
        {
            // Counts the top-level fields of exactly this type, read with isTPCNV false.
            bool isTPCNV = false;
            string[] nvFieldType, nvFieldName, nvValues;

            if (!GetNVItemAllInfos(NVitemName, out nvFieldType, out nvFieldName, out nvValues, isTPCNV))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Error(s) in Golden NV definition couldn't find" + NVitemName);
                return 0;
            }

            int totalSize = 0;
            for (int i = 0; i < nvFieldType.Length; i++)
            {
                if (nvFieldType[i].Equals(NVFieldType))
                {
                    totalSize++;
                }
            }
            return totalSize;
        }

        // same as GetNVFieldSizeByNVType but also matches the NV field name
        private int GetNVFieldSizeByNVTypeAndNVName(string NVitemName, string NVFieldType, string NVFieldName)
        {
            bool isTPCNV = false;
            string[] nvFieldType, nvFieldName, nvValues;
            // Cuts the last [ suffix from the wanted name and from each candidate, so every
            // element of one array counts; for example, SBS1_CLPCcalPierData[2] counts all
            // SBS1_CLPCcalPierData[n] fields of the type.
            int index = NVFieldName.LastIndexOf('[');

            if (index > 0)
            {
                NVFieldName = NVFieldName.Substring(0, index);
            }

            if (!GetNVItemAllInfos(NVitemName, out nvFieldType, out nvFieldName, out nvValues, isTPCNV))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Error(s) in Golden NV definition couldn't find" + NVitemName);
                return 0;
            }

            string strTmpName = "";
            int totalSize = 0;
            for (int i = 0; i < nvFieldType.Length; i++)
            {
                if (nvFieldType[i].Equals(NVFieldType))
                {
                    index = nvFieldName[i].LastIndexOf('[');
                    if (index > 0)
                    {
                        strTmpName = nvFieldName[i].Substring(0, index);
                    }
                    else
                    {
                        strTmpName = nvFieldName[i];
                    }

                    if (strTmpName.Equals(NVFieldName))
                    {
                        totalSize = totalSize + 1;
                    }
                }
            }
            return totalSize;
        }

        /// <summary>
        /// Finds distinct pairs of type (starting with the given prefix) and base field name, and
        /// counts how many fields each pair has. For example, NF_CAL_A fields a[0] and a[1] plus
        /// NF_CAL_B field b give 2 pairs, with sizes 2 and 1. More pairs than maxNVFieldType logs
        /// an error and returns 0.
        /// </summary>
        private int GetNVFieldTypeNum(string NVitemName, string NVFieldType, out string[] FieldType, out int[] FieldTypeSize, out string[] FieldTypeName, int maxNVFieldType)
        {
            bool isTPCNV = false;
            string[] nvFieldType, nvFieldName, nvValues;
            int i;
            int FieldTypeNum = 0;
            FieldType = new string[maxNVFieldType];
            FieldTypeSize = new int[maxNVFieldType];
            FieldTypeName = new string[maxNVFieldType];

            for (int k = 0; k < maxNVFieldType; k++)
            {
                FieldTypeSize[k] = 0;
                FieldType[k] = "";
                FieldTypeName[k] = "";
            }


            if (!GetNVItemAllInfos(NVitemName, out nvFieldType, out nvFieldName, out nvValues, isTPCNV))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Error(s) in Golden NV definition couldn't find" + NVitemName);
                return 0;
            }

            for (i = 0; i < nvFieldType.Length; i++) // find total # of FieldType definition in NV def, we should know each offset size after 
            {
                int k;
                string strTmpName;
                k = 0;
                if (nvFieldType[i].StartsWith(NVFieldType))
                {
                    // The base name drops the last [ suffix; a name starting with [ stays whole.
                    int index = nvFieldName[i].LastIndexOf('[');
                    if (index > 0)
                    {
                        strTmpName = nvFieldName[i].Substring(0, index);
                    }
                    else
                    {
                        strTmpName = nvFieldName[i];
                    }


                    for (k = 0; k < FieldTypeNum; k++) // find each type's fieldNamel
                    {
                        if (FieldType[k].Equals(nvFieldType[i]) && FieldTypeName[k].Equals(strTmpName))
                        {
                            break;
                        }
                    }
                    if (k == FieldTypeNum)
                    {   // not dedicated one
                        if (FieldTypeNum >= maxNVFieldType)
                        {
                            string NVresultErr = "NVdefinition has added new " + NVFieldType + " in NVitem " + NVitemName + ", the number of " + NVFieldType + " is more than the max number size:" + System.Convert.ToString(maxNVFieldType) + " Please update QRCT4 program for these new FR.";
                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", btnGoldenBinGen.Tag.ToString() + "Error: " + NVresultErr + "\r\n");
                            return 0; // too many field type to support
                        }
                        FieldType[k] = nvFieldType[i];
                        FieldTypeName[k] = strTmpName;
                        FieldTypeNum++;
                    }
                } //if (nvFieldType[i].StartsWith(NVFieldType))
            }

            // The second pass counts the fields per pair; no prefix test is needed because each
            // stored pair's type already carries it.
            for (i = 0; i < nvFieldType.Length; i++) // find total # of FieldType definition in NV def, we should know each offset size after 
            {

                int index = nvFieldName[i].LastIndexOf('[');
                string strTmpName;
                if (index > 0)
                {
                    strTmpName = nvFieldName[i].Substring(0, index);
                }
                else
                {
                    strTmpName = nvFieldName[i];
                }

                for (int k = 0; k < FieldTypeNum; k++) // find each type's fieldNamel
                {
                    if (nvFieldType[i].Equals(FieldType[k]) && FieldTypeName[k].Equals(strTmpName))
                    {
                        FieldTypeSize[k]++;
                        break;
                    }
                }
            }

            return FieldTypeNum;
        }

        /// <summary>
        /// Recursive count of the primitive values in a type list, with composite types expanded
        /// through the definition.
        /// </summary>
        private int GetItemsInNVFieldType(string[] NVFieldType)
        {
            bool isTPCNV = false;
            int itemSizeTotal = 0;


            for (var i = 0; i < NVFieldType.Length; i++)
            {
                if (ConvertDataTypeStringToDataType(NVFieldType[i]) == DataType.custom)
                {
                    var childFieldType = RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetCustomTypeArray(NVFieldType[i], isTPCNV);
                    itemSizeTotal += GetItemsInNVFieldType(childFieldType);
                }
                else
                {
                    itemSizeTotal++;
                }
            }

            return itemSizeTotal;
        }

        /// <summary>
        /// Number of primitive values in the first field of the given type whose name contains
        /// NVFieldName. Each primitive child counts 1 and each composite child its full count; the
        /// result is 0 when no field matches.
        /// </summary>
        private int GetNVChildItems(string NVitemName, string NVFieldType, string NVFieldName)
        {
            bool isTPCNV = false;
            string[] nvFieldType, nvFieldName, nvValues;

            if (!GetNVItemAllInfos(NVitemName, out nvFieldType, out nvFieldName, out nvValues, isTPCNV))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Error(s) in Golden NV definition couldn't find" + NVitemName);
                return 0;
            }

            int iNumbers = 0;
            for (int idx = 0; idx < nvFieldType.Length; idx++)
            {
                if (nvFieldType[idx].Equals(NVFieldType) && nvFieldName[idx].Contains(NVFieldName))
                {
                    var childDataFromIdx = RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetCustomTypeArray(nvFieldType[idx], isTPCNV);
                    int i;

                    for (i = 0; i < childDataFromIdx.Length; i++)
                    {
                        if (ConvertDataTypeStringToDataType(childDataFromIdx[i]) == DataType.custom)
                        {
                            int itemSize = 0;
                            var grandChildDataType = RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetCustomTypeArray(childDataFromIdx[i], isTPCNV);
                            itemSize = GetItemsInNVFieldType(grandChildDataType);
                            iNumbers += itemSize;
                        }
                        else
                        {
                            iNumbers++;
                        }
                    }//for (i = 0; i < childDataFromIdx.Length; i++)

                    break;
                }
            }
            return iNumbers;
        }

        /// <summary>
        /// Counts the children of the given type whose names start with childFieldName; for
        /// example, dtim_maxCCApwr[0] to [2] give 3. Fields of that type are tried in order until
        /// one yields a non-zero count.
        /// </summary>
        private int GetNVchildFieldSize(string NVitemName, string NVFieldType, string childFieldName)
        {
            bool isTPCNV = false;
            string[] nvFieldType, nvFieldName, nvValues;

            if (!GetNVItemAllInfos(NVitemName, out nvFieldType, out nvFieldName, out nvValues, isTPCNV))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Error(s) in Golden NV definition couldn't find" + NVitemName);
                return 0;
            }

            int ChildFieldSize = 0;
            for (int idx = 0; idx < nvFieldType.Length; idx++)
            {
                if (nvFieldType[idx].Equals(NVFieldType))
                {
                    var childFieldNameFromIdx = RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetCustomTypeFieldNames(nvFieldType[idx], isTPCNV);
                    int i;

                    for (i = 0; i < childFieldNameFromIdx.Length; i++)
                    {
                        if (childFieldNameFromIdx[i].Length >= childFieldName.Length && childFieldNameFromIdx[i].Substring(0, childFieldName.Length).Equals(childFieldName))
                        {
                            ChildFieldSize++;
                        }
                    }
                    if (ChildFieldSize > 0)
                    {
                        break;
                    }
                }//if (nvFieldType[idx].Equals(NVFieldType))
            }
            return ChildFieldSize;
        }

        /// <summary>
        /// Within the first field of the given type, finds the first child of type NVChildFieldType
        /// and counts its fields whose names contain gChildFieldName. The search ends after that
        /// child; the result is 0 when either one is missing.
        /// </summary>
        private int GetNVGrandChildFieldSize(string NVitemName, string NVFieldType, string NVChildFieldType, string gChildFieldName)
        {
            bool isTPCNV = false;
            string[] nvFieldType, nvFieldName, nvValues;

            if (!GetNVItemAllInfos(NVitemName, out nvFieldType, out nvFieldName, out nvValues, isTPCNV))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Error(s) in Golden NV definition couldn't find" + NVitemName);
                return 0;
            }

            int ChildFieldSize = 0;
            int i;
            int j;
            bool fieldTypeFound = false;

            for (i = 0; i < nvFieldType.Length; i++)
            {
                if (nvFieldType[i].Equals(NVFieldType))
                {
                    // GetCustomTypeArray returns the child types, which are compared with
                    // NVChildFieldType below.
                    var childFieldNameFromIdx = RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetCustomTypeArray(nvFieldType[i], isTPCNV);
                    for (j = 0; j < childFieldNameFromIdx.Length; j++)
                    {
                        if (childFieldNameFromIdx[j].Equals(NVChildFieldType))
                        {
                            var gChildFieldNameFromIdx = RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetCustomTypeFieldNames(childFieldNameFromIdx[j], isTPCNV);
                            fieldTypeFound = true;
                            int k;
                            for (k = 0; k < gChildFieldNameFromIdx.Length; k++)
                            {
                                if (gChildFieldNameFromIdx[k].Contains(gChildFieldName))
                                {
                                    ChildFieldSize++;
                                }
                            }
                            break;
                        }
                    }
                }//if (nvFieldType[idx].Equals(NVFieldType))

                if (fieldTypeFound)
                    break;
            }

            return ChildFieldSize;
        }

        /// <summary>
        /// Returns how many fields the first child of type NVChildFieldType has, inside the first
        /// field of the given type.
        /// </summary>
        private int GetNVGrandChildSize(string NVitemName, string NVFieldType, string NVChildFieldType)
        {
            bool isTPCNV = false;
            string[] nvFieldType, nvFieldName, nvValues;

            if (!GetNVItemAllInfos(NVitemName, out nvFieldType, out nvFieldName, out nvValues, isTPCNV))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Error(s) in Golden NV definition couldn't find" + NVitemName);
                return 0;
            }

            int ChildFieldSize = 0;
            int i;
            int j;
            bool fieldTypeFound = false;

            for (i = 0; i < nvFieldType.Length; i++)
            {
                if (nvFieldType[i].Equals(NVFieldType))
                {
                    var childFieldNameFromIdx = RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetCustomTypeArray(nvFieldType[i], isTPCNV);
                    for (j = 0; j < childFieldNameFromIdx.Length; j++)
                    {
                        if (childFieldNameFromIdx[j].Equals(NVChildFieldType))
                        {
                            var gChildFieldNameFromIdx = RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.AccessPoint.GetCustomTypeArray(childFieldNameFromIdx[j], isTPCNV);
                            fieldTypeFound = true;
                            ChildFieldSize = gChildFieldNameFromIdx.Length;
                            break;
                        }
                    }
                }

                if (fieldTypeFound)
                    break;
            }

            return ChildFieldSize;
        }

        /// <summary>
        /// Joins itemsToGet values starting at valueIndex with commas. An itemsToGet of 1 or less
        /// still returns the value at valueIndex. Indexes past the array end throw
        /// IndexOutOfRangeException.
        /// </summary>
        private void GetTheFieldValues(string[] nvValues, int valueIndex, int itemsToGet, out string FieldValues)
        {
            FieldValues = "";//find all value for selphy
            FieldValues = nvValues[valueIndex];
            valueIndex++;
            for (int i = 1; i < itemsToGet; i++)
            {
                FieldValues = FieldValues + "," + nvValues[valueIndex];
                valueIndex++;
            }
            return;
        }

        /// <summary>
        /// Exact, case-sensitive match of the definition's type names. An unlisted name, including
        /// a differently cased one, is custom and is treated as a composite.
        /// </summary>
        private DataType ConvertDataTypeStringToDataType(string dataTypeString)
        {
            if (dataTypeString == "u8")
            {
                return DataType.uint8;
            }
            else if (dataTypeString == "u16")
            {
                return DataType.uint16;
            }
            else if (dataTypeString == "u32")
            {
                return DataType.uint32;
            }
            else if (dataTypeString == "u64")
            {
                return DataType.uint64;
            }
            else if (dataTypeString == "i8")
            {
                return DataType.int8;
            }
            else if (dataTypeString == "i16")
            {
                return DataType.int16;
            }
            else if (dataTypeString == "i32")
            {
                return DataType.int32;
            }
            else if (dataTypeString == "i64")
            {
                return DataType.int64;
            }
            else if (dataTypeString == "bits0_1")
            {
                return DataType.bits0_1;
            }
            else if (dataTypeString == "bits0_2")
            {
                return DataType.bits0_2;
            }
            else if (dataTypeString == "bits0_3")
            {
                return DataType.bits0_3;
            }
            else if (dataTypeString == "bits0_4")
            {
                return DataType.bits0_4;
            }
            else if (dataTypeString == "bits0_5")
            {
                return DataType.bits0_5;
            }
            else if (dataTypeString == "bits0_6")
            {
                return DataType.bits0_6;
            }
            else if (dataTypeString == "bits0_7")
            {
                return DataType.bits0_7;
            }
            else if (dataTypeString == "bits1_1")
            {
                return DataType.bits1_1;
            }
            else if (dataTypeString == "bits1_2")
            {
                return DataType.bits1_2;
            }
            else if (dataTypeString == "bits1_3")
            {
                return DataType.bits1_3;
            }
            else if (dataTypeString == "bits1_4")
            {
                return DataType.bits1_4;
            }
            else if (dataTypeString == "bits1_5")
            {
                return DataType.bits1_5;
            }
            else if (dataTypeString == "bits1_6")
            {
                return DataType.bits1_6;
            }
            else if (dataTypeString == "bits1_7")
            {
                return DataType.bits1_7;
            }
            else if (dataTypeString == "bits2_1")
            {
                return DataType.bits2_1;
            }
            else if (dataTypeString == "bits2_2")
            {
                return DataType.bits2_2;
            }
            else if (dataTypeString == "bits2_3")
            {
                return DataType.bits2_3;
            }
            else if (dataTypeString == "bits2_4")
            {
                return DataType.bits2_4;
            }
            else if (dataTypeString == "bits2_5")
            {
                return DataType.bits2_5;
            }
            else if (dataTypeString == "bits2_6")
            {
                return DataType.bits2_6;
            }
            else if (dataTypeString == "bits3_1")
            {
                return DataType.bits3_1;
            }
            else if (dataTypeString == "bits3_2")
            {
                return DataType.bits3_2;
            }
            else if (dataTypeString == "bits3_3")
            {
                return DataType.bits3_3;
            }
            else if (dataTypeString == "bits3_4")
            {
                return DataType.bits3_4;
            }
            else if (dataTypeString == "bits3_5")
            {
                return DataType.bits3_5;
            }
            else if (dataTypeString == "bits4_1")
            {
                return DataType.bits4_1;
            }
            else if (dataTypeString == "bits4_2")
            {
                return DataType.bits4_2;
            }
            else if (dataTypeString == "bits4_3")
            {
                return DataType.bits4_3;
            }
            else if (dataTypeString == "bits4_4")
            {
                return DataType.bits4_4;
            }
            else if (dataTypeString == "bits5_1")
            {
                return DataType.bits5_1;
            }
            else if (dataTypeString == "bits5_2")
            {
                return DataType.bits5_2;
            }
            else if (dataTypeString == "bits5_3")
            {
                return DataType.bits5_3;
            }
            else if (dataTypeString == "bits6_1")
            {
                return DataType.bits6_1;
            }
            else if (dataTypeString == "bits6_2")
            {
                return DataType.bits6_2;
            }
            else if (dataTypeString == "bits7_1")
            {
                return DataType.bits7_1;
            }
            else
            {
                return DataType.custom;
            }
        }

        #endregion GoldenBinGen

        /// <summary>
        /// Shows the shared file dialog with the given filter. Cancel leaves fileName unchanged,
        /// and an empty fileName simply takes the choice. Otherwise the user picks replace (Yes) or
        /// append with a ; separator (No); closing the prompt any other way keeps the old value.
        /// </summary>
        private void OpenFileName(ref string fileName, string filter)
        {
            openFileDialog1.Filter = filter;
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string curFileName = openFileDialog1.FileName;

                if (fileName.Length == 0)
                {
                    fileName = curFileName;
                }
                else
                {
                    System.Windows.Forms.DialogResult alertReplace = System.Windows.Forms.MessageBox.Show("Filename field is not empty.  " +
                                           "Click \"yes\" to replace, \"no\" to append filename.",
                                           "Replace or Append ?",
                                           System.Windows.Forms.MessageBoxButtons.YesNo,
                                           System.Windows.Forms.MessageBoxIcon.Asterisk);

                    if (alertReplace == System.Windows.Forms.DialogResult.No)
                    {
                        fileName += ";";
                        fileName += curFileName;
                    }
                    else if (alertReplace == System.Windows.Forms.DialogResult.Yes)
                    {
                        fileName = curFileName;
                    }
                }
            }
        }

        /// <summary>
        /// Edits a copy of the box text, because a property cannot be passed by ref.
        /// </summary>
        private void btnNVDefBrows_Click(object sender, RoutedEventArgs e)
        {
            string fileName = txtNVDef.Text;
            OpenFileName(ref fileName, "NV Definition Files(*.xml)|*.xml");
            txtNVDef.Text = fileName;
        }

        /// <summary>
        /// Sets the BDF folder; cancelling keeps the old value.
        /// </summary>
        private void btnBDFBrows_Click(object sender, RoutedEventArgs e)
        {
            folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtBDF.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// The log file is always Log.txt in the chosen folder.
        /// </summary>
        private void btnLogBrows_Click(object sender, RoutedEventArgs e)
        {
            folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtLog.Text = folderBrowserDialog1.SelectedPath;
                txtLog.Text += "\\Log.txt";
            }
        }

        /// <summary>
        /// Picks the golden template .bin, with the same replace-or-append prompt when the box
        /// already has text.
        /// </summary>
        private void btnGBinBDFBrows_Click(object sender, RoutedEventArgs e)
        {
            string filePath = txtGBinBDF.Text;
            OpenFileName(ref filePath, "Golden Bin BDF(*.bin)|*.bin");
            txtGBinBDF.Text = filePath;
        }

        /// <summary>
        /// Picks the PC-side BDF path used by the transfer buttons.
        /// </summary>
        private void btnBDFPCPathBrows_Click(object sender, RoutedEventArgs e)
        {
            string filePath = txtBDFPCPath.Text;
            OpenFileName(ref filePath, "Golden Bin BDF(*.bin)|*.bin");
            txtBDFPCPath.Text = filePath;
        }

        /// <summary>
        /// Asks WlanCommand.SaveBDF to save the DUT's BDF to the path in txtBDFPCPath, with 2 as
        /// the first argument. Any error text is logged before the result line, and a return of 1
        /// counts as success.
        /// </summary>
        private void btnBDFDUT2PC_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Input.Mouse.SetCursor(Cursors.Wait);
            string strError = string.Empty;
            int idx0 = 2;
            string idx1 = txtBDFPCPath.Text;
            byte bStatus = WlanCommand.SaveBDF((uint)idx0, idx1, ref strError);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
            if (bStatus == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "BDFDUT2PC Done!");
            }
            else
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "BDFDUT2PC Failed!");
            }
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
        }

        /// <summary>
        /// Same SaveBDF call, with 0 as the first argument and an empty path.
        /// </summary>
        private void btnBDFDUT2Host_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Input.Mouse.SetCursor(Cursors.Wait);
            string strError = string.Empty;
            int idx0 = 0;
            string idx1 = "";
            byte bStatus = WlanCommand.SaveBDF((uint)idx0, idx1, ref strError);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
            if (bStatus == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "BDFDUT2Host Done!");
            }
            else
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "BDFDUT2Host Failed!");
            }
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
        }

        /// <summary>
        /// Sends one TLV command built in order: create with 210, then the actions parameter 1, the
        /// host path and the PC path, then complete. Each step's error text is logged. The byte
        /// results are ANDed, so with results of 1 or 0 any failed step makes the final status 0,
        /// though later steps still run.
        /// </summary>
        private void btnBDFHost2PC_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Input.Mouse.SetCursor(Cursors.Wait);
            string strError = string.Empty;
            byte bStatus = WlanCommand.AddTLVCreate(210, ref strError);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
            string idx0 = "WLANBDF_actions";
            string idx1 = "1";
            strError = string.Empty;
            bStatus &= WlanCommand.AddTLVParam(idx0, idx1, ref strError);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
            idx0 = "BDFNamePathPhone";
            idx1 = txtBDFHostPath.Text;
            strError = string.Empty;
            bStatus &= WlanCommand.AddTLVParam(idx0, idx1, ref strError);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
            idx0 = "BDFNamePathELBERIA";
            idx1 = txtBDFPCPath.Text;
            strError = string.Empty;
            bStatus &= WlanCommand.AddTLVParam(idx0, idx1, ref strError);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
            strError = string.Empty;
            bStatus &= WlanCommand.AddTLVComplete(ref strError);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
            if (bStatus == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "BDFHost2PC Done!");
            }
            else
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "BDFHost2PC Failed!");
            }
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
        }

        /// <summary>
        /// Same sequence as the host-to-PC handler, with actions set to 2.
        /// </summary>
        private void btnBDFPC2Host_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Input.Mouse.SetCursor(Cursors.Wait);
            string strError = string.Empty;
            byte bStatus = WlanCommand.AddTLVCreate(210, ref strError);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
            string idx0 = "WLANBDF_actions";
            string idx1 = "2";
            strError = string.Empty;
            bStatus &= WlanCommand.AddTLVParam(idx0, idx1, ref strError);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
            idx0 = "BDFNamePathPhone";
            idx1 = txtBDFHostPath.Text;
            strError = string.Empty;
            bStatus &= WlanCommand.AddTLVParam(idx0, idx1, ref strError);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
            idx0 = "BDFNamePathELBERIA";
            idx1 = txtBDFPCPath.Text;
            strError = string.Empty;
            bStatus &= WlanCommand.AddTLVParam(idx0, idx1, ref strError);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
            strError = string.Empty;
            bStatus &= WlanCommand.AddTLVComplete(ref strError);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strError);
            if (bStatus == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "BDFPC2Host Done!");
            }
            else
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "BDFPC2Host Failed!");
            }
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
        }

        /// <summary>
        /// Sets the converter's own definition file, separate from the generation box.
        /// </summary>
        private void btnNVDefBin2XMLBrows_Click(object sender, RoutedEventArgs e)
        {
            string fileName = txtNVDefBin2XML.Text;
            OpenFileName(ref fileName, "NV Definition Files(*.xml)|*.xml");
            txtNVDefBin2XML.Text = fileName;
        }

        /// <summary>
        /// Sets the folder whose files the converter processes.
        /// </summary>
        private void btnBDFBin2XMLBrows_Click(object sender, RoutedEventArgs e)
        {
            folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtBDFBin2XML.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Converts every file in the converter folder between bin and XML, using the converter's
        /// own definition box. The log goes to Goldenbin.log in that folder, and the definition
        /// must pass the schema first. For XML to bin, the BDF folder may not be the definition
        /// file's folder.
        /// </summary>
        private void btnBinXMLConvt_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Input.Mouse.SetCursor(Cursors.Wait);
            string strLogFileName;

            if (txtBDFBin2XML.Text.EndsWith("\\")) //Check, The directory name can end by "\"
                strLogFileName = txtBDFBin2XML.Text + "Goldenbin.log";
            else
                strLogFileName = txtBDFBin2XML.Text + "\\Goldenbin.log";

            genGoldenBin.MsgLogSet(true, strLogFileName, false);

            string schemaFile = AppDomain.CurrentDomain.BaseDirectory + @"..\Databases\NVFiles\RFA_NvDefinition_Schema.xsd";

            if (!ValidateNVDefinitionFile(txtNVDefBin2XML.Text, schemaFile))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", btnBinXMLConvt.Tag.ToString() + "Failed");
                genGoldenBin.MsgLogOff();
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
                return;
            }

            bool bXMLOrBin = false;
            if (rBtnBin2XML.IsChecked == true)
            {
                bXMLOrBin = true;
            }
            else
            {
                // A definition path without a backslash makes Substring throw here, and this
                // handler has no catch.
                int index = txtNVDefBin2XML.Text.LastIndexOf("\\");
                string strNVDefFolderName = txtNVDefBin2XML.Text.Substring(0, index);
                string strBDFFolderName = txtBDFBin2XML.Text;

                // The trailing backslash is removed so the folder comparison is text-exact.
                if (strBDFFolderName.EndsWith("\\"))
                    strBDFFolderName = strBDFFolderName.Substring(0, strBDFFolderName.Length - 1);

                if (strNVDefFolderName.Equals(strBDFFolderName))
                {
                    MessageBox.Show("For XML to bin convert, please don't put BDF XML files in the same folder where NVdefinition.xml in.", "Error");
                    System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
                    return;
                }
            }

            // Passes false so ConvertRawDataBin2XML reads the converter boxes instead of the
            // generation ones.
            if (ConvertRawDataBin2XML(bXMLOrBin, 1, 0, false))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", " Bin2XMLConvt SUCCESS\r\n");
            }
            else
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", " Bin2XMLConvt Failed");
            }
            genGoldenBin.MsgLogOff();
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
        }

        /// <summary>
        /// The two radio buttons are kept mutually exclusive by hand.
        /// </summary>
        private void rBtnXML2Bin_Click(object sender, RoutedEventArgs e)
        {
            rBtnBin2XML.IsChecked = false;
            rBtnXML2Bin.IsChecked = true;
        }

        private void rBtnBin2XML_Click(object sender, RoutedEventArgs e)
        {
            rBtnBin2XML.IsChecked = true;
            rBtnXML2Bin.IsChecked = false;
        }

    }
}
