/*
 * Persists application settings to an XML file under the data path and restores them. Apart from
 * the version number, every property forwards to static fields of PritaLioGlobalInformation. Load
 * therefore applies the saved values globally as the deserializer calls each setter. Save writes
 * whatever the global settings hold at that moment, whichever instance is passed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace RALNOZA.PritaLio.PritaLioInterface
{
    /// <summary>
    /// Saved as XML. Apart from the version, each property reads and writes PritaLioGlobalInformation,
    /// so loading a config also sets the global settings.
    /// </summary>
    [Serializable]
    public class PritaLioConfig
    {
        public PritaLioConfig()
        { }

        private static string pritalioConfigPath =
            Path.Combine(Constants.PritaLioDataPath, "PritaLio30Config.config");

        /// <summary>
        /// Version stamped onto any loaded config older than it; a file saved with version 1 comes
        /// back from Load with version 2.
        /// </summary>
        private static int currentPritaLioVersion = 2;
        /// <summary>
        /// Unlike the other settings this is an instance field, so each config object carries its
        /// own version; new instances start at 1.
        /// </summary>
        private int configVersion = 1;
        [DefaultValue(1)]
        public int PritaLioConfigVersion
        {
            get { return configVersion; }
            set { configVersion = value; }
        }

        public string ServerName
        {
            get { return PritaLioGlobalInformation.ServerName; }
            set { PritaLioGlobalInformation.ServerName = value; }
        }

        public string DatabaseName
        {
            get { return PritaLioGlobalInformation.DatabaseName; }
            set { PritaLioGlobalInformation.DatabaseName = value; }
        }

        public string ServerDescription
        {
            get { return PritaLioGlobalInformation.ServerDescription; }
            set { PritaLioGlobalInformation.ServerDescription = value; }
        }

        public string DatabaseDescription
        {
            get { return PritaLioGlobalInformation.DatabaseDescription; }
            set { PritaLioGlobalInformation.DatabaseDescription = value; }
        }

        public HashSet<string> LoopConditions
        {
            get { return PritaLioGlobalInformation.DefaultLoopConditions; }
            set { PritaLioGlobalInformation.DefaultLoopConditions = value; }
        }

        public int PritaLioTempFolderCleanupDays
        {
            get { return PritaLioGlobalInformation.PritaLioTempFolderCleanupDays; }
            set { PritaLioGlobalInformation.PritaLioTempFolderCleanupDays = value; }
        }

        public static void Save(PritaLioConfig pritaLioConfig)
        {
            CommonFunctions.Serialize(pritalioConfigPath, pritaLioConfig, SerializationTypes.Xml);
        }

        public static PritaLioConfig Load()
        {
            // A missing file and a null result from deserialization both give a fresh instance,
            // which leaves the global settings as they already are and keeps version 1.
            if (File.Exists(pritalioConfigPath))
            {
                PritaLioConfig config = CommonFunctions.Deserialize<PritaLioConfig>(pritalioConfigPath, SerializationTypes.Xml);
                if (config != null)
                {
                    if (config.configVersion < currentPritaLioVersion)
                    {
                        config.configVersion = currentPritaLioVersion;
                    }
                    return config;
                }
                return new PritaLioConfig();
            }
            return new PritaLioConfig();
        }
    }
}
