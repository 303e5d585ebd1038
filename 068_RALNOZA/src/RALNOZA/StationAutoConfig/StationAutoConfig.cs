/*
 * Loads a station's switch routing from an XML file and then drives those switches to connect
 * paths for a given dut. GetStationPathConfig deserializes the file into StationConfig objects and
 * turns each path into an IPath_ItemInfo holding a numeric dut, a numeric chain, a term type and a
 * list of switch settings. These are stored in static lists that all instances share.
 * ConnectSingleDutChainPath and ConnectAllDutChainPaths scan those entries and, for each switch of
 * a matching entry, set it up by name, connect to it and set its position through the instance's
 * own switch interface. GetStationPathConfig must run first, and every switch failure or missing
 * match is logged and thrown as an Exception.
 */
namespace RALNOZA.StationAutoConfig
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;
    using RFSWInterfaceQTMTestDLL_SDS;

    public class StationAutoConfig
    {
        /// <summary>
        /// Static, so it is shared by every instance and replaced on each load. It stays null until
        /// GetStationPathConfig runs, so calling a Connect method first throws
        /// NullReferenceException in its foreach.
        /// </summary>
        private static List<IPath_ItemInfo> stationPathInfo;
        /// <summary>
        /// Holds each distinct term type once, in first-seen order; for example, path types "A",
        /// "B", "A" give ["A", "B"].
        /// </summary>
        private static List<string> termTypeList;

        /// <summary>
        /// Both lists are reset before the file is opened. A failed load therefore leaves them
        /// empty or partly filled, never holding the previous configuration. A missing file throws
        /// from FileMode.Open, and malformed XML throws InvalidOperationException from Deserialize.
        /// </summary>
        public void GetStationPathConfig(string stationConfigFile)
        {
            stationPathInfo = new List<IPath_ItemInfo>();
            termTypeList = new List<string>();

            using (FileStream fs = new FileStream(stationConfigFile, FileMode.Open))
            {
                using (XmlReader reader = XmlReader.Create(fs))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(StationConfig));
                    StationConfig deser = serializer.Deserialize(reader) as StationConfig;

                    foreach (StationConfigPath item in deser.Items) 
                    {
                        IPath_ItemInfo iPathItemInfo = new IPath_ItemInfo();
                        // Convert.ToUInt32 returns 0 when the element is absent (null). It throws
                        // FormatException for non-numeric text and OverflowException for negative
                        // text such as "-1".
                        iPathItemInfo.dut = Convert.ToUInt32(item.dut);
                        iPathItemInfo.chain = Convert.ToUInt32(item.chain);

                        if (!termTypeList.Contains(item.type))
                        {
                            termTypeList.Add(item.type);
                        }
                        
                        iPathItemInfo.termType = item.type;

                        // One variable is reused for every switch. Because rfSwitch is a struct,
                        // each Add stores a copy, so later assignments leave entries already in
                        // the list unchanged.
                        rfSwitch rfsw = new rfSwitch();
                        // The list is always created, so a path with no switch elements gets an
                        // empty list rather than null. The Connect methods rely on this when they
                        // call Count.
                        iPathItemInfo.rfsw = new List<rfSwitch>();
                        if (item.@switch != null)
                        {
                            foreach (StationConfigPathSwitch itemSw in item.@switch)
                            {
                                rfsw.name = itemSw.name;
                                // Convert.ToInt32 turns a missing index or position into 0 and
                                // throws on non-numeric text.
                                rfsw.index = Convert.ToInt32(itemSw.index);
                                rfsw.position = Convert.ToInt32(itemSw.position);
                                iPathItemInfo.rfsw.Add(rfsw);
                            }
                        }

                        stationPathInfo.Add(iPathItemInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the static path data, each instance owns its own interface object.
        /// </summary>
        private global::RFSWInterfaceQTMTestDLL_SDS.RFSWInterfaceQTMTestDLL_SDS swInterface = new global::RFSWInterfaceQTMTestDLL_SDS.RFSWInterfaceQTMTestDLL_SDS();

        /// <summary>
        /// Applies every switch of every entry that matches all three keys, in file order. For each
        /// switch the steps stay in this order: the resource is set up by the switch's name, and
        /// only then come the connect and position calls, which take no name.
        /// </summary>
        public void ConnectSingleDutChainPath(int dut, int chain, string termType)
        {
            string sMsg;
            bool bConnected = false;

            foreach (IPath_ItemInfo info in stationPathInfo)
            {
                // Comparing uint with int widens both values to long, so a negative dut or chain
                // never matches. The termType test is a case-sensitive ordinal string comparison.
                if (info.dut == dut && info.chain == chain && info.termType == termType)
                {
                    if (info.rfsw.Count() > 0)
                    {
                        foreach (rfSwitch item in info.rfsw)
                        {
                            if (!swInterface.SetResourceForIRFSwitchDevice(out sMsg, item.name))
                            {
                                sMsg = "ConnectSingleDutChainPath() Failed\nCannot setup resource for switch " + item.name + "to make connection for(dut " + Convert.ToString(dut) + "chain " + Convert.ToString(chain) + "termType " + termType + ")";
                                RALNOZA.TestResource.QTALogMgr.Log(sMsg);
                                // There is no rollback, so switches set earlier in this call keep
                                // their new positions when a later one fails.
                                throw new Exception(sMsg);
                            }

                            if (!swInterface.IRFSwitch_ConnectToSwitch(out sMsg))
                            {
                                sMsg = "ConnectSingleDutChainPath() Failed\nCannot access to switch " + item.name + " for (dut " + Convert.ToString(dut) + "chain " + Convert.ToString(chain) + "termType " + termType + ")";
                                RALNOZA.TestResource.QTALogMgr.Log(sMsg);
                                throw new Exception(sMsg);
                            }

                            if (!swInterface.IRFSwitch_SetSwitchPosition(out sMsg, item.index, item.position))
                            {
                                sMsg = "ConnectSingleDutChainPath() Failed\nFail to set switch " + item.name + " (index " + Convert.ToString(item.index) + " ) to postion " + Convert.ToString(item.position) + "for (dut " + Convert.ToString(dut) + "chain " + Convert.ToString(chain) + "termType " + termType + ")";
                                RALNOZA.TestResource.QTALogMgr.Log(sMsg);
                                throw new Exception(sMsg);
                            }

                            // The flag is set only after a switch is positioned. A matching entry
                            // with an empty switch list therefore still ends in the no-match
                            // exception below.
                            bConnected = true;

                            sMsg = "ConnectSingleDutChainPath() - Switch " + item.name + " (index " + Convert.ToString(item.index) + " ) set to postion " + Convert.ToString(item.position) + "for (dut " + Convert.ToString(dut) + "chain " + Convert.ToString(chain) + "termType " + termType + ")";
                            RALNOZA.TestResource.QTALogMgr.Debug(sMsg);
                        }
                    }
                }
            }

            if (!bConnected)
            {
                sMsg = "Error - ConnectSingleDutChainPath() - no matching found for ( dut " + Convert.ToString(dut) + "chain " + Convert.ToString(chain) + "termType )" + termType + " in station configuration.";
                RALNOZA.TestResource.QTALogMgr.Log(sMsg);
                throw new Exception(sMsg);
            }
        }

        /// <summary>
        /// Ignores chain and applies every entry for this dut and term type, in file order. For
        /// example, entries for chains 0 and 1 that each set the same switch index leave that index
        /// at chain 1's position, because chain 1's call comes last.
        /// </summary>
        public void ConnectAllDutChainPaths(int dut, string termType)
        {
            string sMsg;
            bool bConnected = false;

            foreach (IPath_ItemInfo info in stationPathInfo)
            {
                if (info.dut == dut && info.termType == termType)
                {
                    int count = info.rfsw.Count();
                    if (count > 0)
                    {
                        foreach (rfSwitch item in info.rfsw)
                        {
                            if (!swInterface.SetResourceForIRFSwitchDevice(out sMsg, item.name))
                            {
                                sMsg = "ConnectAllDutChainPaths() Failed\nCannot setup resource for switch " + item.name + "to make connection for(dut " + Convert.ToString(dut) + "termType " + termType + ")";
                                RALNOZA.TestResource.QTALogMgr.Log(sMsg);
                                throw new Exception(sMsg);
                            }

                            if (!swInterface.IRFSwitch_ConnectToSwitch(out sMsg))
                            {
                                sMsg = "ConnectAllDutChainPaths() Failed\nCannot access to switch " + item.name + " for (dut " + Convert.ToString(dut) + termType + ")";
                                RALNOZA.TestResource.QTALogMgr.Log(sMsg);
                                throw new Exception(sMsg);
                            }

                            if (!swInterface.IRFSwitch_SetSwitchPosition(out sMsg, item.index, item.position))
                            {
                                sMsg = "ConnectSingleDutChainPath() Failed\nFail to set switch " + item.name + " (index " + Convert.ToString(item.index) + " ) to postion " + Convert.ToString(item.position) + "for (dut " + Convert.ToString(dut) + "chain termType " + termType + ")";
                                RALNOZA.TestResource.QTALogMgr.Log(sMsg);
                                throw new Exception(sMsg);
                            }

                            bConnected = true;

                            sMsg = "ConnectSingleDutChainPath() - Switch " + item.name + " (index " + Convert.ToString(item.index) + " ) set to postion " + Convert.ToString(item.position) + "for (dut " + Convert.ToString(dut) + "termType " + termType + ")";
                            RALNOZA.TestResource.QTALogMgr.Debug(sMsg);
                        }
                    }
                }
            }

            // This exception is raised when no entry matched, and also when the matching entries
            // had no switches.
            if (!bConnected)
            {
                sMsg = "Error - ConnectSingleDutChainPath() - no matching entry found for ( dut " + Convert.ToString(dut) + "termType )" + termType + " in station configuration.";
                RALNOZA.TestResource.QTALogMgr.Log(sMsg);
                throw new Exception(sMsg);
            }
        }

        /// <summary>
        /// One parsed path: dut and chain converted to uint, the path's type text, and its switch
        /// settings in file order.
        /// </summary>
        [Serializable]
        public class IPath_ItemInfo
        {
            public uint dut;
            public uint chain;
            public List<rfSwitch> rfsw;
            public string termType;
        }

        /// <summary>
        /// A value type, so Add and foreach both work on copies of a setting.
        /// </summary>
        public struct rfSwitch
        {
            public string name;
            public int index;
            public int position;
        }
    }
}
