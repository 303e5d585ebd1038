/*
 * Reads the app settings to choose where progress messages go, then runs the FD packager with the
 * command-line arguments. Messages go to the console unless a log file path is set and extended
 * logging is on, in which case they are appended to that file with a timestamp. Settings must be
 * read before the package is built, because the derived logExtra flag is passed to its
 * constructor. printString is subscribed to the package's message event before CreateFDFiles runs,
 * so every message the package raises goes through it.
 */
using System;
using System.Collections.Specialized;
using FeatureReconciliationServicePackage;
using System.Configuration;
using System.IO;

namespace FRS_Test_Driver
{
    class FDPackageRunner
    {
        string extendedLogging { get; set; }
        string logfileName { get; set; }
        bool logExtra { get; set; }

        public void printString(string message)
        {
            // A missing log path or disabled extended logging both fall back to the console.
            if (string.IsNullOrEmpty(logfileName) || logExtra==false)
                { Console.WriteLine(message); }
            else
            {
                // The file is opened and closed for each message; AppendText creates it if it does
                // not exist.
                using (StreamWriter w = File.AppendText(logfileName))
                {
                    w.WriteLine("{0}:{1}", DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"), message);
                }
            }
        } 

        static void Main(string[] args)
        {
            FDPackageRunner runner = new FDPackageRunner();

            Console.WriteLine("Configuratiom file app settings");
            
            try
            {
                NameValueCollection appSettings = ConfigurationManager.AppSettings;

                if (appSettings.Count == 0)
                { Console.WriteLine("AppSettings is empty."); }
                else
                {
                    foreach (string key in appSettings.AllKeys)
                    {
                        Console.WriteLine("{0}: {1}", key, appSettings[key]);
                    }

                    runner.extendedLogging = appSettings["extended_logging"];
                    runner.logfileName = appSettings["log_file_location"];

                    // A bare file name such as "run.log" gives an empty directory, so nothing is
                    // created; "logs\run.log" creates "logs".
                    string localDirectory = string.IsNullOrEmpty(runner.logfileName) ? null : Path.GetDirectoryName(runner.logfileName);
                    if (!string.IsNullOrEmpty(localDirectory) && !Directory.Exists(localDirectory))
                        { Directory.CreateDirectory(localDirectory); }
                }
            }
            catch (ConfigurationErrorsException)
            {
                Console.WriteLine("Error reading app settings");
            }

            // Only the exact value "1" turns extended logging on; "true" or a missing key leave it
            // off.
            if (!string.IsNullOrEmpty(runner.extendedLogging) && runner.extendedLogging=="1")
                { runner.logExtra = true; }
            else
                { runner.logExtra = false; }

            Console.WriteLine("Please wait for FD Packager to Complete");

            // pass in the destination folder, the OEM name, and the maximum number of FDs per folder when batching FDs

            if (args.Length == 2)
            {
                // With two arguments the batch maximum defaults to 2000000.
                var package = new FeatureReconciliationPackage(args[0],args[1],2000000,runner.logExtra);
                package.message += new MessageHandler(runner.printString);
                package.CreateFDFiles();
                Console.WriteLine("FD Packager completed its run. Press enter to exit.");
                Console.ReadKey();
            }
            else if (args.Length == 3)
            {
                // Int32.Parse throws on a non-numeric third argument, and nothing here catches it.
                var package = new FeatureReconciliationPackage(args[0], args[1],Int32.Parse(args[2]),runner.logExtra);
                package.message += new MessageHandler(runner.printString);
                package.CreateFDFiles();
                Console.WriteLine("FD Packager completed its run. Press enter to exit.");
                Console.ReadKey();
            }
            else
            {
                Console.WriteLine("Usage: FRS_test_driver.exe <folder_name> <oem_name> Optional:<max_num_FDs_per_batch>");
                Console.ReadKey();
            }
        }
    }
}
