/*
 * Builds the BT component's objects for one device under test: a packet list, an API and a main
 * worker thread, plus a configurer, auto-responder, scripter and gooier outside command-line mode.
 * These components share one btConfigSettings and one specificPacketNotifier. BuildCYNENIA must
 * run before ApplicationReady, SetDeviceListView or SetCombinedScripter, because those methods
 * call into the gooier and auto-responder that it creates.
 */
namespace SELSATRO.CYNENIA.BT
{
    public class BTBuilder : SELSATRO.Framework.BuilderBase
    {
        public SELSATRO.Framework.SpecificPacketNotifier SpecificPacketNotifier
        {
            get { return specificPacketNotifier; }
        }
        
        public override void BuildCYNENIA(SELSATRO.Framework.PacketReceiveMode packetReceiveMode, bool deviceEmulationMode = false, int dutNumber = 1,
        bool commandLineMode = false, bool automationMode = false)
        {
            this.deviceEmulationMode = deviceEmulationMode;

            name = "BT";
            // dutNumber defaults to 1, so a call that omits it tags the logger with "DUT1".
            dutName = "DUT" + dutNumber;
            logger = new SELSATRO.Framework.Logger(name, dutName);

            // Command-line mode stops once the worker thread is registered. It creates no
            // configurer, gooier, scripter or auto-responder, and it does not register
            // specificPacketNotifier as a receive observer.
            if (commandLineMode)
            {
                packetList = new SELSATRO.CYNENIA.BT.Packets.BTPacketList();
                api = new BTAPI(packetList, logger, packetReceiveMode, btConfigSettings);
                // The cast to BTAPI holds because api was just assigned a BTAPI instance.
                btMainWorkerThread = new BTMainWorkerThread(logger, (BTAPI)api, specificPacketNotifier);
                workerThreads.Add(btMainWorkerThread);
                return;
            }

            configurer = new SELSATRO.Framework.Configurer();

            packetList = new SELSATRO.CYNENIA.BT.Packets.BTPacketList();
            api = new BTAPI(packetList, logger, packetReceiveMode, btConfigSettings);
            btMainWorkerThread = new BTMainWorkerThread(logger, (BTAPI)api, specificPacketNotifier);

            // The auto-responder and gooier use packetListForGooier, a second BTPacketList
            // separate from packetList, which the api and scripter use.
            packetAutoResponder = new SELSATRO.Framework.PacketAutoResponder(api, packetListForGooier);
            scripter = new BTScripter((BTAPI)api, (SELSATRO.CYNENIA.BT.Packets.BTPacketList)packetList);

            gooier = new BTGooier(name, logger, configurer, (BTAPI)api, packetListForGooier, btConfigSettings, btMainWorkerThread, 
            deviceEmulationMode, deviceEmulationModeConfigSettings, packetAutoResponder, specificPacketNotifier, (BTScripter)scripter);

            // In automation mode the notifier is not attached to the api, so it receives no
            // packets through this build.
            if (!automationMode)
            {
                api.RegisterReceivePacketObserver(specificPacketNotifier);
            }

            workerThreads.Add(btMainWorkerThread);
        }

        public override bool DeviceEmulationModeIsSupported()
        {
            return true;
        }

        /// <summary>
        /// The auto-responder only observes received packets from this point, never during
        /// BuildCYNENIA.
        /// </summary>
        public override void ApplicationReady()
        {
            ((BTGooier)gooier).ApplicationReady();
            api.RegisterReceivePacketObserver(packetAutoResponder);
        }

        public override void SetDeviceListView(System.Windows.Forms.ListView listView)
        {
            gooier.SetDeviceListView(listView);
        }

        public override void SetCombinedScripter(SELSATRO.Framework.CombinedScripter combinedScripter)
        {
            ((BTGooier)gooier).SetCombinedScripter(combinedScripter);
        }

        /// <summary>
        /// Field initialisers run before BuildCYNENIA, so these objects exist and are shared by every
        /// component it creates.
        /// </summary>
        private BTConfigSettings btConfigSettings = new BTConfigSettings();
        private BTMainWorkerThread btMainWorkerThread;
        private SELSATRO.Framework.PacketListBase packetListForGooier = new SELSATRO.CYNENIA.BT.Packets.BTPacketList();
        /// <summary>
        /// The SpecificPacketNotifier property returns this field, so callers get the same instance
        /// that was given to the worker thread and gooier.
        /// </summary>
        private SELSATRO.Framework.SpecificPacketNotifier specificPacketNotifier = new SELSATRO.Framework.SpecificPacketNotifier();
    }
}
