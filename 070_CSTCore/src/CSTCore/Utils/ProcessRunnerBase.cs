/*
 * Declares the operations shared by local and remote process runners: starting an interactive
 * process, sending it commands, running a process to completion, reading or waiting on its output,
 * ending it and checking whether it runs. Concrete subclasses supply those members. The base owns
 * two notifiers that hold the observers registered for standard output and standard error lines,
 * and its finalizer drops every observer from both.
 */
using System;

namespace CSTCore.Utils
{
	/// <summary>
	/// A base abstract class for executing processes.  Allows for easier interchangability of code between local and remote
	/// processes (e.g. adb shell commands to ADB devices).
	/// </summary>
	public abstract class ProcessRunnerBase
	{
		public abstract void KillAllProcessesByName(string processName);

        public abstract bool IsProcessRunningByName(string processName);

		public abstract ProcessOutput StartInteractiveProcess(string filename, string arguments = "", string workingDirectory = "", int outputWaitTimeMs = 100, string endPattern = "", int requiredEndPatternOccurrence = 1);

        public abstract ProcessOutput SendInteractiveCommand(string command, int outputWaitTimeMs, string endPattern = "", int requiredEndPatternOccurrence = 1);

		public abstract ProcessOutput RunProcessToCompletion(string filename, string arguments = "", int timeoutMs = int.MaxValue, string workingDirectory = "");

		public abstract ProcessOutput GetInteractiveOutput();

        public abstract bool WaitForPatternOnInteractiveOutput(string waitPattern, int timeoutMs);

		public abstract void EndInteractiveProcess();

        public abstract void SetOutputCollectionState(bool enabled, bool clearCurrentOutput = false);

		public abstract void ClearCurrentOutput();

		public abstract bool IsRunning();

		/// <summary>
		/// Compares fullPath with each ';'-separated PATH entry as exact, case-sensitive text, so a
		/// trailing separator or a difference in case gives false.
		/// </summary>
		public static bool PathExistsOnSystemPath(string fullPath)
		{
                foreach (string systemPath in System.Environment.GetEnvironmentVariable("PATH").Split(';'))
                {
                    if (fullPath == systemPath)
                    {
                        return true;
                    }
		        }
			return false;
		}

        public void RegisterStandardOutputObserver(IObserver<string> observer)
        {
            this.standardOutputNotifier.RegisterObserver(observer);
        }

        public void UnregisterStandardOutputObserver(IObserver<string> observer)
        {
            this.standardOutputNotifier.UnregisterObserver(observer);
        }

        public void UnregisterAllStandardOutputObservers()
        {
            this.standardOutputNotifier.UnregisterAllObservers();
        }

        public void RegisterStandardErrorObserver(IObserver<string> observer)
        {
            this.standardErrorNotifier.RegisterObserver(observer);
        }

        public void UnregisterStandardErrorObserver(IObserver<string> observer)
        {
            this.standardErrorNotifier.UnregisterObserver(observer);
        }

        public void UnregisterAllStandardErrorObservers()
        {
            this.standardErrorNotifier.UnregisterAllObservers();
        }

        /// <summary>
        /// Unregisters all observers on both notifiers when the runner is finalized.
        /// </summary>
        ~ProcessRunnerBase()
        {
            this.UnregisterAllStandardOutputObservers();
            this.UnregisterAllStandardErrorObservers();
        }

        /// <summary>
        /// Protected so that subclasses can reach the notifiers that hold the registered observers.
        /// </summary>
        protected GenericValueTypeNotifier<string> standardOutputNotifier =
            new GenericValueTypeNotifier<string>();
        protected GenericValueTypeNotifier<string> standardErrorNotifier =
            new GenericValueTypeNotifier<string>();
	} // ProcessRunnerBase
} // CSTCore.Utils
