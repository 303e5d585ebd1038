/*
 * Runs a background loop that performs FM HCI NVM writes, firmware patches and spur-table loads
 * one at a time, off the caller's thread. Each public request method stores a filename in a field
 * and signals a matching event. Run waits on those events plus the shutdown event, resets the one
 * that fired, and passes the stored filename to a handler that calls the FMHCIAPI. Handlers catch
 * every exception, so one failed job leaves the loop running.
 */
using System;
using System.Threading;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI
{
	public class FMHCIMainWorkerThread : WorkerThreadBase
	{
		private FMHCIAPI fmhciAPI;
		/// <summary>
		/// Each job pairs an event with a filename field; a second request made before the loop
		/// handles the first overwrites the filename, so only the latest one runs.
		/// </summary>
		private ManualResetEvent writeNvmEvent = new ManualResetEvent(false);
		private string nvmFilename;
		private ManualResetEvent patchFirmwareEvent = new ManualResetEvent(false);
		private string patchFilename;
		private ManualResetEvent loadSpurTableEvent = new ManualResetEvent(false);
		private string spurTableFilename;

		public FMHCIMainWorkerThread(Logger logger, FMHCIAPI fmhciAPI) :
			base(logger)
		{
			this.fmhciAPI = fmhciAPI;
		}

		public void WriteNvm(string filename)
		{
			this.nvmFilename = filename;
			this.writeNvmEvent.Set();
		}

		public void PatchFirmware(string filename)
		{
			this.patchFilename = filename;
			this.patchFirmwareEvent.Set();
		}

		public void LoadSpurTable(string filename)
		{
			this.spurTableFilename = filename;
			this.loadSpurTableEvent.Set();
		}

		protected override void Run()
		{
			this.logger.Enqueue(new LogMessage(LogMessageType.Debug, "FM HCI main thread starting"));

			// WaitAny returns the lowest signalled index, so this order sets priority: NVM writes
			// come first and shutdown last, so jobs already requested when shutdown is signalled
			// still run before the loop exits.
			WaitHandle[] waitHandles = new WaitHandle[]
			{
				this.writeNvmEvent,
				this.patchFirmwareEvent,
				this.loadSpurTableEvent,
				this.shutdownThreadEvent
			};

			while(true)
			{
				int waitHandleId = WaitHandle.WaitAny(waitHandles);

				if(waitHandles[waitHandleId] == this.writeNvmEvent)
				{
					// Reset comes before the handler, so a request for the same job made while it
					// runs is kept and executed next.
					this.writeNvmEvent.Reset();
					this.WriteNvmHandler(this.nvmFilename);
				}
				else if(waitHandles[waitHandleId] == this.patchFirmwareEvent)
				{
					this.patchFirmwareEvent.Reset();
					this.PatchFirmwareHandler(this.patchFilename);
				}
				else if(waitHandles[waitHandleId] == this.loadSpurTableEvent)
				{
					this.loadSpurTableEvent.Reset();
					this.LoadSpurTableHandler(this.spurTableFilename);
				}
				else if(waitHandles[waitHandleId] == this.shutdownThreadEvent)
				{
					break;
				}
			}

			this.logger.Enqueue(new LogMessage(LogMessageType.Debug, "FM HCI main thread ending"));
		}

		private void WriteNvmHandler(string filename)
		{
			try
			{
				this.fmhciAPI.WriteNVM(filename);
			}
			catch(Exception exception)
			{
				// Errors are logged and shown to the user instead of rethrown, because an
				// exception escaping here would end Run and stop all further requests.
				this.logger.Enqueue(new LogMessage(LogMessageType.Error, exception));
				MessageBoxes.ShowErrorBox("Error writing FM HCI NVM");
			}
		}

		private void PatchFirmwareHandler(string filename)
		{
			try
			{
				this.fmhciAPI.PatchFirmware(filename);
			}
			catch(Exception exception)
			{
				this.logger.Enqueue(new LogMessage(LogMessageType.Error, exception));
				MessageBoxes.ShowErrorBox("Error patching FM HCI firmware");
			}
		}

		private void LoadSpurTableHandler(string filename)
		{
			try
			{
				this.fmhciAPI.LoadSpurTable(filename);
			}
			catch(Exception exception)
			{
				this.logger.Enqueue(new LogMessage(LogMessageType.Error, exception));
				MessageBoxes.ShowErrorBox("Error loading FM HCI spur table");
			}
		}
	}
}
