/*
 * Assembles the NFC component for the framework. BuildCYNENIA creates a logger, a packet list, an
 * API and a main worker thread that shares that API. Outside command-line mode it also creates a
 * configurer, a gooier and a scripter, all wired to the same API, config settings and worker
 * thread. SetCombinedScripter and ApplicationReady forward to the gooier, so they need
 * BuildCYNENIA to have run outside command-line mode first.
 */
using System;

using SELSATRO.Framework;
using SELSATRO.CYNENIA.NFC.Packets;


namespace SELSATRO.CYNENIA.NFC
{
    public class NFCBuilder : BuilderBase
    {
        /// <summary>
        /// One settings object is created with the builder and handed to both the gooier and the
        /// scripter.
        /// </summary>
        private NFCConfigSettings nfcConfigSettings = new NFCConfigSettings();
        /// <summary>
        /// A packet list separate from the packetList built in BuildCYNENIA; only the gooier
        /// receives it.
        /// </summary>
        private PacketListBase packetListForGooier = new NFCPacketList();
        private NFCMainWorkerThreadInternal nfcMainWorkerThreadInternal;

        public override void BuildCYNENIA(PacketReceiveMode packetReceiveMode, bool deviceEmulationMode = false, int dutNumber = 1, bool commandLineMode = false, bool automationMode = false)
        {
            // Emulation is rejected before any field is set, so a failed build leaves the builder
            // untouched.
            if (deviceEmulationMode)
            {
                throw new Exception("Device emulation mode not supported");
            }

            name = "NFC";
            // The DUT number only labels the logger; for example dutNumber 2 gives "DUT2".
            dutName = "DUT" + dutNumber;
            logger = new Logger(name, dutName);

            if (commandLineMode)
            {
                packetList = new NFCPacketList();
                api = new NFCAPI(packetList, logger, packetReceiveMode);

                // Command-line mode creates only the API and worker thread; configurer, gooier and
                // scripter are not created here.
                nfcMainWorkerThreadInternal = new NFCMainWorkerThreadInternal(logger, (NFCAPI)api);
                workerThreads.Add(nfcMainWorkerThreadInternal);
            }
            else
            {
                configurer = new Configurer();
                packetList = new NFCPacketList();
                api = new NFCAPI(packetList, logger, packetReceiveMode);

                nfcMainWorkerThreadInternal = new NFCMainWorkerThreadInternal(logger, (NFCAPI)api);

                // The gooier gets the worker thread itself so it can queue NVM writes, pokes and
                // peeks on it.
                gooier = new NFCGooierInternal(name, logger, configurer, (NFCAPI)api, packetListForGooier, nfcConfigSettings, nfcMainWorkerThreadInternal);
                scripter = new NFCScripterInternal((NFCAPI)api, (NFCPacketList)packetList, logger, nfcConfigSettings);
                workerThreads.Add(nfcMainWorkerThreadInternal);
            }
        }

        public override void SetCombinedScripter(CombinedScripter combinedScripter)
        {
            ((NFCGooier)gooier).SetCombinedScripter(combinedScripter);
        }

        public override void ApplicationReady()
        {
            ((NFCGooier)gooier).ApplicationReady();
        }
    }
}
