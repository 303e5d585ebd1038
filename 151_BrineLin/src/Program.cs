/*
 * Runs a console sequence that provisions a device through a Sequencer.Sequencer object, using
 * values from the application's AppSettings. Main prints every setting, starts an overall
 * stopwatch, then calls do_provision, which makes six sequencer calls in a fixed order and returns
 * false at the first call that reports failure, after printing that call's error text. Each call
 * is timed on the shared lap stopwatch, which lapStart restarts and lapPrint reads. lap2 spans the
 * whole run and is printed as the total after PASSED or FAILED.
 */
using System;
using System.Diagnostics;
using System.Linq;


namespace BrineLin
{
    class Program
    {
        /// <summary>
        /// Per-step stopwatch, replaced by each lapStart call, so it only ever measures the most
        /// recent step; lapPrint needs a prior lapStart or lap is still null.
        /// </summary>
        static Stopwatch lap;
        /// <summary>
        /// Whole-run stopwatch, started once in Main before do_provision and read by lapPrint2 at
        /// the end.
        /// </summary>
        static Stopwatch lap2;

        /// <summary>
        /// Dumps every AppSettings key and value so the run log shows the configuration used.
        /// </summary>
        private static void ReadAllSettings()
        {
            System.Console.WriteLine("Configuratiom file app settings");
            try
            {
                var appSettings = System.Configuration.ConfigurationManager.AppSettings;

                if (appSettings.Count == 0)
                {
                    System.Console.WriteLine("AppSettings is empty.");
                }
                else
                {
                    foreach (var key in appSettings.AllKeys)
                    {
                        System.Console.WriteLine("{0}: {1}", key, appSettings[key]);
                    }
                }
            }
            catch (System.Configuration.ConfigurationErrorsException)
            {
                System.Console.WriteLine("Error reading app settings");
            }

        }

        private static void lapStart()
        {
            lap = new Stopwatch();
            lap.Start();
        }
        private static void lapStart2()
        {
            lap2 = new Stopwatch();
            lap2.Start();
        }
        /// <summary>
        /// Shows only the Seconds and Milliseconds components in hundredths, for example an elapsed
        /// 2.345 s gives Seconds 2 and 345 / 10 = 34, printed as "02.34s".
        /// </summary>
        private static void _lapPrint(TimeSpan ts, string prepend)
        {
            string elapsedTime = String.Format("{0:00}.{1:00}s",
                ts.Seconds,
                ts.Milliseconds / 10);
            System.Console.WriteLine($"{prepend} runTime {elapsedTime}");
        }                        
        /// <summary>
        /// Stops lap before reading Elapsed, so the printed time excludes the console output that
        /// follows.
        /// </summary>
        private static void lapPrint(string prepend)
        {
            lap.Stop();
            _lapPrint(lap.Elapsed, prepend);
        }
        private static void lapPrint2(string prepend)
        {
            lap2.Stop();
            _lapPrint(lap2.Elapsed, prepend);
        }

