/*
 * Builds the 15.4 component: its logger, packet list, ZigBeeAPI and main worker thread. Outside
 * command line mode it also builds a configurer, packet auto-responder, gooier and scripter.
 * Command line mode registers the specific packet notifier for received packets only. The GUI path
 * registers it for received and sent packets unless in automation mode. ApplicationReady later
 * attaches the auto-responder to the API's receive path.
 */
using System.Windows.Forms;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee
{
	public class ZigBeeBuilder : BuilderBase
	{
        private ZigBeeConfigSettings ZigBeeConfigSettings = new ZigBeeConfigSettings();
        private ZigBeeMainWorkerThread ZigBeeMainWorkerThread;
        private SpecificPacketNotifier specificPacketNotifier = new SpecificPacketNotifier();
        /// <summary>
        /// The gooier and auto-responder get their own packet list, separate from the one passed to
        /// the API.
        /// </summary>
        private PacketListBase packetListForGooier = new Packets.ZigBeePacketList();

        /// <summary>
        /// The DUT name is built from the number, so dutNumber 2 gives "DUT2". The same name and
        /// number pair is passed to the Logger.
        /// </summary>
        public override void BuildCYNENIA(PacketReceiveMode packetReceiveMode, bool deviceEmulationMode= false, int dutNumber = 1, bool commandLineMode = false, bool automationMode = false)
        {
            this.deviceEmulationMode = deviceEmulationMode;
            this.name = "15.4";
            this.dutName = "DUT" + dutNumber;
            this.logger = new Logger(name, dutName);

            // Command line mode is a more simple GUI presentation
            if (commandLineMode)
            {
                packetList = new Packets.ZigBeePacketList();
                this.api = new ZigBeeAPI(packetList, logger, packetReceiveMode, deviceEmulationMode);
                ZigBeeMainWorkerThread = new ZigBeeMainWorkerThread(logger, (ZigBeeAPI)api);
                ((ZigBeeAPI)api).RegisterReceivePacketObserver(specificPacketNotifier);
                workerThreads.Add(ZigBeeMainWorkerThread);
            }
            else
            {
                configurer = new Configurer();
                packetList = new Packets.ZigBeePacketList();
                this.api = new ZigBeeAPI(packetList, logger, packetReceiveMode, deviceEmulationMode);
                ZigBeeMainWorkerThread = new ZigBeeMainWorkerThread(logger, (ZigBeeAPI)api);
                packetAutoResponder = new PacketAutoResponder(api, packetListForGooier);
                gooier = new ZigBeeGooier(this.name, logger, configurer, (ZigBeeAPI)api, packetListForGooier, ZigBeeConfigSettings, ZigBeeMainWorkerThread, deviceEmulationMode, deviceEmulationModeConfigSettings, packetAutoResponder, specificPacketNotifier);
                // In automation mode the notifier is registered for neither direction, though the
                // gooier still holds it.
                if (!automationMode)
                {
                    ((ZigBeeAPI)api).RegisterReceivePacketObserver(specificPacketNotifier);
                    ((ZigBeeAPI)api).RegisterSendPacketObserver(specificPacketNotifier);
                }
                workerThreads.Add(ZigBeeMainWorkerThread);
                scripter = new ZigBeeScripter((ZigBeeAPI)api, (Packets.ZigBeePacketList)packetList);
            }
        }

        public SpecificPacketNotifier SpecificPacketNotifier
        {
            get
            {
                return this.specificPacketNotifier;
            }
        }

        public override void SetDeviceListView(ListView listView)
        {
            // BuildCYNENIA assigns gooier only outside command line mode.
            gooier.SetDeviceListView(listView);
        }

        public override bool DeviceEmulationModeIsSupported()
        {
            return true;
        }

        /// <summary>
        /// The auto-responder is attached only here, so auto responses start once the application
        /// is ready; like the gooier, it is created only on the GUI build path.
        /// </summary>
        public override void ApplicationReady()
        {
            ((ZigBeeGooier)gooier).ApplicationReady();
            api.RegisterReceivePacketObserver(packetAutoResponder);
        }
	}
}
