/*
 * Holds one process-wide settings object. The first read of ConfigFactory.ConfigManager builds it,
 * seeds it with defaults, and replaces it from an XML file under the local application data folder
 * when that file exists; UpdateConfigFile writes it back on request. The first access constructs a
 * ConfigFactory, and its constructor fills the static ConfigManager that every caller then shares.
 * Load and save failures show a message box rather than throwing.
 */
using System;
using System.IO;
using System.Windows;
using System.Xml.Serialization;

namespace RALNOZA.QRCT.ModuleLib.Constants
{
    public class ConfigFactory
    {
        /// <summary>
        /// Shared by all callers. Every ConfigFactory constructor call replaces it, so a second new
        /// ConfigFactory() discards any unsaved changes held by the previous manager.
        /// </summary>
        private static ConfigManager m_configManager;

        public static ConfigManager ConfigManager {
            get
            {
                // The first-use guard is the factory field, not m_configManager. The constructor
                // sets m_configManager as a side effect of creating the factory.
                if (m_configFactory == null)
                {
                    m_configFactory = new ConfigFactory();
                }
            
            return m_configManager; 
            }
        }
        public ConfigFactory()
        {
            m_configManager = new ConfigManager();
        }
      private static ConfigFactory m_configFactory;
    }

    public class ConfigManager
    {
        /// <summary>
        /// Resolves to %LOCALAPPDATA%\ELBERIA\QRCT\. The trailing backslash is needed because the
        /// file name is appended by plain string concatenation.
        /// </summary>
        private string CONFIG_FILE_DIRECTORY = System.IO.Path.Combine(Environment.GetEnvironmentVariable("LOCALAPPDATA"), @"ELBERIA\QRCT\");
        private string CONFIG_FILE_NAME = @"QRCTConfig.xml";

        public ConfigManager()
        {
            // Defaults are applied to this instance first. If the file loads, the deserialized
            // Config replaces this instance entirely, so values the file omits come from the
            // parameterless constructors XmlSerializer runs, not from LoadDefaults.
            this.Config = new Config();
           this.Config.AppSettings.LoadDefaults();
            if (ConfigFileExists())
                LoadConfigFile();
        }

        private bool ConfigFileExists()
        {
            string configFile = this.CONFIG_FILE_DIRECTORY + this.CONFIG_FILE_NAME;
            if (File.Exists(configFile)) return true; else return false;
        }

        private void LoadConfigFile()
        {
            string m_configFile = this.CONFIG_FILE_DIRECTORY + this.CONFIG_FILE_NAME;
            try
            {
                using (Stream m_reader = File.Open(m_configFile, FileMode.Open))
                {
                    var mg_serializer = new XmlSerializer(typeof(Config));
                    // Config is assigned only after Deserialize returns. A malformed or unreadable
                    // file therefore leaves the defaulted Config in place and only shows the
                    // message below.
                    this.Config = (Config)mg_serializer.Deserialize(m_reader);
                    // A null result falls back to a bare Config whose AppSettings never had
                    // LoadDefaults applied.
                    if (this.Config == null) this.Config = new Config();
                }
            }
            catch
            {
                MessageBox.Show(string.Format("Error while loading {0} \n", m_configFile));
            }
        }

        public void UpdateConfigFile()
        {
            if (!Directory.Exists(CONFIG_FILE_DIRECTORY))
            {
               Directory.CreateDirectory(CONFIG_FILE_DIRECTORY);
            }

            string m_configFile = this.CONFIG_FILE_DIRECTORY + this.CONFIG_FILE_NAME;
            try
            {
                var mg_serializer = new XmlSerializer(typeof(Config));
                // Constructing a StreamWriter on a path creates or truncates the file, so each
                // save rewrites the whole XML.
                using (TextWriter mg_writer = new StreamWriter(m_configFile))
                {
                    mg_serializer.Serialize(mg_writer, this.Config);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error while saving " + m_configFile + "\r\n" + ex.Message);
            }
        }

        [XmlElement]
        public Config Config { get; set; }
    }


    public class Config
    {
        /// <summary>
        /// Every section starts non-null, so callers such as LocalizationHelper can read
        /// Config.UserConfigurationSettings.Language without null checks.
        /// </summary>
        public Config()
        {
            AppSettings = new ApplicationSettings();
            this.PlatformConfigurationSettings = new PlatformConfigurationSettings();
            this.UserConfigurationSettings = new UserConfigurationSettings();
            this.ModuleSettings = new ModuleSettings();
            AppDictionary = new ApplicationDictioanry();
        }

        [XmlElement]
        public ApplicationSettings AppSettings { get; set; }  

        [XmlElement]
        public PlatformConfigurationSettings PlatformConfigurationSettings { get; set; }
        
        [XmlElement]
        public UserConfigurationSettings UserConfigurationSettings { get; set; }
        
        [XmlElement]
        public ModuleSettings ModuleSettings { get; set; }

        [XmlElement]
        public ApplicationDictioanry AppDictionary { get; set; }
    }
}
