/*
 * Turns per-board RSSI measurement text files into averaged per-channel RSSI offset tables saved
 * as XML. Each public QTMTest entry point scans a directory for files ending in the given suffix
 * plus .txt and parses each line into channel rows. It turns each row into an offset of (chip RSSI
 * minus external RSSI) times 100, averages every channel slot across all files, and hands the
 * averaged Int16 arrays to a private XML writer. The older entry point uses the fixed channel
 * tables in PostProcCommon and picks the flat WCN_NV layout or the tag-driven NV3 layout by the
 * NVversion line. The 3_0 entry point first loads its channel lists from a CSV into the
 * nv3utilites field, which its lookup helpers and writer then read, and always writes NV3. Both
 * NV3 writers take their element and attribute names from the nv3TagInfo string, which
 * WlanNv3SetTagInfo can replace beforehand.
 */
using System;
using System.IO;
using System.Xml;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.CTE.WLANTestSuite;
using System.Collections.Generic;
using System.Xml.Serialization;

using RALNOZA.CYSAVO.WLANCharPostProc;

namespace RALNOZA.CTE.WLANCharPostProc
{
    /// <summary>
    /// Holds two pieces of instance state shared across calls: the NV3 tag string and the
    /// channel-list helper loaded by the 3_0 entry point.
    /// </summary>
    class RSSIPostProcessing
    {
        /// <summary>
        /// Assigned only inside WriteRssiDataToXMLwithAveraging3_0 before any parsing;
        /// chanId2FreqMhz3_0, getChannelIndex3_0, getBondedChannelIndex3_0 and
        /// CreateRssiXmlFileNv3_3_0 all read it, so they work only after that method has loaded the
        /// channel CSV.
        /// </summary>
        private NV3Utilities nv3utilites;

        /// <summary>
        /// Replaces the tag string used by both NV3 writers and always returns true; the text is
        /// not checked here, so a malformed value surfaces only when a later write splits it and
        /// throws, which the write entry points log and report as false.
        /// </summary>
        [QTMTest]
        public bool WlanNv3SetTagInfo(String info)
        {
            nv3TagInfo = info;
            return true;
        }
        /// <summary>
        /// Semicolon-separated entries, each a comma-separated list of at least four fields; the
        /// writers use entries 0 to 5 in order: table element, per-path element plus its index
        /// attribute name, DSSS table, DSSS value element plus attribute name, prime prefix and
        /// bonded prefix, OFDM table, OFDM value element likewise. Entry 3 splits into
        /// bRssiOffset_value, Enum, RF_CHAN_, RF_CHAN_BOND_, so a prime slot with channel number 6
        /// gets Enum="RF_CHAN_6".
        /// </summary>
        private string nv3TagInfo = "rssiChanOffsets,,,;rssiChanOffsets_value,Index,,,;bRssiOffset,,,,;bRssiOffset_value,Enum,RF_CHAN_,RF_CHAN_BOND_;gnRssiOffset,,,,;gnRssiOffset_value,Enum,RF_CHAN_,RF_CHAN_BOND_";



        #region public QTMTest functions
       
