namespace SELSATRO.CYNENIA.FMHCI
{
    /// <summary>
    /// Configuration settings file.
    /// </summary>
    public class FMHCIConfigSettings
    {
        /// <summary>
        /// Default FMHCI NVM file to use when
        /// downloading the NVM.
        /// </summary>
        public string DefaultFMHCINVMFile;

        /// <summary>
        /// Default FMHCI patch file to use
        /// when downloading a patch.
        /// </summary>
        public string DefaultFMHCIPatchFile;

        /// <summary>
        /// Default spur table to use.
        /// </summary>
        public string DefaultFMHCISpurTableFile;

        /// <summary>
        /// Whether to automatically open the connection
        /// when the program starts.
        /// </summary>
        public bool OpenFMHCIConnectionOnStartup;
    }
}
