/*
 * Plain data holder for NFC settings: a top-level script path, default NVM and patch file paths,
 * and four startup flags.
 */
namespace SELSATRO.CYNENIA.NFC
{
    public class NFCConfigSettings
    {
        public string NFCTopLevelScript;

        public string DefaultNFCNVMFile;
        public string DefaultNFCPatchFile;

        public bool OpenNFCConnectionOnStartup;

        public bool RunNFCTopLevelScript;
        public bool LoadNFCPatchFile;
        public bool LoadNFCNVMFile;
    }
}
