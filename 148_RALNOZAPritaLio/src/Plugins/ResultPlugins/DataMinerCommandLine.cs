// Written for the build: the class that runs the DataMiner for the run-report plug-in is in no part.
using System;
using System.Diagnostics;
using RALNOZA.PritaLio.Utilities;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins
{
    /// <summary>
    /// Runs the DataMiner program (CommonMethods.GetDataMinerExecutablePath) with the arguments the
    /// configuration makes, and hands each line it writes to OnDataMinerOutput.
    /// </summary>
    public class DataMinerCommandLine
    {
        public delegate void DataMinerOutputHandler(object sender, string outputMessage);

        public event DataMinerOutputHandler OnDataMinerOutput;

        public DataMinerCommandLineConfiguration CommandLineConfigurationInfo { get; set; }

        /// <summary>Runs the DataMiner to its end; the exit code, or -1 when no DataMiner is found.</summary>
        public int Run()
        {
            string dataMiner = CommonMethods.GetDataMinerExecutablePath();
            if (dataMiner == null)
            {
                Output("DataMiner not found");
                return -1;
            }
            ProcessStartInfo start = new ProcessStartInfo(dataMiner, CommandLineConfigurationInfo.CommandLineArguments())
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process process = new Process { StartInfo = start })
            {
                process.OutputDataReceived += (sender, e) => { if (e.Data != null) Output(e.Data); };
                process.ErrorDataReceived += (sender, e) => { if (e.Data != null) Output(e.Data); };
                process.Start();
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        private void Output(string message)
        {
            if (OnDataMinerOutput != null)
            {
                OnDataMinerOutput(this, message);
            }
        }
    }
}
