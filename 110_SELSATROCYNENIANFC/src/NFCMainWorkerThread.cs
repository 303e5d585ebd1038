/*
 * Runs NFC device work on a background thread. Callers on other threads store an argument and set
 * one of two manual reset events. The Run loop waits on those and on the shutdown event, then
 * dispatches to a handler. Device init optionally runs a top-level script and then patches
 * firmware from the configured file, while a patch request patches from the given file. Errors are
 * logged and shown in a message box, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC
{
	public class NFCMainWorkerThread : WorkerThreadBase
	{
		protected NFCAPI						nfcAPI;
		protected CombinedScripter	combinedScripter;

		//members
		private NFCConfigSettings nfcConfigSettings;
		private string patchFilename;

		//manual reset events
		private ManualResetEvent initDeviceEvent = new ManualResetEvent(false);
		private ManualResetEvent patchFirmwareEvent = new ManualResetEvent(false);

		/// <summary>
		/// Shutdown is added first, and WaitAny reports the lowest index when several events are
		/// signalled, so a pending shutdown is taken before queued work.
		/// </summary>
		protected List<ManualResetEvent> eventList = new List<ManualResetEvent>();

		public NFCMainWorkerThread(Logger logger, NFCAPI nfcAPI)
			: base(logger)
		{
			this.nfcAPI = nfcAPI;
			this.eventList.Add(shutdownThreadEvent);
			this.eventList.Add(initDeviceEvent);
			this.eventList.Add(patchFirmwareEvent);
		}

		public void SetCombinedScripter(CombinedScripter combinedScripter)
		{
			this.combinedScripter = combinedScripter;
		}

		//events
		public void InitDevice(NFCConfigSettings nfcConfigSettings)
		{
			// The argument is stored before Set so the worker sees it when it wakes; a second call
			// before the event is handled overwrites it, and only one init runs.
			this.nfcConfigSettings = nfcConfigSettings;
			initDeviceEvent.Set();
		}

		public void PatchFirmware(string filename)
		{
			this.patchFilename = filename;
			// As with InitDevice, a second request before handling replaces the filename, so only
			// the latest file is patched, once.
			patchFirmwareEvent.Set();
		}

		protected override void Run()
		{
			logger.Enqueue(new LogMessage(LogMessageType.INFO, "NFC main thread starting"));

			while (true)
			{
				int eventNum = WaitHandle.WaitAny(this.eventList.ToArray());

				// The shutdown event also passes through HandleEvent; this class ignores it there,
				// but an override can act on it.
				HandleEvent(this.eventList[eventNum]);

				if (this.eventList[eventNum] == this.shutdownThreadEvent)
				{
					break;
				}
			}
			logger.Enqueue(new LogMessage(LogMessageType.INFO, "NFC main thread ending"));
		}

		protected virtual void HandleEvent(ManualResetEvent manualResetEvent)
		{
			if (manualResetEvent == this.initDeviceEvent)
			{
				// A manual reset event stays signalled until Reset, so without it WaitAny would
				// return this event again at once. It is reset before the handler, so a request
				// made while the handler runs is kept and handled next.
				this.initDeviceEvent.Reset();
				this.InitDeviceHandler(nfcConfigSettings);
			}
			else if (manualResetEvent == this.patchFirmwareEvent)
			{
				this.patchFirmwareEvent.Reset();
				this.PatchFirmwareHandler(this.patchFilename);
			}
		}
		
		//event handlers
		protected virtual void InitDeviceHandler(NFCConfigSettings configSettings)
		{
			// With neither option enabled there is nothing to do, and no log line is written.
			if ((configSettings.RunNFCTopLevelScript == false) &&
					(configSettings.LoadNFCPatchFile == false))
			{
				return;
			}

			// Run the top level script
			try
			{
				if (configSettings.RunNFCTopLevelScript == true)
				{
					logger.Enqueue(new LogMessage(LogMessageType.INFO, "Automatically running NFC top level script"));
					// The script's folder with a trailing backslash, e.g. scripts\top.txt gives
					// scripts\.
					string topLevelDir = System.IO.Path.GetDirectoryName(configSettings.NFCTopLevelScript) + "\\";
					this.combinedScripter.RunScriptSync(configSettings.NFCTopLevelScript, topLevelDir);
				}
			}
			catch (Exception ex)
			{
				logger.Enqueue(new LogMessage(LogMessageType.ERROR, ex));
				MessageBoxes.ShowErrorBox("Error running NFC top level script");
				// A script failure returns before patching, so the patch runs only after a
				// successful script or when the script is disabled.
				return;
			}

			// Patch FW
			try
			{
				if (configSettings.LoadNFCPatchFile == true)
				{
					logger.Enqueue(new LogMessage(LogMessageType.INFO, "Automatically patching NFC firmware"));
					this.nfcAPI.PatchFirmware(configSettings.DefaultNFCPatchFile);
				}
			}
			catch (Exception ex)
			{
				logger.Enqueue(new LogMessage(LogMessageType.ERROR, ex));
				MessageBoxes.ShowErrorBox("Error patching NFC firmware");
				return;
			}

			logger.Enqueue(new LogMessage(LogMessageType.INFO, "Device init finished"));
		}

		protected void PatchFirmwareHandler(string filename)
		{
			try
			{
				// Failures are handled on this thread and the loop keeps running for later
				// requests.
				this.nfcAPI.PatchFirmware(filename);
			}
			catch (Exception ex)
			{
				logger.Enqueue(new LogMessage(LogMessageType.ERROR, ex));
				MessageBoxes.ShowErrorBox("Error patching NFC firmware");
			}
		}
	}
}
