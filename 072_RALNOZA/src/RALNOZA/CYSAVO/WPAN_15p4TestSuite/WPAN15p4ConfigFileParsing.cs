/*
 * Loads the DUT settings of a WPAN 15.4 test configuration from an XML file. The constructor
 * passes the file name to InitializeConfigFile. That method deserializes the file into the root
 * class graph, stores the DUT interface DLL name, and copies the first enabled DUTConfig entry
 * into dutDetails, uppercasing its strings. A missing required attribute raises
 * WPAN_15p4Exception, and the constructor hands every exception back to its caller.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace RALNOZA.CTE.WPAN_15p4TestSuite
{
    public class WPAN15p4ConfigFileParsing
    {
        private StreamReader wpan15p4ConfigFileReader;
        private string dutInterfaceDll;
        private Dictionary<string, string> dutOptionalItems;

        /// <summary>
        /// InitializeConfigFile replaces this object. If no DUTConfig entry has Enabled set, it
        /// keeps the defaults of a fresh DUTDetails.
        /// </summary>
        public DUTDetails dutDetails = new DUTDetails();
        public WPAN15p4ConfigFileParsing(string Filename)
        {
            try
            {
                InitializeConfigFile(Filename);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }   // WPAN15p4ConfigFileParsing constructor

        public string DUTInterfaceDLL
        {
            get { return this.dutInterfaceDll; }
            set { this.dutInterfaceDll = value; }
        }

        /// <summary>
        /// InitializeConfigFile never fills this, so it stays null unless a caller sets it.
        /// </summary>
        public Dictionary<string, string> DUTOptionalItems
        {
            get { return this.dutOptionalItems; }
            set { this.dutOptionalItems = value; }
        }

        private void InitializeConfigFile(string Filename)
        {

            dutDetails = new DUTDetails();
            root myrroot = new root();

            System.Xml.Serialization.XmlSerializer mySerializer = new
                System.Xml.Serialization.XmlSerializer(typeof(root));
            // The reader is kept in a field but is closed right after deserialization, so it
            // cannot be read from later.
            wpan15p4ConfigFileReader = new StreamReader(Filename);
            myrroot = (root)mySerializer.Deserialize(wpan15p4ConfigFileReader);
            wpan15p4ConfigFileReader.Close();

            DUTInterfaceDLL = myrroot.WPAN15p4Configuration.DUT.DUTInterfaceDLL;

            // Only the first entry with Enabled true is used, because the break at the end of that
            // branch ends the loop and later enabled entries are skipped. If the DUTConfig array
            // is null, this foreach throws NullReferenceException.
            foreach( rootWPAN15p4ConfigurationDUTDUTConfig config in myrroot.WPAN15p4Configuration.DUT.DUTConfig)
            {
                if (config.Enabled)
                {
                    // Every enabled entry must have ConnectionType and COMPORT, whatever its
                    // connection type.
                    if (config.ConnectionType != null)
                        dutDetails.connectionType = config.ConnectionType.ToUpper();
                    else
                        throw new WPAN_15p4Exception(string.Format("ConnectionType is not defined in config file"));

                    if (config.COMPORT != null)
                        dutDetails.comport = config.COMPORT.ToUpper();
                    else
                        throw new WPAN_15p4Exception(string.Format("COMPORT is not defined in config file"));

                    // The test runs on the uppercased value, so "serial" or "Serial" in the file
                    // also match. A type other than SERIAL or DIAG keeps only the connection type
                    // and the port.
                    if (dutDetails.connectionType == "SERIAL")
                    {
                        // The baud rate comes from a uint attribute and is cast to int. If the
                        // attribute is absent, the deserialized value stays 0.
                        if (myrroot.WPAN15p4Configuration.DUT.DUTConfig != null)
                            dutDetails.baudRate = (int)config.BAUDRATE;
                        else
                            throw new WPAN_15p4Exception(string.Format("BAUDRATE is not defined in config file"));

                        if (config.HANDSHAKE != null)
                            dutDetails.handShakeType = config.HANDSHAKE.ToUpper();
                        else
                            throw new WPAN_15p4Exception(string.Format("HANDSHAKE is not defined in config file"));
                    }
                    else if (dutDetails.connectionType == "DIAG")
                    {
                        if (config.DIAGTargetType != null)
                            dutDetails.diagTargetType = config.DIAGTargetType.ToUpper();
                        else
                            throw new WPAN_15p4Exception(string.Format("DIAGTargetType is not defined in config file"));

                        if (config.DIAGType != null)
                            dutDetails.diagType = config.DIAGType.ToUpper();
                        else
                            throw new WPAN_15p4Exception(string.Format("DIAGType is not defined in config file"));

                        // useQPST is a bool attribute, so if it is absent the value is false and
                        // no exception is raised.
                        dutDetails.useQPST = config.useQPST;
                    }
                    break;
                }
            }
        }
    }
}
