using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.QMCCInterfaceLib.PhoneConnection;
using RALNOZA.QRCT.QMCCInterfaceLib.Targets;
using RALNOZA.QRCT.UI.Controls;
using RALNOZA.QRCT.UI.Windows;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// The WPF shell's start (App -> MainWindow), below the views: Mono runs no WPF, so the module
    /// folder the start loads is read as metadata, and the settings' log filter runs on its own.
    /// </summary>
    public class ShellTests
    {
        static ShellTests()
        {
            string appData = Path.Combine(Path.GetTempPath(), "qrct-shell-tests");
            Directory.CreateDirectory(appData);
            Environment.SetEnvironmentVariable("LOCALAPPDATA", appData);
        }

        /// <summary>
        /// ModuleController (124) loads every DLL of "Modules" beside QRCT.exe and creates each type
        /// that implements IModule: each built technology module is there with its module class.
        /// </summary>
        [Fact]
        public void StartFindsEveryTechnologyModuleInTheModulesFolder()
        {
            string exeFolder = Path.GetDirectoryName(typeof(QMSLLogFilterViewModel).Assembly.Location);
            string modules = Path.GetFullPath(Path.Combine(exeFolder, "../../../../../123_QRCT/bin/Debug/net48/Modules"));

            var found = Directory.GetFiles(modules, "*.dll").ToDictionary(Path.GetFileNameWithoutExtension, ModuleClasses);

            Assert.Equal(new[] { "ModuleANT", "ModuleBluetooth", "ModuleCellular", "ModuleFM", "ModuleFPrint", "ModuleGNSS", "ModuleMMI", "ModuleTuner", "ModuleWLAN", "ModuleWiGig", "ModuleZigBee15p4" },
                         found.Keys.OrderBy(name => name, StringComparer.Ordinal));
            Assert.All(found, module => Assert.Single(module.Value));
            Assert.Equal("WLAN", found["ModuleWLAN"].Single());
        }

        /// <summary>
        /// RFConfigController (124) loads every DLL of "RFConfig" beside QRCT.exe and takes each type
        /// that implements one of its engine interfaces: QSEQ's configuration and test-record engines
        /// (126, 128) are there.
        /// </summary>
        [Fact]
        public void StartFindsTheQseqEnginesInTheRFConfigFolder()
        {
            string exeFolder = Path.GetDirectoryName(typeof(QMSLLogFilterViewModel).Assembly.Location);
            string rfConfig = Path.GetFullPath(Path.Combine(exeFolder, "../../../../../123_QRCT/bin/Debug/net48/RFConfig"));

            var engines = Directory.GetFiles(rfConfig, "*.dll").SelectMany(dll => ClassesImplementing(dll, "RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig.IQSEQConfigEngine")
                                                                        .Concat(ClassesImplementing(dll, "RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig.IQSEQ_TestRecord_Engine")));

            Assert.Equal(new[] { "QSEQTestRecordFactory", "QSEQViewFactory" }, engines.OrderBy(name => name, StringComparer.Ordinal));
        }

        /// <summary>
        /// The targets the target controller (124) adds from QMCCInterfaceLib are the toolbar's cases,
        /// so choosing one shows its toolbar (MSM/MDM's connects the phone), and each module is
        /// offered under the loaded targets its list names, those whose target it calls.
        /// </summary>
        [Fact]
        public void EachModuleIsOfferedUnderTheLoadedTargetsItCalls()
        {
            // Each target's TargetType and APQ's fixed one, as the controller adds them (its
            // constructor names WPF's MessageBox, which Mono lacks).
            var loaded = new[] { new PhoneConnection().TargetType, ApplicationConstants.QRCTTargetType.APQ, new QDL().TargetType, new AccessPoint().TargetType, new UDTBluetooth().TargetType, new UDTWiGig().TargetType };
            Assert.Equal(new[] { ApplicationConstants.QRCTTargetType.TargetType_MSM, ApplicationConstants.QRCTTargetType.TargetType_APQ, ApplicationConstants.QRCTTargetType.TargetType_QDL,
                                 ApplicationConstants.QRCTTargetType.TargetType_AccessPoint, ApplicationConstants.QRCTTargetType.TargetType_Bluetooth, ApplicationConstants.QRCTTargetType.TargetType_WiGig }, loaded);

            string exeFolder = Path.GetDirectoryName(typeof(QMSLLogFilterViewModel).Assembly.Location);
            string modules = Path.GetFullPath(Path.Combine(exeFolder, "../../../../../123_QRCT/bin/Debug/net48/Modules"));
            // ModuleController.InitializeTargetCategoryMapping: a module's targets that were loaded.
            var offered = Directory.GetFiles(modules, "*.dll").ToDictionary(Path.GetFileNameWithoutExtension, dll => SupportedTargets(dll).Where(loaded.Contains).Distinct().ToArray());

            Assert.Equal(new[] { loaded[2] }, offered["ModuleANT"]);
            Assert.Equal(new[] { loaded[2], loaded[4] }, offered["ModuleBluetooth"]);
            Assert.All(new[] { "ModuleCellular", "ModuleFPrint", "ModuleGNSS", "ModuleMMI", "ModuleTuner" }, name => Assert.Equal(new[] { loaded[0] }, offered[name]));
            Assert.Equal(new[] { loaded[2] }, offered["ModuleFM"]);
            Assert.Equal(new[] { loaded[0], loaded[3] }, offered["ModuleWLAN"]);
            Assert.Equal(new[] { loaded[5] }, offered["ModuleWiGig"]);
            Assert.Equal(new[] { loaded[2] }, offered["ModuleZigBee15p4"]);
        }

        /// <summary>
        /// The targets a module's SupportedTargets getter puts in its list, read from its IL (Mono
        /// cannot create a module: its GetQRCTControls returns WPF controls): the enum constants.
        /// </summary>
        private static List<ApplicationConstants.QRCTTargetType> SupportedTargets(string dll)
        {
            using (var pe = new PEReader(File.OpenRead(dll)))
            {
                MetadataReader md = pe.GetMetadataReader();
                MethodDefinition getter = md.TypeDefinitions.Select(md.GetTypeDefinition).Where(type => Implements(md, type, ModuleContract))
                                            .SelectMany(type => type.GetMethods()).Select(md.GetMethodDefinition).Single(method => md.GetString(method.Name).EndsWith("get_SupportedTargets"));
                BlobReader il = pe.GetMethodBody(getter.RelativeVirtualAddress).GetILReader();
                var targets = new List<ApplicationConstants.QRCTTargetType>();
                while (il.RemainingBytes > 0)
                {
                    byte op = il.ReadByte();
                    if (op >= 0x16 && op <= 0x1E) targets.Add((ApplicationConstants.QRCTTargetType)(op - 0x16)); // ldc.i4.0 … ldc.i4.8
                    else if (op == 0x1F) targets.Add((ApplicationConstants.QRCTTargetType)il.ReadSByte());   // ldc.i4.s
                    else if (op == 0x20) targets.Add((ApplicationConstants.QRCTTargetType)il.ReadInt32());   // ldc.i4
                    else if (op == 0x28 || op == 0x6F || op == 0x73) il.ReadInt32();                         // call, callvirt, newobj
                    else if (op == 0x2B) il.ReadSByte();                                                     // br.s
                }
                return targets;
            }
        }

        private static bool Implements(MetadataReader md, TypeDefinition type, string contract)
        {
            return type.GetInterfaceImplementations().Any(impl => InterfaceName(md, md.GetInterfaceImplementation(impl).Interface) == contract);
        }

        private const string ModuleContract = "RALNOZA.QRCT.ModuleLib.Interfaces.IModule";

        private static List<string> ModuleClasses(string dll) { return ClassesImplementing(dll, ModuleContract); }

        private static List<string> ClassesImplementing(string dll, string contract)
        {
            using (var pe = new PEReader(File.OpenRead(dll)))
            {
                MetadataReader md = pe.GetMetadataReader();
                return md.TypeDefinitions.Select(md.GetTypeDefinition)
                         .Where(type => Implements(md, type, contract))
                         .Select(type => md.GetString(type.Name)).ToList();
            }
        }

        private static string InterfaceName(MetadataReader md, EntityHandle handle)
        {
            if (handle.Kind != HandleKind.TypeReference)
                return null;
            TypeReference reference = md.GetTypeReference((TypeReferenceHandle)handle);
            return md.GetString(reference.Namespace) + "." + md.GetString(reference.Name);
        }

        /// <summary>
        /// The settings window's QMSL log filter: the saved list turns the matching filters on, the
        /// chosen filters are saved by their code names, and reset brings the defaults back.
        /// </summary>
        [Fact]
        public void LogFilterFollowsTheSavedListAndSavesTheChoice()
        {
            SettingsWindowVM settings = SettingsWindowVM.SettingsWindowVMInstance;
            QMSLLogFilterViewModel filter = QMSLLogFilterViewModel.QMSLLogFilterInstance;
            string defaults = "LOG_IO;LOG_FN;LOG_RET;LOG_ERR;LOG_ASYNC;LOG_C_HIGH_LEVEL_START;LOG_C_HIGH_LEVEL_STOP";

            settings.ResetToDefault.Execute(null);
            Assert.Equal(defaults.Split(';').OrderBy(name => name), Selected(filter));

            settings.ClearAllFilter.Execute(null);
            filter.QMSLLogFilter.Single(option => option.FilterName == "LOG__IO__AHDLC").IsFilterSelected = true;
            filter.SaveQMSLFilters();
            Assert.Equal("LOG_IO_AHDLC", ConfigFactory.ConfigManager.Config.AppSettings.QmslLogFilter);

            settings.SelectAllFilter.Execute(null);
            filter.SaveQMSLFilters();
            Assert.Equal(15, ConfigFactory.ConfigManager.Config.AppSettings.QmslLogFilter.Split(';').Length);
        }

        private static IEnumerable<string> Selected(QMSLLogFilterViewModel filter)
        {
            return filter.QMSLLogFilter.Where(option => option.IsFilterSelected).Select(option => option.FilterName.Replace("__", "_")).OrderBy(name => name);
        }
    }
}