        /// <summary>
        /// Returns true once every matching file was read and an XML file written; any exception
        /// along the way is logged and turned into false, with no partial result reported.
        /// </summary>
        [QTMTest]
        [QTMParameter("outFileName", "$SN$.xml", " ", " ", "", "")]
        [QTMParameter("inFileSuffix", "_rssi", " ", " ", "", "")]
        [QTMParameter("pathName", "c:\\talvavan\\WLANCLPC\\RssiData", " ", " ", "", "")]
        public bool WriteRssiDataToXMLwithAveraging(String path, String inFileSuffix, String outFileName)
        {            
            // Shared across all files, so the NVversion line read last decides the output layout;
            // it stays 0 when no file carries one, which selects the flat layout.
            int nvVersion = 0;
            try
            {
                String outFilePathName = "";
                DirectoryInfo myFileDir = new DirectoryInfo(path);
                // Matches names ending in the suffix then .txt, so suffix _rssi picks
                // board1_rssi.txt; GetFiles gives no guaranteed order, which only matters for
                // which NVversion line wins, and a missing directory throws into the catch below.
                FileInfo[] myFiles = myFileDir.GetFiles("*" + inFileSuffix + ".txt");
                int numFiles = myFiles.Length;
                // One slot per file: first the raw split rows, then per-channel offsets scaled by
                // 100, which are later averaged column by column across files.
                List<string[]>[] inRssiData = new List<string[]>[numFiles];
                double[][] rssiDsssVals = new double[numFiles][];
                double[][] rssiOfdmVals = new double[numFiles][];


                for (int i = 0; i < numFiles; i++)
                {

                    inRssiData[i] = new List<string[]>();

                    // Read RSSI VAlues from file
                    StreamReader sr = new StreamReader(myFiles[i].FullName);
                    String line;
                    // Row format is channel id, chip DSSS RSSI or NA, chip OFDM RSSI, external
                    // DSSS, external OFDM; a line with fewer than five fields must be an
                    // NVversion,<n> pair, and anything else, including a blank line that splits
                    // into one empty field, rejects the whole run.
                    while ((line = sr.ReadLine()) != null)
                    {
                        String[] data = line.Split(',');
                        if (data.Length < 5)
                        {
                            if (data.Length == 2 && (data[0].Contains("NVversion")))
                            {
                                // Convert.ToInt32 throws on non-numeric text, which also ends the
                                // run through the outer catch.
                                nvVersion = Convert.ToInt32(data[1]);
                            }
                            else
                            {
                                // Closed here because the throw skips the Close after the loop.
                                sr.Close();
                                throw new Exception("Invalid Input File!");
                            }
                        }
                        else
                        {
                            // Skip the first entries as they are the table header
                            if (!data[0].Contains("Channel"))
                            {
                                // Fields past the fifth are kept but never read.
                                inRssiData[i].Add(data);
                            }
                        }
                    }
                    sr.Close();

                    // Slots 0 to NUM_PRIME_CHANNELS-1 hold prime channels and the rest hold bonded
                    // channels at their bonded index plus NUM_PRIME_CHANNELS; a channel with no
                    // row in this file stays 0 and still counts toward the average.
                    rssiDsssVals[i] = new double[PostProcCommon.NUM_CHANNELS_TOTAL];
                    rssiOfdmVals[i] = new double[PostProcCommon.NUM_CHANNELS_TOTAL];
                    for (int j = 0; j < PostProcCommon.NUM_CHANNELS_TOTAL; j++)
                    {
                        rssiDsssVals[i][j] = 0.0;
                        rssiOfdmVals[i][j] = 0.0;
                    }

                    int channelIndex = 0;

                    foreach (String[] lineOutputParams in inRssiData[i])
                    {
                        // An NA DSSS field marks a bonded-channel row that has only an OFDM
                        // reading; every other row is looked up among the prime channels.
                        if (lineOutputParams[1].CompareTo("NA") != 0)
                        {
                            Double targetPower = Convert.ToDouble(lineOutputParams[3]);
                            Int16 rssiDsss = Convert.ToInt16(lineOutputParams[1]);
                            Int16 rssiOfdm = Convert.ToInt16(lineOutputParams[2]);
                            Int16 externalRssiDsss = Convert.ToInt16(lineOutputParams[3]);
                            Int16 externalRssiOfdm = Convert.ToInt16(lineOutputParams[4]);
                            // The channel id goes to MHz and the MHz value to a slot, so two ids
                            // mapping to the same frequency share one slot and the later row
                            // overwrites the earlier.
                            int channelFreq = WLANTestSuite.WLANTestSuite.chanId2FreqMhz(
                                Convert.ToInt32(lineOutputParams[0]));
                            channelIndex = PostProcCommon.getChannelIndex(channelFreq);
                            // A negative index means the frequency is not in the prime table, and
                            // the row is dropped without error.
                            if (channelIndex >= 0)
                            {
                                DebugMessage.Write("Debug", "rssi value (DSSS): " + rssiDsss + " rssi value (OFDM): " + rssiOfdm
                                    + "  ChannelFreq: " + channelFreq + " MHz  ChannelIndex: " + channelIndex);
                                // Int16 operands are promoted to int, so chip -60 and external -62
                                // give (-60 - -62) * 100 = 200 stored as a double.
                                rssiDsssVals[i][channelIndex] = ((rssiDsss) - (externalRssiDsss)) * 100;
                                rssiOfdmVals[i][channelIndex] = ((rssiOfdm) - (externalRssiOfdm)) * 100;
                            }
                        }
                        else
                        {
                            Int16 rssiOfdm = Convert.ToInt16(lineOutputParams[2]);
                            Int16 externalRssiOfdm = Convert.ToInt16(lineOutputParams[4]);
                            int channelFreq = WLANTestSuite.WLANTestSuite.chanId2FreqMhz(
                                Convert.ToInt32(lineOutputParams[0]));
                            // Returns a position among the bonded channels only; adding
                            // NUM_PRIME_CHANNELS moves it past the prime block of the shared
                            // array, and rows whose frequency is not bonded are dropped.
                            channelIndex = PostProcCommon.getBondedChannelIndex(channelFreq);
                            if (channelIndex >= 0)
                            {
                                // Bonded rows carry no DSSS value, so that slot is forced to 0.
                                rssiDsssVals[i][channelIndex + PostProcCommon.NUM_PRIME_CHANNELS] = 0;
                                rssiOfdmVals[i][channelIndex + PostProcCommon.NUM_PRIME_CHANNELS] = ((rssiOfdm) - (externalRssiOfdm)) * 100;
                            }

                        }
                    }
                }


                // average values and generate outputfile


                #region Apply Averaging & Chip offsets

                Int16[] rssiDsssAvgVals = new Int16[PostProcCommon.NUM_CHANNELS_TOTAL];
                Int16[] rssiOfdmAvgVals = new Int16[PostProcCommon.NUM_CHANNELS_TOTAL];

                // Each channel is averaged over every file, including files that left it at 0: a
                // channel measured as 200 in one of two files averages to 100.
                for (int i = 0; i < PostProcCommon.NUM_CHANNELS_TOTAL; i++)
                {
                    Double dsssSum = 0;
                    Double ofdmSum = 0;
                    for (int j = 0; j < numFiles; j++)
                    {
                        dsssSum = dsssSum + rssiDsssVals[j][i];
                        ofdmSum = ofdmSum + rssiOfdmVals[j][i];
                    }
                    // Math.Round rounds halves to even, so 175.5 becomes 176 and 174.5 becomes
                    // 174; Convert.ToInt16 throws beyond the Int16 range, and with no input files
                    // the sum over zero is NaN, which also throws and makes the method return
                    // false.
                    rssiDsssAvgVals[i] = Convert.ToInt16(Math.Round(dsssSum / (double)numFiles));
                    rssiOfdmAvgVals[i] = Convert.ToInt16(Math.Round(ofdmSum / (double)numFiles));

                }
                // Never filled, so it stays all zeros; it is passed as both path-1 arrays, which
                // writes every path-1 entry as 0.
                Int16[] rssiChipOffsetDsss = new Int16[PostProcCommon.NUM_CHANNELS_TOTAL];

                #endregion

                // Generate RSSI files
                outFilePathName = PostProcCommon.TranslateGlobals(outFileName);
                // Versions of 130 and above get the tag-driven NV3 layout in a file whose base
                // name is outFileName's plus _nv3, so $SN$ translated to 123 gives 123_nv3.xml;
                // lower or absent versions get the flat WCN_NV layout.
                if (nvVersion >= 130)
                {
                    // Generate RSSI files
                    CreateRssiXmlFileNv3(path, Path.GetFileNameWithoutExtension(outFilePathName) + "_nv3.xml", rssiDsssAvgVals, rssiOfdmAvgVals, rssiChipOffsetDsss, rssiChipOffsetDsss);
                }
                else
                {
                    CreateRssiXmlFile(path, outFilePathName, rssiDsssAvgVals, rssiOfdmAvgVals, rssiChipOffsetDsss, rssiChipOffsetDsss);
                }


            }
            catch (Exception e)
            {
                // Missing directory, bad number, malformed tags or a failed save all end here, so
                // callers see only false plus this log line.
                DebugMessage.Write("ERROR", "WriteRssiDataToXMLwithAveraging(): " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds WCN_NV / RssiChannelOffsetsTable with two RssiChannelOffsets blocks, path 0 from
        /// the first pair of arrays and path 1 from the second, each holding a bRssiChannelOffsets
        /// DSSS list and a gnRssiChannelOffsets OFDM list of RssiOffset elements. Every array needs
        /// at least NUM_CHANNELS_TOTAL entries.
        /// </summary>
        private void CreateRssiXmlFile(String path, String fname, Int16[] rssiDsssVals0, Int16[] rssiOfdmVals0,
                Int16[] rssiDsssVals1, Int16[] rssiOfdmVals1)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDoc.AppendChild(docNode);

            XmlNode catalogNode = xmlDoc.CreateElement("WCN_NV");
            xmlDoc.AppendChild(catalogNode);

            XmlNode rssiTableNode = xmlDoc.CreateElement("RssiChannelOffsetsTable");
            catalogNode.AppendChild(rssiTableNode);


            // =====================================================================================
            // PATH 0
            // =====================================================================================
            XmlNode rssiOffsetsNode = xmlDoc.CreateElement("RssiChannelOffsets");
            rssiTableNode.AppendChild(rssiOffsetsNode);

            XmlNode bRssiTableNode = xmlDoc.CreateElement("bRssiChannelOffsets");
            rssiOffsetsNode.AppendChild(bRssiTableNode);


            // =====================================================================================
            // b RSSI DSSS
            // =====================================================================================
            for (int i = 0; i < PostProcCommon.NUM_CHANNELS_TOTAL; i++)
            {
                XmlNode bRssiValNode = xmlDoc.CreateElement("RssiOffset");
                bRssiValNode.AppendChild(xmlDoc.CreateTextNode(rssiDsssVals0[i].ToString()));

                XmlAttribute bRssiAttr = xmlDoc.CreateAttribute("freq");
                // The freq attribute comes from the slot index, so element order and labels follow
                // the same prime-then-bonded slot layout used when the values were collected.
                bRssiAttr.Value = PostProcCommon.getChannelFreq(i).ToString();
                bRssiValNode.Attributes.Append(bRssiAttr);

                bRssiTableNode.AppendChild(bRssiValNode);
            }

            // =====================================================================================

            // =====================================================================================
            // gb RSSI OFDM
            // =====================================================================================
            XmlNode gnRssiTableNode = xmlDoc.CreateElement("gnRssiChannelOffsets");
            rssiOffsetsNode.AppendChild(gnRssiTableNode);
            for (int i = 0; i < PostProcCommon.NUM_CHANNELS_TOTAL; i++)
            {
                XmlNode gnRssiValNode = xmlDoc.CreateElement("RssiOffset");
                gnRssiValNode.AppendChild(xmlDoc.CreateTextNode(rssiOfdmVals0[i].ToString()));

                XmlAttribute gnRssiAttr = xmlDoc.CreateAttribute("freq");
                gnRssiAttr.Value = PostProcCommon.getChannelFreq(i).ToString();
                gnRssiValNode.Attributes.Append(gnRssiAttr);

                gnRssiTableNode.AppendChild(gnRssiValNode);
            }



            // =====================================================================================
            // PATH 1
            // =====================================================================================
            XmlNode rssiOffsetsNode1 = xmlDoc.CreateElement("RssiChannelOffsets");
            rssiTableNode.AppendChild(rssiOffsetsNode1);

            XmlNode bRssiTableNode1 = xmlDoc.CreateElement("bRssiChannelOffsets");
            rssiOffsetsNode1.AppendChild(bRssiTableNode1);
            // =====================================================================================
            // b RSSI DSSS
            // =====================================================================================
            for (int i = 0; i < PostProcCommon.NUM_CHANNELS_TOTAL; i++)
            {
                XmlNode bRssiValNode = xmlDoc.CreateElement("RssiOffset");
                bRssiValNode.AppendChild(xmlDoc.CreateTextNode(rssiDsssVals1[i].ToString()));

                XmlAttribute bRssiAttr = xmlDoc.CreateAttribute("freq");
                bRssiAttr.Value = PostProcCommon.getChannelFreq(i).ToString();
                bRssiValNode.Attributes.Append(bRssiAttr);

                bRssiTableNode1.AppendChild(bRssiValNode);
            }

            // =====================================================================================

            // =====================================================================================
            // gb RSSI OFDM
            // =====================================================================================
            XmlNode gnRssiTableNode1 = xmlDoc.CreateElement("gnRssiChannelOffsets");
            rssiOffsetsNode1.AppendChild(gnRssiTableNode1);
            for (int i = 0; i < PostProcCommon.NUM_CHANNELS_TOTAL; i++)
            {
                XmlNode gnRssiValNode = xmlDoc.CreateElement("RssiOffset");
                gnRssiValNode.AppendChild(xmlDoc.CreateTextNode(rssiOfdmVals1[i].ToString()));

                XmlAttribute gnRssiAttr = xmlDoc.CreateAttribute("freq");
                gnRssiAttr.Value = PostProcCommon.getChannelFreq(i).ToString();
                gnRssiValNode.Attributes.Append(gnRssiAttr);

                gnRssiTableNode1.AppendChild(gnRssiValNode);
            }

            // ========================

            String outFilePathName = "";
            // fname goes through TranslateGlobals again, then only its base name is kept: any
            // directory part and extension are dropped and .xml is added.
            String outFileName = PostProcCommon.TranslateGlobals(fname);
            // Adds a backslash only when path lacks a trailing one, so C:\data and C:\data\ with
            // fname 123.xml both give C:\data\123.xml.
            if (path.EndsWith("\\"))
            {
                outFilePathName = path + Path.GetFileNameWithoutExtension(outFileName) + ".xml";
            }
            else
            {
                outFilePathName = path + "\\" + Path.GetFileNameWithoutExtension(outFileName) + ".xml";
            }

            // Save replaces an existing file of that name; its exceptions propagate to the
            // caller's catch.
            xmlDoc.Save(outFilePathName);
        }


        /// <summary>
        /// Writes WCN_nv3 holding one table element named by tag entry 0, with two per-path
        /// elements indexed 0 and 1, each holding a DSSS and an OFDM table; unlike the flat writer,
        /// each value element is keyed by a prefix plus channel number instead of a frequency.
        /// </summary>
        private void CreateRssiXmlFileNv3(String path, String fname, Int16[] rssiDsssVals0, Int16[] rssiOfdmVals0,
                Int16[] rssiDsssVals1, Int16[] rssiOfdmVals1)
        {
            String[] tagInfo = nv3TagInfo.Split(';');
            String[][] paths = new String[tagInfo.Length][];
            // Every entry must split into at least four fields, so trailing entries past the sixth
            // are checked too; fewer than six entries passes this check but throws an index error
            // once a missing paths row is read.
            for (int k = 0; k < tagInfo.Length; k++)
            {
                paths[k] = tagInfo[k].Split(',');
                if (paths[k].Length < 4)
                {
                    throw new Exception("Error: tag info is malformed!, length=" + paths[k].Length);
                }

            }

            XmlDocument xmlDoc = new XmlDocument();
            XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDoc.AppendChild(docNode);

            XmlNode catalogNode = xmlDoc.CreateElement("WCN_nv3");
            xmlDoc.AppendChild(catalogNode);

            // Element and attribute names come straight from the tag text, so a field that is not
            // a valid XML name makes CreateElement or CreateAttribute throw.
            XmlNode rssiTableNode = xmlDoc.CreateElement(paths[0][0]);
            catalogNode.AppendChild(rssiTableNode);


            // j selects the path: 0 writes the first pair of arrays and 1 the second, and the
            // per-path element's attribute named by paths[1][1] records j.
            for (int j = 0; j < 2; j++)
            {

                // =====================================================================================
                // PATH j
                // =====================================================================================
                XmlNode rssiOffsetsNode = xmlDoc.CreateElement(paths[1][0]);
                XmlAttribute rssiOffsetsAttr = xmlDoc.CreateAttribute(paths[1][1]);
                rssiOffsetsAttr.Value = j.ToString();
                rssiOffsetsNode.Attributes.Append(rssiOffsetsAttr);
                rssiTableNode.AppendChild(rssiOffsetsNode);

                XmlNode bRssiTableNode = xmlDoc.CreateElement(paths[2][0]);
                rssiOffsetsNode.AppendChild(bRssiTableNode);
                // =====================================================================================
                // b RSSI DSSS
                // =====================================================================================
                for (int i = 0; i < PostProcCommon.NUM_CHANNELS_TOTAL; i++)
                {
                    XmlNode bRssiValNode = xmlDoc.CreateElement(paths[3][0]);

                    XmlAttribute bRssiAttr = xmlDoc.CreateAttribute(paths[3][1]);
                    // Slots below NUM_PRIME_CHANNELS take the prime prefix in field 2, later slots
                    // the bonded prefix in field 3, each followed by channelsNumbers[i].
                    if (i < PostProcCommon.NUM_PRIME_CHANNELS)
                    {
                        bRssiAttr.Value = paths[3][2] + PostProcCommon.channelsNumbers[i];
                    }
                    else
                    {
                        bRssiAttr.Value = paths[3][3] + PostProcCommon.channelsNumbers[i];
                    }
                    bRssiValNode.Attributes.Append(bRssiAttr);

                    // The two branches cover both values j takes, so each element gets exactly one
                    // text value.
                    if (j == 0)
                    {
                        bRssiValNode.AppendChild(xmlDoc.CreateTextNode(rssiDsssVals0[i].ToString()));
                    }
                    else if (j == 1)
                    {
                        bRssiValNode.AppendChild(xmlDoc.CreateTextNode(rssiDsssVals1[i].ToString()));
                    }

                    bRssiTableNode.AppendChild(bRssiValNode);
                }

                // =====================================================================================

                // =====================================================================================
                // gb RSSI OFDM
                // =====================================================================================
                XmlNode gnRssiTableNode = xmlDoc.CreateElement(paths[4][0]);
                rssiOffsetsNode.AppendChild(gnRssiTableNode);
                for (int i = 0; i < PostProcCommon.NUM_CHANNELS_TOTAL; i++)
                {
                    XmlNode gnRssiValNode = xmlDoc.CreateElement(paths[5][0]);

                    XmlAttribute gnRssiAttr = xmlDoc.CreateAttribute(paths[5][1]);
                    if (i < PostProcCommon.NUM_PRIME_CHANNELS)
                    {
                        gnRssiAttr.Value = paths[5][2] + PostProcCommon.channelsNumbers[i];
                    }
                    else
                    {
                        gnRssiAttr.Value = paths[5][3] + PostProcCommon.channelsNumbers[i];
                    }
                    gnRssiValNode.Attributes.Append(gnRssiAttr);

                    if (j == 0)
                    {
                        gnRssiValNode.AppendChild(xmlDoc.CreateTextNode(rssiOfdmVals0[i].ToString()));
                    }
                    else if (j == 1)
                    {
                        gnRssiValNode.AppendChild(xmlDoc.CreateTextNode(rssiOfdmVals1[i].ToString()));
                    }

                    gnRssiTableNode.AppendChild(gnRssiValNode);
                }
            }

            String outFilePathName = "";

            // Same naming as the flat writer; the caller already added _nv3, so 123_nv3.xml lands
            // in path as 123_nv3.xml.
            String outFileName = PostProcCommon.TranslateGlobals(fname);
            if (path.EndsWith("\\"))
            {
                outFilePathName = path + Path.GetFileNameWithoutExtension(outFileName) + ".xml";
            }
            else
            {
                outFilePathName = path + "\\" + Path.GetFileNameWithoutExtension(outFileName) + ".xml";
            }

            xmlDoc.Save(outFilePathName);
        }
        #endregion
        #region v3.0 stuff (mostly copy/paste from v2.0 code)
        /// <summary>
        /// Same pipeline as WriteRssiDataToXMLwithAveraging, but ids, frequencies and slots come
        /// from the channel CSV, unknown channels throw rather than being skipped, and the NV3
        /// layout is always written whatever the NVversion line says.
        /// </summary>
        [QTMTest]
        [QTMParameter("channelCsvFilename", "ChannelList.csv", " ", " ", "", "")]
        [QTMParameter("inFileSuffix", "_rssi", " ", " ", "", "")]
        [QTMParameter("pathName", "c:\\talvavan\\WLANCLPC\\RssiData", " ", " ", "", "")]
        [QTMParameter("outFileName", "$SN$.xml", " ", " ", "", "")]
        public bool WriteRssiDataToXMLwithAveraging3_0(String path, String channelCsvFilename, String inFileSuffix, String outFileName)
        {
            try
            {
	            // Loaded first because every lookup and the writer below read this field; a
	            // failure reading the CSV ends in the catch with false.
	            nv3utilites = new NV3Utilities();
	            nv3utilites.readChannelCsvFile(path, channelCsvFilename);

                String outFilePathName = "";
                DirectoryInfo myFileDir = new DirectoryInfo(path);
                FileInfo[] myFiles = myFileDir.GetFiles("*" + inFileSuffix + ".txt");
                int numFiles = myFiles.Length;
                List<string[]>[] inRssiData = new List<string[]>[numFiles];
                double[][] rssiDsssVals = new double[numFiles][];
                double[][] rssiOfdmVals = new double[numFiles][];
                for (int i = 0; i < numFiles; i++)
                {
                    inRssiData[i] = new List<string[]>();
                    // Read RSSI VAlues from file
                    StreamReader sr = new StreamReader(myFiles[i].FullName);
                    String line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        String[] data = line.Split(',');
                        if (data.Length < 5)
                        {
                            if (data.Length == 2 && (data[0].Contains("NVversion")))
                            {
                                // The value is parsed but not kept, so a non-numeric version still
                                // rejects the run.
                                Convert.ToInt32(data[1]);
                            }
                            else
                            {
                                sr.Close();
                                throw new Exception("Invalid Input File!");
                            }
                        }
                        else
                        {
                            // Skip the first entries as they are the table header
                            if (!data[0].Contains("Channel"))
                            {
                                inRssiData[i].Add(data);
                            }
                        }
                    }
                    sr.Close();
                    // Array length follows the CSV's total channel count rather than the fixed
                    // PostProcCommon tables.
                    rssiDsssVals[i] = new double[nv3utilites.nv3TotalChannelList.Count];
                    rssiOfdmVals[i] = new double[nv3utilites.nv3TotalChannelList.Count];
                    for (int j = 0; j < nv3utilites.nv3TotalChannelList.Count; j++)
                    {
                        rssiDsssVals[i][j] = 0.0;
                        rssiOfdmVals[i][j] = 0.0;
                    }
                    int channelIndex = 0;
                    foreach (String[] lineOutputParams in inRssiData[i])
                    {
                        if (lineOutputParams[1].CompareTo("NA") != 0)
                        {
                            Convert.ToDouble(lineOutputParams[3]);
                            Int16 rssiDsss = Convert.ToInt16(lineOutputParams[1]);
                            Int16 rssiOfdm = Convert.ToInt16(lineOutputParams[2]);
                            Int16 externalRssiDsss = Convert.ToInt16(lineOutputParams[3]);
                            Int16 externalRssiOfdm = Convert.ToInt16(lineOutputParams[4]);
                            int channelFreq = chanId2FreqMhz3_0(
                                Convert.ToInt32(lineOutputParams[0]));

                            // Both lookups throw for an id or frequency missing from the CSV
                            // lists, which aborts the whole run, unlike the older method that
                            // drops such rows.
                            channelIndex = getChannelIndex3_0(channelFreq);
                            DebugMessage.Write("Debug", "rssi value (DSSS): " + rssiDsss + " rssi value (OFDM): " + rssiOfdm
                                + "  ChannelFreq: " + channelFreq + " MHz  ChannelIndex: " + channelIndex);
                            rssiDsssVals[i][channelIndex] = ((rssiDsss) - (externalRssiDsss)) * 100;
                            rssiOfdmVals[i][channelIndex] = ((rssiOfdm) - (externalRssiOfdm)) * 100;
                        }
                        else
                        {
                            Int16 rssiOfdm = Convert.ToInt16(lineOutputParams[2]);
                            Int16 externalRssiOfdm = Convert.ToInt16(lineOutputParams[4]);
                            int channelFreq = chanId2FreqMhz3_0(
                                Convert.ToInt32(lineOutputParams[0]));
                            channelIndex = getBondedChannelIndex3_0(channelFreq);
                            // This offset lines up only if the total list holds all prime channels
                            // first and then the bonded ones in bonded-list order; the writer's
                            // prefix choice by i below the prime count relies on the same order.
                            rssiDsssVals[i][channelIndex + nv3utilites.nv3PrimeChannelList.Count] = 0;
                            rssiOfdmVals[i][channelIndex + nv3utilites.nv3PrimeChannelList.Count] = ((rssiOfdm) - (externalRssiOfdm)) * 100;
                        }
                    }
                }
                // average values and generate outputfile
                #region Apply Averaging & Chip offsets
                Int16[] rssiDsssAvgVals = new Int16[nv3utilites.nv3TotalChannelList.Count];
                Int16[] rssiOfdmAvgVals = new Int16[nv3utilites.nv3TotalChannelList.Count];
                for (int i = 0; i < nv3utilites.nv3TotalChannelList.Count; i++)
                {
                    Double dsssSum = 0;
                    Double ofdmSum = 0;
                    for (int j = 0; j < numFiles; j++)
                    {
                        dsssSum = dsssSum + rssiDsssVals[j][i];
                        ofdmSum = ofdmSum + rssiOfdmVals[j][i];
                    }
                    // The double sum makes the division floating point despite the int divisor, so
                    // rounding matches the older method and zero files still yields NaN and a
                    // false result.
                    rssiDsssAvgVals[i] = Convert.ToInt16(Math.Round(dsssSum / numFiles));
                    rssiOfdmAvgVals[i] = Convert.ToInt16(Math.Round(ofdmSum / numFiles));
                }
                // All zeros, and passed for both path-1 arrays, so path 1 is written as zeros.
                Int16[] rssiChipOffsetDsss = new Int16[nv3utilites.nv3TotalChannelList.Count];
                #endregion

                // Generate RSSI files
                outFilePathName = PostProcCommon.TranslateGlobals(outFileName);
                // Generate RSSI files
                CreateRssiXmlFileNv3_3_0(path, channelCsvFilename, 
                    Path.GetFileNameWithoutExtension(outFilePathName) + "_nv3.xml", 
                    rssiDsssAvgVals, rssiOfdmAvgVals, 
                    rssiChipOffsetDsss, rssiChipOffsetDsss);
            }
            catch (Exception e)
            {
                DebugMessage.Write("ERROR", "WriteRssiDataToXMLwithAveraging(): " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Linear search returning the frequency of the first entry with this channel number; later
        /// duplicates are never reached, and no match throws.
        /// </summary>
        private int chanId2FreqMhz3_0(int chanNum)
        {
            for (int i = 0; i < nv3utilites.nv3TotalChannelList.Count; i++)
            {
                if (nv3utilites.nv3TotalChannelList[i].chanNum == chanNum)
                {
                    return nv3utilites.nv3TotalChannelList[i].freq;
                }
            }
            throw new Exception("Invalid Channel Number Parameter: " + chanNum);
        }
        /// <summary>
        /// Returns the earliest position in the total list with this frequency, so that entry wins
        /// over any later one sharing the frequency.
        /// </summary>
        private int getChannelIndex3_0(int freq)
        {
            for (int i = 0; i < nv3utilites.nv3TotalChannelList.Count; i++)
            {
                if (nv3utilites.nv3TotalChannelList[i].freq == freq)
                {
                    return i;
                }
            }
            throw new Exception("Invalid Channel Freq Parameter: " + freq);
        }
        /// <summary>
        /// Position within the bonded list only, not the total list; the caller adds the prime
        /// count to reach the shared slot.
        /// </summary>
        private int getBondedChannelIndex3_0(int freq)
        {
            for (int i = 0; i < nv3utilites.nv3BondedChannelList.Count; i++)
            {
                if (nv3utilites.nv3BondedChannelList[i].freq == freq)
                {
                    return i;
                }
            }
            throw new Exception("Invalid Channel Freq Parameter: " + freq);
        }

        /// <summary>
        /// Same layout as CreateRssiXmlFileNv3, but it loops over the CSV's total channel count and
        /// takes channel numbers from nv3TotalChannelList; each value array must be at least that
        /// long.
        /// </summary>
        private void CreateRssiXmlFileNv3_3_0(String path, String channelCsvFilename, String fname, Int16[] rssiDsssVals0, Int16[] rssiOfdmVals0, Int16[] rssiDsssVals1, Int16[] rssiOfdmVals1)
        {
            String[] tagInfo = nv3TagInfo.Split(';');
            String[][] paths = new String[tagInfo.Length][];
            for (int k = 0; k < tagInfo.Length; k++)
            {
                paths[k] = tagInfo[k].Split(',');
                if (paths[k].Length < 4)
                {
                    throw new Exception("Error: tag info is malformed!, length=" + paths[k].Length);
                }
            }

            XmlDocument xmlDoc = new XmlDocument();
            XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDoc.AppendChild(docNode);
            XmlNode catalogNode = xmlDoc.CreateElement("WCN_nv3");
            xmlDoc.AppendChild(catalogNode);
            XmlNode rssiTableNode = xmlDoc.CreateElement(paths[0][0]);
            catalogNode.AppendChild(rssiTableNode);


            for (int j = 0; j < 2; j++)
            {
                // =====================================================================================
                // PATH j
                // =====================================================================================
                XmlNode rssiOffsetsNode = xmlDoc.CreateElement(paths[1][0]);
                XmlAttribute rssiOffsetsAttr = xmlDoc.CreateAttribute(paths[1][1]);
                rssiOffsetsAttr.Value = j.ToString();
                rssiOffsetsNode.Attributes.Append(rssiOffsetsAttr);
                rssiTableNode.AppendChild(rssiOffsetsNode);

                XmlNode bRssiTableNode = xmlDoc.CreateElement(paths[2][0]);
                rssiOffsetsNode.AppendChild(bRssiTableNode);
                // =====================================================================================
                // b RSSI DSSS
                // =====================================================================================
                for (int i = 0; i < nv3utilites.nv3TotalChannelList.Count; i++)
                {
                    XmlNode bRssiValNode = xmlDoc.CreateElement(paths[3][0]);
                    XmlAttribute bRssiAttr = xmlDoc.CreateAttribute(paths[3][1]);
                    // Slots below the prime list's count take prefix field 2 and later slots field
                    // 3, followed by that slot's CSV channel number.
                    if (i < nv3utilites.nv3PrimeChannelList.Count)
                    {
                        bRssiAttr.Value = paths[3][2] + nv3utilites.nv3TotalChannelList[i].chanNum;
                    }
                    else
                    {
                        bRssiAttr.Value = paths[3][3] + nv3utilites.nv3TotalChannelList[i].chanNum;
                    }
                    bRssiValNode.Attributes.Append(bRssiAttr);
                    if (j == 0)
                    {
                        bRssiValNode.AppendChild(xmlDoc.CreateTextNode(rssiDsssVals0[i].ToString()));
                    }
                    else if (j == 1)
                    {
                        bRssiValNode.AppendChild(xmlDoc.CreateTextNode(rssiDsssVals1[i].ToString()));
                    }

                    bRssiTableNode.AppendChild(bRssiValNode);
                }
                // =====================================================================================

                // =====================================================================================
                // gb RSSI OFDM
                // =====================================================================================
                XmlNode gnRssiTableNode = xmlDoc.CreateElement(paths[4][0]);
                rssiOffsetsNode.AppendChild(gnRssiTableNode);
                for (int i = 0; i < nv3utilites.nv3TotalChannelList.Count; i++)
                {
                    XmlNode gnRssiValNode = xmlDoc.CreateElement(paths[5][0]);
                    XmlAttribute gnRssiAttr = xmlDoc.CreateAttribute(paths[5][1]);
                    if (i < nv3utilites.nv3PrimeChannelList.Count)
                    {
                        gnRssiAttr.Value = paths[5][2] + nv3utilites.nv3TotalChannelList[i].chanNum;
                    }
                    else
                    {
                        gnRssiAttr.Value = paths[5][3] + nv3utilites.nv3TotalChannelList[i].chanNum;
                    }
                    gnRssiValNode.Attributes.Append(gnRssiAttr);
                    if (j == 0)
                    {
                        gnRssiValNode.AppendChild(xmlDoc.CreateTextNode(rssiOfdmVals0[i].ToString()));
                    }
                    else if (j == 1)
                    {
                        gnRssiValNode.AppendChild(xmlDoc.CreateTextNode(rssiOfdmVals1[i].ToString()));
                    }

                    gnRssiTableNode.AppendChild(gnRssiValNode);
                }
            }

            String outFilePathName = "";
            String outFileName = PostProcCommon.TranslateGlobals(fname);
            if (path.EndsWith("\\"))
            {
                outFilePathName = path + Path.GetFileNameWithoutExtension(outFileName) + ".xml";
            }
            else
            {
                outFilePathName = path + "\\" + Path.GetFileNameWithoutExtension(outFileName) + ".xml";
            }

            // Output lands in path under the translated base name plus .xml, replacing any
            // existing file there.
            xmlDoc.Save(outFilePathName);
        }



        #endregion

    }
}
