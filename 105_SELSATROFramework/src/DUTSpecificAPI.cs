/*
 * Passes DUT-level sleep mode and snoop logging settings on to each CommonAPI in the supplied API
 * list, and also drives its own ProtocolCommon. StartUp runs the inherited Startup, installs
 * protocolCommon as the bottom protocol, and only then registers the receive observer on it.
 * Shutdown runs the base shutdown before unregistering that observer. Snoop file names get a
 * per-technology suffix taken from each API's type name, so each technology writes its own file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SELSATRO.Framework
{
    public class DUTSpecificAPI : CommonAPI
    {
        /// <summary>
        /// APIs that receive the settings; entries that are not CommonAPI are skipped by every loop
        /// below.
        /// </summary>
        private List<APIBase> apiList;

        public DUTSpecificAPI(PacketListBase packetList, Logger logger, PacketReceiveMode packetReceiveMode, List<APIBase> apiList)
            : base(packetList, logger, packetReceiveMode)
        {

            this.protocolCommon = new ProtocolCommon();
            this.apiList = apiList;
            this.connectionSpecificInfo = new ConnectionSpecificProtocolInfo();
        }

        protected override void SetupReceiveDataObservation()
        {
            this.protocolCommon.RegisterReceiveDataObserverPostProcessing(this.receiveDataObserver);
        }

        protected override void ShutdownReceiveDataObservation()
        {
            this.protocolCommon.UnregisterReceiveDataObserverPostProcessing(this.receiveDataObserver);
        }

        public void StartUp()
        {
            Startup();

            ChangeBottomProtocol(protocolCommon, true);

            SetupReceiveDataObservation();
        }

        public void Shutdown()
        {
            base.Shutdown();

            ShutdownReceiveDataObservation();
        }

        public override void SetSleepMode(ConnectionSpecificProtocolInfo.SleepModeState sleepMode)
        {
            // A new instance replaces the previous one, so any values set earlier on it are reset
            // to their defaults before the sleep mode is set.
            connectionSpecificInfo = new ConnectionSpecificProtocolInfo();
            this.connectionSpecificInfo.SleepMode = sleepMode;
            this.protocolCommon.SetSleepMode(sleepMode);            
            foreach (APIBase api in this.apiList)
            {
                if (api is CommonAPI)
                {
                    (api as CommonAPI).SetSleepMode(sleepMode);
                }
            }
        }

        public bool SaveSnooploginfile(string fileName)
        {
            // Becomes true if at least one API saves its log, even when others fail.
            bool flag = false;
            string technology = "";
            foreach (APIBase api in this.apiList)
            {
                if (api is CommonAPI)
                {
                    // The third dot-separated segment of the full type name: for a type A.B.C.D
                    // this is "C". For "logs\run.log" the file becomes "logs\run_C.log".
                    technology = api.GetType().ToString().Split('.')[2];
                    string fileName1 = Path.Combine(Path.GetDirectoryName(fileName),
                        Path.GetFileNameWithoutExtension(fileName) + "_" + technology +
                        Path.GetExtension(fileName));
                    if ((api as CommonAPI).SaveBTSnoopLogs(fileName1))
                    { flag = true; }
                }
            }
            return flag;
        }
        public void ClearSnoopLog()
        {
            foreach (APIBase api in this.apiList)
            { 
                if (api is CommonAPI)
                {
                    (api as CommonAPI).ClearBTSnoopLogs();
                }
            }

        }
        /// <summary>
        /// An empty filename is passed through without a suffix, which is how the GUI disables
        /// logging.
        /// </summary>
        public void SetSnoopLogMode(bool enabled, string filename = "")
        {
            string filename1;
            foreach (APIBase api in this.apiList)
            {
                if (api is CommonAPI)
                {
                    filename1 = filename;
                    if (!String.IsNullOrEmpty(filename))
                    {
                        string technology;
                        technology = api.GetType().ToString().Split('.')[2];
                        filename1 = Path.Combine(Path.GetDirectoryName(filename),
                            Path.GetFileNameWithoutExtension(filename) + "_" + technology +
                            Path.GetExtension(filename));
                    }
                    (api as CommonAPI).EnableBTSnoopLogging(enabled, filename1);
                }
            }

        }
        public void SetSnoopLiveLogMode(bool enable, string BTSnoopLiveImportDllFileName, string BTSnoopLiveImportIniFileName)
        {
            // The DUT's own live log is switched first, and then every CommonAPI gets the same
            // setting and file names.
            if (enable)
                this.snoopLiveLog.EnableBTLiveLogging(BTSnoopLiveImportDllFileName, BTSnoopLiveImportIniFileName);
            else
                this.snoopLiveLog.DisableBTLiveLogging();

            foreach (APIBase api in this.apiList)
            {
                if (api is CommonAPI)
                {
                    (api as CommonAPI).EnableBTSnoopLiveLogging(enable, BTSnoopLiveImportDllFileName, BTSnoopLiveImportIniFileName);
                }
            }
        }

    }
}
