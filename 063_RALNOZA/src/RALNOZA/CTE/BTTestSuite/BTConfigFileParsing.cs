/*
 * Reads an XML test configuration file and exposes the device-under-test settings it holds. The
 * constructor deserializes the file into a ConfigureFile object, then copies the interface DLL
 * path, the full class name and the optional name/value items into properties. Any parse or lookup
 * exception leaves the constructor, so no instance exists with half-read settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.CTE.BTTestSuite
{
    public class BTConfigFileParsing
    {
        private StreamReader btConfigFileReader;
        private ConfigureFile configFile;
        string dutInterfaceDll;
        string dutClassName;
        /// <summary>
        /// Stays null when the file has no optional items, so readers must check it before use.
        /// </summary>
        Dictionary<String, String> dutOptionalItems;

        public BTConfigFileParsing(String Filename)
        {
            try
            {
                InitializeConfigFile(Filename);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public String DUTInterfaceDLL
        {
            get
            {
                return dutInterfaceDll;
            }

            set
            {
                dutInterfaceDll = value;
            }
        }

        public String DUTClassName
        {
            get
            {
                return dutClassName;
            }

            set
            {
                dutClassName = value;
            }
        }

        public Dictionary<String, String> DUTOptionalItems
        {
            get
            {
                return dutOptionalItems;
            }

            set
            {
                dutOptionalItems = value;
            }
        }

        private void InitializeConfigFile(string Filename)
        {
            configFile = new ConfigureFile();
            XmlSerializer serializer = new XmlSerializer(typeof(ConfigureFile));

            btConfigFileReader = new StreamReader(Filename);
            // Malformed XML or XML that does not fit ConfigureFile throws
            // InvalidOperationException here.
            configFile = (ConfigureFile)serializer.Deserialize(btConfigFileReader);
            btConfigFileReader.Close();

            // A missing BTConfig or BTDUT element leaves these null and throws
            // NullReferenceException.
            DUTInterfaceDLL = configFile.BTConfig.BTDUT.DUTInterfaceDLL;
            DUTClassName = configFile.BTConfig.BTDUT.DUTFullClassName;

            // An empty item list is treated like an absent one, giving null rather than an empty
            // dictionary.
            if (configFile.BTConfig.BTDUT.OptionalConfigList != null &&
                configFile.BTConfig.BTDUT.OptionalConfigList.Items.Length > 0)
            {
                DUTOptionalItems = new Dictionary<string, string>();

                foreach (OptionalConfigInfo optionalConfigInfo in configFile.BTConfig.BTDUT.OptionalConfigList.Items)
                {
                    // Dictionary.Add throws on a repeated ItemName, so a duplicate name fails the
                    // whole load.
                    DUTOptionalItems.Add(optionalConfigInfo.ItemName, optionalConfigInfo.ItemValue);
                }
            }
            else
            {
                DUTOptionalItems = null;
            }
        }
    }
}
