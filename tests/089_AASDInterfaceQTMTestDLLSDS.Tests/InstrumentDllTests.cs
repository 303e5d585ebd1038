using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RALNOZA.QTMDotNetKernel;
using Xunit;

// The ResourceManager is one per process: its configuration and drivers are shared by every test.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace InstrumentTestDlls.Tests
{
    /// <summary>
    /// Each instrument test DLL loaded by file into QTM's .NET kernel, its steps run in the order a
    /// test tree runs them (configuration file, resource, then the instrument's own steps), on the
    /// TILib drivers talking to the stand-in VISA instruments.
    /// </summary>
    public class InstrumentDllTests : IDisposable
    {
        private static readonly string Folder = CreateFolder();
        private readonly string config = Path.Combine(Folder, Guid.NewGuid().ToString("N") + ".xml");
        private DotNetKernel kernel;
        private string prefix;

        private static string CreateFolder()
        {
            // The ResourceManager lower-cases driver paths, so the drivers go to a folder under lower-case names.
            string folder = Path.Combine(Path.GetTempPath(), "qtmdll" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => Directory.Delete(folder, true);
            foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "0*.dll"))
                File.Copy(dll, Path.Combine(folder, Path.GetFileName(dll).ToLowerInvariant()));
            return folder;
        }

        public void Dispose()
        {
            File.Delete(config);
        }

        private void Load(string dll, string className, string instrument)
        {
            File.WriteAllText(config, "<?xml version=\"1.0\"?><root><InstrumentConfList DriverPathName=\"" + Folder
                + "\" InterfacePathName=\"" + Folder + "\"><Instruments>" + instrument + "</Instruments></InstrumentConfList></root>");
            kernel = new DotNetKernel();
            string tests = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll), ref tests, false, ref hide));
            prefix = className + ".";
            Assert.Contains(prefix + "SetResourceForAll", tests.Split(','));
            Assert.Equal(DotNetKernel.iPassed, Run("SetConfigFilename", out _, "ConfigFileName", config));
            Assert.Equal(DotNetKernel.iPassed, Run("SetResourceForAll", out _, "resourceName", "INSTR"));
        }

        private string resource;

        private string Visa32(string model, string driver)
        {
            resource = "GPIB0::" + Guid.NewGuid().ToString("N") + "::INSTR";
            return "<Instrument><ResourceIDList><Item>INSTR</Item></ResourceIDList><Model>" + model + "</Model><DriverDLL>" + driver + "</DriverDLL>"
                + "<HardwareInterface><InterfaceDLL>085_ralnoza.dll</InterfaceDLL><PartialClassName>Visa32</PartialClassName>"
                + "<Visa32><Resource>" + resource + "</Resource></Visa32></HardwareInterface></Instrument>";
        }

        private static string Facade(string id, string model, string driver, string serial)
        {
            return "<Instrument><ResourceIDList><Item>" + id + "</Item></ResourceIDList><Model>" + model + "</Model><DriverDLL>" + driver + "</DriverDLL>"
                + "<HardwareInterface><InterfaceDLL>085_ralnoza.dll</InterfaceDLL><PartialClassName>SWFacade</PartialClassName><SWFacade><ConfigInfo /></SWFacade></HardwareInterface>"
                + "<OptionalConfigInfoList><InfoItem Name=\"SerialNumber\" Value=\"" + serial + "\" /></OptionalConfigInfoList></Instrument>";
        }

        /// <summary>Runs one step with the given name/value pairs; gives the kernel's result and the step's outputs.</summary>
        private int Run(string step, out Dictionary<string, string> outputs, params string[] nameValues)
        {
            object parameters = null;
            Assert.True(kernel.GetAllParamInfo(prefix + step, ref parameters));
            object[,] p = (object[,])parameters;
            for (int n = 0; n < nameValues.Length; n += 2)
                for (int i = 0; i < p.GetLength(1); i++)
                    if ((string)p[0, i] == nameValues[n])
                        p[3, i] = nameValues[n + 1];
            object results = null;
            int result = kernel.RunTest(prefix + step, ref parameters, ref results);
            object[,] r = (object[,])results ?? new object[4, 0];
            outputs = new Dictionary<string, string>();
            for (int i = 0; i < r.GetLength(1); i++)
                outputs[(string)r[0, i]] = Convert.ToString(r[3, i]);
            return result;
        }

        private Dictionary<string, string> Passes(string step, params string[] nameValues)
        {
            Dictionary<string, string> outputs;
            Assert.Equal(DotNetKernel.iPassed, Run(step, out outputs, nameValues));
            return outputs;
        }

        [Fact]
        public void AttenuatorSwitchDriverDllSetsAndReadsABankLevel()
        {
            Load("089_AASDInterfaceQTMTestDLLSDS.dll", "AASDInterfaceQTMTestDLL_SDS.AASDInterfaceQTMTestDLL_SDS",
                Visa32("Agilent11713C", "080_ralnozatilibagilentattenuatorswi.dll"));
            Passes("IAgilentAttenuatorSwitchDriverDevice_GenericWriteString", "stringToWrite", "*ESR 0\n");
            Passes("IAgilentAttenuatorSwitchDriver_AttenuatorConfigureType", "attenuatorLocation", "X2", "attenuatorType", "AG8496G");
            Passes("IAgilentAttenuatorSwitchDriver_AttenuatorSetLevelDB", "attenuatorLocation", "X2", "attenuationValueDB", "30");

            Assert.Equal("30", Passes("IAgilentAttenuatorSwitchDriver_AttenuatorGetLevelDB", "attenuatorLocation", "X2")["outputValue"]);
        }

        [Fact]
        public void AttenuatorSwitchDriverDllClosesAPathAndReadsItAndTheTtlStateBack()
        {
            Load("089_AASDInterfaceQTMTestDLLSDS.dll", "AASDInterfaceQTMTestDLL_SDS.AASDInterfaceQTMTestDLL_SDS",
                Visa32("Agilent11713C", "080_ralnozatilibagilentattenuatorswi.dll"));
            Passes("IAgilentAttenuatorSwitchDriverDevice_GenericWriteString", "stringToWrite", "*IDN Agilent Technologies,11713C,1234,1.0\n");
            Passes("IAgilentAttenuatorSwitchDriver_SwitchClosePath", "channel", "102");
            Passes("IAgilentAttenuatorSwitchDriver_SwitchSetTtlState", "bank", "B", "state", "True");

            Assert.Equal("True", Passes("IAgilentAttenuatorSwitchDriver_SwitchIsPathClosed", "channel", "102")["outputValue"]);
            Assert.Equal("False", Passes("IAgilentAttenuatorSwitchDriver_SwitchIsPathOpen", "channel", "102")["outputValue"]);
            Assert.Equal("True", Passes("IAgilentAttenuatorSwitchDriver_SwitchIsPathOpen", "channel", "101")["outputValue"]);
            Assert.Equal("True", Passes("IAgilentAttenuatorSwitchDriver_SwitchGetTtlState", "bank", "B")["outputValue"]);
        }

        [Fact]
        public void AttenuatorDllSetsAndReadsTheAttenuation()
        {
            Load("090_AttenuatorInterfaceQTMTestDLLSDS.dll", "AttenuatorInterfaceQTMTestDLL_SDS.AttenuatorInterfaceQTMTestDLL_SDS",
                Visa32("WEINSCHEL_4205A", "081_ralnozatilibattenuator.dll"));
            Passes("IAttenuatorInterface_SetAttenuation", "attenuation", "12.5", "channel", "1");

            RALNOZA.VISA.Visa32 visa = new RALNOZA.VISA.Visa32 { Resource = resource };
            visa.WriteString("ATTN?\n");
            Assert.Equal("12.5", visa.ReadString().TrimEnd());
            visa.Close();
        }

        [Fact]
        public void MultimeterDllReadsTheVoltageInTheRangeSet()
        {
            Load("091_DMMInterfaceQTMTestDLLDRABETRO.dll", "DMMInterfaceQTMTestDLL_DRABETRO.DMMInterfaceQTMTestDLL_DRABETRO",
                Visa32("Agilent34401A", "083_digitalmultimeter.dll"));
            Passes("IDigitalMultiMeterDevice_GenericWriteString", "stringToWrite", "*ESR 0\n");
            Passes("IDigitalMultiMeterDevice_GenericWriteString", "stringToWrite", "READ +1.25E+00\n");
            Passes("IDigitalMultiMeter_SetDCVoltageRangeManual", "rangeVolts", "10");

            Assert.Equal("1.25", Passes("IDigitalMultiMeter_GetDCVoltageVolts")["outputValue"]);
        }

        [Fact]
        public void RfSwitchDllSetsASwitchAndRefusesOneOutsideTheMatrix()
        {
            Load("092_RFSWInterfaceQTMTestDLLSDS.dll", "RFSWInterfaceQTMTestDLL_SDS.RFSWInterfaceQTMTestDLL_SDS",
                Facade("INSTR", "RenvaTiaUsb8SpdtA18", "094_ralnoza.dll", Guid.NewGuid().ToString("N")));
            Passes("IRFSwitch_ConnectToSwitch");
            Passes("IRFSwitch_SetSwitchPosition", "switchIndex", "3", "switchPosition", "2");

            Assert.Equal("2", Passes("IRFSwitch_GetSwitchPosition", "switchIndex", "3")["outputValue"]);
            Dictionary<string, string> outputs;
            Assert.Equal(DotNetKernel.iFailed, Run("IRFSwitch_SetSwitchPosition", out outputs, "switchIndex", "9", "switchPosition", "1"));
            Assert.NotEqual("", outputs["errorMessage"]);
        }

        [Fact]
        public void WcnSwitchBoxDllRoutesAWlanChain()
        {
            string serial = Guid.NewGuid().ToString("N");
            Load("093_WCNRFSWBoxInterfaceQTMTestDLLSDS.dll", "WCNRFSWBoxInterfaceQTMTestDLL_SDS.WCNRFSWBoxInterfaceQTMTestDLL_SDS",
                Facade("INSTR", "WCNSWBox_FX10", "098_ralnozatilibwcnrfswitchbox.dll", serial) + Facade("SW8", "RenvaTiaUsb8SpdtA18", "094_ralnoza.dll", serial));
            Passes("IWCNRFSwitchBox_ConnectToSwitch");
            Passes("IWCNRFSwitchBox_SetWLANPath", "wlanChainMask", "Chain_2", "diversityAntenna", "B", "wlanPort", "TX");

            var matrix = (RALNOZA.TILib.RFSwitch.IRFSwitch)RALNOZA.TILib.ResourceManager.ResourceManager.GetAnInstrument("SW8", this);
            matrix.ConnectToSwitch();
            Assert.Equal(new[] { 1, 2, 1, 1, 2, 1, 1, 1 }, Enumerable.Range(1, 8).Select(matrix.GetSwitchPosition));
        }

        [Fact]
        public void AStepBeforeItsResourceFailsWithAMessage()
        {
            kernel = new DotNetKernel();
            string tests = "";
            bool hide = false;
            kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "090_AttenuatorInterfaceQTMTestDLLSDS.dll"), ref tests, false, ref hide);
            prefix = "AttenuatorInterfaceQTMTestDLL_SDS.AttenuatorInterfaceQTMTestDLL_SDS.";
            Dictionary<string, string> outputs;

            Assert.Equal(DotNetKernel.iFailed, Run("IAttenuatorInterface_GetDeviceName", out outputs));
            Assert.Contains("was SetResource", outputs["errorMessage"], StringComparison.OrdinalIgnoreCase);
        }
    }
}
