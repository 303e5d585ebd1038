namespace SELSATRO.CYNENIA.ZigBee
{
    /// <summary>
    /// Contains all possible wizard configuration settings.
    /// </summary>
    public class ZigBeeConfigSettings
    {
        /// <summary>
        /// Location of ZigBee NVM file to load.
        /// </summary>
        public string DefaultZigBeeNVMFile;

        /// <summary>
        /// Location of ZigBee PATCH file to load.
        /// </summary>
        public string DefaultZigBeePatchFile;

        /// <summary>
        /// Location of ZigBee Spur Table file to load.
        /// </summary>
        public string DefaultZigBeeSpurTableFile;

        /// <summary>
        /// Whether or not to load a permanent connection of ZigBee during wizard startup.
        /// </summary>
        public bool OpenZigBeeConnectionOnStartup;

        /// <summary>
        /// Whether the NVM file named by DefaultZigBeeNVMFile is to be used; the other file paths
        /// have no matching switch here.
        /// </summary>
        public bool EnableDefaultZigBeeNVM;
    }
}
