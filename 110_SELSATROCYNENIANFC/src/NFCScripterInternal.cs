/*
 * Adds an NVM download command, under both the NFC and Nfc spellings, to the script commands
 * inherited from NFCScripter. The handler uses the script's force flag and the LoadNFCNVMFile
 * setting to decide whether to write. It takes the file name from the script or from
 * DefaultNFCNVMFile, logs each choice, and passes the name to NFCAPI.WriteNVM.
 */
namespace SELSATRO.CYNENIA.NFC
{
    #region << Dependencies >>

    using System;

    using SELSATRO.Framework;
    using SELSATRO.CYNENIA.NFC.Packets;

    #endregion << Dependencies >>

    public class NFCScripterInternal
        :
        NFCScripter
    {
        #region  << Fields >>

        private NFCConfigSettings nfcConfigSettings;

        #endregion <<Fields>>

        public NFCScripterInternal(
            NFCAPI nfcAPI,
            NFCPacketList nfcPacketList,
            Logger logger,
            NFCConfigSettings nfcConfigSettings)
            :
            base(nfcAPI,
            nfcPacketList,
            logger)
        {
            // The base constructor has already registered the inherited commands by the time this
            // line runs.
            this.nfcConfigSettings = nfcConfigSettings;

            this.jallanorCommandMap.Add("WriteNFCNVMFile", WriteNFCNVMFile_Handler);
            this.jallanorCommandMap.Add("WriteNfcNVMFile", WriteNFCNVMFile_Handler);
        }

        /// <summary>
        /// Takes a force flag and an optional file name. Unlike the base handlers, it does not
        /// check that the connection is open.
        /// </summary>
        private JallanorResult WriteNFCNVMFile_Handler(string[] args)
        {
            // Process the command line arguments
            if ((args.Length < 2) || (args.Length > 3))
            {
                JallanorWrapper.SetResult(string.Format("Wrong # of arguments.  Usage: {0} ?forceWrite? ?filenameOverride? or {0} ?forceWrite?", args[0]));

                return JallanorResult.JALLANOR_ERROR;
            }

            string filename = "";

            // Only the exact text 1 forces the write. Any other value, such as true or 0, falls
            // back to the LoadNFCNVMFile setting.
            if (args[1] == "1")
            {
                this.logger.Enqueue(new LogMessage(LogMessageType.MESSAGE, "Forcing NFC NVM download regardless of application setting"));
            }
            else if (this.nfcConfigSettings.LoadNFCNVMFile == true)
            {
                this.logger.Enqueue(new LogMessage(LogMessageType.MESSAGE, "Doing NFC NVM download because of application setting"));
            }
            else
            {
                this.logger.Enqueue(new LogMessage(LogMessageType.MESSAGE, "Not doing NFC NVM download because of application setting"));
                
                // A skipped download counts as success, and the Jallanor result is left as it was.
                return JallanorResult.JALLANOR_OK;
            }

            // With two arguments the configured default file is used; a third argument replaces it
            // with a name supplied by the script.
            if (args.Length == 2)
            {
                filename = this.nfcConfigSettings.DefaultNFCNVMFile;

                this.logger.Enqueue(new LogMessage(LogMessageType.MESSAGE, "Using filename specified by application"));
            }
            else if (args.Length == 3)
            {
                filename = args[2];

                this.logger.Enqueue(new LogMessage(LogMessageType.MESSAGE, "Using filename passed by script"));
            }

            try
            {
                // On success the Jallanor result is not cleared, unlike the other handlers.
                this.nfcAPI.WriteNVM(filename);
            }
            catch (Exception ex)
            {
                // Any exception from WriteNVM, including one caused by a missing or unreadable
                // file, is returned to the script as its source and message.
                JallanorWrapper.SetResult(string.Format("Caught exception writing NVM file.\r\nSource: {0}\r\nMessage: {1}",
                    ex.Source,
                    ex.Message));

                return JallanorResult.JALLANOR_ERROR;
            }

            return JallanorResult.JALLANOR_OK;
        }
    }
}
