/*
 * Holds one flag, EnableFullPritaLio, which Load restores from a binary-serialized file in the
 * application folder.
 */
using System;
using System.IO;

namespace RALNOZA.PritaLio.PritaLioInterface
{
    [Serializable]
    public class PritaLioSecurityConfiguration
    {
        public PritaLioSecurityConfiguration()
        { }

        /// <summary>
        /// The path is computed once in the static initializer, so it keeps the value
        /// Constants.ApplicationFolderPath had when the type was first used.
        /// </summary>
        private static string pritalioSecurityConfigPath = Path.Combine(Constants.ApplicationFolderPath, "PritaLioConfig.bin");
        private bool enableFullPritaLio;

        public bool EnableFullPritaLio
        {
            get { return enableFullPritaLio; }
            set
            { enableFullPritaLio = value; }
        }

        /// <summary>
        /// When the file is missing or cannot be read, the result is a new instance with
        /// EnableFullPritaLio set to false.
        /// </summary>
        public static PritaLioSecurityConfiguration Load()
        {
            if (File.Exists(pritalioSecurityConfigPath))
            {
                PritaLioSecurityConfiguration config = CommonFunctions.Deserialize<PritaLioSecurityConfiguration>(pritalioSecurityConfigPath, SerializationTypes.Binary);
                if (config != null)
                {
                    return config;
                }
                return new PritaLioSecurityConfiguration();
            }
            return new PritaLioSecurityConfiguration();
        }       
    }
}
