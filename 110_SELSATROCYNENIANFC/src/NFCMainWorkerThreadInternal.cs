/*
 * Runs NFC device work on its own thread. WriteNVM, PokeValue and PeekValue store their arguments
 * in fields and set an event. Run waits on all registered events, passes each signalled one first
 * to the base handler and then to this class's handler, which sends the work through the shared
 * NFC API. Each handler catches exceptions, logs them and shows an error box, so a failure does
 * not end the loop. InitDeviceHandler runs the configured startup steps in a fixed order:
 * top-level script, firmware patch, reset, then NVM write, stopping at the first failure.
 */
using System;
using System.IO;
using System.Threading;

using SELSATRO.Framework;
using SELSATRO.CYNENIA.NFC.Packets;


namespace SELSATRO.CYNENIA.NFC
{
    public class NFCMainWorkerThreadInternal : NFCMainWorkerThread
    {
        string nvmFilename;

        /// <summary>
        /// These fields are written on the caller's thread and read by the worker when it handles
        /// the event. If PokeValue is called twice before the worker handles it, the event is still
        /// set only once and the handler sends only the second pair.
        /// </summary>
        uint address;
        uint value;
        uint peekAddress;

        ManualResetEvent writeNvmEvent = new ManualResetEvent(false);
        ManualResetEvent pokeValueEvent = new ManualResetEvent(false);
        ManualResetEvent peekValueEvent = new ManualResetEvent(false);

        public NFCMainWorkerThreadInternal(Logger logger, NFCAPI nfcAPI) :
            base(logger, nfcAPI)
        {
            // These are appended after any events the base constructor registers. WaitAny reports
            // the lowest signalled index, so when several are set at once, the NVM write is served
            // before the poke and the poke before the peek.
            eventList.Add(writeNvmEvent);
            eventList.Add(pokeValueEvent);
            eventList.Add(peekValueEvent);
        }

        public void WriteNVM(string filename)
        {
            nvmFilename = filename;
            writeNvmEvent.Set();
        }
        public void PokeValue(uint address, uint value)
        {
            this.address = address;
            this.value = value;
            pokeValueEvent.Set();
        }
        public void PeekValue(uint address)
        {
            this.peekAddress = address;
            peekValueEvent.Set();
        }

        protected override void Run()
        {
            logger.Enqueue(new LogMessage(LogMessageType.INFO, "NFC main thread starting"));

            int eventIndex;
            do
            {
                eventIndex = WaitHandle.WaitAny(eventList.ToArray());
                // Every event goes to both handlers. This class's HandleEvent ignores any event
                // other than its own three.
                base.HandleEvent(eventList[eventIndex]);
                HandleEvent(eventList[eventIndex]);
            } while (eventList[eventIndex] != shutdownThreadEvent);

            logger.Enqueue(new LogMessage(LogMessageType.INFO, "NFC main thread ending"));
        }

        protected override void HandleEvent(ManualResetEvent manualResetEvent)
        {
            // Each event is reset before its handler runs, so a new Set during the handler is
            // kept and handled next.
            if (manualResetEvent == writeNvmEvent)
            {
                writeNvmEvent.Reset();
                WriteNvmHandler(nvmFilename);
            }
            else if (manualResetEvent == pokeValueEvent)
            {
                pokeValueEvent.Reset();
                PokeValueHandler(address, value);
            }
            else if (manualResetEvent == peekValueEvent)
            {
                peekValueEvent.Reset();
                PeekValueHandler(peekAddress);
            }
        }

