using System;
using System.IO;
using System.Xml.Serialization;

namespace RenroNix.UI
{
    #region

    /// <summary>

    /// This class contains data for all common parameters that are used

    /// in various parts of the code

    /// </summary>

    public class CommonData
    {        
        #region Frequency Value declaration
        //Frequency related varaibles

        public static double[] dbFreqGsmTx = new double[12] { 824, 836.8, 849, 880, 896.4, 915, 1710, 1747.4, 1785, 1850, 1880, 1910 };
        /// <summary>
        /// Each Rx entry pairs with the Tx entry at the same index; both arrays must keep the same
        /// length and order.
        /// </summary>
        public static double[] dbFreqGsmRx = new double[12] { 869, 881.8, 894, 925, 941.4, 960, 1805, 1842.4, 1880, 1930, 1960, 1990 };
        /// <summary>
        /// Entries run in groups of three (low, mid, high) per band, as in the GSM and CDMA tables.
        /// </summary>
        public static double[] dbFreqWcdmaTx = new double[15] { 1922.4, 1950, 1977.61, 1852.4, 1878.6, 1907.6, 1712.5, 1732.4, 1752.6, 826.4, 836.6, 846.6, 882.4, 897.4, 912.6 };
        public static double[] dbFreqWcdmaRx = new double[15] { 2112.4, 2140, 2167.61, 1932.4, 1958.6, 1987.6, 2112.5, 2132.4, 2152.6, 871.4, 881.6, 891.6, 927.4, 942.4, 957.6 };
        public static double[] dbFreqCdmaTx = new double[12] { 820, 836.6, 849, 1850, 1878, 1910, 1920, 1948, 1980, 1709.95, 1732.5, 1755 };
        public static double[] dbFreqCdmaRx = new double[12] { 865, 881.6, 894, 1930, 1958, 1990, 2110, 2138, 2170, 2109.95, 2132.5, 2155 };
        #endregion
    }
    #endregion

    #region ConfigData

    /// <summary>

    /// ConfigData class handles saving and loading configuration as well as any

    /// other variables that are to be saved and loaded.

    /// </summary>

    [Serializable()]

    public class ConfigData
    {

        #region Constants

        /// <summary>

        /// File name for the configuration file

        /// </summary>

        public const string CONFIG_FILENAME = "GoNoGOPlugIn.config";

        /// <summary>

        /// Directory name for the configuration file

        /// </summary>

        public static string CONFIG_DIRECTORY =  RALNOZA.QTMInterface.GlobalInformation.RunTimeConfig.configDirectory;
                 

        #endregion

        #region Internal Variables

        private LanguageDetails.Language currLanguage;

        #endregion

        #region Properties

        /// <summary>

        /// Property for storing/retrieving LanguageDetails.Language value as selected

        /// by user.

        /// </summary>

        public LanguageDetails.Language LanguageUsed
        {
            set { currLanguage = value; }
            get { return currLanguage; }
        }

        #endregion

        #region Load and Save Configuration



        /// <summary>

        /// This function loads configuration from file from the file in a given location

        /// </summary>

        /// <returns>ConfigData( complete configuration)</returns>

        public static ConfigData LoadConfig()
        {
            FileStream fs = null;

            ConfigData defaultConfig = new ConfigData();

            try
            {

                // The config lives in CONFIG_DIRECTORY under the executable's folder; Path.Combine
                // discards the executable folder if CONFIG_DIRECTORY is rooted.
                string filePath = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), Path.Combine(CONFIG_DIRECTORY,CONFIG_FILENAME));

                if (System.IO.File.Exists(filePath))
                {
                    // XmlSerializer writes and reads public read-write members only, so
                    // LanguageUsed is what persists, not currLanguage.
                    XmlSerializer serializer = new XmlSerializer(typeof(ConfigData));



                    // FileShare.ReadWrite lets the file be opened while another handle holds it
                    // for writing.
                    fs = new FileStream(filePath, System.IO.FileMode.Open,

                    System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);

                    if (fs != null)
                    {
                        defaultConfig = (ConfigData)serializer.Deserialize(fs);

                        fs.Close();
                    }
                }


            }

            catch
            {

            }
            finally
            {
                // Closes the stream if Deserialize threw before the close inside the try; closing
                // an already closed FileStream a second time is harmless.
                if (fs != null)
                {
                    fs.Close();
                }
            }
            // Any failure (missing file, unreadable file, malformed XML) returns a fresh
            // ConfigData, so callers always get a non-null object with default language.
            return defaultConfig;
        }

        /// <summary>

        /// This function saves the given configuration as an XML in a file.

        /// </summary>

        public static void SaveConfiguration(ConfigData currentConfig)

        {
            TextWriter textWriter = null;
            try
            {
                //I take this so that even if there are excpetions, the file gets closed properly.                    

                string filePath = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), Path.Combine(CONFIG_DIRECTORY, CONFIG_FILENAME));

                XmlSerializer serializer = new XmlSerializer(typeof(ConfigData));                
                // StreamWriter creates or overwrites the file but does not create
                // CONFIG_DIRECTORY; a missing directory throws and the save is silently skipped.
                textWriter = new StreamWriter(filePath);
                serializer.Serialize(textWriter, currentConfig);
                if (textWriter != null)
                {
                    textWriter.Close();
                    // Cleared so the finally block does not close the writer a second time.
                    textWriter = null;
                }

            }

            catch
            {

            }
            finally
            {
                // Reached with a live writer only when Serialize threw, so the partly written file
                // still gets released.
                if (textWriter != null)
                {
                    textWriter.Close();
                }

            }

        }
        #endregion

    }

    #endregion

}
