using System;
using System.IO;
using System.Linq;
using System.Reflection;
using RALNOZA.TILib.ResourceManager;

// The ResourceManager is one per process: its configuration and drivers are shared by every test.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RALNOZATILib.Tests
{
    /// <summary>
    /// A bench for the ResourceManager: the driver assemblies and the interface assembly copied to a
    /// folder (lower-case, as the manager lower-cases driver paths), and a configuration file that
    /// names one instrument on a VISA resource of the stand-in Visa32 library.
    /// </summary>
    internal static class Bench
    {
        public static readonly string Folder = CreateFolder();

        private static string CreateFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "tilib" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => Directory.Delete(folder, true);
            foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "0*.dll"))
            {
                File.Copy(dll, Path.Combine(folder, Path.GetFileName(dll).ToLowerInvariant()));
            }
            return folder;
        }

        /// <summary>A resource string of its own, so each test talks to a fresh stand-in instrument.</summary>
        public static string NewResource()
        {
            return "GPIB0::" + Guid.NewGuid().ToString("N") + "::INSTR";
        }

        /// <summary>The Instrument element of one instrument on the Visa32 interface.</summary>
        public static string Visa32Instrument(string ids, string model, string driverDll, string resource, string extra = "")
        {
            return "<Instrument>"
                + "<ResourceIDList>" + string.Concat(ids.Split(',').Select(id => "<Item>" + id + "</Item>")) + "</ResourceIDList>"
                + "<Model>" + model + "</Model><DriverDLL>" + driverDll + "</DriverDLL>"
                + "<HardwareInterface><InterfaceDLL>085_ralnoza.dll</InterfaceDLL><PartialClassName>Visa32</PartialClassName>"
                + "<Visa32><Resource>" + resource + "</Resource></Visa32></HardwareInterface>" + extra + "</Instrument>";
        }

        /// <summary>The Instrument element of one instrument on a GPIB board of the stand-in NI-488.2 assembly.</summary>
        public static string GpibInstrument(string id, string model, string driverDll)
        {
            Environment.SetEnvironmentVariable("NIGPIB_FILENAME_OVERRIDE",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NationalInstruments.NI4882.dll"));
            return "<Instrument><ResourceIDList><Item>" + id + "</Item></ResourceIDList><Model>" + model + "</Model>"
                + "<DriverDLL>" + driverDll + "</DriverDLL><HardwareInterface><InterfaceDLL>085_ralnoza.dll</InterfaceDLL>"
                + "<PartialClassName>NIGPIB</PartialClassName><GPIB><BoardID>" + new Random().Next(100, 1000000) + "</BoardID>"
                + "<PrimAddress>5</PrimAddress><ScndAddress>0</ScndAddress></GPIB></HardwareInterface></Instrument>";
        }

        /// <summary>The Instrument element of one instrument behind the software facade (no bus).</summary>
        public static string FacadeInstrument(string id, string model, string driverDll, string extra)
        {
            return "<Instrument><ResourceIDList><Item>" + id + "</Item></ResourceIDList>"
                + "<Model>" + model + "</Model><DriverDLL>" + driverDll + "</DriverDLL>"
                + "<HardwareInterface><InterfaceDLL>085_ralnoza.dll</InterfaceDLL><PartialClassName>SWFacade</PartialClassName>"
                + "<SWFacade><ConfigInfo /></SWFacade></HardwareInterface>" + extra + "</Instrument>";
        }

        /// <summary>Writes the configuration and hands it to the ResourceManager.</summary>
        public static void Load(string instruments, string sectionAttributes = "")
        {
            string file = Path.Combine(Folder, Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<?xml version=\"1.0\"?><root><InstrumentConfList DriverPathName=\"" + Folder
                + "\" InterfacePathName=\"" + Folder + "\"><Instruments" + sectionAttributes + ">" + instruments
                + "</Instruments></InstrumentConfList></root>");
            ResourceManager.ConfigFileName = file;
        }
    }
}
