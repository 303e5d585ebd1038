using SELSATRO.Framework;
using SELSATRO.CYNENIA.FMHCI.Packets;

namespace SELSATRO.CYNENIA.FMHCI
{
    /// <summary>
    /// Assembles the FM HCI plug-in: logger, packet list, API, main worker thread and, outside
    /// command-line mode, the configurer, auto responder, GUI and scripter.
    /// </summary>
    public class FMHCIBuilder : BuilderBase
    {
        private FMHCIMainWorkerThread fmhciMainWorkerThread;

        public override void BuildCYNENIA(PacketReceiveMode packetReceiveMode, bool deviceEmulationMode = false, int dutNumber = 1, bool commandLineMode = false, bool automationMode = false)
        {
            this.deviceEmulationMode = deviceEmulationMode;

            // Build the technology base
            base.name = "FM HCI";
            // dutNumber only labels the logger, so two instances with the same number log under
            // the same name.
            dutName = "DUT" + dutNumber;
            base.logger = new Logger(base.name, dutName);

            // Build the packet list
            this.packetList = new FMHCIPacketList();

            // Build the API
            base.api = new FMHCIAPI(this.packetList, base.logger, packetReceiveMode, deviceEmulationMode);

            // Build the FM HCI main worker thread
            fmhciMainWorkerThread = new FMHCIMainWorkerThread(base.logger, (FMHCIAPI)base.api);

            // In command-line mode the GUI, configurer, auto responder and scripter are never
            // built, so anything that touches them, such as ApplicationReady, expects a
            // non-command-line build.
            if (!commandLineMode)
            {
                // Build the configurer
                configurer = new Configurer();

                // Build the packet auto responder
                packetAutoResponder = new PacketAutoResponder(base.api, this.packetListForGooier);

                // Build the gooier
                base.gooier = new FMHCIGooier(base.name,
                                                base.logger,
                                                configurer,
                                                (FMHCIAPI)base.api,
                                                this.packetListForGooier,
                                                this.fmhciConfigSettings,
                                                fmhciMainWorkerThread,
                                                deviceEmulationMode,
                                                deviceEmulationModeConfigSettings,
                                                packetAutoResponder);

                // Create the scripter
                base.scripter = new FMHCIScripter((FMHCIAPI)base.api, (FMHCIPacketList)this.packetList);
            }

            // Add the worker threads
            base.workerThreads.Add(fmhciMainWorkerThread);
        }   // End of method BuildCYNENIA

        public override bool DeviceEmulationModeIsSupported()
        {
            return true;
        }   // End of method DeviceEmulationModeIsSupported

        /// <summary>
        /// Runs after the GUI is up; casts the gooier and uses the auto responder, both of which
        /// exist only when BuildCYNENIA ran outside command-line mode.
        /// </summary>
        public override void ApplicationReady()
        {
            ((FMHCIGooier)base.gooier).ApplicationReady();
            // The auto responder only sees received packets from this point, so nothing is
            // answered automatically before the application is ready.
            base.api.RegisterReceivePacketObserver(base.packetAutoResponder);
        }   // End of method ApplicationReady

        private FMHCIConfigSettings fmhciConfigSettings = new FMHCIConfigSettings();
        /// <summary>
        /// A separate packet list from the one given to the API, used by the GUI and the auto
        /// responder.
        /// </summary>
        private PacketListBase packetListForGooier = new FMHCIPacketList();
    }   // End of class FMHCIBuilder
}   // End of namespace SELSATRO.CYNENIA.FMHCI