        protected override void InitDeviceHandler(NFCConfigSettings configSettings)
        {
            // With no startup step enabled, the method returns before logging anything.
            if (!configSettings.RunNFCTopLevelScript && !configSettings.LoadNFCPatchFile && !configSettings.LoadNFCNVMFile)
            {
                return;
            }

            logger.Enqueue(new LogMessage(LogMessageType.INFO, "Device init started"));

            try
            {
                if (configSettings.RunNFCTopLevelScript)
                {
                    logger.Enqueue(new LogMessage(LogMessageType.INFO, "Automatically running NFC top level script"));

                    // The directory keeps a trailing backslash; for example "scripts\top.txt"
                    // gives "scripts\".
                    string directoryName = Path.GetDirectoryName(configSettings.NFCTopLevelScript) + "\\";
                    // A false result stops init here, so the patch, reset and NVM write are all
                    // skipped.
                    if (!combinedScripter.RunScriptSync(configSettings.NFCTopLevelScript, directoryName))
                    {
                        MessageBoxes.ShowErrorBox("Error running NFC top level script");
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, e));
                MessageBoxes.ShowErrorBox("Error running NFC top level script");
                return;
            }

            // Each step has its own try block so the error box names the step that failed, and a
            // failure returns before any later step runs.
            try
            {
                if (configSettings.LoadNFCPatchFile)
                {
                    logger.Enqueue(new LogMessage(LogMessageType.INFO, "Automatically patching NFC firmware"));
                    nfcAPI.PatchFirmware(configSettings.DefaultNFCPatchFile);
                }
            }
            catch (Exception e)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, e));
                MessageBoxes.ShowErrorBox("Error patching NFC firmware");
                return;
            }

            try
            {
                // The reset runs if either a patch or an NVM write is enabled, and only after the
                // patch step has succeeded.
                if (configSettings.LoadNFCPatchFile || configSettings.LoadNFCNVMFile)
                {
                    nfcAPI.ResetAndInit();
                }
            }
            catch (Exception e)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, e));
                MessageBoxes.ShowErrorBox("Error resetting the device");
                return;
            }

            try
            {
                if (configSettings.LoadNFCNVMFile)
                {
                    logger.Enqueue(new LogMessage(LogMessageType.INFO, "Automatically writing NFC NVM"));
                    nfcAPI.WriteNVM(configSettings.DefaultNFCNVMFile);
                }
            }
            catch (Exception e)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, e));
                MessageBoxes.ShowErrorBox("Error writing NFC NVM");
                return;
            }

            // This line is reached only when every enabled step succeeded.
            logger.Enqueue(new LogMessage(LogMessageType.INFO, "Device init finished"));
        }

        /// <summary>
        /// The filename comes from the nvmFilename field as it was when HandleEvent ran.
        /// </summary>
        private void WriteNvmHandler(string filename)
        {
            try
            {
                nfcAPI.WriteNVM(filename);
            }
            catch (Exception e)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, e));
                MessageBoxes.ShowErrorBox("Error writing NFC NVM");
                return;
            }
        }
        private void PokeValueHandler(uint address, uint value)
        {
            try
            {
                MemoryAccessPokeCmd memoryAccessPokeCmd = new MemoryAccessPokeCmd();
                // Each poke writes one 32-bit item at the given start address.
                memoryAccessPokeCmd.UserFields.SetItemSizeAsMemoryAccessItemSizeEnum(MemoryAccessItemSizeEnum.ITEM_SIZE_32_BITS);
                memoryAccessPokeCmd.UserFields.NumberOfItems = 1;
                memoryAccessPokeCmd.UserFields.AddressDelta = 1;
                memoryAccessPokeCmd.UserFields.AccessDelay = 16;
                memoryAccessPokeCmd.UserFields.StartAddress = address;
                // The value is split most significant byte first; for example 0x12345678 becomes
                // 0x12, 0x34, 0x56, 0x78 in DataListOfLists[0][0..3].
                memoryAccessPokeCmd.UserFields.DataListOfLists[0][0] = (value & 0xFF000000) >> 24;
                memoryAccessPokeCmd.UserFields.DataListOfLists[0][1] = (value & 0x00FF0000) >> 16;
                memoryAccessPokeCmd.UserFields.DataListOfLists[0][2] = (value & 0x0000FF00) >> 8;
                memoryAccessPokeCmd.UserFields.DataListOfLists[0][3] = (value & 0x000000FF);
                nfcAPI.Send(memoryAccessPokeCmd);
            }
            catch (Exception e)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, e));
                MessageBoxes.ShowErrorBox("Error poking value");
                return;
            }
        }
        private void PeekValueHandler(uint address)
        {
            try
            {
                // The peek uses the same single 32-bit item layout as the poke but carries no
                // data.
                MemoryAccessPeekCmd memoryAccessPeekCmd = new MemoryAccessPeekCmd();
                memoryAccessPeekCmd.UserFields.SetItemSizeAsMemoryAccessItemSizeEnum(MemoryAccessItemSizeEnum.ITEM_SIZE_32_BITS);
                memoryAccessPeekCmd.UserFields.NumberOfItems = 1;
                memoryAccessPeekCmd.UserFields.AddressDelta = 1;
                memoryAccessPeekCmd.UserFields.AccessDelay = 16;
                memoryAccessPeekCmd.UserFields.StartAddress = address;
                nfcAPI.Send(memoryAccessPeekCmd);
            }
            catch (Exception e)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, e));
                MessageBoxes.ShowErrorBox("Error peeking value");
                return;
            }
        }
    }
}