        /// <summary>
        /// Returns true only when every step succeeds; a failing step prints its Error_Str and
        /// returns at once, so later steps never run on a device left in a partial state.
        /// </summary>
        static bool do_provision()
        {
            string Error_Str = "";     // easir to return error info in an argument passed-by-reference, the one method which returns a bool, needs to use return arg for itself
            string Readback_FM_Value;  // Region, CPU Architecture on FE310 chip
            int Lifecycle_bits;        // '2'(LIFECYCLE_BIT_DEVICE_IS_PROVISIONED) set when the chip is provisioned
            bool result;
            // ---

            // get all the configuration from the App.config file
            System.Collections.Specialized.NameValueCollection config = System.Configuration.ConfigurationManager.AppSettings;
            // A key missing from AppSettings comes back as null from the NameValueCollection
            // indexer and is passed on unchanged.
            string cfg_FMAC_name = config["FMAC_name"];
            string cfg_FD_location = config["FD_location"];
            string cfg_usb_port_number = config["usb_port_number"];

            string cfg_qsahara_location = config["qsahara_location"];

            string cfg_fm_programmer_name = config["fm_programmer_name"];
            string cfg_fm_programmer_location = config["fm_programmer_location"];

            string cfg_fh_loader_location = config["fh_loader_location"];
            string cfg_fh_loader_args = config["fh_loader_args"];

            string cfg_sequencer_log_file = config["sequencer_log_file"];

            string cfg_skipHwTest = config["skipHwTest"];
            // ---


            // instantiate the sequencer object
            Sequencer.Sequencer MySeq = new Sequencer.Sequencer();

            // configure the sequencer
            System.Console.WriteLine("SetDeviceConfiguration");
            lapStart();
            // Must run first: it hands the sequencer the port, tool locations, loader arguments,
            // log file and skipHwTest flag that the later calls rely on.
            result = MySeq.SetDeviceConfiguration(
                cfg_usb_port_number, 
                cfg_qsahara_location,
                cfg_fm_programmer_name, 
                cfg_fm_programmer_location,
                cfg_fh_loader_location,
                cfg_fh_loader_args,
                cfg_sequencer_log_file,                
                cfg_skipHwTest,
                out Error_Str);
            lapPrint("SetDeviceConfiguration");
            if (!result)
            {
                System.Console.WriteLine("FAILED during SetDeviceConfiguration(), error info;");
                System.Console.WriteLine(Error_Str);
                return false;
            }

            // program the Flash of the FE310, to insert the FM_PROGRAMMER.bin (FM_BOOTSTRAP.bin will by inserted before that automatically)
            System.Console.WriteLine("Load_FM_Programmer");
            lapStart();
            // The programmer must be loaded before any FM_ call, since those calls use it to work
            // on the chip.
            result = MySeq.Load_FM_Programmer(out Error_Str);
            lapPrint("Load_FM_Programmer");
            if (!result)
            {
                System.Console.WriteLine("FAILED during Load_FM_Programmer(), error info;");
                System.Console.WriteLine(Error_Str);
                return false;
            }


            // Execution halts here until a key is pressed, giving the operator a chance to act
            // before FeatureManagement runs.
            System.Console.WriteLine("Press ENTER to execute FeatureManagement module");
            System.Console.ReadKey();


            // utilise the FM_PROGRAMMER.bin to perform the provisioning
            System.Console.WriteLine("FM_Exec_FeatureMangement {0} {1}", cfg_FMAC_name, cfg_FD_location);
            lapStart();
            result = MySeq.FM_Exec_FeatureMangement(cfg_FMAC_name, cfg_FD_location, out Error_Str);
            lapPrint("FM_Exec_FeatureMangement");
            if (!result)
            {
                System.Console.WriteLine("FAILED during FM_Exec_FeatureMangement(), error info;");
                System.Console.WriteLine(Error_Str);
                return false;
            }
            System.Console.WriteLine("PASS: FM_Exec_FeatureMangement");


            // get the written flash content and confirm its what we want
            System.Console.WriteLine("FM_Read_Device_Info");
            string serial = null;
            lapStart();
            // serial is an out argument, so its null initial value is always overwritten by the
            // call.
            result = MySeq.FM_Read_Device_Info(out serial, out Error_Str);
            lapPrint("FM_Read_Device_Info");
            if (!result)
            {
                System.Console.WriteLine("FAILED during FM_Read_Serial_Number(), error info;");
                System.Console.WriteLine(Error_Str);
                return false;
            }
            System.Console.WriteLine("Chip Serial Number: " + serial);

            System.Console.WriteLine("FM_Region_Value_Read");
            // FM Value is the Region and CPU bit on the FE310, with Region = 'U' or 'J', CPU = '_' or 'A'
            lapStart();
            // Readback_FM_Value is only assigned through this out argument, which is why it can be
            // declared without an initial value.
            result = MySeq.FM_Region_Value_Read(out Readback_FM_Value, out Error_Str);
            lapPrint("FM_Region_Value_Read");
            if (!result)
            {
                System.Console.WriteLine("FAILed during FM_Region_Value_Read(), error info;");
                System.Console.WriteLine(Error_Str);
                return false;
            }
            System.Console.WriteLine("FM Value: " + Readback_FM_Value);

            System.Console.WriteLine("FM_Is_Device_Provisioned");
            lapStart();
            // The result here is printed as the provisioned state, and an unprovisioned chip
            // makes do_provision return false.
            result = MySeq.FM_Is_Device_Provisioned(out Lifecycle_bits, out Error_Str);
            lapPrint("FM_Is_Device_Provisioned");
            System.Console.WriteLine("Is Provisioned: " + result);
            // Lifecycle_bits is printed before the failure check, so the bits are shown even when
            // the device is reported as not provisioned.
            System.Console.WriteLine("Lifecycle Bits: " + Lifecycle_bits);
            if (!result)
            {
                System.Console.WriteLine("FAILED during FM_Is_Device_Provisioned(), error info;");
                System.Console.WriteLine(Error_Str);
                return false;
            }

            return true;
        }


        static void Main(string[] args)
        {

            // Prints the settings before any timing starts, so that output is not counted in the
            // DUT total.
            ReadAllSettings();

            // lap2 starts after the settings dump and before do_provision, so the total covers the
            // whole sequence, including the operator pause.
            lapStart2();
            if (do_provision())
            {
                System.Console.WriteLine("PASSED");
            }
            else
            {
                System.Console.WriteLine("FAILED");
            }
            
            String totalTime = "DUT total";
            // Printed whether provisioning passed or failed.
            lapPrint2(totalTime);

            // Waits for a key so the console output stays visible before the process exits.
            System.Console.ReadKey();
        }
    }
}
